/*
 * Holds the sheet name, date range, counter and counter abbreviation that CRMGiftReportDTO,
 * DailyReportDTO and SurveyReportDTO inherit, filled by Json.NET from camel-case keys.
 */
using System;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class DRBaseDTO
    {
        [JsonProperty("sheetName")]
        public string SheetName;

        [JsonProperty("fromDate")]
        public DateTime FromDate { get; set; }

        [JsonProperty("toDate")]
        public DateTime ToDate { get; set; }

        [JsonProperty("counter")]
        public string Counter { get; set; }

        [JsonProperty("counterAbbreviation")]
        public string CounterAbb { get; set; }
    }
}
