using System;
using System.Linq;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Maps a service detail row received from the sync service onto service_detail_tbl.
    /// </summary>
    [Serializable]
    public class ServiceDetailTbl : EntityTableMapBase<service_detail_tbl>
    {
        public long serviceDetailId;
        public string sku;
        public long itemId;
        public string serviceCategoryCode;
        public decimal quantity;


        #region implement EntityTableMapBase
        [System.Xml.Serialization.XmlIgnore]
        public override string KeyID { get { return serviceDetailId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(service_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // Only item, sku and quantity are written; the service detail id and category code are
            // never copied onto the row.
            obj.item_id = this.itemId;
            obj.sku = this.sku;
            obj.quantity = (decimal)this.quantity;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<service_detail_tbl> GetQuery(System.Data.Entity.DbSet<service_detail_tbl> tables, RmsEntities pEntity)
        {
            // The existing row is matched on its own id, so a record whose id is unknown locally
            // matches nothing.
            return tables.Where<service_detail_tbl>(tbl => tbl.service_detail_id == this.serviceDetailId);    
        }
        #endregion
    }


}
