/*
 * Applies a downloaded survey package to the database. DoUpdateToDatabase writes customer calling,
 * question, survey and survey result rows through UpdateTable, in that order, all on one
 * RmsEntities context inside one new transaction. Each later table is written only while every
 * earlier step has returned 0. The question, survey and survey result steps hand UpdateTable one
 * of the three OnUpdate methods. When told the parent row already existed, each of these deletes
 * that parent's child rows with raw SQL and then re-inserts the children from the mapped object,
 * so child rows are replaced, not merged.
 */
using System;
using BriviRen.Synchronizer.Serialization;
using System.Xml.Serialization;
using BriviRen.Framework;
using BriviRen.Security;
using System.Transactions;
using BriviRen.DBEntity;
using BriviRen.Synchronizer.SyncTables.Tables;
using System.Collections.Generic;

using BriviRen.Framework.Utils;
using System.Data.Entity;
using System.IO; using BriviRen.WSProxy.WcfSyncService;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// The XML root element is "Sync" with no namespace, so a package whose root is named
    /// differently will not deserialize into this class.
    /// </summary>
    [XmlRoot("Sync",Namespace = "", IsNullable = false)]
    public class SurveyUpdate : TableUpdate<SurveyUpdateTables>, ITableUpdate
    {
        #region Trigger method When Updating a record

        /// <summary>
        /// Rebuilds a question's responses. Each ResponseTbl whose CopyTo returns true is added and
        /// saved right away; if one of three CopyTo calls returns false, the question ends with two
        /// response rows.
        /// </summary>
        public void OnUpdateQuestionRecord(question_tbl dbObj,QuestionTbl mapObj, LogSyncInfo logSyncReport,bool bUpdateExiting,RmsEntities p_Entity)
        {
            string sql;
            response_tbl tblResponse = new response_tbl();
            if (bUpdateExiting)
            {
                // ExecuteSqlCommand fills {0} from the argument that follows, so the id travels as
                // a SQL parameter rather than as text in the statement.
                sql = "DELETE FROM response_tbl WHERE question_id = {0};";

                p_Entity.Database.ExecuteSqlCommand(sql, dbObj.question_id);
                p_Entity.SaveChanges();
            }
            
            
            foreach (ResponseTbl obj in mapObj.Responses)
            {
                tblResponse = new response_tbl();
                if (obj.CopyTo(tblResponse, p_Entity))
                {
                    
                    // This is set after CopyTo, so the row always links to dbObj's question
                    // whatever CopyTo wrote into question_id.
                    tblResponse.question_id = dbObj.question_id;
                    p_Entity.response_tbl.Add(tblResponse);
                    p_Entity.SaveChanges();
                }
            }
        }
        
        /// <summary>
        /// Replaces a survey's question links. After the optional delete, one (survey_id,
        /// question_id) row is inserted per QuestionIds entry; an empty list leaves an updated
        /// survey with no links.
        /// </summary>
        public void OnUpdateSurveyRecord(survey_tbl dbObj,
            SurveyTbl mapObj, LogSyncInfo logSyncReport,bool bUpdateExiting,RmsEntities p_Entity)
        {
            survey_question_tbl staffSurveyQuestion = new survey_question_tbl();
            string sql;
            
            if (bUpdateExiting)
            {
                sql = "DELETE FROM survey_question_tbl WHERE survey_id = {0};";

                p_Entity.Database.ExecuteSqlCommand(sql, dbObj.survey_id);
                p_Entity.SaveChanges();
            }


            for (var i = 0; i < mapObj.QuestionIds.Count; i++)
            {
                sql = "insert into survey_question_tbl (survey_id, question_id) ";
                sql += " values({0}, {1});";

                // The insert takes the survey id from mapObj.surveyId, while the delete above uses
                // dbObj.survey_id.
                p_Entity.Database.ExecuteSqlCommand(sql, mapObj.surveyId, mapObj.QuestionIds[i]);
                p_Entity.SaveChanges();
            }

        }
        /// <summary>
        /// Rebuilds a survey result's detail rows by the same delete-then-add pattern as the
        /// question responses, with each detail row saved as soon as its CopyTo succeeds.
        /// </summary>
        public void OnUpdateSurveyResultRecord(survey_result_tbl dbObj, SurveyResultTbl mapObj, LogSyncInfo logSyncReport, bool bUpdateExiting, RmsEntities p_Entity)
        {
            string sql;            
            
            survey_result_detail_tbl tblSurveyResultDetail = new survey_result_detail_tbl();

            if (bUpdateExiting)
            {
                sql = "DELETE FROM survey_result_detail_tbl WHERE survey_result_id = {0};";

                p_Entity.Database.ExecuteSqlCommand(sql, dbObj.survey_result_id);
                p_Entity.SaveChanges();
            }

            foreach (SurveyResultDetailTbl obj in mapObj.SurveyResultDetailTbls)
            {
                tblSurveyResultDetail = new survey_result_detail_tbl();
                if (obj.CopyTo(tblSurveyResultDetail, p_Entity))
                {
                    // Set after CopyTo, so every detail row hangs off dbObj's survey_result_id.
                    tblSurveyResultDetail.survey_result_id = dbObj.survey_result_id;
                    p_Entity.survey_result_detail_tbl.Add(tblSurveyResultDetail);
                    p_Entity.SaveChanges();
                }
            }
        }
        #endregion

        #region ITableUpdate Members

        /// <summary>
        /// Returns 0 when every table with rows was written, otherwise the first nonzero
        /// UpdateTable result; tables with no rows are skipped.
        /// </summary>
        public int DoUpdateToDatabase(ref lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            int iResult = 0;
            LogUtil.WriteLog("BEGIN - Enter committing data of 'SURVEY' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // The context from DBEntities is disposed when this block ends, after the transaction
            // scope has closed.
            using (RmsEntities p_Entity = DBEntities)
            {
                // RequiresNew starts a fresh transaction even if one is already ambient. Work
                // still running after twenty minutes makes the transaction abort.
                using (var transactionscope = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(20)))
                {
                    // iResult is still 0 here, so this first check always passes. Questions are
                    // written before surveys, whose links in survey_question_tbl hold question
                    // ids.
                    if (iResult == 0)
                    {
                        if (tables.CustomerCallingTbls.Count > 0)
                        {
                           iResult = UpdateTable<customer_calling_tbl, CustomerCallingTbl>(tables.CustomerCallingTbls, p_Entity.customer_calling_tbl, "customer_calling_tbl", null, null, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    } 
                    
                    if (iResult == 0)
                    {
                        if (tables.QuestionTbls.Count > 0)
                        {
                           iResult = UpdateTable<question_tbl, QuestionTbl>(tables.QuestionTbls, p_Entity.question_tbl, "question_tbl", null, OnUpdateQuestionRecord, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    }
                    if (iResult == 0)
                    {
                        if (tables.SurveyTbls.Count > 0)
                        {
                           iResult = UpdateTable<survey_tbl, SurveyTbl>(tables.SurveyTbls, p_Entity.survey_tbl, "survey_tbl", null, OnUpdateSurveyRecord, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    }

                    if (iResult == 0)
                    {
                        if (tables.SurveyResultTbls.Count > 0)
                        {
                            iResult = UpdateTable<survey_result_tbl, SurveyResultTbl>(tables.SurveyResultTbls, p_Entity.survey_result_tbl, "survey_result_tbl", null, OnUpdateSurveyResultRecord, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    }
                    // This runs whenever no exception escapes, whatever iResult holds, so rows
                    // saved by the steps that did run are committed.
                    transactionscope.Complete();
                }
            }
            LogUtil.WriteLog("END - Leave committing data of 'SURVEY' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return iResult;
        }

        /// <summary>
        /// This module has nothing to do once the package has been applied.
        /// </summary>
        public void FinalizePackage(lastDownload infLastUpdate)
        {
        }


        #endregion
    }

   
    
}
