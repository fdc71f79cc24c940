/*
 * Published by EnterResponseDlgModel.Save with isUpdate true after a response is saved.
 */
namespace MivoLix.Views.Survey
{
    public class SurveyEvent
    {
        public bool isUpdate
        {
            get;
            set;
        }

    }
}
