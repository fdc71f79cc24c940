/*
 * Code-behind for the purchase order list control; the constructor only loads its XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Procurement.Views.PurchasingOrder
{
    /// <summary>
    /// Interaction logic for PurchasingOrderListView.xaml
    /// </summary>
    public partial class PurchasingOrderListView : UserControl
    {
        public PurchasingOrderListView()
        {
            InitializeComponent();
        }
    }
}
