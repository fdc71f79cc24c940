/*
 * Holds one axis record with a string code and name, a last-update time and a boolean delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class axis_tbl
    {
        public string axis_code { get; set; }
        public string axis_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
