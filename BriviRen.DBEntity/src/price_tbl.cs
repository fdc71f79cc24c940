/*
 * Holds a price for one sku. The start and end dates are nullable, so either bound of its date
 * range may be absent.
 */
using System;

namespace BriviRen.DBEntity
{
    public class price_tbl
    {
        public long price_id { get; set; }
        public string sku { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> end_date { get; set; }
        public decimal price { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
