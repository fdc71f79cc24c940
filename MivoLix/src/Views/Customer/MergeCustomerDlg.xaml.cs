using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for MergeCustomerDlg.xaml, the view of MergeCustomerDlgModel.
    /// </summary>
    public partial class MergeCustomerDlg : UserControl
    {
        public MergeCustomerDlg()
        {
            InitializeComponent();
        }
    }
}
