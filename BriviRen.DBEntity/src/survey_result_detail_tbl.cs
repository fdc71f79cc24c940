/*
 * Records one response inside a survey result: the response_id, optional description text, and a
 * survey_result_tbl link back to the parent result.
 */
namespace BriviRen.DBEntity
{
    public partial class survey_result_detail_tbl
    {
        public long survey_result_detail_id { get; set; }
        public long survey_result_id { get; set; }
        public long response_id { get; set; }
        public string description { get; set; }
    
        public virtual survey_result_tbl survey_result_tbl { get; set; }
    }
}
