/*
 * Logs one point-earning event for a customer at a store. It records transaction and reference
 * numbers, the value, available points, expiry and level.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class earning_point_history_tbl
    {
        public long earning_point_history_id { get; set; }
        public string transaction_number { get; set; }
        public string customer_code { get; set; }
        public System.DateTime created_date { get; set; }
        public string store_code { get; set; }
        /// <summary>
        /// earning_type is a byte, so it can hold only values from 0 to 255.
        /// </summary>
        public byte earning_type { get; set; }
        /// <summary>
        /// value and available_points are nullable decimals, so a row can lack either one.
        /// </summary>
        public Nullable<decimal> value { get; set; }
        public Nullable<decimal> available_points { get; set; }
        public string ref_doc_number { get; set; }
        public Nullable<System.DateTime> expired_date { get; set; }
        public string level_code { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public string ref_transaction_number { get; set; }
    }
}
