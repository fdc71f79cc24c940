/*
 * Holds a question with its text, group, optional image path and its set of responses.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class question_tbl
    {
        public question_tbl()
        {
            // The response set starts empty so a new question can take responses through Add.
            this.response_tbl = new HashSet<response_tbl>();
        }
    
        public long question_id { get; set; }
        public string description { get; set; }
        public string question_group { get; set; }
        public string image_path { get; set; }
        public System.DateTime update_date { get; set; }
    
        public virtual ICollection<response_tbl> response_tbl { get; set; }
    }
}
