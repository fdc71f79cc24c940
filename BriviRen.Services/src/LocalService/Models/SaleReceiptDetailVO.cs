/*
 * Holds one sale receipt line: what was sold and how much, its BA, discount details, promotion,
 * and prices and costs in VND and USD.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class SaleReceiptDetailVO
    {
        public long ReceiptID { get; set; }

        public int ReceiptDetailType { get; set; }

        public string SKU { get; set; }

        public int ItemType { get; set; }

        public decimal Quantity { get; set; }

        public string StoreCode { get; set; }

        public string Description { get; set; }

        public string Note { get; set; }

        public bool AllowPrintDiscount { get; set; }

        public string BACode { get; set; }

        public decimal SubTotal { get; set; }

        /// <summary>
        /// Discount, DiscountType and TotalPercentDiscount are set separately; nothing here
        /// combines them with SubTotal.
        /// </summary>
        public decimal Discount { get; set; }

        public int DiscountType { get; set; }

        public decimal TotalPercentDiscount { get; set; }

        public decimal RealPrice { get; set; }

        public string PromotionName { get; set; }

        public string PromotionCode { get; set; }
        /// <summary>
        /// Prices and costs come in VND and USD pairs; nothing here converts one into the other.
        /// </summary>
        public decimal OrgPriceVND { get; set; }
        public decimal OrgPriceUSD { get; set; }
        public decimal SalePriceVND { get; set; }
        public decimal SalePriceUSD { get; set; }
        public decimal ChangePriceVND { get; set; }
        public decimal ChangePriceUSD { get; set; }
        public decimal CostVND { get; set; }
        public decimal CostUSD { get; set; }
        public String UPC { get; set; }
    }
}
