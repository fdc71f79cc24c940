using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for EditCustomerView.xaml
    /// </summary>
    public partial class EditCustomerView : UserControl
    {
        public EditCustomerView() { }
    }
}
