/*
 * Carries one sales-history entry that mixes receipt-level totals with a single item's sku,
 * quantity, price and amount, and copies it onto an sr_history_tbl entity. The creation date
 * arrives as text and passes through the base class's convertDate and isValidDate before it is
 * written. update_date and delete_flag come from base class state rather than from fields declared
 * here.
 */
using System;
using System.Xml.Serialization;
using BriviRen.Synchronizer.Serialization.Tables;
using BriviRen.DBEntity;
using System.Data.Entity;
using System.Linq;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
   [Serializable]
    public class HistoryTbl : EntityTableMapBase<sr_history_tbl>
   {
		public long saleHistoryId;
		public string saleHistoryNumber;
		public string receiptNumber;
		public string customerCode;
		public string customerName;
		public string counterCode;
		/// <summary>
		/// Receipt-level totals, kept apart from the item-level qty and amount further down; CopyTo
		/// writes each set to its own columns.
		/// </summary>
		public decimal totalQty;
		public decimal totalAmount;
		public string createdDate;
		public string sku;
		/// <summary>
		/// Copied unchanged to the entity's ba_code column.
		/// </summary>
		public string baCode;
		public string description;
		public decimal qty;
		public decimal amount;
		public decimal price;
		public string note;
		public DateTime cDate;
		public DateTime uDate;

        [XmlIgnore]
		public override string KeyID
		{
			get { return saleHistoryId.ToString(); }
		}


        #region Copy column from non-entity object
        /// <summary>
        /// Does not look at isNew, so every column is overwritten on insert and update alike, and
        /// the method always returns true.
        /// </summary>
        public override bool CopyTo(sr_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sale_history_number = this.saleHistoryNumber;
            obj.receipt_number = this.receiptNumber;
            obj.customer_code = this.customerCode;
            obj.customer_name = this.customerName;
            obj.counter_code = this.counterCode;
            obj.total_qty = this.totalQty;
            obj.total_amount = this.totalAmount;

            // When createdDate does not parse or fails isValidDate, created_date is left as it was
            // on the entity.
            DateTime? cDate = convertDate(this.createdDate);
            if (isValidDate(cDate))
            {
                obj.created_date = cDate.Value;
            }

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            obj.sku = this.sku;
            obj.ba_code = this.baCode;
            obj.description = this.description;
            obj.qty = this.qty;
            obj.amount = this.amount;
            obj.price = this.price;
            obj.note = this.note;
            return true;
        }
        #endregion

        public override IQueryable<sr_history_tbl> GetQuery(DbSet<sr_history_tbl> tables, RmsEntities pEntity)
        {
            return null;
        }
    }
}
