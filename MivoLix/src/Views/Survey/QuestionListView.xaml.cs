using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Interaction logic for QuestionListView.xaml
    /// </summary>
    public partial class QuestionListView : UserControl
    {
        /// <summary>
        /// All behaviour lives in QuestionListViewModel, which Caliburn.Micro binds to this view.
        /// </summary>
        public QuestionListView()
        {
            InitializeComponent();
        }
    }
}
