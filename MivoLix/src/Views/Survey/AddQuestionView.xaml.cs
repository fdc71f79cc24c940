using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Interaction logic for AddQuestionView.xaml, the view of AddQuestionViewModel.
    /// </summary>
    public partial class AddQuestionView : UserControl
    {
        public AddQuestionView()
        {
            InitializeComponent();
        }
    }
}
