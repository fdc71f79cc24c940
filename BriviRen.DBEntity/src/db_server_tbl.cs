/*
 * Holds the settings of one database server and the store it serves. These include sync timing and
 * state, store contact details, image and barcode file locations, website login fields and notes.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class db_server_tbl
    {
        public int db_server_id { get; set; }
        /// <summary>
        /// main_database_flag and force_syn_flag are non-nullable bools that default to false.
        /// </summary>
        public bool main_database_flag { get; set; }
        /// <summary>
        /// scale_time and syn_status are non-nullable ints starting at 0, while expire_duration and
        /// last_syn_date are nullable and can be unset.
        /// </summary>
        public int scale_time { get; set; }
        public Nullable<int> expire_duration { get; set; }
        public bool force_syn_flag { get; set; }
        public Nullable<System.DateTime> last_syn_date { get; set; }
        public int syn_status { get; set; }
        public string note { get; set; }
        public string db_code { get; set; }
        public string store_code { get; set; }
        public string store_name { get; set; }
        public string store_description { get; set; }
        public string store_address { get; set; }
        public string store_tel { get; set; }
        public string store_fax { get; set; }
        public string store_www { get; set; }
        public string image_location { get; set; }
        public string website_url { get; set; }
        public string website_user_name { get; set; }
        public string website_password { get; set; }
        /// <summary>
        /// The three barcode fields are plain path strings, and nothing in this class checks that
        /// they exist.
        /// </summary>
        public string barcode_app_path { get; set; }
        public string barcode_input_location { get; set; }
        public string barcode_output_location { get; set; }
        public string master_note { get; set; }
        public System.DateTime update_date { get; set; }
    }
}
