/*
 * Holds one color record with its code, name, last-update time and a boolean delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class color_tbl
    {
        public string color_code { get; set; }
        public string color_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
