/*
 * Runs download passes from a WCF sync web service into the local database and reports each pass
 * on the first db_server_tbl row. The overrides of SyncServiceBase are the entry points: start and
 * stop write the service status, GetForceSyncFlag and SetStopForceSyncFlag read and clear a user's
 * request for an immediate pass, and OnSyncDataFromServer performs one pass. A pass runs the
 * MASTER module on the calling thread and, only if that step did not return a negative code,
 * starts one worker thread per enabled module in the shared Threads and WaitHandles slots. Each
 * worker goes through SyncThread into OnUpdateModule, or TableUpdate.Upload for UPLOAD, and
 * signals its own AutoResetEvent when finished. OnCheckRunning is handed to every download so it
 * can ask whether the service is still started.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfSyncService;
using BriviRen.Synchronizer.Serialization.Tables;
using TableUpdate = BriviRen.Synchronizer.Serialization.Tables.TableUpdate;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.Synchronizer
{
    /// <summary>
    /// Holds no state of its own beyond the stopwatch; the thread slots, the first-run flag and
    /// isServiceStarted are inherited members that persist across passes.
    /// </summary>
    public class SyncService : SyncServiceBase
    {
        // For time counting
        private Stopwatch m_Stopwatch;

        // Do something while starting Sync Service
        public override void OnSyncStartInstance()
        {
            // A null note changes only syn_status, so the time and result of the last pass stay on
            // screen. Running is also the status written at the end of every successful pass.
            WriteSyncStatus(SyncStatus.Running, null);
        }
        public override void OnSyncStopInstance()
        {
            // NotRunning is written with a null note, so the last pass's date and note survive a
            // service stop.
            WriteSyncStatus(SyncStatus.NotRunning, null);
        }

        /// <summary>
        /// Writes the service's state on the first db_server_tbl row, where the program's
        /// synchronization screen reads it: the status always, and with a note also the time of
        /// the pass that just ended and its result. A failed write is logged and not rethrown, so
        /// it never stops a pass.
        /// </summary>
        private void WriteSyncStatus(SyncStatus status, string note)
        {
            try
            {
                // Each call opens and disposes its own context, so status writes never share
                // tracked entities with a download in progress.
                using (RmsEntities dbEntities = TableUpdate.DBEntities)
                {
                    // With an empty table, FirstOrDefault yields null and nothing is written or
                    // reported as an error.
                    db_server_tbl dbServerTbl = (from o in dbEntities.db_server_tbl
                                                 select o).FirstOrDefault();

                    if (dbServerTbl != null)
                    {
                        dbServerTbl.syn_status = (int)status;
                        if (note != null)
                        {
                            // Local time, not UTC, is stored as the pass time.
                            dbServerTbl.last_syn_date = DateTime.Now;
                            dbServerTbl.note = note;
                        }
                        dbEntities.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("An error occurred in WriteSyncStatus({0}, {1})", status, note), LogCategory.Sync, TraceEventType.Error);
                // The return value of HandleException, which tells whether to rethrow, is ignored
                // here, so the exception always ends in this catch.
                ExceptionPolicy.HandleException(ex, "Sync");
            }
        }

        /// <summary>
        /// Returns true only when the first db_server_tbl row exists and its force_syn_flag is set
        /// after a fresh reload. An empty table or any exception yields false, so a database
        /// failure never starts a forced pass.
        /// </summary>
        public override bool GetForceSyncFlag()
        {
            bool retVal = false;
            try
            {
                // A new context per call means the query itself hits the database, but a tracked
                // entity can still keep stale values, hence the reload below.
                using (RmsEntities dbEntities = TableUpdate.DBEntities)
                {
                    db_server_tbl dbServerTbl = (from o in dbEntities.db_server_tbl
                                                 select o).FirstOrDefault();

                    if (dbServerTbl != null)
                    {
                        // Reload value from DB due to the fact that ADO engine stores local buffer 
                        // And ignors value from DB, when we read again with ADO
                        dbEntities.Entry(dbServerTbl).Reload();

                        retVal = dbServerTbl.force_syn_flag;
                    }

                    // Logged at Verbose so a forced start is traceable without raising an error
                    // entry.
                    if (retVal == true)
                    {
                        LogUtil.WriteLog("User has forced to start synchronization", LogCategory.Sync, TraceEventType.Verbose);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An error occurred from GetForceSyncFlag()", LogCategory.Sync, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Sync");
            }
            // The flag is only read here; clearing it is left to SetStopForceSyncFlag.
            return retVal;
        }

        #region Sync data from server

        /// <summary>
        /// One pass: set Synchronizing, get the web service proxy, run MASTER synchronously, start
        /// background workers for the other enabled modules, log a report, then write Running or
        /// Error with a text note. Example: MASTER returns a negative code, so no worker starts and
        /// the row ends as Error with the mapped note.
        /// </summary>
        public override void OnSyncDataFromServer()
        {
            WSProxy.WcfSyncService.SyncWS wsSync = null;
            // Stays Successed when the MASTER module is disabled in the configuration, so such a
            // pass is always reported as good regardless of what the workers later do.
            SyncErrorCode retValue = SyncErrorCode.Successed; 
            string strResult = null;

            // Logging: Indicate start of function
            LogUtil.WriteLog("BEGIN - Start to download data from server", LogCategory.Sync, TraceEventType.Verbose);
            // Written before the proxy is fetched, so the screen shows Synchronizing even for a
            // pass that fails on its first step.
            WriteSyncStatus(SyncStatus.Synchronizing, null);

            // Get API of WebServices
            try
            {
                // One proxy is shared by MASTER and by every worker started in this pass.
                wsSync = new CALDAVIOBussinessService().GetWsProxy<WSProxy.WcfSyncService.SyncWS>();
            }
            catch (System.Exception ex)
            {
                // On a proxy failure the pass ends here with Error and this note; no module runs
                // and the report below is not written.
                strResult = "Service Error: retreiving proxy in OnSyncDataFromServer()";
                LogUtil.WriteLog(strResult, LogCategory.Sync, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Sync");
                WriteSyncStatus(SyncStatus.Error, strResult);
                // Returning here skips the stopwatch, the threads and the final status write, so
                // the Error status set just above is what remains on the row.
                return;
            }

            // Logging: Indicate Wcf data tranfering
            m_Stopwatch = Stopwatch.StartNew();

            // One LogSyncInfo per module, created fresh each pass. Workers fill theirs in the
            // background; the report below is built without waiting for them, so a module still
            // running shows whatever its object holds at that moment.
            LogSyncInfo logMaster = new LogSyncInfo("MASTER");
            LogSyncInfo logCatalog = new LogSyncInfo("CATALOG");
            LogSyncInfo logInventory = new LogSyncInfo("INVENTORY");
            LogSyncInfo logCustomer = new LogSyncInfo("CUSTOMER");
            LogSyncInfo logUser = new LogSyncInfo("USER");
            LogSyncInfo logPurchase = new LogSyncInfo("PURCHASE");
            LogSyncInfo logPromotion = new LogSyncInfo("PROMOTION");
            LogSyncInfo logSale = new LogSyncInfo("SALE");
            LogSyncInfo logSaleHistory = new LogSyncInfo("SALEHISTORY");
            LogSyncInfo logSurvey = new LogSyncInfo("SURVEY");
            LogSyncInfo logVoucher = new LogSyncInfo("VOUCHER");
            LogSyncInfo logUpload = new LogSyncInfo("UPLOAD");

            try
            {
                // Master Module should be updated firstly, 
                // because of dependency on other modules
                //
                if (ConfigInfo.IsSyncMasterModule && retValue >= 0)
                {
                    // MASTER runs on this thread because its result alone gates every other module
                    // and decides the status written at the end.
                    retValue = OnUpdateModule<MasterUpdate>(wsSync, "MASTER", logMaster);
                }

                // Runs once per service lifetime: MAX_THREAD null slots are added to Threads and
                // WaitHandles so the INDEX_ constants can be used as list positions. Later passes
                // reuse the same slots.
                if (IsFirstlyRun == false) // Execute at first time when service starting
                {
                    // Prepare threads
                    for (int iCount = 0; iCount < SyncConstant.MAX_THREAD; iCount++)
                    {
                        Threads.Add(null);
                        WaitHandles.Add(null);
                    }
                }
                // Set after the slots exist, so a second pass never appends another set of slots.
                IsFirstlyRun = true;

                //
                // Update other modules
                //
                if (retValue >= 0)
                {
                    // Each module below follows the same rule. If a slot is empty, a worker is
                    // started. If it holds a dead thread, that thread is replaced. If it holds a
                    // live thread, nothing is started and that worker keeps its older proxy and
                    // LogSyncInfo.
                    if (ConfigInfo.IsSyncCatalogModule)
                    {
                        Thread t = null;
                        //
                        // We have previous thread created before
                        //
                        if (Threads[SyncConstant.INDEX_CATALOG] != null)
                        {
                            // The cast is needed because the slot list is untyped.
                            t = (Thread)Threads[SyncConstant.INDEX_CATALOG];

                            // A worker from an earlier pass that is still downloading keeps the
                            // slot, so this method never runs two CATALOG workers at once.
                            if (t.IsAlive == false)
                            {
                                // A new unsignalled event per start, stored in the slot before the
                                // thread begins, so the slot's handle always belongs to the worker
                                // now in the Threads slot.
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_CATALOG] = ev;

                                // The type argument travels with the parameters, but SyncThread
                                // chooses the update class from the module name string, so the two
                                // must agree.
                                ThreadParam p = new ThreadParam("CATALOG", logCatalog,
                                                                ev, wsSync, typeof(CatalogUpdate));

                                // A foreground thread by default, so a running worker can keep the
                                // process alive after the service asks to stop until its download
                                // returns.
                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_CATALOG] = t;
                            }
                        }
                        else
                        {
                            // First pass for this module, or the slot was never filled: start
                            // unconditionally.
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_CATALOG] = ev;

                            ThreadParam p = new ThreadParam("CATALOG", logCatalog,
                                                            ev, wsSync, typeof(CatalogUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_CATALOG] = t;
                        }
                    }

                    // Same slot handling as CATALOG; only the index, name, log object and update
                    // type differ.
                    if (ConfigInfo.IsSyncInventoryModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_INVENTORY] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_INVENTORY];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_INVENTORY] = ev;

                                // The name string must match a case in SyncThread exactly, or the
                                // worker does nothing and only signals its event.
                                ThreadParam p = new ThreadParam("INVENTORY", logInventory,
                                                                ev, wsSync, typeof(InventoryUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_INVENTORY] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_INVENTORY] = ev;

                            ThreadParam p = new ThreadParam("INVENTORY", logInventory,
                                                            ev, wsSync, typeof(InventoryUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_INVENTORY] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncCustomerModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_CUSTOMER] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_CUSTOMER];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_CUSTOMER] = ev;

                                ThreadParam p = new ThreadParam("CUSTOMER", logCustomer,
                                                                ev, wsSync, typeof(CustomerUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_CUSTOMER] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_CUSTOMER] = ev;

                            ThreadParam p = new ThreadParam("CUSTOMER", logCustomer,
                                                            ev, wsSync, typeof(CustomerUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_CUSTOMER] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncUserModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_USER] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_USER];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_USER] = ev;

                                ThreadParam p = new ThreadParam("USER", logUser,
                                                                ev, wsSync, typeof(UserUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_USER] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_USER] = ev;

                            ThreadParam p = new ThreadParam("USER", logUser,
                                                            ev, wsSync, typeof(UserUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_USER] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncPurchaseModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_PURCHASE] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_PURCHASE];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_PURCHASE] = ev;

                                ThreadParam p = new ThreadParam("PURCHASE", logPurchase,
                                                                ev, wsSync, typeof(PurchaseUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_PURCHASE] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_PURCHASE] = ev;

                            ThreadParam p = new ThreadParam("PURCHASE", logPurchase,
                                                            ev, wsSync, typeof(PurchaseUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_PURCHASE] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncPromotionModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_PROMOTION] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_PROMOTION];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_PROMOTION] = ev;

                                ThreadParam p = new ThreadParam("PROMOTION", logPromotion,
                                                                ev, wsSync, typeof(PromotionUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_PROMOTION] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_PROMOTION] = ev;

                            ThreadParam p = new ThreadParam("PROMOTION", logPromotion,
                                                            ev, wsSync, typeof(PromotionUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_PROMOTION] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncSaleModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_SALE] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_SALE];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_SALE] = ev;

                                ThreadParam p = new ThreadParam("SALE", logSale,
                                                                ev, wsSync, typeof(SaleUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_SALE] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_SALE] = ev;

                            ThreadParam p = new ThreadParam("SALE", logSale,
                                                            ev, wsSync, typeof(SaleUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_SALE] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncSaleHistoryModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_SALEHISTORY] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_SALEHISTORY];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_SALEHISTORY] = ev;

                                // The name is SALEHISTORY with no separator; SyncThread matches
                                // this exact spelling.
                                ThreadParam p = new ThreadParam("SALEHISTORY", logSaleHistory,
                                                                ev, wsSync, typeof(SaleHistoryUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_SALEHISTORY] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_SALEHISTORY] = ev;

                            ThreadParam p = new ThreadParam("SALEHISTORY", logSaleHistory,
                                                            ev, wsSync, typeof(SaleHistoryUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_SALEHISTORY] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncSurveyModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_SURVEY] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_SURVEY];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_SURVEY] = ev;

                                ThreadParam p = new ThreadParam("SURVEY", logSurvey,
                                                                ev, wsSync, typeof(SurveyUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_SURVEY] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_SURVEY] = ev;

                            ThreadParam p = new ThreadParam("SURVEY", logSurvey,
                                                            ev, wsSync, typeof(SurveyUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_SURVEY] = t;
                        }
                    }

                    // Same slot handling as the modules above.
                    if (ConfigInfo.IsSyncVoucherModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_VOUCHER] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_VOUCHER];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_VOUCHER] = ev;

                                ThreadParam p = new ThreadParam("VOUCHER", logVoucher,
                                                                ev, wsSync, typeof(VoucherUpdate));

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_VOUCHER] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_VOUCHER] = ev;

                            ThreadParam p = new ThreadParam("VOUCHER", logVoucher,
                                                            ev, wsSync, typeof(VoucherUpdate));

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_VOUCHER] = t;
                        }
                    }
                    // Upload is gated by its own configuration flag and still only runs after a
                    // non-negative MASTER step.
                    if (ConfigInfo.IsUploadModule)
                    {
                        Thread t = null;
                        if (Threads[SyncConstant.INDEX_UPLOAD] != null)
                        {
                            t = (Thread)Threads[SyncConstant.INDEX_UPLOAD];

                            if (t.IsAlive == false)
                            {
                                AutoResetEvent ev = new AutoResetEvent(false);
                                WaitHandles[SyncConstant.INDEX_UPLOAD] = ev;

                                // No update type is passed: for UPLOAD, SyncThread falls through
                                // its switch and calls TableUpdate.Upload instead.
                                ThreadParam p = new ThreadParam("UPLOAD", logUpload,
                                                                ev, wsSync, null);

                                t = new Thread(new ParameterizedThreadStart(SyncThread));
                                t.Start(p);
                                Threads[SyncConstant.INDEX_UPLOAD] = t;
                            }
                        }
                        else
                        {
                            AutoResetEvent ev = new AutoResetEvent(false);
                            WaitHandles[SyncConstant.INDEX_UPLOAD] = ev;

                            ThreadParam p = new ThreadParam("UPLOAD", logUpload,
                                                            ev, wsSync, null);

                            t = new Thread(new ParameterizedThreadStart(SyncThread));
                            t.Start(p);
                            Threads[SyncConstant.INDEX_UPLOAD] = t;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure while starting workers is logged and handled, and the pass still goes
                // on to the report and the final status write, which depend only on retValue.
                LogUtil.WriteLog(strResult, LogCategory.Sync, TraceEventType.Error);

                ExceptionPolicy.HandleException(ex, "Sync");
            }

            #region Logging: Finish data tranfering
            // Measures only the MASTER step and thread start-up, not the workers. Example: MASTER
            // takes 12 s while the workers run for minutes; the logged duration is about 12 s.
            m_Stopwatch.Stop();
            LogUtil.WriteLog(string.Format("Synchronizing duration [{0}]", m_Stopwatch.Elapsed.TotalSeconds), LogCategory.Sync, TraceEventType.Verbose);

            // Modules are concatenated in this fixed order; disabled modules still contribute
            // whatever GetReport returns for an untouched LogSyncInfo.
            string msg = "Sync result report:\r\n" + logMaster.GetReport()
                + logCatalog.GetReport()
                + logInventory.GetReport()
                + logCustomer.GetReport()
                + logUser.GetReport()
                + logPurchase.GetReport()
                + logPromotion.GetReport()
                + logSale.GetReport()
                + logSurvey.GetReport()
                + logSaleHistory.GetReport()
                + logVoucher.GetReport();

            // Logged at Verbose, so it appears only when the Sync category logs that level.
            LogUtil.WriteLog(msg, LogCategory.Sync, TraceEventType.Verbose);

            // Convert error code to string

            switch (retValue)
            {
                // Only retValue from the master step reaches this switch. The resulting text is
                // written below as the note of the pass.
                case SyncErrorCode.Successed:
                    strResult = "Successed";
                    break;
                case SyncErrorCode.Failed:
                case SyncErrorCode.SvcErrParsingResult:
                    strResult = "Failed";
                    break;
                case SyncErrorCode.SvcErrAppShutdown:
                    strResult = "Synchronizing Terminated";
                    break;
                case SyncErrorCode.DBErrQueryDownloadInfo:
                case SyncErrorCode.DBErrSaveToDatabase:
                    strResult = "Database Error";
                    break;
                case SyncErrorCode.WSErrInvokeCheckDownload:
                case SyncErrorCode.WSErrInvokeDownloadData:
                    strResult = "WebService Error";
                    break;
                default:
                    break;
            }
            #endregion

            // The pass is over for the screen: idle after a good master step, in error otherwise.
            // Codes the switch does not name leave the note empty.
            WriteSyncStatus(retValue >= 0 ? SyncStatus.Running : SyncStatus.Error, strResult ?? string.Empty);

            LogUtil.WriteLog("END - Stop to download data from server", LogCategory.Sync, TraceEventType.Verbose);
        }

        // Use this function to check whether to continue or break the sync service
        //
        public bool OnCheckRunning()
        {
            // Reads the inherited isServiceStarted, which can change while downloads are running.
            // It is passed as a callback, so each download can ask whether to go on and stop early
            // once the service is stopping.
            if (isServiceStarted == false)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Runs one module's download through TableUpdate.DoSyncDownload, with T selecting the
        /// table update class. It logs BEGIN and END and returns the code unchanged. Only the
        /// MASTER call uses the result; SyncThread discards it, so a failed worker module never
        /// changes the pass status.
        /// </summary>
        public SyncErrorCode OnUpdateModule<T>(WSProxy.WcfSyncService.SyncWS wsSync, string strModuleName, LogSyncInfo logSyncReport) where T : class, ITableUpdate
        {
            string line = string.Format("BEGIN - Start downloading data from server for '{0}' module", strModuleName);
            LogUtil.WriteLog(line, LogCategory.Sync, TraceEventType.Verbose);

            // OnCheckRunning is handed over as a delegate, so a download in progress can see a
            // service stop.
            SyncErrorCode retValue = TableUpdate.DoSyncDownload<T>(wsSync, strModuleName, logSyncReport, OnCheckRunning);
            // Negative codes are treated as errors throughout this class; zero and positive codes
            // count as success.
            if (retValue < 0)
            {
                string line2 = string.Format("END - An error occused with code '{0}', stop downloading data from server for '{1}' module", retValue.ToString(), strModuleName);
                LogUtil.WriteLog(line2, LogCategory.Sync, TraceEventType.Verbose);
                return retValue;
            }

            string line3 = string.Format("END - Service stopping, stop downloading data from server for '{0}' module", strModuleName);
            LogUtil.WriteLog(line3, LogCategory.Sync, TraceEventType.Verbose);
            return retValue;
        }

        #endregion

        /// <summary>
        /// Thread body for every worker started by OnSyncDataFromServer. It always ends by
        /// signalling the worker's event, including after an exception. If the argument is not a
        /// ThreadParam, nothing runs and no event is signalled.
        /// </summary>
        private void SyncThread(Object p_Param)
        {
            // To be executed on another thread
            // Do not return anything in this thread

            ThreadParam param = p_Param as ThreadParam;

            try
            {
                if (param != null)
                {
                    // The module name, not the type carried in ThreadParam, picks the update
                    // class; an unknown name runs nothing.
                    switch (param.SyncModuleName)
                    {
                        case "CATALOG":
                            OnUpdateModule<CatalogUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "INVENTORY":
                            OnUpdateModule<InventoryUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "CUSTOMER":
                            OnUpdateModule<CustomerUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "USER":
                            OnUpdateModule<UserUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "PURCHASE":
                            OnUpdateModule<PurchaseUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "PROMOTION":
                            OnUpdateModule<PromotionUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "SALE":
                            OnUpdateModule<SaleUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "SURVEY":
                            OnUpdateModule<SurveyUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "SALEHISTORY":
                            OnUpdateModule<SaleHistoryUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        case "VOUCHER":
                            OnUpdateModule<VoucherUpdate>(param.wsSync, param.SyncModuleName, param.LogInfo);
                            break;

                        default:
                            break;
                    }

                    // UPLOAD reaches this check after falling through to the default case above.
                    if (param.SyncModuleName == "UPLOAD")
                    {
                        TableUpdate.Upload();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Caught here so an exception cannot end the worker thread before its event is
                // signalled below.
                LogUtil.WriteLog("An error occured in SyncThread()", LogCategory.Sync, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Sync");
            }

            // We should "Set" signal even in failure cases
            // Because we have to indicate that it is finished
            //
            if (param != null)
            {
                // Set outside the try, so the signal follows both normal completion and a handled
                // exception.
                param.Event.Set(); 
            }
        }

        /// <summary>
        /// Set force to syn flag to 0
        /// </summary>
        public override bool SetStopForceSyncFlag()
        {
            // Clears the force flag on the first row that has it set, so the next GetForceSyncFlag
            // reads false. When no row has the flag, nothing is written. Failures are logged and
            // handled without rethrowing.
            bool retVal = false;
            try
            {
                using (RmsEntities dbEntities = TableUpdate.DBEntities)
                {
                    // Filtering on the flag avoids a write when no forced pass was requested.
                    db_server_tbl dbServerTbl = (from o in dbEntities.db_server_tbl
                                                 where (o.force_syn_flag) == true
                                                 select o).FirstOrDefault();

                    if (dbServerTbl != null)
                    {
                        dbServerTbl.force_syn_flag = false;

                        // Saves only this one field change on the tracked row.
                        dbEntities.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                 LogUtil.WriteLog("An error occured in SetStopForceSyncFlag()", LogCategory.Sync, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Sync");
            }
            return retVal;
        }
    }
}
