/*
 * Records one reward between a customer and a referenced customer. Points, status and both dates
 * are nullable, there is a receipt number, and no delete flag.
 */
using System;

namespace BriviRen.DBEntity
{
    public class reward_history_tbl
    {
        public long reward_history_id { get; set; }
        public string reward_number { get; set; }
        public string customer_code { get; set; }
        public string ref_customer_code { get; set; }
        public Nullable<int> points { get; set; }
        public Nullable<int> reward_status { get; set; }
        public string receipt_number { get; set; }
        public Nullable<System.DateTime> create_date { get; set; }
        public Nullable<System.DateTime> update_date { get; set; }
    }
}
