/*
 * Code-behind that adds nothing beyond loading the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of EditCustomerPayment_ViewModel.
    /// </summary>
    public partial class EditCustomerPayment_View : UserControl
    {
        public EditCustomerPayment_View()
        {
            // Loads the XAML markup into this control; it must run before any element exists.
            InitializeComponent();
        }
    }
}
