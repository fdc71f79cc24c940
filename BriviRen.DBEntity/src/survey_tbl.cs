/*
 * Defines a survey by number, description, optional group and integer type, keeping its questions
 * in a collection that the constructor creates empty, so questions can be added to a new survey at
 * once.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class survey_tbl
    {
        public survey_tbl()
        {
            this.survey_question_tbl = new HashSet<survey_question_tbl>();
        }
    
        public long survey_id { get; set; }
        public string survey_number { get; set; }
        public string description { get; set; }
        public Nullable<int> survey_group { get; set; }
        public int survey_type { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<survey_question_tbl> survey_question_tbl { get; set; }
    }
}
