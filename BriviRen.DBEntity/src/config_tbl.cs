/*
 * Stores one configuration entry as a string key and a string value, with sync flags and an update
 * time.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class config_tbl
    {
        public string config_key { get; set; }
        public string config_value { get; set; }
        public bool sync_config_flag { get; set; }
        /// <summary>
        /// Unlike sync_config_flag, this flag is nullable, so it can be left unset.
        /// </summary>
        public Nullable<bool> allow_change_sync_config_flag { get; set; }
        public System.DateTime update_date { get; set; }
    }
}
