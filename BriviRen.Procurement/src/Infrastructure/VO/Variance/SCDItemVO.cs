/*
 * Maps stock coverage days per product class between the client's SCDItemVO and the proxy's scdVO.
 * SCDItemVO is serialised by Newtonsoft.Json under the names class and stockCoverageDays. It also
 * pairs the master and special rule objects into VarianceRuleVO for conversion to and from the
 * proxy's varianceRuleVO. Each single-item and list SCD conversion returns null for null input.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Transformer.Procurement.Manager;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class SCDItemVO
    {
        [JsonProperty("class")]
        public string Class { get; set; }
        [JsonProperty("stockCoverageDays")]
        public decimal StockCoverageDays { get; set; }
    }

    public static class SCDItemExt
    {
        public static scdVO TransformBack(this GenericTransformManager manager, SCDItemVO dto) {
            scdVO vo = null;
            if (dto != null) {
                vo = new scdVO();
                vo.code = dto.Class;
                vo.value = dto.StockCoverageDays;
                // Set unconditionally, so a coverage of 0 is still sent as specified.
                vo.valueSpecified = true;
            }
            return vo;
        }

        public static scdVO[] TransformBack(this GenericTransformManager manager, List<SCDItemVO> dtos) {
            if (dtos != null)
                return dtos.Select(x => TransformBack(manager, x)).ToArray();
            return null;
        }

        public static SCDItemVO Transform(this GenericTransformManager manager, scdVO vo) {
            SCDItemVO dto = null;
            if(vo != null){
                dto = new SCDItemVO();
                dto.Class = vo.code;
                dto.StockCoverageDays = vo.value;
            }
            return dto;
        }

        public static List<SCDItemVO> Transform(this GenericTransformManager manager, scdVO[] vos) {
            if(vos != null)
                return vos.Select(x => Transform(manager, x)).ToList();
            return null;
        }
    }

    public class VarianceRuleVO
    {
        [JsonProperty("masterRuleVO")]
        public ReplenishmentVarianceMasterTypeVO master { get; set; }
        [JsonProperty("specialRuleVO")]
        public ReplenishmentVarianceSpecialTypeVO special { get; set; }
    }

    public static class VarianceRuleVOExt
    {
        /// <summary>
        /// dto must be non-null; a null master or special part becomes a null part in the result,
        /// because both TransformBack calls pass null through.
        /// </summary>
        public static varianceRuleVO TransformBack(this GenericTransformManager manager, VarianceRuleVO dto)
        {
            varianceRuleVO vo = new varianceRuleVO();
            vo.masterRuleVO = MasterTypeExt.TransformBack(manager, dto.master);
            vo.specialRuleVO = ReplenishmentVarianceSpecialTypeVOExt.TransformBack(manager, dto.special);

            return vo;
        }

        /// <summary>
        /// vo must be non-null; the two parts are converted independently, so either can come back
        /// null.
        /// </summary>
        public static VarianceRuleVO Transform(this GenericTransformManager manager, varianceRuleVO vo)
        {
            VarianceRuleVO dto = new VarianceRuleVO();
            dto.master = MasterTypeExt.Transform(manager, vo.masterRuleVO);
            dto.special = ReplenishmentVarianceSpecialTypeVOExt.Transform(manager, vo.specialRuleVO);

            return dto;
        }
    }
}
