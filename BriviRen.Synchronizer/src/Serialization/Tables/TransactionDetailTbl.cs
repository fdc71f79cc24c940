using System;
using System.Linq;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Maps one line of a stock transaction onto transaction_detail_tbl.
    /// </summary>
    [Serializable]
    public class TransactionDetailTbl : EntityTableMapBase<transaction_detail_tbl>
    {
        public long transactionDetailId;
        public long transactionId;
        public string sku;
        public string description;
        public decimal qty;


        #region implement EntityTableMapBase
        [System.Xml.Serialization.XmlIgnore]
        public override string KeyID { get { return transactionDetailId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(transaction_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The detail id is not copied; the row is tied to its parent only through
            // transactionId.
            obj.transaction_id = this.transactionId;
            obj.sku = this.sku;
            obj.description = this.description;
            obj.qty = this.qty;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<transaction_detail_tbl> GetQuery(System.Data.Entity.DbSet<transaction_detail_tbl> tables, RmsEntities pEntity)
        {
            // A line is matched by parent transaction id and sku, so two lines with the same sku
            // in one transaction update the same row.
            return tables.Where<transaction_detail_tbl>(tbl => tbl.transaction_id == this.transactionId 
                && tbl.sku == this.sku);    
        }
        #endregion
    }
}
