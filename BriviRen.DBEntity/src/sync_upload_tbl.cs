/*
 * Records an upload by module, url and request_data text, with the related document number, an
 * error_message field, a delete flag and optional created and update dates.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class sync_upload_tbl
    {
        public long sync_upload_id { get; set; }
        public string module { get; set; }
        public string url { get; set; }
        public string request_data { get; set; }
        public Nullable<System.DateTime> created_date { get; set; }
        public bool delete_flag { get; set; }
        public string ref_doc_number { get; set; }
        public string error_message { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
    }
}
