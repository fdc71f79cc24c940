/*
 * Binds a year-to-date window with the same keys as MtdVO, but with month as a single int; ld/nd
 * bind to the day counts, and id is not serialized.
 */
using BriviRen.Framework;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.VO
{
    public class YtdVO
    {
        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("year")]
        public int Year { get; set; }

        [JsonProperty("ld")]
        public int DaysOfLastMonth { get; set; }

        [JsonProperty("nd")]
        public int DaysOfNextMonth { get; set; }

        [JsonIgnore]
        public string id { get; set; }
    }
}
