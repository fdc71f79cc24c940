/*
 * Maps one ingredient line of an item onto item_ingredient_tbl. Stored rows are matched by item id
 * together with ingredient code. CopyTo overwrites every field except the record id and always
 * returns true.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using System.Data.Entity;

using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "item_ingredient_tbl".
    /// </summary>
    [Serializable]
    public class ItemIngredientTbl : EntityTableMapBase<item_ingredient_tbl>
    {
        public long itemIngredientId;
        public string ingredientCode;
        /// <summary>
        /// CatalogUpdate's OnUpdateItemTable sets this to the stored item's id before the
        /// ingredient is written, replacing the value from the package.
        /// </summary>
        public long itemId;
        public string allergiesCode;
        public decimal quantity;
        public string unit;
        
        [XmlIgnore]
        override public string KeyID
        {
            get { return this.itemIngredientId.ToString(); }
        }

        public override bool CopyTo(item_ingredient_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.ingredient_code = this.ingredientCode;
            obj.allergies_code = this.allergiesCode;
            obj.item_id = this.itemId;
            obj.unit = this.unit;
            obj.quantity = this.quantity;
            return true;
        }

        /// <summary>
        /// Returns the rows matching this ingredient's item and ingredient code.
        /// </summary>
        public override IQueryable<item_ingredient_tbl> GetQuery(DbSet<item_ingredient_tbl> tables, RmsEntities pEntity)
        {
            // Copying to locals lets the query expression compare against plain values instead of
            // reading fields of this object.
            long id = this.itemId;
            string code = this.ingredientCode;
            return tables.Where(tbl => tbl.item_id == id && tbl.ingredient_code == code);
        }

        public ItemIngredientTbl()
        {
        }
    }
}
