/*
 * Maps one staff history entry from XML onto a staff_history_tbl row, converting its two date
 * strings and copying the text fields.
 */
using System;
using System.Linq;

using BriviRen.DBEntity;
namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class StaffHistoryTbl : EntityTableMapBase<staff_history_tbl>
    {
        public long staffHistoryId;
        public long staffId;
        public string fromDate;
        public string toDate;
        public string companyName;
        public string division;
        public string counter;
        public string title;
        public string note;

        #region implement EntityTableMapBase
        /// <summary>
        /// The key is the history id as text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string KeyID { get { return staffHistoryId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(staff_history_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.staff_id = this.staffId;
            // from_date and to_date are nullable columns. Each is set only when isValidDate
            // accepts the converted string; otherwise the row keeps its current value. The text
            // fields are copied even when null.
            DateTime? date = this.convertDate(this.fromDate);
            if (isValidDate(date))
                obj.from_date = date;
            date = this.convertDate(this.toDate);
            if (isValidDate(date))
                obj.to_date = date;
            obj.company_name = this.companyName;
            obj.division = this.division;
            obj.counter = this.counter;
            obj.title = this.title;
            obj.note = this.note;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;

            return true;
        }

        /// <summary>
        /// Selects every row with no filter, so the match uses neither staffHistoryId nor staffId.
        /// </summary>
        public override IQueryable<staff_history_tbl> GetQuery(System.Data.Entity.DbSet<staff_history_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select<staff_history_tbl, staff_history_tbl>(tbl => tbl);
        }
        #endregion
    }
}
