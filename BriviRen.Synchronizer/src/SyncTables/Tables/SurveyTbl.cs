/*
 * Maps a survey definition onto a survey_tbl row found by survey number and overwrites its
 * columns, the id included.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Xml.Serialization;
    using DBEntity;
    using Serialization.Tables;

    [Serializable]
    public class SurveyTbl : EntityTableMapBase<survey_tbl>
    {
        public Int64 surveyId;

        public String surveyNumber;

        public String description;

        public Nullable<Int32> surveyGroup;

        public Int32 surveyType;
        /// <summary>
        /// Question ids serialize as Int64 entries under QuestionIds; CopyTo does not write them.
        /// </summary>
        [XmlArray("QuestionIds")]
        [XmlArrayItem(typeof(Int64))]
        public ArrayList QuestionIds = new ArrayList();

        [XmlIgnore]
        public override string KeyID
        {
            get => surveyId.ToString();
        }

        public override bool CopyTo(survey_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // Unlike the other mappings here, the incoming id is written into the row, so a
            // matched row takes surveyId as its survey_id.
            obj.survey_id = surveyId;
            obj.survey_number = surveyNumber;
            obj.description = description;
            // A null surveyGroup clears survey_group.
            obj.survey_group = surveyGroup;
            obj.survey_type = surveyType;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;

            return true;
        }

        public override IQueryable<survey_tbl> GetQuery(DbSet<survey_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.survey_number == surveyNumber);
        }
    }
}
