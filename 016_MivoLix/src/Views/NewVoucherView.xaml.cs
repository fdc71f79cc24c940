namespace MivoLix.Views
{
    using System.Windows.Controls;

    public partial class NewVoucherView : UserControl
    {
        /// <summary>
        /// The constructor never calls InitializeComponent, so the XAML content is not loaded by
        /// this class.
        /// </summary>
        public NewVoucherView()
        {
        }
    }
}
