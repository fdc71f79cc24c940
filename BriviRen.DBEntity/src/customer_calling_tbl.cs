/*
 * Records one customer call tied to a survey number. It carries the customer's code, name and
 * phone, the store, a process type, a note, and times for creation and last update.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class customer_calling_tbl
    {
        public long customer_calling_id { get; set; }
        public string survey_number { get; set; }
        public int process_type { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        /// <summary>
        /// status is nullable, unlike process_type, so a call can carry no status at all.
        /// </summary>
        public Nullable<int> status { get; set; }
        public string tel { get; set; }
        public string store_code { get; set; }
        public string note { get; set; }
        public System.DateTime created_date { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
