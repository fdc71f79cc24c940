/*
 * Holds one payment type, keyed by an int id, with a group code, name, icon path and action type,
 * and the payment detail lines linked to it.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class payment_type_tbl
    {
        public payment_type_tbl()
        {
            // The set starts empty so that code adding detail lines to a new payment type never
            // meets null.
            this.payment_detail_tbl = new HashSet<payment_detail_tbl>();
        }
    
        public int payment_type_id { get; set; }
        public string payment_type_group_code { get; set; }
        public string payment_type_name { get; set; }
        public string note { get; set; }
        public string icon_path { get; set; }
        public int action_type { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<payment_detail_tbl> payment_detail_tbl { get; set; }
    }
}
