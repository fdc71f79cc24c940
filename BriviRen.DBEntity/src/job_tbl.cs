/*
 * Records a job with its start time, an integer status, an optional percent completed and a note.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class job_tbl
    {
        public long job_id { get; set; }
        public System.DateTime start_date { get; set; }
        public int status { get; set; }
        public Nullable<int> percent_completed { get; set; }
        public string note { get; set; }
    }
}
