/*
 * Tracks one SKU's stock in an inventory through minimum and maximum levels, real quantity and
 * held quantity.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class inventory_detail_tbl
    {
        public long inventory_detail_id { get; set; }
        /// <summary>
        /// inventory_id is an int, the same type as inventory_tbl.inventory_id, and sits beside the
        /// inventory_tbl reference.
        /// </summary>
        public int inventory_id { get; set; }
        public string sku { get; set; }
        /// <summary>
        /// min_mer_stock_qty is the only nullable quantity, and every other quantity defaults to 0.
        /// </summary>
        public Nullable<decimal> min_mer_stock_qty { get; set; }
        public decimal min_qty { get; set; }
        public decimal max_qty { get; set; }
        public decimal real_qty { get; set; }
        public decimal hold_qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual inventory_tbl inventory_tbl { get; set; }
    }
}
