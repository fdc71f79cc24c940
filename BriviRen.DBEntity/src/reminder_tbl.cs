/*
 * Holds a reminder with a number, optional start and end dates, a description, a file path and its
 * set of destinations.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class reminder_tbl
    {
        public reminder_tbl()
        {
            // The destination set starts empty so destinations can be added to a new reminder
            // before it is saved.
            this.reminder_destination_tbl = new HashSet<reminder_destination_tbl>();
        }
    
        public long reminder_id { get; set; }
        public string reminder_number { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> end_date { get; set; }
        public string description { get; set; }
        public string file_path { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<reminder_destination_tbl> reminder_destination_tbl { get; set; }
    }
}
