/*
 * Shows a paged, filterable list of inventory check requests and opens screens for creating a
 * request or recording a physical count. The constructor reads permissions and then calls
 * Initialize, which loads the user's counters synchronously and builds the default search
 * condition. It queues the other lookup lists on a background dispatcher and requests page one.
 * Filters chosen in the view are turned into a fresh inventoryCheckSCO by
 * SearchInventoryCheckRequests. That shared condition is read by two separate dispatchers: one
 * fetches the rows of the current page and the other counts all matches to build the pager. Paging
 * commands only change SearchCondition.currentPage and queue a new row fetch; they do not recount.
 */
using System;
using System.Collections;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;
using itemClassVO = BriviRen.WSProxy.WcfMasterDataService.itemClassVO;
using searchDateVO = BriviRen.WSProxy.WcfInventoryService.searchDateVO;
using searchTextVO = BriviRen.WSProxy.WcfInventoryService.searchTextVO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using inventoryCheckSCO = BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO;
using inventoryCheckVO = BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;


namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Exported to MEF under its concrete type, so the container resolves it by
    /// InventoryCheckListViewModel rather than by the base tab type.
    /// </summary>
    [Export(typeof(InventoryCheckListViewModel))]
    public class InventoryCheckListViewModel : MDITabViewBase<ISSMInventoryService>
    {
        private delegate void DeFunc(int page);

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public InventoryCheckListViewModel()
        {
            // The screen is gated on the count-history view right before any state is set up.
            CheckPermission(ListOperationName_New.V_Phy_Count_His);
            IconLogo = @"../../../images/NavigatorIcon/NewIcon/inventory_check_request_list.png";

            CanAdd = HavePermission(ListOperationName_New.A_Phy_Count_Req);
            // Must be set before Initialize runs, because LoadCounter reads it to decide how far
            // the counter query is narrowed.
            viewAllCounter = HavePermission(ListOperationName_New.R_Daily_Sales_All);

            // CanAdd is an auto-property with no change notification, so the binding is told here
            // once, after the permission check.
            NotifyOfPropertyChange(() => CanAdd);

            // All three dispatchers must exist before Initialize: the third runs the lookup-list
            // job, the first runs row fetches and the second runs the count.
            m_FirstDispatcher = new CALDAVIODispatcher(true);
            m_SecDispatcher = new CALDAVIODispatcher(true);
            m_ThirdDispatcher = new CALDAVIODispatcher(true);

            Initialize();
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Runs GetSmallPage jobs; LoadPage clears its pending jobs so only the latest page request
        /// is queued.
        /// </summary>
        private CALDAVIODispatcher m_FirstDispatcher;
        /// <summary>
        /// Runs the count job queued by GetPages, which fills TotalItems, TotalPages and
        /// PageNumbersList.
        /// </summary>
        private CALDAVIODispatcher m_SecDispatcher;
        /// <summary>
        /// Runs the single job that fills the inventory type, axis, franchise, category, function
        /// and status lists.
        /// </summary>
        private CALDAVIODispatcher m_ThirdDispatcher;
        private BindableCollection<inventoryCheckVO> _RequestsList;
        private inventoryCheckVO _SelectedInventoryCheckRequest;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private BindableCollection<inventoryVO> _counterList;
        private BindableCollection<typeVO> _inventoryTypeList;
        private BindableCollection<itemClassVO> _axisList;
        private BindableCollection<itemClassVO> _franchiseList;
        private BindableCollection<itemClassVO> _categoryList;
        private BindableCollection<itemClassVO> _functionList;
        /// <summary>
        /// The _lst* fields hold the items the user picked in multi-select controls;
        /// SearchInventoryCheckRequests casts them back to inventoryVO, typeVO or itemClassVO.
        /// </summary>
        private IList _lstCounter;
        private IList _lstInventoryType;
        private IList _lstAxis;
        private IList _lstFranchise;
        private IList _lstFunction;
        private IList _lstCategory;
        private BindableCollection<int> _PageNumbersList;
        private long _TotalItems;
        /// <summary>
        /// Raw page number; unlike CurrentPage it is never null, so GoPreviousPage, GoNextPage and
        /// OpenCurrentPage read it directly.
        /// </summary>
        private int _CurrentPage;
        private int _TotalPages;
        private BindableCollection<typeVO> _statusList;
        private typeVO _selectedStatus;

        private bool viewAllCounter;

        #endregion Fields

        #region Properties
        public BindableCollection<typeVO> StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        /// <summary>
        /// The condition shared by GetSmallPage and GetPages. SearchInventoryCheckRequests replaces
        /// it whole, and LoadPage changes only its currentPage.
        /// </summary>
        public inventoryCheckSCO SearchCondition { get; set; }

        /// <summary>
        /// Property for RequestsList
        /// </summary>
        public BindableCollection<inventoryCheckVO> RequestsList
        {
            get { return _RequestsList; }
            set
            {
                _RequestsList = value;
                NotifyOfPropertyChange(() => RequestsList);
            }
        }

        /// <summary>
        /// Property for SelectedInventoryCheckRequest
        /// </summary>
        public inventoryCheckVO SelectedInventoryCheckRequest
        {
            get
            {
                return _SelectedInventoryCheckRequest;
            }
            set
            {
                _SelectedInventoryCheckRequest = value;
                NotifyOfPropertyChange(() => SelectedInventoryCheckRequest);
            }
        }

        public int TotalPages
        {
            get
            {
                return _TotalPages;
            }
            protected set
            {
                _TotalPages = value;
                NotifyOfPropertyChange(() => TotalPages);
            }
        }

        public int? CurrentPage
        {
            get
            {
                // With no pages (for example, a count of zero), the pager shows an empty value.
                // The lifted comparisons in the CanGo properties then yield false.
                if (TotalPages < 1) return null;
                return _CurrentPage;
            }
            set
            {
                if (value != null)
                {
                    _CurrentPage = value.Value;
                }
                else
                {
                    // A null from the view is stored as 0, which OpenCurrentPage later rejects as
                    // below 1.
                    _CurrentPage = 0;
                }

                NotifyOfPropertyChange(() => CurrentPage);
            }
        }

        public BindableCollection<int> PageNumbersList
        {
            get
            {
                return _PageNumbersList;
            }
            protected set
            {
                _PageNumbersList = value;
                NotifyOfPropertyChange(() => PageNumbersList);
            }
        }

        public long TotalItems
        {
            get
            {
                return _TotalItems;
            }
            protected set
            {
                _TotalItems = value;
                NotifyOfPropertyChange(() => TotalItems);
            }
        }
        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                NotifyOfPropertyChange(() => FromDate);
            }
        }

        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                NotifyOfPropertyChange(() => ToDate);
            }
        }
        public IList LstCounter
        {
            get { return _lstCounter; }
            set
            {
                _lstCounter = value;
                NotifyOfPropertyChange(() => LstCounter);
            }
        }

        public IList LstInventory
        {
            get { return _lstInventoryType; }
            set
            {
                _lstInventoryType = value;
                NotifyOfPropertyChange(() => LstInventory);
            }
        }

        public IList LstAxis
        {
            get { return _lstAxis; }
            set
            {
                _lstAxis = value;
                NotifyOfPropertyChange(() => LstAxis);
            }
        }

        public IList LstFunction
        {
            get { return _lstFunction; }
            set
            {
                _lstFunction = value;
                NotifyOfPropertyChange(() => LstFunction);
            }
        }

        public IList LstCategory
        {
            get { return _lstCategory; }
            set
            {
                _lstCategory = value;
                NotifyOfPropertyChange(() => LstCategory);
            }
        }

        public IList LstFranchise
        {
            get { return _lstFranchise; }
            set
            {
                _lstFranchise = value;
                NotifyOfPropertyChange(() => LstFranchise);
            }
        }

        /// <summary>
        /// Property for CounterList
        /// </summary>
        public BindableCollection<inventoryVO> CounterList
        {
            get => _counterList;
            set
            {
                _counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        /// <summary>
        /// Property for InventoryTypeList
        /// </summary>
        public BindableCollection<typeVO> InventoryTypeList
        {
            get => _inventoryTypeList;
            set
            {
                _inventoryTypeList = value;
                NotifyOfPropertyChange(() => InventoryTypeList);
            }
        }

        /// <summary>
        /// Property for AxisList
        /// </summary>
        public BindableCollection<itemClassVO> AxisList
        {
            get => _axisList;
            set
            {
                _axisList = value;
                NotifyOfPropertyChange(() => AxisList);
            }
        }

        /// <summary>
        /// Property for FranchiseList
        /// </summary>
        public BindableCollection<itemClassVO> FranchiseList
        {
            get => _franchiseList;
            set
            {
                _franchiseList = value;
                NotifyOfPropertyChange(() => FranchiseList);
            }
        }

        /// <summary>
        /// Property for CategoryList
        /// </summary>
        public BindableCollection<itemClassVO> CategoryList
        {
            get => _categoryList;
            set
            {
                _categoryList = value;
                NotifyOfPropertyChange(() => CategoryList);
            }
        }

        /// <summary>
        /// Property for FunctionList
        /// </summary>
        public BindableCollection<itemClassVO> FunctionList
        {
            get => _functionList;
            set
            {
                _functionList = value;
                NotifyOfPropertyChange(() => FunctionList);
            }
        }
        /// <summary>
        /// Fixed in the constructor from the add-request right; nothing else in this class changes
        /// it.
        /// </summary>
        public bool CanAdd { get; set; }

        #endregion Properties
        /// <summary>
        /// Page size used both as maxResult in the initial condition and as the divisor when
        /// TotalPages is computed.
        /// </summary>
        private int MaxRecordsPerPage = Constants.MAX_RECORD;

        /// <summary>
        /// Initialize sets this to false, so the first OnActivate skips a search already started by
        /// Initialize and sets it back to true; every later activation re-runs the search.
        /// </summary>
        private bool reload = true;
        #region Protected Methods

        protected void Initialize()
        {
            logWriter.Write("InventoryCheckRequestListViewModel initializing...", "General");

            RequestsList = new BindableCollection<inventoryCheckVO>();
            CounterList = new BindableCollection<inventoryVO>();
            AxisList = new BindableCollection<itemClassVO>();
            FunctionList = new BindableCollection<itemClassVO>();
            FranchiseList = new BindableCollection<itemClassVO>();
            CategoryList = new BindableCollection<itemClassVO>();
            InventoryTypeList = new BindableCollection<typeVO>();
            StatusList = new BindableCollection<typeVO>();

            // Runs on the calling thread, not the dispatcher, because the default counter filter
            // below is built from CounterList. If LoadCounter returns early, CounterList is still
            // the empty collection created above, so the filter is an empty code array.
            LoadCounter();

            SearchCondition = new inventoryCheckSCO
            {
                maxResult = MaxRecordsPerPage,
                currentPage = 1,
                deleteFlag = false,
                deleteFlagSpecified = true,
                counter = CounterList != null ? new searchTextVO { @in = CounterList.Select(x => x.inventoryCode).ToArray() } : null
            };

            // Loads the remaining lookup lists in one job. If one loader throws, the ones after it
            // in this order are skipped, and the status text shows the error.
            var jobLoad = new JobWithoutParam(() =>
            {
                try
                {
                    LoadInventoryType();
                    LoadAxis();
                    LoadFranchise();
                    LoadCategory();
                    LoadFunction();
                    LoadStatus();
                }
                catch (Exception ex)
                {
                    CurrentTaskStatus = LanguageResource.Error;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                }
            });

            m_ThirdDispatcher.AddJob(jobLoad);
            // Queues the page-one fetch and the count against the condition just built.
            GetAllItem();
            reload = false;
            logWriter.Write("InventoryCheckRequestListViewModel initialization end", "General");
        }

        private void LoadStatus()
        {
            var listStatus = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.INV_CHECK_STATUS);
            if (listStatus != null)
            {
                // Replaces the collection only when the service returns a list, so on null the
                // empty list from Initialize stays bound.
                StatusList = new BindableCollection<typeVO>(listStatus);
            }
        }

        private void LoadCounter()
        {
            var condition = new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                inventoryType = new searchNumberVO { eq = 1, eqSpecified = true },
                channel = Config.GetInstance.Terminal.Channel
            };
            // Without the view-all right, the query is narrowed to the user's own counter codes.
            // If the user has no codes (null), no counters are loaded.
            // With the right, a back-office terminal is still narrowed to its store's brand.
            if (!viewAllCounter)
            {
                var roles = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                if (roles == null)
                {
                    return;
                }
                condition.inventoryCodes = roles;
            }
            else if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                condition.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
            }
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(condition);
            if (result != null)
            {
                // If the search returns null, the empty CounterList from Initialize is kept, and
                // with it an empty default counter filter.
                CounterList = new BindableCollection<inventoryVO>(result);
            }
        }

        private void LoadInventoryType()
        {
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.SUFIX_INVENTORY);
            if (result != null)
            {
                // Appends to the collection created in Initialize instead of assigning a new one
                // like the other loaders, so the bound instance stays the same.
                InventoryTypeList.AddRange(result);
            }
        }

        private void LoadAxis()
        {
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_AXE);
            if (result != null)
            {
                // Axis, franchise, function and category lists all come from the same
                // product-hierarchy call, differing only in the TypeClass passed.
                AxisList = new BindableCollection<itemClassVO>(result);
            }
        }

        private void LoadFranchise()
        {
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_FRANCHISE);
            if (result != null)
            {
                FranchiseList = new BindableCollection<itemClassVO>(result);
            }
        }

        private void LoadFunction()
        {
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_FUNCTION);
            if (result != null)
            {
                FunctionList = new BindableCollection<itemClassVO>(result);
            }
        }

        private void LoadCategory()
        {
            var result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_CATEGORY);
            if (result != null)
            {
                CategoryList = new BindableCollection<itemClassVO>(result);
            }
        }

        private void GetAllItem()
        {
            // The row fetch is queued before the count, and they run on different dispatchers, so
            // rows can arrive before or after the pager is filled.
            LoadPage(1);
            GetPages();
        }

        private void GetPages()
        {
            // Drops any count still waiting in the queue, so a fast series of searches leaves only
            // the newest count queued.
            if (m_SecDispatcher != null) m_SecDispatcher.ClearAllJobs(); else m_SecDispatcher = new CALDAVIODispatcher(true);

            m_SecDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    _PageNumbersList = new BindableCollection<int>();
                    TotalItems = 0;
                    TotalPages = 0;

                    long count = dataService.countInventoryCheck(SearchCondition);

                    TotalItems = count;
                    int totalPageTemp = (int)(count / MaxRecordsPerPage);
                    // Rounds up by hand: for 45 matches and 20 per page, 45 / 20 gives 2, and 2 ×
                    // 20 = 40 < 45, so TotalPages is 3. For exactly 40 matches, it stays 2.
                    TotalPages = (totalPageTemp * MaxRecordsPerPage < count) ? (totalPageTemp + 1) : (totalPageTemp);

                    for (int i = 1; i <= TotalPages; i++) _PageNumbersList.Add(i);

                    // Resets the pager to page one after each count, even if a page change was
                    // requested while the count was running.
                    CurrentPage = (TotalPages > 0) ? 1 : 0;

                    NotifyOfPropertyChange(() => PageNumbersList);
                    NotifyOfPropertyChange(() => CanGoFirstPage);
                    NotifyOfPropertyChange(() => CanGoLastPage);
                    NotifyOfPropertyChange(() => CanGoNextPage);
                    NotifyOfPropertyChange(() => CanGoPreviousPage);
                }
                catch (Exception ex)
                {
                    // The exception is rethrown inside the job only when the "Server Policy"
                    // handler asks for it.
                    if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                        throw;
                }
            }));
        }

        protected void GetSmallPage()
        {
            logWriter.Write(String.Format("InventoryCheckRequestListViewModel.GetSmallPage"), "General");

            // Cleared before the call, so the grid stays empty if the search throws or returns
            // null.
            RequestsList.Clear();
            IsBusy = Visibility.Visible;

            try
            {
                CurrentTaskStatus = LanguageResource.LoadingInventoryCheckRequestsList;

                // Reads SearchCondition when the job runs, so it uses the currentPage set by the
                // last LoadPage and whatever filters are current at that moment.
                var result = dataService.searchInventoryCheck(SearchCondition);

                if (result != null)
                {
                    RequestsList.AddRange(result);
                    IsBusy = Visibility.Collapsed;
                }
                else
                {
                    IsBusy = Visibility.Collapsed;
                    // A null result leaves the grid empty and shows an information message. An
                    // empty array is simply added and shows no message.
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                IsBusy = Visibility.Collapsed;
                // Handled exceptions are logged and the busy indicator is hidden, so the screen
                // does not stay in the loading state.
                logWriter.Write(String.Format("Exception {0}.", ex.Message), "General");
            }


        }

        protected void LoadPage(int page)
        {
            // Clearing pending jobs means that quick repeated page clicks queue only the last
            // requested page.
            if (m_FirstDispatcher != null) m_FirstDispatcher.ClearAllJobs(); else m_FirstDispatcher = new CALDAVIODispatcher(true);
            // Set before queuing, because GetSmallPage reads the page number from SearchCondition
            // and not from CurrentPage.
            SearchCondition.currentPage = page;

            CurrentPage = page;

            m_FirstDispatcher.AddJob(new JobWithoutParam(GetSmallPage));
            NotifyOfPropertyChange(() => CurrentPage);
            // The four CanGo properties are computed, so they are re-raised after every page
            // change to refresh the pager buttons.
            NotifyOfPropertyChange(() => CanGoFirstPage);
            NotifyOfPropertyChange(() => CanGoLastPage);
            NotifyOfPropertyChange(() => CanGoNextPage);
            NotifyOfPropertyChange(() => CanGoPreviousPage);
        }

        protected override void OnActivate()
        {
            // From the second activation on, switching back to this tab re-runs the search with
            // the current filters.
            if (reload)
            { SearchInventoryCheckRequests(); }
            else
            {
                reload = true;
            }
            base.OnActivate();
        }

        #endregion Protected Methods

        #region Public Methods

        public void OnMouseDoubleClickOnDataGrid(MouseButtonEventArgs arg)
        {
            // Only a left-button double-click opens the count screen; other buttons are ignored.
            if (arg.ChangedButton != MouseButton.Left)
                return;
            AddPhysicalCount();
        }

        public void AddPhysicalCount()
        {
            // Nothing happens when no row is selected.
            if (SelectedInventoryCheckRequest != null)
            {
                AddPhysicalCountViewModel viewModel = MainView.GetMDIView<AddPhysicalCountViewModel>();
                if (viewModel != null)
                {
                    viewModel = null;
                }
                // A new count view model is built for the selected request each time; the result
                // of GetMDIView above is not reused.
                viewModel = new AddPhysicalCountViewModel(SelectedInventoryCheckRequest);
                MainView.ActivateItem(viewModel);
            }
        }

        public void SearchInventoryCheckRequests()
        {
            // Starts from a fresh condition, so filters from an earlier search that are now unset
            // do not carry over. By default, the counter filter covers every counter loaded in
            // CounterList.
            SearchCondition = new inventoryCheckSCO
            {
                currentPage = 1,
                maxResult = Constants.MAX_RECORD,
                deleteFlag = false,
                deleteFlagSpecified = true,
                counter = CounterList != null ? new searchTextVO { @in = CounterList.Select(x => x.inventoryCode).ToArray() } : null,
            };
            // Either bound may be missing. With only FromDate, the condition gets ge. With only
            // ToDate, a new object gets le. With both, one object carries both, so results fall
            // between the two dates inclusive.
            var dateScope = default(searchDateVO);
            if (FromDate != null)
            {
                dateScope = new searchDateVO
                {
                    ge = FromDate.Value,
                    geSpecified = true,
                };
            }
            if (ToDate != null)
            {
                dateScope = dateScope ?? new searchDateVO();
                dateScope.le = ToDate.Value;
                dateScope.leSpecified = true;
            }
            if (dateScope != null)
            {
                SearchCondition.requestedDate = dateScope;
            }
            if (LstCounter != null && LstCounter.Count > 0)
            {
                // A user selection of counters replaces the default filter of all loaded counters
                // instead of adding to it.
                SearchCondition.counter = new searchTextVO { @in = LstCounter.Cast<inventoryVO>().Select(x => x.inventoryCode).ToArray() };
            }

            if (LstInventory != null && LstInventory.Count > 0)
            {
                // Inventory types are matched by their code, while axis, franchise, category and
                // function below are matched by sapCode.
                SearchCondition.inventory = new searchTextVO { @in = LstInventory.Cast<typeVO>().Select(x => x.code).ToArray() };
            }

            if (LstAxis != null && LstAxis.Count > 0)
            {
                SearchCondition.axis = new searchTextVO { @in = LstAxis.Cast<itemClassVO>().Select(x => x.sapCode).ToArray() };
            }

            if (LstFranchise != null && LstFranchise.Count > 0)
            {
                SearchCondition.franchise = new searchTextVO { @in = LstFranchise.Cast<itemClassVO>().Select(x => x.sapCode).ToArray() };
            }

            if (LstCategory != null && LstCategory.Count > 0)
            {
                SearchCondition.category = new searchTextVO { @in = LstCategory.Cast<itemClassVO>().Select(x => x.sapCode).ToArray() };
            }

            if (LstFunction != null && LstFunction.Count > 0)
            {
                SearchCondition.function = new searchTextVO { @in = LstFunction.Cast<itemClassVO>().Select(x => x.sapCode).ToArray() };
            }

            if (SelectedStatus != null)
            {
                double code;
                // The status code arrives as text; if it does not parse as a number, no status
                // filter is applied.
                if (double.TryParse(SelectedStatus.code, out code))
                {
                    SearchCondition.status = new searchNumberVO { eq = code, eqSpecified = true };
                }
            }

            // Page one is requested first, then the total is recounted for the new condition.
            LoadPage(1);
            GetPages();
        }

        public void OpenAddCheckRequest()
        {
            try
            {
                // Reuses an add-request tab that is already open and creates one only when none
                // exists.
                AddInventoryCheckRequestViewModel viewModel = MainView.GetMDIView<AddInventoryCheckRequestViewModel>();
                if (viewModel == null)
                {
                    viewModel = new AddInventoryCheckRequestViewModel();
                }
                MainView.ActivateItem(viewModel);
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "General");
                CurrentTaskStatus = LanguageResource.Error;
            }
        }

        public void Close()
        {
            TryClose();
        }

        public bool CanGoFirstPage
        {
            // CurrentPage is null when there are no pages, and null > 1 is false, so the button is
            // disabled.
            get { return CurrentPage > 1; }
        }

        public void GoFirstPage()
        {
            LoadPage(1);
        }

        public bool CanGoPreviousPage
        {
            get { return CurrentPage > 1; }
        }

        public void GoPreviousPage()
        {
            // From page 3, this loads page 2. CanGoPreviousPage keeps it from being called on page
            // 1.
            LoadPage(_CurrentPage - 1);
        }

        public bool CanGoNextPage
        {
            // On the last page, for example 5 of 5, this is false, which disables both next and
            // last.
            get { return CurrentPage < TotalPages; }
        }

        public void GoNextPage()
        {
            LoadPage(_CurrentPage + 1);
        }

        public bool CanGoLastPage
        {
            get { return CurrentPage < TotalPages; }
        }

        public void GoLastPage()
        {
            // Jumps to the count from the last GetPages, which may be out of date if the data
            // changed since then.
            LoadPage(TotalPages);
        }

        public void OpenCurrentPage()
        {
            // CurrentPage is bound to the pager input, so it may hold a value the user typed that
            // has not been loaded yet.
            if (CurrentPage == null) return;

            if (CurrentPage > TotalPages) return;
            if (CurrentPage < 1) return;
            // Skips the fetch when the typed page is the one already requested, so pressing Enter
            // twice does not reload the grid.
            if (CurrentPage == SearchCondition.currentPage) return;

            LoadPage(_CurrentPage);
        }

        public void OpenCurrentPage(KeyEventArgs key)
        {
            // Only the Enter key moves to the typed page; other keystrokes are ignored.
            if (key == null || key.Key != Key.Return)
            {
                return;
            }

            OpenCurrentPage();
        }

        #endregion Public Methods

        public void Clear()
        {
            // Only the filter inputs are reset. SearchCondition and the grid keep their values
            // until SearchInventoryCheckRequests runs again.
            FromDate = null;
            ToDate = null;
            LstCounter = null;
            LstInventory = null;
            LstAxis = null;
            LstFranchise = null;
            LstCategory = null;
            LstFunction = null;
            // With no status selected, the next search leaves out the status filter altogether.
            SelectedStatus = null;
        }
    }
}
