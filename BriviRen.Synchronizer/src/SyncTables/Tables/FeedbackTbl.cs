/*
 * Maps a customer feedback record onto feedback_tbl; its received, resolved and create dates
 * travel as strings. CopyTo parses each date with convertDate and writes it only when isValidDate
 * accepts the nullable result, so a rejected date leaves that column as it was. The stored row is
 * found by feedbackNumber, and feedbackId only feeds KeyID.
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
    public class FeedbackTbl : EntityTableMapBase<feedback_tbl>
   {
		public long feedbackId;
		public string customerCode;
		public string accountableStaffCode;
		public string assignedStaffCode;
		public string receivedDate;
		public string resolvedDate;
		public int feedbackType;
		public int feedbackCategory;
		public int priority;
		public int status;
		public string note;
		public string description;
		public string actionDescription;
		public string createDate;

		/// <summary>
		/// Business number that GetQuery uses to match the stored row.
		/// </summary>
		public string feedbackNumber;
        public string storeCode;


        [XmlIgnore]
		public override string KeyID
		{
			get { return feedbackId.ToString(); }
		}

        #region Copy column from non-entity object
        public override bool CopyTo(feedback_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.customer_code = this.customerCode;
            obj.accountable_staff_code = this.accountableStaffCode;
            obj.assigned_staff_code = this.assignedStaffCode;

            // A rejected receivedDate leaves received_date untouched instead of clearing it.
            DateTime? rDate = convertDate(this.receivedDate);
            if (isValidDate(rDate))
            {
                obj.received_date = rDate.Value;
            }

            // A rejected resolvedDate likewise keeps the existing resolved_date, so an unresolved
            // item sent with no date does not wipe a stored one.
            DateTime? resolDate = convertDate(this.resolvedDate);
            if (isValidDate(resolDate))
            {
                obj.resolved_date = resolDate.Value;
            }

            obj.feedback_type = this.feedbackType;
            obj.feedback_category = this.feedbackCategory;
            obj.priority = this.priority;
            obj.status = this.status;
            obj.note = this.note;
            obj.description = this.description;
            obj.action_description = this.actionDescription;

            // Same rule for createDate: create_date changes only when the text parses and
            // validates.
            DateTime? cDate = convertDate(this.createDate);
            if (isValidDate(cDate))
            {
                obj.create_date = cDate.Value;
            }

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;

            obj.feedback_number = this.feedbackNumber;
            obj.store_code = this.storeCode;
            return true;
        }
        #endregion

        /// <summary>
        /// Matches on feedbackNumber alone; feedbackId is not part of the filter.
        /// </summary>
        public override IQueryable<feedback_tbl> GetQuery(DbSet<feedback_tbl> tables, RmsEntities pEntity)
        {
            DateTime? cDate = convertDate(this.createDate);

            return tables.Where(tbl => tbl.feedback_number == this.feedbackNumber);

        }
    }
}
