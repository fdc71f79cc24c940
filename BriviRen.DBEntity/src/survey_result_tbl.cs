/*
 * Stores one respondent's survey answers: the survey number, customer contact fields, store code,
 * created and update dates, a delete flag, and the detail rows, which the constructor starts as an
 * empty set.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class survey_result_tbl
    {
        public survey_result_tbl()
        {
            this.survey_result_detail_tbl = new HashSet<survey_result_detail_tbl>();
        }
    
        public long survey_result_id { get; set; }
        public string survey_result_code { get; set; }
        /// <summary>
        /// survey_number is a string, whereas survey_question_tbl links to surveys by the long
        /// survey_id.
        /// </summary>
        public string survey_number { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        public string tel { get; set; }
        public string email { get; set; }
        public string store_code { get; set; }
        public System.DateTime created_date { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<survey_result_detail_tbl> survey_result_detail_tbl { get; set; }
    }
}
