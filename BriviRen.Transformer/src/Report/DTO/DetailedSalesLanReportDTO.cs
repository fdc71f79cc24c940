/*
 * Holds detailed sales line rows and the sheet that carries them. No JsonProperty attributes are
 * used, so Newtonsoft binds each property by its own camel-case name.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class DetailedSalesLanReportItemDTO
    {
        public string customerCode { get; set; }

        public DateTime createDate { get; set; }

        public string receiptNumber { get; set; }

        public string baCode { get; set; }

        public string baName { get; set; }

        public string storeCode { get; set; }

        public string inventoryName { get; set; }

        public string franchise { get; set; }

        public string sku { get; set; }

        public string description { get; set; }

        /// <summary>
        /// Quantity and price are nullable, so a missing or null value stays null. createDate is
        /// not nullable and falls back to DateTime.MinValue.
        /// </summary>
        public int? quantity { get; set; }

        public decimal? price { get; set; }

        public string productGroup { get; set; }

    }

    /// <summary>
    /// Besides its generic base, declares its own itemList and the from/to date range, each bound
    /// by member name.
    /// </summary>
    public class DetailedSalesLanReportSheetDTO : DRBaseListDTO<DetailedSalesLanReportItemDTO>
    {
        /// <summary>
        /// danh sách item
        /// </summary>
        public List<DetailedSalesLanReportItemDTO> itemList { get; set; }

        public DateTime fromDate { get; set; }

        public DateTime toDate { get; set; }
    }
}
