/*
 * Maps a reminder whose start and end dates travel as text onto reminder_tbl, and carries its
 * destinations as a nested list for serialization. CopyTo parses both dates before testing either
 * and writes each only if it validates. It leaves the items list alone. Stored rows are matched by
 * reminderNumber.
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


    public class ReminderTbl : EntityTableMapBase<reminder_tbl>
   {
		public long reminderId;
		public string reminderNumber;
        public string startDate;
        public string endDate;
        public string description;
		public string filePath;

        /// <summary>
        /// Serialized as a ReminderDestinationItems element with ReminderDestinationTbl children;
        /// the list starts empty.
        /// </summary>
        [XmlArray("ReminderDestinationItems"), XmlArrayItem("ReminderDestinationTbl", typeof(ReminderDestinationTbl))]
        public System.Collections.ArrayList items = new System.Collections.ArrayList();

        [XmlIgnore]
		public override string KeyID
		{
			get { return reminderId.ToString(); }
		}

        #region Copy column from non-entity object
        public override bool CopyTo(reminder_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.reminder_number = this.reminderNumber;

            DateTime? sDate = convertDate(this.startDate);
            DateTime? eDate = convertDate(this.endDate);

            // Each date is checked on its own, so a valid start with an invalid end still updates
            // start_date while end_date keeps its old value.
            if (isValidDate(sDate))
            {
                obj.start_date = sDate.Value;
            }
            if (isValidDate(eDate))
            {
                obj.end_date = eDate.Value;
            }
            obj.description = this.description;
            obj.file_path = this.filePath;
            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }
        #endregion

        /// <summary>
        /// Matches by reminderNumber, not by reminderId.
        /// </summary>
        public override IQueryable<reminder_tbl> GetQuery(DbSet<reminder_tbl> tables, RmsEntities pEntity)
        {
           return tables.Where(tbl => tbl.reminder_number == this.reminderNumber);
        }
    }
}
