/*
 * Defines one level within a membership program, with its start points, reset points, expiry,
 * reminder and keep-duration settings.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class membership_level_tbl
    {
        public int membership_level_id { get; set; }
        public string level_code { get; set; }
        /// <summary>
        /// membership_code names the parent program as a string, while membership_tbl holds the
        /// parent as an object, and nothing here keeps them in agreement.
        /// </summary>
        public string membership_code { get; set; }
        public string level_name { get; set; }
        public Nullable<decimal> start_points { get; set; }
        /// <summary>
        /// expire_duration, remind_down_before and up_level_keep_duration are nullable ints, while
        /// reset_points is a non-nullable decimal that defaults to 0.
        /// </summary>
        public Nullable<int> expire_duration { get; set; }
        public decimal reset_points { get; set; }
        public Nullable<int> remind_down_before { get; set; }
        public Nullable<decimal> remind_up_points { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public Nullable<int> up_level_keep_duration { get; set; }
    
        public virtual membership_tbl membership_tbl { get; set; }
    }
}
