/*
 * Heads a transfer between a source and a destination inventory id, with transfer and requester
 * staff codes, integer type, reason, status and confirmed status, and owns its detail lines in a
 * set the constructor starts empty.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class transfer_tbl
    {
        public transfer_tbl()
        {
            this.transfer_detail_tbl = new HashSet<transfer_detail_tbl>();
        }
    
        public long transfer_id { get; set; }
        public string transfer_number { get; set; }
        public string ref_doc_num { get; set; }
        public System.DateTime create_date { get; set; }
        public Nullable<int> src_inventory_id { get; set; }
        public Nullable<int> des_inventory_id { get; set; }
        public string transfer_staff_code { get; set; }
        public string request_staff_code { get; set; }
        public int transfer_type { get; set; }
        public int transfer_reason { get; set; }
        public int status { get; set; }
        /// <summary>
        /// status and confirmed_status are separate integers, both 0 on a new object.
        /// </summary>
        public int confirmed_status { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        /// <summary>
        /// As in transfer_request_tbl, neither inventory reference names the id it follows.
        /// </summary>
        public virtual inventory_tbl inventory_tbl { get; set; }
        public virtual inventory_tbl inventory_tbl1 { get; set; }
        public virtual ICollection<transfer_detail_tbl> transfer_detail_tbl { get; set; }
    }
}
