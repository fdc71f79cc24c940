/*
 * Defines the client-side survey objects: questions with their responses and survey links,
 * responses that hold a question of their own, and surveys holding a list of questions.
 */
using BriviRen.WSProxy;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Survey
{
    public class QuestionDTO
    {
        /// <summary>
        /// Null means the service sent no id; the converters in SurveyTransformer set it only when
        /// questionIdSpecified is true.
        /// </summary>
        public Nullable<long> QuestionId { get; set; }
        public string Description { get; set; }
        public int QuestionType { get; set; }
        public string QuestionGroup { get; set; }
        public string ImagePath { get; set; }
        public Nullable<DateTime> CreateDate { get; set; }
        public List<ResponseDTO> ResponseDTOs { get; set; }
        public List<SurveyQuestionDTO> SurveyQuestionDTOs { get; set; }

        public string QuestionTypeDisplay { get; set; }
    }
    public class ResponseDTO
    {
        public Nullable<long> ResponseId { get; set; }
        public string Description { get; set; }
        public int ResponseType { get; set; }
        public bool InputFlag { get; set; }
        /// <summary>
        /// With pIsAll true, TransformToResponseDTO fills this with a newly built QuestionDTO
        /// rather than the question that lists this response.
        /// </summary>
        public QuestionDTO QuestionDTO { get; set; }
        public bool AddButton { get; set; }
        public bool IsError { get; set; }
    }
    public class SurveyDTO
    {
        public string channel { get; set; }
        public Nullable<long> surveyId { get; set; }
        public Nullable<long> totalResponse { get; set; }
        public string surveyNumber { get; set; }
        public string description { get; set; }
        public Nullable<int> surveyGroup { get; set; }
        public Nullable<int> surveyType { get; set; }
        public Nullable<System.DateTime> updateDate { get; set; }
        public bool deleteFlag { get; set; }
        public Nullable<System.DateTime> firstBuyingDate { get; set; }
        public string customerCode { get; set; }
        public string customerName { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// Holds QuestionDTO objects despite the VO in its name; the converters fill it from
        /// surveyVO.questionVOs.
        /// </summary>
        public List<QuestionDTO> questionVOs { get; set; }
        public List<long> surveyQuestions { get; set; }
        public int processType { get; set; }

        /// <summary>
        /// Derives a label from surveyGroup: 0 gives Calling and 1 gives Normal. Any other value,
        /// or a null surveyGroup, gives an empty string.
        /// </summary>
        public string SurveyTypeName
        {
            get
            {
                if (surveyGroup.HasValue)
                {
                    switch (surveyGroup.Value)
                    {
                        case 0:
                            return "Calling";
                        case 1:
                            return "Normal";
                        default:
                            return string.Empty;

                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
    

}
