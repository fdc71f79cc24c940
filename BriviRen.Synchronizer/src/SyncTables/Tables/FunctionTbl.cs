/*
 * Maps a function code and name onto function_tbl; the code is set only when the row is new, and
 * it is matched without regard to case.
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
    public class FunctionTbl : EntityTableMapBase<function_tbl>
   {
		public string functionCode;
		public string functionName;

        [XmlIgnore]
		public override string KeyID
		{
			get { return functionCode.ToString(); }
		}


        #region Copy column from non-entity object
        public override bool CopyTo(function_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // Leaving the key alone on updates keeps the row that GetQuery found under its
            // original casing.
            if (isNew)
            {
                obj.function_code = this.functionCode;
            }
            obj.function_name = this.functionName;
            obj.delete_flag = this.deleteFlag;
            obj.update_date = this.LastUpdateDate;
            return true;
        }
        #endregion

        public override IQueryable<function_tbl> GetQuery(DbSet<function_tbl> tables, RmsEntities pEntity)
        {
           // Both sides are uppercased, so a code of "rpt" matches a stored "RPT"; a null
           // functionCode stays null through ?..
           var code = functionCode?.ToUpperInvariant();
           return tables.Where(tbl => tbl.function_code.ToUpper() == code);
        }
    }
}
