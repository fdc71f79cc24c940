/*
 * Maps one reminder destination, made of a group name, its value and an optional status, onto
 * reminder_destination_tbl.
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
    public class ReminderDestinationTbl : EntityTableMapBase<reminder_destination_tbl>
   {
		public long reminderDestinationId;
		public string reminderGroup;
		public string reminderGroupValue;
		/// <summary>
		/// Nullable and copied as is, so a missing status stays null on the entity.
		/// </summary>
		public int? status;

        [XmlIgnore]
		public override string KeyID
		{
			get { return reminderDestinationId.ToString(); }
		}

        #region Copy column from non-entity object
        /// <summary>
        /// Writes only the group, the value and the status, on insert and update alike, and always
        /// returns true.
        /// </summary>
        public override bool CopyTo(reminder_destination_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.reminder_group = this.reminderGroup;
            obj.reminder_group_value = this.reminderGroupValue;
            obj.status = this.status;
            return true;
        }
        #endregion

        /// <summary>
        /// Returns the whole set unfiltered.
        /// </summary>
        public override IQueryable<reminder_destination_tbl> GetQuery(DbSet<reminder_destination_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select(tbl => tbl);

        }
    }
}
