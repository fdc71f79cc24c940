/*
 * View model for a dialog that lists sale receipts from the local sale service, filtered by a date
 * range, receipt status and an optional receipt number, with paging and summary totals. Searches
 * are queued on m_Dispatcher; LoadingData always refetches the current page, and it recomputes
 * counts and totals only when _isCalcualtePage has been set by InitSearch, Loaded or a completed
 * return. For the selected receipt the user can open it in the main window, print it, return it,
 * or return it and create a clone. Both return paths confirm with the user and run
 * ValidateRoleReturnBill before acting. Each Can* guard is recomputed from the matching Allow*
 * rule after a selection change or a finished action.
 */
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Models.EventObject;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using Clipboard = System.Windows.Clipboard;
using DataFormats = System.Windows.DataFormats;
using TextBox = System.Windows.Controls.TextBox;
using BriviRen.Services.Models;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using MivoLix.Views.Sale.PoS;

namespace MivoLix.Views
{
    /// <summary>
    /// Result, SelectedRow, CurrentPage, m_Dispatcher and the paging helpers come from
    /// BaseListModel; the true passed to its constructor is kept as is.
    /// </summary>
    public class Invoice_DlgModel : BaseListModel<saleReceiptVO>
    {
        /// <summary>
        /// Set only after a LoadingData call gets past its service calls without an exception.
        /// Loaded reloads only once this is true, so showing the dialog before any search runs no
        /// query.
        /// </summary>
        private bool isInited = false;
        bool canOnReturnNCloneBill_Click = false;
        /// <summary>
        /// Evaluated on every read. It asks the security service for the Return_Bill permission and
        /// also needs a return action and a selected row.
        /// </summary>
        public bool AllowReturnBill
        {
            get
            {
                var securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                return securityService.Authorize(ListOperationName_New.Return_Bill) && ActionReturnBill != null && SelectedRow != null;
            }
        }

        /// <summary>
        /// Also needs the clone action and the pre-check. This class never assigns either one, so
        /// this stays false until a caller sets both.
        /// </summary>
        public bool AllowReturnNCloneBill
        {
            get
            {
                return this.AllowReturnBill && ActionCloneBill != null && ActionCheckBeforeCloneBill != null;
            }
        }
        /// <summary>
        /// Caliburn.Micro guard for OnReturnNCloneBill_Click by its Can prefix. The setter raises
        /// the change so the bound button's enabled state updates.
        /// </summary>
        public bool CanOnReturnNCloneBill_Click
        {
            get
            {
                return canOnReturnNCloneBill_Click;
            }
            set
            {
                canOnReturnNCloneBill_Click = value;
                this.NotifyOfPropertyChange(() => this.CanOnReturnNCloneBill_Click);
            }
        }
        bool canOnReturnBill_Click = false;
        /// <summary>
        /// Guard for OnReturnBill_Click, with the same change notification as the clone guard.
        /// </summary>
        public bool CanOnReturnBill_Click
        {
            get
            {
                return this.canOnReturnBill_Click;
            }
            set
            {
                this.canOnReturnBill_Click = value;
                this.NotifyOfPropertyChange(() => this.CanOnReturnBill_Click);
            }
        }
        Visibility _hideWhenReAdd;
        public Visibility HideWhenReAdd
        {
            get
            {
                return _hideWhenReAdd;
            }
            set
            {
                _hideWhenReAdd = value;
                this.NotifyOfPropertyChange(() => HideWhenReAdd);
            }
        }

