/*
 * Drives a tab that lists goods receipts page by page from the purchase service, and lets the user
 * filter, open, delete and import them. The constructor checks permissions, loads receiving
 * locations, builds the shared goodsReceiptSCO search object and queues InitialData on a
 * CALDAVIODispatcher. SearchGoodsReceipt rebuilds that object from the bound filters and queues
 * the same steps: load, page count and total. The paging methods change PageSelected and call
 * LoadData, which copies the page into the search object before it queries the service. The Excel
 * import reads the first worksheet, validates it against an XML format file on a background thread
 * and uploads it as XML under a server job, which a DispatcherTimer polls until the job ends. The
 * import steps share success, removeLines, startRow and sheetName, so they must run in the order
 * ImportDKSH, FormatDataTable, CheckFormat, CheckData, WriteXml.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.PurchaseServices;
using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.MasterDataServices;
using MivoLix.ViewModels;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using SpreadsheetGear;
using System.Xml;
using System.ServiceModel;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Threading;
using System.Globalization;
using MivoLix.Views.Common;
using System.Text.RegularExpressions;
using MivoLix.CustomException;
using dataFile = BriviRen.WSProxy.WcfPurchaseService.dataFile;
using searchTextVO = BriviRen.WSProxy.WcfPurchaseService.searchTextVO;
using searchDateVO = BriviRen.WSProxy.WcfPurchaseService.searchDateVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for ReceiptsHistoryModel
    /// </summary>
    public sealed class ReceiptsHistoryModel : MDITabViewBase<IPurchaseService>
    {
        #region Variables and Properties

        /// <summary>
        /// Created on first need by the constructor or by SearchGoodsReceipt and then reused, so
        /// load jobs from both go to one CALDAVIODispatcher instance.
        /// </summary>
        private CALDAVIODispatcher dispatcher;
        /// <summary>
        /// Page count for the current search. GetPages sets it, LoadData resets it to 0 when the
        /// service returns null, and CanGoNext, CanGoLast and GoLast read it.
        /// </summary>
        private int MAX_PAGE;
        /// <summary>
        /// Total number of matching receipts reported by countReceipts; GetPages derives MAX_PAGE
        /// from it.
        /// </summary>
        private long MAX_RECORDS;

        /// <summary>
        /// Result of the view-history permission check; when it is false, the constructor throws
        /// before any other setup runs.
        /// </summary>
        private bool canViewListGR_His;

        /// <summary>
        /// Receipt number search text property.
        /// </summary>
        private string keywordReceiptSearch;

        /// <summary>
        /// Read only when SearchGoodsReceipt runs, where a non-null value is trimmed and sent as an
        /// exact-match receipt number filter, so typing alone does not refresh the list.
        /// </summary>
        public string KeywordReceiptSearch
        {
            get { return keywordReceiptSearch; }
            set
            {
                keywordReceiptSearch = value;
                NotifyOfPropertyChange(() => KeywordReceiptSearch);
            }
        }

        /// <summary>
        /// A command to process search goods receipt.
        /// </summary>
        private ICommand searchGoodsReceiptCmd;

        public ICommand SearchGoodsReceiptCmd
        {
            get { return searchGoodsReceiptCmd; }
            set { searchGoodsReceiptCmd = value; }
        }

        /// <summary>
        /// Goods receipt information property.
        /// </summary>
        private BindableCollection<goodsReceiptVO> goodsReceiptList;

        /// <summary>
        /// The constructor creates this collection once, and LoadData then clears and refills it in
        /// place, so the same instance stays bound while pages change.
        /// </summary>
        public BindableCollection<goodsReceiptVO> GoodsReceiptList
        {
            get { return goodsReceiptList; }
            set
            {
                goodsReceiptList = value;
                NotifyOfPropertyChange("GoodsReceiptList");
            }
        }


        #region Search parameter
        /// <summary>
        /// From Date property.
        /// </summary>
        private DateTime? _fromDate;

        /// <summary>
        /// FromDate and ToDate become the ge and le bounds of the search date filter in
        /// SearchGoodsReceipt; a null value leaves that side open.
        /// </summary>
        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                NotifyOfPropertyChange(() => FromDate);
            }
        }

        /// <summary>
        /// To Date property.
        /// </summary>
        private DateTime? _toDate;

        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                NotifyOfPropertyChange(() => ToDate);
            }
        }

        /// <summary>
        /// From Date property.
        /// </summary>
        private DateTime? _actualFromDate;

        /// <summary>
        /// Feeds the separate actualDate filter, which is built the same way as the date filter.
        /// </summary>
        public DateTime? ActualFromDate
        {
            get { return _actualFromDate; }
            set
            {
                _actualFromDate = value;
                NotifyOfPropertyChange(() => ActualFromDate);
            }
        }

        /// <summary>
        /// To Date property.
        /// </summary>
        private DateTime? _actualToDate;

        public DateTime? ActualToDate
        {
            get { return _actualToDate; }
            set
            {
                _actualToDate = value;
                NotifyOfPropertyChange(() => ActualToDate);
            }
        }

        private decimal _totalReceivedQty;

        /// <summary>
        /// Set from CountReceivedQty for the whole search, not just the page shown, and only after
        /// a load that returned rows; otherwise it keeps its last value.
        /// </summary>
        public decimal TotalReceivedQty
        {
            get { return _totalReceivedQty; }
            set
            {
                _totalReceivedQty = value;
                NotifyOfPropertyChange(() => TotalReceivedQty);
            }
        }


        #endregion

        /// <summary>
        /// Current Good Receipt information property.
        /// </summary>
        public goodsReceiptVO selectedGoodsReceipt;
        /// <summary>
        /// CanDelete reads this property, so its change is raised here as well; Caliburn.Micro uses
        /// that Can-prefixed property to enable the Delete action.
        /// </summary>
        public goodsReceiptVO SelectedGoodsReceipt
        {
            get { return selectedGoodsReceipt; }
            set
            {
                selectedGoodsReceipt = value;
                NotifyOfPropertyChange(() => SelectedGoodsReceipt);

                NotifyOfPropertyChange(() => CanDelete);
            }
        }

        /// <summary>
        /// 1-based page number that LoadData sends to the service as currentPage.
        /// </summary>
        private int pageSelected = 1;
        /// <summary>
        /// Starting page copied into each fresh search object by InitGoodsReceiptSCO; LoadData
        /// overwrites it with PageSelected before each query.
        /// </summary>
        private int CURRENT_PAGE = 1;
        /// <summary>
        /// Each set raises all four navigation guards, because each guard compares against this
        /// value. The setter accepts any number; the Go methods and the page list from GetPages
        /// supply values from 1 to MAX_PAGE.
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
        /// A command to page process.
        /// </summary>
        public ICommand _pagingCmd;

        /// <summary>
        /// Runs PagingProcess, which reloads whatever page PageSelected holds at that moment.
        /// </summary>
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }

        /// <summary>
        /// Page list property.
        /// </summary>
        private BindableCollection<int> _pageGoodsReceiptList;

        /// <summary>
        /// Holds the numbers 1 through MAX_PAGE; GetPages rebuilds it after each load that returns
        /// rows.
        /// </summary>
        public BindableCollection<int> PageGoodsReceiptList
        {
            get { return _pageGoodsReceiptList; }
            set
            {
                _pageGoodsReceiptList = value;
                NotifyOfPropertyChange("PageGoodsReceiptList");
            }
        }

        /// <summary>
        /// Search Goods Receipt criteria
        /// </summary>
        private goodsReceiptSCO goodsReceiptSearch;

        /// <summary>
        /// Can go to the first page.
        /// </summary>
        public bool CanGoFirst
        {
            // Under Caliburn.Micro conventions these Can properties guard the GoFirst, GoPrevious,
            // GoNext and GoLast actions of the same names.
            get
            {
                return PageSelected > 1;
            }
        }

        /// <summary>
        /// Can go to the previous page.
        /// </summary>
        public bool CanGoPrevious
        {
            get

            {
                return PageSelected > 1;
            }
        }

        /// <summary>
        /// Can go to the next page.
        /// </summary>
        public bool CanGoNext
        {
            get

            {
                // While MAX_PAGE is 0, before a successful count or after a null result, this is
                // false on every page.
                return PageSelected < MAX_PAGE;
            }
        }

        /// <summary>
        /// Can go to the last page.
        /// </summary>
        public bool CanGoLast
        {
            get
            {
                return PageSelected < MAX_PAGE;
            }
        }

        /// <summary>
        /// Have page property.
        /// </summary>
        private bool havePage;

        /// <summary>
        /// Controls whether the paging control shows. It is false at start and after a null result,
        /// and set true by SearchGoodsReceipt before loading and by GetPages when at least one page
        /// exists.
        /// </summary>
        public bool HavePage
        {
            get { return havePage; }
            set
            {
                havePage = value;
                NotifyOfPropertyChange("HavePage");
            }
        }


        private int selectedIndex;
        /// <summary>
        /// LoadData sets this to 0 after filling a page, so the first row is selected together with
        /// SelectedGoodsReceipt.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                NotifyOfPropertyChange("SelectedIndex");
            }
        }

        #region "Phan quyen"
        /// <summary>
        /// Set once in the constructor from permission checks and not recomputed while the tab is
        /// open.
        /// </summary>
        public bool CanAdd { get; set; }
        /// <summary>
        /// When this is false, OnSelectedItem returns without opening the detail tab.
        /// </summary>
        public bool CanViewDetail { get; set; }
        #endregion "Phan quyen"


        /// <summary>
        /// Location of Source
        /// </summary>
        private BindableCollection<inventoryVO> receivingLocation = new BindableCollection<inventoryVO>();

        /// <summary>
        /// Locations from LoadReceivingLocations. It stays the empty collection created with the
        /// field when the service returns null or fails, and InitGoodsReceiptSCO uses its codes as
        /// the default location filter.
        /// </summary>
        public BindableCollection<inventoryVO> ReceivingLocation
        {
            get { return receivingLocation; }
            set
            {
                receivingLocation = value;
                NotifyOfPropertyChange(() => ReceivingLocation);
            }
        }

        /// <summary>
        /// Selected Locations
        /// </summary>
        private IList selectedReceivingLocations;

        /// <summary>
        /// SearchGoodsReceipt turns the inventoryVO items in this list into an in filter, but only
        /// when the list is non-empty and also implements IList&lt;object&gt;.
        /// </summary>
        public IList SelectedReceivingLocations
        {
            get { return selectedReceivingLocations; }
            set
            {
                selectedReceivingLocations = value;
                NotifyOfPropertyChange(() => SelectedReceivingLocations);
            }
        }

        #region Import


        /// <summary>
        /// The constructor decides both import properties once, from the terminal channel.
        /// </summary>
        public bool CanImportDKSH { get; set; }

        public Visibility ImportDKSHFlag { get; set; }

        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters here. Permission checks come first, so an unauthorized user gets a
        /// SecurityException before any service call. Locations load before InitGoodsReceiptSCO
        /// reads them. GoodsReceiptList exists before InitialData is queued to clear and fill it.
        /// </summary>
        public ReceiptsHistoryModel()
        {
            // jobId stays -1 until ExecuteImport gets an id from addJob; success starts true for
            // the import steps.
            jobId = -1;
            success = true;
            // Captures the dispatcher of the creating thread; DoImport runs on another thread and
            // posts its dialogs through this one.
            UIDispatcher = Dispatcher.CurrentDispatcher;
            sheetName = string.Empty;
            // Default first sheet row for imports, kept when the format file has no startRow
            // element.
            startRow = 1;
            try
            {
                // Check permission
                if (securityService != null)
                {
                    // When this permission is missing, the catch block below catches the
                    // SecurityException, logs it and rethrows it only if the UI exception policy
                    // asks for that.
                    canViewListGR_His = securityService.Authorize(ListOperationName_New.V_Good_Receipt_His);
                    if (!canViewListGR_His)
                    {
                        throw new CustomException.SecurityException(ListOperationName_New.V_Good_Receipt_His, securityService.CurrentUser.StaffCode, string.Empty);
                    }
                }

                // These HavePermission results fix the add, detail and delete rights for this tab.
                // _canDelete is only half of CanDelete, which also needs a selected row.
                CanAdd = HavePermission(ListOperationName_New.A_Good_Receipt);
                NotifyOfPropertyChange(() => CanAdd);

                CanViewDetail = HavePermission(ListOperationName_New.V_Good_Receipt);

                _canDelete = HavePermission(ListOperationName_New.D_Good_Receipt);

                // The import button is visible and enabled only when the terminal channel equals
                // "P"; every other channel hides it.
                if (Config.GetInstance.Terminal.Channel.Equals("P"))
                {
                    this.ImportDKSHFlag = Visibility.Visible;
                    this.CanImportDKSH = true;

                    NotifyOfPropertyChange(() => ImportDKSHFlag);
                    NotifyOfPropertyChange(()=> CanImportDKSH);
                }
                else
                {
                    this.ImportDKSHFlag = Visibility.Collapsed;
                    this.CanImportDKSH = false;

                    NotifyOfPropertyChange(() => ImportDKSHFlag);
                    NotifyOfPropertyChange(()=> CanImportDKSH);
                }

                // Init a icon logo.
                IconLogo = "../../../images/NavigatorIcon/NewIcon/receipt_history.png";

                // Init a display name.
                DisplayName = LanguageResource.GetLanguage("ReceiptsHistory");

                // Default setting for paging control, not display at the first time load search result empty
                HavePage = false;

                // Initialize location permission when user logged in.
                LoadReceivingLocations();
                // Must follow LoadReceivingLocations, because the default location filter is
                // copied from ReceivingLocation.
                InitGoodsReceiptSCO();


                // Initialize purchase list.
                GoodsReceiptList = new BindableCollection<goodsReceiptVO>();

                // Init a command issued when user clicks on a page paging.
                PagingCmd = new DelegateCommand(PagingProcess);

                // A command issued when user clicks Search button.
                SearchGoodsReceiptCmd = new DelegateCommand(SearchGoodsReceipt);

                // The busy overlay stays up until the second queued job runs, after InitialData.
                IsBusy = Visibility.Visible;

                if (dispatcher == null)
                {
                    dispatcher = new CALDAVIODispatcher(true);
                }

                dispatcher.AddJob(new JobWithoutParam(InitialData));
                dispatcher.AddJob(new JobWithoutParam(() => { IsBusy = Visibility.Collapsed; }));
            }
            catch (Exception ex)
            {
                // Any failure here, including the permission exception, is logged and then passed
                // to the UI policy, which decides whether the constructor rethrows.
                logWriter.Write(string.Format("Exception when open good receipt history, exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        #endregion

        #region Paging

        /// <summary>
        /// Load data search
        /// </summary>
        public void LoadData()
        {
            // Fetches the page in PageSelected for the criteria in goodsReceiptSearch and replaces
            // the list contents. It does not recount pages, so callers that start a new search
            // call GetPages after it.
            try
            {
                //clear truoc khi add
                GoodsReceiptList.Clear();
                CurrentTaskStatus = LanguageResource.GetLanguage("LoadingReceiptHistory");

                // The search object is shared, and writing the page here means every caller only
                // needs to set PageSelected first.
                goodsReceiptSearch.currentPage = PageSelected;
                var receiptsSearch = dataService.searchReceipts(goodsReceiptSearch);

                // Only a null reply counts as no data: paging is hidden, MAX_PAGE goes to 0 and
                // the page to 1, so every navigation guard turns false. An empty array fills
                // nothing and shows no warning.
                if (receiptsSearch != null)
                {
                    GoodsReceiptList.AddRange(receiptsSearch);
                    SelectedIndex = 0;
                    SelectedGoodsReceipt = receiptsSearch.FirstOrDefault();
                }
                else
                {
                    HavePage = false;
                    MAX_PAGE = 0;
                    PageSelected = 1;
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("DataNotFound"));
                }

                CurrentTaskStatus = null;
            }
            catch (Exception ex)
            {
                // A missing endpoint shows a server-disconnect warning and skips the exception
                // policy; any other error is logged and handled by the UI policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load data for receipt history, exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.High);
                    if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the first queued job. It loads page 1 with the default criteria and, only when
        /// rows came back, counts the pages and the total received quantity for the same criteria.
        /// </summary>
        public void InitialData()
        {
            try
            {
                // Load data search with default setting
                LoadData();
                // Init Page if data in GoodsReceiptList is not empty
                if (GoodsReceiptList != null && GoodsReceiptList.Count > 0)
                {
                    GetPages(goodsReceiptSearch);
                    TotalReceivedQty = dataService.CountReceivedQty(goodsReceiptSearch);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when initial data for receipt history, exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.High);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Get pages.
        /// </summary>
        private void GetPages(goodsReceiptSCO receiptSearch)
        {
            // Counts all matching receipts, turns the count into a page total and rebuilds the
            // page list.
            logWriter.Write("Begin get pages", "General", BriviRen.Framework.Priority.High);
            try
            {
                MAX_RECORDS = dataService.countReceipts(receiptSearch);
                // The cast applies to MAX_RECORDS before the division, and integer division drops
                // the remainder, which the next line adds back as one more page. Example: if
                // MAX_RECORD were 20 and 45 receipts matched, 45 / 20 is 2 and 45 % 20 is 5, so
                // MAX_PAGE becomes 3.
                MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                if (MAX_RECORDS % Constants.MAX_RECORD != 0)
                    MAX_PAGE++;

                PageGoodsReceiptList = new BindableCollection<int>();
                for (var count = 1; count <= MAX_PAGE; count++)
                {
                    PageGoodsReceiptList.Add(count);
                }

                // With no pages, PageSelected and HavePage keep their values, but the notices
                // below still refresh the next and last guards against the new MAX_PAGE.
                if (MAX_PAGE > 0)
                {
                    PageSelected = 1;
                    HavePage = true;
                }
                NotifyOfPropertyChange("PageGoodsReceiptList");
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
                    logWriter.Write("End get pages", "General", BriviRen.Framework.Priority.High);
                    if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Paging control
        /// </summary>
        /// <param name="option"></param>
        public void Paging(string option)
        {
            // The option argument is not read; this reloads the page already held in PageSelected.
            logWriter.Write("Begin paging", "General", BriviRen.Framework.Priority.High);

            LoadData();

            logWriter.Write("End paging", "General", BriviRen.Framework.Priority.High);
        }

        /// <summary>
        /// go to the first page.
        /// </summary>
        public void GoFirst()
        {
            // PageSelected changes only when the guard allows it, but LoadData runs in both cases,
            // so on page 1 this reloads page 1.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }

            LoadData();
        }

        /// <summary>
        /// go to the previous page.
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }

            LoadData();
        }

        /// <summary>
        /// go to the next page.
        /// </summary>
        public void GoNext()
        {
            // Example: on page 2 of 3 the guard is true, PageSelected becomes 3 and LoadData
            // fetches page 3. On page 3 the guard is false and page 3 is fetched again.
            if (CanGoNext)
            {
                PageSelected++;
            }

            LoadData();
        }

        /// <summary>
        /// go to the last page.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                // MAX_PAGE comes from the last GetPages call, so this is the last page of that
                // count.
                PageSelected = MAX_PAGE;
            }

            LoadData();
        }

        /// <summary>
        /// Paging process for user enter a number into combobox
        /// </summary>
        public void PagingProcess()
        {

            // Called through PagingCmd. LoadData reads the current PageSelected, so the bound page
            // selection has to be set before the command runs.
            logWriter.Write("Begin paging when user enter into combobox", "General",
                            BriviRen.Framework.Priority.High);

            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General",
                            BriviRen.Framework.Priority.High);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        private bool Check()
        {
            Regex rex = new Regex(@"^\d+$");
            if (string.IsNullOrWhiteSpace(KeywordReceiptSearch))
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Opens a DisplayGoodsReceiptModel for the selected receipt as a new item in MainView;
        /// nothing happens without the detail permission or a selection.
        /// </summary>
        public void OnSelectedItem()
        {
            if (!CanViewDetail)
                return;
            try
            {
                if (SelectedGoodsReceipt != null)
                {
                    var displayModel = new DisplayGoodsReceiptModel(SelectedGoodsReceipt);

                    MainView.ActivateItem(displayModel);
                }

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when doubleclick on receipt history,exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Good Receipt function
        /// </summary>
        public void SearchGoodsReceipt()
        {
            // Builds a fresh search object, so no filter from an earlier search carries over, and
            // then queues the load on the dispatcher instead of loading at once.
            try
            {
                // Set before the queued load; LoadData sets HavePage back to false if the service
                // returns null.
                HavePage = true;
                PageSelected = 1;
                // The new object already filters on every loaded location, page 1, the page size,
                // non-deleted rows and the terminal channel.
                InitGoodsReceiptSCO();
                if (KeywordReceiptSearch != null)
                {
                    goodsReceiptSearch.receiptNumber = new searchTextVO { eq = KeywordReceiptSearch.Trim() };
                }
                // The location filter is replaced only for a non-empty list that implements
                // IList<object>; an empty list or any other list keeps the all-location default
                // from InitGoodsReceiptSCO.
                if (SelectedReceivingLocations != null && SelectedReceivingLocations.Count > 0 && SelectedReceivingLocations is IList<object>)
                {
                    var invenSearch = new searchTextVO();
                    List<string> invenCodes = new List<string>();
                    (SelectedReceivingLocations as IList<object>).Apply(x =>
                    {
                        // Items that are not inventoryVO are skipped, so the in list can be
                        // shorter than the selection.
                        inventoryVO invenOject = x as inventoryVO;
                        if (invenOject != null)
                        {
                            invenCodes.Add(invenOject.inventoryCode);
                        }
                    });
                    invenSearch.@in = invenCodes.ToArray();
                    goodsReceiptSearch.inventoryCode = invenSearch;
                }

                // The ge and le values count only when their Specified flags are true, as in the
                // XmlSerializer convention for optional value types, so a null date leaves that
                // side open.
                var receiptSearchDate = new searchDateVO();
                if (FromDate != null)
                {
                    receiptSearchDate.ge = FromDate.Value;
                    receiptSearchDate.geSpecified = true;
                }
                if (ToDate != null)
                {
                    receiptSearchDate.le = ToDate.Value;
                    receiptSearchDate.leSpecified = true;
                }

                // A date filter object is always attached, even when both bounds are unset.
                goodsReceiptSearch.date = receiptSearchDate;

                var actualDateSearch = new searchDateVO();
                if (ActualFromDate != null)
                {
                    actualDateSearch.ge = ActualFromDate.Value;
                    actualDateSearch.geSpecified = true;
                }
                if (ActualToDate != null)
                {
                    actualDateSearch.le = ActualToDate.Value;
                    actualDateSearch.leSpecified = true;
                }

                goodsReceiptSearch.actualDate = actualDateSearch;

                // Load data
                if (dispatcher == null)
                {
                    dispatcher = new CALDAVIODispatcher(true);
                }

                // Loading, paging and the total are queued on CALDAVIODispatcher so that the busy flag
                // is cleared by the next job, after this one finishes.
                dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    // This runs inside the job, after the search object is fully built, so the
                    // load sees the new criteria.
                    IsBusy = Visibility.Visible;

                    LoadData();

                    // Pages and the total are counted only when the first page had rows; after an
                    // empty result, the previous page list and total stay as they were.
                    if (GoodsReceiptList != null && GoodsReceiptList.Count > 0)
                    {
                        GetPages(goodsReceiptSearch);
                        TotalReceivedQty = dataService.CountReceivedQty(goodsReceiptSearch);
                    }
                }));

                dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    IsBusy = Visibility.Collapsed;
                }));

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when search good receipt, exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Clear all criteria search
        /// </summary>
        public void Clear()
        {
            // Resets the filter inputs only; the list and the search object keep their values
            // until SearchGoodsReceipt runs again.
            FromDate = null;
            ToDate = null;
            ActualFromDate = null;
            ActualToDate = null;
            KeywordReceiptSearch = null;
            // An empty array has Count 0, so the next search treats it as no selection and uses
            // the default location filter.
            SelectedReceivingLocations = new ArrayList[0];
        }

        #region Delete Goods Receipt
        private bool _canDelete;
        /// <summary>
        /// Caliburn.Micro uses this guard for Delete; it needs both the delete permission and a
        /// selected receipt.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return SelectedGoodsReceipt != null && _canDelete;
            }
            set
            {
                _canDelete = value;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes by receipt number, and then reloads the current page and
        /// total.
        /// </summary>
        public void Delete()
        {
            logWriter.Write("Begin delete item", "General", BriviRen.Framework.Priority.High);
            try
            {
                string message = LanguageResource.GetLanguage("DeleteCommonMessage");
                string caption = LanguageResource.GetLanguage("ConfirmMessage");

                if (DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Only the receipt number of the selected row is sent to the service.
                    dataService.DeleteGoodsReceipt(SelectedGoodsReceipt.receiptNumber);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete", "General", BriviRen.Framework.Priority.High);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }

            // Runs after the confirmation block and its catch, so the list refreshes even after a
            // declined delete, or a failed one that the policy did not rethrow.
            LoadData();
            if (GoodsReceiptList != null && GoodsReceiptList.Count > 0)
            {
                TotalReceivedQty = dataService.CountReceivedQty(goodsReceiptSearch);
            }
        }
        #endregion

        /// <summary>
        /// Replaces goodsReceiptSearch with defaults: the first page, Constants.MAX_RECORD rows per
        /// page, non-deleted rows only, and the terminal channel.
        /// </summary>
        private void InitGoodsReceiptSCO()
        {
            goodsReceiptSearch = new goodsReceiptSCO();
            goodsReceiptSearch.currentPage = CURRENT_PAGE;
            goodsReceiptSearch.maxResult = Constants.MAX_RECORD;

            // deleteFlagSpecified must be true for the false value to be sent; by the Specified
            // convention an unset flag leaves the element out.
            goodsReceiptSearch.deleteFlag = false;
            goodsReceiptSearch.deleteFlagSpecified = true;
            goodsReceiptSearch.channel = Config.GetInstance.Terminal.Channel;

            // Before a search, the location filter covers every location loaded for this terminal.
            // SearchGoodsReceipt replaces it when the user picks locations. If no location was
            // loaded, the filter holds none.
            goodsReceiptSearch.inventoryCode = new searchTextVO { @in = ReceivingLocation.Select(x => x.inventoryCode).ToArray() };

        }

        /// <summary>
        /// Search and load receiving location
        /// </summary>
        private void LoadReceivingLocations()
        {
            // Asks the inventory service for non-deleted locations of the terminal channel,
            // limited by counter codes that depend on the client type.
            try
            {
                var searchService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                inventoryVO[] inventory = null;

                string[] belongCounterLst = null;

                // A counter terminal sends its own store ID, an office terminal sends an empty
                // array, and any other client type sends null.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    belongCounterLst = new string[] { Config.GetInstance.Store.ID };
                }
                else if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    belongCounterLst = new string[] { };
                }

                inventory = searchService.searchInventory(new inventorySCO { belongCounterCodes = belongCounterLst, channel = Config.GetInstance.Terminal.Channel, deleteFlagSpecified = true, deleteFlag = false });
                // A null reply leaves ReceivingLocation as the empty collection created with the
                // field.
                if (inventory != null)
                {
                    ReceivingLocation = new BindableCollection<inventoryVO>(inventory);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("LoadReceivingLocations() have error"), "General");
                // Location load failures go to the data access policy and are not rethrown, so
                // ReceivingLocation can stay empty.
                ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.DataAccess);
            }
        }

        #region Import data from Excel file
        /// <summary>
        /// LoadFormatImport loads this format file on first use, and every import step reuses it;
        /// it names the columns, their types and required flags, the start row and the XML element
        /// names.
        /// </summary>
        private XmlDocument formatImport;
        /// <summary>
        /// Holds the first worksheet as text, trimmed of blank rows by FormatDataTable; DoImport
        /// replaces it from its background thread.
        /// </summary>
        private DataTable _itemListTable;
        private bool _isImport;

        private jobVO _job;

        /// <summary>
        /// Created for each import to poll the server job every five seconds; ImportCompleted stops
        /// it and detaches the handler.
        /// </summary>
        private DispatcherTimer _timer;

        // Store error message while importing file
        private List<ErrorImportDTO> errorImportFileList;

        public DataTable ItemListTable
        {
            get { return _itemListTable; }
            set
            {
                _itemListTable = value;
                NotifyOfPropertyChange(() => ItemListTable);
            }
        }

        /// <summary>
        /// Property unusing now, using IsBusy instead of this.
        /// </summary>
        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        /// <summary>
        /// Job instance for importing file.
        /// </summary>
        public jobVO Job
        {
            get { return _job; }
            set
            {
                _job = value;
                NotifyOfPropertyChange(() => Job);
            }
        }

        /// <summary>
        /// DoImport sets this from CheckData; a non-empty list stops the import, and the list is
        /// shown in the error dialog.
        /// </summary>
        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set { errorImportFileList = value; }
        }

        /// <summary>
        /// To import DKSH file.
        /// </summary>
        public void ImportDKSH()
        {
            // Runs on the UI thread. It picks a file, reads the first sheet into ItemListTable and
            // starts the polling timer, then hands validation and upload to a new thread running
            // DoImport.
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ".xlsx;.xls";
                dialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                bool? result = DialogHelper.ShowOpenFileDialog(dialog);
                // Reset the preset area for printing so that user can change print area.
                App._fpreset();

                // A cancelled dialog gives false, and then nothing else happens.
                if (result.Value)
                {
                    ItemListTable = new DataTable();
                    string fileName = dialog.FileName;
                    if (!File.Exists(fileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    IWorkbook workbook = Factory.GetWorkbook(fileName);

                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }
                    XmlElement root = formatImport.DocumentElement;

                    XmlElement startRowElement = root["startRow"];
                    // When the element exists but is not a whole number, TryParse leaves 0 and
                    // startRow is set back to 1; when the element is missing, startRow keeps its
                    // earlier value.
                    if (startRowElement != null && root != null && !Int32.TryParse(startRowElement.InnerText, out startRow))
                    {
                        startRow = 1;
                    }
                    int maxRow = workbook.Worksheets[0].UsedRange.RowCount;
                    int maxCol = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    // Range takes zero-based row and column indexes, so with startRow 3 the read
                    // begins at index 2, the third sheet row; the end comes from the used-range
                    // size.
                    var cellValue = workbook.Worksheets[0].Range[startRow - 1, 0, maxRow + 1, maxCol - 1];
                    // AllText reads every cell as text, so CheckData and WriteXml parse numbers
                    // and date serials from strings.
                    ItemListTable = cellValue.GetDataTable(SpreadsheetGear.Data.GetDataFlags.AllText);
                    for (int col = 0; col < ItemListTable.Columns.Count; col++)
                    {
                        // Names are trimmed so CheckFormat can match them to the format file
                        // without stray spaces.
                        ItemListTable.Columns[col].ColumnName = ItemListTable.Columns[col].ColumnName.Trim();
                    }

                    IsBusy = Visibility.Visible;

                    // jobId is reset before the timer starts, so a tick that comes before
                    // ExecuteImport sets a new id does not poll the previous import's job.
                    jobId = -1;
                    _timer = new DispatcherTimer();
                    _timer.Tick += Dispatcher_Tick;
                    _timer.Interval = TimeSpan.FromSeconds(5);
                    _timer.Start();

                    // DoImport and the upload run on this new thread while the timer ticks on the
                    // UI thread.
                    Thread the = new Thread(() =>
                    {
                        DoImport();
                    });
                    the.Start();
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the file stops the timer through ImportCompleted and
                // reports an invalid format.
                IsBusy = Visibility.Collapsed;
                ImportCompleted();
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("InvalidFormat"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Import all data from file, validate value with satisfied format and valid value from server.
        /// </summary>
        private void DoImport()
        {
            // Order matters here: FormatDataTable fills removeLines, which CheckData and WriteXml
            // need, through GetLineRow, to report sheet line numbers.
            try
            {
                ItemListTable = FormatDataTable(ItemListTable);
                // A sheet holding only blank rows ends here with MSG_IMP_001.
                if (ItemListTable.Rows.Count == 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    ImportCompleted();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }

                // Every column named in the format file must exist in the table; extra columns are
                // allowed.
                if (!CheckFormat(ItemListTable))
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    ImportCompleted();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }

                // Data from file and validate
                ErrorImportFileList = CheckData(ItemListTable);
                
                // At this point success comes from CheckData, the last step that set it; it is
                // false only when validation itself threw.
                if (!success)
                {
                    // The language provider comes from the application resources, and the message
                    // text is looked up inside the action that UIDispatcher runs.
                    var l_xmlProvider = ((XmlDataProvider)Application.Current.Resources["Language"]);
                    Action dialogInvalidMessage = () =>
                    {
                        DialogHelper.ShowErrorMessage(BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                    };
                    UIDispatcher.BeginInvoke(dialogInvalidMessage);
                    ItemListTable = new DataTable();

                    IsBusy = Visibility.Collapsed;
                    ImportCompleted();
                    return; // nothing valid in upload file
                }

                // Validation errors stop the import before anything is sent; the dialog lists each
                // failed cell with its sheet line.
                if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
                {
                    Action dialogErrorDataImport = () => MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                    UIDispatcher.BeginInvoke(dialogErrorDataImport);

                    IsBusy = Visibility.Collapsed;
                    ImportCompleted();
                    return;
                }
                if (ItemListTable != null && ItemListTable.Rows.Count == 0)
                {
                    Action dialogInvalidMessage = () =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    };
                    UIDispatcher.BeginInvoke(dialogInvalidMessage);

                    IsBusy = Visibility.Collapsed;
                    ImportCompleted();
                    return;
                }

                // Reached only with a non-empty, well-formed table that has no validation errors.
                ExecuteImport();
            }
            catch (Exception ex)
            {
                // Any unexpected failure stops the timer and posts a generic Excel error to the UI
                // thread.
                IsBusy = Visibility.Collapsed;
                ImportCompleted();

                string error = LanguageResource.GetLanguage("ExcelException");
                Action dialogError = () =>
                {
                    DialogHelper.ShowErrorMessage(error);
                };
                UIDispatcher.BeginInvoke(dialogError);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()),
                                "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// One flag per row as first read from the sheet, true where FormatDataTable removed a
        /// blank row; GetLineRow uses it to map table indexes back to sheet positions.
        /// </summary>
        bool[] removeLines;
        /// <summary>
        /// To check data is satisfied format.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CheckFormat(DataTable dt)
        {
            // Checks only that the text of each column node names an existing table column;
            // CheckData checks types and values later.
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            XmlElement root = formatImport.DocumentElement;
            if (root != null)
            {
                XmlNodeList lst = root["columns"].ChildNodes;
                for (int i = 0; i < lst.Count; i++)
                {
                    if (!dt.Columns.Contains(lst[i].InnerText))
                    {
                        //error file loi
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the format columns and, for each element node, every table row, collecting one
        /// ErrorImportDTO per failed cell instead of stopping at the first.
        /// </summary>
        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            if (formatImport == null)
            {
                LoadFormatImport();
            }

            List<ErrorImportDTO> errorImportList = new List<ErrorImportDTO>();

            try
            {
                XmlElement root = formatImport.DocumentElement;
                if (root != null)
                {
                    XmlNodeList lst = root["columns"].ChildNodes;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (lst[i].NodeType == XmlNodeType.Element)
                        {
                            for (int row = 0; row < dt.Rows.Count; row++)
                            {
                                // The required flag must be exactly "true". A blank required cell
                                // gets REQUIRED and skips the type check for that cell.
                                if (lst[i].Attributes["required"].Value == "true" && string.IsNullOrWhiteSpace(dt.Rows[row][lst[i].InnerText].ToString()))
                                {
                                    var err = new ErrorImportDTO();
                                    err.ErrorImport = true;
                                    err.SheetName = sheetName;// Don't print sheet name
                                    err.Sheet = 0;
                                    // GetLineRow gives the row's 1-based position among the rows
                                    // first read, and adding startRow turns that into the line
                                    // number shown to the user.
                                    err.RowError = GetLineRow(row) + startRow;
                                    err.ColError = lst[i].InnerText;
                                    err.ErrorCode = ImportErrorCode.REQUIRED;
                                    errorImportList.Add(err);
                                }
                                else
                                {
                                    // Only the date and double types are checked; cells of any
                                    // other type pass unchecked.
                                    switch (lst[i].Attributes["type"].Value)
                                    {

                                        case "date":
                                            {
                                                try
                                                {
                                                    // An entry is recorded only when FromOADate throws
                                                    // for the parsed number; the converted value itself
                                                    // is not kept.
                                                    double value = 0;
                                                    double.TryParse(dt.Rows[row][lst[i].InnerText].ToString(), out value);
                                                    DateTime dt_2 = DateTime.FromOADate(value);

                                                }
                                                catch (Exception ex)
                                                {
                                                    var err = new ErrorImportDTO();
                                                    err.ErrorImport = true;
                                                    err.SheetName = sheetName;// Don't print sheet name
                                                    err.Sheet = 0;
                                                    err.RowError = GetLineRow(row) + startRow;
                                                    err.ColError = lst[i].InnerText;
                                                    err.ErrorCode = ImportErrorCode.INVALID_DATE_TIME;

                                                    errorImportList.Add(err);
                                                    Logger.Write(string.Format("Exception in CheckData {0}\n{1}",
                                                        ex.Message, ex.StackTrace), "General");
                                                }
                                                break;
                                            }
                                        case "double":
                                            {
                                                double outPutVar;

                                                // TryParse uses the current culture, so the expected
                                                // decimal separator depends on the machine's
                                                // settings.
                                                if(!double.TryParse(dt.Rows[row][lst[i].InnerText].ToString(), out outPutVar))
                                                {
                                                    var err = new ErrorImportDTO();
                                                    err.ErrorImport = true;
                                                    err.SheetName = sheetName; // Don't print sheet name
                                                    err.Sheet = 0;
                                                    err.RowError = GetLineRow(row) + startRow;
                                                    err.ColError = lst[i].InnerText;
                                                    err.ErrorCode = ImportErrorCode.INVALID_NUMERIC;

                                                    errorImportList.Add(err);
                                                }

                                                break;
                                            }
                                    }
                                }
                            }
                        }
                    }
                }

                // success reports whether the walk finished; cell errors alone leave it true.
                success = true;
            }
            catch (Exception e)
            {
                // Any exception, such as a column node missing its required or type attribute,
                // sets success to false and returns the errors gathered before it.
                success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", e.ToString()), "General", BriviRen.Framework.Priority.Highest);
            }

            return errorImportList;
        }

        /// <summary>
        /// To remove rows from file which was a stuff row at all columns.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable FormatDataTable(DataTable dt)
        {
            // Removes fully blank rows in place and records where they were in removeLines.
            try
            {
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                // Walks from the end so that each removal leaves lower indexes untouched, which
                // keeps removeLines indexed by the original row positions. Example: if rows 0 and
                // 2 of 4 are blank, row 2 is removed first and then row 0, leaving removeLines as
                // true, false, true, false.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                // On failure success becomes false, and the table comes back as it stood, possibly
                // partly trimmed.
                success = false;
                logWriter.Write(string.Format("Exception when format data, exception{0}", e.ToString()), "General", BriviRen.Framework.Priority.Highest);
            }

            return dt;
        }

        /// <summary>
        /// Save data import DKSH
        /// </summary>
        public void ExecuteImport()
        {
            // Turns the table into XML, gets a new job id from the master data service, and asks
            // the purchase service to import the file under that id; Dispatcher_Tick follows the
            // job afterwards.
            logWriter.Write("Begin save import DKSH", "General", 3);
            try
            {
                IsImport = true;
                XmlDocument xmlDoc = WriteXml(ItemListTable);
                // Encoding.Default uses the machine's ANSI code page, so the XML text is sent in
                // that encoding.
                byte[] bytes = System.Text.Encoding.Default.GetBytes(xmlDoc.OuterXml);

                var masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                //Generate a new job ID everytime import new file
                dataFile data = new dataFile();
                data.file = bytes;
                // jobId is shared with Dispatcher_Tick, which polls the new job once this
                // assignment is done.
                jobId = masterDataService.addJob();

                var callSuccess = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>().ImportDKSHFile(data, jobId);

                // A false reply ends the import at once and stops the timer, so no job is
                // followed.
                if (!callSuccess)
                {
                    IsBusy = Visibility.Collapsed;
                    ImportCompleted();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the user sees the busy state end without a message.
                ImportCompleted();
                IsBusy = Visibility.Collapsed;
                logWriter.Write(string.Format("End save import ASN has an Exception {0}\n{1}", ex.Message, ex.StackTrace), "General", 3);
            }
        }

        /// <summary>
        /// To convert datatable to XML DOM object.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public XmlDocument WriteXml(DataTable dt)
        {
            // Builds a document whose element names come from the format file: a root, a list
            // element with one item per table row, and a receiver element.
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            XmlElement root = formatImport.DocumentElement;
            XmlNodeList columns = root["columns"].ChildNodes;


            XmlDocument xml = new XmlDocument();
            try
            {
                xml.AppendChild(xml.CreateElement(root["rootName"].InnerText));
                XmlElement global = xml.DocumentElement;
                XmlElement elemHeader = xml.CreateElement(root["ListName"].InnerText);
                //receiver
                XmlElement receiver = xml.CreateElement(root["Receiver"].InnerText);
                // The receiver is the logged-in staff code from securityService, not a value from
                // the file.
                receiver.InnerText = securityService.CurrentUser.StaffCode;
                if (global != null)
                {
                    global.AppendChild(elemHeader);
                    global.AppendChild(receiver);
                }

                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    XmlElement elemItem = xml.CreateElement(root["ItemName"].InnerText);

                    XmlElement lineNo = xml.CreateElement("lineNo");
                    // lineNo is the same sheet line that CheckData reports, computed as GetLineRow
                    // plus startRow.
                    lineNo.InnerText = (GetLineRow(row) + startRow).ToString();
                    elemItem.AppendChild(lineNo);

                    for (int col = 0; col < columns.Count; col++)
                    {
                        if (columns[col].NodeType == XmlNodeType.Element)
                        {
                            // The child element is named after the format node itself, while the
                            // node's text names the table column to read.
                            XmlElement colName = xml.CreateElement(columns[col].Name);
                            if (columns[col].Attributes["type"].Value.Equals("date"))
                            {
                                double value = 0;
                                double.TryParse(dt.Rows[row][columns[col].InnerText].ToString(), out value);
                                // The cell text is an OLE Automation date serial; text that does
                                // not parse becomes 0, which FromOADate maps to its base date. The
                                // result is written as day/month/year with the invariant culture.
                                colName.InnerText = DateTime.FromOADate(value).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                            }
                            else if (columns[col].Attributes["type"].Value.Equals("double"))
                            {
                                // double.Parse throws on bad text, but CheckData has already
                                // reported such cells; the value is written back in the current
                                // culture's format.
                                colName.InnerText = double.Parse(dt.Rows[row][columns[col].InnerText].ToString()).ToString();
                            }
                            else
                            {
                                colName.InnerText = dt.Rows[row][columns[col].InnerText].ToString().Trim();
                            }
                            elemItem.AppendChild(colName);
                        }
                    }

                    elemHeader.AppendChild(elemItem);
                }

            }
            catch (Exception e)
            {
                // On failure the error is logged, and the document built so far is returned.
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", e.ToString()), "General", BriviRen.Framework.Priority.Highest);
            }

            return xml;
        }

        /// <summary>
        /// Runs on the UI thread every five seconds while an import is pending, and reads the job's
        /// status from the master data service.
        /// </summary>
        private void Dispatcher_Tick(object sender, EventArgs eventArgs)
        {
            try
            {
                Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(jobId);
                // A null job means polling goes on at the next tick.
                if (Job == null)
                {
                    return;
                }

                switch (Job.status)
                {
                    case 2: // Job done, success
                        IsBusy = Visibility.Collapsed;
                        ImportCompleted();
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                        // Reruns the current search so that imported receipts appear in the list.
                        SearchGoodsReceipt();
                        break;
                    case 3: // Job done, has error
                        IsBusy = Visibility.Collapsed;
                        ImportCompleted();

                        // The error data is an XML string that LoadErrorFromServer parses into
                        // dialog rows.
                        var jobVO = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>()
                                                                                .GetJobErrorData(Job.jobId);

                        LoadErrorFromServer(jobVO);
                        Job = null;
                        break;
                    case 1:
                        break;//Importing data ... continue until done
                    // Any other status ends polling without a message.
                    default:
                        ImportCompleted();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed poll stops the timer, so the job is no longer followed.
                ImportCompleted();
                IsBusy = Visibility.Collapsed;
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the sheet, fieldName, lineNumber, value and errorCode children of each error
        /// element into ErrorImportDTO rows, then shows them in the import error dialog on the UI
        /// thread.
        /// </summary>
        private void LoadErrorFromServer(string error)
        {
            List<ErrorImportDTO> errorList;
            XmlDocument errorXml = new XmlDocument();
            // LoadXml throws on malformed text; nothing here catches it, so it reaches the handler
            // in Dispatcher_Tick.
            errorXml.LoadXml(error);
            XmlElement root = errorXml.DocumentElement;
            if (root != null)
            {
                List<int> ints = new List<int>();
                XmlNodeList nodeList = root.GetElementsByTagName("error");
                errorList = new List<ErrorImportDTO>();

                try
                {
                    foreach (XmlNode item in nodeList)
                    {
                        var ErrorInfo = new ErrorImportDTO();
                        XmlElement sheetName = item["sheet"];
                        if (sheetName != null)
                        {
                            ErrorInfo.SheetName = sheetName.InnerText;
                        }
                        XmlElement fieldName = item["fieldName"];
                        if (fieldName != null)
                        {
                            ErrorInfo.ColError = fieldName.InnerText;
                        }
                        XmlElement ln = item["lineNumber"];
                        if (ln != null)
                        {
                            ErrorInfo.RowError = int.Parse(ln.InnerText);
                        }
                        XmlElement val = item["value"];
                        if (val != null)
                        {
                            ErrorInfo.Value = val.InnerText;
                        }
                        XmlElement err = item["errorCode"];
                        if (err != null)
                        {
                            ErrorInfo.ErrorCode = err.InnerText;
                            // The message template gets the column name when the server sent no
                            // value, and the value otherwise; the second argument is always the
                            // line number.
                            if (ErrorInfo.Value == null)
                            {
                                ErrorInfo.ErrorDescription = String.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ErrorInfo.ErrorCode)),
                                                                ErrorInfo.ColError, ErrorInfo.RowError.ToString());
                            }
                            else
                            {
                                ErrorInfo.ErrorDescription = String.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ErrorInfo.ErrorCode)),
                                                                ErrorInfo.Value, ErrorInfo.RowError.ToString());
                            }
                        }
                        // Errors with ERR_IMPORT_REJECT are left out of the dialog; only their
                        // line number minus 2 is collected.
                        if (WSErrorCode.ERR_IMPORT_REJECT.Equals(ErrorInfo.ErrorCode))
                        {
                            ints.Add(ErrorInfo.RowError - 2);
                            continue;
                        }
                        else
                        {
                            errorList.Add(ErrorInfo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure, such as a non-numeric lineNumber, stops the loop, but the
                    // errors read before it are still shown.
                    Logger.Write(string.Format("An Exception in LoadErrorFromServer {0}\n{1}", ex.Message, ex.StackTrace), "General");
                }
                if (errorList.Count > 0)
                {
                    Action dialogErrorDataImport = () => MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, null));
                    UIDispatcher.BeginInvoke(dialogErrorDataImport);
                }
            }
        }

        /// <summary>
        /// Reference to FormatImport.xml file to read format Excel file to import
        /// </summary>
        private void LoadFormatImport()
        {
            // Loads the import format from the FormatFiles folder under the process's current
            // directory, so the result depends on the working directory at run time.
            try
            {
                formatImport = new XmlDocument();
                formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportDKSHShipment.xml");
            }
            catch (Exception ex)
            {
                // If the UI policy does not rethrow, formatImport stays an XmlDocument without a
                // root element.
                logWriter.Write(string.Format("Exception when load xml template,exception{0}", ex.ToString()), "General", BriviRen.Framework.Priority.Highest);
                if (ExceptionPolicy.HandleException(ex, BriviRen.Framework.Policy.UI))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Name of the first worksheet from the latest import; CheckData copies it into each error
        /// entry.
        /// </summary>
        private string sheetName; //Excel sheet name
        /// <summary>
        /// 1-based sheet row where reading starts; it is added to GetLineRow results to give the
        /// reported line.
        /// </summary>
        private int startRow;// Exel start row
        /// <summary>
        /// To update imported status and button status, disable timer if finish.
        /// </summary>
        private void ImportCompleted()
        {
            // Called from every end of the import flow, sometimes more than once; removing an
            // already removed handler or stopping a stopped timer changes nothing.
            IsImport = false;
            IsBusy = Visibility.Collapsed;
            if (_timer != null)
            {
                _timer.Tick -= Dispatcher_Tick;
                _timer.Stop();
            }
        }

        /// <summary>
        /// To get actual line on sheet from index in datatable.
        /// </summary>
        /// <param name="idRow"></param>
        /// <returns></returns>
        private int GetLineRow(int idRow)
        {
            if (removeLines != null && removeLines.Count() > 0)
            {
                int countIndex = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (!removeLines[i])
                    {
                        countIndex++;
                    }
                    if (countIndex == idRow)
                    {
                        return i + 1;
                    }
                }

                return -1; // not found
            }
            else
            {
                return -1;
            }
        }

        private void ani()
        {
            // Only hides the busy overlay.
            IsBusy = Visibility.Collapsed;
        }
        #endregion


        #region Private Member

        /// <summary>
        ///  This allows a method to be executed depending on whether it is Succeeded or Failed.
        /// </summary>
        private bool success;

        /// <summary>
        /// jobId
        /// </summary>
        private long jobId;

        /// <summary>
        /// Set in the constructor to the dispatcher of the creating thread; DoImport and
        /// LoadErrorFromServer post their dialogs through it.
        /// </summary>
        Dispatcher UIDispatcher;

        #endregion
    }
}
