using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of CustomerPayment_ViewModel.
    /// </summary>
    public partial class CustomerPayment_View : UserControl
    {
        public CustomerPayment_View()
        {
            InitializeComponent();
        }
    }
}
