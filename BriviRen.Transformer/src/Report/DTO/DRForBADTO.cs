/*
 * Carries one staff member's daily figures as an entry of DailyReportDTO's baInfoList: amount,
 * units, transactions, service units, sale target and new customers.
 */
using BriviRen.WSProxy;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class DRForBADTO
    {
        /// <summary>
        /// The JSON key staffName lands in Name, so code and JSON use different names for the same
        /// value.
        /// </summary>
        [JsonProperty("staffName")]
        public string Name { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("unit")]
        public decimal Unit { get; set; }

        [JsonProperty("trans")]
        public decimal Transaction { get; set; }

        [JsonProperty("srvUnits")]
        public List<decimal> Services { get; set; }

        [JsonProperty("saleTarget")]
        public decimal SaleTarget { get; set; }

        [JsonProperty("newCustomer")]
        public decimal NewCustomer { get; set; }
    }
}
