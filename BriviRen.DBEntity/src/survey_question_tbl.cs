/*
 * Ties a question_id to its survey through survey_id and survey_tbl.
 */
namespace BriviRen.DBEntity
{
    public partial class survey_question_tbl
    {
        public long question_id { get; set; }
        public long survey_id { get; set; }
    
        public virtual survey_tbl survey_tbl { get; set; }
    }
}
