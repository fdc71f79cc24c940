/*
 * Converts survey questions, responses and surveys between the service proxy objects and the
 * client DTOs, as extension methods on GenericTransformManager, with no reflection or mapping
 * file. Each optional service field travels with a Specified flag. Going to a DTO, a value is
 * copied only when its flag is true, otherwise the nullable property stays null; going back, the
 * flag follows HasValue. The question and response converters call each other: with pIsAll true, a
 * question brings its responses and each response brings its own question. The question, response
 * and survey converters return null for a null input.
 */
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy;
using System;
using System.Collections.Generic;
using System.Linq;
using WcfSurveyService = BriviRen.WSProxy.WcfSurveyService;

namespace BriviRen.Transformer.Survey
{
    public static class SurveyTransformer
    {
        /// <summary>
        /// Turns each response of one question into a result detail holding its id and description.
        /// It returns null when ResponseDTOs is null and an empty list when that list is empty.
        /// </summary>
        public static List<WcfSurveyService.surveyResultDetailVO> TransformToSurveyResultVO(this GenericTransformManager manager, QuestionDTO questionDTO)
        {
            List<WcfSurveyService.surveyResultDetailVO> surveyResultVOs = null;
            if(questionDTO.ResponseDTOs!=null)
            {
                surveyResultVOs =new  List<WcfSurveyService.surveyResultDetailVO>();
                WcfSurveyService.surveyResultDetailVO resDetail;
                foreach(var response in questionDTO.ResponseDTOs)
                {
                    resDetail = new WcfSurveyService.surveyResultDetailVO();
                    // A response with a null ResponseId gives a detail with responseIdSpecified
                    // false and the id left at its default.
                    resDetail.responseIdSpecified = response.ResponseId.HasValue;
                    if (response.ResponseId.HasValue)
                    {
                        resDetail.responseId = response.ResponseId.Value;
                        resDetail.responseIdSpecified = true;
                    }
                    resDetail.description = response.Description;
                    surveyResultVOs.Add(resDetail);
                }
            }
            return surveyResultVOs;
        }

        /// <summary>
        /// With pIsAll false the responses are skipped, and ResponseDTOs stays null.
        /// </summary>
        public static QuestionDTO TransformToQuestionDTO(this GenericTransformManager manager, WcfSurveyService.questionVO pQuestionVO, bool pIsAll = true)
        {
            if (pQuestionVO == null)
                return null;
            QuestionDTO questionDTO = new QuestionDTO();
            questionDTO.QuestionId = default(Nullable<long>);
            if (pQuestionVO.questionIdSpecified)
            {
                questionDTO.QuestionId = pQuestionVO.questionId;
            }
            questionDTO.Description = pQuestionVO.description;
            // The DTO's QuestionType is taken from the service's responseType field.
            questionDTO.QuestionType = pQuestionVO.responseType;
            questionDTO.QuestionGroup = pQuestionVO.questionGroup;
            questionDTO.ImagePath = pQuestionVO.imagePath;
            questionDTO.CreateDate = default(Nullable<DateTime>);
            // CreateDate is filled from the service's updateDate, but only when that value is
            // flagged as sent.
            if (pQuestionVO.updateDateSpecified)
            {
                questionDTO.CreateDate = pQuestionVO.updateDate;
            }
            if (pIsAll && pQuestionVO.responseVOs != null)
            {
                questionDTO.ResponseDTOs = pQuestionVO.responseVOs.Select(x => manager.TransformToResponseDTO(x, true)).ToList();
            }
            return questionDTO;
        }

