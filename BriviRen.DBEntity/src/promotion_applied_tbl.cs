/*
 * Records one promotion applied to a transaction or receipt. The promotion, customer and counter
 * codes, the discount amount and the schema group are stored as plain values, not as links to
 * other entities.
 */
using System;

namespace BriviRen.DBEntity
{
    public class promotion_applied_tbl
    {
        public long promotion_applied_id { get; set; }
        public string transaction_number { get; set; }
        public string receipt_number { get; set; }
        public Nullable<System.DateTime> applied_date { get; set; }
        public string promotion_code { get; set; }
        public string customer_code { get; set; }
        public string counter_code { get; set; }
        public System.DateTime update_date { get; set; }
        public decimal discount_amount { get; set; }
        public bool delete_flag { get; set; }
        public string schema_group { get; set; }
    }
}
