/*
 * Maps a synced class record onto a class_tbl row. KeyID and GetQuery both identify the record by
 * classCode, and CopyTo writes code, name, delete flag and update date.
 */
using BriviRen.DBEntity;
using BriviRen.Synchronizer.Serialization.Tables;
using System;
using System.Data.Entity; 
using System.Linq;
using System.Xml.Serialization;
using BriviRen.Framework.Utils;

namespace BriviRen.Synchronizer.SyncTables.Tables
{
    [Serializable]
    public class ClassTbl : EntityTableMapBase<class_tbl>
    {
        public string classCode;
        public string className;
        [XmlIgnore]
        public override string KeyID
        {
            get
            {
                // A null classCode throws NullReferenceException here, so each record needs a code
                // before its key is read.
                return classCode.ToString();
            }
        }

        /// <summary>
        /// The deleteFlag and LastUpdateDate values come from the base class. It returns true on
        /// every call, so callers never treat a class record as failed to copy.
        /// </summary>
        public override bool CopyTo(class_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.class_code = classCode;
            obj.class_name = className;
            obj.delete_flag = deleteFlag;
            obj.update_date = LastUpdateDate;

            return true;
        }

        public override IQueryable<class_tbl> GetQuery(DbSet<class_tbl> tables, RmsEntities pEntity)
        {
            // Deferred query matching class_code exactly; if codes are not unique in the table, it
            // can return more than one row.
            return from tbl in tables where tbl.class_code == this.classCode select tbl;
        }

    }
}
