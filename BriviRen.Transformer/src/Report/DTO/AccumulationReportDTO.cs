/*
 * Maps the customer point report to and from JSON: a wrapper holds a list of per-customer rows and
 * a customer total, and each row gives the customer's identity, phone, loyalty level, point
 * balances, expiry date, creating counter and staff name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class AccumulationReportDTO : DRBaseDTO
    {
        /// <summary>
        /// danh sách item
        /// </summary>
        [JsonProperty("listItems")]
        public List<CustomerPointDTO> ItemList;

        /// <summary>
        /// Bound to the JSON key "totalNumberCus". It is an int, so an absent key leaves it at 0
        /// rather than null.
        /// </summary>
        [JsonProperty("totalNumberCus")]
        public int TotalNumberCustomer;
    }
    
    public class CustomerPointDTO
    {
        [JsonProperty("customerCode")]
        public string CustomerCode;

        [JsonProperty("lastName")]
        public string LastName;

        [JsonProperty("firstName")]
        public string FirstName;


        [JsonProperty("tel")]
        public string Tel;
      

        [JsonProperty("loyaltyLevel")]
        public string LoyaltyLevel;

        /// <summary>
        /// điểm tích lũy
        /// </summary>
        [JsonProperty("accumulatePoint")]
        public decimal TotalAccumulationPts;

        /// <summary>
        /// điểm tích lũy trong năm
        /// </summary>
        [JsonProperty("yearAccumulatePoint")]
        public decimal AccumulationPtsInYear;

        /// <summary>
        /// The point fields are non-nullable decimals, so an absent key reads as 0.
        /// </summary>
        [JsonProperty("redeemPoint")]
        public decimal RedeemPts;

        /// <summary>
        /// điểm hiện tại
        /// </summary>
        [JsonProperty("actualPts")]
        public decimal ActualPts;

        /// <summary>
        /// Nullable, so a missing or null "expiredDate" stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("expiredDate")]
        public System.DateTime? CRMExpiredDate;

        [JsonProperty("createdCounter")]
        public string CreatedCounter;

        [JsonProperty("baName")]
        public string BaName;


        
    }
}
