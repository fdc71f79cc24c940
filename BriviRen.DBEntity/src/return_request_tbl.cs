/*
 * Holds a return request header: number, optional creation date, requester and approver codes, a
 * nullable status, a counter code, and its lines.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class return_request_tbl
    {
        public return_request_tbl()
        {
            this.return_request_detail_tbl = new HashSet<return_request_detail_tbl>();
        }
    
        public long return_request_id { get; set; }
        public string request_number { get; set; }
        public Nullable<System.DateTime> created_date { get; set; }
        public string requester_code { get; set; }
        public string approver_code { get; set; }
        /// <summary>
        /// status is nullable here while return_order_tbl uses a plain int, so code that moves
        /// status values between the two must handle null.
        /// </summary>
        public Nullable<int> status { get; set; }
        public string counter_code { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<return_request_detail_tbl> return_request_detail_tbl { get; set; }
    }
}
