using System.Windows.Controls;

namespace BriviRen.Procurement.Views.PurchasingRequest
{
    /// <summary>
    /// Interaction logic for PurchasingRequestListView.xaml
    /// </summary>
    public partial class PurchasingRequestListView : UserControl
    {
        /// <summary>
        /// The requests show as a tree grouped by program (treeListView1) or as a flat list; the
        /// view model switches between the two.
        /// </summary>
        public PurchasingRequestListView()
        {
            InitializeComponent();
        }
    }
}
