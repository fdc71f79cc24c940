/*
 * Tracks synchronization per table and db_code: a priority, the last up and down dates and ids,
 * per-direction record limits, upload and download status integers, and an optional download flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class synchronization_tbl
    {
        public long synchronisation_id { get; set; }
        public int priority { get; set; }
        public string table_name { get; set; }
        public string db_code { get; set; }
        /// <summary>
        /// Both last dates and download_flag may be null, unlike the status and record-limit
        /// integers, which default to 0.
        /// </summary>
        public Nullable<System.DateTime> last_up_date { get; set; }
        public Nullable<System.DateTime> last_down_date { get; set; }
        public int max_up_record { get; set; }
        public int max_down_record { get; set; }
        public string module { get; set; }
        public string note { get; set; }
        public int upload_status { get; set; }
        public int dowload_status { get; set; }
        public string last_up_id { get; set; }
        public string last_down_id { get; set; }
        public Nullable<bool> download_flag { get; set; }
    }
}
