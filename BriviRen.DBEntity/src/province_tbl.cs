/*
 * Holds a province keyed by a string code, linked up to its country and down to its districts,
 * with an int sort_order.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class province_tbl
    {
        public province_tbl()
        {
            // The district set starts empty so a new province can take districts through Add
            // without a null check.
            this.district_tbl = new HashSet<district_tbl>();
        }
    
        public string province_code { get; set; }
        public string country_code { get; set; }
        public string province_name { get; set; }
        public int sort_order { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual country_tbl country_tbl { get; set; }
        public virtual ICollection<district_tbl> district_tbl { get; set; }
    }
}
