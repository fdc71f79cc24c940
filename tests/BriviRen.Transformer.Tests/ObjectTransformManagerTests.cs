/*
 * Checks GenericTransformManager's name-based property copy, with the manager taken from
 * ObjectTransformManager's Instance. Transform copies VO to DTO and TransformBack copies DTO to
 * VO. A source property with no counterpart is skipped, and the properties that do match are still
 * copied.
 */
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy.WcfSurveyService;
using Xunit;

namespace BriviRen.Transformer.Tests
{
    public class ObjectTransformManagerTests
    {
        /// <summary>
        /// The manager comes from the generic Instance property rather than from new, unlike the
        /// other transformer tests.
        /// </summary>
        private readonly GenericTransformManager manager = ObjectTransformManager<GenericTransformManager>.Instance;

        [Fact]
        public void TransformWithoutMappingFileCopiesPropertiesByName()
        {
            var vo = new surveyResultDetailVO { surveyResultDetailId = 7, description = "yes", responseId = 3 };

            var dto = manager.Transform<SurveyResultDetailDTO, surveyResultDetailVO>(vo);

            Assert.Equal(7, dto.surveyResultDetailId);
            Assert.Equal("yes", dto.description);
            Assert.Equal(3, dto.responseId);
        }

        [Fact]
        public void TransformBackCopiesByNameAndMarksEverySpecifiedFlag()
        {
            var dto = new SurveyResultDetailDTO { surveyResultDetailId = 9, description = "no", responseId = 4 };

            var vo = manager.TransformBack<surveyResultDetailVO, SurveyResultDetailDTO>(dto);

            Assert.Equal(9, vo.surveyResultDetailId);
            Assert.Equal("no", vo.description);
            Assert.Equal(4, vo.responseId);
            // The DTO has no Specified flags of its own, yet responseIdSpecified comes out true.
            Assert.True(vo.responseIdSpecified);
        }

        [Fact]
        public void APropertyMissingOnTheVOIsSkippedAndTheRestCopied()
        {
            // responseVO has no surveyResultDetailId: that one is logged and left at 0.
            var vo = new responseVO { responseId = 5, description = "maybe" };

            var dto = manager.Transform<SurveyResultDetailDTO, responseVO>(vo);

            // 0 is the int default; nothing was copied into surveyResultDetailId.
            Assert.Equal(0, dto.surveyResultDetailId);
            Assert.Equal(5, dto.responseId);
            Assert.Equal("maybe", dto.description);
        }
    }
}
