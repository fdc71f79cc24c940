/*
 * Records one earlier position of a staff member: company, division, counter, title and note text
 * over a from/to date range. Either end of that range may be null.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class staff_history_tbl
    {
        public long staff_history_id { get; set; }
        public long staff_id { get; set; }
        public Nullable<System.DateTime> from_date { get; set; }
        public Nullable<System.DateTime> to_date { get; set; }
        public string company_name { get; set; }
        public string division { get; set; }
        public string counter { get; set; }
        public string title { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
