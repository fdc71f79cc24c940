/*
 * Holds a purchase order header with its order number, a request number, an int status, reason,
 * cashier and counter codes, stored totals, and its lines.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class purchase_order_tbl
    {
        public purchase_order_tbl()
        {
            // Lines start as an empty set, so a new order can take lines through Add at once.
            this.purchase_order_detail_tbl = new HashSet<purchase_order_detail_tbl>();
        }
    
        public long purchase_order_id { get; set; }
        public string order_number { get; set; }
        public string po_resquest_number { get; set; }
        public string order_name { get; set; }
        public string purchase_order_type { get; set; }
        public int po_status { get; set; }
        public string reason_code { get; set; }
        public string cashier_code { get; set; }
        public string counter_code { get; set; }
        public string note { get; set; }
        public System.DateTime created_date { get; set; }
        /// <summary>
        /// total_qty and total_amount are plain stored values. Adding or removing lines does not
        /// change them, so the writer must update them too.
        /// </summary>
        public decimal total_qty { get; set; }
        public decimal total_amount { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<purchase_order_detail_tbl> purchase_order_detail_tbl { get; set; }
    }
}
