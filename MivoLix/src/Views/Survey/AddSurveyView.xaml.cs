using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Interaction logic for AddSurveyView.xaml, the view of AddSurveyViewModel.
    /// </summary>
    public partial class AddSurveyView : UserControl
    {
        public AddSurveyView()
        {
            InitializeComponent();
        }
    }
}
