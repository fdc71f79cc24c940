/*
 * Maps a sub-franchise code and name onto a sub_franchise_tbl row, matching the row by code
 * regardless of case.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Xml.Serialization;
    using BriviRen.DBEntity;
    using BriviRen.Synchronizer.Serialization.Tables;

    [Serializable]
	public class SubFranchiseTbl : EntityTableMapBase<sub_franchise_tbl>
	{
		public String subFranchiseCode;

		public String subFranchiseName;

        [XmlIgnore]
        public override string KeyID
        {
            get => subFranchiseCode.ToString();
        }

        /// <summary>
        /// The code is written only when isNew, so an existing row matched case-insensitively keeps
        /// its stored spelling; for example, a stored "AB01" stays when "ab01" arrives.
        /// </summary>
        public override bool CopyTo(sub_franchise_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            if (isNew)
            {
                obj.sub_franchise_code = subFranchiseCode;
            }
            obj.sub_franchise_name = subFranchiseName;
			obj.delete_flag		   = deleteFlag;
			obj.update_date		   = LastUpdateDate;
            return true;
        }

        public override IQueryable<sub_franchise_tbl> GetQuery(DbSet<sub_franchise_tbl> tables, RmsEntities pEntity)
        {
            // Both sides are upper-cased, so "ab01" and "AB01" match.
            var code = subFranchiseCode?.ToUpperInvariant();
            return tables.Where(tbl => tbl.sub_franchise_code.ToUpper() == code);
        }
    }
}
