/*
 * Holds a purchase-order request header: requester and approver codes, an int status, a counter
 * code, stored quantity totals, and its set of request lines.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class po_request_tbl
    {
        public po_request_tbl()
        {
            // The set starts empty so a new request can take lines through Add before it is saved.
            this.po_request_detail_tbl = new HashSet<po_request_detail_tbl>();
        }
    
        public long po_request_tbl1 { get; set; }
        public string po_resquest_number { get; set; }
        public Nullable<System.DateTime> requested_date { get; set; }
        public string requester_code { get; set; }
        public string approver_code { get; set; }
        public int status { get; set; }
        public string counter_code { get; set; }
        public string note { get; set; }
        /// <summary>
        /// These three totals are stored values, not sums taken over the lines. Code that adds,
        /// removes or changes lines must update them as well.
        /// </summary>
        public decimal total_request_qty { get; set; }
        public decimal total_suggested_qty { get; set; }
        public decimal total_approved_qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<po_request_detail_tbl> po_request_detail_tbl { get; set; }
    }
}
