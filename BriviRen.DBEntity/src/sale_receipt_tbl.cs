/*
 * Holds one sale receipt row: codes for store, staff, customer and terminal, integer type and
 * status, decimal discount, tax, quantity and totals, free-text info fields, flags and dates, plus
 * its detail rows. The constructor starts that set empty, so detail rows can be added to a new
 * receipt without a null check.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class sale_receipt_tbl
    {
        public sale_receipt_tbl()
        {
            // A HashSet drops an object added a second time; two distinct objects with equal
            // values are both kept unless sale_receipt_detail_tbl overrides equality.
            this.sale_receipt_detail_tbl = new HashSet<sale_receipt_detail_tbl>();
        }
    
        public long sale_receipt_id { get; set; }
        public string receipt_number { get; set; }
        public string store_code { get; set; }
        public string saleman_code { get; set; }
        public string cashier_code { get; set; }
        public string customer_code { get; set; }
        /// <summary>
        /// customer_type is the only nullable type or status code here; sale_receipt_type and
        /// sale_receipt_status default to 0 when not set.
        /// </summary>
        public Nullable<int> customer_type { get; set; }
        public string terminal_code { get; set; }
        public int sale_receipt_type { get; set; }
        public int sale_receipt_status { get; set; }
        public string ref_document_code { get; set; }
        public string note { get; set; }
        public decimal discount { get; set; }
        public decimal tax { get; set; }
        public decimal total_qty { get; set; }
        public decimal sub_total { get; set; }
        public decimal total { get; set; }
        public string membership_info { get; set; }
        public string promotion_info { get; set; }
        public string approved_from { get; set; }
        public System.DateTime create_date { get; set; }
        public string customer_info { get; set; }
        public bool new_customer_flag { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public bool dirty_flag { get; set; }
        public string extra_info { get; set; }
        public int source_order_code { get; set; }
    
        public virtual ICollection<sale_receipt_detail_tbl> sale_receipt_detail_tbl { get; set; }
    }
}
