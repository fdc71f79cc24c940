/*
 * Checks the survey conversions in GenericTransformManager: survey, question and response VOs to
 * DTOs and back, a survey to its result VO, and the type label a survey shows. Optional VO values
 * cross over only when their Specified flag is set, and null DTO values leave the flag unset. One
 * fact traces a question out to its DTO and back again.
 */
using System;
using System.Collections.Generic;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;
using Xunit;

namespace BriviRen.Transformer.Tests
{
    public class SurveyTransformerTests
    {
        private readonly GenericTransformManager manager = new GenericTransformManager();

        [Fact]
        public void SurveyVOToDTOCopiesOptionalFieldsOnlyWhenSpecified()
        {
            // surveyGroup and totalResponse are given values but no Specified flags.
            var vo = new surveyVO
            {
                surveyNumber = "S1",
                surveyId = 12,
                surveyIdSpecified = true,
                surveyGroup = 1,
                totalResponse = 99,
                surveyType = 2,
                questionVOs = new[] { new questionVO { description = "Q", responseType = 3 } }
            };

            var dto = manager.TransformToSurveyDTO(vo);

            Assert.Equal("S1", dto.surveyNumber);
            Assert.Equal(12L, dto.surveyId);
            // Unflagged values come out null even though the VO holds 1 and 99.
            Assert.Null(dto.surveyGroup);
            Assert.Null(dto.totalResponse);
            Assert.Equal(2, dto.surveyType);
            // A question's responseType becomes QuestionType on its DTO.
            Assert.Equal(3, dto.questionVOs[0].QuestionType);
            Assert.Null(manager.TransformToSurveyDTO(null));
        }

        [Fact]
        public void SurveyDTOToVOWritesSurveyTypeIntoSurveyGroup()
        {
            // surveyGroup 0 and surveyType 1 are set, surveyId is null, and the question list
            // holds a single null entry.
            var dto = new SurveyDTO { surveyType = 1, surveyGroup = 0, surveyId = null, questionVOs = new List<QuestionDTO> { null } };

            var vo = manager.TransformToSurveyVO(dto);

            // surveyGroup on the VO is taken from surveyType 1, not from the DTO's surveyGroup 0.
            Assert.Equal(1, vo.surveyGroup);
            Assert.True(vo.surveyGroupSpecified);
            Assert.False(vo.surveyIdSpecified);
            // A null question stays a null entry; it is neither dropped nor a cause of failure.
            Assert.Null(vo.questionVOs[0]);
        }

        [Fact]
        public void QuestionRoundTripMapsResponseTypeAndUpdateDate()
        {
            var date = new DateTime(2024, 3, 1);
            var vo = new questionVO { questionId = 5, questionIdSpecified = true, responseType = 2, updateDate = date, updateDateSpecified = true,
                responseVOs = new[] { new responseVO { responseId = 8, responseIdSpecified = true, description = "Yes", inputFlag = true } } };

            var dto = manager.TransformToQuestionDTO(vo);
            // The method name is spelled TransformToQuestonVO, as declared.
            var back = manager.TransformToQuestonVO(dto);

            Assert.Equal(5L, dto.QuestionId);
            Assert.Equal(2, dto.QuestionType);
            // updateDate arrives in the DTO as CreateDate and goes back out as updateDate with its
            // flag set.
            Assert.Equal(date, dto.CreateDate);
            Assert.Equal(8L, dto.ResponseDTOs[0].ResponseId);
            Assert.True(dto.ResponseDTOs[0].InputFlag);
            Assert.Equal(date, back.updateDate);
            Assert.True(back.updateDateSpecified);
            Assert.Equal(8, back.responseVOs[0].responseId);
            // With false as the second argument the responses are not converted, and ResponseDTOs
            // stays null.
            Assert.Null(manager.TransformToQuestionDTO(vo, false).ResponseDTOs);
        }

        [Fact]
        public void SurveyResultHasOneDetailPerResponseAndSkipsQuestionsWithoutResponses()
        {
            // The first question has two responses, one without a ResponseId; the second question
            // has none.
            var dto = new SurveyDTO
            {
                customerCode = "C1",
                questionVOs = new List<QuestionDTO>
                {
                    new QuestionDTO { ResponseDTOs = new List<ResponseDTO> { new ResponseDTO { ResponseId = 1, Description = "a" }, new ResponseDTO { Description = "free text" } } },
                    new QuestionDTO()
                }
            };

            var result = manager.TransformToSurveyResultVO(dto);

            Assert.Equal("C1", result.customerCode);
            // One detail per response: 2 + 0 = 2. The question with no responses adds nothing.
            Assert.Equal(2, result.surveyResultDetailVOs.Length);
            Assert.True(result.surveyResultDetailVOs[0].responseIdSpecified);
            // The response with no ResponseId gives a detail that is not flagged, but it keeps its
            // free text.
            Assert.False(result.surveyResultDetailVOs[1].responseIdSpecified);
            Assert.Equal("free text", result.surveyResultDetailVOs[1].description);
            // A QuestionDTO passed where a survey is expected gives null.
            Assert.Null(manager.TransformToSurveyResultVO(new QuestionDTO()));
        }

        [Theory]
        [InlineData(0, "Calling")]
        [InlineData(1, "Normal")]
        [InlineData(5, "")]
        [InlineData(null, "")]
        public void SurveyTypeNameLabelsOnlyGroupsZeroAndOne(int? group, string expected)
        {
            // Only groups 0 and 1 get a label; 5 and null both give the empty string, not null.
            Assert.Equal(expected, new SurveyDTO { surveyGroup = group }.SurveyTypeName);
        }
    }
}
