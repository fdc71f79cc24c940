/*
 * Holds one purchase order line: sku, upc, names in two languages, quantity, price and amount,
 * linked to its order through purchase_order_id.
 */
using System;

namespace BriviRen.DBEntity
{
    public class purchase_order_detail_tbl
    {
        public long purchase_order_detail_id { get; set; }
        public string line { get; set; }
        public long purchase_order_id { get; set; }
        public string sku { get; set; }
        public string upc { get; set; }
        public string item_name_en { get; set; }
        public string item_name_vn { get; set; }
        public decimal quantity { get; set; }
        public decimal price { get; set; }
        /// <summary>
        /// amount is stored beside quantity and price, not computed from them. For example, a line
        /// with quantity 3 at price 2.5 needs its amount set to 7.5 by whoever writes it.
        /// </summary>
        public decimal amount { get; set; }
        public string image_path { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual purchase_order_tbl purchase_order_tbl { get; set; }
    }
}
