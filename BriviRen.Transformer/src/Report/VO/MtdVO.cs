/*
 * Binds a month-to-date window: month is an array, year a single int, and ld and nd bind to
 * DaysOfLastMonth and DaysOfNextMonth; id is not serialized.
 */
using BriviRen.Framework;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.VO
{
    public class MtdVO
    {
        [JsonProperty("month")]
        public int[] Month { get; set; }

        [JsonProperty("year")]
        public int year { get; set; }

        [JsonProperty("ld")]
        public int DaysOfLastMonth { get; set; }

        [JsonProperty("nd")]
        public int DaysOfNextMonth { get; set; }

        [JsonIgnore]
        public string id { get; set; }
    }
}
