/*
 * Maps a survey question onto question_tbl and carries its responses alongside it in the
 * serialized form. CopyTo writes only the question's own columns and does not touch the Responses
 * list. GetQuery finds the stored question by its id.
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
    public class QuestionTbl : EntityTableMapBase<question_tbl>
   {
		public long questionId;
		public string description;
		public string questionGroup;
		public string imagePath;

        /// <summary>
        /// Serialized as a Responses element holding ResponseTbl elements; naming the item type
        /// lets XmlSerializer handle the untyped ArrayList. The list starts empty rather than null.
        /// </summary>
        [XmlArray("Responses"), XmlArrayItem("ResponseTbl", typeof(ResponseTbl))]
        public System.Collections.ArrayList Responses = new System.Collections.ArrayList();

        [XmlIgnore]
		public override string KeyID
		{
			get { return questionId.ToString(); }
		}


        #region Copy column from non-entity object
        public override bool CopyTo(question_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.question_id = this.questionId;
            obj.description = this.description;
            obj.question_group = this.questionGroup;
            obj.image_path = this.imagePath;
            obj.update_date = this.LastUpdateDate;
            return true;
        }
        #endregion

        /// <summary>
        /// Uses questionId, the same value CopyTo writes into question_id.
        /// </summary>
        public override IQueryable<question_tbl> GetQuery(DbSet<question_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.question_id == this.questionId);
        }
    }
}
