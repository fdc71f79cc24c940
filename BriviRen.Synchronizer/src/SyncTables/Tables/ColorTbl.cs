/*
 * Maps a colour code and name, sent as XML-serializable fields, onto a color_tbl entity, and
 * matches the stored row by colour code.
 */
using BriviRen.Synchronizer.Serialization.Tables;
using System;
using System.Linq;
using System.Data.Entity;
using System.Xml.Serialization;
using BriviRen.DBEntity;


namespace BriviRen.Synchronizer.SyncTables.Tables
{
    [Serializable]
    public class ColorTbl : EntityTableMapBase<color_tbl>
    {
		public string colorCode;
		public string colorName;

        /// <summary>
        /// Throws NullReferenceException when colorCode is null, because ToString is called on it.
        /// </summary>
        [XmlIgnore]
		public override string KeyID
		{
			get { return colorCode.ToString(); }
		}


        #region Copy column from non-entity object
        /// <summary>
        /// deleteFlag and LastUpdateDate come from the base class and are copied along with the
        /// code and name; the method always returns true.
        /// </summary>
        public override bool CopyTo(color_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.color_code = this.colorCode;
            obj.color_name = this.colorName;
            obj.delete_flag = this.deleteFlag;
            obj.update_date = this.LastUpdateDate;
  
            return true;
        }
        #endregion

        public override IQueryable<color_tbl> GetQuery(DbSet<color_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.color_code == this.colorCode);
        }
    }
}
