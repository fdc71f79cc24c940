/*
 * Shows a paged, filterable grid of return requests and opens the single-request screen in edit,
 * view, confirm or approval mode. The constructor checks permissions, loads the lookup lists
 * (statuses, staff, counters) and queues the first record count and page load. Search rebuilds the
 * shared `_searchReturnRequest` criteria from the filter properties. GetPages counts the matches
 * to get MAX_PAGE, and GetSmallReturnRequestList fetches one page into ReturnRequestList. The
 * paging actions only change PageSelected and refetch, so the filters of the last search stay in
 * force. Export writes the selected request's detail lines into an Excel template on a background
 * thread.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using MivoLix.Models.StockInventory;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using BriviRen.UserCtrls.DialogHelper;
using searchTextVO = BriviRen.WSProxy.WcfInventoryService.searchTextVO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using searchDateVO = BriviRen.WSProxy.WcfInventoryService.searchDateVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    /// <summary>
    /// The data service named by the base-class type argument is reached through dataService for
    /// counting, searching, deleting and the export lookups. Master data, staff and security
    /// services are instead resolved from the container at each call.
    /// </summary>
    public class ReturnRequestListViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region fields

        /// <summary>
        /// These two are public fields. Code that writes them directly skips the property setters
        /// and their change notifications, including the refresh of the Can*Flag properties.
        /// </summary>
        public ReturnRequestDTO _selectedReturnRequest;
        public BindableCollection<ReturnRequestDTO> _returnRequestList;
        private BindableCollection<staffVO> _staffs;
        private BindableCollection<inventoryVO> _counters;
        private staffVO _selectedRequestBy;
        private inventoryVO _selectedCounter;
        private string _returnRequestNo;

        #endregion

        #region Properties
        /// <summary>
        /// Both hold the result of the last GetPages call. CanGoNext, CanGoLast and GoLast read
        /// MAX_PAGE, so they only mean something once a count has run.
        /// </summary>
        private int MAX_PAGE = 0;
        private long MAX_RECORDS = 0;

        /// <summary>
        /// The constructor queues the first count and load on `_dispatcher`. LoadPage and the
        /// empty-result branch of GetPages queue their list work on firstDispatcher.
        /// </summary>
        private CALDAVIODispatcher _dispatcher;

        private CALDAVIODispatcher firstDispatcher;
        private CALDAVIODispatcher secondDispatcher;

        private int pageSelected;

        private BindableCollection<int> _pageItemsList;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private BindableCollection<typeVO> _statusList;
        private typeVO _selectedStatus;
        private ICommand _searchItemCmd;
        /// <summary>
        /// Search, GetPages, SetDefaultSearch4Counter and GetSmallReturnRequestList all share this
        /// one criteria object. Search replaces it as a whole, while paging only changes its
        /// currentPage.
        /// </summary>
        private returnRequestSCO _searchReturnRequest;

        /// <summary>
        /// These arrays are filled once in initialization and handed to
        /// ReturnRequestDTO.GetDataForReturnRequestList for every row. CounterList is filtered only
        /// by channel and inventory type, so it can hold more counters than the Counters filter
        /// list when the user is limited to their own counters.
        /// </summary>
        public typeVO[] RequestStatusList;
        public staffVO[] StaffList;
        public inventoryVO[] CounterList;
        /// <summary>
        /// CheckAuthorize sets this and LoadCounters reads it. CheckAuthorize must run first, as
        /// the constructor does; otherwise the counter list is built with the default false.
        /// </summary>
        bool viewAllCounter = false;

        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        public BindableCollection<typeVO> StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        private bool _enabledConfirm = false;
        public bool EnabledConfirm
        {
            get { return _enabledConfirm; }
            set
            {
                _enabledConfirm = value;
                NotifyOfPropertyChange(() => EnabledConfirm);
            }
        }
        /// <summary>
        /// Comman Search
        /// </summary>
        public ICommand SearchItemCmd
        {
            get { return _searchItemCmd; }
            set { _searchItemCmd = value; }
        }

        /// <summary>
        /// date when return request is created
        /// </summary>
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
        /// date when return request is created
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
        /// is true when Data is loaded
        /// </summary>
        public bool ComboboxLoad { get; set; }

        /// <summary>
        /// Holds page numbers 1 to MAX_PAGE for the page picker. Each GetPages call rebuilds it,
        /// and it stays empty when the count is zero.
        /// </summary>
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }

        /// <summary>
        /// Go Last
        /// </summary>
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// Go First
        /// </summary>
        public bool CanGoFirst
        {
            // Worked example with MAX_PAGE 3: on page 1, CanGoFirst and CanGoPrevious are false
            // while CanGoNext and CanGoLast are true. On page 3 it is the reverse. Page 0, which
            // GetPages sets when nothing matches, turns off all four.
            get { return PageSelected > 1; }
        }

        /// <summary>
        /// Go Previous
        /// </summary>
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// Go Next
        /// </summary>
        public bool CanGoNext
        {
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }

        /// <summary>
        /// return true when user select on Return Request in grid
        /// </summary>
        public bool CanDeleteFlag
        {
            get { return CanDelete && (SelectedReturnRequest != null); }
        }

        /// <summary>
        /// return true when user select on Return Request in grid
        /// </summary>
        public bool CanEditFlag
        {
            get
            {
                // Editing needs both the edit permission and status code 0. Status 0 is also the
                // code that ViewReturnRequest opens in Edit mode.
                return CanEdit && (SelectedReturnRequest != null && SelectedReturnRequest.StatusCode == 0);
            }
        }

        public bool CanConfirmFlag
        {
            get
            {
                if (!CanConfirm)
                {
                    return false;
                }
                // This getter reads the approval setting from master data every time it is
                // evaluated, and each change of SelectedReturnRequest triggers an evaluation.
                // Without the approval flow, only status 0 can be confirmed. With it, only status
                // 4 can. Any other status, or no selection, gives false.
                var isApprovalFlags = GetApprovalFlowFlag();

                return (!isApprovalFlags && SelectedReturnRequest != null && SelectedReturnRequest.StatusCode == 0) || (isApprovalFlags && SelectedReturnRequest != null && SelectedReturnRequest.StatusCode == 4);
            }
        }
        /// <summary>
        /// return true when user select on Return Request in grid
        /// </summary>
        public bool CanViewFlag
        {
            get { return CanView && (SelectedReturnRequest != null); }
        }

        bool _canExport;
        /// <summary>
        /// Can export Excel
        /// </summary>
        public bool CanExport
        {
            get { return _canExport; }
            set
            {
                _canExport = value;
                NotifyOfPropertyChange(() => CanExport);
            }
        }

        /// <summary>
        /// current page selected
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;

                // The four navigation flags are computed from PageSelected, so each is re-notified
                // here and the view re-queries them.
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// List of ReturnRequest
        /// </summary>
        public BindableCollection<ReturnRequestDTO> ReturnRequestList
        {
            get { return _returnRequestList; }
            set
            {
                _returnRequestList = value;
                NotifyOfPropertyChange(() => ReturnRequestList);
            }
        }

        /// <summary>
        /// selected ReturnRequest
        /// </summary>
        public ReturnRequestDTO SelectedReturnRequest
        {
            get
            {
                return _selectedReturnRequest;
            }
            set
            {
                // Each selection change re-raises all four Can*Flag properties, since all of them
                // depend on the selection. CanExport is only set here, and only to true, so
                // clearing the selection leaves it unchanged. ExportToFile does its own null
                // check.
                _selectedReturnRequest = value;

                NotifyOfPropertyChange(() => SelectedReturnRequest);
                NotifyOfPropertyChange(() => CanEditFlag);
                NotifyOfPropertyChange(() => CanDeleteFlag);
                NotifyOfPropertyChange(() => CanViewFlag);
                NotifyOfPropertyChange(() => CanConfirmFlag);
                if (_selectedReturnRequest != null)
                {
                    CanExport = true;
                }
            }
        }

        /// <summary>
        /// list of all requestBy
        /// </summary>
        public BindableCollection<staffVO> Staffs
        {
            get { return _staffs; }
            set
            {
                _staffs = value;
                NotifyOfPropertyChange(() => Staffs);
            }
        }

        /// <summary>
        /// list of all counter
        /// </summary>
        public BindableCollection<inventoryVO> Counters
        {
            get { return _counters; }
            set
            {
                _counters = value;
                NotifyOfPropertyChange(() => Counters);
            }
        }

        /// <summary>
        /// selected requestBy
        /// </summary>
        public staffVO SelectedRequestBy
        {
            get { return _selectedRequestBy; }
            set
            {
                _selectedRequestBy = value;
                NotifyOfPropertyChange(() => SelectedRequestBy);
            }
        }

        /// <summary>
        /// selected counter
        /// </summary>
        public inventoryVO SelectedCounter
        {
            get { return _selectedCounter; }
            set
            {
                _selectedCounter = value;
                NotifyOfPropertyChange(() => SelectedCounter);
            }
        }

        /// <summary>
        /// return request no
        /// </summary>
        public string ReturnRequestNo
        {
            get { return _returnRequestNo; }
            set
            {
                _returnRequestNo = value;
                NotifyOfPropertyChange(() => ReturnRequestNo);
            }
        }

        /// <summary>
        /// user can add authorise
        /// </summary>
        public bool CanAdd
        {
            get;
            set;
        }

        /// <summary>
        /// user can edit authorise
        /// </summary>
        public bool CanEdit
        {
            get;
            set;
        }

        /// <summary>
        /// user can delete authorise
        /// </summary>
        public bool CanDelete
        {
            get;
            set;
        }

        /// <summary>
        /// user can convert to return order authorise
        /// </summary>
        public bool CanConvertToRO
        {
            get;
            set;
        }

        /// <summary>
        /// user can view authorise
        /// </summary>
        public bool CanView
        {
            get;
            set;
        }

        /// <summary>
        /// user can confirm authorise
        /// </summary>
        public bool CanConfirm
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The order of the calls matters. CheckAuthorize sets viewAllCounter before
        /// LoadDefaultData builds the counter list, and SetDefaultSearch4Counter runs after
        /// LoadCounters so that the default search is limited to the counters just loaded.
        /// </summary>
        public ReturnRequestListViewModel()
            : base()
        {
            pageSelected = 1;
            _searchReturnRequest = new returnRequestSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
            };

            LogUtil.WriteLog("BEGIN ReturnRequestListViewModel", LogCategory.General, TraceEventType.Verbose);

            CheckAuthorize();
            initialization();
            LoadDefaultData();

            // The criteria are rebuilt with page 1 and Constants.MAX_RECORD as the page size.
            // GetPages divides the record count by the same constant, so the two must stay equal.
            _searchReturnRequest = new returnRequestSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                currentPage = 1,
                maxResult = BriviRen.Framework.Constants.MAX_RECORD,
            };

            SetDefaultSearch4Counter();

            // GetPages is queued ahead of GetReturnRequestList because the list load reads
            // PageSelected. GetPages sets it to 1, or to 0 when nothing matches.
            _dispatcher.AddJob(GetPages);
            _dispatcher.AddJob(GetReturnRequestList);
            LogUtil.WriteLog("END ReturnRequestListViewModel", LogCategory.General, TraceEventType.Verbose);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// init data
        /// </summary>
        private void initialization()
        {
            LogUtil.WriteLog("BEGIN initialization", LogCategory.General, TraceEventType.Information);
            // These collections must exist before any loader runs. LoadCounters adds into Counters
            // instead of replacing it.
            ReturnRequestList = new BindableCollection<ReturnRequestDTO>();
            Staffs = new BindableCollection<staffVO>();
            Counters = new BindableCollection<inventoryVO>();
            ComboboxLoad = false;
            NotifyOfPropertyChange(() => ComboboxLoad);

            _dispatcher = new CALDAVIODispatcher(true);

            firstDispatcher = new CALDAVIODispatcher(true);
            secondDispatcher = new CALDAVIODispatcher(true);

            LogUtil.WriteLog("Load Request Status List", LogCategory.General, TraceEventType.Verbose);
            // The status, staff and counter arrays are fetched synchronously on the constructing
            // thread, and this method catches nothing. A slow service delays opening the screen,
            // and a service exception propagates out of the constructor.
            RequestStatusList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(Constants.R_REQUEST_STATUS);

            LogUtil.WriteLog("Load Staff List", LogCategory.General, TraceEventType.Verbose);
            StaffList = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(new staffSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
            });

            LogUtil.WriteLog("Load Counter List", LogCategory.General, TraceEventType.Verbose);
            // Uses the same channel and inventoryType filter as LoadCounters, but without the
            // per-user or brand restriction that LoadCounters applies.
            CounterList = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel,
                inventoryType = new searchNumberVO() 
                { 
                    eq = 1,
                    eqSpecified = true
                }
            });

            // LoadStaffs fills Staffs, filtered by channel. GetSmallReturnRequestList passes that
            // list, not StaffList, when it maps rows.
            LoadStaffs();

            // Gives the view a command binding to Search, alongside calling Search directly as a
            // method.
            SearchItemCmd = new DelegateCommand(Search);

            LogUtil.WriteLog("END initialization", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// clear search condition
        /// </summary>
        public void Clear()
        {
            LogUtil.WriteLog("BEGIN Clear", LogCategory.General, TraceEventType.Information);

            // Only the filter inputs are reset. The grid and `_searchReturnRequest` keep the last
            // search until Search runs again.
            ToDate = null;
            FromDate = null;
            ReturnRequestNo = String.Empty;
            SelectedCounter = null;
            SelectedRequestBy = null;
            SelectedStatus = null;

            LogUtil.WriteLog("END Clear", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Search return request
        /// </summary>
        public void Search()
        {
            LogUtil.WriteLog("BEGIN Search", LogCategory.General, TraceEventType.Information);

            // The criteria are rebuilt from scratch so that a filter cleared in the UI is dropped
            // instead of carrying over from the previous search.
            _searchReturnRequest = new returnRequestSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                currentPage = 1,
                maxResult = BriviRen.Framework.Constants.MAX_RECORD,
            };

            // By default the search is limited to all loaded counters. That limit is replaced
            // below when a single counter is picked.
            SetDefaultSearch4Counter();

            // Either end of the date range may be open. A FromDate alone sends only the ge bound
            // and a ToDate alone sends only the le bound. Each value goes out as held in the
            // property, time part included.
            if (FromDate != null || ToDate != null)
            {
                searchDateVO dateVO = new searchDateVO();
                if (FromDate != null)
                {
                    dateVO.ge = FromDate.Value;
                    dateVO.geSpecified = true;
                }
                if (ToDate != null)
                {
                    dateVO.le = ToDate.Value;
                    dateVO.leSpecified = true;
                }
                _searchReturnRequest.createDate = dateVO;
            }
            // A typed request number is sent as the eq value of a text criterion.
            if (!string.IsNullOrEmpty(ReturnRequestNo))
            {

                searchTextVO searchReturnRequestNumber = new searchTextVO();
                searchReturnRequestNumber.eq = ReturnRequestNo;

                _searchReturnRequest.returnRequestNo = searchReturnRequestNumber;
            }
            if (SelectedCounter != null)
            {
                searchTextVO searchSelectedCounter = new searchTextVO();
                searchSelectedCounter.eq = SelectedCounter.counterCode;
                _searchReturnRequest.counterCode = searchSelectedCounter;
            }
            if (SelectedRequestBy != null)
            {
                searchTextVO searchRequestedBy = new searchTextVO();
                searchRequestedBy.eq = SelectedRequestBy.staffCode;
                _searchReturnRequest.requestedBy = searchRequestedBy;
            }
            if (SelectedStatus != null)
            {
                searchNumberVO searchSelectedStatus = new searchNumberVO();
                searchSelectedStatus.eqSpecified = true;
                // Status codes are strings in typeVO and are parsed to double for the numeric
                // criterion. A code that isn't numeric throws FormatException, which Search does
                // not catch.
                searchSelectedStatus.eq = double.Parse(SelectedStatus.code);
                _searchReturnRequest.status = searchSelectedStatus;
            }

            // GetPages runs synchronously and sets PageSelected to 1, or to 0 when nothing
            // matches, before LoadPage reads it. So each new search starts at page 1, and a search
            // that finds nothing makes GetSmallReturnRequestList skip its fetch.
            GetPages();
            LoadPage();

            LogUtil.WriteLog("END Search", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Go first page
        /// </summary>
        public void GoFirst()
        {
            LogUtil.WriteLog("BEGIN GoFirst", LogCategory.General, TraceEventType.Information);

            // The reload below runs even when the move isn't allowed, so the action then simply
            // refetches the current page.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetReturnRequestList();

            LogUtil.WriteLog("END GoFirst", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Go to previous page
        /// </summary>
        public void GoPrevious()
        {
            LogUtil.WriteLog("BEGIN GoPrevious", LogCategory.General, TraceEventType.Information);

            if (CanGoPrevious)
            {
                PageSelected--;
            }
            GetReturnRequestList();

            LogUtil.WriteLog("END GoPrevious", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Go to next page
        /// </summary>
        public void GoNext()
        {
            LogUtil.WriteLog("BEGIN GoNext", LogCategory.General, TraceEventType.Information);

            if (CanGoNext)
            {
                PageSelected++;
            }
            GetReturnRequestList();

            LogUtil.WriteLog("END GoNext", LogCategory.General, TraceEventType.Information);
        }


        /// <summary>
        /// Go to last page
        /// </summary>
        public void GoLast()
        {
            LogUtil.WriteLog("BEGIN GoLast", LogCategory.General, TraceEventType.Information);

            if (CanGoLast)
            {
                // Jumps to the page count from the most recent GetPages call.
                PageSelected = MAX_PAGE;
            }
            GetReturnRequestList();

            LogUtil.WriteLog("END GoLast", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// get and return request list
        /// </summary>
        public void GetReturnRequestList()
        {
            LogUtil.WriteLog("BEGIN GetReturnRequestList", LogCategory.General, TraceEventType.Information);
            try
            {
                // Loads synchronously on the calling thread, unlike LoadPage, which queues its
                // work on firstDispatcher. Because the grid is cleared first, a failed fetch
                // leaves it empty instead of showing the old page.
                int page = PageSelected;
                ReturnRequestList.Clear();
                GetSmallReturnRequestList(page);
                CurrentTaskStatus = "";
            }
            catch (Exception ex)
            {
                // Under Enterprise Library, HandleException returns true when the "UI Policy" asks
                // for the exception to be rethrown.
                logWriter.Write("End get ReturnRequestList", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetReturnRequestList", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// get max pages return request
        /// </summary>
        public void GetPages()
        {
            LogUtil.WriteLog("BEGIN GetPages", LogCategory.General, TraceEventType.Information);
            try
            {
                LogUtil.WriteLog("Count records of Return Request", LogCategory.General, TraceEventType.Verbose);
                // The count uses the current criteria, so it has to run after
                // `_searchReturnRequest` holds the filters and counter limit of the search being
                // paged.
                MAX_RECORDS = dataService.countReturnRequest(_searchReturnRequest);
                // This is a ceiling division. With a page size of 20, for example, 45 records give
                // 45 / 20 = 2, and the remainder of 5 adds a third page. 40 records give exactly 2
                // pages.
                MAX_PAGE = (int)MAX_RECORDS / BriviRen.Framework.Constants.MAX_RECORD;
                LogUtil.WriteLog(string.Format("MAX_PAGE: {0}", MAX_PAGE), LogCategory.General, TraceEventType.Verbose);

                if (MAX_RECORDS % BriviRen.Framework.Constants.MAX_RECORD != 0)
                {
                    MAX_PAGE += 1;
                }
                PageItemsList = new BindableCollection<int>();
                // Setting PageSelected to 1 here also re-raises the navigation flags, so they are
                // evaluated against the new MAX_PAGE.
                if (MAX_RECORDS > 0)
                {
                    this.PageSelected = 1;
                    for (int i = 1; i <= MAX_PAGE; i++)
                    {
                        if (!this.PageItemsList.Contains(i))
                        {
                            this.PageItemsList.Add(i);
                        }
                    }
                    ComboboxLoad = true;
                    NotifyOfPropertyChange(() => ComboboxLoad);
                }
                else
                {
                    // Page 0 marks an empty result: all four navigation flags turn false, and
                    // GetSmallReturnRequestList skips fetching.
                    this.PageSelected = 0;
                    ComboboxLoad = false;
                    NotifyOfPropertyChange(() => ComboboxLoad);

                    string MessagDataNotFound = LanguageResource.DataNotFound;
                    string Warning = LanguageResource.Warning;
                    // The grid clear is queued on firstDispatcher, while the "not found" message
                    // is shown directly.
                    JobWithoutParam update_gui = delegate
                    {
                        ReturnRequestList.Clear();
                    };

                    firstDispatcher.AddJob(update_gui);
                    DialogHelper.ShowInformationMessage(BriviRen.Language.LanguageManager.GetResource(BriviRen.Language.LanguageKeys.DataNotFound));

                }
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable server is reported as a warning posted to the UI dispatcher with
                // BeginInvoke, so GetPages returns without waiting for the dialog. MAX_RECORDS,
                // MAX_PAGE and PageSelected keep their earlier values.
                string MessagDisConnectGetData = LanguageResource.ServerDisconnect;
                string Warning = LanguageResource.Warning;
                Action update_gui = delegate
                {
                    DialogHelper.ShowWarningMessage(MessagDisConnectGetData);
                    return;
                };
                UIDispatcher.BeginInvoke(update_gui);
            }
            catch (Exception ex)
            {
                logWriter.Write("End get pages", "General", 2);
                // Any other exception is passed to the "UI Policy" and rethrown only when the
                // policy asks for it.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetPages", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// navigate pages
        /// </summary>
        public void PagingProcess()
        {
            LogUtil.WriteLog("BEGIN PagingProcess", LogCategory.General, TraceEventType.Information);
            try
            {
                // Reloads whatever page PageSelected holds at this moment. It behaves like
                // GetReturnRequestList with one more exception handler around it.
                GetReturnRequestList();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END PagingProcess", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// close form
        /// </summary>
        public void Close()
        {
            LogUtil.WriteLog("BEGIN Close", LogCategory.General, TraceEventType.Information);
            TryClose();
            LogUtil.WriteLog("END Close", LogCategory.General, TraceEventType.Information);
        }

        #endregion

        /// <summary>
        /// add ReturnRequest
        /// </summary>
        public void OpenAddReturnRequest()
        {
            // Opens the add screen under the key "AddReturnRequest" and activates it. Unlike edit,
            // view and confirm, this action closes no existing tab first.
            var returnRequestView = this.MainView.DisplayMDIView<ReturnRequestViewModel>("AddReturnRequest");
            this.MainView.ActivateItem(returnRequestView);
        }

        /// <summary>
        /// delete ReturnRequest
        /// </summary>
        public void DeleteItem()
        {
            LogUtil.WriteLog("BEGIN Delete Item", LogCategory.General, TraceEventType.Information);

            try
            {
                string commonMessage = LanguageResource.GetLanguage("DeleteCommonMessage");
                string confirmMessage = LanguageResource.GetLanguage("ConfirmMessage");

                // The request is deleted only when the user answers Yes; any other answer does
                // nothing.
                if (DialogHelper.ShowMessage(commonMessage, confirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    dataService.deleteReturnRequest(SelectedReturnRequest.ReturnRequestId);
                    // Reloads the current page without rerunning GetPages. MAX_PAGE and the page
                    // picker therefore still reflect the count taken before the deletion.
                    LoadPage();
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            LogUtil.WriteLog("END DeleteItem", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// edit ReturnRequest
        /// </summary>
        public void EditReturnRequest()
        {
            LogUtil.WriteLog("BEGIN EditReturnRequest", LogCategory.General, TraceEventType.Information);
            // Repeats the CanEditFlag check, so the action does nothing when it runs without a
            // selection, without permission, or on a status other than 0.
            if (!CanEditFlag)
            {
                return;
            }
            try
            {
                // Any tab found under this key is closed before a new view model is built for the
                // current selection.
                ReturnRequestViewModel result = this.MainView.GetMDIView<ReturnRequestViewModel>("EditReturnRequest");
                if (result != null)
                {
                    result.TryClose();
                }
                result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.Edit);
                result.DisplayName = LanguageResource.GetLanguage("EditReturnRequest");

                this.MainView.ActivateItem(result);
            }
            catch (Exception ex)
            {
                // The "General" policy's return value is ignored, so errors here are logged by the
                // policy and not rethrown.
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END EditReturnRequest", LogCategory.General, TraceEventType.Information);
        }

        public void ViewReturnRequest()
        {
            LogUtil.WriteLog("BEGIN ViewReturnRequest", LogCategory.General, TraceEventType.Information);
            if (!CanViewFlag)
            {
                return;
            }
            try
            {
                ReturnRequestViewModel result = this.MainView.GetMDIView<ReturnRequestViewModel>("ViewReturnRequest");
                if (result != null)
                {
                    result.TryClose();
                }
                // The mode depends on StatusCode and permission. Status 0 opens Edit when the user
                // has the edit permission, otherwise View. Status 4 opens Confirm when the user
                // has the confirm permission, otherwise View. Statuses 1, 2 and 5 open View, and
                // status 3 opens SetApproval. Any other code opens nothing, even though an open
                // view tab was already closed above.
                switch (SelectedReturnRequest.StatusCode)
                {
                    case 0:
                        if (HavePermission(ListOperationName_New.E_Return_Req))
                        {
                            result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.Edit);
                            result.DisplayName = LanguageResource.GetLanguage("EditReturnRequest");
                        }
                        else 
                        { 
                            result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.View);
                            result.DisplayName = LanguageResource.GetLanguage("ViewReturnRequest");
                        }
                        this.MainView.ActivateItem(result);
                        break;
                    case 4://need confirmation
                        if (HavePermission(ListOperationName_New.CF_Return_Req))
                        {
                            result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.Confirm);
                            result.DisplayName = LanguageResource.GetLanguage("ConfirmReturnRequest");
                        }
                        else
                        {
                            result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.View);
                            result.DisplayName = LanguageResource.GetLanguage("ViewReturnRequest");
                        }
                        this.MainView.ActivateItem(result);
                        break;
                    case 1:
                    case 2:
                    case 5:
                        result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.View);
                        result.DisplayName = LanguageResource.GetLanguage("ViewReturnRequest");
                        this.MainView.ActivateItem(result);
                        break;
                    case 3:
                        result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.SetApproval);
                        result.DisplayName = LanguageResource.GetLanguage("ViewReturnRequest");
                        this.MainView.ActivateItem(result);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END ViewReturnRequest", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// confirm ReturnRequest
        /// </summary>
        public void ConfirmReturnRequest()
        {
            LogUtil.WriteLog("BEGIN ConfirmReturnRequest", LogCategory.General, TraceEventType.Information);
            if (!CanConfirmFlag)
            {
                return;
            }
            try
            {
                ReturnRequestViewModel result = this.MainView.GetMDIView<ReturnRequestViewModel>("ConfirmReturnRequest");
                if (result != null)
                {
                    result.TryClose();
                }
                result = new ReturnRequestViewModel(SelectedReturnRequest, ReturnRequestMode.Confirm);
                result.DisplayName = LanguageResource.GetLanguage("ConfirmReturnRequest");
                this.MainView.ActivateItem(result);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END ConfirmReturnRequest", LogCategory.General, TraceEventType.Information);
        }

        #region report

        public void PushDataToExcel(List<ReturnRequestDTO> pListDTO, string pFileName)
        {
            LogUtil.WriteLog("BEGIN PushDataToExcel ", LogCategory.General, TraceEventType.Information);
            try
            {
                // An empty or null list returns from the whole method, so neither the success
                // message nor the IsBusy reset at the end runs. ExportData resets IsBusy
                // afterwards.
                if (pListDTO == null || pListDTO.Count <= 0)
                {
                    return;
                }
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                // The template is loaded from FormatFiles under the process's current working
                // directory, so the export depends on that directory.
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportReturnRequestItem.xlsx");

                // rowIndex is the zero-based index passed to Rows.Insert, and currentRow =
                // rowIndex + 1 is the matching one-based row used in A1 references. Detail lines
                // therefore start at row 20, which is rowStartData.
                int rowIndex = 19;
                int rowStartData = rowIndex + 1;

                // Reason codes are fetched once for the whole export and used to turn each
                // request's reasonCode into its description. When no category matches, the raw
                // code is written instead.
                categoryVO[] reasonCodeList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass("REASON_CODE");
                foreach (ReturnRequestDTO item in pListDTO)
                {
                    // Each request is reloaded by its number to get the detail lines. Its counter
                    // is fetched by code, and the counter's sapCode goes into D13.
                    inventoryVO counter = dataService.getInventoryByCode(item.CounterCode);
                    returnRequestVO rrVO = dataService.getReturnRequestByNumber(item.ReturnRequestNo);
                    if (rrVO != null)
                    {
                        String reasonCode = rrVO.reasonCode;
                        if (reasonCodeList != null)
                        {
                            categoryVO returnReasonCodeVO = reasonCodeList.Where(x => x.categoryCode.Equals(rrVO.reasonCode)).FirstOrDefault();
                            if (returnReasonCodeVO != null)
                            {
                                reasonCode = returnReasonCodeVO.description;
                            }
                        }

                        item.Counter = counter;

                        foreach (returnRequestDetailVO detailItem in rrVO.returnList)
                        {
                            // Each detail line inserts a new row at the current index, which
                            // pushes everything below it down by one.
                            workbook.Worksheets[0].Rows.Insert(rowIndex);

                            int currentRow = rowIndex + 1;
                            workbook.Worksheets[0].Range["D" + currentRow].Value = detailItem.itemVO.sku;
                            workbook.Worksheets[0].Range["E" + currentRow].Value = detailItem.itemVO.itemNameVn;

                            // A status 0 request exports the requested quantity; any other status
                            // exports confirmedQty.
                            if (rrVO.status == 0)
                            {
                                workbook.Worksheets[0].Range["G" + currentRow].Value = (double)detailItem.quantity;

                            }
                            else
                            {
                                workbook.Worksheets[0].Range["G" + currentRow].Value = (double)detailItem.confirmedQty;
                            }

                            workbook.Worksheets[0].Cells["G" + currentRow].Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;

                            // The line amount is H times G. This loop never writes column H, so H
                            // holds whatever the template provides.
                            workbook.Worksheets[0].Range["I" + currentRow].Formula = String.Format("=H{0}*G{0}", currentRow);
                            workbook.Worksheets[0].Cells["I" + currentRow].NumberFormat = "#,##0";

                            rowIndex++;
                        }

                        //INPUT INFORMATION
                        workbook.Worksheets[0].Range["B4"].Value = Config.GetInstance.Terminal.Division;

                        // The header cells are overwritten for each request, so with several
                        // requests the last one wins. ExportData passes only one request.
                        workbook.Worksheets[0].Range["D11"].Value = item.CounterName;
                        workbook.Worksheets[0].Range["D13"].Value = item.Counter.sapCode;
                        workbook.Worksheets[0].Range["D15"].Value = reasonCode;

                        // The totals go in the row just after the last detail line. With 3 lines,
                        // for example, rows 20 to 22 are filled, rowIndex ends at 22, and row 23
                        // gets =SUM(G20:G22) and =SUM(I20:I22).
                        workbook.Worksheets[0].Cells["G" + (rowIndex + 1)].Formula = "=SUM(G" + rowStartData + ":G" + rowIndex + ")";
                        workbook.Worksheets[0].Cells["I" + (rowIndex + 1)].Formula = "=SUM(I" + rowStartData + ":I" + rowIndex + ")";
                    }
                }

                // Saves to the path chosen in the save dialog.
                workbook.SaveDocument(pFileName);
            }
            catch (Exception ex)
            {
                // On any failure this shows EXPORT_FAIL, collapses IsBusy and returns, so the
                // success message MSG_EXP_002 appears only after a save that completed.
                ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("EXPORT_FAIL"));
                IsBusy = Visibility.Collapsed;
                return;
            }

            IsBusy = Visibility.Collapsed;
            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
            LogUtil.WriteLog("End PushDataToExcel ", LogCategory.General, TraceEventType.Information);
        }

        public void ExportData(string pFileName)
        {
            try
            {
                LogUtil.WriteLog("BEGIN ExportData ", LogCategory.General, TraceEventType.Information);

                var rows = new List<ReturnRequestDTO>();

                // Only the selected request is exported. After the Add the list holds exactly one
                // item, so the count check passes.
                rows.Add(SelectedReturnRequest);

                if (rows.Count() > 0)
                {
                    PushDataToExcel(rows, pFileName);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("EXPORT_FAIL"));
            }
            // IsBusy is reset here as well, which covers the early return inside PushDataToExcel.
            // This method runs on the export thread started by ExportToFile.
            IsBusy = Visibility.Collapsed;
            LogUtil.WriteLog("BEGIN GetSmallReturnRequestList", LogCategory.General, TraceEventType.Information);
        }

        public void ExportToFile()
        {
            try
            {
                // Without a selection there is nothing to export, and no dialog is shown.
                if (SelectedReturnRequest == null)
                {
                    return;
                }

                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (result == false)
                {
                    return;
                }
               
                // The busy indicator is shown before the background thread starts. ExportData and
                // PushDataToExcel collapse it again on that thread when they finish.
                IsBusy = Visibility.Visible;

                // The workbook is built on a new thread so the UI isn't blocked while the service
                // is queried for each request and detail line.
                Thread export_thread = new Thread(() => ExportData(save_dlg.FileName));
                export_thread.Start();
            }
            catch (Exception ex)
            {
                // This handler covers failures before the thread starts, such as in the dialog. It
                // hides the busy indicator and shows the file-is-open message. Exceptions raised
                // on the export thread are caught inside ExportData instead.
                IsBusy = Visibility.Hidden;
                XmlDataProvider Language = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion

        #region LoadData
        /// <summary>
        /// load status
        /// </summary>
        private void LoadStatus()
        {
            LogUtil.WriteLog("BEGIN LoadStatus", LogCategory.General, TraceEventType.Information);

            // Uses the same type class as RequestStatusList, but as a separate fetch that feeds
            // the status filter. StatusList is left as it was when the service returns null.
            typeVO[] typeArr = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(Constants.R_REQUEST_STATUS);
            if (typeArr != null)
            {
                this.StatusList = new BindableCollection<typeVO>(typeArr);
            }
            LogUtil.WriteLog("END LoadStatus", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// get list of return request
        /// </summary>
        /// <param name="page"></param>
        private void GetSmallReturnRequestList(int page)
        {
            LogUtil.WriteLog("BEGIN GetSmallReturnRequestList", LogCategory.General, TraceEventType.Information);
            try
            {
                // A page of 0 (no matches) or below skips the fetch, leaving the grid as the
                // caller cleared it.
                if (page > 0)
                {
                    // Writing the page into the shared criteria means this request asks for that
                    // page with the filters of the last Search.
                    _searchReturnRequest.currentPage = page;

                    returnRequestVO[] returnVO = dataService.searchReturnRequest(_searchReturnRequest);

                    if (returnVO != null)
                    {
                        // Rows are shown with the highest returnRequestId first. The ordering
                        // applies only within the page the service returns.
                        returnVO.OrderByDescending(x => x.returnRequestId).Apply(x =>
                        {
                            ReturnRequestDTO item = new ReturnRequestDTO();
                            // Each DTO fills its display values from the staff, counter and status
                            // lookup lists.
                            item.GetDataForReturnRequestList(x, Staffs, CounterList, RequestStatusList);
                            ReturnRequestList.Add(item);
                        });

                        // Items were added to the existing collection. This notification also
                        // makes bindings re-read the ReturnRequestList property as a whole.
                        NotifyOfPropertyChange(() => ReturnRequestList);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetSmallReturnRequestList", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// DoFunc exists so the MethodInfo of GetSmallReturnRequestList can be passed to the
        /// dispatcher's reflective AddJob overload together with the page argument.
        /// </summary>
        private delegate void DoFunc(int page);

        private void LoadPage()
        {
            LogUtil.WriteLog("BEGIN LoadPage", LogCategory.General, TraceEventType.Information);
            try
            {
                // The page number is captured now, so a change to PageSelected before the queued
                // job runs does not change which page is fetched.
                int page = PageSelected;
                LogUtil.WriteLog(string.Format("Get Return Request List page {0}", page), LogCategory.General, TraceEventType.Verbose);

                // The clear and the fetch go on the same dispatcher, and the clear is queued
                // first.
                firstDispatcher.AddJob(() =>
                {
                    ReturnRequestList.Clear();
                });
                firstDispatcher.AddJob(this, (new DoFunc(GetSmallReturnRequestList)).Method, page);
            }
            catch (Exception ex)
            {
                // The exception passes through both "General" and "UI Policy". Only the second
                // policy's answer decides whether it is rethrown.
                ExceptionPolicy.HandleException(ex, "General");
                logWriter.Write("End load page", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END LoadPage", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// check authorize using function
        /// </summary>
        private void CheckAuthorize()
        {
            // CheckPermission guards the screen itself, and the lines after it set the per-action
            // flags. CanView is set to true without any permission check. viewAllCounter comes
            // from the R_Daily_Sales_All permission.
            LogUtil.WriteLog("BEGIN CheckAuthorize", LogCategory.General, TraceEventType.Information);
            //Check screen have permission or not
            CheckPermission(ListOperationName_New.V_Return_Req_L);

            //Check user have permission add or not
            CanAdd = HavePermission(ListOperationName_New.A_Return_Req);
            //Check user have permission edit or not
            CanEdit = HavePermission(ListOperationName_New.E_Return_Req);
            //Check user have permission Confirm or not
            CanConfirm = HavePermission(MivoLix.ListOperationName_New.CF_Return_Req);
            //Check user have permission View or not
            CanView = true;
            //Check user have permission delete or not
            CanDelete = HavePermission(MivoLix.ListOperationName_New.D_Return_Req);
            //Check user have permission convert to return order or not
            CanConvertToRO = HavePermission(MivoLix.ListOperationName_New.A_Return_Ord);
            //Check user view all counter
            viewAllCounter = HavePermission(ListOperationName_New.R_Daily_Sales_All);

            // Only the base flags are notified here. The *Flag properties that combine them with
            // the selection are re-notified by the SelectedReturnRequest setter.
            NotifyOfPropertyChange(() => CanAdd);
            NotifyOfPropertyChange(() => CanDelete);
            NotifyOfPropertyChange(() => CanEdit);
            NotifyOfPropertyChange(() => CanView);
            NotifyOfPropertyChange(() => CanConfirm);
            LogUtil.WriteLog("END CheckAuthorize", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// load all default data of form
        /// </summary>
        private void LoadDefaultData()
        {
            LogUtil.WriteLog("BEGIN LoadDefaultData", LogCategory.General, TraceEventType.Information);
            try
            {
                // Counters load before statuses. An exception in LoadCounters skips LoadStatus,
                // leaving StatusList unset, and the "Data Access Policy" handler's result is not
                // used to rethrow.
                LoadCounters();
                LoadStatus();
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("LoadDefaultData() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");

            }
            LogUtil.WriteLog("END LoadDefaultData", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// load counter list
        /// </summary>
        private void LoadCounters()
        {
            LogUtil.WriteLog("BEGIN LoadCounters", LogCategory.General, TraceEventType.Information);

            var searchInventory = new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel,
                inventoryType = new searchNumberVO() { eq = 1, eqSpecified = true }
            };

            LogUtil.WriteLog("Get Counter List", LogCategory.General, TraceEventType.Verbose);

            // Without view-all rights, the list is limited to the user's own CounterCodes when
            // there are any. When there are none, only the channel and type filter applies. With
            // view-all rights on a counter-type client, the list is limited to the store's brand.
            if (!viewAllCounter)
            {
                string[] currentCounterCodes = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                if (currentCounterCodes != null && currentCounterCodes.Length > 0)
                {
                    searchInventory.inventoryCodes = currentCounterCodes;
                }
            }
            else
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    searchInventory.brandCodes = new string[1] { Config.GetInstance.Store.BrandCode };
                }
            }

            var counters = dataService.searchInventory(searchInventory);

            if (counters != null)
            {
                // Appends into the collection created in initialization, so a second call would
                // add the counters again.
                this.Counters.AddRange(counters);
            }

            LogUtil.WriteLog("END LoadCounters", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// load staff list
        /// </summary>
        private void LoadStaffs()
        {
            LogUtil.WriteLog("BEGIN LoadStaffs", LogCategory.General, TraceEventType.Information);
            // Unlike StaffList, this staff query is also filtered by the terminal's channel.
            var searchStaff = new staffSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel
            };
            LogUtil.WriteLog("Get StaffList", LogCategory.General, TraceEventType.Verbose);

            staffVO[] staffArr = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(searchStaff);
            // When the service returns null, Staffs keeps the empty collection created in
            // initialization.
            if (staffArr != null)
            {
                this.Staffs = new BindableCollection<staffVO>(staffArr);
            }
            LogUtil.WriteLog("END LoadStaffs", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// check need confirm on operations
        /// </summary>
        /// <returns></returns>
        private bool GetApprovalFlowFlag()
        {
            // Resolves the concrete CALDAVIOMasterDataService from the container, not the
            // ISSMMasterDataService interface.
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            // Reads one boolean setting by key. CanConfirmFlag is its only caller here.
            return masterDataService.GetConfigBooleanByKey("return_request_approval_flag");
        }

        /// <summary>
        /// Must run after LoadCounters and before any count or page query, so that both use the
        /// same counter limit. It overwrites whatever counterCode the current criteria held.
        /// </summary>
        public void SetDefaultSearch4Counter()
        {
            searchTextVO searchCounter = new searchTextVO();
            if (Counters != null)
            {
                // Limits the search to the inventoryCode values of the loaded counters. When
                // Counters is null, a criterion with no @in list is set instead.
                searchCounter.@in = Counters.Select(x => x.inventoryCode).ToArray();
            }
            _searchReturnRequest.counterCode = searchCounter;
        }
        #endregion
    }
}
