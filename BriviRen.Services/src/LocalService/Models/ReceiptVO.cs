/*
 * Flattens a receipt into public fields that mix bill-level values (totals, customer, notes) with
 * one item's values (SKU, name, quantity, prices). ISaleLocalService.GetReceiptByReceiptNumber
 * returns an array of them.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class ReceiptVO
    {
        public decimal TotalAmount;
        public DateTime CreatedDate;
        public string CustomerCode;
        public string CustomerInfoOfKVL;
        public Int32 CustomerType;
        public decimal Subtotal;
        public decimal Total;
        public decimal Amount;
        /// <summary>
        /// DiscountAmount, DiscountValue and DiscountType are nullable, so "no discount" stays
        /// distinct from zero.
        /// </summary>
        public decimal? DiscountAmount;
        /// <summary>
        /// Only these promotion strings and ExtraInfo start as empty strings; the other string
        /// fields start null.
        /// </summary>
        public string PromotionCode = string.Empty;
        public string PromotionInfo = string.Empty;
        public string PromotionName = string.Empty;
        public string Sku;
        public string ItemName;
        public decimal Qty;
        public decimal OriginalPrice;
        public decimal SellPrice;
        public decimal? DiscountValue;
        public int? DiscountType;
        public string BACodes;
        public string BillNotes;
        public string ExtraInfo = string.Empty;
        public string Notes;
        public string StoreCode;
    }
}
