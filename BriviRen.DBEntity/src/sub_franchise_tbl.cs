/*
 * Pairs a sub_franchise_code with its name, plus an update date and a delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class sub_franchise_tbl
    {
        public string sub_franchise_code { get; set; }
        public string sub_franchise_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
