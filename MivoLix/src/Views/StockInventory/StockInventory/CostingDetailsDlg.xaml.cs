using System.Windows;

namespace MivoLix.Views.StockInventory.StockInventory
{
    /// <summary>
    /// Interaction logic for CostingDetailsDlg.xaml
    /// </summary>
    public partial class CostingDetailsDlg : Window
    {
        public CostingDetailsDlg()
        {
            InitializeComponent();
        }
    }
}
