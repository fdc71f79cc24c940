/*
 * Describes an operation within a named module and holds the roles tied to it as a role_tbl
 * collection.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class operation_tbl
    {
        /// <summary>
        /// role_tbl starts as an empty HashSet, so roles can be added to a new operation without a
        /// null check.
        /// </summary>
        public operation_tbl()
        {
            this.role_tbl = new HashSet<role_tbl>();
        }
    
        public int operation_id { get; set; }
        public string operation_name { get; set; }
        public string description { get; set; }
        public string module_name { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<role_tbl> role_tbl { get; set; }
    }
}
