/*
 * Holds one applied-promotion row. Some properties carry JsonProperty keys, and the rest are
 * matched by their own names.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
    public class PromotionAppliedDTO
    {
        [JsonProperty("customerCode")]
        public string customerCode { get; set; }
        [JsonProperty("storeName")]
        public string storeName { get; set; }
        /// <summary>
        /// A non-nullable date, so an absent key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("appliedDate")]
        public DateTime appliedDate { get; set; }
        [JsonProperty("customerName")]
        public string customerName { get; set; }
        /// <summary>
        /// Kept as a string rather than a DateTime, so no date parsing happens on read.
        /// </summary>
        [JsonProperty("birthDay")]
        public string birthDay { get; set; }
        [JsonProperty("address")]
        public string address { get; set; }
        [JsonProperty("tel")]
        public string tel { get; set; }
        [JsonProperty("total")]
        public decimal total { get; set; }
        [JsonProperty("promotion")]
        public string promotion { get; set; }
        /// <summary>
        /// There is no attribute here or on the properties below, so their JSON keys are the
        /// property names themselves.
        /// </summary>
        public string promotionType { get; set; }
        [JsonProperty("signature")]
        public string signature { get; set; }
        [JsonProperty("saleMan")]
        public string saleMan { get; set; }
        public decimal disOnBill { get; set; }

        public decimal dueAmount { get; set; }

        public string referralName { get; set; }
        
        public string referralTel { get; set; }
        
        public string referrerName { set; get; }
        
        public string referrerTel { set; get; }
    }
}
