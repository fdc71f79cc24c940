/*
 * Maps one gift's monthly totals from JSON: a gift name and month, with a list of name/value pairs
 * giving the decimal amount for each counter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class CRMGiftCounterDTO
    {
        [JsonProperty("name")]
        public string Name;
        [JsonProperty("value")]
        public decimal Value;
    }

    public class CRMGiftTotalDTO
    {
        [JsonProperty("giftName")]
        public string giftName;
        [JsonProperty("month")]
        public int month;
        [JsonProperty("counterGifts")]
        public List<CRMGiftCounterDTO> counterGifts;
    }
}
