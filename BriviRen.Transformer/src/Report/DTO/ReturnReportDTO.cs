/*
 * Defines return request rows for a return report sheet. Each row records the request date and
 * number, the counter, the requester and the confirmer. It also holds the material's codes and
 * description, the requested, confirmed and actual quantities, a reason code, and the status as
 * both text and number.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
    public class ReturnReportDTO : DRBaseListDTO<ReturnReportItemDTO>
    {

    }

    public class ReturnReportItemDTO
    {
        [JsonProperty("requestedDate")]
        public DateTime RequestedDate;

        [JsonProperty("requestNo")]
        public string RequestNo;

        [JsonProperty("counter")]
        public string Counter;

        [JsonProperty("requestedBy")]
        public string RequestedBy;

        [JsonProperty("confirmedBy")]
        public string ConfirmedBy;

        [JsonProperty("materialCode")]
        public string MaterialCode;

        [JsonProperty("upc")]
        public string Upc;

        [JsonProperty("materialDescription")]
        public string MaterialDescription;

        /// <summary>
        /// The three quantities are kept separately; nothing here relates Quantity, ConfirmedQty
        /// and ActualQty.
        /// </summary>
        [JsonProperty("quantity")]
        public decimal Quantity;

        [JsonProperty("confirmedQty")]
        public decimal ConfirmedQty;

        [JsonProperty("actualQty")]
        public decimal ActualQty;

        [JsonProperty("reasonCode")]
        public string ReasonCode;

        [JsonProperty("status")]
        public string Status;

        [JsonProperty("statusCode")]
        public int StatusCode;
    }
}
