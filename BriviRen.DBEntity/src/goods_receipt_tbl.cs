/*
 * Describes a goods receipt header and owns its detail lines through a goods_receipt_detail_tbl
 * collection. It records the receipt number and name, receiver, date, inventory, PO and ASN
 * numbers, and quantity totals.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class goods_receipt_tbl
    {
        /// <summary>
        /// The constructor creates an empty HashSet for the detail lines, so lines can be added on
        /// a new receipt without a null check.
        /// </summary>
        public goods_receipt_tbl()
        {
            this.goods_receipt_detail_tbl = new HashSet<goods_receipt_detail_tbl>();
        }
    
        public long goods_receipt_id { get; set; }
        public string receipt_number { get; set; }
        public string receipt_name { get; set; }
        public string receiver_code { get; set; }
        public Nullable<System.DateTime> receiving_date { get; set; }
        public string inventory_code { get; set; }
        public string po_numbers { get; set; }
        public string asn_numbers { get; set; }
        public string note { get; set; }
        /// <summary>
        /// total_do_qty and total_qty are stored decimals, and no code here sums them from the
        /// detail lines. Two lines of 4 and 6 leave total_qty at whatever was assigned unless a
        /// caller sets it to 10.
        /// </summary>
        public decimal total_do_qty { get; set; }
        public decimal total_qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<goods_receipt_detail_tbl> goods_receipt_detail_tbl { get; set; }
    }
}
