/*
 * Joins one staff row, by staff_id and the staff_tbl reference, to a title_code.
 */
namespace BriviRen.DBEntity
{
    public partial class staff_title_tbl
    {
        public long staff_title_id { get; set; }
        public long staff_id { get; set; }
        public string title_code { get; set; }
    
        public virtual staff_tbl staff_tbl { get; set; }
    }
}
