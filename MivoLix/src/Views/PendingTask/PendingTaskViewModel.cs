/*
 * Drives a paged list of approval items waiting on the signed-in user. It builds an approvalSCO
 * filter from the user's staff code, status "1", the terminal channel and page size
 * Constants.MAX_RECORD, then asks the user service for one page of approvalVO rows. When rows come
 * back, it counts the total matches to fill the page-number list and the total quantity. The
 * constructor and SearchPendingTask queue that load on a dispatcher between showing and hiding the
 * busy indicator, while the Go* methods and the paging command reload the page held in
 * PageSelected. Opening a row routes on its module code to a stock transfer, promotion or return
 * request tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.UserServices;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfUserService;
using System.Windows.Input;
using BriviRen.Framework;
using System.Windows;
using BriviRen.Services.InventoryServices;
using MivoLix.Views.Inventory;
using MivoLix.Views.Common;
using BriviRen.UserCtrls.DialogHelper;
using System.ServiceModel;
using MivoLix.Views.StockInventory.TransferRequest;
using BriviRen.Promotion.View;
using BriviRen.Promotion.Views;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.PromotionServices;
using BriviRen.WSProxy.WcfPromotionService;
using approvalVO = BriviRen.WSProxy.WcfUserService.approvalVO;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;
using searchDateVO = BriviRen.WSProxy.WcfUserService.searchDateVO;

namespace MivoLix.Views.PendingTask
{
    /// <summary>
    /// Control the pending task screen and communicate with the business layer 
    /// </summary>
    public class PendingTaskViewModel : MDITabViewBase<IUserService>
    {
        #region Global variable declaration
        /// <summary>
        /// Created when first needed in the constructor or SearchPendingTask; the jobs added to it
        /// carry the data loads and the busy-indicator changes that bracket them.
        /// </summary>
        private CALDAVIODispatcher dispatcher;
        /// <summary>
        /// Page count, set by GetPages from the record count or reset to 0 when a load returns
        /// null; it stays 0 until the first successful count, so CanGoNext and CanGoLast are false
        /// until then.
        /// </summary>
        private int MAX_PAGE;

        public ICommand SearchPendingTaskCmd
        {
            get { return searchPendingTaskCmd; }
            set { searchPendingTaskCmd = value; }
        }
        private ICommand searchPendingTaskCmd;
        /// <summary>
        /// Total matching records from the count call in GetPages, used only to derive MAX_PAGE.
        /// </summary>
        private long MAX_RECORDS;
        private BindableCollection<approvalVO> pendingTaskList;
        #endregion

        #region Get/Set declaration
        /// <summary>
        /// LoadData clears and refills this same collection rather than assigning a new one, so the
        /// setter's notification fires only when a whole collection is assigned, as in the
        /// constructor.
        /// </summary>
        public BindableCollection<approvalVO> PendingTaskList
        {
            get { return pendingTaskList; }
            set {
                pendingTaskList = value;
                NotifyOfPropertyChange("PendingTaskList");
            }
        }
        private DateTime? _createdFromDate;

        /// <summary>
        /// The view binds to these date inputs; SearchPendingTask reads them when building its
        /// criteria and Clear resets all four to null.
        /// </summary>
        public DateTime? CreatedFromDate
        {
            get { return _createdFromDate; }
            set 
            { 
                _createdFromDate = value;
                NotifyOfPropertyChange(() => CreatedFromDate);
            }
        }

        private DateTime? _createdToDate;

        public DateTime? CreatedToDate
        {
            get { return _createdToDate; }
            set 
            { 
                _createdToDate = value;
                NotifyOfPropertyChange(() => CreatedToDate);
            }
        }

        private DateTime? _approvedFromDate;

        /// <summary>
        /// Together with ApprovedToDate this forms the approvedDate range that SearchPendingTask
        /// puts on the search; a null end leaves that bound unset.
        /// </summary>
        public DateTime? ApprovedFromDate
        {
            get { return _approvedFromDate; }
            set
            {
                _approvedFromDate = value;
                NotifyOfPropertyChange(() => ApprovedFromDate);
            }
        }

        private DateTime? _approvedToDate;

        public DateTime? ApprovedToDate
        {
            get { return _approvedToDate; }
            set
            {
                _approvedToDate = value;
                NotifyOfPropertyChange(() => ApprovedToDate);
            }
        }

        /// <summary>
        /// Total matching tasks across all pages, converted from the long returned by
        /// countPendingTasks; a later search that finds nothing does not reset it.
        /// </summary>
        private decimal _totalPendingTaskQty;

        public decimal TotalPendingTaskQty
        {
            get { return _totalPendingTaskQty; }
            set 
            { 
                _totalPendingTaskQty = value;
                NotifyOfPropertyChange(() => TotalPendingTaskQty);
            }
        }

        public approvalVO selectedPendingTask;

        /// <summary>
        /// LoadData points this at the first row of each loaded page; OnSelectedItem opens whatever
        /// it holds.
        /// </summary>
        public approvalVO SelectedPendingTask
        {
            get { return selectedPendingTask; }
            set
            {
                selectedPendingTask = value;
                NotifyOfPropertyChange(() => SelectedPendingTask);
            }
        }

        /// <summary>
        /// One-based page number that LoadData sends as currentPage; the setter also raises the
        /// four CanGo* flags because each is computed from this value and MAX_PAGE.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// Wired to PagingProcess in the constructor; it reloads whatever page PageSelected
        /// currently holds.
        /// </summary>
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set
            {
                _pagingCmd = value;
            }
        }
        public ICommand _pagingCmd;

        /// <summary>
        /// Page numbers 1..MAX_PAGE offered for direct selection, rebuilt by GetPages after each
        /// counted load.
        /// </summary>
        private BindableCollection<int> _pagePendingTaskList;

        public BindableCollection<int> PagePendingTaskList
        {
            get { return _pagePendingTaskList; }
            set {
                _pagePendingTaskList = value;
                NotifyOfPropertyChange("PagePendingTaskList");
            }
        }

        /// <summary>
        /// Criteria shared by LoadData, GetPages and the count calls; InitPendingTaskSCO replaces
        /// the whole object, so any criteria not applied again afterwards are dropped.
        /// </summary>
        private approvalSCO pendingTaskSearch;

        /// <summary>
        /// First/previous need a page before the current one, and next/last need MAX_PAGE above it;
        /// on page 3 of 3, only first and previous are enabled.
        /// </summary>
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }
        public bool CanGoPrevious
        {
            get { return PageSelected > 1; }
        }
        public bool CanGoNext
        {
            get { return PageSelected < MAX_PAGE; }
        }
        public bool CanGoLast
        {
            get { return PageSelected < MAX_PAGE; }
        }

        /// <summary>
        /// Set true when a search starts and after GetPages finds at least one page, and false when
        /// a load returns null.
        /// </summary>
        private bool havePage;

        public bool HavePage
        {
            get { return havePage; }
            set { 
                havePage = value;
                NotifyOfPropertyChange("HavePage");
            }
        }

        /// <summary>
        /// Row index bound to the grid; LoadData resets it to 0 with each non-null page.
        /// </summary>
        private int selectedIndex;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { 
                selectedIndex = value;
                NotifyOfPropertyChange("SelectedIndex");
            }
        }
        
        private int pageSelected;
        /// <summary>
        /// Only seeds currentPage in InitPendingTaskSCO and is 1 whenever that runs; LoadData later
        /// overwrites currentPage from PageSelected.
        /// </summary>
        private int CURRENT_PAGE;
        #endregion


        #region Constructor
        public PendingTaskViewModel()
        {
            this.pageSelected = 1;
            // Must be set before InitPendingTaskSCO, which copies CURRENT_PAGE into the search
            // object.
            CURRENT_PAGE = 1;

            try
            {
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/pp_edit.png";
                DisplayName = LanguageResource.GetLanguage("PendingTask/PendingTaskList");
                HavePage = false;
                // Requires securityService.CurrentUser to be available, since the approver code
                // comes from the current user's trimmed staff code.
                InitPendingTaskSCO();

                // Created before any load job is queued, because LoadData calls Clear and AddRange
                // on it.
                PendingTaskList = new BindableCollection<approvalVO>();
                this.PagingCmd = new ViewModels.DelegateCommand(PagingProcess);
                // The busy indicator is shown right away, and the second queued job hides it again
                // after InitialData.
                this.IsBusy = Visibility.Visible;

                if (dispatcher == null)
                {
                    dispatcher = new CALDAVIODispatcher(true);
                }

                // The initial load runs as a queued job rather than inline, and the hide-busy job
                // is added behind it.
                dispatcher.AddJob(new JobWithoutParam(InitialData));
                dispatcher.AddJob(new JobWithoutParam(() => { this.IsBusy = Visibility.Collapsed; }));
                
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when open good receipt history, exception{0}", ex.ToString()), "General", 1);
                // HandleException returns true when the UI Policy asks for a rethrow, and the bare
                // throw keeps the original stack trace.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        #endregion

        #region action
        /// <summary>
        /// Builds fresh criteria: page CURRENT_PAGE, page size Constants.MAX_RECORD, non-deleted
        /// rows, approver equal to the user's trimmed staff code, aprovalStatus "1" and the
        /// terminal's channel.
        /// </summary>
        private void InitPendingTaskSCO()
        {
            pendingTaskSearch = new approvalSCO();
            pendingTaskSearch.currentPage = CURRENT_PAGE;
            pendingTaskSearch.maxResult = Constants.MAX_RECORD;
            pendingTaskSearch.deleteFlag = false;
            // The Specified flag makes the WCF proxy serialize deleteFlag; without it the false
            // value would be left out of the request.
            pendingTaskSearch.deleteFlagSpecified = true;
            pendingTaskSearch.approverCode = new searchTextVO() { eq = securityService.CurrentUser.StaffCode.Trim() };
            pendingTaskSearch.aprovalStatus = new searchTextVO() { eq = "1" };
            pendingTaskSearch.channel = Config.GetInstance.Terminal.Channel;
        }

        /// <summary>
        /// Control paging 
        /// </summary>
        public void PagingProcess()
        {
            // LoadData reads PageSelected, so the view must update PageSelected before it invokes
            // this command.
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);

            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Event trigger when user double click on the selected Pending Task
        /// </summary>
        public void OnSelectedItem()
        {
            try
            {
                // With no row selected, a double click does nothing.
                if (SelectedPendingTask != null)
                {
                    OnDisplayPendingTaskDetail(SelectedPendingTask);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when doubleclick on pending task,exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Open the document behind the selected Pending Task
        /// </summary>
        public void OnDisplayPendingTaskDetail(approvalVO selectedPendingTask)
        {
            // Routes on the module code; any code not listed below opens nothing.
            switch (selectedPendingTask.module)
            {
                case "TF":
                case "TF_PROMO":
                case "TF_OOS":
                case "ADJ":
                    // Transfer and adjustment tasks fetch the full transfer by the task's
                    // refDocNumber.
                    transferVO transferVO = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().getTransferByTransferNumber(selectedPendingTask.refDocNumber);
                    dynamic stockTransferView = base.MainView.GetMDIView<ConfirmStockTransferViewModel>();
                    // An open stock transfer tab is closed first, so that a new one built for this
                    // transfer replaces it.
                    if (stockTransferView != null)
                    {
                        stockTransferView.TryClose();
                    }

                    // Status 0 gives true and any other status false; this is passed to the view
                    // as its pending-approval flag.
                    bool isPendingApproval = (transferVO.status == 0) ? true : false;
                    stockTransferView = new ConfirmStockTransferViewModel(transferVO, false, isPendingApproval);
                    stockTransferView.DisplayName = LanguageResource.GetLanguage("DisplayStockTransfer");
                    base.MainView.ActivateItem(stockTransferView);
                    break;
                case "PROMOTION":
                case "CRM":
                    // Promotion and CRM tasks look up the rule by refDocNumber through the
                    // promotion service.
                    promotionRuleVO promoRule = CALDAVIOUnityContainer.Current.GetInstance<IPromotionService>().getPromotionByCode(selectedPendingTask.refDocNumber);
                    if (promoRule != null)
                    {
                        dynamic targetView = null;
                        List<object> param = new List<object>();
                        Type target = null;
                        // promotionType picks the screen: 1 the CRM pharmacy view, 4 the CRM
                        // program view, 2 the special promotion view and anything else the general
                        // promotion view; each gets the rule as its only parameter.
                        switch (promoRule.promotionType)
                        {
                            case 1:
                                target = typeof(BriviRen.Promotion.Views.CRMPharmacyPromotionViewModel);
                                targetView = base.MainView.GetMDIView<BriviRen.Promotion.Views.CRMPharmacyPromotionViewModel>();
                                param.Add(promoRule);
                                break;
                            case 4:
                                target = typeof(BriviRen.Promotion.Views.CRMProgramViewModel);
                                targetView = base.MainView.GetMDIView<BriviRen.Promotion.Views.CRMProgramViewModel>();
                                param.Add(promoRule);
                                break;
                            case 2:
                                target = typeof(BriviRen.Promotion.Views.PromotionSpecialViewModel);
                                targetView = base.MainView.GetMDIView<BriviRen.Promotion.Views.PromotionSpecialViewModel>();
                                param.Add(promoRule);
                                break;
                            default:
                                target = typeof(BriviRen.Promotion.View.PromotionViewModel);
                                targetView = base.MainView.GetMDIView<BriviRen.Promotion.View.PromotionViewModel>();
                                param.Add(promoRule);
                                break;
                        }
                        // Because targetView is dynamic, Construct and ReloadView bind at run
                        // time: a new instance of the chosen type is constructed with the rule,
                        // while a tab that is already open is reloaded in place.
                        if (targetView == null)
                        {
                            targetView = Activator.CreateInstance(target);
                            targetView.Construct(param.ToArray());
                        }
                        else
                            targetView.ReloadView(param.ToArray());

                        base.MainView.ActivateItem(targetView);
                    }
                    else
                    {
                        // When no rule comes back, an error is logged and no tab opens.
                        LogUtil.WriteLog(string.Format("OnDisplayPendingTaskDetail, can't find promotionRule data for {0} and Type: {1}", SelectedPendingTask.refDocNumber, SelectedPendingTask.GetType().FullName), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                    }
                    
                    break;
                case "RR":
                    // Return requests are fetched by refDocNumber, and any open return request tab
                    // is closed before a new one is created.
                    returnRequestVO rrVO = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().getReturnRequestByNumber(selectedPendingTask.refDocNumber);

                    dynamic returnView = base.MainView.GetMDIView<ReturnRequestViewModel>();
                    if (returnView != null)
                    {
                        returnView.TryClose();
                    }

                    // A new view in SetApproval mode is built only when the return request was
                    // found.
                    if (rrVO != null)
                    {
                        returnView = new ReturnRequestViewModel(rrVO, ReturnRequestMode.SetApproval);
                    }

                    returnView.DisplayName = LanguageResource.GetLanguage("ViewReturnRequest");
                    base.MainView.ActivateItem(returnView);

                    break;
            }
        }

        /// <summary>
        /// Load data to view
        /// </summary>
        public void LoadData()
        {
            // Reloads one page: it clears the list, sends PageSelected as currentPage and sets the
            // approver code again from the current user, leaving all other criteria as they are.
            try
            {
                PendingTaskList.Clear();

                CurrentTaskStatus = LanguageResource.GetLanguage("LoadingPendingTask");

                pendingTaskSearch.currentPage = PageSelected;
                pendingTaskSearch.approverCode = new searchTextVO() { eq = securityService.CurrentUser.StaffCode.Trim() }; 

                approvalVO[] result = dataService.searchPendingTask(pendingTaskSearch);
                // Only a null result counts as no data; an empty array is added as it is, with no
                // warning and no change to the paging state.
                if (result != null)
                {
                    PendingTaskList.AddRange(result);
                    // Each non-null page selects its first row, or null when the array is empty.
                    SelectedIndex = 0;
                    SelectedPendingTask = result.FirstOrDefault();
                }
                else
                {
                    //show empty
                    HavePage = false;
                    // MAX_PAGE is reset to 0 before PageSelected is set to 1, so the setter
                    // reports all four CanGo* flags as false.
                    MAX_PAGE = 0;
                    PageSelected = 1;
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("DataNotFound"));
                }
                // The status text is cleared only on the normal path; an exception leaves the
                // loading message showing.
                CurrentTaskStatus = null;
            }
            catch (Exception ex)
            {
                // A missing service endpoint only shows a disconnect warning; other exceptions are
                // logged and passed to the UI Policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load data for receipt history, exception{0}", ex.ToString()), "General", 2);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// Get data and paging
        /// </summary>
        public void SearchPendingTask()
        {
            try
            {
                HavePage = true;
                // Rebuilding the criteria drops any date range left from the previous search
                // before the current dates are applied.
                InitPendingTaskSCO();
                // The page is reset before the job is queued, so the job's LoadData asks for page
                // 1.
                PageSelected = 1;

                #region Search Criteria
                searchDateVO createdDate = new searchDateVO();
                if (CreatedFromDate != null)
                {
                    createdDate.ge = CreatedFromDate.Value;
                    createdDate.geSpecified = true;
                }

                if (CreatedToDate != null)
                {
                    createdDate.le = CreatedToDate.Value;
                    createdDate.leSpecified = true;
                }

                // Each bound is sent only when its Specified flag is set, so a null From or To
                // date leaves that side open, and with both null the range has no bounds.
                searchDateVO approvedDate = new searchDateVO();
                if (ApprovedFromDate != null)
                {
                    approvedDate.ge = ApprovedFromDate.Value;
                    approvedDate.geSpecified = true;
                }

                if (ApprovedToDate != null)
                {
                    approvedDate.le = ApprovedToDate.Value;
                    approvedDate.leSpecified = true;
                }

                // The approved range goes into the shared criteria that LoadData, GetPages and the
                // count call all read.
                pendingTaskSearch.approvedDate = approvedDate;
                #endregion
                if (dispatcher == null)
                {
                    dispatcher = new CALDAVIODispatcher(true);
                }
                // The job shows the busy indicator, loads page 1, and only when rows came back
                // counts records for the page list and total; a search that finds nothing leaves
                // the earlier page list and total as they were.
                dispatcher.AddJob(new JobWithoutParam( () =>
                {
                    this.IsBusy = Visibility.Visible;
                    LoadData();
                    if (PendingTaskList != null && PendingTaskList.Count > 0)
                    {
                        GetPages(pendingTaskSearch);
                        long numberOfPendingTask = dataService.countPendingTasks(pendingTaskSearch);
                        TotalPendingTaskQty = Convert.ToDecimal(numberOfPendingTask);                        
                    }
                }));
                // Queued behind the load job, so the busy indicator shown inside that job is
                // hidden after it.
                dispatcher.AddJob(new JobWithoutParam(() => { this.IsBusy = Visibility.Collapsed; }));
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when search good receipt, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Prepare the paging information
        /// </summary>
        private void GetPages(approvalSCO pendingTaskSearch)
        {
            logWriter.Write("Begin get pages", "General", 2);
            try
            {
                //count the records
                long number = dataService.countPendingTasks(pendingTaskSearch);
                // Ceiling division: with a page size of 20, 40 records give 40 % 20 = 0 and 2
                // pages, while 45 records leave remainder 5, so 45 / 20 = 2 plus 1 gives 3 pages.
                MAX_RECORDS = number;                
                if ((MAX_RECORDS % Constants.MAX_RECORD) == 0)
                {                    
                    MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                }
                else
                {
                    MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                    MAX_PAGE = MAX_PAGE + 1;
                }

                // A new collection each time, so its setter notifies the view; it holds
                // 1..MAX_PAGE and is empty when the count is 0.
                PagePendingTaskList = new BindableCollection<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    PagePendingTaskList.Add(i);
                }
                // With zero pages, PageSelected and HavePage keep their previous values.
                if (MAX_PAGE > 0)
                {
                    PageSelected = 1;
                    HavePage = true;
                }

                // CanGoNext and CanGoLast depend on MAX_PAGE, which changed here even if
                // PageSelected did not, so they are raised explicitly.
                NotifyOfPropertyChange("PagePendingTaskList");
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// New option when user choose from combobox advance search
        /// </summary>
        public void Paging(string option)
        {
            // The option argument is not read; the method reloads the page held in PageSelected.
            logWriter.Write("Begin paging", "General", 2);
            LoadData();
            logWriter.Write("End paging", "General", 2);
        }

        /// <summary>
        /// Go to the first page
        /// </summary>
        public void GoFirst()
        {
            // LoadData runs even when the page did not change, so on page 1 it fetches the same
            // page again.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            LoadData();
        }

        /// <summary>
        /// Go to the previous page
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                // Guarded by CanGoPrevious, so the page never drops below 1.
                PageSelected--;
            }
            LoadData();
        }

        /// <summary>
        /// Go to the next page
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                // Guarded by CanGoNext, so the page never goes past MAX_PAGE.
                PageSelected++;
            }
            LoadData();
        }

        /// <summary>
        /// Go to the last page
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                this.PageSelected = MAX_PAGE;
            }
            LoadData();
        }

        /// <summary>
        /// Action performed for Screen initialization
        /// </summary>
        public void InitialData()
        {
            // Runs the same load-then-count sequence as the search job, but with the criteria
            // built in the constructor, so no date range applies.
            try
            {
                LoadData();
                if (PendingTaskList != null && PendingTaskList.Count > 0)
                {
                    GetPages(pendingTaskSearch);
                    long numberOfReceipt = dataService.countPendingTasks(pendingTaskSearch);
                    TotalPendingTaskQty = Convert.ToDecimal(numberOfReceipt);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when initial data for receipt history, exception{0}", ex.ToString()), "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            
        }

        /// <summary>
        /// Clear button. Clear will clean up to empty criteria
        /// </summary>
        public void Clear()
        {
            // Only the four date inputs are reset; the list, the shared criteria and the paging
            // state stay until the next search.
            CreatedFromDate = null;
            CreatedToDate = null;
            ApprovedFromDate = null;
            ApprovedToDate = null;
        }
        #endregion
    }
}
