/*
 * Runs remote commands that reach this terminal as reminders, and reports the terminal's queue and
 * sync-service state back to the server. CheckNewReminder fetches new reminders, from the local
 * store on Counter clients or from the reminder web service on Office clients, and hands them to
 * ParseCommandForterminal. ParseCommandForterminal reads each reminder's JSON description and
 * passes it to ProcessCommandForReminder, which dispatches to customer or sale-receipt uploads or
 * to named maintenance actions such as forceGetDatabase. After a command succeeds, the reminder's
 * status is saved and queued for upload. Counter clients also report queue counts and sync-service
 * status, and the server is called only when these differ from the values last sent.
 */
namespace MivoLix.Views
{
    using BriviRen.Common;
    using BriviRen.Common.Model;
    using BriviRen.Common.Utils;
    using BriviRen.DBEntity;
    using BriviRen.Framework;
    using BriviRen.Language;
    using BriviRen.Security;
    using BriviRen.Services;
    using BriviRen.Services.LocalService;
    using BriviRen.Services.LocalService.Models;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.Services.ReminderServices;
    using BriviRen.Services.SyncUploadServices;
    using BriviRen.WSProxy.WcfCustomerService;
    using BriviRen.WSProxy.WcfReminderService;
    using BriviRen.WSProxy.WcfSaleService;
    using BriviRen.WSProxy.WcfUserService;
    using MivoLix.Utilities;
    using MivoLix.Views.Common;
    using MivoLix.Views.MainView;
    using Caliburn.Micro;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Newtonsoft.Json;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;

