/*
 * Runs a screen that lists counter inventories one page at a time, with search, edit, delete and
 * restore gated by permissions, plus Excel import and Excel export. The constructor first calls
 * Init, then loads the category and counter-type lookups on the calling thread, and then queues
 * two jobs. The list job fetches the current page, fills each row with names from those lookups
 * and selects the first row. The count job rebuilds the page combobox and the paging limits.
 * Navigation, search, delete and restore change PageSelected or the shared search object and then
 * queue the list job again. Import and export each run their heavy work on a new worker thread,
 * report through PercentProgress and IsBusy, and post dialogs back through UIDispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.CustomException;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.Master_Data.Inventory;
using MivoLix.ViewModels;
using SpreadsheetGear;
using System.Reflection;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.Windows.Threading;
using SpreadsheetGear.Data;
using System.Linq.Expressions;
using BriviRen.Framework;
using Action = System.Action;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views
{
    /// <summary>
    /// Uses the inherited dataService for inventory search, count and delete, securityService for
    /// permission checks, and logWriter plus the "UI Policy" exception policy for errors. Most
    /// catch blocks rethrow only when the policy's HandleException returns true.
    /// </summary>
    public class InventoriesListViewModel : MDITabViewBase<ISSMInventoryService>

    {
        /// <summary>
        /// Server import job id returned by addJob in ExecuteImport and sent with the file to
        /// importCounterBrand; it stays zero until the first import.
        /// </summary>
        private long jobId = default(long);
        private bool _isImport;
        /// <summary>
        /// Import format loaded on first use by LoadFormatImport. Its startRow element gives the
        /// header row of the sheet, and the children of its columns element are the per-column
        /// rules that CheckData applies.
        /// </summary>
        private XmlDocument formatImport;
        /// <summary>
        /// Set by CheckData, which makes it false only when it catches an exception, and read by
        /// DoImport straight afterwards to stop with an invalid-format message; starts true.
        /// </summary>
        private bool success = true;
        /// <summary>
        /// Lookup arrays the list job uses to turn codes into names. Init sets both to empty
        /// arrays, so a lookup finds nothing instead of failing if the service calls have not yet
        /// replaced them.
        /// </summary>
        private categoryVO[] CounterClassList;
        private categoryVO[] DistributorList;
        private bool _comboboxLoad;
        /// <summary>
        /// Result of the view-list permission check made in Init; only read there.
        /// </summary>
        private bool _CanViewInventoresList;
        /// <summary>
        /// Name of the first worksheet of the most recently imported file; copied into every
        /// ErrorImportDTO that CheckData builds.
        /// </summary>
        string sheetName = string.Empty;
        private inventoryVO[] _inventoriesList;
        /// <summary>
        /// Shared search criteria. Init creates it, the keyword constructor and SearchInventory set
        /// its text, and the list job sets currentPage and channel before each search. The count
        /// job passes the same object, so the page count follows the same filter.
        /// </summary>
        public inventorySCO _searchInventory;
        /// <summary>
        /// 1-based page number; GetPages sets it to 0 when the last count found no records.
        /// </summary>
        private int pageSelected = 1;
        private inventoryVO _selectedInventory;
        /// <summary>
        /// Queue used only for list jobs. GetInventoriesList clears its pending jobs, so a newer
        /// request replaces requests that have not started yet.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        private BindableCollection<typeVO> _counterTypeList;
        private List<ErrorImportDTO> errorImportFileList;
        private BindableCollection<int> _pageItemsList;
        /// <summary>
        /// Both are written by the count job in GetPages; MAX_PAGE bounds CanGoNext and is the
        /// target of GoLast.
        /// </summary>
        private int MAX_PAGE = 0;
        private long MAX_RECORDS = 0;
        /// <summary>
        /// Becomes true once a count job finishes without an exception; InventoryListLoaded reloads
        /// data only after that.
        /// </summary>
        bool isInit = false;
        /// <summary>
        /// Set by the SelectedInventory setter: true for an active selected row, false for a
        /// deleted one. EditFlag combines it with the CanEdit permission.
        /// </summary>
        private bool editFlag = false;
        private DataTable _itemListTable;
        private bool _enabledDelete;
        private bool _enabledRestore;
        /// <summary>
        /// Supplies the column and element names used by GetObject during import and by
        /// ConvertCounterToTable during export.
        /// </summary>
        private CounterConstant constant = new CounterConstant();
        /// <summary>
        /// Plain property with no change notification. DoImport stores CheckData's result here and
        /// hands it to the error dialog.
        /// </summary>
        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set { errorImportFileList = value; }
        }
        public BindableCollection<typeVO> CounterTypeList
        {
            get { return _counterTypeList; }
            set
            {
                _counterTypeList = value;
                NotifyOfPropertyChange(() => CounterTypeList);
            }
        }
        /// <summary>
        /// Becomes true only after a count job finds at least one record; otherwise it is false.
        /// </summary>
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        /// <summary>
        /// Set to true by ExecuteImport; this class never sets it back to false.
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
        /// Init binds this to a DelegateCommand that runs SearchInventory. KeyWordString raises no
        /// notification and is read only when the command runs.
        /// </summary>
        public ICommand SearchInventoryCmd { get; set; }
        public string KeyWordString { get; set; }
        public inventoryVO[] InventoriesList
        {
            get { return _inventoriesList; }
            set
            {
                _inventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
        }

        /// <summary>
        /// The setter runs two independent checks. For example, a row with deleteFlag false,
        /// selected by a user holding D_Counter, enables delete, disables restore and sets editFlag
        /// true. If the value is null or the user lacks the matching permission, all three flags
        /// keep their previous values. Init assigns a blank inventoryVO whose deleteFlag is false,
        /// so delete can be enabled before any row has loaded.
        /// </summary>
        public inventoryVO SelectedInventory
        {
            get { return _selectedInventory; }
            set
            {
                _selectedInventory = value;
                NotifyOfPropertyChange(() => SelectedInventory);

                if (_selectedInventory != null && CanDelete && _selectedInventory.deleteFlag == false)
                {
                    
                    EnabledDelete = true;
                    EnabledRestore = false;
                    editFlag = true;
                    NotifyOfPropertyChange(() => EditFlag);
                    NotifyOfPropertyChange(() => EnabledDelete);
                    NotifyOfPropertyChange(() => EnabledRestore);
                }
                if(_selectedInventory != null && CanRestore && _selectedInventory.deleteFlag == true)
                {
                   
                    EnabledDelete = false;
                    EnabledRestore = true;
                    editFlag = false;
                    NotifyOfPropertyChange(() => EditFlag);
                    NotifyOfPropertyChange(() => EnabledDelete);
                    NotifyOfPropertyChange(() => EnabledRestore);
                }

            }
        }

        /// <summary>
        /// Page numbers 1..MAX_PAGE for the page combobox. Each count job replaces it with a new
        /// collection, and DeleteInventory clears it when the only row on page 1 is removed.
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
        /// Rows read from the imported sheet, with column names taken from its header row. Import
        /// replaces it with an empty table at the start and again after an invalid-format result.
        /// </summary>
        public DataTable ItemListTable
        {
            get { return _itemListTable; }
            set { _itemListTable = value; NotifyOfPropertyChange(() => ItemListTable); }
        }

        /// <summary>
        /// The setter also raises change notifications for the four navigation flags, because each
        /// of them is computed from this value.
        /// </summary>
        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        /// <summary>
        /// Uses the same test as CanGoFirst: true on any page after the first.
        /// </summary>
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        /// <summary>
        /// For example, with MAX_PAGE 3, pages 1 and 2 return true and page 3 returns false. With
        /// PageSelected 0 (no records), or with only one page, it is always false.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }

        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }

        public bool EnabledDelete
        {
            get { return _enabledDelete; }
            set
            {
                _enabledDelete = value;
                NotifyOfPropertyChange(()=>EnabledDelete);
            }
        }
        public bool EnabledRestore
        {
            get { return _enabledRestore; }
            set
            {
                _enabledRestore = value;
                NotifyOfPropertyChange(() => EnabledRestore);
            }
        }

        /// <summary>
        /// Each Can* property asks the security service on every read, with no caching, so its
        /// value follows the current user's rights.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Counter);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Counter);
            }
        }

        /// <summary>
        /// True only when the user may edit and the SelectedInventory setter has marked the
        /// selected row as active. There is no backing field; the setter raises this property's
        /// notification itself.
        /// </summary>
        public bool EditFlag
        {
            get
            {
                if (CanEdit && editFlag)
                {
                    return true;
                }
                return false;
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Counter);
            }
        }
        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Counter_L);
            }
        }

        public bool CanRestore
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.R_Counter);
            }
        }

        public bool CanExport
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.EXP_Counter);
            }
        }

        /// <summary>
        /// Init must run first because it creates _searchInventory, the Dispatcher and
        /// CounterTypeList, which the later calls use. The two category lookups block on the master
        /// data service before the list job is queued. A SecurityException from Init stops
        /// construction.
        /// </summary>
        public InventoriesListViewModel()
        {
            LogUtil.WriteLog("BEGIN InventoriesListViewModel", LogCategory.General, TraceEventType.Information);
            Init();
            GetCounterClassList();
            GetDistributorList();
            // The list job runs on a background dispatcher and reads CounterTypeList, so
            // GetCounterTypeList fills it on this thread before the job is queued.
            GetCounterTypeList();
            GetInventoriesList();
            GetPages();
            LogUtil.WriteLog("END InventoriesListViewModel", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Loads only the counter classes. On this path DistributorList and CounterTypeList stay as
        /// Init left them (empty), so rows get no distributor name and no counter type name.
        /// </summary>
        public InventoriesListViewModel(string keyWord)
        {
            LogUtil.WriteLog("BEGIN InventoriesListViewModel", LogCategory.General, TraceEventType.Information);
            Init();
            GetCounterClassList();
            if (keyWord != null)
            {
                keyWord = keyWord.Trim();
            }
            // The trimmed keyword, or null passed through unchanged, is stored before the first
            // list and count jobs are queued, so both start filtered by it.
            _searchInventory.advancedSearchText = keyWord;
            GetInventoriesList();
            GetPages();
            LogUtil.WriteLog("END InventoriesListViewModel", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// On any load after the first count job has finished, both the list and the count are
        /// queued again so the screen shows fresh data. The tab is activated in every case.
        /// </summary>
        public void InventoryListLoaded()
        {
            if (isInit)
            {
                GetInventoriesList();
                GetPages();
            }
            MainView.ActivateItem(this);
        }

        /// <summary>
        /// Synchronous service call on the calling thread. The result replaces the empty array from
        /// Init, and the list job matches its categoryCode against each row's counterClassCode.
        /// </summary>
        public void GetCounterClassList()
        {
            LogUtil.WriteLog("BEGIN GetCounterClassList", LogCategory.General, TraceEventType.Information);
            CounterClassList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.COUNTER_CLASS);
            LogUtil.WriteLog("END GetCounterClassList", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Synchronous call like GetCounterClassList. The list job matches the result against each
        /// row's distributorCode.
        /// </summary>
        public void GetDistributorList()
        {
            LogUtil.WriteLog("BEGIN GetDistributorList", LogCategory.General, TraceEventType.Information);
            DistributorList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.DISTRIBUTOR);
            LogUtil.WriteLog("END GetDistributorList", LogCategory.General, TraceEventType.Information);
        }

        public void Init()
        {
            // The permission check runs only when securityService is non-null. A user without
            // V_Counter_L gets a SecurityException that carries their staff code.
            LogUtil.WriteLog("BEGIN Init", LogCategory.General, TraceEventType.Information);
            if (securityService != null)
            {
                _CanViewInventoresList = securityService.Authorize(ListOperationName_New.V_Counter_L);
                if (_CanViewInventoresList == false)
                {
                    throw new SecurityException(ListOperationName_New.V_Counter_L, this.securityService.CurrentUser.StaffCode, "");
                }

            }

            // The tab title comes from the "InventoriesList" tag in the "Language" XML resource of
            // the application.
            XmlDataProvider provider = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("InventoriesList");
            this.SearchInventoryCmd = new DelegateCommand(new System.Action(this.SearchInventory));
            // A fresh search object starts on page 1, with Constants.MAX_RECORD as the page size.
            _searchInventory = new inventorySCO();
            _searchInventory.currentPage = PageSelected;
            _searchInventory.maxResult = Constants.MAX_RECORD;
            searchNumberVO vo = new searchNumberVO();
            vo.eq = 1;
            // eqSpecified marks eq as set. In XML-serialized proxy types, a value whose Specified
            // flag is false is left out of the request.
            vo.eqSpecified = true;
            _searchInventory.inventoryType = vo;//1 is counter
            CounterClassList = new categoryVO[0];
            DistributorList = new categoryVO[0];
            // Assigning through the property runs the setter's enable logic for the blank row.
            SelectedInventory = new inventoryVO();
            Dispatcher = new CALDAVIODispatcher();
            /*load counter type*/
            CounterTypeList = new BindableCollection<typeVO>();
            // The page combobox stays disabled until a count job finds records.
            ComboboxLoad = false;

            LogUtil.WriteLog("END Init", LogCategory.General, TraceEventType.Information);
        }

        public void GetPages()
        {
            // The count job calls countInventory with the shared search object, derives the page
            // count, resets PageSelected and rebuilds PageItemsList, all off the calling thread.
            LogUtil.WriteLog("BEGIN GetPages", LogCategory.General, TraceEventType.Information);
            // This local CALDAVIODispatcher hides the Dispatcher field, so each call gets its own
            // queue. A count job is never cleared by the ClearAllJobs in GetInventoriesList, and
            // it can run alongside a pending list job.
            CALDAVIODispatcher Dispatcher = new CALDAVIODispatcher(true);
            Dispatcher.AddJob(new JobWithoutParam(delegate()
            {
                try
                {
                    LogUtil.WriteLog("Get MAX_RECORDS", LogCategory.General, TraceEventType.Verbose);
                    MAX_RECORDS = dataService.countInventory(_searchInventory);
                    LogUtil.WriteLog("Get MAX_PAGE", LogCategory.General, TraceEventType.Verbose);
                    // The cast applies to MAX_RECORDS - 1, so the division is integer division.
                    // For example, if Constants.MAX_RECORD were 20: 45 records gives 44/20 = 2,
                    // plus 1, so 3 pages, and 40 records gives 39/20 = 1, plus 1, so 2. With 0
                    // records, -1/20 truncates to 0, so MAX_PAGE is 1.
                    MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                    // A new collection is built on each run, so pages from an earlier, larger
                    // result do not remain.
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        // A new count always moves back to page 1. The value 0 in the else branch
                        // turns off every navigation flag.
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++)
                        {
                            // The collection is new and i only increases, so each number is added
                            // exactly once.
                            if (!PageItemsList.Contains(i))
                            {
                                PageItemsList.Add(i);
                            }

                        }
                        ComboboxLoad = true;
                    }
                    else
                    {
                        PageSelected = 0;
                        ComboboxLoad = false;
                    }
                    // Reached only when the count succeeded; InventoryListLoaded waits for this
                    // before it reloads.
                    isInit = true;
                }
                catch (Exception ex)
                {
                    // Logs the failure and passes it to the UI policy; the exception leaves the
                    // job only if the policy asks for a rethrow.
                    this.logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
            LogUtil.WriteLog("END GetPages", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Gets the inventories list.
        /// </summary>
        public void GetInventoriesList()
        {
            // Queues a job that searches the current page, fills display fields on each row and
            // selects the first row. Errors inside the job are handled by the job's own catch.
            LogUtil.WriteLog("BEGIN GetInventoriesList", LogCategory.General, TraceEventType.Information);
            // Removes jobs still waiting, so rapid paging or searching runs only the newest
            // request after any job already in progress.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(new JobWithoutParam(delegate()
            {
                try
                {
                    // The page is read when the job runs, not when it was queued. Clicking Next
                    // twice quickly therefore fetches whatever page is selected at that moment.
                    _searchInventory.currentPage = PageSelected;

                    // The terminal's channel from Config is added to every search.
                    _searchInventory.channel = Config.GetInstance.Terminal.Channel;
                    LogUtil.WriteLog("Search Inventory", LogCategory.General, TraceEventType.Verbose);
                    InventoriesList = dataService.searchInventory(_searchInventory);
                    // A null result is walked as an empty array, so nothing is changed and no row
                    // is selected.
                    foreach (inventoryVO hueIt in InventoriesList ?? new inventoryVO[0])
                    {
                        // The Status text follows deleteFlag: false gives "Active", true gives
                        // "Deactive"; export writes the same text.
                        if (hueIt.deleteFlag == false)
                        {
                            hueIt.Status = "Active";
                        }
                        else
                        {
                            hueIt.Status = "Deactive";
                        }
                        // The first category with a matching code wins. With no match,
                        // counterClassName keeps the value the service returned, and the same
                        // holds for distributorName.
                        categoryVO cat = CounterClassList.Where(y => y.categoryCode.Equals(hueIt.counterClassCode)).FirstOrDefault();
                        if (cat != null)
                        {
                            hueIt.counterClassName = cat.categoryName;
                        }

                        cat = DistributorList.Where(y => y.categoryCode.Equals(hueIt.distributorCode)).FirstOrDefault();
                        if (cat != null)
                        {
                            hueIt.distributorName = cat.categoryName;
                        }

                        /*set counter type name*/
                        if (hueIt.boutiqueFlag)
                        {
                            // Boutique rows take the name of the counter type with code "1", and
                            // other rows take code "0". The first match is used, and with no match
                            // CounterType is left unchanged.
                            foreach (typeVO item in CounterTypeList)
                            {
                                if (item.code == "1")
                                {
                                    hueIt.CounterType = item.name;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (typeVO item in CounterTypeList)
                            {
                                if (item.code == "0")
                                {
                                    hueIt.CounterType = item.name;
                                    break;
                                }
                            }
                        }
                    }
                    // Selecting the first row runs the SelectedInventory setter, which refreshes
                    // the delete, restore and edit flags. An empty page keeps the previous
                    // selection.
                    if (InventoriesList != null && InventoriesList.Length > 0)
                    {
                        SelectedInventory = InventoriesList[0];
                    }
                }
                catch (Exception ex)
                {
                    this.logWriter.Write("End get InventoriesList", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
            LogUtil.WriteLog("END GetInventoriesList", LogCategory.General, TraceEventType.Information);
            /*end get*/
        }

        public void GetCounterTypeList()
        {
            // Synchronous lookup. Each call appends to the collection Init created, so calling it
            // twice adds the types twice; a null result leaves the collection unchanged.
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.COUNTER_TYPE);
            if (types != null)
            {
                CounterTypeList.AddRange(types);
            }
        }

        public void GoFirst()
        {
            // The list is reloaded even when already on page 1; the guard only skips the page
            // change. The other three navigation methods follow the same pattern.
            LogUtil.WriteLog("BEGIN GoFirst", LogCategory.General, TraceEventType.Information);
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetInventoriesList();
            LogUtil.WriteLog("END GoFirst", LogCategory.General, TraceEventType.Information);
        }

        public void GoPrevious()
        {
            LogUtil.WriteLog("BEGIN GoPrevious", LogCategory.General, TraceEventType.Information);

            if (CanGoPrevious)
            {
                // For example, on page 3 this moves to page 2. On page 1 the guard fails and page
                // 1 is reloaded.
                PageSelected = PageSelected - 1;
            }

            GetInventoriesList();
            LogUtil.WriteLog("END GoPrevious", LogCategory.General, TraceEventType.Information);
        }

        public void GoNext()
        {
            LogUtil.WriteLog("BEGIN GoNext", LogCategory.General, TraceEventType.Information);
            if (CanGoNext)
            {
                // Allowed only while PageSelected is below MAX_PAGE from the last count; for
                // example, page 2 of 3 moves to page 3.
                PageSelected = PageSelected + 1;
            }
            GetInventoriesList();
            LogUtil.WriteLog("END GoNext", LogCategory.General, TraceEventType.Information);
        }

        public void GoLast()
        {
            LogUtil.WriteLog("BEGIN GoLast", LogCategory.General, TraceEventType.Information);
            if (CanGoLast)
            {
                // Jumps to the MAX_PAGE computed by the last completed count job.
                PageSelected = MAX_PAGE;
            }
            GetInventoriesList();
            LogUtil.WriteLog("END GoLast", LogCategory.General, TraceEventType.Information);
        }

        public void PagingProcess()
        {
            // Reloads whatever page the combobox has already written into PageSelected. The try
            // covers only queuing the job; errors during the fetch are caught inside the job.
            LogUtil.WriteLog("BEGIN PagingProcess", LogCategory.General, TraceEventType.Information);
            try
            {
                GetInventoriesList();
            }
            catch (Exception ex)
            {
                this.logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END PagingProcess", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // Asks the conductor to close this screen.
            this.TryClose();
        }

        private void SearchInventory()
        {
            // Trims the keyword, returns to page 1, then queues the list job and a fresh count.
            // The count job sets the page again, to 1 or to 0, when it finishes.
            LogUtil.WriteLog("BEGIN SearchInventory", LogCategory.General, TraceEventType.Information);
            try
            {
                if (KeyWordString != null)
                {
                    KeyWordString = KeyWordString.Trim();
                }
                _searchInventory.advancedSearchText = KeyWordString;
                PageSelected = 1;
                GetInventoriesList();
                GetPages();
            }
            catch (Exception ex)
            {
                this.logWriter.Write("End search inventory", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }

            }
            LogUtil.WriteLog("END SearchInventory", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// This function is used to open a Add Inventory screen.
        /// </summary>
        /// <param name="sender">Counter/Warehouse/Storekeeper/Logistics/Distris</param>
        public void AddInventory(object sender)
        {
            // Passes the sender straight to MainView.Open_AddInventory; failures go to the UI
            // policy.
            LogUtil.WriteLog("BEGIN AddInventory", LogCategory.General, TraceEventType.Information);
            try
            {
                MainView.Open_AddInventory(sender);
            }
            catch (Exception ex)
            {
                this.logWriter.Write("End add inventory", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }

            }
            LogUtil.WriteLog("END AddInventory", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Copies the specified inventory_1.
        /// </summary>
        /// <param name="inventory_1">The inventory_1.</param>
        /// <param name="inventory_2">The inventory_2.</param>
        private void Copy(inventoryVO inventory_1, inventoryVO inventory_2)
        {
            // Copies ten fields from inventory_2 onto inventory_1; other fields of inventory_1,
            // such as deleteFlag, keep their values.
            LogUtil.WriteLog("BEGIN Copy", LogCategory.General, TraceEventType.Information);
            inventory_1.address = inventory_2.address;
            inventory_1.associationCode = inventory_2.associationCode;
            inventory_1.associationName = inventory_2.associationName;
            inventory_1.inventoryCode = inventory_2.inventoryCode;
            inventory_1.inventoryId = inventory_2.inventoryId;
            inventory_1.inventoryName = inventory_2.inventoryName;
            inventory_1.inventoryType = inventory_2.inventoryType;
            inventory_1.inventoryTypeName = inventory_2.inventoryTypeName;
            inventory_1.brandCode = inventory_2.brandCode;
            inventory_1.note = inventory_2.note;
            LogUtil.WriteLog("END Copy", LogCategory.General, TraceEventType.Information);
        }

        public void OnSelectedInventory()
        {
            // The permission check sits inside the try, so a refusal is handed to the UI policy.
            // The full counter is fetched by inventoryCode from a service instance resolved from
            // the container, and then shown in the edit view.
            LogUtil.WriteLog("BEGIN OnSelectedInventory", LogCategory.General, TraceEventType.Information);
            try
            {

                CheckPermission(ListOperationName_New.E_Counter);

                ISSMInventoryService inven = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();


                counterVO __counter;
                __counter = inven.getCounter(SelectedInventory.inventoryCode);

                // Reuses an already open InventoryViewModel if MainView has one; otherwise it
                // creates a new one.
                var view = (InventoryViewModel)MainView.GetMDIView<InventoryViewModel>() ?? new InventoryViewModel();


                // add ngay thanh lap va tu du lieu mot tu man hinh search
                if (SelectedInventory.createdDate.Year <= 1900)
                {
                    SelectedInventory.createdDate = DateTime.Now;
                }
                // A createdDate in year 1900 or earlier, such as a default DateTime in year 1, is
                // replaced by the current time first. The replacement is also written into the
                // list row, not only into the counter.
                __counter.FoundingDate = SelectedInventory.createdDate;

                // NewCounter and IsEdit must be set before LoadData, which runs next, and before
                // the view is activated.
                view.NewCounter = __counter;
                view.IsEdit = true;
                view.LoadData();
                MainView.ActivateItem(view);
            }
            catch (Exception ex)
            {
                this.logWriter.Write("End edit inventory", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END OnSelectedInventory", LogCategory.General, TraceEventType.Information);
        }

        public void DeleteInventory()
        {
            // Asks for confirmation, deletes through dataService, then adjusts paging. If nothing
            // is selected, it shows an error instead.
            LogUtil.WriteLog("BEGIN DeleteInventory", LogCategory.General, TraceEventType.Information);
            if (SelectedInventory != null)
            {
                string info = LanguageResource.DeleteInventoryMessage;
                string confirm = LanguageResource.ConfirmMessage;
                MessageBoxResult result = DialogHelper.ShowMessage(info, confirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        dataService.deleteInventory(SelectedInventory.inventoryId);
                        // Removing the only row on a page changes the paging. For example, the
                        // single row on page 3 moves to page 2, with a recount and a reload. The
                        // single row on page 1 clears the list and the page items locally, without
                        // asking the server again. In any other case only the current page is
                        // reloaded.
                        if (InventoriesList.Length == 1)
                        {
                            if (PageSelected > 1)
                            {
                                PageSelected = PageSelected - 1;
                                GetPages();
                                GetInventoriesList();
                            }
                            else
                            {
                                PageSelected = 1;
                                PageItemsList.Clear();
                                InventoriesList = null;
                            }
                        }
                        else
                        {
                            GetInventoriesList();
                        }
                    }
                    catch (Exception ex)
                    {
                        this.logWriter.Write("End delete Inventories", "General", 2);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                            
                        }
                    }
                }
            }
            else { DialogHelper.ShowErrorMessage("You must chose at least one item!!!"); }
            LogUtil.WriteLog("END DeleteInventory", LogCategory.General, TraceEventType.Information);
        }

        public void OnChangedInventory()
        {
            // Queues both a list reload and a recount with the current criteria.
            LogUtil.WriteLog("BEGIN OnChangedInventory", LogCategory.General, TraceEventType.Information);
            GetInventoriesList();
            GetPages();
            LogUtil.WriteLog("END OnChangedInventory", LogCategory.General, TraceEventType.Information);
        }

        #region Counter
        /// <summary>
        /// Ignores obj and opens the add screen without a sender.
        /// </summary>
        public void AddCounter(object obj)
        {
            MainView.Open_AddInventory();
        }

        public void DeleteCounter()
        {
            // Confirmation comes before the permission check. Errors, including a refused
            // permission, go to the UI policy and are never rethrown. The reload does not recount
            // pages.
            LogUtil.WriteLog("BEGIN DeleteCounter", LogCategory.General, TraceEventType.Information);
            string info = LanguageResource.DeleteCommonMessage;
            string confirm = LanguageResource.ConfirmMessage;
            MessageBoxResult result = DialogHelper.ShowMessage(info, confirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    CheckPermission(ListOperationName_New.D_Counter);
                    if (SelectedInventory != null)
                    {

                        ((ISSMInventoryService)CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOInventoryService>()).deleteInventory(SelectedInventory.inventoryId);
                        // Raises the change notification at once, but the list itself only changes
                        // when the queued job runs.
                        NotifyOfPropertyChange(() => InventoriesList);
                        //Refresh
                        GetInventoriesList();
                    }
                }
                catch (Exception ex)
                {
                    this.logWriter.Write("End delete Counter", "General", 2);
                    ExceptionPolicy.HandleException(ex, "UI Policy");
                }
            }
            LogUtil.WriteLog("END DeleteCounter", LogCategory.General, TraceEventType.Information);
        }

        public void RestoreCounter()
        {
            // Same flow as DeleteCounter, but checks R_Counter and calls retoreInventory on the
            // service resolved from the container.
            LogUtil.WriteLog("BEGIN RestoreCounter", LogCategory.General, TraceEventType.Information);
            string info = LanguageResource.ConfirmRestore;
            string confirm = LanguageResource.ConfirmMessage;
            MessageBoxResult result = DialogHelper.ShowMessage(info, confirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    CheckPermission(ListOperationName_New.R_Counter);
                    if (SelectedInventory != null)
                    {

                        CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().retoreInventory(SelectedInventory.inventoryId);
                        NotifyOfPropertyChange(() => InventoriesList);
                        //Refresh
                        GetInventoriesList();
                    }
                }
                catch (Exception ex)
                {
                    this.logWriter.Write("End delete Counter", "General", 2);
                    ExceptionPolicy.HandleException(ex, "UI Policy");
                }
            }
            LogUtil.WriteLog("END RestoreCounter", LogCategory.General, TraceEventType.Information);
        }

        #endregion
        #region
        public void ImportCounterData()
        {
            LogUtil.WriteLog("BEGIN ImportCounterData", LogCategory.General, TraceEventType.Information);
            // On the UI thread it picks the file, reads the first sheet into ItemListTable, shows
            // the busy state, and then starts DoImport on a new thread.
            try
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx;.xls"; // Required file extension 
                openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx"; // Optional file extensions
                bool? result = DialogHelper.ShowOpenFileDialog(openFileDialog);
                App._fpreset();
                // Value is true only when a file was chosen; on cancel the method just logs and
                // returns.
                if (result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!File.Exists(openFileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    //Open workbook file
                    IWorkbook reportWorkbook = Factory.GetWorkbook(openFileDialog.FileName);
                    // The format file is read once and kept for later imports.
                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }
                    XmlElement xmlRoot = formatImport.DocumentElement;
                    int startRow = 1;
                    XmlElement xmlStarRow = xmlRoot["startRow"];

                    // startRow falls back to 1 when the element is missing or is not an integer;
                    // for example, "abc" gives 1.
                    if (xmlStarRow != null && xmlRoot != null)
                    {
                        if (!Int32.TryParse(xmlStarRow.InnerText, out startRow))
                        {
                            startRow = 1;
                        }
                    }
                    // Both counts come from the used range of the first worksheet only; other
                    // sheets are ignored.
                    int rowEnd = reportWorkbook.Worksheets[0].UsedRange.RowCount;
                    int colEnd = reportWorkbook.Worksheets[0].UsedRange.ColumnCount;
                    //maybe first row is not the name of the column 
                    sheetName = reportWorkbook.Worksheets[0].Name;
                    //use this code to get visible data from excel
                    IRange rangeTemp = reportWorkbook.Worksheets[0].Range[startRow - 1, 0, rowEnd - 1, colEnd - 1];
                    // The range starts at zero-based row startRow - 1, and GetDataTable treats its
                    // first row as column headers by default. With startRow 1, sheet row 1 gives
                    // the headers and data begins at sheet row 2. FormattedText stores each cell's
                    // displayed text.
                    ItemListTable = rangeTemp.GetDataTable(GetDataFlags.FormattedText);
                    // The busy indicator and the progress text are shown before the worker starts,
                    // and DoImport hides them on every path it takes.
                    this.IsBusy = Visibility.Visible;

                    this.PercentProgress = "0 %";
                    ThreadStart executeImport = new ThreadStart(delegate ()
                    {
                        DoImport();
                    });
                    // The thread is kept only in this local variable, unlike the export thread,
                    // which is stored in a field.
                    var newExportThread = new Thread(executeImport);
                    newExportThread.Start();
                }
            }
            catch (Exception exception)
            {
                this.IsBusy = Visibility.Collapsed;
                this.logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ImportCounterData", LogCategory.General, TraceEventType.Information);
        }

        protected void DoImport()
        {
            // Runs on the worker thread. It stops without sending anything when validation throws,
            // when any cell breaks a rule, or when the sheet has no data rows. Otherwise it
            // submits the import and reports completion.
            LogUtil.WriteLog("BEGIN DoImport", LogCategory.General, TraceEventType.Information);
            try
            {
                this.ErrorImportFileList = CheckData(this.ItemListTable);
                if (!this.success)
                {
                    var language = (XmlDataProvider)Application.Current.Resources["Language"];
                    // Dialogs are posted to the UI thread through UIDispatcher.BeginInvoke because
                    // this method runs on a worker thread.
                    this.UIDispatcher.BeginInvoke(
                         new Action(() => DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(language).GetLanguageByTagName("InvalidFormat"))));
                    ItemListTable = new DataTable();
                    this.IsBusy = Visibility.Collapsed;
                    return;
                }

                // A single rule violation anywhere blocks the whole import and shows every error
                // collected.
                if (this.ErrorImportFileList.Count > 0)
                {
                    this.UIDispatcher.BeginInvoke(
                          new Action(() => MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(this.ErrorImportFileList, null))));
                    this.IsBusy = Visibility.Collapsed;
                    return;
                }
                //null
                if (this.ItemListTable.Rows.Count == 0)
                {
                    this.UIDispatcher.BeginInvoke(
                                      new Action(() => DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound)));
                    this.IsBusy = Visibility.Collapsed;
                    return;
                }
                // Runs synchronously on this worker thread, so the busy state is cleared only
                // after the server calls return.
                this.ExecuteImport();
                this.IsBusy = Visibility.Collapsed;
                this.CurrentTaskStatus = LanguageResource.Completed;
                DialogHelper.ShowMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
            }
            catch (Exception exception)
            {
                this.IsBusy = Visibility.Collapsed;
                string error = LanguageResource.GetLanguage("ExcelException");
                this.UIDispatcher.BeginInvoke(
                        new Action(() => DialogHelper.ShowErrorMessage(error)));
                this.logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END DoImport", LogCategory.General, TraceEventType.Information);
        }

        public void ExecuteImport()
        {
            // Serializes ItemListTable to XML, encodes it with Encoding.Default (the system's ANSI
            // code page) and sends it as a file. The job id must come from addJob first, because
            // importCounterBrand takes it as an argument.
            LogUtil.WriteLog("BEGIN ExecuteImport", LogCategory.General, TraceEventType.Information);
            try
            {
                this.PercentProgress = "0 %";
                IsImport = true;
                XmlDocument xmlDoc = this.GetObject(this.ItemListTable);
                byte[] b = System.Text.Encoding.Default.GetBytes(xmlDoc.OuterXml);
                BriviRen.WSProxy.WcfMasterDataService.dataFile data = new BriviRen.WSProxy.WcfMasterDataService.dataFile();
                data.file = b;
                this.jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>().importCounterBrand(data, jobId);
                // Shows the busy state again; DoImport hides it as soon as this method returns.
                IsBusy = Visibility.Visible;
            }
            catch (Exception exception)
            {
                this.logWriter.Write("End save import ASN", "General", 3);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ExecuteImport", LogCategory.General, TraceEventType.Information);
        }

        private void LoadFormatImport()
        {
            // The format path is relative to the current working directory, not the application
            // folder. If loading fails and the policy does not rethrow, formatImport stays an
            // empty XmlDocument whose DocumentElement is null, and CheckData then skips every
            // rule.
            LogUtil.WriteLog("BEGIN LoadFormatImport", LogCategory.General, TraceEventType.Information);
            try
            {
                formatImport = new XmlDocument();
                formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportCounterData.xml");
            }
            catch (Exception exception)
            {
                this.logWriter.Write(string.Format("Exception when load xml template,exception{0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END LoadFormatImport", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// This is method for check data all rule imported file
        /// </summary>
        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            // Applies each column rule from the format file to every data row and collects one
            // ErrorImportDTO per failing cell, without throwing. A missing column or a missing
            // "required" attribute throws, which is caught and sets success to false.
            LogUtil.WriteLog("BEGIN CheckData", LogCategory.General, TraceEventType.Information);
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            List<ErrorImportDTO> errorFileList = new List<ErrorImportDTO>();
            double percent;
            try
            {
                this.PercentProgress = "0 %";
                XmlElement xmlRoot = this.formatImport.DocumentElement;
                if (xmlRoot != null)
                {
                    // int.Parse has no fallback here, so a missing or non-numeric startRow makes
                    // the whole check fail with success false.
                    int startRow = int.Parse(xmlRoot["startRow"].InnerText);
                    //all child nodes
                    XmlNodeList childNodeList = xmlRoot["columns"].ChildNodes;
                    percent = 0;

                    for (int row = 0; row < childNodeList.Count; row++)
                    {
                        for (var rowIndex = 0; rowIndex < dt.Rows.Count; rowIndex++)
                        {
                            if (string.Equals("C", childNodeList[row].Name))
                            {
                                var errorImport = new ErrorImportDTO();
                                // A rule element named "C" requires the cell text to be exactly
                                // three characters long; for example, "AB" or "ABCD" produces a
                                // MAX_RANGE error.
                                if (dt.Rows[rowIndex][childNodeList[row].InnerText].ToString().Length != 3)
                                {
                                    errorImport.ErrorImport = true;
                                    errorImport.SheetName = sheetName;
                                    errorImport.Sheet = 0;
                                    // Converts to the sheet's 1-based row number: with startRow 1,
                                    // rowIndex 0 is reported as row 2, the first row below the
                                    // header.
                                    errorImport.RowError = rowIndex + startRow + 1;
                                    errorImport.ColError = childNodeList[row].InnerText;
                                    errorImport.ErrorCode = ImportErrorCode.MAX_RANGE;
                                    errorFileList.Add(errorImport);
                                    // A cell that already failed the length rule is not checked
                                    // again for being required.
                                    continue;
                                }
                            }
                            //Check required
                            if (childNodeList[row].Attributes["required"].Value == "true")
                            {
                                ErrorImportDTO errorImport = new ErrorImportDTO();
                                if (string.IsNullOrEmpty(dt.Rows[rowIndex][childNodeList[row].InnerText].ToString()))
                                {
                                    errorImport.ErrorImport = true;
                                    errorImport.SheetName = sheetName;
                                    errorImport.Sheet = 0;
                                    errorImport.RowError = rowIndex + startRow + 1;
                                    errorImport.ColError = childNodeList[row].InnerText;
                                    errorImport.ErrorCode = ImportErrorCode.REQUIRED;
                                    errorFileList.Add(errorImport);

                                }
                            }
                        }
                        if (percent <= 100)
                        {
                            // Progress moves once per column rule, not per row. For example, 4
                            // rules report 25, 50, 75 and 100.
                            percent = System.Math.Round((double)(row + 1) / (double)(childNodeList.Count) * 100);
                            this.UIDispatcher.BeginInvoke(new Action(() => this.PercentProgress = string.Format("{0:0} %", percent.ToString())));
                        }
                    }
                }
                // Reset to true on each successful run, so an earlier failure does not block a
                // later import.
                success = true;
            }
            catch (Exception exception)
            {
                success = false;
                this.logWriter.Write(string.Format("Exception when check data list,exception{0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END CheckData", LogCategory.General, TraceEventType.Information);
            return errorFileList;
        }

        /// <summary>
        /// This is method for write file to xml file
        /// </summary>
        public XmlDocument GetObject(DataTable dt)
        {
            // Builds counterData/counterDataList with one counterDataRule per table row. Child
            // elements are added only for non-empty cells; element names come from constant's
            // lowerCamel members and values from its column-name members.
            LogUtil.WriteLog("BEGIN GetObject", LogCategory.General, TraceEventType.Information);
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                //Create parent Element
                xmlDoc.AppendChild(xmlDoc.CreateElement("counterData"));

                XmlElement xmlRoot = xmlDoc.DocumentElement;
                XmlElement xmlElementItemList = xmlDoc.CreateElement("counterDataList");
                if (xmlRoot != null)
                {
                    xmlRoot.AppendChild(xmlElementItemList);
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A row with no values still produces an empty counterDataRule element.
                    XmlElement counterRule = xmlDoc.CreateElement("counterDataRule");
                    
                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandName].ToString()))
                    {
                        XmlElement xmlElementcounterBrandCode = xmlDoc.CreateElement(constant.counterBrandCode);
                        xmlElementcounterBrandCode.InnerText = dt.Rows[i][constant.CounterBrandCode].ToString();
                        counterRule.AppendChild(xmlElementcounterBrandCode);
                    }

                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandName].ToString()))
                    {
                        XmlElement xmlElementcounterBrandName = xmlDoc.CreateElement(constant.counterBrandName);
                        xmlElementcounterBrandName.InnerText = dt.Rows[i][constant.CounterBrandName].ToString();
                        counterRule.AppendChild(xmlElementcounterBrandName);
                    }

                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandAbbreviation].ToString()))
                    {
                        XmlElement xmlElementcounterBrandAbbreviation = xmlDoc.CreateElement(constant.counterBrandAbbreviation);
                        xmlElementcounterBrandAbbreviation.InnerText = dt.Rows[i][constant.CounterBrandAbbreviation].ToString();
                        counterRule.AppendChild(xmlElementcounterBrandAbbreviation);
                    }

                    xmlElementItemList.AppendChild(counterRule);
                }
            }
            catch (Exception exception)
            {
                this.logWriter.Write(string.Format("Exception when write xml file,exception{0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetObject", LogCategory.General, TraceEventType.Information);
            return xmlDoc;
        }
        #endregion

        #region Export
        /// <summary>
        /// Page size used by OnGetSourceData; separate from Constants.MAX_RECORD, which the list
        /// screen uses.
        /// </summary>
        private const int max_result = 50;
        private String percentProgress;
        /// <summary>
        /// Text shown as progress. It is notified by name, and CheckData updates it through
        /// UIDispatcher from the worker thread.
        /// </summary>
        public String PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentProgress");
            }
        }
        /// <summary>
        /// Upper page bound checked by OnGetSourceData; it starts at 0.
        /// </summary>
        private long total_pages = 0;
        private Thread newExportThread;
        /// <summary>
        /// Four export column definitions, each using the Excel number format "@", which stores
        /// cells as text; OnListExcelColumnNames returns this array.
        /// </summary>
        private readonly Property[] colNames = new Property[] 
        {  new Property() {Name= "Inventory Type", ExcelNumberFormat = "@"},
           new Property() {Name = "Inventory Code", ExcelNumberFormat ="@"},
           new Property() {Name="Inventory Name", ExcelNumberFormat ="@"},
           new Property() {Name="Association", ExcelNumberFormat="@"}
        };
        public void ExportToFile()
        {
            Microsoft.Win32.SaveFileDialog save_dlg;

            // The permission check is inside the try, so a refusal goes to the UI policy.
            // Cancelling the save dialog returns before anything is shown as busy.
            LogUtil.WriteLog("BEGIN ExportToFile", LogCategory.General, TraceEventType.Information);
            try
            {
                CheckPermission(ListOperationName_New.EXP_Counter);
                save_dlg = new Microsoft.Win32.SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? res = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (res == false)
                    return;

                this.IsBusy = Visibility.Visible;
                this.PercentProgress = "0%";

                ThreadStart executeImport = new ThreadStart(delegate ()
                {
                    // The worker reads the chosen FileName from the captured dialog.
                    DoExportSizeGroup(save_dlg);
                });
                newExportThread = new Thread(executeImport);
                newExportThread.Start();
            }
            catch (Exception exception)
            {
                this.logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ExportToFile", LogCategory.General, TraceEventType.Information);
        }

        public void DoExportSizeGroup(Microsoft.Win32.SaveFileDialog save_dlg)
        {
            // Exports InventoriesList as already loaded, which is the current page only, into a
            // new workbook laid out from a template: first a title block, then an info block, then
            // the data rows.
            LogUtil.WriteLog("BEGIN DoExportSizeGroup", LogCategory.General, TraceEventType.Information);
            try
            {
                DataTable dt = new DataTable();
                if (dt.Rows.Count == 0)
                {

                    dt = this.ConvertCounterToTable(InventoriesList);
                }
                else
                {
                    DataTable dtCounter = new DataTable();
                    dtCounter = this.ConvertCounterToTable(InventoriesList);
                    for (int i = 0; i < dtCounter.Rows.Count; i++)
                    {
                        dt.ImportRow(dtCounter.Rows[i]);
                    }
                }
                // The template is found next to the executing assembly, unlike the import format
                // file, which is relative to the working directory.
                string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FormatFiles\TemplateExportCounter.xlsx";
                IWorkbookSet workbookSet = Factory.GetWorkbookSet();
                IWorkbook reportWorkbook = workbookSet.Workbooks.Add();
                IWorkbook reportTemplate = workbookSet.Workbooks.Open(filePath);
                IWorksheet worksheet = reportWorkbook.Worksheets[0];
                //copy full data to client
                IRange templateTitle = reportTemplate.Names["D_Title"].RefersToRange;
                // The title block is pasted at the top-left cell and keeps the template's size.
                int title_rowCount = templateTitle.RowCount;
                int title_colCount = templateTitle.ColumnCount;
                int title_row = 0;
                int title_col = 0;
                IRange copyTitle = worksheet.Cells[title_row, title_col, title_row + title_rowCount - 1, title_col + title_colCount - 1];
                templateTitle.Copy(copyTitle, PasteType.All, PasteOperation.None, false, false);
                templateTitle.Copy(copyTitle, PasteType.Values, PasteOperation.None, false, false);
                // The pasted title is registered under the same name, so titleRange gives its real
                // position in the report.
                IRange titleRange = reportWorkbook.Names.Add("D_Title", "=" + copyTitle.Address).RefersToRange;

                //copy search info data to client

                IRange templateInfo = reportTemplate.Names["D_CounterInfo"].RefersToRange;
                int info_rowCount = templateInfo.RowCount;
                int info_colCount = templateInfo.ColumnCount;
                // For example, a title of 3 rows starting at row 0 places the info block at row 5,
                // with rows 3 and 4 left blank.
                int info_row = titleRange.Row + titleRange.RowCount + 2;
                int info_col = 0;
                IRange copyInfo = worksheet.Cells[info_row, info_col, info_row + info_rowCount - 1, info_col + info_colCount - 1];
                templateInfo.Copy(copyInfo, PasteType.All, PasteOperation.None, false, false);
                templateInfo.Copy(copyInfo, PasteType.Values, PasteOperation.None, false, false);
                IRange infoRange = reportWorkbook.Names.Add("D_CustomerInfo", "=" + copyInfo.Address).RefersToRange;

                //export search data to Client
                IRange rangeInfo = worksheet.Cells[info_row + 1, info_col, info_row + 2, info_col];
                // Data starts one row below the top of the info block with no header row;
                // InsertCells pushes existing cells down instead of overwriting them.
                rangeInfo.CopyFromDataTable(dt, SetDataFlags.InsertCells | SetDataFlags.NoColumnHeaders);
                int result = Save_Dialog(reportWorkbook, save_dlg);
                // Save_Dialog returns 1 on success and 0 when the policy swallowed a save error;
                // either result gets a message posted to the UI thread.
                if (result == 1)
                {
                    this.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                       new Action(() =>
                           DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"))));
                }
                else if (result == 0)
                {
                    this.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(() =>
                            DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail)));
                }
                // Set after the messages are queued, not after they are shown.
                this.PercentProgress = "100%";
                IsBusy = Visibility.Hidden;
            }

            catch (Exception exception)
            {
                IsBusy = Visibility.Hidden;
                this.logWriter.Write(string.Format("Exception when  exporting size group to excel, exception{0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END DoExportSizeGroup", LogCategory.General, TraceEventType.Information);
        }

        public DataTable ConvertCounterToTable(inventoryVO[] pCounterList)
        {
            // Builds six text columns named from constant and adds one row per entry. Status text
            // follows deleteFlag in the same way as the list job.
            LogUtil.WriteLog("BEGIN ConvertCounterToTable", LogCategory.General, TraceEventType.Information);
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add(constant.CounterCode);
                dt.Columns.Add(constant.CounterName);
                dt.Columns.Add(constant.Address);
                dt.Columns.Add(constant.Region);
                dt.Columns.Add(constant.Brand);
                dt.Columns.Add(constant.Status);
                for (int i = 0; i < pCounterList.Length; i++)
                {
                    DataRow dr = dt.NewRow();
                    // The code is read before the null check on the entry.
                    dr[constant.CounterCode] = InventoriesList[i].inventoryCode;
                    if (InventoriesList[i] != null)
                    {
                       
                        // An empty name leaves the cell as DBNull rather than an empty string.
                        if (!string.IsNullOrEmpty(InventoriesList[i].inventoryName))
                        {
                            dr[constant.CounterName] = InventoriesList[i].inventoryName;
                        }

                        dr[constant.Address] = InventoriesList[i].address;
                        dr[constant.Region] = InventoriesList[i].associationName;
                        dr[constant.Brand] = InventoriesList[i].brandName;
                        if (InventoriesList[i].deleteFlag == false)
                        {
                            dr[constant.Status] = "Active";
                        }
                        else
                        {
                            dr[constant.Status] = "Deactive";
                        }
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception exception)
            {
                this.logWriter.Write(string.Format("Exception when convert customer to table,exception{0}", exception.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ConvertCounterToTable", LogCategory.General, TraceEventType.Information);
            return dt;
        }

        public int Save_Dialog(IWorkbook reportWorkbook, Microsoft.Win32.SaveFileDialog save_dlg)
        {
            // A ".xls" name is changed to ".xlsx", for example "report.xls" becomes "report.xlsx",
            // and the workbook is always saved in OpenXML format. A failure shows the file-in-use
            // message on the calling thread and returns 0 unless the policy rethrows.
            LogUtil.WriteLog("BEGIN Save_Dialog", LogCategory.General, TraceEventType.Information);
            try
            {
                if (Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }
                reportWorkbook.SaveAs(save_dlg.FileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception exception)
            {
                this.IsBusy = Visibility.Hidden;
                var language = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }

            }
            LogUtil.WriteLog("END Save_Dialog", LogCategory.General, TraceEventType.Information);
            return 0;
        }

        private Property[] OnListExcelColumnNames()
        {
            // Returns the same shared array each time, not a copy.
            return colNames;
        }

        private void OnExportCompleted(uint Page)
        {

        }

        private IEnumerable<inventoryVO> OnGetSourceData(out bool p_IsContinue, Int32 JobNumber)
        {
            // Builds a search with only the page number, max_result and the keyword; inventoryType
            // and channel from _searchInventory are not copied.
            p_IsContinue = false;
            inventorySCO ItemSearchVO = new inventorySCO()
            {
                maxResult = max_result,
                currentPage = JobNumber,
                advancedSearchText = this._searchInventory.advancedSearchText
            };
            // Only pages up to total_pages are fetched. For example, with total_pages 2, JobNumber
            // 3 returns null with p_IsContinue false.
            if (ItemSearchVO.currentPage <= total_pages)
            {
                try
                {

                    CurrentTaskStatus = LanguageResource.Processing;
                    inventoryVO[] inventoryList = dataService.searchInventory(ItemSearchVO);

                    if (inventoryList != null)
                    {
                        // Only a non-null result sets p_IsContinue true; a null result sets the
                        // Failed status and ends with a null return.
                        CurrentTaskStatus = LanguageResource.Completed;
                        p_IsContinue = true;
                        return inventoryList;
                    }
                    else
                        CurrentTaskStatus = LanguageResource.Failed;
                }
                catch (Exception ex)
                {
                    // Errors are passed to the "Server Policy" and never rethrown, so the caller
                    // sees a null return with p_IsContinue false.
                    CurrentTaskStatus = LanguageResource.Error;
                    ExceptionPolicy.HandleException(ex, "Server Policy");

                    System.ServiceModel.FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException> wsEx = ex as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException>;
                    if (wsEx != null)
                    {
                        LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(wsEx.Detail.errorCode));
                    }
                    else
                    {
                        if (ex.InnerException != null)
                            ex.InnerException.Message.ToString();
                        else
                            ex.Message.ToString();
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
