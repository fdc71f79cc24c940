/*
 * Carries rows for the goods receipt report. Property names serve as the JSON keys because no item
 * property has an attribute.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// GoodsReceiptReportItemDTO
    /// </summary>
    public class GoodsReceiptReportItemDTO
    {
        public string store { get; set; }
        public string sapCustomerCode { get; set; }
        public string inventoryLocation { get; set; }
        public string orderType { get; set; }
        public string poNumber { get; set; }
        public string doNumber { get; set; }
        public string billingNumber { get; set; }
        /// <summary>
        /// Both dates here are non-nullable and default to DateTime.MinValue when absent.
        /// </summary>
        public DateTime billingDate { get; set; }
        public string grNumber { get; set; }
        public DateTime grDate { get; set; }
        public string materialCode { get; set; }
        public string eanUpc { get; set; }
        public string departmentStoreCode { get; set; }
        public string materialDescriptionVn { get; set; }
        public string materialDescriptionEn { get; set; }
        /// <summary>
        /// Quantities are double, unlike the decimal quantity of DetailedDailySalesReportItemDTO,
        /// so mixing the two needs an explicit conversion.
        /// </summary>
        public double doQuantity { get; set; }
        public double grQuantity { get; set; }
    }
    /// <summary>
    /// GoodsReceiptReportSheetDTO
    /// </summary>
    public class GoodsReceiptReportSheetDTO : DRBaseListDTO<GoodsReceiptReportItemDTO>
    {
        /// <summary>
        /// Shares the "itemsList" key with the inherited ReportList.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("itemsList")]
        public List<GoodsReceiptReportItemDTO> itemsList { get; set; }
    }
}
