namespace MivoLix.Views
{
    using System.Windows;

    public partial class AddMoreBA_Dlg : Window
    {
        /// <summary>
        /// The constructor never calls InitializeComponent, so the XAML grid is not loaded by this
        /// class.
        /// </summary>
        public AddMoreBA_Dlg()
        {
        }
    }
}
