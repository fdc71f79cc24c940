/*
 * Holds one line of a transfer: sku, description, quantity, sent quantity, and optional received
 * quantity, reason and status. received_qty may be null, while send_qty always holds a value.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class transfer_detail_tbl
    {
        public long transfer_detail_id { get; set; }
        public long transfer_id { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public decimal quantity { get; set; }
        public Nullable<decimal> received_qty { get; set; }
        public decimal send_qty { get; set; }
        public Nullable<int> transfer_reason { get; set; }
        public Nullable<int> status { get; set; }
        public string note { get; set; }
    
        public virtual transfer_tbl transfer_tbl { get; set; }
    }
}
