/*
 * Links one survey id to one question id.
 */
namespace BriviRen.Transformer.Survey
{
    public class SurveyQuestionDTO
    {
        public long surveyId { get; set; }
        public long questionId { get; set; }
    }
}
