/*
 * Keeps sale history in flat rows: header values such as the history and receipt numbers, customer
 * and counter codes and totals sit beside one line's sku, description, qty, price and amount.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class sr_history_tbl
    {
        public long sale_history_id { get; set; }
        public string sale_history_number { get; set; }
        public string receipt_number { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        public string counter_code { get; set; }
        /// <summary>
        /// Quantities, prices, amounts and dates here are nullable, so readers must handle null
        /// rather than assume 0; sale_history_id and delete_flag are the only value fields that
        /// cannot be null.
        /// </summary>
        public Nullable<decimal> total_qty { get; set; }
        public Nullable<decimal> total_amount { get; set; }
        public Nullable<System.DateTime> created_date { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
        public bool delete_flag { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public string ba_code { get; set; }
        public Nullable<decimal> qty { get; set; }
        public Nullable<decimal> price { get; set; }
        public Nullable<decimal> amount { get; set; }
        public string note { get; set; }
    }
}
