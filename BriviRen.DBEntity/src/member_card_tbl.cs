/*
 * Records one member card number issued to a customer, with optional start and end dates, a
 * nullable status, an update time and a delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class member_card_tbl
    {
        public long member_card_id { get; set; }
        public string member_card_number { get; set; }
        /// <summary>
        /// The card refers to its customer only by customer_code, with no object reference.
        /// </summary>
        public string customer_code { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        public Nullable<System.DateTime> end_date { get; set; }
        public Nullable<int> status { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
