/*
 * Survey question editor row that keeps its multiple-choice panel collapsed on load and shows it
 * only when the question-type combo box is not at index 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.Survey
{
    /// <summary>
    /// QuestionListBoxItem.xaml の相互作用ロジック
    /// </summary>
    public partial class QuestionListBoxItem : UserControl
    {
        public QuestionListBoxItem()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            dpMultiChoice.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void cbQuestionType_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Only index 0 hides the panel, so any other index, including -1 when nothing is
            // selected, shows it.
            if (cbQuestionType.SelectedIndex == 0)
            {
                dpMultiChoice.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                dpMultiChoice.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
