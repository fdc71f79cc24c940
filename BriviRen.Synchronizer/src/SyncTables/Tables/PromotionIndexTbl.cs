/*
 * Maps a promotion index entry, made of an id plus a category class and code, onto
 * promotion_index_tbl, copying all three fields including the id.
 */
using BriviRen.Synchronizer.Serialization.Tables;
using System;
using System.Linq;
using System.Data.Entity;
using System.Xml.Serialization;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
    [Serializable]
    public class PromotionIndexTbl : EntityTableMapBase<promotion_index_tbl>
    {
		public long promotionIndexId;
		public string categoryClass;
		public string categoryCode;

        [XmlIgnore]
		public override string KeyID
		{
			get { return promotionIndexId.ToString(); }
		}

        #region Copy column from non-entity object
        public override bool CopyTo(promotion_index_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The id is copied as well, so the entity carries the same key as the serialized
            // entry.
            obj.promotion_index_id = this.promotionIndexId;
            obj.category_class = this.categoryClass;
            obj.category_code = this.categoryCode;

            return true;
        }
        #endregion

        /// <summary>
        /// Returns the whole set with no filter on promotionIndexId.
        /// </summary>
        public override IQueryable<promotion_index_tbl> GetQuery(DbSet<promotion_index_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select(tbl => tbl);
        }
    }
}
