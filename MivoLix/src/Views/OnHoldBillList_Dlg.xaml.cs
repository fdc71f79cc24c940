using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for OnHoldBillList_Dlg.xaml
    /// </summary>
    public partial class OnHoldBillList_Dlg : Window
    {
        public OnHoldBillList_Dlg()
        {
            InitializeComponent();
        }
    }
}
