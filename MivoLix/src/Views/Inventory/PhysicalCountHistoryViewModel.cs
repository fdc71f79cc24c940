/*
 * Shows past physical-count requests in a paged grid and opens the physical-count editor for a row
 * chosen from a fixed two-row history list. The constructor checks the view permission and creates
 * three dispatchers. Initialize queues a one-time lookup load of counters and inventory types on
 * the third dispatcher, then GetAllItem queues page 1 on the first and the page count on the
 * second. All queries share one SearchCondition object: SearchInventoryCheckRequests rebuilds it
 * from the date and list filters, LoadPage writes the requested page into it, and GetPages counts
 * against it. LoadPage and GetPages each clear their dispatcher's pending jobs before queueing a
 * new one.
 */
using DevExpress.Xpf.Grid;
using BriviRen;
using BriviRen.Framework;
using BriviRen.Report.Template;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix.Views.Common;
using MivoLix.Views.StockInventory.InventoryCheck;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;

namespace MivoLix.Views.Inventory
{
    public class PhysicalCountHistoryViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        #region Members

        /// <summary>
        /// Runs the GetSmallPage jobs queued by LoadPage. Its pending jobs are cleared on every
        /// page change, so only the latest requested page stays queued.
        /// </summary>
        private CALDAVIODispatcher m_FirstDispatcher;
        /// <summary>
        /// Runs the count job queued by GetPages, which rebuilds TotalItems, TotalPages and
        /// PageNumbersList.
        /// </summary>
        private CALDAVIODispatcher m_SecDispatcher;
        /// <summary>
        /// Runs the lookup load queued once by Initialize; nothing in this class clears it.
        /// </summary>
        private CALDAVIODispatcher m_ThirdDispatcher;

        /// <summary>
        /// Rows of the current result page. GetSmallPage clears and refills this same instance
        /// rather than replacing it.
        /// </summary>
        private BindableCollection<inventoryCheckVO> _RequestsList;
        private inventoryCheckVO _SelectedInventoryCheckRequest;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private BindableCollection<inventoryVO> _counterList;
        private BindableCollection<BriviRen.WSProxy.WcfMasterDataService.typeVO> _inventoryList;
        /// <summary>
        /// Filter selections. SearchInventoryCheckRequests copies each non-empty one into a string
        /// array, and Clear sets them all back to null.
        /// </summary>
        private IList _lstCounter;
        private IList _lstInventory;
        private IList _lstAxis;
        private IList _lstFranchise;
        private IList _lstFunction;
        private IList _lstCategory;

        #region Paging Member
        /// <summary>
        /// Filled by the GetPages job with 1..TotalPages, so 3 pages give {1, 2, 3}.
        /// </summary>
        private BindableCollection<int> _PageNumbersList;
        private long _TotalItems = 0;
        private int _CurrentPage;
        private int _TotalPages;

        #endregion

        #endregion


        #region Properties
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
            get { return _lstInventory; }

