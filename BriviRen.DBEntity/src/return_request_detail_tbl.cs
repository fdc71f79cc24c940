/*
 * Holds one return request line with sku, quantity, reason code, a nullable return_type and a
 * note, linked to its request.
 */
using System;

namespace BriviRen.DBEntity
{
    public class return_request_detail_tbl
    {
        public long return_request_detail_id { get; set; }
        public long return_request_id { get; set; }
        public string sku { get; set; }
        public decimal quantity { get; set; }
        public string reason_code { get; set; }
        public Nullable<int> return_type { get; set; }
        public string note { get; set; }
    
        public virtual return_request_tbl return_request_tbl { get; set; }
    }
}
