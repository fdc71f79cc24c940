/*
 * Names one street within a ward; ward_code and ward_tbl point to the parent ward, whose own
 * street_tbl collection holds street objects.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class street_tbl
    {
        public string street_code { get; set; }
        public string ward_code { get; set; }
        public string street_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ward_tbl ward_tbl { get; set; }
    }
}
