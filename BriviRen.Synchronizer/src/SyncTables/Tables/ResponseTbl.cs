/*
 * Maps one survey response (id, text, type and an input flag) onto response_tbl and finds the
 * stored row by id. Objects of this class also appear nested in a question's Responses list.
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
    public class ResponseTbl : EntityTableMapBase<response_tbl>
   {
		public long responseId;
		public string description;
		public int responseType;
		public bool inputFlag;

        [XmlIgnore]
		public override string KeyID
		{
			get { return responseId.ToString(); }
		}

        #region Copy column from non-entity object
        /// <summary>
        /// Copies the id along with the other three fields, writes no date or delete flag, and
        /// always returns true.
        /// </summary>
        public override bool CopyTo(response_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.response_id = this.responseId;
            obj.description = this.description;
            obj.response_type = this.responseType;
            obj.input_flag = this.inputFlag;
            return true;
        }
        #endregion

        /// <summary>
        /// Uses the same id that CopyTo writes into response_id.
        /// </summary>
        public override IQueryable<response_tbl> GetQuery(DbSet<response_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.response_id == this.responseId);
        }
    }
}
