/*
 * Links an item to one ingredient, with an allergies code, a decimal quantity and its unit.
 */
namespace BriviRen.DBEntity
{
    public partial class item_ingredient_tbl
    {
        public long item_ingredient_id { get; set; }
        /// <summary>
        /// item_id is a long, the same type as item_tbl.item_id, and is held beside the item_tbl
        /// reference.
        /// </summary>
        public long item_id { get; set; }
        public string ingredient_code { get; set; }
        public string allergies_code { get; set; }
        public decimal quantity { get; set; }
        public string unit { get; set; }
    
        public virtual item_tbl item_tbl { get; set; }
    }
}
