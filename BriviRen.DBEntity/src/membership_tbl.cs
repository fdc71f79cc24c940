/*
 * Defines a membership program for a brand, with point rules, store codes and a group-by-year
 * flag. It owns the program's levels through membership_level_tbl.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class membership_tbl
    {
        /// <summary>
        /// membership_level_tbl starts as an empty HashSet, so a new program has no levels but a
        /// usable collection.
        /// </summary>
        public membership_tbl()
        {
            this.membership_level_tbl = new HashSet<membership_level_tbl>();
        }
    
        public string membership_code { get; set; }
        public string membership_name { get; set; }
        public string description { get; set; }
        /// <summary>
        /// point_rule_amount and point_rule_payment are nullable ints, so a program can leave
        /// either rule unset.
        /// </summary>
        public Nullable<int> point_rule_amount { get; set; }
        public Nullable<int> point_rule_payment { get; set; }
        public string brand_code { get; set; }
        /// <summary>
        /// store_codes is one string, not a collection.
        /// </summary>
        public string store_codes { get; set; }
        public bool group_by_year_flag { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<membership_level_tbl> membership_level_tbl { get; set; }
    }
}
