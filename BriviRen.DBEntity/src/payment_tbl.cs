/*
 * Holds one payment header: number, date, amount, and the customer, terminal, cashier and store
 * codes as plain strings, together with its set of payment detail lines.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class payment_tbl
    {
        public payment_tbl()
        {
            // Starting with an empty HashSet means a newly built payment can take detail lines
            // through Add without a null check.
            this.payment_detail_tbl = new HashSet<payment_detail_tbl>();
        }
    
        public long payment_id { get; set; }
        public string payment_number { get; set; }
        public System.DateTime payment_date { get; set; }
        public string payment_for_code { get; set; }
        public decimal amount { get; set; }
        public string customer_code { get; set; }
        public string note { get; set; }
        public string terminal_code { get; set; }
        public string cashier_code { get; set; }
        public string store_code { get; set; }
        public string receipt_number { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<payment_detail_tbl> payment_detail_tbl { get; set; }
    }
}
