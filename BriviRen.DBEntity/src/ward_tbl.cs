/*
 * Names a ward within a district via district_code and district_tbl, and lists its streets in a
 * collection the constructor starts empty.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class ward_tbl
    {
        public ward_tbl()
        {
            // street_tbl objects point back here through ward_code and ward_tbl.
            this.street_tbl = new HashSet<street_tbl>();
        }
    
        public string ward_code { get; set; }
        public string district_code { get; set; }
        public string ward_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual district_tbl district_tbl { get; set; }
        public virtual ICollection<street_tbl> street_tbl { get; set; }
    }
}
