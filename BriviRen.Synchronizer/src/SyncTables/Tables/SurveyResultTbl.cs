/*
 * Carries one survey result with its answer details and maps the header onto a survey_result_tbl
 * row found by result code. CopyTo overwrites every mapped column and returns true. The details
 * travel in the serialized list and are not written here.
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
    public class SurveyResultTbl : EntityTableMapBase<survey_result_tbl>
    {
        public Int64 surveyResultId;

        public String surveyResultCode;

        public String surveyNumber;

        public String customerCode;

        public String customerName;

        public String tel;

        public String email;

        public String storeCode;

        /// <summary>
        /// This text date is parsed in CopyTo; an invalid value keeps the stored created_date.
        /// </summary>
        public String createdDate;

        /// <summary>
        /// Serialized as SurveyResultDetails with SurveyResultDetailTbl entries; the list starts
        /// empty.
        /// </summary>
        [XmlArray("SurveyResultDetails")]
        [XmlArrayItem(typeof(SurveyResultDetailTbl))]
        public ArrayList SurveyResultDetailTbls = new ArrayList();

        [XmlIgnore]
        public override string KeyID
        {
            get => surveyResultId.ToString();
        }

        /// <summary>
        /// surveyResultId is not copied, so the row keeps its own id.
        /// </summary>
        public override bool CopyTo(survey_result_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.survey_result_code = surveyResultCode;
            obj.survey_number = surveyNumber;
            obj.customer_code = customerCode;
            obj.customer_name = customerName;
            obj.tel = tel;
            obj.email = email;

            DateTime? dt = convertDate(createdDate);
            if (isValidDate(dt))
            {
                obj.created_date = (DateTime)dt;
            }

            obj.store_code = storeCode;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }

        public override IQueryable<survey_result_tbl> GetQuery(DbSet<survey_result_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.survey_result_code == surveyResultCode);
        }
    }
}
