/*
 * Moves one configuration key/value pair and its two sync flags between the serialized form and a
 * config_tbl entity, and finds the stored row by an exact match on the key.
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
    public class ConfigTbl : EntityTableMapBase<config_tbl>
    {
		public string configKey;
		public string configValue;
		public bool syncConfigFlag;
        public bool allowChangeSyncConfigFlag;

        /// <summary>
        /// Returns configKey itself, so a null key gives null here instead of an exception.
        /// </summary>
        [XmlIgnore]
		public override string KeyID
		{
			get { return configKey; }
		}


        #region Copy column from non-entity object
        public override bool CopyTo(config_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.config_key = this.configKey;
            obj.config_value = this.configValue;
            obj.allow_change_sync_config_flag = allowChangeSyncConfigFlag;
            obj.sync_config_flag = this.syncConfigFlag;
            obj.update_date = this.LastUpdateDate;

            return true;
        }
        #endregion

        /// <summary>
        /// Plain == becomes an SQL equality test, so whether the match ignores case depends on the
        /// database collation.
        /// </summary>
        public override IQueryable<config_tbl> GetQuery(DbSet<config_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.config_key == this.configKey);
        }

     }
}
