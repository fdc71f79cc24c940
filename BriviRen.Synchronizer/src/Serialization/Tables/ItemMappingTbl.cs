/*
 * Maps a sku-to-distributor mapping onto item_mapping_tbl. A stored row is found by sku plus
 * distributor code, so on a matched row CopyTo can only change customer_code, apart from
 * update_date. CopyTo always returns true.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class ItemMappingTbl : EntityTableMapBase<item_mapping_tbl>
    {

        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long itemMappingId;
       
        public string sku;
        public string distributorCode;
        public string customerCode;
        
        [XmlIgnore]
        override public string KeyID
        {
            get { return this.itemMappingId.ToString(); }
        }

        public override bool CopyTo(item_mapping_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sku = this.sku;
            obj.distributor_code = this.distributorCode;
            
            obj.customer_code = this.customerCode;
            
            obj.update_date = LastUpdateDate;
            return true;
        }

        public override IQueryable<item_mapping_tbl> GetQuery(DbSet<item_mapping_tbl> tables, RmsEntities pEntity)
        {
            // Both parts of the key must match, so one sku may have a separate row for each
            // distributor.
            return tables.Where(tbl => (tbl.sku == this.sku) && (tbl.distributor_code == this.distributorCode));
        }

        public ItemMappingTbl()
        {
        }
    }
}
