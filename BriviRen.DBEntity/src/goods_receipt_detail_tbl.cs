/*
 * Represents one SKU line of a goods receipt, with do_quantity, quantity, price, amount, a note
 * and ASN numbers.
 */
namespace BriviRen.DBEntity
{
    public partial class goods_receipt_detail_tbl
    {
        public long goods_receipt_detail_id { get; set; }
        /// <summary>
        /// goods_receipt_id sits beside the goods_receipt_tbl reference, and nothing in this class
        /// keeps the id and the object in agreement.
        /// </summary>
        public long goods_receipt_id { get; set; }
        public string store_code { get; set; }
        public string sku { get; set; }
        public decimal do_quantity { get; set; }
        public decimal quantity { get; set; }
        public decimal price { get; set; }
        /// <summary>
        /// amount is stored rather than computed, so with a quantity of 3 and a price of 10 it
        /// still holds whatever was assigned.
        /// </summary>
        public decimal amount { get; set; }
        public string note { get; set; }
        public string asn_numbers { get; set; }
    
        public virtual goods_receipt_tbl goods_receipt_tbl { get; set; }
    }
}
