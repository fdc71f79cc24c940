/*
 * Holds one line of a transaction: sku, description and decimal qty, with update date and delete
 * flag, linked to its header by transaction_id and transaction_tbl.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class transaction_detail_tbl
    {
        public long transaction_detail_id { get; set; }
        public long transaction_id { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public decimal qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual transaction_tbl transaction_tbl { get; set; }
    }
}
