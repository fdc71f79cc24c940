using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// The view of EditReturnOrderModel.
    /// </summary>
    public partial class EditReturnOrder : UserControl
    {
        public EditReturnOrder()
        {
            InitializeComponent();
        }
    }
}
