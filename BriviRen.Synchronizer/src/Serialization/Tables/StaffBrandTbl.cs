/*
 * Maps a staff-to-brand assignment onto staff_brand_tbl. A stored row is matched by staff id plus
 * brand code, the same two fields that CopyTo writes, so updating a matched row leaves its values
 * as they were.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;

using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Table "staff_brand_tbl".
    /// </summary>
    [Serializable]
    public class StaffBrandTbl : EntityTableMapBase<staff_brand_tbl>
    {
        /// <summary>
        /// Used only for KeyID and never written to the row.
        /// </summary>
        public long staffBrandId;

        public string brandCode;
                        
        public long staffId;

        [XmlIgnore]
        override public string KeyID
        {
            get { return this.staffBrandId.ToString(); }
        }

        public override bool CopyTo(staff_brand_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.staff_id = this.staffId;
            obj.brand_code = this.brandCode;
            return true;
        }

        public override IQueryable<staff_brand_tbl> GetQuery(DbSet<staff_brand_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.staff_id == this.staffId && tbl.brand_code == this.brandCode);
        }

        public StaffBrandTbl()
        {
        }
    }
}
