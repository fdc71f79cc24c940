/*
 * Holds a day range as from/to strings; id is left out of JSON by JsonIgnore.
 */
using BriviRen.Framework;
using Newtonsoft.Json;
using System.Linq;

namespace BriviRen.Transformer.Report.VO
{
    public class DayVO
    {
        [JsonProperty("from")]
        public string FromDate { get; set; }

        [JsonProperty("to")]
        public string ToDate { get; set; }

        [JsonIgnore]

        public string id { get; set; }
    }
}
