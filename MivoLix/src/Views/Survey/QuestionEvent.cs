/*
 * Handled by QuestionListViewModel; a true isUpdate makes it reload on next activation.
 */
namespace MivoLix.Views.Survey
{
    public class QuestionEvent
    {
        public bool isUpdate
        {
            get;
            set;
        }

    }
}