        #region Event
        public delegate void ReturnNCloneBillHandler(ReceiptEO receipt_EO);
        public event ReturnNCloneBillHandler ReturnNCloneBill;
        #endregion Event
        #region Action Reset
        /// <summary>
        /// Assigned in InitData to the helper AddSalesReceiptModel's ReturnBill and called with the
        /// receipt number.
        /// </summary>
        public Action<string> ActionReturnBill { get; set; }
        public Action<string> ActionCloneBill { get; set; }
        /// <summary>
        /// Receives the selected row's saleReceiptType. A false result stops the return-and-clone
        /// before anything is returned.
        /// </summary>
        public Func<int, bool> ActionCheckBeforeCloneBill { get; set; }
        AddSalesReceiptModel viewModel;
        #endregion
        private LogWriter logWriter;
        /// <summary>
        /// Guards the writes to the three total fields. Change notification is raised after the
        /// lock is released.
        /// </summary>
        private object _lock;

        private delegate void DeFunc(int i);

        /// <summary>
        /// Replaced by a new object on every InitSearch. The FromDate and ToDate setters write into
        /// it, so it must be non-null before either setter runs.
        /// </summary>
        public saleReceiptSCO SearchCriterions { get; set; }
        public void Close()
        {
            this.TryClose();
        }

        public int TotalPage
        {
            get
            {
                return m_nTotalPage;
            }
        }

        private long _totalTransaction;
        public long TotalTransaction
        {
            get { return _totalTransaction; }
            set
            {
                // Lock wraps only the assignment. A reader of the getter takes no lock.
                lock (_lock)
                {
                    _totalTransaction = value;
                }
                NotifyOfPropertyChange(() => this.TotalTransaction);
            }
        }

        private DateTime fromDate;
        public DateTime FromDate
        {
            get { return fromDate; }
            // Keeps createdDate.ge in step with the picker and creates createdDate when it is
            // missing.
            set
            {
                fromDate = value;
                if (SearchCriterions.createdDate == null)
                {
                    SearchCriterions.createdDate = new searchDateVO();
                }
                SearchCriterions.createdDate.ge = value;
                NotifyOfPropertyChange(() => this.FromDate);
            }
        }

        private DateTime _tempDate;
        public DateTime TempDate
        {
            get { return _tempDate; }
            set
            {
                _tempDate = value;
                NotifyOfPropertyChange(() => this.TempDate);
            }
        }

        private DateTime toDate;
        public DateTime ToDate
        {
            get { return toDate; }
            // Mirrors FromDate for the upper bound createdDate.le.
            set
            {
                toDate = value;
                if (SearchCriterions.createdDate == null)
                {
                    SearchCriterions.createdDate = new searchDateVO();
                }
                SearchCriterions.createdDate.le = value;
                NotifyOfPropertyChange(() => this.ToDate);
            }
        }

        private int _totalSoldOutQuantity;
        public int TotalSoldOutQuantity
        {
            get { return _totalSoldOutQuantity; }
            set
            {
                lock (_lock)
                {
                    _totalSoldOutQuantity = value;
                }
                NotifyOfPropertyChange(() => this.TotalSoldOutQuantity);
            }
        }

