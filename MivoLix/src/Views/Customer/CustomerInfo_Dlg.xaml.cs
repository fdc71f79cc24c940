using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomerInfo_Dlg.xaml, the view of CustomerInfo_DlgModel.
    /// </summary>
    public partial class CustomerInfo_Dlg : UserControl
    {
        public CustomerInfo_Dlg()
        {
            InitializeComponent();
        }
    }
}
