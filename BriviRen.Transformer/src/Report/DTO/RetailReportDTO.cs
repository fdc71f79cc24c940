/*
 * Shapes the counter retail KPI sheet as a three-level tree. The inherited item list holds
 * regions, each region holds counters, and each counter holds CounterRetailKPIReportItemDTO rows
 * of staff counts, sales and customer figures. The brand name and two day counts sit on the sheet
 * itself.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class CounterRetailKPIReportByCounterDTO
    {
        [JsonProperty("counterName")]
        public string CounterName { get; set; }

        [JsonProperty("items")]
        public List<CounterRetailKPIReportItemDTO> Items { get; set; }
    }

    public class CounterRetailKPIReportByRegionDTO
    {
        [JsonProperty("regionName")]
        public string RegionName { get; set; }

        /// <summary>
        /// Uses the same "items" key as the counter level, but here the list holds counters, not
        /// rows.
        /// </summary>
        [JsonProperty("items")]
        public List<CounterRetailKPIReportByCounterDTO> Items { get; set; }
    }

    public class CounterRetailKPIReportBySheetDTO : DRBaseListDTO<CounterRetailKPIReportByRegionDTO>
    {
        [JsonProperty("brand")]
        public string BrandName { get; set; }

        /// <summary>
        /// These two have no attribute, so their keys are "dayOpOfBA" and "dayOpOfCounter",
        /// matching the attributed keys of the item properties with the same names.
        /// </summary>
        public int dayOpOfBA { get; set; }
        
        public int dayOpOfCounter { get; set; }
    }

    public class CounterRetailKPIReportItemDTO
    {
        [JsonProperty("index")]
        public int Index { get; set; }
        [JsonProperty("noPOS")]
        public int NoPOS { get; set; }
        [JsonProperty("noBA")]
        public int NoBA { get; set; }
        [JsonProperty("noCM")]
        public int NoCM { get; set; }
        [JsonProperty("noSuper")]
        public int NoSuper { get; set; }
        [JsonProperty("noTrainer")]
        public int NoTrainer { get; set; }
        [JsonProperty("noBAOver")]
        public int NoBAOver { get; set; }
        [JsonProperty("sellOut")]
        public decimal SellOut { get; set; }
        /// <summary>
        /// Two separate decimals keyed "bmSellOutEn" and "bmSellOutVn"; nothing here derives them
        /// from SellOut.
        /// </summary>
        [JsonProperty("bmSellOutEn")]
        public decimal BmSellOutEn { get; set; }
        [JsonProperty("bmSellOutVn")]
        public decimal BmSellOutVn { get; set; }
        [JsonProperty("unit")]
        public decimal Unit { get; set; }
        [JsonProperty("noTransaction")]
        public int NoTransaction { get; set; }
        [JsonProperty("noNewCus")]
        public int NoNewCus { get; set; }
        [JsonProperty("noRepeatCus")]
        public int NoRepeatCus { get; set; }
        [JsonProperty("dayOpOfBA")]
        public int DayOpOfBA { get; set; }
        [JsonProperty("dayOpOfCounter")]
        public int DayOpOfCounter { get; set; }
    }
}
