/*
 * Records one entry for a voucher or gift code: customer, decimal value, payment number, integer
 * status, notes, and created and update dates, with no nullable value fields.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class voucher_gift_history_tbl
    {
        public long voucher_gift_history_id { get; set; }
        public string voucher_gift_code { get; set; }
        public string customer_code { get; set; }
        public decimal value { get; set; }
        public string payment_number { get; set; }
        public int status { get; set; }
        public System.DateTime created_date { get; set; }
        public string notes { get; set; }
        public System.DateTime update_date { get; set; }
    }
}
