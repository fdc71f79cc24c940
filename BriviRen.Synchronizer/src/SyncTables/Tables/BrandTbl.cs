/*
 * Maps a synced brand record onto a brand_tbl row. KeyID and GetQuery both identify the record by
 * brandCode, and CopyTo writes code, name, delete flag and update date.
 */
using System;
using System.Linq;
using BriviRen.Synchronizer.Serialization.Tables;

using System.Xml.Serialization;
using BriviRen.DBEntity;
using System.Data.Entity; 
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    [Serializable]
    public class BrandTbl : EntityTableMapBase<brand_tbl>
    {
        public string brandCode;
        public string brandName;
        [XmlIgnore]
        public override string KeyID
        {
            get
            {
                // Calling ToString on a string returns that same string, and a null brandCode
                // throws NullReferenceException.
                return brandCode.ToString();
            }
        }

        /// <summary>
        /// The code, name, base class delete flag and base class update date are copied onto the
        /// row. It always returns true, so no brand is ever rejected here.
        /// </summary>
        public override bool CopyTo(brand_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.brand_code = brandCode;
            obj.brand_name = brandName;
            obj.delete_flag = deleteFlag;
            obj.update_date = LastUpdateDate;

            return true;
        }

        public override IQueryable<brand_tbl> GetQuery(DbSet<brand_tbl> tables, RmsEntities pEntity)
        {
            // This is a deferred query and runs only when enumerated; it finds rows whose
            // brand_code equals this record's code.
            return from tbl in tables where tbl.brand_code == this.brandCode select tbl;
        }

    }
}
