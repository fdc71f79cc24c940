/*
 * Shows one stock transfer in a tab and lets the user confirm it, approve or reject it as a
 * transfer request, reject it with a note, reopen it for editing, print it, or export a
 * discrepancy workbook. Initialize runs from the constructor and from both ReloadView overloads.
 * It sets permission flags and builds the header from the passed transfer, then queues a job that
 * fetches the server copy into the shared _transfer and ItemsList. Each action handler first
 * writes ItemsList back into _transfer.transferItemList and then calls a service. After a
 * successful confirm, a sent/received quantity mismatch starts the workbook export on a background
 * thread.
 */
using System;
using System.Linq;
using DevExpress.Xpf.Grid;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.InventoryServices;
using System.ComponentModel.Composition;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix;
using Caliburn.Micro;
using System.Windows;
using DevExpress.Data;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Views.Common;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using SpreadsheetGear;
using NPOI.SS.Formula.Functions;
using BriviRen.WSProxy.WcfUserService;
using approvalVO = BriviRen.WSProxy.WcfUserService.approvalVO;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cell = DevExpress.Spreadsheet.Cell;
using HorizontalAlignment = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment;
using VerticalAlignment = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment;
using BriviRen.UserControls.SelectApprovalFlow;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Tab screen that usually closes itself through Close (TryClose) once an action has finished.
    /// </summary>
    public class ConfirmStockTransferViewModel : MDITabViewBase<ISSMInventoryService>
    {
        /// <summary>
        /// Signature for ConfirmTransferEvent: the sender is this view model and the second
        /// argument is the transfer that was just confirmed.
        /// </summary>
        public delegate void ConfirmDelegate(Object sender, transferVO transfer);

        /// <summary>
        /// Raised only after confirmTransfer returns true in DoConfirm or DoConfirmTransferRequest.
        /// It fires before the discrepancy check and the success message, and having no subscriber
        /// is allowed.
        /// </summary>
        public event ConfirmDelegate ConfirmTransferEvent;

        /// <summary>
        /// Grid rows. The collection is replaced on each successful load and copied back into
        /// _transfer.transferItemList before every service call.
        /// </summary>
        private BindableCollection<transferItemVO> _itemsList;
        /// <summary>
        /// Backing field for IsConfirm; IsReadOnly is its inverse.
        /// </summary>
        private bool _isConfirm;
        private bool _isConfirmationAllowed;
        private bool _isApprovalAllowed;
        private bool _isRejectAllowed;
        /// <summary>
        /// Server copy of the transfer stored by the load job. It stays null until that job
        /// succeeds, which keeps CanDoConfirm false, and the action handlers read it directly.
        /// </summary>
        private transferVO _transfer;
        /// <summary>
        /// Created on the first Initialize and kept for later ReloadView calls, so every load
        /// queues its jobs on the same dispatcher.
        /// </summary>
        private CALDAVIODispatcher _mJobDispatcher;

        /// <summary>
        /// Set from the V_Trans_Stock_His permission on every Initialize.
        /// </summary>
        public bool CanViewList { get; set; }
        /// <summary>
        /// Set from the App_Trans_Request permission on every Initialize.
        /// </summary>
        public bool CanAprroved { get; set; }
        /// <summary>
        /// Copied from the Initialize argument; it selects which form of the header is built.
        /// </summary>
        public bool IsTransferRequest { get; set; }

        /// <summary>
        /// Passing isConfirm as true makes the grid editable and makes the load fail unless the
        /// server copy is still unconfirmed.
        /// </summary>
        public ConfirmStockTransferViewModel(transferVO pTransfer, bool isConfirm = false, bool isTransferRequest = false)
        {
            LogUtil.WriteLog("BEGIN ConfirmStockTransferViewModel(transferVO pTransfer, bool isConfirm = false, bool isTransferRequest = false)", LogCategory.General, TraceEventType.Information);
            Initialize(pTransfer, isConfirm, isTransferRequest);
            LogUtil.WriteLog("END ConfirmStockTransferViewModel(transferVO pTransfer, bool isConfirm = false, bool isTransferRequest = false)", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Flags and the header are set synchronously from pTransfer, while _transfer and ItemsList
        /// come from the server later in job1. The header therefore shows the passed values even if
        /// the server copy differs.
        /// </summary>
        protected void Initialize(transferVO pTransfer, bool isConfirm = false, bool isTransferRequest = false)
        {
            this.DisplayName = LanguageResource.ConfirmTransferStock;
            IsConfirm = isConfirm;
            IsTransferRequest = isTransferRequest;
            this.NotifyOfPropertyChange(() => IsTransferRequest);
            // IsReadOnly has no setter and the IsConfirm setter only announces IsConfirm, so the
            // derived property must be announced here.
            this.NotifyOfPropertyChange(() => IsReadOnly);
            CheckORPermission(new string[] { MivoLix.ListOperationName_New.V_Trans_Stock, MivoLix.ListOperationName_New.CF_Trans_Stock });
            CanViewList = HavePermission(MivoLix.ListOperationName_New.V_Trans_Stock_His);
            this.NotifyOfPropertyChange(() => CanViewList);
            CanAprroved = HavePermission(MivoLix.ListOperationName_New.App_Trans_Request);
            this.NotifyOfPropertyChange(() => CanAprroved);

            // On a reload the existing dispatcher is reused instead of being created again.
            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }

            // With a null transfer nothing is loaded and only a log entry is written; the
            // permission flags above have still been refreshed.
            if (pTransfer != null)
            {
                // The busy indicator stays visible until job2 runs, which is queued after the
                // fetch job.
                IsBusy = System.Windows.Visibility.Visible;
                // Step 1 - Get item info via feature
                JobWithoutParam job1 = new JobWithoutParam(delegate
                {
                    transferVO _transferItem = null;
                    try
                    {
                        CurrentTaskStatus = LanguageResource.LoadingItemsList;
                        // Fetches by id only, so every other field comes fresh from the server
                        // rather than from pTransfer.
                        _transferItem = this.dataService.getTransfer(pTransfer.transferId);

                        // A missing transfer or a null item list only shows a message. _transfer
                        // and ItemsList keep whatever an earlier load stored.
                        if (_transferItem != null && _transferItem.transferItemList != null)
                        {

                            if (isConfirm == true)
                            {
                                // In confirm mode the server copy must still have
                                // TRANSFER_CONFIRM_NONE. Otherwise the screen shows the
                                // record-changed error and closes without loading anything.
                                if (_transferItem.confirmedStatus != Constants.TRANSFER_CONFIRM_NONE)
                                {
                                    DialogHelper.ShowErrorMessage(
                                        LanguageResource.GetLanguage("DialogMsgRecordWasChanged"));
                                    this.Close(); // Close current screen
                                    return;
                                }
                            }

                            // _transfer must be set before InitStateOfControlBtns, which reads
                            // _transfer.status and _transfer.nextApproval.
                            _transfer = _transferItem;
                            RefreshConfirmStatus(_transferItem);
                            InitStateOfControlBtns();
                            // The server array is wrapped in a new collection, so the grid edits
                            // these item objects directly.
                            ItemsList =
                                new BindableCollection<transferItemVO>(_transferItem.transferItemList);
                            // CanDoConfirm is derived from _transfer and has no setter, so its
                            // change is announced by hand.
                            this.NotifyOfPropertyChange(() => CanDoConfirm);
                        }
                        else
                        {
                            DialogHelper.ShowInformationMessage(LanguageResource.ErrorNotFoundItemFromServer);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Load failures go through the "Logistic" exception policy and show the
                        // inner exception's message when there is one, otherwise the outer
                        // message.
                        ExceptionPolicy.HandleException(ex, "Logistic");
                        DialogHelper.ShowErrorMessage(
                            ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                    }
                });
                _mJobDispatcher.AddJob(job1);

                //Step 2 - Change status of PleaseWait form box
                JobWithoutParam job2 = new JobWithoutParam(delegate
                {
                    // Hides the busy indicator; this job is added after the fetch job.
                    IsBusy = System.Windows.Visibility.Collapsed;
                });
                _mJobDispatcher.AddJob(job2);

                // The requesting staff is rebuilt from the code and name carried on the transfer.
                staffVO request_staff = new staffVO { staffCode = pTransfer.requestStaffCode, firstName = pTransfer.requestStaffName };
                // Both header forms format createDate as dd/MM/yyyy and read the normal and reject
                // notes only when note is non-null. Only the request form adds an approver staff
                // built from approverCode and approverName; the other passes null for it.
                if (isTransferRequest)
                {
                    staffVO approval_staff = new staffVO { staffCode = pTransfer.approverCode, firstName = pTransfer.approverName };
                    TransferHeader = new InventoryTransferHeader(pTransfer.srcInventory, false, pTransfer.desInventory, false,
                    pTransfer.transferNumber, request_staff, false, string.Format("{0:dd/MM/yyyy}", pTransfer.createDate), false, approval_staff, false, true,
                    pTransfer.note == null ? null : pTransfer.note.normalNote, true, pTransfer.status, pTransfer.statusName, pTransfer.nextApproval, pTransfer.rejectedApproval, pTransfer.note == null ? null : pTransfer.note.rejectNote);
                }
                else
                {
                    TransferHeader = new InventoryTransferHeader(pTransfer.srcInventory, false, pTransfer.desInventory, false,
                    pTransfer.transferNumber, request_staff, false, string.Format("{0:dd/MM/yyyy}", pTransfer.createDate), false, null, false, false,
                    pTransfer.note == null ? null : pTransfer.note.normalNote, false, pTransfer.status, pTransfer.statusName, pTransfer.nextApproval, pTransfer.rejectedApproval, pTransfer.note == null ? null : pTransfer.note.rejectNote);
                }
            }
            else
            {
                // A null argument is only logged here; no dialog is shown.
                LogUtil.WriteLog("ConfirmStockTransferViewModel(): Initialize failed. The paramerter p_transfer (type: transferVO) is NULL.", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            }
        }
        /// <summary>
        /// Sets the approve and reject buttons, but only when the approval-flow config flag is on.
        /// For example, a WAITING transfer whose nextApproval.approverCode is "S01", viewed by a
        /// user whose staff code is "S01 ", compares equal after the trim and enables both buttons.
        /// Statuses not matched below, such as NEW, leave both flags at their previous values.
        /// </summary>
        private void InitStateOfControlBtns()
        {
            if (GetApprovalFlowFlag())
            {
                // A completed transfer returns early, so the flags keep whatever value they
                // already had.
                if (_transfer.status == Constants.TRANSFER_STATUS_COMPLETED) return;
                // Only the current user's staff code is trimmed; approverCode is compared as
                // stored.
                if (_transfer.status == Constants.TRANSFER_STATUS_WAITING
                    && _transfer.nextApproval != null && _transfer.nextApproval.approverCode == securityService.CurrentUser.StaffCode.Trim())
                {
                    IsRejectAllowed = true;
                    IsApprovalAllowed = true;
                }
                else if (_transfer.status == Constants.TRANSFER_STATUS_REJECTED)
                {
                    IsRejectAllowed = false;
                    IsApprovalAllowed = false;
                }
                else if (_transfer.status == 3)
                {
                    IsRejectAllowed = false;
                    IsApprovalAllowed = false;
                }
            }
        }

        /// <summary>
        /// Confirmation is allowed only for TRANSFER_TYPE_TRANSFER_STOCK transfers that are still
        /// unconfirmed and in one of the listed statuses. For example, status APPROVED with
        /// confirmedStatus NONE gives true; the same transfer with any other confirmedStatus gives
        /// false. Any other transfer type always gives false.
        /// </summary>
        private void RefreshConfirmStatus(transferVO l_transfer)
        {
            if (l_transfer.transferType == Constants.TRANSFER_TYPE_TRANSFER_STOCK)
            {
                if ((l_transfer.status == Constants.TRANSFER_STATUS_NEW || l_transfer.status == Constants.TRANSFER_STATUS_REJECTED || l_transfer.status == 1 || l_transfer.status == Constants.TRANSFER_STATUS_APPROVED) &&
                 (l_transfer.confirmedStatus == Constants.TRANSFER_CONFIRM_NONE))
                {
                    IsConfirmationAllowed = true;
                }
                else
                {
                    IsConfirmationAllowed = false;
                }
            }
            else
            {
                IsConfirmationAllowed = false;
            }
        }

        /// <summary>
        /// Chosen by the caller of Initialize. It decides whether the load enforces the unconfirmed
        /// check and whether the grid is editable.
        /// </summary>
        public bool IsConfirm
        {
            get
            {
                return _isConfirm;
            }
            set
            {
                _isConfirm = value;
                this.NotifyOfPropertyChange(() => IsConfirm);
            }
        }

        /// <summary>
        /// Allow to business steff to edit the quantity
        /// </summary>
        public bool IsReadOnly
        {
            // Derived only; it changes only through IsConfirm and is announced by hand in
            // Initialize.
            get { return !_isConfirm; }
        }

        /// <summary>
        /// Control enable / disable fields such as CFM Qty and seal flag
        /// Allow the user having right to confirm stock transfer.
        /// </summary>
        public bool IsConfirmationAllowed
        {
            // Written only by RefreshConfirmStatus after each successful load.
            get
            {
                return _isConfirmationAllowed;
            }
            set
            {
                _isConfirmationAllowed = value;
                this.NotifyOfPropertyChange(() => IsConfirmationAllowed);
            }
        }

        public bool IsApprovalAllowed
        {
            // Enabled only by InitStateOfControlBtns for the current next approver of a WAITING
            // transfer.
            get { return _isApprovalAllowed; }
            set { _isApprovalAllowed = value;
                this.NotifyOfPropertyChange(() => IsApprovalAllowed);
            }
        }

        public bool IsRejectAllowed
        {
            // Set together with IsApprovalAllowed and always to the same value.
            get { return _isRejectAllowed; }
            set { _isRejectAllowed = value;
                this.NotifyOfPropertyChange(() => IsRejectAllowed);
            }
        }

        /// <summary>
        /// Control to show / hide confirm button at the view
        /// Display button save stock transfer after invoke confirm transfer
        /// </summary>
        public bool CanDoConfirm
        {
            // True once the load job has stored a server transfer; a failed or null load keeps it
            // false.
            get { return _transfer != null; }
        }

        /// <summary>
        /// Replaced only by the load job; handlers read its current rows when they build the item
        /// array.
        /// </summary>
        public BindableCollection<transferItemVO> ItemsList
        {
            get
            {
                return _itemsList;
            }
            protected set
            {
                _itemsList = value;
                this.NotifyOfPropertyChange(() => ItemsList);
            }
        }

        /// <summary>
        /// Built from the transfer passed to Initialize, not from the server copy.
        /// </summary>
        public InventoryTransferHeader TransferHeader { get; protected set; }
        #region Call service methods
        /// <summary>
        /// Resolves the master data service and reads "transfer_approval_flag" on each call without
        /// caching. A changed setting therefore applies to the next load or confirm.
        /// </summary>
        private bool GetApprovalFlowFlag()
        {
            var service = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            return service.GetConfigBooleanByKey("transfer_approval_flag");
        }
        #endregion

        #region UI Button Events Handle
        /// <summary>
        /// Responses for Reject button
        /// </summary>
        public void Reject()
        {
            // Needs a loaded _transfer. The transfer is rejected by id with the entered note only
            // when the dialog reports Rejected; cancelling leaves the screen open.
            LogUtil.WriteLog("BEGIN Reject()", LogCategory.General, TraceEventType.Information);
            
            RejectNoteDlgModel dlgRejectNote = new RejectNoteDlgModel();
            MainView.WindowManager.ShowDialog(dlgRejectNote);
            if (dlgRejectNote.Rejected)
            {
                dataService.RejectTransferByTransferId(_transfer.transferId, dlgRejectNote.RejectNote);
                this.Close();
            }
            LogUtil.WriteLog("END Reject()", LogCategory.General, TraceEventType.Information);
        }


        public void CreateTransfer()
        {
            LogUtil.WriteLog("BEGIN CreateTransfer()", LogCategory.General, TraceEventType.Information);
            // Any existing create tab is closed first, so only one create screen is open when the
            // new one is activated.
            CreateStockTransferViewModel existView = MainView.GetMDIView<CreateStockTransferViewModel>();
            if (existView != null)
            {
                existView.TryClose();
            }
            // The new screen is seeded with the server copy held in _transfer, then this tab
            // closes itself.
            CreateStockTransferViewModel screen = new CreateStockTransferViewModel(_transfer);
            screen.DisplayName = LanguageResource.GetLanguage("TransferStock");
            MainView.ActivateItem(screen);
            this.Close();

            LogUtil.WriteLog("END CreateTransfer()", LogCategory.General, TraceEventType.Information);
        }
        public void ConfirmTransferRequest()
        {
            // With the approval flow on, confirm goes through DoConfirmTransferRequest; otherwise
            // through DoConfirm. Both call confirmTransfer.
            if (GetApprovalFlowFlag())
            {
                DoConfirmTransferRequest();
            }
            else
            {
                DoConfirm();
            }
        }
        /// <summary>
        /// Responses for confirm button
        /// </summary>
        public void DoConfirm()
        {
            // Confirms the loaded transfer using the quantities edited in the grid, then reports
            // discrepancies, shows success and closes.
            LogUtil.WriteLog("BEGIN DoConfirm()", LogCategory.General, TraceEventType.Information);

            // If the application is being busy, Do Nothing
            if (IsInProgress)
            {
                LogUtil.WriteLog("The application is being busy.", LogCategory.General, TraceEventType.Error);
                return;
            }

            // Until the load job has stored _transfer nothing happens, and no message is shown.
            if (CanDoConfirm)
            {
                try
                {
                    // The array is reallocated only when it is missing or its length differs from
                    // the grid. For example, 5 server items and 5 rows reuse the array in place,
                    // while 4 rows give a new 4-slot array.
                    if (_transfer.transferItemList == null
                        || (_transfer.transferItemList != null && _transfer.transferItemList.Length != ItemsList.Count))
                    {
                        _transfer.transferItemList = new transferItemVO[ItemsList.Count];
                    }

                    // Rows are copied in grid order, so slot i holds the i-th row object.
                    int i = 0;
                    foreach (var item in ItemsList)
                    {
                        _transfer.transferItemList[i++] = item as transferItemVO;
                    }

                    // A false result is only logged; the screen stays open with no message.
                    if (dataService.confirmTransfer(_transfer))
                    {
                        if (ConfirmTransferEvent != null)
                        {
                            ConfirmTransferEvent(this, _transfer);
                        }
                        // The first item with sendQty different from receivedQty triggers one
                        // export covering all items, then the loop stops. For example, items
                        // (10,10) and (5,3) export at the second item.
                        foreach (var item in _transfer.transferItemList)
                        {
                            if (item.sendQty != item.receivedQty)
                            {
                                // The export returns as soon as its thread starts, so the success
                                // message can appear while the workbook is still being written.
                                ExportDiscrepancyReport();
                                break;
                            }
                        }
                        DialogHelper.ShowInformationMessage(LanguageResource.Success);
                        this.Close();
                    }
                    else
                    {
                        LogUtil.WriteLog("inventoryService.confirmTransfer(_transfer) failed.", LogCategory.General, TraceEventType.Error);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Logistic");
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
            }
        }
        public void DoConfirmTransferRequest()
        {
            // Runs the same copy, confirm, event and discrepancy steps as DoConfirm. It reads
            // _transfer directly, so the load job must already have stored it.
            LogUtil.WriteLog("BEGIN DoConfirmTransferRequest()", LogCategory.General, TraceEventType.Information);

            // If the application is being busy, Do Nothing
            if (IsInProgress)
            {
                LogUtil.WriteLog("The application is being busy.", LogCategory.General, TraceEventType.Error);
                return;
            }

            try
            {
                // Same reuse rule as in DoConfirm: a new array is made only when it is null or its
                // size differs from ItemsList.
                if (_transfer.transferItemList == null
                    || (_transfer.transferItemList != null && _transfer.transferItemList.Length != ItemsList.Count))
                {
                    _transfer.transferItemList = new transferItemVO[ItemsList.Count]; 
                }

                int i = 0;
                foreach (var item in ItemsList)
                {
                    _transfer.transferItemList[i++] = item as transferItemVO;
                }

                // A false result is only logged and the tab stays open.
                if (dataService.confirmTransfer(_transfer))
                {
                    if (ConfirmTransferEvent != null)
                    {
                        //Close tab transfer-request in case increase stock-transfer
                        ConfirmTransferEvent(this, _transfer);
                    }
                   
                    foreach (var item in _transfer.transferItemList)
                    {
                        if (item.sendQty != item.receivedQty)
                        {
                            ExportDiscrepancyReport();
                            break;
                        }
                    }
                    DialogHelper.ShowInformationMessage(LanguageResource.Success);
                    this.Close();
                }
                else
                {
                    LogUtil.WriteLog("inventoryService.confirmTransfer(_transfer) failed.", LogCategory.General, TraceEventType.Error);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
        }

        public void DoApproveTransferRequest()
        {
            // Approves the pending step of the transfer request and closes; the grid rows are
            // copied back but are not sent.
            LogUtil.WriteLog("BEGIN DoApproveTransferRequest()", LogCategory.General, TraceEventType.Information);

            // If the application is being busy, Do Nothing
            if (IsInProgress)
            {
                LogUtil.WriteLog("The application is being busy.", LogCategory.General, TraceEventType.Error);
                return;
            }

            try
            {
                if (_transfer.transferItemList == null
                    || (_transfer.transferItemList != null && _transfer.transferItemList.Length != ItemsList.Count))
                {
                    _transfer.transferItemList = new transferItemVO[ItemsList.Count]; 
                }

                int i = 0;
                foreach (var item in ItemsList)
                {
                    _transfer.transferItemList[i++] = item as transferItemVO;
                }

                var userSrv = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
                // Only the id, approver code and reference number of nextApproval are sent.
                // approvalIdSpecified is set so that the id value is serialized. A null
                // nextApproval throws and is reported by the catch below.
                approvalVO approval = new approvalVO { approvalId = _transfer.nextApproval.approvalId, approvalIdSpecified = true, approverCode = _transfer.nextApproval.approverCode, refDocNumber = _transfer.nextApproval.refDocNumber };
                // The result is not checked; the tab closes whenever the call does not throw.
                userSrv.approveDocument(approval);
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
        }
        public void DoRejectTransferRequest()
        {
            // Rejects the pending approval step after asking for a comment.
            LogUtil.WriteLog("BEGIN DoRejectTransferRequest()", LogCategory.General, TraceEventType.Information);

            // If the application is being busy, Do Nothing
            if (IsInProgress)
            {
                LogUtil.WriteLog("The application is being busy.", LogCategory.General, TraceEventType.Error);
                return;
            }

            try
            {
                if (_transfer.transferItemList == null
                    || (_transfer.transferItemList != null && _transfer.transferItemList.Length != ItemsList.Count))
                {
                    _transfer.transferItemList = new transferItemVO[ItemsList.Count]; 
                }

                int i = 0;
                foreach (var item in ItemsList)
                {
                    _transfer.transferItemList[i++] = item as transferItemVO;
                }
                RejectionCommentModalViewModel dlgRejectionComment = new RejectionCommentModalViewModel();
                MainView.WindowManager.ShowDialog(dlgRejectionComment);
                // The rejection goes ahead only when a non-blank comment was entered; otherwise
                // nothing is sent and the screen stays open.
                if (dlgRejectionComment != null && !string.IsNullOrWhiteSpace(dlgRejectionComment.RejectionComment))
                {
                    // The comment is stored on _transfer.nextApproval as well as sent in the
                    // approvalVO.
                    _transfer.nextApproval.comment = dlgRejectionComment.RejectionComment;
                    var userSrv = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
                    approvalVO approval = new approvalVO { approvalId = _transfer.nextApproval.approvalId, approvalIdSpecified = true, approverCode = _transfer.nextApproval.approverCode, refDocNumber = _transfer.nextApproval.refDocNumber, comment = _transfer.nextApproval.comment };
                    userSrv.rejectDocument(approval);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
        }
        public void DoPrintTransferRequest()
        {
            // Prints the transfer and closes the tab.
            LogUtil.WriteLog("BEGIN DoPrintTransferRequest()", LogCategory.General, TraceEventType.Information);

            // If the application is being busy, Do Nothing
            if (IsInProgress)
            {
                LogUtil.WriteLog("The application is being busy.", LogCategory.General, TraceEventType.Error);
                return;
            }

            try
            {
                if (_transfer.transferItemList == null
                    || (_transfer.transferItemList != null && _transfer.transferItemList.Length != ItemsList.Count))
                {
                    _transfer.transferItemList = new transferItemVO[ItemsList.Count];
                }

                int i = 0;
                foreach (var item in ItemsList)
                {
                    _transfer.transferItemList[i++] = item as transferItemVO;
                }
                // The printout carries the current user's name as the transfer staff.
                _transfer.transferStaffName = this.securityService.CurrentUser.Name;
                String processingPrinter = PrinterSetupModel.GetPrinterName("transactionPrinter");
                // Without a configured "transactionPrinter" one copy is printed. Otherwise
                // NumberOfTransferReceipt copies are printed; for example, 2 prints twice and 0
                // prints nothing.
                if(string.IsNullOrEmpty(processingPrinter) || string.IsNullOrWhiteSpace(processingPrinter))
                {
                    DisplayStockTransferViewModel.PrintTransfer(_transfer);
                }
                else
                {
                    for (int j = 0; j < Config.GetInstance.POS.NumberOfTransferReceipt; j++)
                    {
                        DisplayStockTransferViewModel.PrintTransfer(_transfer);
                    } 
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Logistic");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Responses for Close button
        /// </summary>
        public void Close()
        {
            // Shared exit used by the load job and by the action handlers once they finish.
            this.TryClose();
        }

        /// <summary>
        /// Invokes after called LoadView in the MDITab.
        /// </summary>
        /// <param name="transfer"></param>
        public void ReloadView(transferVO transfer)
        {
            // Reloads in the default mode, with confirm and request both false, so the grid is
            // read-only.
            Initialize(transfer);
        }

        public void ReloadView(params object[] args)
        {
            // args[0] must be a transferVO, or the cast throws.
            transferVO transferObj = (transferVO)args[0];
            bool isConfirm = false;
            bool isTransferRequest = false;
            // The flags are read only when exactly three arguments are passed; otherwise both stay
            // false. For example, (t, true, false) loads in confirm mode, while (t, true) loads
            // read-only.
            if (args.Length == 3)
            {
                isConfirm = (bool)args[1];
                isTransferRequest = (bool)args[2];
            }

            Initialize(transferObj, isConfirm, isTransferRequest);
        }

        /// <summary>
        /// Export to excel
        /// </summary>
        public void ExportDiscrepancyReport()
        {
            // Configure the save file dialog box
            SaveFileDialog save_dlg = new SaveFileDialog();
            // Suggests a file named after the transfer number, limited to .xlsx.
            save_dlg.FileName = "DiscrepancyTransferReport_"+_transfer.transferNumber;
            save_dlg.DefaultExt = ".xlsx";
            save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

            var result = DialogHelper.ShowSaveFileDialog(save_dlg);
            App._fpreset();
            // A false result means the dialog was cancelled, and nothing is exported.
            if (result == false)
            {
                return;
            }
            // Set before the thread starts; it is collapsed at the end of exportToFile or in the
            // catch below.
            this.IsBusy = System.Windows.Visibility.Visible;

            // The workbook is built on a separate thread so the UI stays responsive; IsBusy is
            // reset at the end of exportToFile, or in the handler below if the export fails.
            Thread thd = new Thread(() =>
            {
                try
                {
                    exportToFile(save_dlg, _transfer);
                }
                catch (Exception ex)
                {
                    this.IsBusy = System.Windows.Visibility.Collapsed;
                    ExceptionPolicy.HandleException(ex, "Logistic");
                    DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                }
            });
            thd.Start();
        }

        /// <summary>
        /// Fills a template workbook loaded from FormatFiles under the current directory. Row 7
        /// carries the transfer fields in A–E and the first item in F–J, and later rows carry one
        /// item each. For 3 items, rows 7–9 are filled and i ends at 10, one past the last item
        /// row.
        /// </summary>
        private void exportToFile(SaveFileDialog save_dlg, transferVO transferVO)
        {
            // Last column of the report, used for the alignment, fill and border ranges.
            string lastcol = "K";

            string firstRange = string.Empty;
            string secondRange = string.Empty;

            Workbook workbook = new Workbook();
            workbook.LoadDocument(System.IO.Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportDiscrepancyTransferReport.xlsx");
            Worksheet workSheet = workbook.Worksheets[0];
            workSheet.Name = " DISCREPANCY TRANSFER REPORT";
            // B4 shows the transfer's updateDate in dd/MM/yyyy form.
            workSheet.Cells["B4"].SetValue(transferVO.updateDate.ToString("dd/MM/yyyy"));

            // Row 7 is the first data row; row 6 is styled below as the column header row.
            var workingRow = 7;
            int i = workingRow;
            if (transferVO != null)
            {
                workSheet.Cells["A" + i].SetValue(transferVO.transferNumber);
                workSheet.Cells["B" + i].SetValue(transferVO.createDate.ToString("dd/MM/yyyy"));
                workSheet.Cells["C" + i].SetValue(transferVO.requestStaffCode + "-" + transferVO.requestStaffName);
                workSheet.Cells["D" + i].SetValue(transferVO.srcInventory.DisplayText);
                workSheet.Cells["E" + i].SetValue(transferVO.desInventory.DisplayText);
                // i advances once per item, so after the loop it points one row past the last
                // item.
                foreach (var transferItem in transferVO.transferItemList)
                {
                    workSheet.Cells["F" + i].SetValue(transferItem.sku);
                    workSheet.Cells["G" + i].SetValue(transferItem.itemVO.itemNameEn);
                    workSheet.Cells["H" + i].SetValue(transferItem.sendQty);
                    workSheet.Cells["I" + i].SetValue(transferItem.receivedQty);
                    // The difference is absolute, so the direction is lost: sent 10 and received 7
                    // gives 3, and sent 5 and received 8 also gives 3.
                    workSheet.Cells["J" + i].SetValue(Math.Abs(transferItem.sendQty-transferItem.receivedQty));
                    i++;
                }
                // The note is written on the last item row; the merge of K from row 7 then keeps a
                // single note cell.
                workSheet.Cells["K" + (i - 1)].SetValue(transferVO.note == null ? null : transferVO.note.normalNote);
            }

            // i is passed as an exclusive end, so each merge stops at the last item row; for 3
            // items, A7:A9.
            mergeRow(workSheet, "A", workingRow, i);
            mergeRow(workSheet, "B", workingRow, i);
            mergeRow(workSheet, "C", workingRow, i);
            mergeRow(workSheet, "D", workingRow, i);
            mergeRow(workSheet, "E", workingRow, i);
            mergeRow(workSheet, "K", workingRow, i);

            firstRange = "A1";
            secondRange = lastcol + i;
            // Left alignment and autofit span A1 to column K of row i, one row past the data.
            Range range1 = workSheet[String.Format("{0}:{1}", firstRange, secondRange)];
            range1.Alignment.Horizontal = HorizontalAlignment.Left;
            range1.AutoFitColumns();

            firstRange = "A6";
            secondRange = lastcol + "6";
            Range range2 = workSheet[String.Format("{0}:{1}", firstRange, secondRange)];
            range2.Alignment.Horizontal = HorizontalAlignment.Center;
            // Colours and centres the header row 6 from A to K.
            range2.FillColor = SpreadsheetGear.Drawing.Color.FromArgb(248, 203, 173);

            // The thin black border runs from header row 6 to the last item row, for example A6:K9
            // for 3 items.
            firstRange = "A" + (workingRow - 1);
            secondRange = lastcol + (i - 1);
            Range range = workSheet[String.Format("{0}:{1}", firstRange, secondRange)];
            range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

            // Saves to the chosen path. The busy indicator is hidden here only on success;
            // failures reach the catch in ExportDiscrepancyReport.
            workbook.SaveDocument(save_dlg.FileName);
            this.IsBusy = System.Windows.Visibility.Collapsed;
        }


        public void mergeRow(Worksheet workSheet, String colLabel, int rowBegin, int rowEnd)
        {
            // rowEnd is exclusive, so the merge covers rowBegin through rowEnd − 1. With a single
            // item, A7 to A7 is a one-cell range.
            String firstRange = colLabel + rowBegin;
            String secondRange = colLabel + (rowEnd - 1);
            Range rangeMerge = workSheet[String.Format("{0}:{1}", firstRange, secondRange)];
            rangeMerge.Merge();
            // Merged cells are aligned top-left, so the value sits beside the first item row.
            rangeMerge.Alignment.Horizontal = HorizontalAlignment.Left;
            rangeMerge.Alignment.Vertical = VerticalAlignment.Top;
        }
        #endregion
    }
}
