/*
 * Holds three lists of totals for the daily sale by customer report, deserialized by
 * Newtonsoft.Json.
 */
namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Used for reporting Daily Sale by customers flow
    /// </summary>
    public class DailySaleCustomerDTO
    {
        /// <summary>
        /// Entries are nullable, so a list can hold gaps as null items.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("listTotalCustomer")]
        public System.Collections.Generic.List<System.Nullable<long>> ListTotalCustomer;

        [Newtonsoft.Json.JsonProperty("listTotalAmount")]
        public System.Collections.Generic.List<System.Nullable<decimal>> ListTotalAmount;

        [Newtonsoft.Json.JsonProperty("listTotalUnits")]
        public System.Collections.Generic.List<System.Nullable<decimal>> ListTotalUnits;
    }
}