    using DataTable = System.Data.DataTable;
    using Microsoft.Practices.SmartClient;

    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, BriviRen.ServicesInterface.MDITab.IBriviRenShell, IHandle<object>
    {
        /// <summary>
        /// Created in the non-signaled state, so any WaitOne on it blocks until Set is called.
        /// </summary>
        private static readonly ManualResetEvent resetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Counter terminals only. Stops the sync service, copies the two database files and the
        /// logs folder into a temp folder, and zips them. It uploads the zip through the master
        /// data service, then records the returned server path and a success JSON on a new reminder
        /// for staff "admin". Finally it deletes the temp folders and starts the service again.
        /// Each step has its own try/catch, so a failure is logged and the later steps, including
        /// the restart, still run.
        /// </summary>
        private void forceGetDatabase()
        {
            try
            {
                // Other client types leave this method without doing anything.
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                {
                    bool bIsSMTriggerStopOk = false;
                    ServiceController syncService;

                    syncService = SynchronizationModel.getSyncServices();
                    if (syncService.Status == ServiceControllerStatus.Running)
                    {
                        syncService.Stop();
                        // Waits up to 300000 ms, which is 5 minutes, for the service to reach
                        // Stopped.
                        syncService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(300000));

                        if (syncService.Status == ServiceControllerStatus.Stopped)
                        {
                            bIsSMTriggerStopOk = true;
                        }
                        else
                        {
                            bIsSMTriggerStopOk = false;
                        }
                    }
                    else
                    {
                        // A service that is not Running counts as stopped, so the copy goes ahead.
                        // The Start call further down still runs, so the service is started
                        // afterwards even if it was not running before.
                        bIsSMTriggerStopOk = true;
                    }

                    if (bIsSMTriggerStopOk)
                    {

                        String strTempFolderName = FileAndFolderUtils.CreateTempFolder();

                        // When no temp folder name comes back, everything below is skipped,
                        // including the service restart at the end.
                        if (strTempFolderName != null)
                        {
                            try
                            {
                                // The relative file names resolve against the process's current
                                // directory. A failed copy is only logged, and the zip is built
                                // without that file.
                                File.Copy("rms.sdf", strTempFolderName + "/" + "rms.sdf");
                            }
                            catch (Exception ex)
                            {

                                Logger.Write(string.Format("Can not copy rms.sdf : {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                            try
                            {
                                File.Copy("Datastore.sdf", strTempFolderName + "/" + "Datastore.sdf");
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("Can not copy Datastore.sdf : {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }

                            // The archive goes into a sibling folder named after the temp folder
                            // plus "_zip", so it is not written inside the folder being zipped.
                            String outpZipPath = strTempFolderName + "_zip";
                            String zipPath = null;
                            string STORE_CODE = null;
                            try
                            {
                                FileAndFolderUtils.DirectoryCopy("logs", strTempFolderName, true);
                                db_server_tbl objterminalInfo = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                                STORE_CODE = objterminalInfo.store_code;
                                string STORE_NAME = objterminalInfo.store_name;
                                string zipName = STORE_CODE + "_" + BriviRen.Framework.Config.GetInstance.Terminal.ID;
                                // The parts are not zero-padded, so month 1 with day 12 and month
                                // 11 with day 2 both produce "112" in this stamp.
                                String time = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                                zipName = zipName + "_" + time + "_" + "DatabaseAndLog.zip";
                                zipPath = Path.Combine(outpZipPath, zipName);
                                // Zips the whole temp folder, holding the databases and the logs,
                                // to zipPath with a password.
                                FileAndFolderUtils.CreateZipFile(zipPath, "ZIP_PASSWORD_PLACEHOLDER", strTempFolderName);
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("Can not build zip file : {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                            try
                            {
                                var proxyMaster = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

                                if (proxyMaster != null)
                                {
                                    string msgReminder = string.Empty;
                                    BriviRen.WSProxy.WcfMasterDataService.dataFile pLogFile = new BriviRen.WSProxy.WcfMasterDataService.dataFile();
                                    pLogFile.extension = ".zip";
                                    string filename = Path.GetFileNameWithoutExtension(zipPath);
                                    // If the zip was not built, zipPath is null or the file is
                                    // missing. ReadAllBytes then throws, the catch below logs it,
                                    // and no upload happens.
                                    pLogFile.file = File.ReadAllBytes(zipPath);
                                    msgReminder = "Processing " + ReminderCommandValue.ForceGetDatabase + "_" + STORE_CODE + "_" + BriviRen.Framework.Config.GetInstance.Terminal.ID;
                                    // The reminder is created before the upload, with a
                                    // "Processing" message that names the command, store code and
                                    // terminal ID.
                                    reminderVO serverReminder = MivoLix.Utilities.ReminderUtils.CreateNewReminderForStaff("admin", msgReminder, null);
                                    if (serverReminder != null)
                                    {
                                        // The server returns the stored file's path. An empty
                                        // result leaves the reminder without a path or success
                                        // description.
                                        String strLogFilePath = proxyMaster.UploadLogfile(pLogFile, STORE_CODE, BriviRen.Framework.Config.GetInstance.Terminal.ID);
                                        if (!string.IsNullOrEmpty(strLogFilePath))
                                        {
                                            serverReminder.filePath = strLogFilePath;
                                            //build json object for reminder
                                            string responseSuccess = string.Format("{0} from counter {1}-{2} successfully!", ReminderCommandValue.ForceGetDatabase, STORE_CODE, BriviRen.Framework.Config.GetInstance.Terminal.ID);
                                            ReminderCommandObject resultReminderObject = new ReminderCommandObject
                                            {
                                                Command = ReminderCommand.CommandForStaff,
                                                Value = responseSuccess
                                            };
                                            // The description uses the same ReminderCommandObject
                                            // JSON shape that ParseCommandForterminal
                                            // deserializes, here marked as a command for staff.
                                            string responseStringObject = JsonConvert.SerializeObject(resultReminderObject);
                                            serverReminder.description = responseStringObject;
                                            CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().UpdateReminder(serverReminder);

                                        }
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("Can not sent file {0} to server  to server : {1}\n{2}", zipPath, ex.Message, ex.StackTrace), "General");
                            }
                            try
                            {
                                // Both the zip output folder and the temp folder are deleted
                                // recursively, whether or not the upload succeeded.
                                if (Directory.Exists(outpZipPath))
                                {
                                    Directory.Delete(outpZipPath, true);
                                }
                                if (Directory.Exists(strTempFolderName))
                                {
                                    Directory.Delete(strTempFolderName, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("Can not delete folder {0} to server : {1}\n{2}", outpZipPath, ex.Message, ex.StackTrace), "General");
                            }
                            // Waits up to 180000 ms, which is 3 minutes, for Running. If it is
                            // still not running, it tries Start once more and waits up to 60000
                            // ms.
                            syncService.Start();
                            syncService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(180000));
                            if (syncService.Status == ServiceControllerStatus.Running)
                            {
                                Logger.Write(string.Format("Restart service successfully !"), "General");
                            }
                            else
                            {
                                syncService.Start();
                                syncService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(60000));
                                if (syncService.Status != ServiceControllerStatus.Running)
                                {
                                    Logger.Write(string.Format("Can not restart service !"), "General");
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.Write(string.Format("An exception in ForceGetDatabase() : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

        }

        /// <summary>
        /// Handles only commands of type CommandForTerminal. It matches Task against the two push
        /// tasks first; otherwise it matches Value against fixed command texts. It returns true
        /// whenever nothing throws, including for other command types and unknown values, so the
        /// caller marks those reminders as done too. It returns false only when a handler throws.
        /// </summary>
        public bool ProcessCommandForReminder(ReminderCommandObject pCommand)
        {
            bool bSuccess = false;

            try
            {
                if (pCommand.Command == ReminderCommand.CommandForTerminal)
                {
                    // For the push tasks, Value carries the customer code or the receipt number,
                    // not a command name.
                    if (ReminderTask.PUSH_CUSTOMER.CompareTo(pCommand.Task) == 0)
                    {
                        pushCustomer(pCommand.Value);
                    }
                    else if (ReminderTask.PUSH_SALE_RECEIPT.CompareTo(pCommand.Task) == 0)
                    {
                        pushSalesOrder(pCommand.Value);
                    }
                    else
                    {
                        // A string switch compares exactly, so a value that differs in case or
                        // spacing matches no case and does nothing.
                        switch (pCommand.Value)
                        {
                            case "Force Commit Request Queue":
                                ForceCommitRequestQueue();
                                break;
                            case "Force Update Version":
                                ForceUpdateTerminalVersion();
                                break;
                            case "Notify Update Version":
                                NotifyUpdateNewVersion();
                                break;
                            case "Force Get Logfile And Database":
                                forceGetDatabase();
                                break;
                        }
                    }


                }
                bSuccess = true;
            }
            catch (Exception ex)
            {
                // Logs the command object, passes the exception to the "Unhandled Policy" handler
                // and returns false, so the caller leaves the reminder's status unchanged.
                LogUtil.WriteLog("Error of ProcessCommandForReminder " + pCommand, LogCategory.General, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "Unhandled Policy");
            }
            return bSuccess;
        }

        /// <summary>
        /// Looks up the customer in the local store and queues it for upload. An unknown code does
        /// nothing.
        /// </summary>
        private void pushCustomer(string customerCode)
        {
            BriviRen.WSProxy.WcfCustomerService.customerVO customerObj = CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>().GetCustomerByCode(customerCode);
            if (customerObj != null)
            {
                CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>().AddCustomer(customerObj);
            }
        }

        /// <summary>
        /// Loads the receipt header, then attaches its items, transactions, payment, earning
        /// points, gift cards, promotions and rewards. It converts the result to the web-service
        /// form and queues it for upload. A missing receipt, or one with no SaleReceiptId, is
        /// silently skipped.
        /// </summary>
        private void pushSalesOrder(string receiptNumber)
        {
            ISaleLocalService saleSrv = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
            saleReceiptVO srWSVO = null;
            BriviRen.Services.LocalService.Models.SaleReceiptVO srVO = saleSrv.GetSRVOByReceiptNumber(receiptNumber);
            if (srVO != null)
            {
                if (srVO.SaleReceiptId != null)
                {
                    // The items are fetched by the numeric receipt id. Every other part below is
                    // fetched by the receipt number string.
                    SaleReceiptDetailVO[] SalesReceiptDetailVOs = saleSrv.GetSaleItemsByReceiptNo(srVO.SaleReceiptId.Value);
                    srVO.SaleReceiptDetails = SalesReceiptDetailVOs;
                    TransactionVO[] TransactionVOs = saleSrv.GetTransactionListByReceiptNo(receiptNumber);
                    srVO.Transactions = TransactionVOs;
                    PaymentVO PaymentInfo = saleSrv.GetPaymentListByReceiptNo(receiptNumber);
                    srVO.PaymentInfo = PaymentInfo;
                    EarningPointHistoryVO[] EarningPointHistories = saleSrv.GetEarningByReceiptNo(receiptNumber);
                    srVO.EarningPointHistories = EarningPointHistories;
                    VoucherGiftVO[] GiftServiceCards = saleSrv.GetGiftServiceCardsByReceiptNo(receiptNumber);
                    srVO.GiftServiceCards = GiftServiceCards;
                    PromotionAplliedVO[] PromotionApplieds = saleSrv.GetPromoAppliedByReceiptNo(receiptNumber);
                    srVO.PromotionApplieds = PromotionApplieds;
                    List<RewardHistoryVO> RewardHistories = saleSrv.GetRewardByReceiptNo(receiptNumber);
                    srVO.RewardHistories = RewardHistories;
                    srWSVO = saleSrv.ConvertToSRWSVO(srVO);
                    CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>().AddSalesReceipt(srWSVO);
                }
            }
        }

        /// <summary>
        /// Counts the available and dead items in the request queue and reads the sync service
        /// status. It sends them to the server only when any of the three differs from the cached
        /// last-sent values. For example, if 5/0/Running was last sent and 6/0/Running is read now,
        /// one call is made and 6 is cached. The next tick with 6/0/Running sends nothing.
        /// </summary>
        private void commitRequestQueueToServer()
        {
            try
            {
                // With no common services provider there is nothing to report, and the cached
                // values stay as they are.
                if (CALDAVIOCommonServicesProvider.Current == null)
                    return;
                int iAvailabelQueueItemNum = 0;
                int iDeadQueueItemNum = 0;
                GetNumberRequestOfQueue(ref iAvailabelQueueItemNum, ref iDeadQueueItemNum);
                ServiceControllerStatus syncServiceStatus = CheckSyncServiceStatus();
                if (syncServiceStatus != SyncServiceAppStatus || iAvailabelQueueItemNum != NumOfItemInRequestQueue || iDeadQueueItemNum != NUmOfItemInFailedQueue)
                {
                    var masterDataProxy = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
                    // If no proxy is available, the cache is not updated, so the same change is
                    // tried again on the next call.
                    if (masterDataProxy != null)
                    {
                        BriviRen.WSProxy.WcfMasterDataService.terminalNoteVO terminalNote = new BriviRen.WSProxy.WcfMasterDataService.terminalNoteVO();
                        terminalNote.deadQueueItemNum = iDeadQueueItemNum;
                        terminalNote.remainQueueItemNum = iAvailabelQueueItemNum;
                        terminalNote.syncAppStatus = syncServiceStatus.ToString();
                        ((ISSMMasterDataService)masterDataProxy).UpdateTerminalNote(BriviRen.Framework.Config.GetInstance.Terminal.ID, terminalNote);
                        // The cache is updated only after UpdateTerminalNote returns without
                        // throwing. A failed call is therefore retried on the next check.
                        SyncServiceAppStatus = syncServiceStatus;
                        NumOfItemInRequestQueue = iAvailabelQueueItemNum;
                        NUmOfItemInFailedQueue = iDeadQueueItemNum;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in HasNewReminder()::CommitRequestQueueToServer : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Does nothing for a null list. Each reminder's description is deserialized and run
        /// through ProcessCommandForReminder. On success the reminder's status is saved locally on
        /// Counter clients and queued for upload. A reminder whose command fails keeps its status
        /// unchanged.
        /// </summary>
        public void ParseCommandForterminal(List<ReminderVO> listCommandTerminal)
        {
            ReminderCommandObject pJsonObject = null;
            IReminderLocalService reminderLocalSrv = CALDAVIOUnityContainer.Current.GetInstance<IReminderLocalService>();
            ISyncUploadServices syncUploader = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
            try
            {
                if (listCommandTerminal == null)
                {
                    return;
                }
                foreach (ReminderVO reminder in listCommandTerminal)
                {
                    try
                    {
                    // A description that is not valid JSON throws here. The catch is inside the
                    // loop, so the remaining reminders in the list are still processed in this call.
                    pJsonObject = JsonConvert.DeserializeObject<ReminderCommandObject>(reminder.MessageDescription);
                    if (pJsonObject != null)
                    {

                        if (ProcessCommandForReminder(pJsonObject))
                        {
                            // A force-update reminder is marked Processing locally; this is the
                            // status that InitSearchReminderForTerminalWithStatusProcessing_Online
                            // searches for. Every other command is marked Old.
                            if (pJsonObject.Value == ReminderCommandValue.ForceUpdateVersionCommand)
                            {
                                reminder.Status = ReminderStatus.Processing;
                            }
                            else
                            {
                                reminder.Status = ReminderStatus.Old;
                            }

                            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
                            {
                                reminderLocalSrv.UpdateStatusForReminder(reminder);
                            }
                            // The upload always sends Old, even when the local status was just set
                            // to Processing.
                            syncUploader.UpdateReminderStatus(reminder.ReminderNumber, reminder.ReminderGroup, reminder.ReminderGroupValue, ReminderStatus.Old);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        LogUtil.WriteLog(String.Format("An exception in ParseCommandForterminal : {0}", ex.Message), LogCategory.General, TraceEventType.Error);
                    }

                }

            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-reminder try. pJsonObject then holds
                // the last command deserialized, or null if none was.
                LogUtil.WriteLog(String.Format("An exception in ParseCommandForterminal : {0}", pJsonObject), LogCategory.General, TraceEventType.Error);
                ExceptionPolicy.HandleException(ex, "General");
            }
        }

        /// <summary>
        /// Returns at once while m_IsComputerSuspended is set. Otherwise the lock lets only one
        /// thread run a check at a time. Counter clients search the local store and then report
        /// queue status. Office clients count reminders online for this staff member, title or
        /// terminal, and then fetch only the new terminal reminders to parse.
        /// </summary>
        public void CheckNewReminder(object sender, EventArgs e)
        {
            String threadID = Thread.CurrentThread.ManagedThreadId.ToString();
            if (m_IsComputerSuspended)
            {
                return;
            }

            try
            {
                LogUtil.WriteLog("Begin CheckNewReminder with Thread ID = " + threadID, LogCategory.General, TraceEventType.Verbose);

                lock (locker_checkNewReminder)
                {
                    var proxyCommon = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current;
                    var staffAuth = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

                    // Only Counter and Office clients are handled. Any other client type only
                    // writes the begin and end log lines.
                    if (m_ClientType == BriviRen.Framework.ClientType.Counter)
                    {
                        try
                        {
                            ReminderSCO pReminderSCO = new ReminderSCO();
                            // The local search is keyed by the current user's staff code and title
                            // and by this terminal's ID.
                            pReminderSCO.StaffCode = staffAuth.CurrentUser.StaffCode;
                            pReminderSCO.StaffCodeTitle = staffAuth.CurrentUser.Title;
                            pReminderSCO.TerminalCode = BriviRen.Framework.Config.GetInstance.Terminal.ID;
                            IReminderLocalService srvReminder = CALDAVIOUnityContainer.Current.GetInstance<IReminderLocalService>();
                            List<BriviRen.Services.LocalService.Models.ReminderVO> lstReminderVO = new List<BriviRen.Services.LocalService.Models.ReminderVO>();
                            bool hasReminder = true;
                            // The call overwrites the initial true, and lstReminderVO receives the
                            // found reminders.
                            hasReminder = srvReminder.HasNewReminder(pReminderSCO, ref lstReminderVO);
                            // HasNewReminder is assigned only when the value actually changes.
                            if (HasNewReminder != hasReminder)
                            {
                                HasNewReminder = hasReminder;
                            }
                            ParseCommandForterminal(lstReminderVO);
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(string.Format("An exception in HasNewReminder()::ReminderSearch : {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }
                        // This runs outside the search's try, so queue status is still reported
                        // when the reminder search throws.
                        commitRequestQueueToServer();
                    }
                    else if (m_ClientType == BriviRen.Framework.ClientType.Office)
                    {

                        reminderSCO reminderSearchOnlineSCO = new reminderSCO();
                        // The count uses all three reminder groups, so reminders for this staff
                        // member or title also turn HasNewReminder on.
                        InitSearchAllReminderOnline(reminderSearchOnlineSCO);
                        IReminderService ReminderWSService = CALDAVIOUnityContainer.Current.GetInstance<IReminderService>();
                        if (ReminderWSService.CountReminder(reminderSearchOnlineSCO) > 0)
                        {
                            HasNewReminder = true;

                            // This reuses the same criteria object and overwrites its status,
                            // group and group-value filters. Only New reminders for this terminal
                            // are fetched, so staff reminders raise the flag but are never parsed
                            // here.
                            InitSearchReminderWithTerminalCode_Online(reminderSearchOnlineSCO);
                            reminderVO[] listReminderVO = ReminderWSService.SearchReminder(reminderSearchOnlineSCO);
                            if (listReminderVO != null)
                            {
                                List<BriviRen.Services.LocalService.Models.ReminderVO> lstReminderVO = MivoLix.Utilities.ReminderUtils.ConvertReminderOnlineToListReminderLocal(listReminderVO);
                                ParseCommandForterminal(lstReminderVO);
                            }
                        }
                        else
                        {
                            HasNewReminder = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in HasNewReminder() : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            LogUtil.WriteLog("End CheckNewReminder with Thread ID = " + threadID, LogCategory.General, TraceEventType.Verbose);
        }

        /// <summary>
        /// Fills the given criteria object in place: status Processing, group set to terminal,
        /// group value set to this terminal's ID, page 1 and up to MAX_RECORD results. If no
        /// security service instance is found, the object is left unchanged.
        /// </summary>
        public void InitSearchReminderForTerminalWithStatusProcessing_Online(BriviRen.WSProxy.WcfReminderService.reminderSCO ReminderSearchOnlineSCO)
        {
            var staffAuth = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

            if (staffAuth == null)
            {
                return;
            }
            BriviRen.WSProxy.WcfReminderService.searchNumberVO statusSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchNumberVO();
            statusSearchCondition.eq = BriviRen.Framework.ReminderStatus.Processing;
            // The eqSpecified flag must be true, or the eq value is not sent with the request.
            statusSearchCondition.eqSpecified = true;
            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupSearchCondition.@in = new String[] { BriviRen.Framework.ConstantReminder.ReminderGroupTerminal };

            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupValueSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupValueSearchCondition.@in = new String[] { BriviRen.Framework.Config.GetInstance.Terminal.ID };
            ReminderSearchOnlineSCO.currentPage = 1;
            ReminderSearchOnlineSCO.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            ReminderSearchOnlineSCO.status = statusSearchCondition;
            ReminderSearchOnlineSCO.reminderGroup = reminderGroupSearchCondition;
            ReminderSearchOnlineSCO.reminderGroupValue = reminderGroupValueSearchCondition;
        }

        /// <summary>
        /// Same criteria as the Processing search, but with status New. This is the search
        /// CheckNewReminder uses to fetch terminal commands on Office clients.
        /// </summary>
        public void InitSearchReminderWithTerminalCode_Online(BriviRen.WSProxy.WcfReminderService.reminderSCO ReminderSearchOnlineSCO)
        {
            var staffAuth = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            if (staffAuth == null)
            {
                return;
            }

            BriviRen.WSProxy.WcfReminderService.searchNumberVO statusSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchNumberVO();
            statusSearchCondition.eq = BriviRen.Framework.ReminderStatus.New;
            statusSearchCondition.eqSpecified = true;
            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupSearchCondition.@in = new String[] { BriviRen.Framework.ConstantReminder.ReminderGroupTerminal };

            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupValueSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupValueSearchCondition.@in = new String[] { BriviRen.Framework.Config.GetInstance.Terminal.ID };
            ReminderSearchOnlineSCO.currentPage = 1;
            ReminderSearchOnlineSCO.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            ReminderSearchOnlineSCO.status = statusSearchCondition;
            ReminderSearchOnlineSCO.reminderGroup = reminderGroupSearchCondition;
            ReminderSearchOnlineSCO.reminderGroupValue = reminderGroupValueSearchCondition;
        }

        /// <summary>
        /// Fills the criteria for New reminders in three groups: staff, staff title and terminal.
        /// The values are the current user's staff code, the user's title and this terminal's ID,
        /// page 1 and up to MAX_RECORD results.
        /// </summary>
        public void InitSearchAllReminderOnline(BriviRen.WSProxy.WcfReminderService.reminderSCO ReminderSearchOnlineSCO)
        {
            var staffAuth = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            if (staffAuth == null)
            {
                return;
            }

            BriviRen.WSProxy.WcfReminderService.searchNumberVO statusSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchNumberVO();
            statusSearchCondition.eq = BriviRen.Framework.ReminderStatus.New;
            statusSearchCondition.eqSpecified = true;
            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupSearchCondition.@in = new String[] { BriviRen.Framework.ConstantReminder.ReminderGroupStaff,
                BriviRen.Framework.ConstantReminder.ReminderGroupStaffTitle,
                BriviRen.Framework.ConstantReminder.ReminderGroupTerminal};

            BriviRen.WSProxy.WcfReminderService.searchTextVO reminderGroupValueSearchCondition = new BriviRen.WSProxy.WcfReminderService.searchTextVO();
            reminderGroupValueSearchCondition.@in = new String[] { staffAuth.CurrentUser.StaffCode, staffAuth.CurrentUser.Title, BriviRen.Framework.Config.GetInstance.Terminal.ID };
            ReminderSearchOnlineSCO.currentPage = 1;
            ReminderSearchOnlineSCO.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            ReminderSearchOnlineSCO.status = statusSearchCondition;
            ReminderSearchOnlineSCO.reminderGroup = reminderGroupSearchCondition;
            ReminderSearchOnlineSCO.reminderGroupValue = reminderGroupValueSearchCondition;
        }

        /// <summary>
        /// Counts the lines that contain 'Rule "&lt;ruleName&gt;" condition evaluated to True'. For
        /// example, three such lines before the first empty line give 3. An error while opening the
        /// file is logged and returns 0. An error while reading keeps the count made so far.
        /// </summary>
        public decimal ReadFileTrace_Evaluated(string fileName, string ruleName)
        {
            decimal count = 0;
            try
            {
                string strValueTrace = string.Format("Rule \"{0}\" condition evaluated to True", ruleName);
                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                using (StreamReader sr = new StreamReader(fs))
                {
                    try
                    {
                        string line = "";
                        //Continue to read until the end of file or an empty line
                        while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                        {
                            if (line.Contains(strValueTrace))
                                count++;

                        }
                    }
                    catch
                    { }
                    sr.Close();
                    sr.Dispose();
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                count = 0;
                Logger.Write(ex.ToString(), "General");
            }
            return count;
        }

        /// <summary>
        /// Returns the zero-based index of the last line that contains 'Evaluating condition on
        /// rule "&lt;ruleName&gt;"'. For example, matches at indexes 2 and 7 give 7. It returns 0
        /// when nothing matches or an error occurs, which looks the same as a match on the first
        /// line.
        /// </summary>
        public int ReadFileTrace_Evaluating(string fileName, string ruleName)
        {
            int line_number = 0;
            int found_line_number = 0;
            try
            {
                string strValueTrace = string.Format("Evaluating condition on rule \"{0}\"", ruleName);
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using (StreamReader sr = new StreamReader(fs))
                {
                    try
                    {
                        string line = "";
                        //Continue to read until the end of file or an empty line

                        while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                        {
                            if (line.Contains(strValueTrace))
                                found_line_number = line_number;
                            // The counter is incremented after the check, so the first line read
                            // has index 0.
                            line_number++;
                        }
                    }
                    catch
                    {
                    }
                    sr.Close();
                    sr.Dispose();
                }

                fs.Close();
            }

            catch 
            {
            }

            return found_line_number;
        }

        /// <summary>
        /// Multiplies (byte + 1), a factor from 1 to 256, over every byte of a new GUID. It
        /// subtracts the current tick count and returns the result as lowercase hexadecimal text.
        /// </summary>
        public String GenerateIdPromotion()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
                i *= ((int)b + 1);
            return String.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        public void Handle(object message)
        {
            var lbl = message.ToString();
        }

        public MainWindow ViewPage { get; set; }

        /// <summary>
        /// Counter terminals only. Shows a new StartingFormModel, created with false, as a dialog
        /// through the window manager. Other client types do nothing.
        /// </summary>
        internal void RunUpdateDB()
        {
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
            {
                var mdlPrivate = new MivoLix.Views.MainView.StartingFormModel(false);
                 m_wndManager.ShowDialog(mdlPrivate, null);
            }
          }
    }
}
