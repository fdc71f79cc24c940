/*
 * Holds one franchise record with its code, name, last-update time and a boolean delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class franchise_tbl
    {
        public string franchise_code { get; set; }
        public string franchise_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
