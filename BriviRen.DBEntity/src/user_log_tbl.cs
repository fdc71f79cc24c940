/*
 * Records a user's login at a terminal and store: login_date is always set, while logout_date and
 * closing_time may be null.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class user_log_tbl
    {
        public long user_log_id { get; set; }
        public string user_name { get; set; }
        public System.DateTime login_date { get; set; }
        public Nullable<System.DateTime> logout_date { get; set; }
        public string teminal_code { get; set; }
        public string store_code { get; set; }
        public Nullable<System.DateTime> closing_time { get; set; }
    }
}
