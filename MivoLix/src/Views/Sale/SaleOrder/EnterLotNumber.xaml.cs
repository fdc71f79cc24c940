using System.Windows;
using System.Windows.Controls;
 
namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Interaction logic for EnterLotNumber.xaml
    /// </summary>
    public partial class EnterLotNumber : Window
    {
        /// <summary>
        /// Window for entering a lot number; its model carries stock and expiry data.
        /// </summary>
        public EnterLotNumber()
        {
            InitializeComponent();
        }
    }
}
