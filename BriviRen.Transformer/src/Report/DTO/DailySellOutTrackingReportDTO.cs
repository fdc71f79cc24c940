/*
 * Shapes the daily sell-out tracking payload. The inherited item list holds one
 * DSOTrackingBrandDTO per brand, each with counters whose value, unit and transaction figures
 * share the DSOTrackingItemDTO layout.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Class DailSellOutTrackingReportDTO để report excel
    /// </summary>
    public class DailySellOutTrackingReportDTO : DRBaseListDTO<DSOTrackingBrandDTO>
    {
        [JsonProperty("month")]
        public int Month;
        [JsonProperty("year")]
        public int Year;
    }

    public class DSOTrackingBrandDTO
    {

        [JsonProperty("brandName")]
        public string BrandName;

        [JsonProperty("counterSellOutVOs")]
        public List<DSOTrackingCounterDTO> Counters;

    }

    public class DSOTrackingCounterDTO  
    {
        [JsonProperty("counterName")]
        public string CounterName;

        [JsonProperty("regionName")]
        public string RegionName;

        [JsonProperty("valueVO")]
        public DSOTrackingItemDTO Value;

        [JsonProperty("unitVO")]
        public DSOTrackingItemDTO Unit;

        [JsonProperty("transactionVO")]
        public DSOTrackingItemDTO Transaction;

        /// <summary>
        /// Its JSON key is upper case, unlike the camelCase keys around it, so the attribute string
        /// must stay exactly "APT"; the same holds for "UPT".
        /// </summary>
        [JsonProperty("APT")]
        public decimal APT;

        [JsonProperty("UPT")]
        public decimal UPT;

    }

    public class DSOTrackingItemDTO
    {
        [JsonProperty("actLastYear")]
        public decimal ActLastYear;
        [JsonProperty("tarCurrYear")]
        public decimal TarCurrYear;
        /// <summary>
        /// A missing key leaves this list null, not empty.
        /// </summary>
        [JsonProperty("dayValues")]
        public List<decimal> DayValues;
    }
}
