/*
 * Declares a survey answer-choice control carrying a settable IsAllowAdd flag; the control itself
 * only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.Survey
{
    /// <summary>
    /// Interaction logic for AnswerChoice.xaml
    /// </summary>
    public partial class AnswerChoice : UserControl
    {
        public bool IsAllowAdd { get; set; }
        public AnswerChoice()
        {
            InitializeComponent();
        }
    }
}
