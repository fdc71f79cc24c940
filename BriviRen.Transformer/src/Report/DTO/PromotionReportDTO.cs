/*
 * Shapes the promotion report sheet. Applied rows come through the inherited item list, while
 * lsPromtion, CounterNames and SumDTOs add the promotion list, counter headers and named sums.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Class dum de xuat bao rheo mau
    /// </summary>
    public class PromotionReportDTO : DRBaseListDTO<PromotionAppliedDTO>
    {
        /// <summary>
        /// Pharmacy promotion
        /// </summary>
        [JsonProperty("lsPromtion")]
        public List<PromotionDTO> lsPromtion { get; set; }

        /// <summary>
        /// month
        /// </summary>
        public int month { get; set; }
        /// <summary>
        /// year
        /// </summary>
        public int year { get; set; }
        [JsonProperty("isTotalSheet")]
        public bool IsTotalSheet { get; set; }
        [JsonProperty("counterNames")]
        public List<string> CounterNames { get; set; }
        /// <summary>
        /// Each PromotionSumDTO holds counter values and amounts as separate lists, and nothing
        /// here ties them to CounterNames by index.
        /// </summary>
        [JsonProperty("sumVOs")]
        public List<PromotionSumDTO> SumDTOs { get; set; }

    }

    public class PromotionSumDTO
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("counterValues")]
        public List<int> CounterValues { get; set; }
        /// <summary>
        /// Key "disAmts" maps to Amounts.
        /// </summary>
        [JsonProperty("disAmts")]
        public List<decimal> Amounts { get; set; }
    }
}
