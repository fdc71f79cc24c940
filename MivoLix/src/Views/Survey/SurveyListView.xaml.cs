using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Interaction logic for SurveyListView.xaml
    /// </summary>
    public partial class SurveyListView : UserControl
    {
        /// <summary>
        /// All behaviour lives in its view model, which Caliburn.Micro binds to this view.
        /// </summary>
        public SurveyListView()
        {
            InitializeComponent();
        }
    }
}
