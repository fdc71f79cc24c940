/*
 * Holds one function record with its code, name, last-update time and a boolean delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class function_tbl
    {
        public string function_code { get; set; }
        public string function_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
