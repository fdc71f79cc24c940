/*
 * Binds one receipt line from JSON through explicit Newtonsoft.Json keys. It carries when and by
 * whom the line was rung up, the item's classification, codes and names, and then its quantity,
 * prices and totals. Nothing is computed here, and every value is taken as sent.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
	/// <summary>
	/// One receipt line; the price fields are in VND.
	/// </summary>
	public class CustomerSellOutDetailItemDTO
    {
        /// <summary>
        /// ReceiptDate is a non-nullable DateTime, so a JSON null for receiptDate makes
        /// deserialization throw, while a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("receiptDate")]
        public DateTime ReceiptDate { get; set; }

        [JsonProperty("receiptNumber")]
        public string ReceiptNumber { get; set; }

        [JsonProperty("cashierName")]
        public string CashierName { get; set; }

        [JsonProperty("cashierNickname")]
        public string CashierNickname { get; set; }

        [JsonProperty("cashierCounter")]
        public string CashierCounter { get; set; }

        [JsonProperty("axis")]
        public string Axis { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("material")]
        public string Material { get; set; }

        [JsonProperty("sku")]
        public string SKU { get; set; }

        [JsonProperty("upc")]
        public string UPC { get; set; }

        [JsonProperty("itemNameEn")]
        public string ItemNameEn { get; set; }

        [JsonProperty("itemNameVn")]
        public string ItemNameVn { get; set; }

        /// <summary>
        /// Quantity is decimal, so a fractional quantity such as 1.5 binds without loss.
        /// </summary>
        [JsonProperty("quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// OrgPriceVnd times Quantity would be SubTotal, e.g. 2 at 100000 gives 200000, and
        /// ActualTotal then reflects DiscountAmount; none of this is checked here.
        /// </summary>
        [JsonProperty("orgPriceVnd")]
        public decimal OrgPriceVnd { get; set; }

        [JsonProperty("subTotal")]
        public decimal SubTotal { get; set; }

        /// <summary>
        /// SalePriceVnd and DiscountAmount are taken from the server as plain decimals, and the
        /// class keeps no link between them and OrgPriceVnd.
        /// </summary>
        [JsonProperty("salePriceVnd")]
        public decimal SalePriceVnd { get; set; }

        [JsonProperty("discountAmount")]
        public decimal DiscountAmount { get; set; }

        [JsonProperty("actualTotal")]
        public decimal ActualTotal { get; set; }
    }
}
