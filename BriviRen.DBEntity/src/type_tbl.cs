/*
 * Holds a lookup entry grouped by type_class, with a code, names in type_name and type_name_en, a
 * note and an integer sort_order, plus update date and delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class type_tbl
    {
        public int type_id { get; set; }
        public string type_class { get; set; }
        public string type_code { get; set; }
        public string type_name { get; set; }
        public string type_name_en { get; set; }
        public string note { get; set; }
        public int sort_order { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
