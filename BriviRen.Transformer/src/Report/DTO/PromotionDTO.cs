/*
 * Holds one promotion's name and description, with its start and end dates as non-nullable
 * DateTime values.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
    public class PromotionDTO
    {
        [JsonProperty("name")]
        public string name { get; set; }
        [JsonProperty("description")]
        public string description { get; set; }
        [JsonProperty("startDate")]
        public DateTime startDate { get; set; }
        [JsonProperty("endDate")]
        public DateTime endDate { get; set; }
    }
}
