using System.Windows;

namespace MivoLix.Views.StockInventory.StockInventory
{
    /// <summary>
    /// Interaction logic for QuantityDetailsDlg.xaml
    /// </summary>
    public partial class QuantityDetailsDlg : Window
    {
        public QuantityDetailsDlg()
        {
            InitializeComponent();
        }
    }
}
