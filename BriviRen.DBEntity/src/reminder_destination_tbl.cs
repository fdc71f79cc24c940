/*
 * Names one target of a reminder as a group plus a value within that group, with a nullable status
 * and a navigation to its reminder.
 */
using System;

namespace BriviRen.DBEntity
{
    public class reminder_destination_tbl
    {
        public long reminder_destination_id { get; set; }
        public long reminder_id { get; set; }
        public string reminder_group { get; set; }
        public string reminder_group_value { get; set; }
        public Nullable<int> status { get; set; }
    
        public virtual reminder_tbl reminder_tbl { get; set; }
    }
}
