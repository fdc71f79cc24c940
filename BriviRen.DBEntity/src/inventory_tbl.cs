/*
 * Describes one inventory location with its codes, contact details, type and status. It connects
 * the location to stock lines, transactions, transfer requests and transfers. Transfer requests
 * and transfers each appear in two separate collections, so an inventory can take part in them
 * through two distinct relationships.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class inventory_tbl
    {
        /// <summary>
        /// The constructor fills all six collections with empty HashSets, so every navigation list
        /// on a new instance can be enumerated or added to without a null check.
        /// </summary>
        public inventory_tbl()
        {
            this.inventory_detail_tbl = new HashSet<inventory_detail_tbl>();
            this.transaction_tbl = new HashSet<transaction_tbl>();
            this.transfer_request_tbl = new HashSet<transfer_request_tbl>();
            this.transfer_request_tbl1 = new HashSet<transfer_request_tbl>();
            this.transfer_tbl = new HashSet<transfer_tbl>();
            this.transfer_tbl1 = new HashSet<transfer_tbl>();
        }
    
        public int inventory_id { get; set; }
        public string inventory_code { get; set; }
        public string inventory_name { get; set; }
        public string association_code { get; set; }
        public string brand_code { get; set; }
        public string material_type_codes { get; set; }
        /// <summary>
        /// inventory_type and status are non-nullable ints that start at 0, and boutique_flag
        /// starts at false.
        /// </summary>
        public int inventory_type { get; set; }
        public bool boutique_flag { get; set; }
        public string address { get; set; }
        public string tel { get; set; }
        public string fax { get; set; }
        public string email { get; set; }
        public string note { get; set; }
        public int status { get; set; }
        public string counter_code { get; set; }
        public string sap_code { get; set; }
        public string distributor_code { get; set; }
        public string counter_class_code { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<inventory_detail_tbl> inventory_detail_tbl { get; set; }
        public virtual ICollection<transaction_tbl> transaction_tbl { get; set; }
        /// <summary>
        /// transfer_request_tbl and transfer_request_tbl1 hold the same type but are separate sets,
        /// so adding a request to one does not add it to the other. The same holds for transfer_tbl
        /// and transfer_tbl1.
        /// </summary>
        public virtual ICollection<transfer_request_tbl> transfer_request_tbl { get; set; }
        public virtual ICollection<transfer_request_tbl> transfer_request_tbl1 { get; set; }
        public virtual ICollection<transfer_tbl> transfer_tbl { get; set; }
        public virtual ICollection<transfer_tbl> transfer_tbl1 { get; set; }
    }
}
