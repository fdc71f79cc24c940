/*
 * Holds one response belonging to a question, with its text, an int type, an input_flag and a
 * navigation to the question.
 */
namespace BriviRen.DBEntity
{
    public class response_tbl
    {
        public long response_id { get; set; }
        public string description { get; set; }
        public int response_type { get; set; }
        public long question_id { get; set; }
        public bool input_flag { get; set; }
    
        public virtual question_tbl question_tbl { get; set; }
    }
}
