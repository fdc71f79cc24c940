using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for GoalMetric_View.xaml: layout only; the bindings come from the view model.
    /// </summary>
    public partial class GoalMetric_View : UserControl
    {
        public GoalMetric_View()
        {
            InitializeComponent();
        }
    }
}
