/*
 * Adds extension methods on GenericTransformManager that copy survey service objects to and from
 * DTOs by hand. An optional field is copied only when its Specified flag is set.
 * TransformToSurveyResultVO flattens an answered survey into one result, using the per-question
 * converter in SurveyTransformer to give one detail per response.
 */
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy;
using System.Collections.Generic;
using System.Linq;
using WcfSurveyService = BriviRen.WSProxy.WcfSurveyService;

namespace BriviRen.Transformer.Survey
{
    public static class SurveyTranformer
    {
        /// <summary>
        /// Copies the survey header field by field and converts each question together with its
        /// responses. A field whose Specified flag is false stays null in the DTO.
        /// </summary>
        public static SurveyDTO TransformToFullSurveyDTO(this GenericTransformManager manager, WcfSurveyService.surveyVO tranformObj)
        {
            SurveyDTO surveyDTO = new SurveyDTO();
            surveyDTO.channel = tranformObj.channel;
            surveyDTO.customerCode = tranformObj.customerCode;
            surveyDTO.customerName = tranformObj.customerName;
            surveyDTO.deleteFlag = tranformObj.deleteFlag;
            surveyDTO.description = tranformObj.description;
            if (tranformObj.firstBuyingDateSpecified)
            {
                surveyDTO.firstBuyingDate = tranformObj.firstBuyingDate;
            }
            surveyDTO.processType = tranformObj.processType;
            if (tranformObj.questionVOs != null)
            {
                // A null entry in questionVOs becomes a null QuestionDTO, because
                // TransformToQuestionDTO returns null for a null input.
                surveyDTO.questionVOs = tranformObj.questionVOs.Select(x => manager.TransformToQuestionDTO(x, true)).ToList();
            }
            if (tranformObj.surveyGroupSpecified)
            {
                surveyDTO.surveyGroup = tranformObj.surveyGroup;
            }
            if (tranformObj.surveyIdSpecified)
            {
                surveyDTO.surveyId = tranformObj.surveyId;
            }
            surveyDTO.surveyNumber = tranformObj.surveyNumber;
            surveyDTO.surveyType = tranformObj.surveyType;
            surveyDTO.tel = tranformObj.tel;
            if (tranformObj.totalResponseSpecified)
            {
                surveyDTO.totalResponse = tranformObj.totalResponse;
            }
            if (tranformObj.updateDateSpecified)
            {
                surveyDTO.updateDate = tranformObj.updateDate;
            }
            return surveyDTO;
        }

        /// <summary>
        /// Copies the customer and survey-number fields, then turns every response of every
        /// question into one detail, in question order and then response order.
        /// </summary>
        public static WcfSurveyService.surveyResultVO TransformToSurveyResultVO(this GenericTransformManager manager, SurveyDTO surveyDTO)
        {
            WcfSurveyService.surveyResultVO surveyResult = new WcfSurveyService.surveyResultVO(); ;

            surveyResult.customerCode = surveyDTO.customerCode;
            surveyResult.customerName = surveyDTO.customerName;
            surveyResult.surveyNumber = surveyDTO.surveyNumber;
            surveyResult.tel = surveyDTO.tel;

            if (surveyDTO.questionVOs != null)
            {
                List<WcfSurveyService.surveyResultDetailVO> resultDetails = new List<WcfSurveyService.surveyResultDetailVO>();
                List<WcfSurveyService.surveyResultDetailVO> transResult;
                foreach (var question in surveyDTO.questionVOs)
                {
                    // Resolves to the QuestionDTO overload in SurveyTransformer because the
                    // argument is a QuestionDTO, so this is not a recursive call.
                    transResult = manager.TransformToSurveyResultVO(question);
                    // That overload returns null for a question whose ResponseDTOs is null, and
                    // such a question adds no details.
                    if (transResult != null)
                    {
                        resultDetails.AddRange(transResult);
                    }
                }
                // When questionVOs is null, surveyResultDetailVOs is left unassigned.
                surveyResult.surveyResultDetailVOs = resultDetails.ToArray();
            }
            return surveyResult;
        }




    }
}
