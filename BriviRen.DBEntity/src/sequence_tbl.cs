/*
 * Stores a prefix paired with a code_value string under a long id.
 */
namespace BriviRen.DBEntity
{
    public partial class sequence_tbl
    {
        public long id { get; set; }
        public string prefix { get; set; }
        public string code_value { get; set; }
    }
}
