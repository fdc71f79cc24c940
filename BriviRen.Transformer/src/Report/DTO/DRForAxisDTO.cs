/*
 * Carries one axis's name, amount and units as an entry of DailyReportDTO's axisInfoList; the JSON
 * key axisName lands in Name.
 */
using BriviRen.WSProxy;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class DRForAxisDTO
    {
        [JsonProperty("axisName")]
        public string Name { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("units")]
        public decimal Units { get; set; }
    }
}
