/*
 * Maps a synced axis record onto an axis_tbl row. KeyID and GetQuery both identify the record by
 * axisCode, and CopyTo writes code, name, delete flag and update date.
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
    public class AxisTbl : EntityTableMapBase<axis_tbl>
    {
        public string axisCode;
        public string axisName;
        [XmlIgnore]
        public override string KeyID
        {
            get
            {
                // A null axisCode throws NullReferenceException here.
                return axisCode.ToString();
            }
        }

        /// <summary>
        /// deleteFlag and LastUpdateDate come from the base class. This always returns true, so a
        /// caller that checks the result never skips an axis.
        /// </summary>
        public override bool CopyTo(axis_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.axis_code = axisCode;
            obj.axis_name = axisName;
            obj.delete_flag = deleteFlag;
            obj.update_date = LastUpdateDate;

            return true;
        }

        public override IQueryable<axis_tbl> GetQuery(DbSet<axis_tbl> tables, RmsEntities pEntity)
        {
            // Matches on exact code equality; while the query stays unexecuted it yields zero or
            // more rows with that code.
            return from tbl in tables where tbl.axis_code == this.axisCode select tbl;
        }

    }
}
