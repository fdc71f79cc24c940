using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// The view of ReturnOrderListModel.
    /// </summary>
    public partial class ReturnOrderList : UserControl
    {
        public ReturnOrderList()
        {
            InitializeComponent();
        }
    }
}
