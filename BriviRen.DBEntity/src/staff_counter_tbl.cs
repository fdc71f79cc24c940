/*
 * Joins one staff row, by staff_id and the staff_tbl reference, to a counter_code.
 */
namespace BriviRen.DBEntity
{
    public partial class staff_counter_tbl
    {
        public long staff_counter_id { get; set; }
        public long staff_id { get; set; }
        public string counter_code { get; set; }
    
        public virtual staff_tbl staff_tbl { get; set; }
    }
}
