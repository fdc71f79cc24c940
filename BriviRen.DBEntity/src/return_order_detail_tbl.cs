/*
 * Holds one return order line: sku, quantity, a nullable confirmed_qty that stays null until it is
 * set, an int return type and a reason code.
 */
using System;

namespace BriviRen.DBEntity
{
    public class return_order_detail_tbl
    {
        public long return_order_detail_id { get; set; }
        public long return_order_id { get; set; }
        public string sku { get; set; }
        public decimal quantity { get; set; }
        public Nullable<decimal> confirmed_qty { get; set; }
        public int return_type { get; set; }
        public string reason_code { get; set; }
    
        public virtual return_order_tbl return_order_tbl { get; set; }
    }
}
