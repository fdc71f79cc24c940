/*
 * Holds one promotion rule: its type, coupon code, date window, status, ordering, flags and store
 * list. Its rule and allocation settings are kept as opaque byte arrays, and its category index
 * rows sit in a collection.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class promotion_rule_tbl
    {
        public promotion_rule_tbl()
        {
            // The index set starts empty so categories can be attached to a new rule through Add.
            this.promotion_index_tbl = new HashSet<promotion_index_tbl>();
        }
    
        public long promotion_rule_id { get; set; }
        public int promotion_type { get; set; }
        public string coupon_code { get; set; }
        public string promotion_name { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> end_date { get; set; }
        public string description { get; set; }
        public int status { get; set; }
        public bool stop_next_rule { get; set; }
        public int sort_order { get; set; }
        public bool use_org_price_flag { get; set; }
        public int applied_on { get; set; }
        /// <summary>
        /// rule_data and allocation_data are raw bytes whose layout is set by the code that writes
        /// and reads them, not by this entity, and either one may be null.
        /// </summary>
        public byte[] rule_data { get; set; }
        public byte[] allocation_data { get; set; }
        public string on_store { get; set; }
        public Nullable<int> version { get; set; }
        public Nullable<short> run_mode { get; set; }
        public System.DateTime update_date { get; set; }
        public bool auto_flag { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<promotion_index_tbl> promotion_index_tbl { get; set; }
    }
}
