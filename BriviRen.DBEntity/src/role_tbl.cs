/*
 * Holds a role with a name, description and note, linked to its operations and to the staff
 * assigned to it.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class role_tbl
    {
        public role_tbl()
        {
            // Both sets start empty so a new role can take operations and staff through Add before
            // saving.
            this.operation_tbl = new HashSet<operation_tbl>();
            this.staff_tbl = new HashSet<staff_tbl>();
        }
    
        public int role_id { get; set; }
        public string role_name { get; set; }
        public string description { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<operation_tbl> operation_tbl { get; set; }
        public virtual ICollection<staff_tbl> staff_tbl { get; set; }
    }
}
