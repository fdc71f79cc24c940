/*
 * Describes one customer in a sell-out report: identity, an address split into parts, phones,
 * dates, purchase count, quantity, amount, and a list of detail items under
 * customerSellOutDetailList. JoinDate is the only typed date. Birthday and CreatedAt stay strings,
 * so their text is kept as received and never parsed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
	public class CustomerSellOutDetailDTO
    {
        [JsonProperty("customerCode")]
        public string CustomerCode { get; set; }

        [JsonProperty("customerName")]
        public string CustomerName { get; set; }

        [JsonProperty("purchasingNo")]
        public long PurchasingNo { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("street")]
        public string Street { get; set; }

        [JsonProperty("ward")]
        public string Ward { get; set; }

        [JsonProperty("district")]
        public string District { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonProperty("tel1")]
        public string Tel1 { get; set; }

        [JsonProperty("tel2")]
        public string Tel2 { get; set; }

        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        /// <summary>
        /// Nullable, so a null joinDate in the JSON yields null instead of failing.
        /// </summary>
        [JsonProperty("joinDate")]
        public DateTime? JoinDate { get; set; }

        [JsonProperty("createdAt")]
        public String CreatedAt { get; set; }

        [JsonProperty("purchasingQty")]
        public decimal PurchasingQty { get; set; }

        [JsonProperty("purchasingAmount")]
        public decimal PurchasingAmount { get; set; }

        /// <summary>
        /// This lowercase property is bound to the customerSellOutDetailList key and is null when
        /// that key is absent.
        /// </summary>
        [JsonProperty("customerSellOutDetailList")]
        public List<CustomerSellOutDetailItemDTO> details { get; set; }
    }
}
