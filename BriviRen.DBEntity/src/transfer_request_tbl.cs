/*
 * Heads a transfer request between a source and a destination inventory id, with requesting staff
 * code, reason, status, note and dates, and owns its detail lines in a set the constructor starts
 * empty.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class transfer_request_tbl
    {
        public transfer_request_tbl()
        {
            this.transfer_request_detail_tbl = new HashSet<transfer_request_detail_tbl>();
        }
    
        public long transfer_request_id { get; set; }
        public string request_number { get; set; }
        public System.DateTime create_date { get; set; }
        public Nullable<int> src_inventory_id { get; set; }
        public Nullable<int> des_inventory_id { get; set; }
        public string request_staff_code { get; set; }
        public int request_reason { get; set; }
        public int status { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        /// <summary>
        /// Nothing in this class ties inventory_tbl or inventory_tbl1 by name to src_inventory_id
        /// or des_inventory_id, so confirm which is which before using them.
        /// </summary>
        public virtual inventory_tbl inventory_tbl { get; set; }
        public virtual inventory_tbl inventory_tbl1 { get; set; }
        public virtual ICollection<transfer_request_detail_tbl> transfer_request_detail_tbl { get; set; }
    }
}
