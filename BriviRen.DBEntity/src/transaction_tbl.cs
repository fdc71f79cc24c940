/*
 * Heads an inventory transaction with a number, referenced document, integer type, staff code and
 * note, and owns its detail lines in a set the constructor starts empty.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class transaction_tbl
    {
        public transaction_tbl()
        {
            this.transaction_detail_tbl = new HashSet<transaction_detail_tbl>();
        }
    
        public long transaction_id { get; set; }
        public string transaction_number { get; set; }
        /// <summary>
        /// inventory_id is a nullable int, so a transaction may exist with no inventory_tbl
        /// reference.
        /// </summary>
        public Nullable<int> inventory_id { get; set; }
        public string ref_doc_num { get; set; }
        public int transaction_type { get; set; }
        public string staff_code { get; set; }
        public string note { get; set; }
        public System.DateTime create_date { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual inventory_tbl inventory_tbl { get; set; }
        public virtual ICollection<transaction_detail_tbl> transaction_detail_tbl { get; set; }
    }
}
