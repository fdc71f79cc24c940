using System.Windows.Controls;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Interaction logic for ReplenishmentProgramView.xaml
    /// </summary>
    public partial class ReplenishmentProgramView : UserControl
    {
        /// <summary>
        /// The program tree (treeListView1) above the schedules that run the program.
        /// </summary>
        public ReplenishmentProgramView()
        {
            InitializeComponent();
        }
    }
}
