/*
 * Describes a stock transfer sheet of request rows. Each row has the request number, type, date
 * and requestor. It has three approver fields, an approvals list, the final approval date and a
 * goods-receipt confirmation with its date. It also holds the material and the requesting and
 * receiving store, location and quantity.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class StockTransferReportSheetDTO : DRBaseListDTO<StockTransferReportItemDTO>
    {
        [JsonProperty("itemsList")]
        public List<StockTransferReportItemDTO> itemsList { get; set; }

        public int? approvalCount { get; set; }
    }

    public class StockTransferReportItemDTO
    {
        public string requestNumber;
        public string requestType;
        /// <summary>
        /// The three dates are nullable, so a JSON null or missing key gives null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? requestDate;
        public string requestor;
        public string approval1;
        public string approval2;
        public string approval3;
        public List<String> approvals;
        public DateTime? finalApprovalDate;
        public string grConfirm;
        public DateTime? grConfirmDate;
        public string axis;
        public string franchise;
        public string materialCode;
        public string eanUpc;
        public string departmentStoreCode;
        public string materialDescriptionEn;
        public string materialDescriptionVn;
        public string requestedStore;
        public string requestedLocation;
        public decimal requestedQuantity;
        public string receivedStore;
        public string receivedLocation;
        public decimal receivedQuantity;
    }
}
