using System;
using System.Linq;

using BriviRen.DBEntity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Maps a staff uniform row received from the sync service onto staff_uniform_tbl.
    /// </summary>
    [Serializable]
    public class StaffUniformTbl : EntityTableMapBase<staff_uniform_tbl>
    {
        public long staffId;
        public long staffUniformId;
        public string uniformCode;
        public string uniformSize;


        #region implement EntityTableMapBase
        [System.Xml.Serialization.XmlIgnore]
        public override string KeyID { get { return staffUniformId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(staff_uniform_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The uniform id is not copied; only staff, code and size are written.
            obj.staff_id = this.staffId;
            obj.uniform_code = this.uniformCode;
            obj.uniform_size = this.uniformSize;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<staff_uniform_tbl> GetQuery(System.Data.Entity.DbSet<staff_uniform_tbl> tables, RmsEntities pEntity)
        {
            // The query applies no filter and returns every row of the table, not one matching
            // this record.
            return tables.Select<staff_uniform_tbl, staff_uniform_tbl>(tbl => tbl);
        }
        #endregion
    }


}
