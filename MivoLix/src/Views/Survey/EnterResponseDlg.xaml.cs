/*
 * Code-behind for the response-entry dialog. When the DataContext arrives, it links the
 * EnterResponseDlgModel to the question panel. On first load it builds one numbered Question
 * control per QuestionDTO and shows the purchasing history for the survey's customer. The model's
 * ViewLoaded flag stops the controls from being built again on a later Loaded. The panel handed to
 * the model is what Save later walks to collect the answers.
 */
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.Survey;
using System.Windows.Controls;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// Interaction logic for EnterResponseDlg.xaml
    /// </summary>
    public partial class EnterResponseDlg : UserControl
    {
        private EnterResponseDlgModel surveyModel;
        private bool isOnline;
        public EnterResponseDlg()
        {
            InitializeComponent();
        }
      
        private void EnterResponseContext(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The model has to be in place before Loaded fires, because EnterResponse_Loaded reads
            // surveyModel without a null check.
            surveyModel = this.DataContext as EnterResponseDlgModel;
            surveyModel.questionPanel = this.questionPnl;
          
        }
        /// <summary>
        /// Handles the Loaded event of the EnterResponse control.
        /// Load data generate controls
        /// </summary>
        private void EnterResponse_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!surveyModel.ViewLoaded)
            {
                SurveyDTO surveyDTO = surveyModel.surveyDTO;
                // Generate controls from SurveyDTO --> QuestionDTOs => ResponseDTOs.
                if (surveyDTO.questionVOs != null)
                {
                    // Numbering starts at 1 and follows the order of questionVOs, so the third DTO
                    // is shown as question 3.
                    int questionNumbering = 1;
                    foreach (QuestionDTO qu in surveyDTO.questionVOs)
                    {
                        Question question = new Question(qu, questionNumbering,surveyModel.surveyResults);
                        questionPnl.Children.Add(question);
                        questionNumbering++;
                    }
                }
                // Counter clients pass isOnline false to the purchasing history view, and every
                // other client type passes true.
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType.CompareTo(BriviRen.Framework.ClientType.Counter) == 0)
                {
                    isOnline = false;
                }
                else
                {
                    isOnline = true;
                }
                PuschasingContent.Content=new PuschasingHistoryView(surveyModel.surveyDTO.customerCode,isOnline);
            }
            surveyModel.ViewLoaded = true;
        }
    }
}
