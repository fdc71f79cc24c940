/*
 * Describes a district that links upward to one province_tbl and downward to a collection of
 * ward_tbl.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class district_tbl
    {
        /// <summary>
        /// ward_tbl is set to an empty HashSet on construction, while the province_tbl reference is
        /// left null until assigned.
        /// </summary>
        public district_tbl()
        {
            this.ward_tbl = new HashSet<ward_tbl>();
        }
    
        public string district_code { get; set; }
        /// <summary>
        /// province_code is stored as a string beside the province_tbl object, and nothing here
        /// keeps the two in agreement.
        /// </summary>
        public string province_code { get; set; }
        public string district_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual province_tbl province_tbl { get; set; }
        public virtual ICollection<ward_tbl> ward_tbl { get; set; }
    }
}
