/*
 * Describes an inventory check and its lines. It records who requested and checked it and when,
 * which inventories, categories and item groups it covers, and its status.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class inventory_check_tbl
    {
        /// <summary>
        /// inventory_check_detail_tbl starts as an empty HashSet, so lines can be added straight
        /// after construction.
        /// </summary>
        public inventory_check_tbl()
        {
            this.inventory_check_detail_tbl = new HashSet<inventory_check_detail_tbl>();
        }
    
        public long inventory_check_id { get; set; }
        public string check_number { get; set; }
        public Nullable<System.DateTime> request_date { get; set; }
        public Nullable<System.DateTime> check_date { get; set; }
        public string association_code { get; set; }
        /// <summary>
        /// inventory_codes, category_codes and item_group_codes are each a single string, and this
        /// class does no parsing of them.
        /// </summary>
        public string inventory_codes { get; set; }
        public string category_codes { get; set; }
        public string item_group_codes { get; set; }
        public string request_by { get; set; }
        public string check_by { get; set; }
        /// <summary>
        /// status is a non-nullable int and reads 0 until it is set.
        /// </summary>
        public int status { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<inventory_check_detail_tbl> inventory_check_detail_tbl { get; set; }
    }
}
