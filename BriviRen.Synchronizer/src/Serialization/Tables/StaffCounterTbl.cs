/*
 * Maps a staff-to-counter assignment onto staff_counter_tbl. A stored row is matched by staff id
 * plus counter code, the same two fields that CopyTo writes, so updating a matched row leaves its
 * values as they were.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;

using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "staff_counter_tbl".
    /// </summary>
    [Serializable]
    public class StaffCounterTbl : EntityTableMapBase<staff_counter_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long staffCounterId;

        public string counterCode;
                        
        public long staffId;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.staffCounterId.ToString(); }
        }

        public override bool CopyTo(staff_counter_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.staff_id = this.staffId;
            obj.counter_code = this.counterCode;
            return true;
        }

        public override IQueryable<staff_counter_tbl> GetQuery(DbSet<staff_counter_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.staff_id == this.staffId && tbl.counter_code == this.counterCode);
        }

        public StaffCounterTbl()
        {
        }
    }
}
