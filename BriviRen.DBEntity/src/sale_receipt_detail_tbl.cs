/*
 * Holds one sale receipt line: quantity, discount and discount type, tax, sub-total and percent
 * discount, plus sale, original, changed and cost prices in both VND and USD, with the promotion
 * code and name copied onto the line.
 */
using System;

namespace BriviRen.DBEntity
{
    public class sale_receipt_detail_tbl
    {
        public long sale_receipt_detail_id { get; set; }
        public long sale_receipt_id { get; set; }
        public int sale_receipt_detail_type { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public decimal quantity { get; set; }
        public decimal discount { get; set; }
        public Nullable<int> discount_type { get; set; }
        public decimal tax { get; set; }
        public decimal sub_total { get; set; }
        /// <summary>
        /// The two sale prices are required, while the cost, original and changed prices in each
        /// currency are nullable, so code reading those must handle null. Every price is stored as
        /// given, and none is computed here.
        /// </summary>
        public decimal sale_price_vnd { get; set; }
        public decimal sale_price_usd { get; set; }
        public Nullable<decimal> cost_usd { get; set; }
        public Nullable<decimal> cost_vnd { get; set; }
        public Nullable<decimal> org_price_vnd { get; set; }
        public Nullable<decimal> org_price_usd { get; set; }
        public Nullable<decimal> change_price_usd { get; set; }
        public Nullable<decimal> change_price_vnd { get; set; }
        public decimal total_percent_discount { get; set; }
        /// <summary>
        /// real_amount is nullable and separate from sub_total, so the two can differ or
        /// real_amount can be missing entirely.
        /// </summary>
        public Nullable<decimal> real_amount { get; set; }
        public string store_code { get; set; }
        public string note { get; set; }
        public string promotion_code { get; set; }
        public string promotion_name { get; set; }
        public string ba_code { get; set; }
        public bool allow_print_disc_flag { get; set; }
        public string extra_info { get; set; }
    
        public virtual sale_receipt_tbl sale_receipt_tbl { get; set; }
    }
}
