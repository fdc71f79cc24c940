/*
 * Holds a long id, an integer calling type, a store code and a survey number, with no dates or
 * flags.
 */
namespace BriviRen.DBEntity
{
    public partial class calling_survey_tbl
    {
        public long calling_survey_id { get; set; }
        public int calling_type { get; set; }
        public string store_code { get; set; }
        public string survey_number { get; set; }
    }
}
