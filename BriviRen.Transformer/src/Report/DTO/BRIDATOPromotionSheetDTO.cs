using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Promotion report for one month and year. When IsTotalSheet is set, the sheet sums every
    /// counter.
    /// </summary>
    public class BRIDATOPromotionSheetDTO : DRBaseListDTO<PromotionAppliedDTO>
    {
        /// <summary>
        /// The wire key is spelled "lsPromtion"; it must match the client as it stands.
        /// </summary>
        [JsonProperty("lsPromtion")]
        public List<PromotionDTO> lsPromtion { get; set; }
        /// <summary>
        /// Month of request
        /// </summary>
        public int month { get; set; }
        /// <summary>
        /// Year of request
        /// </summary>
        public int year { get; set; }
        /// <summary>
        /// Is total applied promotion to all sheet
        /// </summary>
        [JsonProperty("isTotalSheet")]
        public bool IsTotalSheet { get; set; }
        /// <summary>
        /// List of counter names has applied promotion
        /// </summary>
        [JsonProperty("counterNames")]
        public List<string> CounterNames { get; set; }
        /// <summary>
        /// Total promotion of all counter
        /// </summary>
        [JsonProperty("sumVOs")]
        public List<PromotionSumDTO> SumDTOs { get; set; }
    }
}
