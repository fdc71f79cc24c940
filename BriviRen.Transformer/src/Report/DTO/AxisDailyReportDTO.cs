/*
 * Maps one JSON item row onto typed properties through Newtonsoft.Json attributes. Each property
 * is bound to an explicit key, so a property can be renamed without breaking binding as long as
 * its attribute string stays the same.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
	/// <summary>
	/// One product line on a daily report; TotalAmount is delivered separately rather than derived
	/// from Amount.
	/// </summary>
	public class AxisDailyReportDTO
    {
        [JsonProperty("itemId")]
        public long ItemId { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        [JsonProperty("upc")]
        public string Upc { get; set; }

        [JsonProperty("itemNameEn")]
        public string ItemNameEn { get; set; }

        [JsonProperty("itemNameVn")]
        public string ItemNameVn { get; set; }

        [JsonProperty("axisName")]
        public string AxisName { get; set; }

        /// <summary>
        /// Amount, Units and TotalAmount are decimal, so a value such as 150000.50 keeps its exact
        /// digits rather than picking up binary floating-point rounding.
        /// </summary>
        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("units")]
        public decimal Units { get; set; }

        [JsonProperty("sortOrder")]
        public long SortOrder { get; set; }

        [JsonProperty("totalAmount")]
        public decimal TotalAmount { get; set; }
    }
}