        /// <summary>
        /// Reverses TransformToQuestionDTO: questionIdSpecified and updateDateSpecified follow
        /// HasValue, so a null QuestionId or CreateDate is sent as not specified.
        /// </summary>
        public static WcfSurveyService.questionVO TransformToQuestonVO(this GenericTransformManager manager, QuestionDTO pQuestionDTO, bool pIsAll = true)
        {
            if (pQuestionDTO == null)
            {
                return null;
            }
            WcfSurveyService.questionVO questionVO = new WcfSurveyService.questionVO();
            questionVO.questionIdSpecified = pQuestionDTO.QuestionId.HasValue;
            if (pQuestionDTO.QuestionId.HasValue)
            {
                questionVO.questionId = pQuestionDTO.QuestionId.Value;
                questionVO.questionIdSpecified = true;
            }
            questionVO.description = pQuestionDTO.Description;
            questionVO.responseType = pQuestionDTO.QuestionType;
            questionVO.questionGroup = pQuestionDTO.QuestionGroup;
            questionVO.imagePath = pQuestionDTO.ImagePath;
            questionVO.updateDateSpecified = pQuestionDTO.CreateDate.HasValue;
            if (pQuestionDTO.CreateDate.HasValue)
            {
                questionVO.updateDate = pQuestionDTO.CreateDate.Value;
            }
            if (pIsAll && pQuestionDTO.ResponseDTOs != null)
            {
                questionVO.responseVOs = pQuestionDTO.ResponseDTOs.Select(x => manager.TransformToResponseVO(x, true)).ToArray();
            }
            return questionVO;
        }

        /// <summary>
        /// With pIsAll true, the response's questionVO is converted along with its own responses,
        /// building a new QuestionDTO.
        /// </summary>
        public static ResponseDTO TransformToResponseDTO(this GenericTransformManager manager, WcfSurveyService.responseVO pResponseVO, bool pIsAll = true)
        {
            if (pResponseVO == null)
                return null;
            ResponseDTO responseDTO = new ResponseDTO();
            responseDTO.ResponseId = default(Nullable<long>);
            if (pResponseVO.responseIdSpecified)
            {
                responseDTO.ResponseId = pResponseVO.responseId;
            }
            responseDTO.Description = pResponseVO.description;
            responseDTO.InputFlag = pResponseVO.inputFlag;
            responseDTO.ResponseType = pResponseVO.responseType;
            if (pIsAll && pResponseVO.questionVO != null)
            {
                // The question and response converters keep calling each other until a nested
                // questionVO or responseVOs reference is null.
                responseDTO.QuestionDTO = manager.TransformToQuestionDTO(pResponseVO.questionVO, true);
            }
            return responseDTO;
        }

        public static WcfSurveyService.responseVO TransformToResponseVO(this GenericTransformManager manager, ResponseDTO pResponseDTO, bool pIsAll = true)
        {
            if (pResponseDTO == null)
                return null;
            WcfSurveyService.responseVO responseVO = new WcfSurveyService.responseVO();
            // A null ResponseId leaves responseId at its default; the responseIdSpecified set
            // below tells the service the id is absent.
            if (pResponseDTO.ResponseId.HasValue)
            {
                responseVO.responseId = pResponseDTO.ResponseId.Value;
            }
            responseVO.description = pResponseDTO.Description;
            responseVO.inputFlag = pResponseDTO.InputFlag;
            responseVO.responseIdSpecified = pResponseDTO.ResponseId.HasValue;
            responseVO.responseType = pResponseDTO.ResponseType;
            if (pIsAll && pResponseDTO.QuestionDTO != null)
            {
                responseVO.questionVO = manager.TransformToQuestonVO(pResponseDTO.QuestionDTO, true);
            }
            return responseVO;
        }

        /// <summary>
        /// Copies the same fields as TransformToFullSurveyDTO, but returns null for a null survey
        /// and converts the questions in an explicit loop.
        /// </summary>
        public static SurveyDTO TransformToSurveyDTO(this GenericTransformManager manager, WcfSurveyService.surveyVO transformObj)
        {
            if (transformObj == null)
                return null;
            SurveyDTO surveyDTO = new SurveyDTO();
            surveyDTO.channel = transformObj.channel;
            surveyDTO.customerCode = transformObj.customerCode;
            surveyDTO.customerName = transformObj.customerName;
            surveyDTO.deleteFlag = transformObj.deleteFlag;
            surveyDTO.description = transformObj.description;
            if (transformObj.firstBuyingDateSpecified)
            {
                surveyDTO.firstBuyingDate = transformObj.firstBuyingDate;
            }
            surveyDTO.processType = transformObj.processType;
            if (transformObj.surveyIdSpecified)
            {
                surveyDTO.surveyId = transformObj.surveyId;
            }
            surveyDTO.surveyNumber = transformObj.surveyNumber;
            surveyDTO.surveyType = transformObj.surveyType;
            if (transformObj.surveyGroupSpecified)
            {
                surveyDTO.surveyGroup = transformObj.surveyGroup;
            }

            surveyDTO.tel = transformObj.tel;
            if (transformObj.totalResponseSpecified)
            {
                surveyDTO.totalResponse = transformObj.totalResponse;
            }
            if (transformObj.updateDateSpecified)
            {
                surveyDTO.updateDate = transformObj.updateDate;
            }
            if (transformObj.questionVOs != null)
            {
                surveyDTO.questionVOs = new List<QuestionDTO>();
                foreach (var q in transformObj.questionVOs)
                {
                    surveyDTO.questionVOs.Add(manager.TransformToQuestionDTO(q, true));
                }
            }
            return surveyDTO;
        }

