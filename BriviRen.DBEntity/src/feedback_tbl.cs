/*
 * Tracks one piece of customer feedback from receipt to resolution. It records the staff involved,
 * type, category, priority, status and free-text descriptions.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class feedback_tbl
    {
        public long feedback_id { get; set; }
        public string customer_code { get; set; }
        public string accountable_staff_code { get; set; }
        public string assigned_staff_code { get; set; }
        /// <summary>
        /// Every date, int and the delete flag in this class are nullable. Unlike most classes in
        /// this set, a feedback row can therefore lack update_date and delete_flag.
        /// </summary>
        public Nullable<System.DateTime> received_date { get; set; }
        public Nullable<System.DateTime> resolved_date { get; set; }
        public Nullable<int> feedback_type { get; set; }
        public Nullable<int> feedback_category { get; set; }
        public Nullable<int> priority { get; set; }
        public Nullable<int> status { get; set; }
        public string description { get; set; }
        public string note { get; set; }
        public string action_description { get; set; }
        /// <summary>
        /// feedback_number is a string separate from the long feedback_id.
        /// </summary>
        public string feedback_number { get; set; }
        public string store_code { get; set; }
        public Nullable<System.DateTime> create_date { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
        public Nullable<bool> delete_flag { get; set; }
    }
}
