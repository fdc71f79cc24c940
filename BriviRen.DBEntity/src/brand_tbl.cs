/*
 * Holds one brand record with its code, display name, a separate sap_name string, an update time
 * and a delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class brand_tbl
    {
        public string brand_code { get; set; }
        public string brand_name { get; set; }
        public string sap_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
