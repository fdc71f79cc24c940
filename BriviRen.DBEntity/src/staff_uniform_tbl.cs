/*
 * Assigns a uniform_code and uniform_size to one staff row, referenced by staff_id and staff_tbl.
 */
namespace BriviRen.DBEntity
{
    public partial class staff_uniform_tbl
    {
        public long staff_uniform_id { get; set; }
        public long staff_id { get; set; }
        public string uniform_code { get; set; }
        public string uniform_size { get; set; }
    
        public virtual staff_tbl staff_tbl { get; set; }
    }
}