            set
            {
                _lstInventory = value;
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

        public BindableCollection<inventoryCheckVO> RequestsList
        {
            get { return _RequestsList; }

            set
            {
                _RequestsList = value;
                NotifyOfPropertyChange(() => RequestsList);
            }
        }

        public BindableCollection<inventoryVO> CounterList
        {
            get { return _counterList; }

            set
            {
                _counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        public BindableCollection<BriviRen.WSProxy.WcfMasterDataService.typeVO> InventoryList
        {
            get { return _inventoryList; }

            set
            {
                _inventoryList = value;
                NotifyOfPropertyChange(() => InventoryList);
            }    
        }

        /// <summary>
        /// Row picked in ListRequestHistory; OpenPhysicalCountDetail reads its Status. The setter
        /// raises no change notification.
        /// </summary>
        public RequestHistory SelectedItemRequestHistory { get; set; }

        /// <summary>
        /// Built once in the constructor with exactly two rows, one per status constant, and not
        /// changed afterwards in this class.
        /// </summary>
        BindableCollection<RequestHistory> listRequestHistory;
        public BindableCollection<RequestHistory> ListRequestHistory
        {
            get
            {
                return listRequestHistory;
            }

            set
            {
                listRequestHistory = value;
                NotifyOfPropertyChange(() => ListRequestHistory);
            }
        }
        #endregion
        


        #region Search Properties

        /// <summary>
        /// Shared query object read by both the page job and the count job at the moment each runs.
        /// </summary>
        inventoryCheckSCO _SearchCondition;

        #endregion
        

        #region Constructor
        /// <summary>
        /// Field initializers run before the constructor body, so Initialize already sees this page
        /// size.
        /// </summary>
        private int MaxRecordsPerPage = Constants.MAX_RECORD;

        public PhysicalCountHistoryViewModel()
        {
            // The permission check runs before any dispatcher or job is created.
            base.CheckPermission(ListOperationName_New.V_Phy_Count_His);
            m_FirstDispatcher = new CALDAVIODispatcher(true);
            m_SecDispatcher = new CALDAVIODispatcher(true);
            m_ThirdDispatcher = new CALDAVIODispatcher(true);
            // Must come after the dispatchers exist, because Initialize queues on the third and,
            // through GetAllItem, on the first and second.
            Initialize();

            listRequestHistory = new BindableCollection<RequestHistory>();
            listRequestHistory.Add(new RequestHistory() { Status = Constants.PHYSICAL_COUNT_STATUS_O });
            listRequestHistory.Add(new RequestHistory() { Status = Constants.PHYSICAL_COUNT_STATUS_C});
            NotifyOfPropertyChange(() => ListRequestHistory);
        }
        #endregion

        

        #region Private Methods

        protected void Initialize()
        {
            logWriter.Write("InventoryCheckRequestListViewModel initializing...", "General");
            RequestsList = new BindableCollection<inventoryCheckVO>();

            // First page, page size MaxRecordsPerPage, deleted requests excluded.
            // deleteFlagSpecified must be true, or the proxy leaves deleteFlag out of the request.
            this.SearchCondition = new inventoryCheckSCO();
            SearchCondition.maxResult = MaxRecordsPerPage;
            SearchCondition.currentPage = 1;
            SearchCondition.deleteFlag = false;
            SearchCondition.deleteFlagSpecified = true;

            // Counters are inventories whose inventoryType equals 1 and that are not deleted.
            // Inventory types come from the master-data service for the SUFIX_INVENTORY class. A
            // null reply leaves a list empty. Any failure sets the error status and goes to the
            // Server Policy handler without rethrowing.
            JobWithoutParam loadInventoryName = () =>
            {
                try
                {
                    // The new collection is created before the call, so a failed call leaves an
                    // empty list instead of stale items.
                    CounterList = new BindableCollection<inventoryVO>();
                    inventorySCO s = new inventorySCO();
                    searchNumberVO sInventoryType = new searchNumberVO();
                    sInventoryType.eq = 1;
                    sInventoryType.eqSpecified = true;
                    s.inventoryType = sInventoryType;
                    s.deleteFlag = false;
                    s.deleteFlagSpecified = true;
                    var counterValues = dataService.searchInventory(s);
                    if (counterValues != null)
                    {
                        CounterList.AddRange(counterValues);
                    }

                    InventoryList = new BindableCollection<BriviRen.WSProxy.WcfMasterDataService.typeVO>();
                    BriviRen.WSProxy.WcfMasterDataService.typeVO[] inventoryValues = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetTypeByClass(TypeClass.SUFIX_INVENTORY);
                    if (inventoryValues != null)
                    {
                        InventoryList.AddRange(inventoryValues);
                    }
                }
                catch (Exception ex)
                {
                    CurrentTaskStatus = Common.LanguageResource.Error;
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Server Policy");
                }
            };
            m_ThirdDispatcher.AddJob(loadInventoryName);

            // Runs after the lookup job is queued, but the jobs are on different dispatchers, so
            // the lists and the first page can arrive in either order.
            GetAllItem();

            logWriter.Write("InventoryCheckRequestListViewModel initialization end", "General");
        }

        /// <summary>
        /// Load List RequestForms and Paging
        /// </summary>
        private void GetAllItem()
        {

            // Page 1 is queued before counting, and both jobs read the same SearchCondition.
            LoadPage(1);
            GetPages();
        }

        #endregion

                
        #region Paging Properties
        /// <summary>
        /// Get Pages and bind to DataGrid
        /// </summary>
        private void GetPages()
        {
            #region Paging
            // Pending count jobs are dropped so only the count for the current condition is
            // queued. A missing dispatcher is recreated.
            if (m_SecDispatcher != null)
            {
                m_SecDispatcher.ClearAllJobs();
            }
            else
            {
                m_SecDispatcher = new CALDAVIODispatcher(true);
            }

            m_SecDispatcher.AddJob(() =>
                {
                    try
                    {
                        _PageNumbersList = new BindableCollection<int>();
                        //Call WS
                        TotalItems = 0;
                        TotalPages = 0;

                        var count = dataService.countInventoryCheck(SearchCondition);

                        TotalItems = count;

                        // Integer division, then round up. With a count of 45 and a page size of
                        // 20, total is 2, and 2*20 = 40 < 45 gives 3 pages. A count of 40 gives
                        // exactly 2, and a count of 0 gives 0.
                        int total = (int)(count / MaxRecordsPerPage);

                        TotalPages = (total * MaxRecordsPerPage) < count ? total + 1 : total;

                        for (int i = 1; i <= TotalPages; i++)
                        {
                            _PageNumbersList.Add(i);
                        }
                        // With no pages, CurrentPage is stored as 0 and its getter returns null,
                        // which makes all four Can flags false.
                        CurrentPage = TotalPages > 0 ? 1 : 0;

                        // The list is filled through the field, so this one notification publishes
                        // the complete list.
                        NotifyOfPropertyChange(() => PageNumbersList);

                        NotifyOfPropertyChange(() => CanGoFirstPage);
                        NotifyOfPropertyChange(() => CanGoLastPage);
                        NotifyOfPropertyChange(() => CanGoNextPage);
                        NotifyOfPropertyChange(() => CanGoPreviousPage);

                    }
                    catch (System.Exception ex)
                    {

                        // Rethrows only when Server Policy asks for it. If the count call fails,
                        // TotalItems and TotalPages stay at the zeros set above.
                        if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Server Policy"))
                        {
                            throw;
                        }
                    }

                });
            #endregion

        }



        /// <summary>
        /// Get a page of records and bind -> datagrid itemsource
        /// </summary>
        protected void GetSmallPage()
        {
            logWriter.Write(string.Format("InventoryCheckRequestListViewModel.GetSmallPage"), "General");

            // Cleared first so the grid shows no stale rows while the query runs, and a failed
            // query leaves it empty.
            RequestsList.Clear();

            IsBusy = System.Windows.Visibility.Visible;

            
            
            try
            {
                CurrentTaskStatus = Common.LanguageResource.LoadingInventoryCheckRequestsList;
                // The server returns only the page named by SearchCondition.currentPage, at most
                // maxResult rows.
                var foundRequestForms = dataService.searchInventoryCheck(SearchCondition);

                if (foundRequestForms != null)
                {
                    RequestsList.AddRange(foundRequestForms);
                }

                IsBusy = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // Handled by Data Access Policy and logged, never rethrown. The busy indicator is
                // hidden on both the success and failure paths.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
                IsBusy = System.Windows.Visibility.Hidden;
                logWriter.Write(string.Format("Exception {0}.", ex.Message), "General");
            }
        }

        /// <summary>
        /// Load page on pagination click
        /// </summary>
        /// <param name="page"></param>
        protected void LoadPage(int page)
        {
            // Dropping queued page jobs means that rapid clicks load only the last page requested
            // among jobs not yet started.
            if (m_FirstDispatcher != null)
            {
                m_FirstDispatcher.ClearAllJobs();
            }
            else
            {
                m_FirstDispatcher = new CALDAVIODispatcher(true);
            }
            // Both are needed: currentPage drives the server query, and CurrentPage drives the
            // pager display and the Can flags.
            SearchCondition.currentPage = page;
            CurrentPage = page;
            // Raised right away, but CurrentPage reads null while TotalPages is below 1, so every
            // Can flag is false until the first count finishes.
            NotifyOfPropertyChange(() => CanGoFirstPage);
            NotifyOfPropertyChange(() => CanGoLastPage);
            NotifyOfPropertyChange(() => CanGoNextPage);
            NotifyOfPropertyChange(() => CanGoPreviousPage);

            // Queued instead of run here. GetSmallPage reads SearchCondition when it executes, so
            // a later change to the condition before then affects this load.
            m_FirstDispatcher.AddJob(this.GetSmallPage);
        }
        #endregion

        #region Search Properties
        public inventoryCheckSCO SearchCondition
        {
            get { return _SearchCondition; }
            set { _SearchCondition = value; }
        }
        #endregion

        #region Paging Properties
        public int TotalPages
        {
            get { return _TotalPages; }
            protected set
            {
                _TotalPages = value;
                NotifyOfPropertyChange(() => TotalPages);
            }
        }

        /// <summary>
        /// load current page in List
        /// </summary>
        public int? CurrentPage
        {
            get
            {
                // Returns null when no pages are known, so the pager shows no number. The stored
                // field keeps its value.
                if (TotalPages < 1)
                {
                    return null;
                }
                else
                {
                    return _CurrentPage;
                }
            }
            set
            {
                // A null assignment is stored as 0.
                if (value != null)
                {
                    _CurrentPage = value.Value;
                }
                else
                {
                    _CurrentPage = 0;
                }
                NotifyOfPropertyChange(() => CurrentPage);
            }
        }

        /// <summary>
        /// List Number of Page
        /// </summary>
        public BindableCollection<int> PageNumbersList
        {
            get { return _PageNumbersList; }
            protected set
            {
                _PageNumbersList = value;
                NotifyOfPropertyChange(() => PageNumbersList);
            }
        }

        public long TotalItems
        {
            get { return _TotalItems; }
            protected set
            {
                _TotalItems = value;
                NotifyOfPropertyChange(() => TotalItems);
            }
        }
        #endregion

        #region Event, Action

        public void OnMouseDoubleClickOnDataGrid(MouseButtonEventArgs arg)
        {
            // Only a left-button double click opens the detail view.
            if (arg.ChangedButton != MouseButton.Left)
            {
                return;
            }

            OpenPhysicalCountDetail();
        }

        public void OpenPhysicalCountDetail()
        {
            // Does nothing when no history row is selected.
            if (SelectedItemRequestHistory != null)
            {
                // Opening the editor needs a second permission beyond the one checked when this
                // tab was built.
                base.CheckPermission(ListOperationName_New.V_Phy_Count);
                // Reuses the already open editor tab if there is one, and opens a new tab only
                // otherwise.
                EditPhysicalCountViewModel view = MainView.GetMDIView<EditPhysicalCountViewModel>();
                if (view == null)
                {
                    view = MainView.OpenMDIView<EditPhysicalCountViewModel>("InventoryCheckRequestList/Title");
                }
                // IsCompleted is true only for the C status row. The O row, or any other status,
                // sets it to false.
                if (SelectedItemRequestHistory.Status == BriviRen.Framework.Constants.PHYSICAL_COUNT_STATUS_C)
                {
                    view.IsCompleted = true;
                }
                else
                {
                    view.IsCompleted = false;
                }
                MainView.ActivateItem(view);              
            }

        }

        /// <summary>
        /// Search in Enter Key 
        /// </summary>
        /// <param name="key"></param>
        public void OnSearch(System.Windows.Input.KeyEventArgs key)
        {
            // A null argument passes through, so this also serves as a plain button action. With a
            // key event, only Enter searches.
            if (key != null && key.Key != Key.Enter)
            {
                return;
            }
            // Reloads page 1 with the current SearchCondition. It does not rebuild the condition
            // from the filter fields or recount the pages.
            LoadPage(1);
        }

        /// <summary>
        /// Resets only the filter inputs. SearchCondition and the loaded rows stay until
        /// SearchInventoryCheckRequests runs again.
        /// </summary>
        public void Clear()
        {
            //Clear all control
            FromDate = null;
            ToDate = null;
            LstCounter = null;
            LstInventory = null;
            LstAxis = null;
            LstFranchise = null;
            LstCategory = null;
            LstFunction = null;
            
        }

        public void Close()
        {
            this.TryClose();
        }

        #region Paging Method
        public bool CanGoFirstPage
        {
            get
            {
                // CurrentPage is int?, so when it is null this lifted comparison yields false.
                return CurrentPage > 1;
            }
        }

        public void GoFirstPage()
        {
            LoadPage(1);
        }

        public bool CanGoPreviousPage
        {
            get
            {
                // Same test as CanGoFirstPage, so both buttons are enabled or disabled together.
                return CurrentPage > 1;
            }
        }

        public void GoPreviousPage()
        {
            // Uses the raw field, which keeps its last value even while CurrentPage reads null.
            // Caliburn's CanGoPreviousPage guard stops a move below page 1.
            LoadPage(_CurrentPage - 1);
        }

        public bool CanGoNextPage
        {
            get
            {
                // With 3 pages: page 2 gives true and page 3 gives false. With a null CurrentPage
                // it gives false.
                return CurrentPage < TotalPages;
            }
        }

        public void GoNextPage()
        {
            // Steps from the raw field. CanGoNextPage blocks a move past TotalPages.
            LoadPage(_CurrentPage + 1);
        }

        public bool CanGoLastPage
        {
            get
            {
                return CurrentPage < TotalPages;
            }
        }

        public void GoLastPage()
        {
            // Jumps to the TotalPages from the most recent finished count.
            LoadPage(TotalPages);
        }
        #endregion


        /// <summary>
        /// Search using condition
        /// </summary>
        public void SearchInventoryCheckRequests()
        {
            //Initial Search Condition
            this.SearchCondition = new inventoryCheckSCO();

            // A fresh condition replaces the old one, so filters cleared in the UI do not linger.
            // maxResult uses Constants.MAX_RECORD directly, the value MaxRecordsPerPage starts
            // from, and GetPages divides by MaxRecordsPerPage.
            SearchCondition.currentPage = 1;
            SearchCondition.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            SearchCondition.deleteFlag = false;
            SearchCondition.deleteFlagSpecified = true;

            //FromDate - ToDate
            searchDateVO date = null;
            // Either bound is optional. FromDate alone sets only ge. Both dates set ge and le.
            // Neither date leaves requestedDate null, so no date filter is sent.
            if (FromDate.HasValue)
            {
                date = new searchDateVO();
                date.ge = FromDate.Value;
                date.geSpecified = true;
            }
            if (ToDate.HasValue)
            {
                if (date == null)
                {
                    date = new searchDateVO();
                }

                date.le = ToDate.Value;
                date.leSpecified = true;
            }
            SearchCondition.requestedDate = date;

            //counter
            if (LstCounter != null && LstCounter.Count > 0)
            {
                // Copies the selected values into a typed array for the @in filter; CopyTo throws
                // if any element is not a string. A null or empty list leaves the counter filter
                // unset.
                string[] arrCounter = new string[LstCounter.Count];
                LstCounter.CopyTo(arrCounter, 0);
                searchTextVO counter = new searchTextVO();
                counter.@in = arrCounter;
                SearchCondition.counter = counter;
            }

            //inventory
            if (LstInventory != null && LstInventory.Count > 0)
            {
                // Same copy pattern, applied to the inventory filter.
                string[] arrInventory = new string[LstInventory.Count];
                LstInventory.CopyTo(arrInventory, 0);
                searchTextVO inventory = new searchTextVO();
                inventory.@in = arrInventory;
                SearchCondition.inventory = inventory;
            }

            //Axis
            if (LstAxis != null && LstAxis.Count > 0)
            {
                // Axis, franchise, category and function below follow the same rule: only
                // non-empty selections become @in filters.
                string[] arrAxis = new string[LstAxis.Count];
                LstAxis.CopyTo(arrAxis, 0);
                searchTextVO axis = new searchTextVO();
                axis.@in = arrAxis;
                SearchCondition.axis = axis;
            }

            //Franchise
            if (LstFranchise != null && LstFranchise.Count > 0)
            {
                string[] arrFranchise = new string[LstFranchise.Count];
                LstFranchise.CopyTo(arrFranchise, 0);
                searchTextVO franchise = new searchTextVO();
                franchise.@in = arrFranchise;
                SearchCondition.franchise = franchise;
            }

            //Category
            if (LstCategory != null && LstCategory.Count > 0)
            {
                string[] arrCategory = new string[LstCategory.Count];
                LstCategory.CopyTo(arrCategory, 0);
                searchTextVO category = new searchTextVO();
                category.@in = arrCategory;
                SearchCondition.category = category;
            }

            //Function
            if (LstFunction != null && LstFunction.Count > 0)
            {
                string[] arrFunction = new string[LstFunction.Count];
                LstFunction.CopyTo(arrFunction, 0);
                searchTextVO function = new searchTextVO();
                function.@in = arrFunction;
                SearchCondition.function = function;
            }
            //Load Data
            LoadPage(1);
            // Page 1 is queued and the count is redone for the new condition. GetPages sets
            // CurrentPage back to 1, which matches the page just queued.
            GetPages();

        }
        #endregion

        private delegate void DeFunc(int i, int j);
    }
}