        private decimal _totalAmount;
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                lock (_lock)
                {
                    _totalAmount = value;
                }
                NotifyOfPropertyChange(() => this.TotalAmount);
            }
        }

        /// <summary>
        /// When true, the next LoadingData recomputes the total count, page count and totals and
        /// then clears the flag. Plain page changes leave it false, so only the page rows are
        /// refetched.
        /// </summary>
        private bool _isCalcualtePage;

        /// <summary>
        /// The date fields are set directly instead of through their setters because
        /// SearchCriterions is still null here. InitData then reads them when it builds the first
        /// criteria.
        /// </summary>
        public Invoice_DlgModel()
            : base(true)
        {
            fromDate = DateTime.Now.Date;
            toDate = DateTime.Now.Date;
            _lock = new object();

            MAX_RECORD = BriviRen.Framework.Constants.MAX_RECORD;

            // ActionReturnBill is still null at this point, so both guards start false until a
            // later refresh.
            CanOnReturnBill_Click = this.AllowReturnBill;
            CanOnReturnNCloneBill_Click = this.AllowReturnNCloneBill;
            InitData();
            var masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            // "D" selects a day limit in ValidateRoleReturnBill, and any other value, including
            // null, selects a month limit.
            RETURN_BILL_MAX_TYPE = masterLocalService.getConfigByKey("return_bill_max_type");
            int value;
            // A missing or non-numeric value gives 0. The day limit then passes only receipts
            // dated today or later, and the month limit passes those from the first of the current
            // month.
            if (int.TryParse(masterLocalService.getConfigByKey("return_bill_max_value"), out value))
            {
                RETURN_BILL_MAX_VALUE = value;
            }
            else
            {
                RETURN_BILL_MAX_VALUE = 0;
            }
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// Refreshes the guards, then reloads the current page and totals on the dispatcher. The
        /// alert is switched off during the reload and back on after it.
        /// </summary>
        public void Loaded(object obj)
        {
            CanOnReturnBill_Click = this.AllowReturnBill;
            CanOnReturnNCloneBill_Click = this.AllowReturnNCloneBill;
            if (this.isInited)
            {
                IsShowAlert = false;
                m_Dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    _isCalcualtePage = true;
                    LoadingData();
                    IsShowAlert = true;
                }));
            }
        }

        /// <summary>
        /// The AddSalesReceiptModel is created only to borrow its ReturnBill method. It is
        /// unsubscribed from its arrgegator so that it does not react to aggregator messages while
        /// it lives inside this dialog.
        /// </summary>
        private void InitData()
        {
            this.InitSearch();
            
            viewModel = new AddSalesReceiptModel(false);
            viewModel.arrgegator.Unsubscribe(viewModel);
            ActionReturnBill = this.viewModel.ReturnBill;
           
        }
        /// <summary>
        /// Resets to page 1 with MAX_RECORD rows per page, ReceiptStatus 0 and no deleted receipts.
        /// The current FromDate and ToDate become the date range, and it marks totals for
        /// recomputation.
        /// </summary>
        private void InitSearch()
        {
            _isCalcualtePage = true;
            SearchCriterions = new saleReceiptSCO
                               {
                                   ReceiptStatus = 0,
                               };
            CurrentPage = 1;
            SearchCriterions.currentPage = 1;
            SearchCriterions.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            SearchCriterions.deleteFlag = false;
            // deleteFlagSpecified must be true, or the false value of deleteFlag is not treated as
            // set on the service type.
            SearchCriterions.deleteFlagSpecified = true;
            var createDate = new searchDateVO
            {
                ge = FromDate,
                le = ToDate
            };
            SearchCriterions.createdDate = createDate;
            var storeId = BriviRen.Framework.Config.GetInstance.Store.ID;
            var terminalId = BriviRen.Framework.Config.GetInstance.Terminal.ID;
            // Receipt number filtering applies only when search text is present, and surrounding
            // spaces are trimmed first.
            if (!String.IsNullOrEmpty(SearchText))
            {
                SearchCriterions.ReceiptNumber = SearchText.Trim();
            }
        }
        /// <summary>
        /// Shows the busy indicator, then replaces Result with the page for CurrentPage. Any
        /// exception is logged and swallowed. Notification, hiding the busy indicator and
        /// FinishingSearch still run, so the list may end up empty.
        /// </summary>
        protected override void LoadingData()
        {
            IsBusy = Visibility.Visible;
            try
            {
                Result.Clear();
                var serverTime = PoSHelper.GetCurrentDateTime();

                var service = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                // The criteria carry the page number, so the base paging only needs to change
                // CurrentPage before the next load.
                SearchCriterions.currentPage = this.CurrentPage;
                var listTemp = service.SearchSaleReceipt(SearchCriterions);
                Result.AddRange(listTemp);
                if (_isCalcualtePage)
                {
                    long totalTransaction = service.CountSaleReceipt(SearchCriterions);
                    CalculateNumOfPage(totalTransaction);
                    TotalTransaction = service.CalculateTotalTransaction(SearchCriterions);
                    var soldOut = service.SearchSRInfo(SearchCriterions);
                    // A null summary leaves the previous quantity and amount on screen.
                    if (soldOut != null)
                    {
                        TotalSoldOutQuantity = soldOut.SoldOutQty == null ? 0 : (int)soldOut.SoldOutQty;
                        // The cast to int drops any fraction before storage into the decimal, so
                        // an Amount of 1234.56 shows as 1234.
                        TotalAmount = soldOut.Amount == null ? 0 : (int)soldOut.Amount;
                    }
                    // Reached only when none of the calls above throws. After an exception the
                    // flag stays set, so the next load retries the totals.
                    _isCalcualtePage = false;
                }
                this.isInited = true;
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of Invoice_DlgModel, exception =[{0}]", ex.Message), "General", 3);
            }
            NotifyOfPropertyChange(() => this.Result);
            IsBusy = Visibility.Collapsed;
            FinishingSearch();
        }

        /// <summary>
        /// Ignored while a dispatcher job is running. Otherwise it rebuilds the criteria, so every
        /// search starts again at page 1 with fresh totals.
        /// </summary>
        public void Search()
        {
            if (!m_Dispatcher.IsRunning)
            {
                this.InitSearch();
                m_Dispatcher.AddJob(new JobWithoutParam(LoadingData));
            }
        }

     

        /// <summary>
        /// Runs no search; the date setters only rewrite the criteria. Unlike the constructor,
        /// these dates keep the current time of day.
        /// </summary>
        public void ClearAll()
        {
            SearchText = string.Empty;
            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
            NotifyOfPropertyChange(() => this.SearchText);
        }
        /// <summary>
        /// Builds a copy with its own searchDateVO, so later date edits on SearchCriterions do not
        /// reach it. Fields not listed, such as ReceiptStatus, ReceiptNumber and
        /// deleteFlagSpecified, keep their defaults. It needs createdDate to be non-null, which
        /// InitSearch and the date setters ensure.
        /// </summary>
        public saleReceiptSCO CloneSaleReceiptSCO()
        {
            var service = new saleReceiptSCO();
            service.advancedSearchText = SearchCriterions.advancedSearchText;
            service.associationCode = SearchCriterions.associationCode;
            service.cashierCode = SearchCriterions.cashierCode;
            service.currentPage = SearchCriterions.currentPage;
            service.customerCode = SearchCriterions.customerCode;
            service.deleteFlag = SearchCriterions.deleteFlag;
            service.createdDate = new searchDateVO();
            service.createdDate.ge = SearchCriterions.createdDate.ge;
            service.createdDate.geSpecified = SearchCriterions.createdDate.geSpecified;
            service.maxResult = SearchCriterions.maxResult;
            service.baCodes = SearchCriterions.baCodes;
            service.saleReceiptId = SearchCriterions.saleReceiptId;
            service.saleReceiptIdSpecified = SearchCriterions.saleReceiptIdSpecified;
            service.counterCode = SearchCriterions.counterCode;
            service.createdDate.le = SearchCriterions.createdDate.le;
            service.createdDate.leSpecified = SearchCriterions.createdDate.leSpecified;
            service.saleReceiptStatus = SearchCriterions.saleReceiptStatus;
            return service;
        }
        /// <summary>
        /// Caliburn action entry point. The execution context is ignored and the flag is forwarded.
        /// </summary>
        public void Select(ActionExecutionContext p_ActionExecutionContext, bool bolGetdataRemote)
        {
            OnSelect_Click(bolGetdataRemote);
        }

        /// <summary>
        /// Logs the receipt number, then opens the receipt only with the V_Sales_Receipt_D
        /// permission and only when the main window's DataContext is a MainWindowModel. Otherwise
        /// nothing happens.
        /// </summary>
        public void OnSelect_Click(bool bolGetdataRemote)
        {
            if (SelectedRow != null)
            {

                BriviRen.Framework.LogUtil.WriteLog(string.Format("Display sales receipt with number = {0}"
                       , SelectedRow.receiptNumber), BriviRen.Framework.LogCategory.General, TraceEventType.Information);

                var securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

                if (SelectedRow != null && securityService.Authorize(ListOperationName_New.V_Sales_Receipt_D))
                {
                    var mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                    if (mainWindowModel != null)
                        mainWindowModel.DisplaySalesReceipt(SelectedRow, bolGetdataRemote);
                }
            }
        }

        /// <summary>
        /// Tells the user when a search returns no rows.
        /// </summary>
        protected override void OnSearchFinished()
        {
            if (Result.Count() == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);
            }
        }

        protected override void OnSelectedRowChanged()
        {
            CanOnReturnBill_Click = this.AllowReturnBill;
            CanOnReturnNCloneBill_Click = this.AllowReturnNCloneBill;
        }
        public void OnPrintVAT_Click()
        {
        }

        /// <summary>
        /// Runs as a dispatcher job. The &amp;&amp; chain short-circuits: the confirmation appears
        /// only when a row and all three actions exist, and the date check runs only after the user
        /// answers Yes.
        /// </summary>
        public void OnReturnNCloneBill_Click()
        {
            m_Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    if (SelectedRow != null && ActionReturnBill != null && ActionCloneBill != null && ActionCheckBeforeCloneBill != null
                    && DialogHelper.ShowMessage(string.Format(LanguageResource.GetLanguage("MSG_POS_044"), SelectedRow.receiptNumber),
                    LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes
                    && ValidateRoleReturnBill(SelectedRow.createDate, SelectedRow.receiptNumber))
                    {
                        IsBusy = Visibility.Visible;
                        // The guard stays false on the pre-check failure path and in the catch,
                        // until a selection change or Loaded recomputes it.
                        CanOnReturnNCloneBill_Click = false;
                        BriviRen.Framework.LogUtil.WriteLog(string.Format("RETURN AND CLONE SALE RECEIPT WITH NUMBER = {0}"
                            , SelectedRow.receiptNumber), BriviRen.Framework.LogCategory.General, TraceEventType.Information);

                        if (ActionCheckBeforeCloneBill(SelectedRow.saleReceiptType))
                         {
                            // DoActivate is marshalled to the UI thread before the return starts.
                            Execute.OnUIThread(new System.Action(() =>
                            {
                                base.DoActivate();
                            }));

                            // The return is made first, then a clone of the same receipt number.
                            // The list and totals are then reloaded with the alert suppressed.
                            ActionReturnBill(SelectedRow.receiptNumber);
                            ActionCloneBill(SelectedRow.receiptNumber);
                            _isCalcualtePage = true;
                            IsShowAlert = false;
                            LoadingData();
                            IsShowAlert = true;
                            CanOnReturnBill_Click = this.AllowReturnBill;
                            CanOnReturnNCloneBill_Click = this.AllowReturnNCloneBill;
                        }
                        else
                        {
                            IsBusy = Visibility.Collapsed;
                        }
                        
                    }
                }
                catch (Exception ex)
                {
                    IsBusy = Visibility.Collapsed;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_POS_048"));
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "POS");
                }
            }));

        }

        /// <summary>
        /// Same flow as the clone path but with only the return action. The receipt number is read
        /// once so that the message, log, return and success text all use the same value.
        /// </summary>
        public void OnReturnBill_Click()
        {
            m_Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    if (SelectedRow != null && ActionReturnBill != null)
                    {
                        string receiptNumber = SelectedRow.receiptNumber;
                        if (DialogHelper.ShowMessage(string.Format(LanguageResource.GetLanguage("MSG_POS_043"), receiptNumber),
                        LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes
                        && ValidateRoleReturnBill(SelectedRow.createDate, receiptNumber))
                        {
                            IsBusy = Visibility.Visible;
                            CanOnReturnBill_Click = false;

                            BriviRen.Framework.LogUtil.WriteLog(string.Format("RETURN SALE RECEIPT WITH NUMBER = {0}"
                                , receiptNumber), BriviRen.Framework.LogCategory.General, TraceEventType.Information);
                            IsShowAlert = false;
                            ActionReturnBill(receiptNumber);
                            _isCalcualtePage = true;
                            LoadingData();
                            IsShowAlert = true;
                            // Shown after the reload, so the success message appears over the
                            // refreshed list.
                            DialogHelper.ShowInformationMessage(string.Format(BriviRen.Language.LanguageManager.GetResource("MSG_POS_038"), receiptNumber));

                            CanOnReturnBill_Click = this.AllowReturnBill;
                            CanOnReturnNCloneBill_Click = this.AllowReturnNCloneBill;
                        }
                    }
                }
                catch (Exception ex)
                {
                    IsBusy = Visibility.Collapsed;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_POS_047"));
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "POS");
                }
            }));

        }

        /// <summary>
        /// Returns whether the receipt may be returned. For type "D" with value 7, the cutoff is 7
        /// days before now, compared by date only: a receipt from 7 days ago passes and one from 8
        /// days ago needs approval. For month type with value 2, the cutoff moves back two months
        /// and then to the 1st of that month.
        /// </summary>
        private bool ValidateRoleReturnBill(DateTime createdDate, string receiptNumber)
        {
            bool result = true;
            var current = DateTime.Now;
            if (RETURN_BILL_MAX_TYPE == "D")
            {
                current = current.AddDays(RETURN_BILL_MAX_VALUE * -1);
            }
            else
            {
                current = current.AddMonths((RETURN_BILL_MAX_VALUE * -1));
                current = new DateTime(current.Year, current.Month, 1);
            }
            if (DateTime.Compare(createdDate.Date, current.Date) >= 0)
            {
                result = true;
            }
            else
            {
                // An older receipt needs an approval dialog shown on the UI thread, and a null
                // dialog result counts as a refusal.
                Approving_DlgModel appro_dlg = new Approving_DlgModel();
                Execute.OnUIThread(() =>
                {

                    result = ((bool)(MainView.WindowManager.ShowDialog(appro_dlg) ?? false));
                });
            }
            // Even an allowed or approved receipt is refused when any of its earnings has
            // EarningType 3, and an error is shown.
            if (result)
            {
                ISaleLocalService sale_local_service = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                var lst_earning = sale_local_service.GetEarningByReceiptNo(receiptNumber);
                if (lst_earning != null && lst_earning.Count() > 0)
                {
                    if (lst_earning.Any(x => x.EarningType.Equals((sbyte)3)))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_POS_049"));
                        result = false;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Both are read once in the constructor from the local master config.
        /// </summary>
        private int RETURN_BILL_MAX_VALUE;
        private string RETURN_BILL_MAX_TYPE;

        /// <summary>
        /// Without the P_Receipt permission it returns silently. Otherwise it fills the item and
        /// payment lists for the selected row through the ref parameters, then prints. Exceptions
        /// are only logged.
        /// </summary>
        public void OnPrintReceipt_Click()
        {
            try
            {
                var authorizationService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                if (authorizationService.Authorize(ListOperationName_New.P_Receipt)
                    == false)
                {
                    return;
                }

                if (SelectedRow != null)
                {
                    var receiptNo = SelectedRow.receiptNumber;
                    var saleReceiptId = SelectedRow.saleReceiptId;

                    saleReceiptVO saleReceiptVO = new saleReceiptVO();
                    var objEO = SelectedRow;
                    ObservableCollection<ItemWrapper> litem = new ObservableCollection<ItemWrapper>();
                    ObservableCollection<PaymentParam> lpayment = new ObservableCollection<PaymentParam>();
                    PrintReceiptUtilities.LoadSaleReceiptLocal(objEO, ref litem, ref lpayment);
                    PrintReceiptUtilities.PrintReceipt(objEO, litem, lpayment);
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write("An Exception in OnPrintReceipt_Click : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
