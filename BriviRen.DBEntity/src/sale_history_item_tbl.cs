/*
 * Holds one item of a sale history record, with sku, a code, a description, quantity, amount and
 * price, linked to its parent through sale_history_id.
 */
namespace BriviRen.DBEntity
{
    public class sale_history_item_tbl
    {
        public long sale_history_item_id { get; set; }
        public long sale_history_id { get; set; }
        public string sku { get; set; }
        public string ba_code { get; set; }
        public string description { get; set; }
        public decimal qty { get; set; }
        public decimal amount { get; set; }
        public decimal price { get; set; }
        public string note { get; set; }
    
        public virtual sale_history_tbl sale_history_tbl { get; set; }
    }
}
