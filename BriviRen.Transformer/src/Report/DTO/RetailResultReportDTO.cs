/*
 * Shapes the retail result report. Counters and boutiques each form an RRReportGroupDTO of
 * regions, each region lists stores, and each store lists RRReportItemDTO figures. Totals arrive
 * as lists of decimal at group, region and report level.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class RetailResultReportDTO : DRBaseDTO
    {
        [JsonProperty("counters")]
        public RRReportGroupDTO CounterTP;
        [JsonProperty("boutiques")]
        public RRReportGroupDTO BoutiqueTP;
        /// <summary>
        /// Key "granVotals" and field GrandTotal differ, and the attribute string must match the
        /// payload.
        /// </summary>
        [JsonProperty("granVotals")]
        public List<decimal> GrandTotal;
        [JsonProperty("regionTotals")]
        public List<RRReportRegionTotalDTO> RegionTotals;
        /// <summary>
        /// Key "month" fills this DateTime named Day.
        /// </summary>
        [JsonProperty("month")]
        public DateTime Day;
    }
    public class RRReportGroupDTO
    {   
        [JsonProperty("region")]
        public List<RRReportRegionDTO> RegionList;
        /// <summary>
        /// RRReportRegionDTO.Total uses the same "regionTotal" key, but the two live in different
        /// classes, so they do not clash.
        /// </summary>
        [JsonProperty("regionTotal")]
        public List<decimal> GroupTotal;
        [JsonProperty("regionL4l")]
        public List<RRReportItemDTO> L4L;
    }
    public class RRReportRegionDTO
    {
        [JsonProperty("storeList")]
        public List<RRReportStoreDTO> StoreList;
        [JsonProperty("regionName")]
        public string Name;
        [JsonProperty("regionTotal")]
        public List<decimal> Total;
    }
    public class RRReportRegionTotalDTO
    {
        [JsonProperty("totalItem")]
        public List<decimal> TotalItem;
        [JsonProperty("regionName")]
        public string RegionName;
    }
    public class RRReportStoreDTO
    {
        [JsonProperty("itemList")]
        public List<RRReportItemDTO> ItemList;
        [JsonProperty("storeName")]
        public string Name;
        [JsonProperty("storeManager")]
        public string StoreManager;
    }
    public class RRReportItemDTO
    {
         [JsonProperty("tgRetail")]
        public decimal TGRetail;
        [JsonProperty("tgService")]
        public decimal TGService;
        [JsonProperty("rsRetail")]
        public decimal RSRetail;
        [JsonProperty("rsService")]
        public decimal RSService;
        /// <summary>
        /// Key "rsTotalLastY" maps to RSTotalLY.
        /// </summary>
        [JsonProperty("rsTotalLastY")]
        public decimal RSTotalLY;
    }
}
