/*
 * Models survey results as surveys holding questions holding answers, with a response count at
 * each level and notes on answers. SurveyAnswerDTO's surveyName and questionDescription are
 * JsonIgnore, so they never come from JSON and must be set in code. SurveyResultReportDTO holds
 * surveyed and not-yet-surveyed counts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class SurveyReportDTO : DRBaseDTO
    {
        public List<SurveyDetailDTO> surveys { get; set; }
    }

    public class SurveyDetailDTO
    {
        public string surveyName { get; set; }

        public List<SurveyQuestionDTO> questions { get; set; }

        public int reponseCnt { get; set; }
    }

    public class SurveyQuestionDTO
    {
        public string description { get; set; }

        public int reponseCnt { get; set; }
        
        public List<SurveyAnswerDTO> responses { get; set; }
    }

    public class SurveyAnswerDTO
    {
        public string description { get; set; }

        public int responseCnt { get; set; }

        public List<string> notes { get; set; }

        [JsonIgnore]
        public string surveyName { get; set; }

        [JsonIgnore]
        public string questionDescription { get; set; }
    }

    public class SurveyResultReportDTO
    {
        public int surveyed { get; set; }

        public int notYetSurveyed { get; set; }
    }
}
