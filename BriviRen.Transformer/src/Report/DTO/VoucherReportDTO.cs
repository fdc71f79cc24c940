/*
 * Models a voucher report sheet: a DRBaseListDTO over voucher items, plus five status counts, a
 * counter list, a month label and a nested list of further sheets. Each item records issue,
 * customer, use and status data, mostly bound to camelCase keys by attribute. Members without an
 * attribute are matched by their C# names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class VoucherReportItemDTO
    {
        /// <summary>
        /// Non-nullable, so a null date in the JSON makes Json.NET throw, while ExperiedDate below
        /// accepts null.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("serialNo")]
        public string SerialNo { get; set; }

        [JsonProperty("voucherName")]
        public string VoucherName { get; set; }

        /// <summary>
        /// The voucherTypeName key fills VoucherType. The numeric voucherTypeCode has no attribute
        /// and uses its own name as its key, as statusCode does beside Status.
        /// </summary>
        [JsonProperty("voucherTypeName")]
        public string VoucherType { get; set; }

        public int voucherTypeCode { get; set; }

        [JsonProperty("voucherValue")]
        public Decimal VoucherValue { get; set; }

        [JsonProperty("experiedDate")]
        public Nullable<DateTime> ExperiedDate { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("customerName")]
        public string CustomerName { get; set; }

        [JsonProperty("telephone")]
        public string Telephone { get; set; }

        [JsonProperty("usedCustomerId")]
        public string UsedCustomerId { get; set; }

        [JsonProperty("usedCustomerName")]
        public string UsedCustomerName { get; set; }

        [JsonProperty("usedCustomertelephone")]
        public string UsedCustomerTelephone { get; set; }

        [JsonProperty("statusName")]
        public String Status { get; set; }
        public int statusCode { get; set; }

        [JsonProperty("counter")]
        public String Counter { get; set; }

        [JsonProperty("cterIssued")]
        public String CterIssued { get; set; }

        [JsonProperty("cterRedeem")]
        public String CterRedeem { get; set; }

        /// <summary>
        /// These three dates have no attribute, so they map to keys named IssuedDate, OpenDate and
        /// RedeemDate, which Json.NET matches without regard to case when reading.
        /// </summary>
        public Nullable<DateTime> IssuedDate { get; set; }

        public Nullable<DateTime> OpenDate { get; set; }

        public Nullable<DateTime> RedeemDate { get; set; }

        [JsonProperty("anotherDate")]
        public DateTime AnotherDate { get; set; }

        [JsonProperty("baIssued")]
        public String BaIssued { get; set; }

        [JsonProperty("baRedeem")]
        public String BaRedeem { get; set; }

        [JsonProperty("serviceCode")]
        public String ServiceCode { get; set; }

        [JsonProperty("serviceName")]
        public String ServiceName { get; set; }

    }

    public class VoucherReportSheetDTO : DRBaseListDTO<VoucherReportItemDTO>
    {
        [JsonProperty("totalIssued")]
        public int TotalIssued { get; set; }

        [JsonProperty("totalOpen")]
        public int TotalOpen { get; set; }

        [JsonProperty("totalRedeem")]
        public int TotalRedeem { get; set; }

        [JsonProperty("totalRedeemAtOtherCounter")]
        public int TotalRedeemAtOtherCounter { get; set; }

        [JsonProperty("totalDismissed")]
        public int TotalDismissed { get; set; }

        /// <summary>
        /// A sheet can hold other sheets of the same type here, so the structure can nest; the list
        /// is null unless assigned.
        /// </summary>
        public List<VoucherReportSheetDTO> allItemsList { get; set; }
        public List<String> counterList { get; set; }
        public String monthLabel { get; set; }
    }
}
