/*
 * Models a transfer discrepancy report. Each item pairs a transferred quantity with a received
 * quantity for one material moved between two counters, and the report type is DRBaseListDTO
 * specialised to that item.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class DescrepancyTransferItemDTO
    {
        [JsonProperty("transferReceiptNo")]
        public string TransferReceiptNo { get; set; }
        [JsonProperty("createdDate")]
        public string CreatedDate { get; set; }
        [JsonProperty("requestBy")]
        public string RequestBy { get; set; }
        [JsonProperty("fromCounter")]
        public string FromCounter { get; set; }
        [JsonProperty("toCounter")]
        public string ToCounter { get; set; }
        [JsonProperty("materialCode")]
        public string MaterialCode { get; set; }
        [JsonProperty("materialDescription")]
        public string MaterialDescription { get; set; }
        [JsonProperty("transferQuantity")]
        public decimal TransferQuantity { get; set; }
        /// <summary>
        /// ReceivedQuantity sits beside TransferQuantity so a row shows both values; nothing here
        /// computes their difference.
        /// </summary>
        [JsonProperty("receivedQuantity")]
        public decimal ReceivedQuantity { get; set; }
        [JsonProperty("note")]
        public string Note { get; set; }
    }

    public class DescrepancyTransferReportDTO : DRBaseListDTO<DescrepancyTransferItemDTO>
    {
        
    }
}
