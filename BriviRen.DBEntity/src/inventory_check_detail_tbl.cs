/*
 * Represents one counted SKU line of an inventory check, with its real quantity, checked quantity
 * and a note.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class inventory_check_detail_tbl
    {
        public long inventory_check_detail_id { get; set; }
        public long inventory_check_id { get; set; }
        public string sku { get; set; }
        public decimal real_qty { get; set; }
        /// <summary>
        /// check_qty is nullable, so a line can have no checked quantity, while real_qty always
        /// holds a decimal that defaults to 0.
        /// </summary>
        public Nullable<decimal> check_qty { get; set; }
        public string note { get; set; }
    
        public virtual inventory_check_tbl inventory_check_tbl { get; set; }
    }
}
