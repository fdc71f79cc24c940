/*
 * Describes one category that can link to others of its own type through a single category_tbl
 * reference and a collection of category_tbl.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class category_tbl
    {
        /// <summary>
        /// The constructor starts category_tbl1 as an empty HashSet, so children can be added
        /// without a null check, while category_tbl2 gets no default and stays null until it is
        /// set.
        /// </summary>
        public category_tbl()
        {
            this.category_tbl1 = new HashSet<category_tbl>();
        }
    
        public int category_id { get; set; }
        /// <summary>
        /// parent_id and sort_order are nullable, so a category can have neither.
        /// </summary>
        public Nullable<int> parent_id { get; set; }
        public string category_class { get; set; }
        public string category_code { get; set; }
        public string category_name { get; set; }
        public string description { get; set; }
        public Nullable<int> sort_order { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<category_tbl> category_tbl1 { get; set; }
        public virtual category_tbl category_tbl2 { get; set; }
    }
}
