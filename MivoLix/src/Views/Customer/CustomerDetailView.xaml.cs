using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomerDetailView.xaml
    /// </summary>
    public partial class CustomerDetailView : UserControl
    {
        /// <summary>
        /// Code-behind only; it loads the XAML.
        /// </summary>
        public CustomerDetailView()
        {
            InitializeComponent();
        }
    }
}
