/*
 * Serializes the report search criteria: day, month-to-date and year-to-date windows, CRM and
 * rolling periods, a pivot layout, and many optional filter arrays for brand, region, counter,
 * product, customer, voucher and inventory transfers. Most properties bind by member name through
 * a bare JsonProperty, a few are mapped to different keys, and a fixed mode value of 1 is always
 * written.
 */
using BriviRen.Framework;
using BriviRen.Transformer.Report.VO;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.SCO
{
    public class AbsSCO
    {
        [JsonProperty]
        public DayVO day { get; set; }

        [JsonProperty]
        public MtdVO mtd { get; set; }

        [JsonProperty]
        public YtdVO ytd { get; set; }

        [JsonProperty]
        public string[] brand { get; set; }

        [JsonProperty]
        public string[] region { get; set; }

        [JsonProperty]
        public string[] counter { get; set; }

        /// <summary>
        /// Unlike its neighbours, this property reads and writes the key "pharmacyCodes", not
        /// "pharmacy".
        /// </summary>
        [JsonProperty("pharmacyCodes")]
        public string[] pharmacy { get; set; }

        [JsonProperty]
        public string[] counterBrand { get; set; }

        [JsonProperty]
        public string[] ba { get; set; }

        /// <summary>
        /// The operating day counts are plain ints and are sent as 0 when not set, while the arrays
        /// and objects default to null.
        /// </summary>
        [JsonProperty]
        public int baOperatingDays { get; set; }

        [JsonProperty]
        public int counterOperatingDays { get; set; }

        [JsonProperty]
        public string[] ageGroup { get; set; }

        [JsonProperty]
        public string[] axis { get; set; }

        [JsonProperty]
        public string[] franchise { get; set; }

        [JsonProperty]
        public string[] category { get; set; }

        [JsonProperty]
        public string[] materialCode { get; set; }

        [JsonProperty]
        public string[] upc { get; set; }

        [JsonProperty]
        public string[] counterStatus { get; set; }

        [JsonProperty]
        public int[] vStatus { get; set; }

        /// <summary>
        /// Get-only, so serialization always writes "mode": 1. A "mode" value in incoming JSON
        /// cannot change it because there is no setter.
        /// </summary>
        [JsonProperty("mode")]
        public int clientType
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// filter is a single int, not an array like the other filters.
        /// </summary>
        [JsonProperty]
        public int filter { get; set; }

        [JsonProperty("billValue")]
        public string[] BillValueRange { get; set; }

        [JsonProperty("pointValues")]
        public string[] PointValueRanges { get; set; }

        [JsonProperty("cusType")]
        public string[] CustomerType { get; set; }

        [JsonProperty("inventoryType")]
        public string[] InventoryType { get; set; }

        /// <summary>
        /// The rolling, CRM month-to-date and CRM year-to-date periods all share the CRMTimeVO
        /// shape, whose isMTD flag is never serialized.
        /// </summary>
        [JsonProperty("rolling")]
        public RollingVO RollingVO { get; set; }

        [JsonProperty("pivot")]
        public ExcelPivotVO ExcelPivotVO { get; set; }

        [JsonProperty("franchiseMarketing")]
        public string[] FranchiseMarketing { get; set; }

        [JsonProperty("promotionCode")]
        public string[] PromotionCode { get; set; }

        [JsonProperty("crmMtd")]
        public CRMTimeVO CRMMtd { get; set; }

        [JsonProperty("crmYtd")]
        public CRMTimeVO CRMYtd { get; set; }

        /// <summary>
        /// The key "expVO" carries a month/day pair. Both fields are nullable, so either may be
        /// absent.
        /// </summary>
        [JsonProperty("expVO")]
        public ExpValueVO ExpValue { get; set; }

        [JsonProperty("customerClasses")]
        public string[] CustomerClass { get; set; }

        [JsonProperty("surveyCodes")]
        public string[] SurveyName { get; set; }

        [JsonProperty("customerCodes")]
        public string[] CustomerCodes { get; set; }

        [JsonProperty("voucherTypes")]
        public int[] voucherTypes { get; set; }

        [JsonProperty("poNumber")]
        public string poNumber { get; set; }

        [JsonProperty("doNumber")]
        public string doNumber { get; set; }

        /// <summary>
        /// These keys, and sufixInventory below, use the spelling "Sufix", so the names must match
        /// it exactly.
        /// </summary>
        [JsonProperty("srcSufixInventory")]
        public string[] srcSufixInventory { get; set; }

        [JsonProperty("desSufixInventory")]
        public string[] desSufixInventory { get; set; }

        [JsonProperty("srcStore")]
        public string[] srcStore { get; set; }

        [JsonProperty("desStore")]
        public string[] desStore { get; set; }

        [JsonProperty("transferType")]
        public string[] transferType { get; set; }

        [JsonProperty("sufixInventory")]
        public string[] sufixInventory { get; set; }

        [JsonProperty("consentAt")]
        public string[] consentAt { get; set; }

        [JsonProperty("transactionValue")]
        public string[] transactionValue { get; set; }
    }
}
