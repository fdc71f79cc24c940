/*
 * Code-behind for the purchasing order view; it only builds the controls defined in the XAML.
 */
using System.Windows.Controls;

namespace BriviRen.Procurement.Views.PurchasingOrder
{
    /// <summary>
    /// Interaction logic for PurchasingOrderView.xaml
    /// </summary>
    public partial class PurchasingOrderView : UserControl
    {
        public PurchasingOrderView()
        {
            InitializeComponent();
        }
    }
}
