using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for ListoutCustomerDuplicateDlg.xaml, the view of ListoutCustomerDuplicateDlgModel.
    /// </summary>
    public partial class ListoutCustomerDuplicateDlg : UserControl
    {
        public ListoutCustomerDuplicateDlg()
        {
            InitializeComponent();
        }
    }
}
