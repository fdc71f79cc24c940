/*
 * Holds a return order header with its number, creation date, int status, confirmer code and set
 * of lines.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.DBEntity
{
    public class return_order_tbl
    {
        public return_order_tbl()
        {
            // The line set starts empty so a new return order can take lines through Add.
            this.return_order_detail_tbl = new HashSet<return_order_detail_tbl>();
        }
    
        public long return_order_id { get; set; }
        public string return_order_number { get; set; }
        public System.DateTime created_date { get; set; }
        public int status { get; set; }
        public string confirmer_code { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<return_order_detail_tbl> return_order_detail_tbl { get; set; }
    }
}
