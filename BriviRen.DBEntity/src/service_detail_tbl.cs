/*
 * Links one item, by item_id, sku and the item_tbl reference, to a service category code and
 * decimal quantity.
 */
namespace BriviRen.DBEntity
{
    public partial class service_detail_tbl
    {
        public long service_detail_id { get; set; }
        public long item_id { get; set; }
        public string sku { get; set; }
        public string service_category_code { get; set; }
        public decimal quantity { get; set; }
    
        public virtual item_tbl item_tbl { get; set; }
    }
}
