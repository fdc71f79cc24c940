/*
 * Downloads table data from a sync web service into the local database, and posts queued uploads
 * back to the server. DoSyncDownload reads each table's resume point (last date and id) from
 * synchronization_tbl through QueryDownloadInfo. It asks the service which tables have records,
 * then pages each table: download, deserialize into T, commit through T.DoUpdateToDatabase, and
 * store the new resume point. UpdateTable and CommitToDB commit a list of mapping objects row by
 * row. Each mapping object finds its row with GetQuery and fills it with CopyTo. Every database
 * step gets a fresh context from DBEntities, built on a connection that is cached per managed
 * thread.
 */
using BriviRen.Framework;
using BriviRen.DBEntity;
using System.Diagnostics;
using System.Data.Entity;
using System.IO;
using BriviRen.WSProxy.WcfSyncService;
using System;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Reflection;
using BriviRen.Synchronizer;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.Caching;
using System.Data.Entity.Core.EntityClient;
using System.Transactions;
using EntityState = System.Data.Entity.EntityState;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    public class TableUpdate
    {
        private static readonly Object syncLock = new Object();
        /// <summary>
        /// Minutes a cached connection stays in conCache. The expiry is absolute from when the
        /// connection was added, so after 60 minutes the next read on that thread builds a new
        /// connection.
        /// </summary>
        public static int CACHE_EXPIRE_TIME = 60; // 60 phút
        /// <summary>
        /// Set to MemoryCache.Default on the first DBEntities read. It maps a thread id string to
        /// that thread's EntityConnection.
        /// </summary>
        public static ObjectCache conCache = null;

        /// <summary>
        /// Returns a new RmsEntities on every read, wrapping the calling thread's cached
        /// connection. The first read on a thread, or a read after expiry, builds the connection
        /// with Config.GenerateConnectionInfo and caches it. A later read reopens the cached
        /// connection if it is Closed. Any exception goes to the "Data Access Policy" handler and
        /// null is returned. Callers that then touch the context get a NullReferenceException,
        /// which their own catch blocks handle.
        /// </summary>
        public static RmsEntities DBEntities
        {
            get
            {
                if (conCache == null)
                    conCache = MemoryCache.Default;

                // Keying by managed thread id keeps threads from sharing a connection. A reused
                // pool thread gets back the connection cached under its id.
                int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

                EntityConnection p_Con = conCache.Get(threadId.ToString()) as EntityConnection;

                RmsEntities p_Db = null;

                try
                {
                    if (p_Con == null)
                    {
                        CacheItemPolicy policy = new CacheItemPolicy();
                        policy.Priority = CacheItemPriority.Default;
                        policy.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(CACHE_EXPIRE_TIME);

                        p_Con = Config.GenerateConnectionInfo(Config.GetInstance.Terminal);
                        conCache.Add(threadId.ToString(), p_Con, policy);
                    }
                    else
                    {
                        // Only the Closed state triggers Open. Other states, such as Broken, are
                        // passed to the context unchanged.
                        if (p_Con.State == ConnectionState.Closed)
                            p_Con.Open();
                    }

                    p_Db = new RmsEntities(p_Con);
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }

                return p_Db;
            }
        }

        /// <summary>
        /// Builds a new XmlSerializer for T on each call, so the XML root must match T's mapping.
        /// Parse errors propagate to the caller, and every caller here catches them.
        /// </summary>
        public static T DeserializeObject<T>(string strXMLData) where T : class
        {
            StringReader sr = new StringReader(strXMLData);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            object deserialized = serializer.Deserialize(sr);

            return (deserialized == null) ? null : (T)deserialized;
        }

        /// <summary>
        /// Gives null for no value, otherwise year-month-day and 24-hour time to the second.
        /// UpdateTable writes the same pattern, and DoSyncDownload parses it back with ParseExact,
        /// so all three must stay in step.
        /// </summary>
        public static string FormatDateTime(DateTime? dt)
        {
            if (!dt.HasValue)
                return null;

            return dt.HasValue ? dt.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
        }

        /// <summary>
        /// Removes every underscore, for example "sales_order_tbl" becomes "salesordertbl".
        /// DoSyncDownload and UpdateSyncInfo find synchronization_tbl rows by comparing table_name,
        /// with underscores removed, against this form.
        /// </summary>
        public static string FormatTableName(string tblName)
        {
            if (tblName == null)
                return tblName;

            return tblName.Replace("_", string.Empty);
        }

        /// <summary>
        /// Writes to download_&lt;module&gt;_&lt;table&gt;.xml beside the executing assembly. For
        /// example, module "Survey" with table "_status" gives download_Survey__status.xml. A
        /// bAppend value of true adds to an existing file, and false overwrites it.
        /// </summary>
        public static void SaveXMLContentToFile(string strXMLData, string strModuleName, string strTableName, bool bAppend)
        {
            string fileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            fileName += "\\download_" + strModuleName + "_" + strTableName + ".xml";

            StreamWriter writer = new StreamWriter(fileName, bAppend, Encoding.UTF8);
            writer.Write(strXMLData);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Polled by DoSyncDownload before and between steps; returning false makes it stop.
        /// </summary>
        public delegate bool OnCheckRunning();

        /// <summary>
        /// Reads the module's synchronization_tbl rows with download_flag set, ordered by priority,
        /// and turns each into a lastDownload with a formatted date, the id and the underscore-free
        /// table name. Store and DB codes come from the configuration. If no row matches, the array
        /// is empty. Any database failure, including a null context from DBEntities, is logged and
        /// returns null, which DoSyncDownload reports as DBErrQueryDownloadInfo.
        /// </summary>
        public static checkDownloadCriteria QueryDownloadInfo(string strModuleName)
        {
            LogUtil.WriteLog(string.Format("BEGIN - Enter querying download info for '{0}' module", strModuleName), LogCategory.Sync, TraceEventType.Information);

            List<BriviRen.WSProxy.WcfSyncService.lastDownload> lastDownloads = new List<lastDownload>();

            try
            {
                using (RmsEntities p_Entity = DBEntities)
                {
                    IOrderedQueryable<synchronization_tbl> syncs = p_Entity.synchronization_tbl.Where(tbl => tbl.module == strModuleName && tbl.download_flag == true).OrderBy(tbl => tbl.priority);
                    string last_download_info = string.Empty;
                    foreach (synchronization_tbl last_sync in syncs)
                    {
                        if (last_sync.download_flag != false)
                        {
                            lastDownload tblInfo = new lastDownload();
                            tblInfo.lastDownloadDate = TableUpdate.FormatDateTime(last_sync.last_down_date);
                            tblInfo.lastDownloadId = last_sync.last_down_id;
                            tblInfo.tableName = TableUpdate.FormatTableName(last_sync.table_name);

                            lastDownloads.Add(tblInfo);

                            // Gathers one line per table so the whole module's resume points are
                            // logged in a single entry.
                            last_download_info += string.Format("\tTable: '{0}',\tDate: '{1}',\tID: '{2}'\r\n", tblInfo.tableName, tblInfo.lastDownloadDate, tblInfo.lastDownloadId);
                        }
                    }

                    if (!string.IsNullOrEmpty(last_download_info))
                        LogUtil.WriteLog(string.Format("Last download info of '{0}' module:\r\n{1}", strModuleName, last_download_info), LogCategory.Sync, TraceEventType.Error);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("An error occurred when trying to query download information from database [{0}]", ex.Message), LogCategory.Sync, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                return null;
            }

            checkDownloadCriteria searchCriteria = new checkDownloadCriteria();
            searchCriteria.storeCode = Synchronizer.ConfigInfo.StoreCode;
            searchCriteria.dbCode = Synchronizer.ConfigInfo.DBCode;
            searchCriteria.lastDownload = lastDownloads.ToArray();

            LogUtil.WriteLog(string.Format("END - Leave querying download info for '{0}' module", strModuleName), LogCategory.Sync, TraceEventType.Information);

            return searchCriteria;
        }

        /// <summary>
        /// Called by CommitToDB when GetQuery finds no row, before the new entity is created and
        /// saved.
        /// </summary>
        public delegate void OnAddNewRecord<TMapObj>(TMapObj mapObj, LogSyncInfo logSyncReport, RmsEntities p_Entity);

        /// <summary>
        /// Called by UpdateTable after each item commits, with the saved entity and whether it
        /// already existed.
        /// </summary>
        public delegate void OnCommitRecord<TEntity, TMapObj>(TEntity dbObj, TMapObj mapObj, LogSyncInfo logSyncReport, bool bUpdateExiting, RmsEntities p_Entity);

        /// <summary>
        /// Commits each mapping object in listItems, in order, through CommitToDB, which saves each
        /// row on its own. It returns the number of items committed, 0 for an empty list, or -1
        /// when a commit returns null or any step throws. Rows saved before a failure stay saved.
        /// After at least one successful item, infLastUpdate takes the last item's LastUpdateDate
        /// and KeyID, and this becomes the next page's resume point.
        /// </summary>
        public int UpdateTable<TEntity, TMapObj>(ArrayList listItems,
                                                    DbSet<TEntity> tables,
                                                    string strTableName,
                                                    OnAddNewRecord<TMapObj> pfnAddNewRecord,
                                                    OnCommitRecord<TEntity, TMapObj> pfnCommitRecord,
                                                    ref lastDownload infLastUpdate,
                                                    LogSyncInfo logSyncReport,
                                                    RmsEntities p_Entity)
            where TEntity : class, new()
            where TMapObj : EntityTableMapBase<TEntity>
        {
            int nRecordsProgress = 0;
            LogUtil.WriteLog(string.Format("BEGIN - Enter committing data of table '{0}' to database", strTableName), LogCategory.Sync, TraceEventType.Information);
            try
            {
                if (listItems.Count > 0)
                {
                    // The counters are kept as the code stands: nTotal counts inserted rows, nNew
                    // counts rows that already existed, and nModified counts items with deleteFlag
                    // set. They go to AddModifiedRecords in that order.
                    ulong nTotal = 0;
                    ulong nNew = 0;
                    ulong nModified = 0;

                    TMapObj lastItem = default(TMapObj);
                    try
                    {
                        // Each ArrayList element is cast to TMapObj. An element of another type
                        // throws InvalidCastException, which the catch below turns into -1.
                        foreach (TMapObj tableItem in listItems)
                        {
                            bool bUpdateExisting;
                            TEntity record = CommitToDB<TEntity, TMapObj>(tableItem, tables, pfnAddNewRecord, logSyncReport, out bUpdateExisting, p_Entity);
                            // CommitToDB returns null only when it caught an exception. Stopping
                            // here keeps later items from committing after a failed one. The value
                            // -1 also stops the resume point from moving.
                            if (record == null)
                            {
                                nRecordsProgress = -1;
                                break;
                            }

                            if (!tableItem.deleteFlag)
                            {
                                if (bUpdateExisting)
                                    ++nNew;
                                else
                                    ++nTotal;
                            }
                            else
                                ++nModified;

                            if (pfnCommitRecord != null)
                                pfnCommitRecord(record, tableItem, logSyncReport, bUpdateExisting, p_Entity);

                            lastItem = tableItem;
                            ++nRecordsProgress;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtil.WriteLog(string.Format("An error when updating data of '{0}' table to database [{1}]", strTableName, ex.InnerException != null ? ex.InnerException.Message : ex.Message), LogCategory.Sync, TraceEventType.Error);
                        ExceptionPolicy.HandleException(ex, "Sync");

                        // Reloads tracked synchronization_tbl entries, except Added ones, from the
                        // database, which discards their in-memory edits in this shared context
                        // after a failure.
                        foreach (var entry in p_Entity.ChangeTracker.Entries<synchronization_tbl>().Where(e => e.State != EntityState.Added).ToList())
                            entry.Reload();
                        nRecordsProgress = -1;
                    }

                    // The counts are reported even when the loop ended in failure, so partial work
                    // shows in the report.
                    if (nTotal + nNew + nModified > 0)
                        logSyncReport.GetEntry(strTableName).AddModifiedRecords(nTotal, nNew, nModified);

                    // Needs both a last item and positive progress. For example, three committed
                    // items give 3, and the resume point comes from the third. A failure leaves -1
                    // and the resume point untouched.
                    if (lastItem != null && nRecordsProgress > 0)
                    {
                        try
                        {
                            if (infLastUpdate != null)
                            {
                                infLastUpdate.lastDownloadDate = lastItem.LastUpdateDate.ToString("yyyy-MM-dd HH:mm:ss");
                                infLastUpdate.lastDownloadId = lastItem.KeyID;
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionPolicy.HandleException(ex, "Sync");

                            foreach (var entry in p_Entity.ChangeTracker.Entries<synchronization_tbl>().Where(e => e.State != EntityState.Added).ToList())
                                entry.Reload();
                            nRecordsProgress = -1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Sync");

                // The outer failure path reloads the committed entity type rather than
                // synchronization_tbl.
                foreach (var entry in p_Entity.ChangeTracker.Entries<TEntity>().Where(e => e.State != EntityState.Added).ToList())
                    entry.Reload();
                nRecordsProgress = -1;
            }

            LogUtil.WriteLog(string.Format("END - Leave committing data of table '{0}' to database", strTableName), LogCategory.Sync, TraceEventType.Information);
            return nRecordsProgress;
        }

        /// <summary>
        /// Looks up the item's row with GetQuery. If no row is found, it calls pfnAddNewRecord and
        /// creates a new TEntity; otherwise it takes the first match. CopyTo receives isNew as
        /// !bUpdateExisting. Only when CopyTo returns true is a new entity added and SaveChanges
        /// called. SaveChanges also saves anything else pending in p_Entity, such as changes made
        /// by the delegate. When CopyTo returns false, the unsaved record is still returned and
        /// counted as committed. Exceptions go to the "Sync" handler and yield null.
        /// </summary>
        public TEntity CommitToDB<TEntity, TMapObj>(TMapObj item, DbSet<TEntity> tables, OnAddNewRecord<TMapObj> pfnAddNewRecord, LogSyncInfo logSyncReport, out bool bUpdateExisting,
        RmsEntities p_Entity)
        where TEntity : class, new()
        where TMapObj : EntityTableMapBase<TEntity>
        {
            TEntity record = default(TEntity);
            bUpdateExisting = false;
            try
            {
                IQueryable<TEntity> query = item.GetQuery(tables, p_Entity);

                // Count and First run as separate queries. When several rows match, only the first
                // is updated.
                if (query.Count() <= 0)
                {
                    if (pfnAddNewRecord != null)
                        pfnAddNewRecord(item, logSyncReport, p_Entity);

                    bUpdateExisting = false;

                    record = new TEntity();
                }
                else
                {
                    bUpdateExisting = true;
                    record = query.First<TEntity>();
                }

                if (item.CopyTo(record, p_Entity, !bUpdateExisting))
                {
                    if (!bUpdateExisting)
                        tables.Add(record);

                    p_Entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Sync");

                record = default(TEntity);
            }

            return record;
        }

        /// <summary>
        /// Marks each row Deleted and saves them one at a time, so a failure midway leaves earlier
        /// deletions committed and lets the exception propagate. The number of deletions is
        /// reported as the third AddModifiedRecords count. An empty query returns early and adds no
        /// report entry.
        /// </summary>
        public static void DeleteRecords<T>(IQueryable<T> listItems, string strTableName, LogSyncInfo logSyncReport,
                                            RmsEntities p_Entity)
        {
            if (listItems.Count() <= 0)
                return;

            ulong nDeleted = 0;
            foreach (T item in listItems)
            {
                p_Entity.Entry(item).State = EntityState.Deleted;

                p_Entity.SaveChanges();

                ++nDeleted;
            }

            logSyncReport.GetEntry(strTableName).AddModifiedRecords(0, 0, nDeleted);
        }

        /// <summary>
        /// Runs one module's download. It builds resume criteria from the database and asks the
        /// service which tables have records. For each table in priority order, it fetches pages
        /// until the reported count is used up, commits each page and stores the new resume point.
        /// Status is written to synchronization_tbl as Started, Faild or Success. It returns 0 when
        /// finished, when stopped before the table loop, or when the service returned no file. An
        /// error returns a specific SyncErrorCode, and a stop that leaves records pending returns
        /// SvcErrAppShutdown.
        /// </summary>
        public static SyncErrorCode DoSyncDownload<T>(SyncWS wsSync,
                                                        string strModuleName,
                                                        LogSyncInfo logSyncReport,
                                                        OnCheckRunning pfnIsRunning)
            where T : class, ITableUpdate
        {
            checkDownloads search_condition = new checkDownloads();

            checkDownloadsResponse infAvailableDownload;
            T searchResult = null;
            try
            {
                search_condition.searchCriteria = QueryDownloadInfo(strModuleName);
                if (search_condition.searchCriteria == null)
                {
                    LogUtil.WriteLog("An error occurred when retreiving download status from database", LogCategory.Sync, TraceEventType.Information);
                    return SyncErrorCode.DBErrQueryDownloadInfo;
                }

                // No flagged table for the module is treated like a query failure and returns the
                // same code.
                if (search_condition.searchCriteria.lastDownload.Count() <= 0)
                {
                    LogUtil.WriteLog(string.Format("There is no downloadable info for '{0}' module", strModuleName), LogCategory.Sync, TraceEventType.Information);
                    return SyncErrorCode.DBErrQueryDownloadInfo;
                }

                #region Check to get downloadable tables

                infAvailableDownload = wsSync.checkDownloads(search_condition);

                #endregion
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Sync");

                return SyncErrorCode.WSErrInvokeCheckDownload;
            }


            // infAvailableDownload is always assigned here, because its catch returns.
            if (pfnIsRunning() && infAvailableDownload.arg1 != null)
            {
                #region Deserialize response info

                AvailableDownloadRecords tblAvailableInfo = null;
                try
                {
                    string strContent = Encoding.UTF8.GetString(infAvailableDownload.arg1.file);
                    // Saves the raw availability reply as download_<module>__status.xml,
                    // overwriting the previous one.
                    if (Synchronizer.ConfigInfo.IsLogDownloadResult)
                        SaveXMLContentToFile(strContent, strModuleName, "_status", false);
                    tblAvailableInfo = DeserializeObject<AvailableDownloadRecords>(strContent);
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Sync");
                    return SyncErrorCode.SvcErrParsingResult;
                }

                #endregion

                #region Download data from service

                if (pfnIsRunning() && tblAvailableInfo != null)
                {
                    // One request object is reused for every table and page; only its lastDownload
                    // fields change.
                    downloadData infDownloadData = new downloadData();
                    infDownloadData.arg1 = new dataFile();
                    infDownloadData.searchCriteria = new getDownloadCriteria();
                    infDownloadData.searchCriteria.storeCode = Synchronizer.ConfigInfo.StoreCode;
                    infDownloadData.searchCriteria.dbCode = Synchronizer.ConfigInfo.DBCode;
                    infDownloadData.searchCriteria.lastDownload = new BriviRen.WSProxy.WcfSyncService.lastDownload();

                    foreach (lastDownload downloadInfo in search_condition.searchCriteria.lastDownload)
                    {
                        if (!pfnIsRunning())
                            return SyncErrorCode.SvcErrAppShutdown;

                        // A table with no records reported skips the page loop but still gets
                        // Success below.
                        int nRecordsCount = tblAvailableInfo.GetNumberOfRecord(downloadInfo.tableName);

                        bool bSaveToFile = false;
                        bool bNewFlag = false;
                        lastDownload l_lastInfo = downloadInfo;

                        if (nRecordsCount > 0)
                        {
                            // A null date means the table has no stored resume point. newFlag then
                            // stays true for every page of this table.
                            if (l_lastInfo.lastDownloadDate == null)
                                bNewFlag = true;

                            //Update dowload_status của synchronization_tbl trạng thái đang chạy = 2
                            UpdateSyncInfo(l_lastInfo.tableName, (int)DowloadStatus.Started);
                            infDownloadData.searchCriteria.lastDownload.tableName = l_lastInfo.tableName;
                            // Stops when the reported count, less what was committed, is no longer
                            // positive. For example, 250 reported with pages of 100, 100 and 50
                            // leaves 150, 50, then 0, and the loop ends.
                            while (pfnIsRunning() && nRecordsCount > 0)
                            {
                                infDownloadData.searchCriteria.lastDownload.lastDownloadDate = l_lastInfo.lastDownloadDate;
                                infDownloadData.searchCriteria.lastDownload.lastDownloadId = l_lastInfo.lastDownloadId;
                                infDownloadData.searchCriteria.lastDownload.newFlag = bNewFlag;

                                downloadDataResponse infDownload;
                                try
                                {
                                    infDownload = wsSync.downloadData(infDownloadData);
                                }
                                catch (Exception ex)
                                {
                                    // Reports status "1" for this table to the service. The local
                                    // status stays Started, because UpdateSyncInfo is not called
                                    // on this path.
                                    updateDownloadStatus stsSync = new updateDownloadStatus();
                                    stsSync.tableName = infDownloadData.searchCriteria.lastDownload.tableName;
                                    stsSync.dbCode = infDownloadData.searchCriteria.dbCode;
                                    stsSync.status = "1"; // trạng thái lỗi
                                    wsSync.updateDownloadStatus(stsSync);

                                    ExceptionPolicy.HandleException(ex, "Sync");
                                    return SyncErrorCode.WSErrInvokeDownloadData;
                                }

                                #region Deserialize response info

                                try
                                {
                                    string strContent = System.Text.Encoding.UTF8.GetString(infDownload.arg1.file);

                                    // The first page overwrites the table's file and later pages
                                    // append to it, so the file holds all pages of this run.
                                    if (Synchronizer.ConfigInfo.IsLogDownloadResult)
                                        SaveXMLContentToFile(strContent, strModuleName, downloadInfo.tableName, bSaveToFile);
                                    bSaveToFile = true;

                                    searchResult = DeserializeObject<T>(strContent);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPolicy.HandleException(ex, "Sync");

                                    UpdateSyncInfo(l_lastInfo.tableName, (int)DowloadStatus.Faild);
                                    return SyncErrorCode.SvcErrParsingResult;
                                }

                                #endregion

                                #region Commit to database
                                try
                                {
                                    // l_lastInfo is passed by ref, and the check below compares it
                                    // with what was sent to see whether this page moved the resume
                                    // point.
                                    int nRecordsCommitted = searchResult.DoUpdateToDatabase(ref l_lastInfo, logSyncReport);

                                    // Ends the table when nothing was committed, or when both date
                                    // and id match the request, since another request would send
                                    // the same criteria. A negative result marks the table Faild
                                    // and returns DBErrSaveToDatabase. Zero or no movement only
                                    // breaks, and the table is then marked Success.
                                    if (nRecordsCommitted <= 0 ||
                                        (string.Compare(infDownloadData.searchCriteria.lastDownload.lastDownloadId, l_lastInfo.lastDownloadId) == 0 &&
                                        string.Compare(infDownloadData.searchCriteria.lastDownload.lastDownloadDate, l_lastInfo.lastDownloadDate) == 0))
                                    {
                                        LogUtil.WriteLog(string.Format("An error occurred when committing data to table [{0}]", downloadInfo.tableName), LogCategory.Sync, TraceEventType.Information);
                                        if (nRecordsCommitted < 0)
                                        {
                                            UpdateSyncInfo(l_lastInfo.tableName, (int)DowloadStatus.Faild);
                                            return SyncErrorCode.DBErrSaveToDatabase;
                                        }
                                        break;
                                    }

                                    // Stores the new resume point in its own RequiresNew
                                    // transaction, matching table_name with underscores removed.
                                    // If no row matches or download_flag is false, nothing is
                                    // saved and the uncompleted scope rolls back. ParseExact
                                    // throws for a date outside the yyyy-MM-dd HH:mm:ss form, and
                                    // the catch below marks the table Faild.
                                    using (RmsEntities p_Entity = DBEntities)
                                    {
                                        using (var tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(10)))
                                        {
                                            synchronization_tbl model = p_Entity.synchronization_tbl.Where(o => o.table_name.Replace("_", "").Equals(l_lastInfo.tableName)).FirstOrDefault();
                                            if (model != null)
                                            {
                                                if (model.download_flag != false)
                                                {
                                                    model.last_down_date = DateTime.ParseExact(l_lastInfo.lastDownloadDate, "yyyy-MM-dd HH:mm:ss", null);
                                                    model.last_down_id = l_lastInfo.lastDownloadId;
                                                    p_Entity.SaveChanges();
                                                    tranScope.Complete();
                                                }

                                            }
                                        }
                                    }

                                    nRecordsCount -= nRecordsCommitted;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPolicy.HandleException(ex, "Sync");
                                    UpdateSyncInfo(l_lastInfo.tableName, (int)DowloadStatus.Faild);
                                    return SyncErrorCode.DBErrSaveToDatabase;
                                }

                                #endregion

                            }

                            // Runs after the page loop, including after a break, with the object
                            // from the last page that was deserialized.
                            if (searchResult != null)
                                searchResult.FinalizePackage(l_lastInfo);

                            LogUtil.WriteLog(string.Format("END - Stop synchronizing data from server for '{0}' table. Last update info:\tdate: '{1}'\tId: '{2}'", l_lastInfo.tableName, l_lastInfo.lastDownloadDate, l_lastInfo.lastDownloadId), LogCategory.Sync, TraceEventType.Information);
                        }

                        // A shutdown with records left returns without marking Success, so the
                        // table's status stays Started.
                        if (nRecordsCount > 0 && !pfnIsRunning())
                            return SyncErrorCode.SvcErrAppShutdown;

                        //Update dowload_status của synchronization_tbl trạng thái thành công = 0
                        UpdateSyncInfo(l_lastInfo.tableName, (int)DowloadStatus.Success);

                    }
                }

                #endregion
            }

            return 0;
        }

        /// <summary>
        /// Sets dowload_status for the table whose underscore-free name matches. The {0} and {1}
        /// placeholders are passed to ExecuteSqlCommand as parameters. Rows already at that status
        /// are not touched. The command runs at once, and SaveChanges has no tracked changes of its
        /// own. Errors are logged and swallowed, so a status write never stops the download.
        /// </summary>
        private static void UpdateSyncInfo(string tableName, int status)
        {
            try
            {
                using (RmsEntities p_Entity = DBEntities)
                {

                    using (var tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(10)))
                    {
                        string strSQL = @"UPDATE synchronization_tbl set dowload_status = {0} ";
                        strSQL += " WHERE replace(table_name, '_', '') = {1} AND dowload_status <> {0};";
                        p_Entity.Database.ExecuteSqlCommand(strSQL, status, tableName);

                        p_Entity.SaveChanges();
                        tranScope.Complete();
                    }
                }
            }
            catch (Exception e) {
                LogUtil.WriteLog(string.Format("Error when update config {0}'", e), LogCategory.Sync, TraceEventType.Error);
            }
        }

        /// <summary>
        /// Posts every pending upload, oldest first, then deletes only the ones that were sent.
        /// Failed uploads stay queued with their error, which the program's request viewer and
        /// the terminal's report to the server count as failed, and are retried on the next call.
        /// </summary>
        public static void Upload()
        {
            List<sync_upload_tbl> record = null;
            using (RmsEntities p_Entity = DBEntities)
            {
                // The queue is read into memory and the context is disposed before any post, so no
                // context stays open during network calls. Rows with delete_flag set are never
                // sent.
                record = p_Entity.sync_upload_tbl.Where(x => x.delete_flag == false).OrderBy(y => y.created_date).ToList();
            }
            if (record != null && record.Count() > 0)
            {
                List<long> success_data = new List<long>();
                Dictionary<long, string> failed_data = new Dictionary<long, string>();
                // Each row is posted on its own, so one failure does not stop the rest.
                for (int i = 0; i < record.Count(); i++)
                {
                    try
                    {
                        // Posts the row's stored request_data using its url and the terminal's
                        // ServerURL. Any exception counts as a failure for that row.
                        BriviRen.Services.ServiceBase.SendRequestPOST<object, object>(Config.GetInstance.Terminal.ServerURL, record[i].url, null, null, record[i].request_data, true, true);
                        success_data.Add(record[i].sync_upload_id);
                    }
                    catch (Exception ex)
                    {
                        LogUtil.WriteLog(string.Format("Upload module = {0}, data = {1} has error {2}", record[i].module, record[i].request_data, ex.ToString()), LogCategory.Sync, TraceEventType.Error);
                        // Only the exception message is kept for the row; the full exception text
                        // goes to the log.
                        failed_data[record[i].sync_upload_id] = ex.Message;
                    }
                }

                if (success_data.Count() > 0 || failed_data.Count() > 0)
                {
                    using (RmsEntities p_Entity = DBEntities)
                    {
                        // Rows are fetched again by id in a new context. Sent rows are removed and
                        // failed rows get their message and update time, all in one SaveChanges.
                        var record_delete = p_Entity.sync_upload_tbl.Where(x => success_data.Contains(x.sync_upload_id)).ToList();
                        p_Entity.sync_upload_tbl.RemoveRange(record_delete);
                        List<long> failed_ids = failed_data.Keys.ToList();
                        foreach (var record_failed in p_Entity.sync_upload_tbl.Where(x => failed_ids.Contains(x.sync_upload_id)).ToList())
                        {
                            record_failed.error_message = failed_data[record_failed.sync_upload_id];
                            record_failed.update_date = DateTime.Now;
                        }
                        p_Entity.SaveChanges();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the downloaded rows as one T, serialized under the dataList element and created empty
    /// at construction.
    /// </summary>
    public class TableUpdate<T> : TableUpdate
       where T : class, new()
    {
        [XmlElement("dataList")]
        public T tables = new T();
    }

    /// <summary>
    /// Maps a downloaded operation to operation_tbl. The row is found by operation_name, so a name
    /// not yet in the table inserts a new row. CopyTo always returns true. A null description keeps
    /// the stored one. update_date and delete_flag come from the base fields, so a deletion is
    /// stored as a flag rather than removing the row.
    /// </summary>
    [Serializable()]
    public class OperationTbl : EntityTableMapBase<operation_tbl>
    {
        public long operationId;
        public string operationName;
        public string description;

        /// <summary>
        /// Kept out of the XML and built from operationId. UpdateTable stores it as the resume id.
        /// </summary>
        [XmlIgnore()]
        public override string KeyID
        {
            get { return operationId.ToString(); }
        }


        public override bool CopyTo(operation_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.operation_name = operationName;
            if (description != null)
                obj.description = description;

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }

        public override IQueryable<operation_tbl> GetQuery(DbSet<operation_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.operation_name == operationName);
        }
    }

    /// <summary>
    /// Maps a downloaded role to role_tbl, found by role_name. CopyTo always returns true and keeps
    /// the stored description or note when the incoming one is null. update_date and delete_flag
    /// come from the base fields.
    /// </summary>
    [Serializable()]
    public class RoleTbl : EntityTableMapBase<role_tbl>
    {
        public long roleId;
        public string roleName;
        public string description;
        public string note;

        /// <summary>
        /// Reads an operationNameList element whose children are &lt;string&gt; elements holding
        /// operation names.
        /// </summary>
        [XmlArray("operationNameList")]
        [XmlArrayItem("string", typeof(string))]
        public ArrayList OperationNames = new ArrayList();

        [XmlIgnore()]
        public override string KeyID
        {
            get { return roleId.ToString(); }
        }

        public override bool CopyTo(role_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.role_name = roleName;
            if (description != null)
                obj.description = description;

            if (note != null)
                obj.note = note;

            obj.update_date = this.LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
            return true;
        }

        public override IQueryable<role_tbl> GetQuery(DbSet<role_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where(tbl => tbl.role_name == roleName);
        }
    }

}
