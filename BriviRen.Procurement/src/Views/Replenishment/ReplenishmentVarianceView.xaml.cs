using System.Windows.Controls;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Interaction logic for ReplenishmentVarianceView.xaml
    /// </summary>
    public partial class ReplenishmentVarianceView : UserControl
    {
        /// <summary>
        /// Tabs in the order the view model counts them: the scope (0), the master rule with its
        /// conditions and formulas (1), the deactivated barcodes per counter (2) and the special
        /// rule (3).
        /// </summary>
        public ReplenishmentVarianceView()
        {
            InitializeComponent();
        }
    }
}
