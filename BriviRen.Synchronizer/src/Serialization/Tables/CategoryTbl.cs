/*
 * Maps one category record received from synchronization onto a category_tbl entity. CopyTo fills
 * the entity and resolves the parent by category code against rows already in the database.
 * GetQuery finds the stored row by code and class, not by the numeric id.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Data.Entity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class CategoryTbl : EntityTableMapBase<DBEntity.category_tbl>
    {

        public long categoryId;
        public String parentCategoryCode;
        public String categoryClass;
        public String categoryCode;
        public String categoryName;
        public string description;
        public int sortOrder;
        [XmlIgnore]
        public override string KeyID
        {
            get { return categoryId.ToString(); }
        }

        public override bool CopyTo(DBEntity.category_tbl obj, DBEntity.RmsEntities pEntity, bool isNew = true)
        {
            // The parent link is by code. When the code is null or no stored row has it, parent_id
            // keeps whatever value the entity already had.
            if (this.parentCategoryCode != null)
            {
                DBEntity.category_tbl parentObj = pEntity.category_tbl.Where(tbl => tbl.category_code == this.parentCategoryCode).FirstOrDefault();
                if (parentObj != null)
                {
                    obj.parent_id = parentObj.category_id;
                }
            }

            // The id is written only for new rows, so an existing row keeps its own key.
            if (isNew)
            {
                obj.category_id = (int)this.categoryId;
            }
            obj.category_class = this.categoryClass;
            obj.category_code = this.categoryCode;
            // A null name leaves the stored name untouched, while description is copied even when
            // null.
            if (categoryName != null)
            {
                obj.category_name = this.categoryName;
            }
            obj.description = this.description;
            obj.sort_order = this.sortOrder;

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }

        public override IQueryable<DBEntity.category_tbl> GetQuery(DbSet<DBEntity.category_tbl> tables, BriviRen.DBEntity.RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.category_code == this.categoryCode && tbl.category_class == this.categoryClass);
        }
    } // class

} // namespace
