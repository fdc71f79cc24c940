/*
 * Carries one customer row of a daily report, bound to JSON keys by attribute, plus a grouping key
 * worked out from two of its fields. ReportID is excluded from JSON, so it stays 0 after
 * deserialization unless code assigns it, and GroupValue then falls back to Type.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
	public class CustomerDailyReportDTO
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("tel")]
        public string Tel { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Bound to the dueAmount key, not to amount.
        /// </summary>
        [JsonProperty("dueAmount")]
        public decimal Amount { get; set; }

        [JsonProperty("totalAmount")]
        public decimal TotalAmount { get; set; }

        [JsonProperty("units")]
        public decimal Units { get; set; }

        [JsonProperty("serviceUnits")]
        public decimal ServiceUnits { get; set; }

        [JsonProperty("personalID")]
        public string PersonalID { get; set; }

        [JsonProperty("dateOfBirth")]
        public string DateOfBirth { get; set; }

        [JsonProperty("ba")]
        public string BA { get; set; }

        [JsonProperty("buyerTime")]
        public long BuyerTime { get; set; }

        [JsonProperty("totalBuyerTime")]
        public long TotalBuyerTime { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("membershipLevel")]
        public string membershipLevel { get; set; }

        [JsonIgnore]
        public int ReportID { get; set; }

        [JsonIgnore]
        public string GroupValue
        {
            get
            {
                // Example: ReportID 36 with membershipLevel "Gold" gives "Gold", or null if
                // membershipLevel is null; ReportID 0 with Type 2 gives "2".
                return (ReportID == 36) ? membershipLevel : Type.ToString();
            }
        }
    }
}
