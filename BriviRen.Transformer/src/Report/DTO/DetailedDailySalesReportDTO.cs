/*
 * Carries rows for the detailed daily sales report, and each sheet wraps a list of these rows.
 * Item properties have no JsonProperty attributes, so Newtonsoft.Json matches JSON keys to the
 * camelCase property names themselves.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// DetailedDailySalesReportItemDTO
    /// </summary>
    public class DetailedDailySalesReportItemDTO
    {
        public string store { get; set; }
        /// <summary>
        /// Not nullable, so a row without this key keeps DateTime.MinValue.
        /// </summary>
        public DateTime transactionDate { get; set; }
        public string billingNumber { get; set; }
        public string customerId { get; set; }
        public string axis { get; set; }
        public string category { get; set; }
        public string materialCode { get; set; }
        public string barcode { get; set; }
        public string materialDescription { get; set; }
        public decimal quantity { get; set; }
        /// <summary>
        /// Money and point amounts are decimal, and a missing key leaves 0.
        /// </summary>
        public decimal rsp { get; set; }
        public decimal promotionDiscount { get; set; }
        public decimal voucherDiscount { get; set; }
        public string promotionCode { get; set; }
        public string promotionScheme { get; set; }
        public string voucherNumber { get; set; }
        public decimal valuePerVoucher { get; set; }
        public decimal crmRedeemedPoint { get; set; }
        public decimal crmGainedPoint { get; set; }
        public string baStaff { get; set; }
        public string englishName { get; set; }
        public string customerName { get; set; }
        public string tel2 { get; set; }
        public string franchise { get; set; }
        public string materialType { get; set; }
        public string inventoryType { get; set; }
        public decimal ctkmVoucherDiscount { get; set; }
        public string ctkmVoucherNumber { get; set; }
        /// <summary>
        /// These are two separate lists, and this class does not tie their lengths or order
        /// together.
        /// </summary>
        public List<string> listPromotionCode { get; set; }
        public List<string> listPromotionName { get; set; }
    }
    /// <summary>
    /// DetailedDailySalesReportSheetDTO
    /// </summary>
    public class DetailedDailySalesReportSheetDTO : DRBaseListDTO<DetailedDailySalesReportItemDTO>
    {
        /// <summary>
        /// Uses the same "itemsList" key as the ReportList inherited from DRBaseListDTO, so both
        /// members name one JSON field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("itemsList")]
        public List<DetailedDailySalesReportItemDTO> itemsList { get; set; }
    }
}
