/*
 * Maps a franchise code and name onto franchise_tbl. The code is written only for new rows, and
 * stored rows are matched by code without regard to case.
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
    public class FranchiseTbl : EntityTableMapBase<franchise_tbl>
   {
		public string franchiseCode;
		public string franchiseName;

        [XmlIgnore]
		public override string KeyID
		{
			get { return franchiseCode.ToString(); }
		}


        #region Copy column from non-entity object
        public override bool CopyTo(franchise_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The code is the lookup key, so it is written only on insert, and an existing row
            // keeps its stored casing; for example, a stored "FR01" is not rewritten to "fr01".
            if (isNew)
            {
                obj.franchise_code = this.franchiseCode;
            }
            obj.franchise_name = this.franchiseName;
            obj.delete_flag = this.deleteFlag;
            obj.update_date = this.LastUpdateDate;
            return true;
        }
        #endregion

        public override IQueryable<franchise_tbl> GetQuery(DbSet<franchise_tbl> tables, RmsEntities pEntity)
        {
            // Uppercases both sides so that "fr01" finds "FR01"; the ?. operator keeps a null code
            // null instead of throwing.
            var code = franchiseCode?.ToUpperInvariant();
            return tables.Where(tbl => tbl.franchise_code.ToUpper() == code);
        }
    }
}
