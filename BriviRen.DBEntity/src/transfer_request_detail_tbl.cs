/*
 * Holds one line of a transfer request: sku, description and quantity, with optional sent and
 * received quantities and reason. Unlike transfer_detail_tbl, send_qty here is nullable and no
 * status field exists.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class transfer_request_detail_tbl
    {
        public long transfer_request_detail_id { get; set; }
        public long transfer_request_id { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public decimal quantity { get; set; }
        public Nullable<decimal> send_qty { get; set; }
        public Nullable<decimal> received_qty { get; set; }
        public Nullable<int> transfer_reason { get; set; }
        public string note { get; set; }
    
        public virtual transfer_request_tbl transfer_request_tbl { get; set; }
    }
}
