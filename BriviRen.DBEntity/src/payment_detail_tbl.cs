/*
 * Represents one line of a payment, giving its payment type, detail text, voucher or gift code,
 * amount and referenced SKU.
 */
namespace BriviRen.DBEntity
{
    public partial class payment_detail_tbl
    {
        public long payment_detail_id { get; set; }
        /// <summary>
        /// payment_id and payment_type_id are held beside payment_tbl and payment_type_tbl
        /// references of the matching types, and nothing here keeps the ids and objects in
        /// agreement.
        /// </summary>
        public long payment_id { get; set; }
        public int payment_type_id { get; set; }
        public string payment_detail { get; set; }
        public string voucher_gift_code { get; set; }
        public decimal amount { get; set; }
        public string ref_sku { get; set; }
    
        public virtual payment_tbl payment_tbl { get; set; }
        public virtual payment_type_tbl payment_type_tbl { get; set; }
    }
}
