/*
 * Holds a sale history header that stores the receipt number, customer code and name, counter code
 * and totals, with its item rows in a collection.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class sale_history_tbl
    {
        public sale_history_tbl()
        {
            // The item set starts empty so items can be added to a new history record through Add.
            this.sale_history_item_tbl = new HashSet<sale_history_item_tbl>();
        }
    
        public long sale_history_id { get; set; }
        public string sale_history_number { get; set; }
        public string receipt_number { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        public string counter_code { get; set; }
        public decimal total_qty { get; set; }
        /// <summary>
        /// total_amount is nullable while total_qty is not, so a record may carry a quantity with
        /// no amount, and readers must handle null.
        /// </summary>
        public Nullable<decimal> total_amount { get; set; }
        public System.DateTime created_date { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<sale_history_item_tbl> sale_history_item_tbl { get; set; }
    }
}
