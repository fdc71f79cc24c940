/*
 * Holds one answer in a survey result: its own id, text and response id.
 */
namespace BriviRen.Transformer.Survey
{
    public class SurveyResultDetailDTO
    {
        public long surveyResultDetailId { get; set; }
        public string description { get; set; }
        public long responseId { get; set; }
    }
}
