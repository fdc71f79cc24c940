/*
 * Describes a bill-value report as nested JSON: the sheet holds a brand name, the bill range
 * labels and a list of regions; each region lists counters, each counter lists months, and each
 * month carries customer counts and a total.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class BillValueCounterDTO
    {
        [JsonProperty("counterName")]
        public string CounterName;
        [JsonProperty("monthVOs")]
        public List<BillValueMonthDTO> MonthDTOs;

    }

    public class BillValueMonthDTO
    {
        [JsonProperty("month")]
        public int Month;
        [JsonProperty("noCusts")]
        public List<long > NoCusts;
        /// <summary>
        /// The total arrives as its own field; it is not computed from NoCusts.
        /// </summary>
        [JsonProperty("totalCust")]
        public long  TotalCust;
    }    

    public class BillValueReportDTO : DRBaseListDTO<BillValueReportRgDTO>
    {
        [JsonProperty("brandName")]
        public string BrandName;
        [JsonProperty("billFromTo")]
        public List<string> BillFromTo;
    }

    public class BillValueReportRgDTO
    {
        [JsonProperty("regionName")]
        public string RegionName;
        [JsonProperty("counterVOs")]
        public List<BillValueCounterDTO> CounterDTOs;
    }
}
