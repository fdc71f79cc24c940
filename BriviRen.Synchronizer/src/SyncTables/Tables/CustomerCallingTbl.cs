/*
 * Holds a customer-calling record whose creation date travels as text, and maps it onto
 * customer_calling_tbl. CopyTo writes the id and all other columns, parsing createdDate through
 * the base class helpers. GetQuery finds the stored row by customerCallingId.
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
   public class CustomerCallingTbl : EntityTableMapBase<customer_calling_tbl>
   {
		public long customerCallingId;
		public string surveyNumber;
		public int processType;
		public string customerCode;
		public string customerName;
		public string tel;
		public string storeCode;
		public string note;
        /// <summary>
        /// Text form of the creation date; CopyTo parses it with convertDate.
        /// </summary>
        public string createdDate;
        public int status;

        [XmlIgnore]
		public override string KeyID
		{
			get { return customerCallingId.ToString(); }
		}


        #region Copy column from non-entity object
        public override bool CopyTo(customer_calling_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The id is copied on insert and on update alike; isNew is not read anywhere in this
            // method.
            obj.customer_calling_id = this.customerCallingId;
            obj.survey_number = this.surveyNumber;
            obj.process_type = this.processType;
            obj.customer_code = this.customerCode;
            obj.customer_name = this.customerName;
            obj.tel = this.tel;
            obj.store_code = this.storeCode;
            obj.note = this.note;
            // convertDate returns null for an empty or unparsable createdDate.
            DateTime? cDate = convertDate(this.createdDate);
            // Both checks must pass before created_date is written. Otherwise the entity keeps the
            // created_date it already had, so a blank date on an update does not clear the stored
            // one.
            if (cDate.HasValue && isValidDate(cDate.Value))
            {
                obj.created_date = cDate.Value;
            }
            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            obj.status = this.status;
            return true;
        }
        #endregion

        public override IQueryable<customer_calling_tbl> GetQuery(DbSet<customer_calling_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.customer_calling_id == this.customerCallingId);
        }
    }
}
