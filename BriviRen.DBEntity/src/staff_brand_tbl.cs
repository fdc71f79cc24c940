/*
 * Joins one staff row, by staff_id and the staff_tbl reference, to a brand_code.
 */
namespace BriviRen.DBEntity
{
    public partial class staff_brand_tbl
    {
        public long staff_brand_id { get; set; }
        public long staff_id { get; set; }
        public string brand_code { get; set; }
    
        public virtual staff_tbl staff_tbl { get; set; }
    }
}
