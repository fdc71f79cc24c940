using System.Windows.Controls;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Interaction logic for ReplenishmentProgramListView.xaml
    /// </summary>
    public partial class ReplenishmentProgramListView : UserControl
    {
        /// <summary>
        /// The programs show in a list or in pivotGridControl1; the view model switches between
        /// the two and reloads the pivot after each page.
        /// </summary>
        public ReplenishmentProgramListView()
        {
            InitializeComponent();
        }
    }
}
