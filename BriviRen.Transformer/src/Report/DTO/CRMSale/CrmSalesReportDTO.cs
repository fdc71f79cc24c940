/*
 * Describes a sales report as a JSON-mapped tree: the report holds regions, each region holds
 * counters, each counter holds months, and each month holds item figures. Every property carries a
 * JsonProperty attribute, so the JSON keys are the camel-case names shown and not the C# property
 * names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO.CRMSale
{
    public class CRMBySalesReportDTO : DRBaseListDTO<CRMBySalesReportRgDTO>
    {
        [JsonProperty("brandName")]
        public string BrandName { get; set; }

        [JsonProperty("pointFromTo")]
        public List<string> PointFromTo { get; set; }
    }

    public class CRMBySalesReportRgDTO
    {
        [JsonProperty("regionName")]
        public string RegionName { get; set; }
        [JsonProperty("counterVOs")]
        public List<CRMBySalesCounterDTO> CounterVOs { get; set; }
    }

    public class CRMBySalesCounterDTO
    {
        [JsonProperty("counterName")]
        public string CounterName { get; set; }
        [JsonProperty("monthVOs")]
        public List<CRMBySalesMonthDTO> MonthVOs { get; set; }
    }

    public class CRMBySalesMonthDTO
    {
        /// <summary>
        /// Month is an int, so the JSON value must be numeric to deserialize into it.
        /// </summary>
        [JsonProperty("month")]
        public int Month { get; set; }
        [JsonProperty("itemVOs")]
        public List<CRMBySalesItemDTO> ItemVOs { get; set; }
    }

    public class CRMBySalesItemDTO
    {
        [JsonProperty("noCust")]
        public long NoCust { get; set; }
        [JsonProperty("amount")]
        public decimal Amount { get; set; }
        [JsonProperty("unitRetail")]
        public decimal UnitRetail { get; set; }
        [JsonProperty("unitDoingService")]
        public decimal UnitDoingService { get; set; }
    }
}
