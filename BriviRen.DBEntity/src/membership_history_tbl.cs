/*
 * Keeps a snapshot of one customer's membership level, with the point figures and next-level data
 * recorded at that time.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class membership_history_tbl
    {
        public long history_id { get; set; }
        public string customer_code { get; set; }
        public string membership_level_code { get; set; }
        public System.DateTime effected_date { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> expired_date { get; set; }
        public string created_by { get; set; }
        /// <summary>
        /// points is the only non-nullable point value here, while accumulation, redeem, remain,
        /// expired, next-up and earning points are nullable decimals.
        /// </summary>
        public decimal points { get; set; }
        public Nullable<decimal> accumulation_points { get; set; }
        public Nullable<decimal> redeem_points { get; set; }
        public int status { get; set; }
        public Nullable<decimal> remain_points { get; set; }
        public Nullable<decimal> expired_points { get; set; }
        public string next_level { get; set; }
        public Nullable<decimal> next_up_points { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        /// <summary>
        /// earning_points and points_start_date share names with customer_tbl fields, but there
        /// earning_points and next_up_points are non-nullable. Copying a null from here into
        /// customer_tbl therefore needs a fallback value.
        /// </summary>
        public Nullable<decimal> earning_points { get; set; }
        public Nullable<System.DateTime> points_start_date { get; set; }
    }
}
