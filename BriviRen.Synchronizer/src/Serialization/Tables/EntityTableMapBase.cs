/*
 * Base for sync records that map onto a database entity type T. Subclasses supply a key, the copy
 * into an entity and a query that finds the matching row. The base parses the shared update date
 * and delete flag and offers date helpers.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Data.Entity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    public abstract class EntityTableMapBase<T> where T : class
    {
        [XmlIgnore]
        public abstract string KeyID
        {
            get;
        }

        public string updateDate;
        public bool deleteFlag = false;

        [XmlIgnore]
        public DateTime LastUpdateDate
        {
            get
            {
                // A missing update date falls back to 1 January 2000, while a present but
                // malformed one makes DateTime.Parse throw.
                if (this.updateDate == null)
                {
                    return new DateTime(2000, 1, 1);
                }
                return DateTime.Parse(updateDate);
            }
        }

        public DateTime? convertDate(string date)
        {
            DateTime? result = null;
            // Parse failures are logged under the Promotion category and give null instead of
            // throwing.
            if (date != null)
            {
                try
                {
                    result = DateTime.Parse(date);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : "") + "\n", "Promotion");
                }
            }
            return result;
        }

        public static bool isValidDate(DateTime? date)
        {
            bool result = false;
            if (date != null)
            {
                // Only years after 1800 count: 1801-01-01 is valid, 1800-12-31 is not.
                if (date.Value.Year > 1800)
                {
                    result = true;
                }
            }
            return result;
        }

        public abstract bool CopyTo(T obj, BriviRen.DBEntity.RmsEntities pEntity, bool isNew = true);
        public abstract IQueryable<T> GetQuery(DbSet<T> tables, BriviRen.DBEntity.RmsEntities pEntity);
    }
}
