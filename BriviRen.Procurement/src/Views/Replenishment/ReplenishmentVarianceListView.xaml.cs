using System.Windows.Controls;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Interaction logic for ReplenishmentVarianceListView.xaml
    /// </summary>
    public partial class ReplenishmentVarianceListView : UserControl
    {
        /// <summary>
        /// The variances show in a list or in pivotGridControl1; the view model switches between
        /// the two and reloads the pivot when it is shown.
        /// </summary>
        public ReplenishmentVarianceListView()
        {
            InitializeComponent();
        }
    }
}
