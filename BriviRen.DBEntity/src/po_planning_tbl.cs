/*
 * Holds one purchase-order planning record: the planner and assignee codes, the brand and counter
 * it covers, a month and a year, an average value and an auto-fill flag.
 */
using System;

namespace BriviRen.DBEntity
{
    public class po_planning_tbl
    {
        public long po_planning_id { get; set; }
        public string po_planning_number { get; set; }
        public Nullable<System.DateTime> created_date { get; set; }
        public string planner_code { get; set; }
        public string assignee_code { get; set; }
        public string brand_code { get; set; }
        public string counter_code { get; set; }
        /// <summary>
        /// Month and year are nullable, so a plan may have no period at all, and code reading them
        /// must handle null.
        /// </summary>
        public Nullable<int> month { get; set; }
        public Nullable<int> year { get; set; }
        public decimal average_value { get; set; }
        /// <summary>
        /// coverage_days is stored as text, so any arithmetic on it needs parsing first.
        /// </summary>
        public string coverage_days { get; set; }
        public bool auto_fill_qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
