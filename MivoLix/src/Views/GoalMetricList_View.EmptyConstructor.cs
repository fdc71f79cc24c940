using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for GoalMetricList_View.xaml
    /// </summary>
    public partial class GoalMetricList_View : UserControl
    {
        /// <summary>
        /// Screen logic lives in the separate view model, not here.
        /// </summary>
        public GoalMetricList_View()
        {
        }
    }
}
