/*
 * Holds one class record with its code, name, last-update time and a boolean delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class class_tbl
    {
        public string class_code { get; set; }
        public string class_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
