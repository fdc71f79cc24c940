/*
 * Describes a country and holds the province_tbl rows reachable from it as a collection.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class country_tbl
    {
        /// <summary>
        /// province_tbl starts as an empty HashSet, so it is never null on a newly built country.
        /// </summary>
        public country_tbl()
        {
            this.province_tbl = new HashSet<province_tbl>();
        }
    
        public string country_code { get; set; }
        public string country_name { get; set; }
        /// <summary>
        /// sort_order is a non-nullable int and reads 0 until it is assigned.
        /// </summary>
        public int sort_order { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<province_tbl> province_tbl { get; set; }
    }
}
