/*
 * Backs a customer calling list screen: it loads filter choices, builds one search object from
 * them, fetches matching calling records a page at a time and lets the user delete rows, enter
 * survey responses or export to an Excel workbook. Each lookup and query goes to a local service
 * when the terminal is a counter client and to a remote service otherwise. Search and page changes
 * are queued on one dispatcher, and a job is dropped when the dispatcher is already running. The
 * search object built in InitSearchSCO is kept and reused by later page fetches and by export, so
 * filter edits only take effect after the next Search. Process-day and status lookups are written
 * into static dictionaries on CustomerCallingConstant that other code can read.
 */
using DevExpress.Spreadsheet;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.Transformer.Survey;
using BriviRen.WSProxy;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Security;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfSurveyService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.LocalService;
using BriviRen.Services.SurveyServices;
using BriviRen.Services.UserServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchDateVO = BriviRen.WSProxy.WcfSurveyService.searchDateVO;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// ViewModel of CustomerCallingListView
    /// </summary>

    #region CustomerCallingListViewModel
    public class CustomerCallingListViewModel : MDITabViewBase<ISurveyService>
    {
        /// <summary>
        /// Main window model read from the application's main window when the view model is built;
        /// EnterResponse reads the main window model again itself.
        /// </summary>
        private MainWindowModel l_mainModel;
        /// <summary>
        /// View instance handed over by ViewLoaded; stays null until the view calls it or when the
        /// object is not a CustomerCallingListView.
        /// </summary>
        private CustomerCallingListView Viewer = null;

        #region Declare

        #region Permission
        /// <summary>
        /// Delete permission from the security service, fixed once in the constructor and exposed
        /// for the view to bind.
        /// </summary>
        public bool AllowDeleteCustomerCalling
        {
            get { return _allowDeleteCustomerCalling; }
            set { _allowDeleteCustomerCalling = value; NotifyOfPropertyChange(() => this.AllowDeleteCustomerCalling); }
        }

        public bool AllowEnterResponse
        {
            get { return _allowEnterResponse; }
            set { _allowEnterResponse = value; NotifyOfPropertyChange(() => this.AllowEnterResponse); }
        }

        /// <summary>
        /// Export permission. It only grants export; CanExport is what turns the export action on
        /// and off as results change.
        /// </summary>
        public bool AllowExport
        {
            get { return _allowExport; }
            set { _allowExport = value; NotifyOfPropertyChange(() => this.AllowExport); }
        }

        /// <summary>
        /// Live export switch, updated by the ListCustomerCalling setter and by
        /// SearchCustomerCalling when nothing is found.
        /// </summary>
        public bool CanExport
        {
            get { return _canExport; }
            set { _canExport = value; NotifyOfPropertyChange(() => this.CanExport); }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Counters loaded by initListCounter. When the user picks no counter, InitSearchSCO
        /// searches all of these, so this list also sets the default search scope.
        /// </summary>
        public BindableCollection<inventoryVO> ListCounterCodes
        {
            get { return this._listCounterCodes; }
            set { this._listCounterCodes = value; NotifyOfPropertyChange(() => this.ListCounterCodes); }
        }

        public BindableCollection<staffVO> ListBAResponsible
        {
            get { return this.listBAResponsible; }
            set { this.listBAResponsible = value; NotifyOfPropertyChange(() => this.ListBAResponsible); }
        }

        public BindableCollection<typeVO> ListCallingStatus
        {
            get { return this.listCallingStatus; }
            set { this.listCallingStatus = value; NotifyOfPropertyChange(() => this.ListCallingStatus); }
        }

        public typeVO SelectCallingStatus
        {
            get { return this.selectCallingStatus; }
            set { this.selectCallingStatus = value; NotifyOfPropertyChange(() => this.SelectCallingStatus); }
        }

        /// <summary>
        /// Staff codes as one ';'-separated string, split by InitSearchSCO; empty means no staff
        /// filter.
        /// </summary>
        public string SelectedBAResponsible
        {
            get { return this.selectedBAResponsible; }
            set { this.selectedBAResponsible = value; NotifyOfPropertyChange(() => this.SelectedBAResponsible); }
        }

        /// <summary>
        /// Counter codes chosen in the view, joined by ';'. For example "A1;B2" becomes a two-code
        /// filter in InitSearchSCO.
        /// </summary>
        public string ListSelectedCounterCodes
        {
            get { return this._listSelectedCounterCodes; }
            set { this._listSelectedCounterCodes = value; this.NotifyOfPropertyChange(() => this.ListSelectedCounterCodes); }
        }

        /// <summary>
        /// Process-type names shown for selection; InitSearchSCO maps each chosen name back to its
        /// code through CustomerCallingConstant.dicProcessDayLevel.
        /// </summary>
        public BindableCollection<string> ListLimitProcessDays
        {
            get { return this._listLimitProcessDays; }
            set { this._listLimitProcessDays = value; this.NotifyOfPropertyChange(() => this.ListLimitProcessDays); }
        }

        /// <summary>
        /// Grid rows for the current page. Replacing the collection also recomputes CanExport, so
        /// code that sets this does not need to touch CanExport.
        /// </summary>
        public BindableCollection<customerCallingVO> ListCustomerCalling
        {
            get { return _listCustomerCalling; }
            set
            {
                _listCustomerCalling = value; this.NotifyOfPropertyChange(() => this.ListCustomerCalling);

                // Null or empty results turn export off. A non-empty list turns it on only with
                // export permission; without it CanExport keeps its value, which starts false.
                if (value == null)
                {
                    this.CanExport = false;
                }
                else
                {
                    if (value.Count > 0)
                    {
                        if (this.AllowExport)
                        {
                            this.CanExport = true;
                        }
                    }
                    else
                    {
                        this.CanExport = false;
                    }
                }
            }
        }

        public customerCallingVO SelectedCallingVO
        {
            get { return _selectedCallingVO; }
            set { this._selectedCallingVO = value; this.NotifyOfPropertyChange(() => this.SelectedCallingVO); }
        }

        public DateTime? FromDate
        {
            get { return this._fromDate; }
            set { this._fromDate = value; this.NotifyOfPropertyChange(() => this.FromDate); }
        }

        public DateTime? ToDate
        {
            get { return this._toDate; }
            set { this._toDate = value; this.NotifyOfPropertyChange(() => this.ToDate); }
        }

        /// <summary>
        /// Process-day names picked in the view, kept as an untyped IList because the view passes
        /// its multi-select items; each item is read as a string.
        /// </summary>
        public IList SelectedProcessDay
        {
            get { return _selectedProcessDay; }
            set
            {
                this._selectedProcessDay = value;
                this.NotifyOfPropertyChange(() => this.SelectedProcessDay);
            }
        }

        /// <summary>
        /// True while the page selector has pages to show; set by Caculate_paging.
        /// </summary>
        public bool ComboboxLoad
        {
            get { return this._comboboxLoad; }
            set { this._comboboxLoad = value; this.NotifyOfPropertyChange(() => this.ComboboxLoad); }
        }
        #endregion

        #region Paging
        /// <summary>
        /// Page numbers 1..MAX_PAGE offered in the page selector, rebuilt by every Caculate_paging
        /// call.
        /// </summary>
        public BindableCollection<int> PageItemsList
        {
            get { return this._pageItemsList; }
            set { this._pageItemsList = value; this.NotifyOfPropertyChange(() => this.PageItemsList); }
        }

        /// <summary>
        /// Current page. Its setter also raises change notices for all four navigation flags, since
        /// each is computed from this value and MAX_PAGE.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set { pageSelected = value; this.NotifyOfPropertyChange(() => this.PageSelected); NotifyOfPropertyChange(() => this.CanGoFirst); NotifyOfPropertyChange(() => this.CanGoPrevious); NotifyOfPropertyChange(() => this.CanGoNext); NotifyOfPropertyChange(() => this.CanGoLast); }
        }

        public bool CanGoFirst
        {
            // Page 0 is used for an empty result, so first and previous are only offered from page
            // 2 upward.
            get { return this.PageSelected > 1; }
        }

        public bool CanGoPrevious
        {
            get { return this.CanGoFirst; }
        }

        public bool CanGoNext
        {
            // The PageSelected > 0 check keeps navigation off for the empty-result state, where
            // Caculate_paging sets page 0 while MAX_PAGE is still 1.
            get { return this.PageSelected > 0 && this.PageSelected < this.MAX_PAGE && this.MAX_PAGE > 1; }
        }

        public bool CanGoLast
        {
            get { return this.CanGoNext; }
        }
        #endregion
        #endregion

        #region Controller
        private DateTime? _fromDate = null;
        private DateTime? _toDate = null;

        /// <summary>
        /// Page count from the last Caculate_paging call; every navigation method checks the page
        /// against it before fetching.
        /// </summary>
        private int MAX_PAGE;
        private int pageSelected = 1;
        private BindableCollection<int> _pageItemsList;

        private Dictionary<string, string> DictionaryProcessType = new Dictionary<string, string>();
        private bool _comboboxLoad = false;
        /// <summary>
        /// Search criteria from the last InitSearchSCO call, reused by page fetches and export;
        /// only currentPage changes between page fetches.
        /// </summary>
        private customerCallingSCO searchSCO;
        /// <summary>
        /// Whether the user may see every counter; decides in initListCounter whether counters are
        /// limited to the user's own.
        /// </summary>
        private bool viewAllCounter;
        //Search Dispatcher
        private CALDAVIODispatcher searchDispatcher = null;

        /// <summary>
        /// Rows last selected in the grid, filled by OnSelectedCustomerCallingList and read by
        /// DeleteCustomerCalling.
        /// </summary>
        private List<customerCallingVO> ListCustomerSelected = null;

        private bool _allowDeleteCustomerCalling;
        private bool _allowEnterResponse;
        private bool _allowExport;
        private bool _canExport;
        private BindableCollection<inventoryVO> _listCounterCodes;
        private BindableCollection<staffVO> listBAResponsible;
        private BindableCollection<typeVO> listCallingStatus;
        private typeVO selectCallingStatus;
        private string selectedBAResponsible;
        private string _listSelectedCounterCodes;
        private BindableCollection<string> _listLimitProcessDays;
        private BindableCollection<customerCallingVO> _listCustomerCalling;
        private customerCallingVO _selectedCallingVO;
        private IList _selectedProcessDay;

        public CustomerCallingListViewModel() : base()
        {
            // Permissions are read before any list is set because the ListCustomerCalling setter
            // consults AllowExport, and viewAllCounter must be known before initListCounter runs.
            l_mainModel = Application.Current.MainWindow.DataContext as MainWindowModel;

            //Init Permission 
            CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            AllowExport = securityService.Authorize(ListOperationName_New.EXP_Cust_CallingList_L);
            AllowEnterResponse = securityService.Authorize(ListOperationName_New.E_Cust_CallingList_Resp);
            AllowDeleteCustomerCalling = securityService.Authorize(ListOperationName_New.D_Cust_CallingList);
            viewAllCounter = HavePermission(ListOperationName_New.R_Daily_Sales_All);

            //Init Singleton Search Dispatcher
            searchDispatcher = new CALDAVIODispatcher(true);

            // The filter lists load before the first search: InitSearchSCO falls back to all
            // loaded counters and to the default calling status chosen by initCallingStatus.
            initListProcessDays();
            initListCounter();
            initListBAResponsible();
            initCallingStatus();

            // Runs an initial search at once, so the screen opens with results for the default
            // filters.
            Search();
        }
        #endregion

        #region Function

        #region General Function
        /// <summary>
        /// Called by the view once it has loaded; keeps the view reference only if the object is a
        /// CustomerCallingListView.
        /// </summary>
        public void ViewLoaded(object obj)
        {
            if (obj != null)
            {
                try
                {
                    Viewer = obj as CustomerCallingListView;
                }
                catch (Exception ex)
                {
                    LogUtil.WriteLog($"An exception in ViewLoaded::CustomerCallingListViewModel {ex.Message}\n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
                }
            }
        }

        /// <summary>
        /// Fills the process-type choices and the shared code-to-name dictionary from the
        /// PROCESS_TYPE type class. The dictionary is cleared rather than replaced when it exists,
        /// so other holders of the same instance see the new content.
        /// </summary>
        public void initListProcessDays()
        {
            if (CustomerCallingConstant.dicProcessDayLevel != null)
            {
                CustomerCallingConstant.dicProcessDayLevel.Clear();
            }
            else
            {
                CustomerCallingConstant.dicProcessDayLevel = new Dictionary<string, string>();
            }

            this.ListLimitProcessDays = new BindableCollection<string>();

            typeVO[] outputTypeVOs = null;
            // Counter terminals read master data from the local service; other client types read
            // it from the remote master data service. If the service is missing, the list stays
            // empty.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                IMasterLocalService masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
                if (masterLocalService != null)
                {
                    outputTypeVOs = masterLocalService.GetTypeByClass("PROCESS_TYPE");
                }
            }
            else
            {
                ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                if (masterDataService != null)
                {
                    outputTypeVOs = masterDataService.GetTypeByClass("PROCESS_TYPE");
                }
            }

            if (outputTypeVOs != null)
            {
                // A repeated code overwrites its earlier name in the dictionary, but the name is
                // still added again to the visible list.
                foreach (typeVO t in outputTypeVOs)
                {
                    CustomerCallingConstant.dicProcessDayLevel[t.code] = t.name;
                    this.ListLimitProcessDays.Add(t.name);
                }
            }
        }

        /// <summary>
        /// Loads non-deleted inventory records as counter choices. Users without the view-all
        /// permission get only their own counters; with the permission, a counter terminal is
        /// limited to its store's brand and other clients are not limited.
        /// </summary>
        public void initListCounter()
        {
            //Translate Parameter
            inventorySCO inventorySCO = new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true
            };

            inventorySCO.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO
            {
                eq = 1,
                eqSpecified = true
            };

            if (!viewAllCounter)
            {
                var user = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser;
                string[] counterCodes = user.CounterCodes;
                // A user without counter codes gets no counter restriction in the search criteria.
                if (counterCodes != null)
                {
                    inventorySCO.belongCounterCodes = counterCodes;
                }
            }
            else
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    inventorySCO.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
                }
            }

            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                var outputInventoryVOs = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchInventory(inventorySCO);
                // On a null result ListCounterCodes keeps its earlier value, which is null on
                // first load.
                if (outputInventoryVOs != null)
                {
                    ListCounterCodes = new BindableCollection<inventoryVO>(outputInventoryVOs);
                }
            }
            else
            {
                var outputInventoryVOs = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(inventorySCO);
                if (outputInventoryVOs != null)
                {
                    ListCounterCodes = new BindableCollection<inventoryVO>(outputInventoryVOs);
                }
            }
        }

        /// <summary>
        /// Loads staff holding either of the two title codes, not deleted, sorted by last name, as
        /// the choices for the staff filter.
        /// </summary>
        private void initListBAResponsible()
        {
            staffSCO staffSCO = new staffSCO
            {
                titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                {
                    @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM }
                },
                deleteFlag = false,
                deleteFlagSpecified = true
            };

            // On a local terminal, staff are limited to the counters loaded in initListCounter, so
            // that method must run first. If ListCounterCodes was left null because the search
            // returned nothing, staff are not limited by counter, as Search does with no counters.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                string[] counterCodes = ListCounterCodes == null ? null : ListCounterCodes.Select(x => x.inventoryCode).ToArray<string>();
                staffSCO.counterCodes = counterCodes;
                List<staffVO> outStaffVOs = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>().SearchStaff(staffSCO);
                if (outStaffVOs != null)
                {
                    outStaffVOs = outStaffVOs.OrderBy(x => x.lastName).ToList();
                    ListBAResponsible = new BindableCollection<staffVO>(outStaffVOs);
                }
            }
            else
            {
                staffVO[] outStaffVOs = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(staffSCO);
                if (outStaffVOs != null)
                {
                    outStaffVOs = outStaffVOs.OrderBy(x => x.lastName).ToArray<staffVO>();
                    ListBAResponsible = new BindableCollection<staffVO>(outStaffVOs);
                }
            }
        }

        /// <summary>
        /// Loads calling statuses, adds an empty first entry meaning no status filter, preselects
        /// the first real status and fills the shared status dictionary keyed by the numeric code.
        /// </summary>
        private void initCallingStatus()
        {
            //Set Dictionary Of Calling Status
            if (CustomerCallingConstant.dicStatus != null)
            {
                CustomerCallingConstant.dicStatus.Clear();
            }
            else
            {
                CustomerCallingConstant.dicStatus = new Dictionary<int, string>();
            }

            this.ListCallingStatus = new BindableCollection<typeVO>();
            typeVO[] outputTypeVOs = null;
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                outputTypeVOs = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(TypeClass.CALLING_STATUS);
            }
            else
            {
                outputTypeVOs = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.CALLING_STATUS);
            }
            if (outputTypeVOs != null)
            {
                // The empty entry sits at index 0 so that choosing it clears the status filter in
                // InitSearchSCO, which skips codes that are empty.
                this.ListCallingStatus.Add(new typeVO { name = string.Empty, code = string.Empty });
                this.ListCallingStatus.AddRange(outputTypeVOs);

                //Default Active
                this.SelectCallingStatus = this.ListCallingStatus[1];

                int code;
                foreach (typeVO t in outputTypeVOs)
                {
                    // A code that does not parse as an integer is stored under key 0.
                    int.TryParse(t.code, out code);
                    CustomerCallingConstant.dicStatus[code] = t.name;
                }
            }
        }

        /// <summary>
        /// Rebuilds the stored search criteria from the current filters and resets to page 1. It
        /// must run before any page fetch or export, because those reuse searchSCO as built here.
        /// </summary>
        public void InitSearchSCO()
        {
            this.PageSelected = 1;

            searchSCO = new customerCallingSCO();
            searchSCO.currentPage = PageSelected;
            searchSCO.maxResult = Constants.MAX_RECORD;

            searchDateVO searchDateVO = new searchDateVO();
            //init date from
            if (FromDate != null)
            {
                // The start bound is moved to midnight so the whole first day is included,
                // whatever time the picker holds.
                searchDateVO.ge = new DateTime(this.FromDate.Value.Year, this.FromDate.Value.Month, this.FromDate.Value.Day, 0, 0, 0);
                searchDateVO.geSpecified = true;
                searchSCO.date = searchDateVO;
            }

            //init date to
            if (ToDate != null)
            {
                // The end bound is moved to 23:59:59 of the same day; a value at 14:30 becomes
                // 23:59:59, so records later that day still match.
                searchDateVO.le = new DateTime(this.ToDate.Value.Year, this.ToDate.Value.Month, this.ToDate.Value.Day, 23, 59, 59);
                searchDateVO.leSpecified = true;
                // Both bounds share one searchDateVO, so with only one date set the other side
                // stays unspecified and the range is open-ended.
                searchSCO.date = searchDateVO;
            }

            if (this.SelectedProcessDay != null)
            {
                BriviRen.WSProxy.WcfSurveyService.searchNumberVO searchNumberVO = new BriviRen.WSProxy.WcfSurveyService.searchNumberVO();
                List<double> lstProcessDays = new List<double>();
                // Each selected name is turned back into its process code by finding the first
                // dictionary entry with that name; names not in the dictionary are skipped.
                foreach (string item in this.SelectedProcessDay)
                {
                    string dictItem = null;
                    if (CustomerCallingConstant.dicProcessDayLevel.ContainsValue(item))
                    {
                        dictItem = CustomerCallingConstant.dicProcessDayLevel.Where(x => x.Value.Equals(item)).FirstOrDefault().Key;
                    }

                    if (dictItem != null)
                    {
                        try
                        {
                            double number = -1;
                            double.TryParse(dictItem, out number);
                            if (number > -1)
                            {
                                lstProcessDays.Add(number);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtil.WriteLog(ex.Message + "\n" + ex.StackTrace, LogCategory.General, TraceEventType.Error);
                        }
                    }
                }

                // The process filter is set only when at least one code was kept, so a selection
                // with no usable codes does not filter by process.
                if (lstProcessDays.Count > 0)
                {
                    double?[] arr = new double?[lstProcessDays.Count];
                    for (int i = 0; i < lstProcessDays.Count; i++)
                    {
                        arr[i] = lstProcessDays[i];
                    }
                    searchNumberVO.@in = arr;
                    searchSCO.processDays = searchNumberVO;
                }
            }
            
            if (!String.IsNullOrEmpty(this.ListSelectedCounterCodes))
            {
                
                BriviRen.WSProxy.WcfSurveyService.searchTextVO searchTextVO = new BriviRen.WSProxy.WcfSurveyService.searchTextVO();
                // A selection string of "A1;B2" gives the filter ["A1", "B2"]. The codes are not
                // trimmed here, unlike the fallback below.
                searchTextVO.@in = this.ListSelectedCounterCodes.Split(';');
                searchSCO.counterCode = searchTextVO;
            }
            else
            {
                BriviRen.WSProxy.WcfSurveyService.searchTextVO searchTextVO = new BriviRen.WSProxy.WcfSurveyService.searchTextVO();
                string[] selectedCounterCodes = null;
                if (ListCounterCodes != null && ListCounterCodes.Any())
                {
                    // No counter chosen means all loaded counters, trimmed; if none were loaded,
                    // the filter's list stays null.
                    selectedCounterCodes = ListCounterCodes.Select(x => x.inventoryCode.ToString().Trim()).ToArray();
                }

                searchTextVO.@in = selectedCounterCodes;
                searchSCO.counterCode = searchTextVO;
            }

            //BAResponsible
            if (!String.IsNullOrEmpty(this.SelectedBAResponsible))
            {
                BriviRen.WSProxy.WcfSurveyService.searchTextVO searchTextVO = new BriviRen.WSProxy.WcfSurveyService.searchTextVO();
                searchTextVO.@in = this.SelectedBAResponsible.Split(';');
                searchSCO.baCode = searchTextVO;
            }
            else
            {
                searchSCO.baCode = null;
            }

            // A status with an empty code, such as the placeholder entry, leaves the status filter
            // as it was on the new search object.
            if (this.SelectCallingStatus != null)
            {
                if (!String.IsNullOrEmpty(this.SelectCallingStatus.code))
                {
                    int statusId = 0;
                    int.TryParse(this.SelectCallingStatus.code, out statusId);
                    this.searchSCO.status = statusId;
                    this.searchSCO.statusSpecified = true;
                }
            }
            else
            {
                searchSCO.statusSpecified = false;
            }
        }

        /// <summary>
        /// Works out the page count from a row count and rebuilds the page selector. With
        /// MAX_RECORD at 50, 120 rows give (119 / 50) + 1 = 2 + 1 = 3 pages, and 100 rows give 99 /
        /// 50 + 1 = 2.
        /// </summary>
        public void Caculate_paging(long pRowCount)
        {
            try
            {
                // For zero rows this is (-1 / MAX_RECORD) + 1 = 0 + 1 = 1, since integer division
                // truncates toward zero; the page is then set to 0, which keeps the navigation
                // flags off.
                MAX_PAGE = (int)(pRowCount - 1) / Constants.MAX_RECORD + 1;
                this.PageItemsList = new BindableCollection<int>();

                if (pRowCount > 0)
                {
                    this.PageSelected = 1;

                    for (int i = 1; i <= MAX_PAGE; i++)
                    {
                        if (!this.PageItemsList.Contains(i))
                        {
                            this.PageItemsList.Add(i);
                        }
                    }

                    this.ComboboxLoad = true;
                }
                else
                {
                    this.PageSelected = 0;
                    this.ComboboxLoad = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog($"An exception in Reminder::Caculate_paging() {ex.Message}\n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
            }
        }



        /// <summary>
        /// Fetches one page using the stored criteria with its current page replaced by
        /// PageSelected. A null result leaves the previous rows on screen.
        /// </summary>
        public void GetCustomerCallingDataWithPageSelected()
        {
            try
            {
                base.IsBusy = Visibility.Visible;
                searchSCO.currentPage = PageSelected;

                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    List<customerCallingVO> outAccessoriesSaleVO = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>().SearchCustomerCalling(searchSCO);
                    if (outAccessoriesSaleVO != null)
                    {
                        ListCustomerCalling = new BindableCollection<customerCallingVO>(outAccessoriesSaleVO);
                    }
                }
                else
                {
                    var dService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
                    if (dService != null)
                    {
                        List<customerCallingVO> outputVOs = dService.SearchCustomerCalling(searchSCO);
                        if (outputVOs != null)
                        {
                            ListCustomerCalling = new BindableCollection<customerCallingVO>(outputVOs);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                base.IsBusy = Visibility.Collapsed;
                LogUtil.WriteLog($"An exception in Reminder::GetReminderDataWithPageSelected() {ex.Message}\n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
            }

            // The busy indicator is cleared on both the normal and the exception path.
            base.IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Fetches the page chosen in the selector if it is within 1..MAX_PAGE and no dispatcher
        /// job is running.
        /// </summary>
        public void ChangePageSelected()
        {
            if (!(this.PageSelected <= 0 || this.PageSelected > MAX_PAGE))
                if (!this.searchDispatcher.IsRunning)
                {
                    this.searchDispatcher.AddJob(new JobWithoutParam(GetCustomerCallingDataWithPageSelected));
                }
        }

        /// <summary>
        /// Moves to page 1 when possible; a page in range is fetched again even when the move was
        /// not possible, so this also refreshes the current page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                this.PageSelected = 1;
            }

            if (!(this.PageSelected <= 0 || this.PageSelected > MAX_PAGE))
                if (!this.searchDispatcher.IsRunning)
                {
                    this.searchDispatcher.AddJob(new JobWithoutParam(GetCustomerCallingDataWithPageSelected));
                }
        }

        /// <summary>
        /// Steps back one page and fetches it, guarded by the same range and dispatcher checks as
        /// the other navigation methods.
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                this.PageSelected--;
            }

            if (!(this.PageSelected <= 0 || this.PageSelected > MAX_PAGE))
                if (!this.searchDispatcher.IsRunning)
                {
                    this.searchDispatcher.AddJob(new JobWithoutParam(GetCustomerCallingDataWithPageSelected));
                }
        }

        /// <summary>
        /// Steps forward one page only while below MAX_PAGE, then fetches the resulting page if it
        /// is in range.
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                this.PageSelected++;
            }

            if (!(this.PageSelected <= 0 || this.PageSelected > MAX_PAGE))
                if (!this.searchDispatcher.IsRunning)
                {
                    this.searchDispatcher.AddJob(new JobWithoutParam(GetCustomerCallingDataWithPageSelected));
                }
        }

        /// <summary>
        /// Jumps to MAX_PAGE and fetches it; with a single page the current page is fetched again.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                this.PageSelected = MAX_PAGE;
            }

            if (!(this.PageSelected <= 0 || this.PageSelected > MAX_PAGE))
                if (!this.searchDispatcher.IsRunning)
                {
                    this.searchDispatcher.AddJob(new JobWithoutParam(GetCustomerCallingDataWithPageSelected));
                }
        }

        /// <summary>
        /// The busy flag is set here too, but when a job is already running no new job starts, so
        /// the flag is cleared only when that running job ends.
        /// </summary>
        public void Search()
        {
            base.IsBusy = Visibility.Visible;

            if (!this.searchDispatcher.IsRunning)
            {
                this.searchDispatcher.AddJob(new JobWithoutParam(SearchCustomerCalling));
            }
        }

        /// <summary>
        /// Runs a fresh search: rebuilds the criteria, counts matches, recomputes paging and loads
        /// the first page only when there are rows.
        /// </summary>
        public void SearchCustomerCalling()
        {
            try
            {
                base.IsBusy = Visibility.Visible;

                this.InitSearchSCO();

                long pRows = 0;
                List<customerCallingVO> outputVOs = null;
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    var localService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();

                    // The count comes first so that Caculate_paging has already reset the page and
                    // page list before any rows arrive.
                    pRows = localService.CountCustomerCalling(searchSCO);
                    Caculate_paging(pRows);
                    if (pRows > 0)
                    {
                        outputVOs = localService.SearchCustomerCalling(searchSCO);
                    }

                }
                else
                {
                    var dService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
                    // If the remote survey service cannot be resolved, outputVOs stays null and
                    // the path below reports nothing found.
                    if (dService != null)
                    {
                        pRows = dService.CountCustomerCalling(searchSCO);
                        Caculate_paging(pRows);
                        if (pRows > 0)
                        {
                            outputVOs = dService.SearchCustomerCalling(searchSCO);
                        }

                    }

                }

                // A null result also covers zero rows and a missing service; in those cases the
                // grid is emptied, a not-found message is shown and export is turned off.
                if (outputVOs != null)
                {
                    ListCustomerCalling = new BindableCollection<customerCallingVO>(outputVOs);
                }
                else
                {
                    if (ListCustomerCalling != null)
                        ListCustomerCalling.Clear();

                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("NotFound"));

                    CanExport = false;
                }

            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex.Message + "\n" + ex.StackTrace, LogCategory.General, TraceEventType.Error);
            }

            base.IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Resets the filters only and does not search again; the next Search then runs with all
        /// loaded counters and no status filter.
        /// </summary>
        public void Clear()
        {
            this.ListSelectedCounterCodes = string.Empty;
            this.SelectedProcessDay = null;
            this.FromDate = null;
            this.ToDate = null;
            this.SelectCallingStatus = null;
            this.SelectedBAResponsible = string.Empty;
        }

        public void ComboboxProcessDayValueChanged()
        {

        }

        /// <summary>
        /// Replaces the remembered selection with the customerCallingVO items of the given list,
        /// skipping others; a null list keeps the previous selection.
        /// </summary>
        public void OnSelectedCustomerCallingList(IList list)
        {
            try
            {
                if (list != null)
                {
                    ListCustomerSelected = new List<customerCallingVO>();
                    foreach (var item in list)
                    {
                        customerCallingVO outItem = item as customerCallingVO;
                        if (outItem != null)
                        {
                            ListCustomerSelected.Add(outItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                LogUtil.WriteLog($"Exception in OnSelectedCustomerCallingList {ex.Message} \n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
            }
        }

        /// <summary>
        /// After a confirmation, deletes each selected record by survey number, customer code and
        /// process type, and removes a row from the grid only when its delete returns true, so rows
        /// that failed to delete stay visible.
        /// </summary>
        public void DeleteCustomerCalling()
        {
            try
            {
                if (this.ListCustomerSelected != null && DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("ConfirmDelete")) == MessageBoxResult.Yes)
                {
                    if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                    {
                        var service = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
                        // When the local service is missing, the method returns without deleting
                        // anything.
                        if (service == null)
                            return;
                        foreach (var customerCalling in ListCustomerSelected)
                        {
                            if (service.DeleteCustomerCalling(customerCalling.surveyNumber, customerCalling.customerCode, customerCalling.processType))
                            {
                                try
                                {
                                    this.ListCustomerCalling.Remove(customerCalling);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionPolicy.HandleException(ex, "General");
                                    LogUtil.WriteLog($"Exception in ListCustomerCalling.Remove(cus); {ex.Message} \n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-counter clients delete through the base class's survey service.
                        if (this.dataService != null)
                        {
                            foreach (var customerCalling in ListCustomerSelected)
                            {
                                if (this.dataService.DeleteCustomerCalling(customerCalling.surveyNumber, customerCalling.customerCode, customerCalling.processType))
                                {
                                    try
                                    {
                                        this.ListCustomerCalling.Remove(customerCalling);
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionPolicy.HandleException(ex, "General");
                                        LogUtil.WriteLog($"Exception in ListCustomerCalling.Remove(cus); {ex.Message} \n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                LogUtil.WriteLog($"Exception in DeleteCustomerCalling {ex.Message} \n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
            }
        }

        /// <summary>
        /// Opens the response entry tab for the selected row. The survey and the answers already
        /// given are read from the remote service on office clients and from the local service on
        /// any other client type.
        /// </summary>
        public void EnterResponse()
        {
            try
            {
                if (SelectedCallingVO != null)
                {
                    SurveyDTO outSurvey = null;
                    surveyResultDetailVO[] outResults = null;

                    if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                    {
                        outSurvey = dataService.GetCallingSurvey(SelectedCallingVO.surveyNumber, SelectedCallingVO.customerCode);
                        if (outSurvey != null)
                        {
                            outResults = dataService.GetSurveyResultDetailList(outSurvey.surveyNumber, outSurvey.customerCode);
                        }
                    }
                    else
                    {
                        var serv = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
                        if (serv != null)
                        {
                            surveyVO outVo = serv.GetSurveyInfomationForCustomer(SelectedCallingVO.surveyNumber, SelectedCallingVO.customerCode, SelectedCallingVO.storeCode);
                            if (outVo != null)
                            {
                                // The local survey record is given the phone number, customer code
                                // and customer name from the selected row before it is turned into
                                // the DTO the dialog uses.
                                outVo.tel = SelectedCallingVO.tel;
                                outVo.customerCode = SelectedCallingVO.customerCode;
                                outVo.customerName = SelectedCallingVO.customerName;
                                outSurvey = SurveyTranformer.TransformToFullSurveyDTO(ObjectTransformManager<GenericTransformManager>.Instance, outVo);
                            }
                            if (outSurvey != null)
                            {
                                outResults = serv.GetSurveyListResponseResult(outSurvey.surveyNumber, outSurvey.customerCode);
                            }
                        }
                    }
                    
                    var mainWin = Application.Current.MainWindow.DataContext as MainWindowModel;
                    EnterResponseDlgModel rpn = mainWin.GetMDIView<EnterResponseDlgModel>();

                    if (outSurvey != null)
                    {
                        rpn = new EnterResponseDlgModel(outSurvey);

                        if (outResults != null)
                        {
                            // Answers are keyed by response id. A repeated id makes ToDictionary
                            // throw, which the outer catch logs, and then the tab is not opened.
                            rpn.surveyResults = outResults.ToDictionary(x => x.responseId, y => y);
                        }

                        mainWin.ActivateItem(rpn);
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ErrLoadSurvey"));
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.WriteLog($"Exception in EnterResponse {ex.Message} \n{ex.StackTrace}", LogCategory.General, TraceEventType.Error);
            }
        }

        /// <summary>
        /// Searches every question of the row's survey for the response with the given id and
        /// returns that question, passing the response out. With no match both are null; with
        /// several matches the last one wins, because the loops do not stop early.
        /// </summary>
        public questionVO Search_Question_From_ResponseId(customerCallingVO item, long pResponseId, out responseVO pOutResponse)
        {
            responseVO outResponse = null;
            questionVO outQuestion = null;

            foreach (questionVO question in item.surveyVO.questionVOs)
            {
                foreach (responseVO response in question.responseVOs)
                {
                    if (response.responseId == pResponseId)
                    {
                        outResponse = response;
                        outQuestion = question;
                    }
                }
            }

            pOutResponse = outResponse;
            return outQuestion;
        }

        /// <summary>
        /// Fetches the export data with the stored search criteria and writes each returned record
        /// to its own worksheet, then saves to the chosen file. With no data, nothing is saved and
        /// no message is shown.
        /// </summary>
        public void GetDataToExport(SaveFileDialog save_dlg)
        {
            try
            {
                Workbook wookbook = new Workbook();
                List<customerCallingExportSheetVO> outputlist = new List<customerCallingExportSheetVO>();
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    var localService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
                    if (localService != null)
                    {
                        outputlist = localService.GetListCustomerExport(searchSCO);
                    }
                }
                else
                {
                    var surveyService = CALDAVIOUnityContainer.Current.GetInstance<ISurveyService>();
                    if (surveyService != null)
                    {
                        outputlist = surveyService.GetListCustomerExport(searchSCO);
                    }
                }


                if (outputlist != null && outputlist.Count > 0)
                {
                    for (int i = 0; i < outputlist.Count; i++)
                    {
                        Worksheet sheet = wookbook.Worksheets.Add();
                        SurveyUtils.ExportDataToSheet(outputlist[i], sheet);
                    }

                    // A new workbook starts with a default sheet; it is removed only when other
                    // sheets were added, so the workbook is never left without a sheet.
                    if (wookbook.Worksheets != null && wookbook.Worksheets.Count > 1 && (wookbook.Worksheets.Contains("Sheet1")))
                    {
                        Worksheet tmpSheet = wookbook.Worksheets["Sheet1"];

                        wookbook.Worksheets.Remove(tmpSheet);
                    }

                    wookbook.SaveDocument(save_dlg.FileName);

                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                }
            }
            catch (Exception ex)
            {
                base.IsBusy = Visibility.Collapsed;
                // Only an exception of exactly IOException type gets the file-access message;
                // subclasses fall to the generic export error.
                if (ex.GetType() == typeof(IOException))
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_003"));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
                }

                ExceptionPolicy.HandleException(ex, "General");
            }

            base.IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Asks for a target .xlsx file, then runs the export on a new thread so the window stays
        /// responsive; GetDataToExport clears the busy flag when it ends.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                bool? browSelected = DialogHelper.ShowSaveFileDialog(save_dlg);

                App._fpreset();
                // Only an explicit false cancels the export.
                if (browSelected == false) return;

                base.IsBusy = Visibility.Visible;

                Thread task = new Thread(() =>
                {
                    GetDataToExport(save_dlg);
                });

                task.Start();


            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An Exception in CustomerCallingViewModel::ExportToFile " + ex.Message + "\n" + ex.StackTrace, LogCategory.General, TraceEventType.Error);
            }
        }

        /// <summary>
        /// Asks Caliburn.Micro to close this tab through its conductor.
        /// </summary>
        public void Close()
        {
            TryClose();
        }
        #endregion

        #endregion

    }
    #endregion
}
