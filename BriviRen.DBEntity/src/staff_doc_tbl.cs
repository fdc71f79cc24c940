/*
 * Describes a document kept for a staff member: number, name, integer type, issuer, stored path,
 * and optional issue and expiry dates. It refers to the staff member only by staff_id, with no
 * navigation reference.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class staff_doc_tbl
    {
        public long staff_doc_id { get; set; }
        public long staff_id { get; set; }
        public string doc_no { get; set; }
        public string doc_name { get; set; }
        public int doc_type { get; set; }
        public string issued_by { get; set; }
        public Nullable<System.DateTime> issued_date { get; set; }
        public Nullable<System.DateTime> expired_date { get; set; }
        public string doc_path { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
