/*
 * Ties a promotion rule to one category class and category code, with a navigation to that rule.
 */
namespace BriviRen.DBEntity
{
    public class promotion_index_tbl
    {
        public long promotion_index_id { get; set; }
        public long promotion_id { get; set; }
        public string category_class { get; set; }
        public string category_code { get; set; }
    
        public virtual promotion_rule_tbl promotion_rule_tbl { get; set; }
    }
}