        /// <summary>
        /// Builds the service survey from a DTO. Each Specified flag stays false unless the
        /// matching nullable DTO value is present.
        /// </summary>
        public static WcfSurveyService.surveyVO TransformToSurveyVO(this GenericTransformManager manager, SurveyDTO surveyDTO)
        {
            if (surveyDTO == null)
                return null;
            WcfSurveyService.surveyVO surveyVO = new WcfSurveyService.surveyVO();

            surveyVO.channel = surveyDTO.channel;
            surveyVO.customerCode = surveyDTO.customerCode;
            surveyVO.customerName = surveyDTO.customerName;
            surveyVO.deleteFlag = surveyDTO.deleteFlag;
            surveyVO.description = surveyDTO.description;
            if (surveyDTO.firstBuyingDate.HasValue)
            {
                surveyVO.firstBuyingDate = surveyDTO.firstBuyingDate.Value;
                surveyVO.firstBuyingDateSpecified = true;
            }
            surveyVO.processType = surveyDTO.processType;
            if (surveyDTO.surveyId.HasValue)
            {
                surveyVO.surveyId = surveyDTO.surveyId.Value;
                surveyVO.surveyIdSpecified = true;
            }
            surveyVO.surveyNumber = surveyDTO.surveyNumber;
            // The service's surveyGroup is filled from the DTO's surveyType, and the DTO's
            // surveyGroup is not read here.
            if (surveyDTO.surveyType.HasValue)
            {
                surveyVO.surveyGroup = surveyDTO.surveyType.Value;
                surveyVO.surveyGroupSpecified = true;
            }
            surveyVO.tel = surveyDTO.tel;
            if (surveyDTO.totalResponse.HasValue)
            {
                surveyVO.totalResponse = surveyDTO.totalResponse.Value;
                surveyVO.totalResponseSpecified = true;
            }
            if (surveyDTO.updateDate.HasValue)
            {
                surveyVO.updateDate = surveyDTO.updateDate.Value;
                surveyVO.updateDateSpecified = true;
            }
            if (surveyDTO.questionVOs != null)
            {
                // A null question in the DTO list becomes a null entry in the array.
                List<WcfSurveyService.questionVO> qqq = new List<WcfSurveyService.questionVO>();
                foreach (var q in surveyDTO.questionVOs)
                {
                    // Uses the default pIsAll of true, so each question carries its responses.
                    WcfSurveyService.questionVO qq = manager.TransformToQuestonVO(
                                                                  q
                                                                  );
                    qqq.Add(qq);
                }
                surveyVO.questionVOs = qqq.ToArray();
            }
            return surveyVO;
        }

    }

    /// <summary>
    /// Holds a survey result with its customer details and answer details. createdDate and
    /// updateDate are not nullable, so an unset date reads as DateTime.MinValue.
    /// </summary>
    public class SuveyResultDTO
    {
        public long surveyResultId { get; set; }
        public string surveyNumber { get; set; }
        public string customerCode { get; set; }
        public string customerName { get; set; }
        public string tel { get; set; }
        public string email { get; set; }
        public DateTime createdDate { get; set; }
        public DateTime updateDate { get; set; }
        public bool deleteFlag { get; set; }

        public List<SurveyResultDetailDTO> surveyResultDetailVOs { get; set; }

    }
}
