/*
 * Maps one survey answer detail onto its entity row by overwriting the description, the response
 * id and the result id.
 */
namespace BriviRen.Synchronizer.SyncTables.Tables
{
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Xml.Serialization;
    using DBEntity;
    using Serialization.Tables;

    [Serializable]
    public class SurveyResultDetailTbl : EntityTableMapBase<survey_result_detail_tbl>
    {
        public long surveyResultDetailId;

        public String description;

        public long responseId;

        public long surveyResultId;

        [XmlIgnore]
        public override string KeyID
        {
            get => surveyResultDetailId.ToString();
        }

        /// <summary>
        /// Always returns true. The detail's own id, delete_flag and update_date are left as they
        /// are.
        /// </summary>
        public override bool CopyTo(survey_result_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.description = description;
            obj.response_id = responseId;
            obj.survey_result_id = surveyResultId;

            return true;
        }

        /// <summary>
        /// No filter is applied, so every row of the table is returned.
        /// </summary>
        public override IQueryable<survey_result_detail_tbl> GetQuery(DbSet<survey_result_detail_tbl> tables, RmsEntities pEntity)
        {
            return tables.Select(tbl => tbl);
        }
    }
}
