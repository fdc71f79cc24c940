/*
 * Backs a tabbed list screen that filters, pages, exports, opens, deletes and imports sales-target
 * records, mostly through the IUserService proxy held in base.dataService. The constructor sets
 * permission flags first, then fills the year, month and counter pickers and builds saleTargetSCO.
 * saleTargetSCO is the shared search criteria that Search replaces and that the paging jobs read
 * when they run. Paging runs on two background dispatchers: LoadPage queues GetSmallPage to fetch
 * one page into SaleTargetList, while GetPages queues a count that rebuilds TotalPages and
 * PageNumbersList. Export and open download a stored workbook by the selected row's id and write
 * it to disk. Import parses the first worksheet of an Excel file into a SaleTargetImportModel,
 * collects cell errors in mainErrorDTOs, and sends the model to the server only when that list
 * stays empty.
 */
using Aspose.Cells;

using Caliburn.Micro;

using BriviRen.Cache;
using BriviRen.Common.Model;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.Report;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls;
using DialogHelper = BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfUserService;
using dataFile = BriviRen.WSProxy.WcfUserService.dataFile;

using MivoLix.Models.Importer;
using MivoLix.Utilities;
using MivoLix.Views.Common;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;

using SpreadsheetGear;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;

using System.IO;
using System.Linq;

using System.Reflection;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using System.Xml.Serialization;
using BriviRen.Security;

namespace MivoLix.Views
{
    /// <summary>
    /// Tab view model whose dataService is the user-service proxy; the list, count, delete and
    /// file-download calls all go through it, while counters come from the inventory service and
    /// import job ids from the master-data service.
    /// </summary>
    public sealed class SalesTargetList_ViewModel : MDITabViewBase<BriviRen.Services.UserServices.IUserService>
    {
        /// <summary>
        /// Header labels that the import sheet is searched for. The worksheet-reading methods below
        /// pass the same texts as string literals, so changing a label on the sheet means changing
        /// both these constants and those literals.
        /// </summary>
        private const string FIELD_NAME_BA = "ba code";
        private const string FIELD_NAME_TARGET = "with vat";
        private const string FIELD_NAME_TARGET_UNIT = "unit target";
        private const string FIELD_NAME_SERVICE_UNIT = "service target unit";
        private const string FIELD_NAME_SERVICE_TARGET = "service target amount";
        private const string FIELD_NAME_TRANSACTION_TARGET = "transaction target";
        private const string FIELD_NAME_NEWCUS_TARGET = "new customer target";
        /// <summary>
        /// Labels matched by the switch in GetStaticValue; each names a cell on the sheet that sits
        /// at a fixed offset from the cell holding the actual header value.
        /// </summary>
        private const string MONTH = "tháng";
        private const string COUNTER = "cửa hàng";
        private const string VAT = "no vat";
        private const string APT = "chỉ tiêu apt";
        private const string UPT = "chỉ tiêu upt";
        private const string TRANSACTION = "chỉ tiêu transaction";
        private const string NEW_CUSTOMER = "chỉ tiêu new customer";
        /// <summary>
        /// Template for a COUNTA formula over one row, such as COUNTA(A5:K5); the detail reader
        /// builds the same text, with the shapes of RANGE_BEGIN_TARGET and RANGE_END_TARGET, to
        /// test whether a row holds any data.
        /// </summary>
        private const string COUNTA = "COUNTA({0}:{1})";
        private const string RANGE_BEGIN_TARGET = "A{0}";
        private const string RANGE_END_TARGET = "{0}{1}";
        /// <summary>
        /// End marker for the detail block: detail rows are read from the row below the "ba code"
        /// header up to, but not including, the row that contains this text.
        /// </summary>
        private const string END_BA_TARGET_DETAIL = "hoa hồng";

        /// <summary>
        /// Errors gathered while reading an import sheet. ImportSalesTarget replaces it before each
        /// import and every sheet-reading method appends to it, so those methods must not run
        /// before it has been created.
        /// </summary>
        private List<ErrorImportDTO> mainErrorDTOs;
        /// <summary>
        /// Dispatcher for the background import job; ImportSalesTarget creates a new one for every
        /// import.
        /// </summary>
        private CALDAVIODispatcher caldavioDispatcher;
        
        private string DEFAULT_FILE_NAME = "Book1.xls";
        /// <summary>
        /// First year offered in the year picker; LoadYears counts upward from this value.
        /// </summary>
        private int startYear = 2014;
        /// <summary>
        /// Page size. It is sent as maxResult in the search criteria and used as the divisor in the
        /// page-count arithmetic of GetPages, so it must not be zero.
        /// </summary>
        private int MaxRecordsPerPage = Constants.MAX_RECORD;
        #region Variables

        public SalesTargetList_ViewModel()
        {
            // Authorize runs first because LoadCounters reads viewAllCounter, and Authorize is
            // what sets that flag.
            Authorize();
            Initialization();
        }

        /// <summary>
        /// Builds the default criteria (rows not marked deleted, page one, one page of results)
        /// limited to the counters this user may see, then starts the first page load and count.
        /// </summary>
        private void Initialization()
        {
            SaleTargetList = new BindableCollection<saleTargetVO>();
            Years = new BindableCollection<int>();
            Months = new BindableCollection<string>();
            Counters = new BindableCollection<inventoryVO>();

            LoadYears();
            LoadMonths();
            LoadCounters();
            saleTargetSCO = new saleTargetSCO()
            {
                deleteFlagSpecified = true,
                deleteFlag = false,
                currentPage = 1,
                maxResult = this.MaxRecordsPerPage,
            };
            // Counters is replaced only when the inventory search returns a list. Otherwise it
            // stays the empty collection created above, and the counter filter is then built from
            // an empty array.
            if (this.Counters != null)
            {
                saleTargetSCO.counter = new BriviRen.WSProxy.WcfUserService.searchTextVO
                {
                    @in = this.Counters.Select(x => x.inventoryCode).ToArray()
                };
            }
            // Queues the first page fetch and the row count on their own dispatchers.
            GetAllItem();
        }
        /// <summary>
        /// Current search criteria, shared by Search, LoadPage (which sets currentPage on it) and
        /// the background count and search jobs. Search replaces the whole object rather than
        /// editing the existing one.
        /// </summary>
        private saleTargetSCO saleTargetSCO;
        private bool _deleteFlag;

        /// <summary>
        /// Multi-selection lists bound from the view. Search casts LstMonth items to string month
        /// names and LstCounter items to inventoryVO, so the view must supply those types.
        /// </summary>
        private IList _lstMonth;
        private IList _lstCounter;

        private bool _editFlag;
        /// <summary>
        /// Separate dispatchers for counting and for page loading. Each is created on first use and
        /// has its queued jobs cleared before a new job is added; the delete job also reuses the
        /// page-load dispatcher.
        /// </summary>
        private CALDAVIODispatcher m_Dispatcher4GetPage;
        private CALDAVIODispatcher m_Dispatcher4LoadPage;
        /// <summary>
        /// True while an export or open job runs. ExportToExcel ignores new requests while it is
        /// set, and CanClose asks the user for confirmation before closing.
        /// </summary>
        private bool exporting;
        /// <summary>
        /// Set by Authorize from the R_Daily_Sales_All permission. LoadCounters uses it to choose
        /// between the user's own counter codes and a brand-wide counter list.
        /// </summary>
        private bool viewAllCounter;
        #endregion Variables

        #region Properties

        #region Collection
        private BindableCollection<saleTargetVO> _saleTargetList;
        public BindableCollection<saleTargetVO> SaleTargetList
        {
            get { return _saleTargetList; }
            set { _saleTargetList = value; NotifyOfPropertyChange(() => SaleTargetList); }
        }

        private saleTargetVO _selectedItem;
        public saleTargetVO SelectedItem
        {
            get { return _selectedItem; }
            // Also raises change notices for the delete and open guards, because both of them
            // depend on the current selection.
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => CanDeleteSalesTarget);
                NotifyOfPropertyChange(() => CanOpenSalesTarget);
            }
        }

        private BindableCollection<inventoryVO> _counters;
        public BindableCollection<inventoryVO> Counters
        {
            get { return _counters; }
            set { _counters = value; NotifyOfPropertyChange(() => Counters); }
        }

        private BindableCollection<string> _months;
        public BindableCollection<string> Months
        {
            get { return _months; }
            set { _months = value; NotifyOfPropertyChange(() => Months); }
        }

        private BindableCollection<int> _years;
        public BindableCollection<int> Years
        {
            get { return _years; }
            set { _years = value; NotifyOfPropertyChange(() => Years); }
        }
        #endregion Collection

        #region Search Criteria
        private int _selectedYear;
        /// <summary>
        /// Nullable so that the year picker can be left empty. Zero in the backing field stands for
        /// "no year", so year 0 itself cannot be selected.
        /// </summary>
        public int? SelectedYear
        {
            get
            {
                return _selectedYear == 0 ? null : (int?)_selectedYear;
            }
            set
            {
                if (value.HasValue){
                    _selectedYear = value.Value;
                }
                else {
                    _selectedYear = 0;
                }
                NotifyOfPropertyChange(() => SelectedYear);
            }
        }
        #endregion Search Criteria

        /// <summary>
        /// Get TotalPages
        /// </summary>
        private int _totalPages;
        public int TotalPages
        {
            get
            {
                return this._totalPages;
            }
            set
            {
                this._totalPages = value;
                NotifyOfPropertyChange(() => TotalPages);
            }
        }

        private int _currentPage;
        public int? CurrentPage
        {
            get
            {
                // Reads as null whenever TotalPages is 0, even if the backing field holds a page
                // number. The page box therefore shows empty until a count has arrived and
                // whenever no rows match.
                return this.TotalPages > 0 ? (int?)_currentPage : null;
            }
            set
            {
                // A null value is stored as 0. All four navigation guards are notified because
                // each one compares CurrentPage.
                if (value.HasValue)
                {
                    this._currentPage = value.Value;
                }
                else
                {
                    this._currentPage = 0;
                }
                NotifyOfPropertyChange(() => CurrentPage);
                NotifyOfPropertyChange(() => CanGoFirstPage);
                NotifyOfPropertyChange(() => CanGoPreviousPage);
                NotifyOfPropertyChange(() => CanGoNextPage);
                NotifyOfPropertyChange(() => CanGoLastPage);
            }
        }

        private BindableCollection<int> _pageNumbersList;
        public BindableCollection<int> PageNumbersList
        {
            get { return _pageNumbersList; }
            set
            {
                _pageNumbersList = value;
                NotifyOfPropertyChange(() => PageNumbersList);
            }
        }

        private long _totalItems = 0;
        public long TotalItems
        {
            get { return _totalItems; }
            set
            {
                _totalItems = value;
                NotifyOfPropertyChange(() => TotalItems);
            }
        }

        public IList LstMonth
        {
            get { return _lstMonth; }
            set
            {
                _lstMonth = value;
                NotifyOfPropertyChange(() => LstMonth);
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

        public bool EditFlag
        {
            get { return _editFlag; }
            set
            {
                // The stored value changes only when CanEdit is true. The notice is raised either
                // way, so bindings re-read the unchanged value.
                if (CanEdit)
                    _editFlag = value;
                NotifyOfPropertyChange(() => EditFlag);
            }
        }

        public bool DeleteFlag
        {
            get { return _deleteFlag; }
            set
            {
                // Same rule as EditFlag, here gated by the delete permission.
                if (CanDelete)
                {
                    _deleteFlag = value;
                }

                NotifyOfPropertyChange(() => DeleteFlag);
            }
        }

        /// <summary>
        /// Set once by Authorize from the security service. These are plain auto-properties, so
        /// assigning them later raises no change notice.
        /// </summary>
        public bool CanAdd
        {
            get;
            set;
        }

        public bool CanEdit
        {
            get;
            set;
        }

        public bool CanDelete
        {
            get;
            set;
        }

        public bool CanExport
        {
            get;
            set;
        }
        #endregion Properties

        #region Methods
        private void LoadYears()
        {
            // Enumerable.Range takes a start and a count, so the list runs from startYear up to
            // nine years past the current year. For a current year Y the count is Y - 2014 + 10,
            // which gives 2014 through Y + 9.
            int currentYear = DateTime.Now.Year;
            this.Years = new BindableCollection<int>(Enumerable.Range(startYear, currentYear - startYear + 10));
        }

        private void LoadMonths()
        {
            // MonthGenitiveNames has thirteen entries, the last one empty for calendars without a
            // thirteenth month, so removing index 12 leaves the twelve real names. Search later
            // parses these same strings back to month numbers with the "MMMM" format in the
            // current culture.
            this.Months = new BindableCollection<string>(CultureInfo.CurrentCulture.DateTimeFormat.MonthGenitiveNames);
            //Remove the trailing empty month name
            if (this.Months.Count() == 13)
            {
                this.Months.RemoveAt(12);
            }
        }

        private void LoadCounters()
        {
            // Searches active inventories whose inventoryType equals 1 on the terminal's
            // configured channel.
            inventorySCO inventorySCO = new inventorySCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO
                {
                    eq = 1,
                    eqSpecified = true,
                },
                channel = Config.GetInstance.Terminal.Channel
            };
            // Without the all-counter permission, the search is narrowed to the current user's
            // counter codes; if that list is null, no code filter is added. With the permission,
            // an office client is narrowed to the configured store's brand, and other client types
            // get no extra filter.
            if (!this.viewAllCounter)
            {
                var counterCodes = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                if (counterCodes != null)
                {
                    inventorySCO.inventoryCodes = counterCodes;
                }
            } else {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office) {
                    inventorySCO.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
                }
            }
            inventoryVO[] counterList;
            counterList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.ISSMInventoryService>().searchInventory(inventorySCO);

            // A null result leaves Counters as it was, which is the empty collection on first
            // load.
            if (counterList != null)
            {
                Counters = new BindableCollection<inventoryVO>(counterList);
            }
        }

        /// <summary>
        /// Get all item on the first page.
        /// </summary>
        private void GetAllItem()
        {
            // The page load and the count run on different dispatchers, so they can finish in
            // either order. The count job sets CurrentPage again once TotalPages is known.
            LoadPage(1);
            GetPages();
        }

        /// <summary>
        /// Counts the matching rows for the current criteria on a background job, then rebuilds the
        /// page-number list and resets the current page.
        /// </summary>
        private void GetPages()
        {
            if (this.m_Dispatcher4GetPage != null)
            {
                this.m_Dispatcher4GetPage.ClearAllJobs();
            }
            else
            {
                this.m_Dispatcher4GetPage = new CALDAVIODispatcher(true);
            }

            this.m_Dispatcher4GetPage.AddJob(() =>
            {
                try
                {
                    // Writes the backing field directly, so the list is refilled without a notice
                    // per item. A single PageNumbersList notice is raised at the end.
                    _pageNumbersList = new BindableCollection<int>();
                    TotalItems = 0;
                    TotalPages = 0;
                    long _TotalItems = base.dataService.countSalesTarget(saleTargetSCO);
                    TotalItems = _TotalItems;
                    // Ceiling division. With a page size of 20, 45 items give 45 / 20 = 2, and
                    // since 2 * 20 = 40 is less than 45, one page is added to make 3. Exactly 40
                    // items stay at 2 pages.
                    int _TotalPages = (int)(_TotalItems / MaxRecordsPerPage);
                    TotalPages = (_TotalPages * MaxRecordsPerPage) < _TotalItems ? _TotalPages + 1 : _TotalPages;
                    for (int i = 1; i <= TotalPages; i++)
                    {
                        this._pageNumbersList.Add(i);
                    }
                    // Set after TotalPages, so the CurrentPage getter stops returning null and the
                    // navigation guards see the new page count.
                    CurrentPage = TotalPages > 0 ? 1 : 0;
                    NotifyOfPropertyChange(() => PageNumbersList);
                }
                catch (Exception ex)
                {
                    // HandleException returns whether the "Server Policy" asks for a rethrow; only
                    // then does the error leave the job.
                    if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                        throw;
                }

            });
        }

        /// <summary>
        /// Runs as a dispatcher job. It empties the bound list and refills it with one page from
        /// searchSalesTarget, using saleTargetSCO as it stands when the job runs.
        /// </summary>
        private void GetSmallPage()
        {
            //Show busy message box
            base.IsBusy = Visibility.Visible;
            saleTargetVO[] smallStaffArr;

            try
            {
                if (this.SaleTargetList == null)
                {
                    this.SaleTargetList = new BindableCollection<saleTargetVO>();
                }
                else
                {
                    this.SaleTargetList.Clear();
                }

                // A null result is treated as "no data": the list stays empty, the busy state is
                // hidden and an information message is shown. An empty array simply leaves the
                // list empty without a message.
                smallStaffArr = base.dataService.searchSalesTarget(saleTargetSCO);
                if (smallStaffArr == null)
                {
                    base.IsBusy = Visibility.Collapsed;
                    DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
                    return;
                }
                else
                {
                    this.SaleTargetList.AddRange(smallStaffArr);
                }

                //Hide busy message box
                if (base.UIDispatcher == null)
                {
                    base.IsBusy = Visibility.Collapsed;
                }
                else
                {
                    base.IsBusy = Visibility.Collapsed;
                }  
            }
            catch (Exception ex)
            {
                // The policy result is not checked here, so page-load errors are never rethrown;
                // the busy indicator is hidden afterwards.
                ExceptionPolicy.HandleException(ex, "Data Access Policy");

                //Hide busy message box
                base.IsBusy = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Goes to fixed page.
        /// </summary>
        /// <param name="page">The page.</param>
        private void LoadPage(int page)
        {
            // Clears any page fetch still queued, so rapid page changes do not pile up. The
            // dispatcher is created on first use.
            if (this.m_Dispatcher4LoadPage != null)
            {
                this.m_Dispatcher4LoadPage.ClearAllJobs();
            }
            else
            {
                this.m_Dispatcher4LoadPage = new CALDAVIODispatcher(true);
            }

            // The page number goes onto saleTargetSCO before the job is queued, because
            // GetSmallPage reads the page from the criteria rather than from an argument.
            saleTargetSCO.currentPage = page;
            this.CurrentPage = page;
            this.m_Dispatcher4LoadPage.AddJob(() => GetSmallPage());

        }

        #region Authorize

        private void Authorize()
        {
            // CanExport is always true. The add, edit and delete flags come from the security
            // service, and viewAllCounter comes from HavePermission.
            this.CanAdd = base.securityService.Authorize(ListOperationName_New.A_Sales_Target);
            this.CanEdit = base.securityService.Authorize(ListOperationName_New.E_Sales_Target);
            this.CanDelete = base.securityService.Authorize(ListOperationName_New.D_Sales_Target);
            viewAllCounter = base.HavePermission(ListOperationName_New.R_Daily_Sales_All);
            CanExport = true;
        }

        #endregion Authorize

        #region Export

        /// <summary>
        /// Downloads the stored workbook bytes for the selected row and writes them to path,
        /// returning true only when the file was written. Any exception from the download or the
        /// write is swallowed and reported as false. Callers run it on dispatcher jobs, so
        /// SelectedItem is read when the job runs, not when the user clicked.
        /// </summary>
        private bool WriteExcelFile(string path) {
            try {
                if (this.CanOpenSalesTarget == false) {
                    return false;
                }

                byte[] buffer = base.dataService.getSalesTargetExcelFile(SelectedItem.saleTargetId);

                // Null or empty bytes mean there is no stored file: the user is told and nothing
                // is written.
                if (buffer == null || buffer.Length == 0) {
                    DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return false;
                }

                File.WriteAllBytes(path, buffer);
            } catch {
                return false;
            }
            return true;
        }
        #endregion Export
        #endregion Methods

        #region Method Commons

        /// <summary>
        /// Builds fresh criteria from the pickers, then reloads page one and the count. Each filter
        /// is added only when its picker has a value, so an empty picker applies no filter on that
        /// field.
        /// </summary>
        public void Search()
        {
            saleTargetSCO = new saleTargetSCO
            {
                currentPage = 1,
                maxResult = this.MaxRecordsPerPage,
                deleteFlag = false,
                deleteFlagSpecified = true,
            };
            // Same visible-counter restriction as at start-up; a counter selection further down
            // replaces it.
            if (this.Counters != null)
            {
                saleTargetSCO.counter = new BriviRen.WSProxy.WcfUserService.searchTextVO
                {
                    @in = this.Counters.Select(x => x.inventoryCode).ToArray()
                };
            }
            if (SelectedYear.HasValue)
            {
                saleTargetSCO.year = SelectedYear.Value;
            }

            // Each selected month name is parsed back to its number; for example, selecting the
            // third and fifth month names gives @in = {3, 5}. The service expects double? values,
            // so the int months are widened.
            if (LstMonth != null && LstMonth.Count > 0)
            {
                var staffSCOStaffList = new BriviRen.WSProxy.WcfUserService.searchNumberVO();
                List<double?> monthLst = new List<double?>();
                LstMonth.Cast<string>().Apply(x =>
                {
                    // ParseExact with "MMMM" needs the name to match the current culture's month
                    // names, otherwise it throws a FormatException.
                    var month = DateTime.ParseExact(x, "MMMM", CultureInfo.CurrentCulture).Month;
                    monthLst.Add(month);
                });
                staffSCOStaffList.@in = monthLst.ToArray();
                saleTargetSCO.month = staffSCOStaffList;
            }

            // A counter selection replaces the full visible-counter list set earlier, rather than
            // being combined with it.
            if (LstCounter != null && LstCounter.Count > 0)
            {
                var staffSCOCounterCode = new BriviRen.WSProxy.WcfUserService.searchTextVO();
                staffSCOCounterCode.@in = LstCounter.Cast<inventoryVO>().Select(x => x.inventoryCode).ToArray();
                saleTargetSCO.counter = staffSCOCounterCode;
            }

            GetAllItem();
        }

        public void Close()
        {
            this.TryClose(false);
        }

        public override void CanClose(Action<bool> callback)
        {
            // While an export or open job runs, the user is asked before closing. Answering No
            // returns without calling the callback, so the close does not proceed; Yes, or no
            // running job, defers to the base class.
            if (exporting)
            {
                MessageBoxResult answer = DialogHelper.DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.No == answer)
                {
                    return;
                }
            }

            base.CanClose(callback);
        }
        #endregion Method Commons

        #region Method Bakeoff action

        #region Paging
        /// <summary>
        /// Determines whether this instance [can go first page].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can go first page]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanGoFirstPage
        {
            get
            {
                // A null CurrentPage compares as false, so the button stays disabled while there
                // are no pages.
                return (this.CurrentPage > 1);
            }
        }

        /// <summary>
        /// Goes the first page.
        /// </summary>
        public void GoFirstPage()
        {
            this.LoadPage(1);
        }

        /// <summary>
        /// Determines whether this instance [can go previous page].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can go previous page]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanGoPreviousPage
        {
            get
            {
                return (this.CurrentPage > 1);
            }
        }

        /// <summary>
        /// Goes the previous page.
        /// </summary>
        public void GoPreviousPage()
        {
            // Uses the backing field because CurrentPage is nullable. CanGoPreviousPage keeps this
            // action available only while the page is above 1.
            this.LoadPage(this._currentPage - 1);
        }

        /// <summary>
        /// Determines whether this instance [can go next page].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can go next page]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanGoNextPage
        {
            get
            {
                // A null CurrentPage compares as false, so there is no next page before the count
                // has arrived.
                return (this.CurrentPage < this.TotalPages);
            }
        }

        /// <summary>
        /// Goes the next page.
        /// </summary>
        public void GoNextPage()
        {
            this.LoadPage(this._currentPage + 1);
        }

        /// <summary>
        /// Determines whether this instance [can go last page].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can go last page]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanGoLastPage
        {
            get
            {
                return (this.CurrentPage < this.TotalPages);
            }
        }

        /// <summary>
        /// Goes the last page.
        /// </summary>
        public void GoLastPage()
        {
            // TotalPages is read from the last completed count job.
            this.LoadPage(this.TotalPages);
        }

        public void OpenCurrentPage()
        {
            // Reloads the page typed into the page box. Empty or out-of-range values are ignored
            // rather than clamped; with 3 pages, typing 5 does nothing and typing 2 loads page 2.
            if (!this.CurrentPage.HasValue || (this.CurrentPage > this.TotalPages) || (this.CurrentPage < 1))
            {
                return;
            }

            this.LoadPage(_currentPage);
        }

        public void OpenCurrentPage(KeyEventArgs key)
        {
            // Keyboard overload: only the Return key triggers the reload, and a null argument is
            // ignored.
            if (key == null || key.Key != Key.Return)
            {
                return;
            }

            this.OpenCurrentPage();
        }
        #endregion

        public bool CanOpenSalesTarget
        {
            get
            {
                // True for any selected row with a non-negative id. No permission is checked, so
                // opening and exporting need only a selection.
                if ((this.SelectedItem != null) && (this.SelectedItem.saleTargetId >= 0))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Exports the sales target.
        /// </summary>
        public void ExportToExcel()
        {
            try
            {
                // Asks for a target path, then downloads and writes the workbook on a new
                // dispatcher job. The exporting flag blocks a second export and makes CanClose ask
                // before closing.
                if (exporting)
                {
                    return;
                }

                if (this.CanOpenSalesTarget == false)
                {
                    DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? dialogResult = DialogHelper.DialogHelper.ShowSaveFileDialog(dlg);
                App._fpreset();
                // Only a confirmed dialog (true) starts the export; cancelling leaves the busy
                // state and the flag untouched.
                if (dialogResult == true)
                {
                    base.IsBusy = Visibility.Visible;
                    exporting = true;
                    // The busy state and the flag are reset inside the job before the result is
                    // checked, so they clear even when WriteExcelFile returns false. The success
                    // message and opening the file in its default application happen only on
                    // success.
                    new CALDAVIODispatcher(true).AddJob(() =>
                    {
                        bool result = WriteExcelFile(dlg.FileName);

                        base.IsBusy = Visibility.Collapsed;
                        exporting = false;

                        if (result)
                        {
                            DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                            ExcelUtilities.OpenFileWithDefaultApp(dlg.FileName);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Reached only by errors raised before the job is queued; errors inside the job
                // are absorbed by WriteExcelFile.
                base.IsBusy = Visibility.Collapsed;
                exporting = false;
                logWriter.Write("Exception when exporting Sales Target", "General", (int)TraceEventType.Error);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void OpenSalesTargetByExcel()
        {
            if (CanOpenSalesTarget == false)
            {
                return;
            }

            // Busy and exporting are set on the calling thread and cleared in the job's finally
            // block.
            base.IsBusy = Visibility.Visible;
            exporting = true;

            // The file name is built from the year, the month padded to two digits (3 becomes 03),
            // the counter code and a timestamp to the second. It is a relative name, so the file
            // is written to the process's current directory.
            string fileName = $"{SelectedItem.year}{SelectedItem.month.ToString("00")}{SelectedItem.counterCode}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xls";


            new CALDAVIODispatcher(true).AddJob(() =>
            {
                try
                {
                    bool isFileInUse = false;
                    // An existing file of that name is checked first; if it cannot be opened
                    // exclusively, the user is told and nothing is written.
                    if (File.Exists(fileName))
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                        isFileInUse = IsFileinUse(file);
                    }

                    if (isFileInUse)
                    {
                        DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage("MSG_FILE_001"), fileName));
                        return;
                    }

                    // The file opens in its default application only when the write succeeded; a
                    // failed write shows no message from this method.
                    if (WriteExcelFile(fileName))
                    {
                        ExcelUtilities.OpenFileWithDefaultApp(fileName);
                    }
                }
                finally
                {
                    // Runs however the job ends, including the early return for a file in use.
                    base.IsBusy = Visibility.Collapsed;
                    exporting = false;
                }
            });

        }

        public bool CanDeleteSalesTarget
        {
            get
            {
                // Unlike CanOpenSalesTarget, this also requires the delete permission granted by
                // Authorize.
                if (this.CanDelete && this.SelectedItem != null && this.SelectedItem.saleTargetId >=0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes the sales target.
        /// </summary>
        public void DeleteSalesTarget()
        {
            try
            {
                //Check CanDelete
                if (!this.CanDeleteSalesTarget)
                {
                    return;
                }

                // The delete runs only after a Yes answer. It is queued on the page-load
                // dispatcher, so the list refresh follows the delete in the same job.
                if (DialogHelper.DialogHelper.ShowQuestionMessage(LanguageResource.GetLanguage("DeleteCommonMessage")) == MessageBoxResult.Yes)
                {
                    // Unlike LoadPage, this does not clear queued jobs; the delete is appended
                    // after any page fetch already waiting.
                    if (this.m_Dispatcher4LoadPage == null)
                    {
                        this.m_Dispatcher4LoadPage = new CALDAVIODispatcher(true);
                    }


                    // Do main job
                    JobWithoutParam jobDoAction = () =>
                    {
                        // Use WCF service to delete the selected sales target
                        base.dataService.deleteSalesTarget(SelectedItem.saleTargetId);
                        // Reload page to refresh the updated sales target list
                        this.GetSmallPage();
                    };
                    // Fire the job
                    m_Dispatcher4LoadPage.AddJob(jobDoAction);
                }
            }
            catch (Exception ex)
            {
                // Only failures before the job is queued reach here, and they are shown as a fixed
                // delete-error message.
                DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_011"));
            }
        }

        public void Clear()
        {
            // Resets the pickers only; the list is not reloaded until Search runs again.
            this.SelectedYear = null;
            this.LstMonth = null;
            this.LstCounter = null;
        }
        #endregion Method Bakeoff action

        public void OnMouseDoubleClickOnDataGrid(MouseButtonEventArgs arg)
        {
            // Only a left-button double-click opens the selected target, and CanOpenSalesTarget
            // still applies.
            if (arg.ChangedButton != MouseButton.Left)
            {
                return;
            }
            OpenSalesTargetByExcel();
        }
        public void ImportSalesTarget()
        {
            // Import works in two stages. On the calling thread it picks and checks the file,
            // loads the format map, converts .xlsx to a temporary .xls and removes protection
            // through Excel. A background job then reads the sheet, validates it, sends the model
            // and the original bytes to importSaleTarget, and reloads the list.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            // set defaut file extent
            openFileDlg.DefaultExt = ".xlsx;.xls";
            openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

            Nullable<bool> result = DialogHelper.DialogHelper.ShowOpenFileDialog(openFileDlg);
            if (result == true)
            {
                // File-level checks come first; if they fail, nothing else runs and no busy state
                // is shown.
                if (!ImportValidateHelper.ValidateExcelFileImport(openFileDlg))
                {
                    return;
                }
                XmlDocument docFormatMap = new XmlDocument();
                // The format map is read from FormatFiles under the process's current directory,
                // so that directory must be the application folder. The map lists the labelled
                // cells that GetStaticValue reads, and is also used for the layout check.
                docFormatMap.Load(System.IO.Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportSaleTarget.xml");
                XmlSerializer serializer = new XmlSerializer(typeof(ExcelValidateModel));
                ExcelValidateModel modelValidate = (ExcelValidateModel)serializer.Deserialize(new StringReader(docFormatMap.InnerXml.ToString()));

                base.IsBusy = Visibility.Visible;
                // A fresh error list for each import; the sheet readers append to it, and the job
                // checks it before calling the server.
                this.mainErrorDTOs = new List<ErrorImportDTO>();
                object missing = Missing.Value;

                #region XLSX Convert
                Workbook wbTemp = new Workbook();
                string newFileName = string.Empty;
                string oldFileName = openFileDlg.FileName;
                //get extendsion of file import
                string fileNameExtensions = openFileDlg.SafeFileName.Substring(openFileDlg.SafeFileName.IndexOf(".") + 1);
                //Is Xlsx file
                bool isXlsxFile = fileNameExtensions.Equals("xlsx") ? true : false;
                // The extension is everything after the first dot of the file name, compared
                // case-sensitively. "a.xlsx" is converted, while "a.b.xlsx" yields "b.xlsx" and,
                // like "A.XLSX", goes the .xls route and is read directly.
                if (isXlsxFile)
                {
                    //Convert Xlsx to xls
                    wbTemp = ConvertXlsxToXls(openFileDlg.FileName, openFileDlg);
                    // For .xlsx files, ConvertXlsxToXls saves a .xls next to the original, and
                    // newFileName is taken from the returned workbook. The job deletes that
                    // temporary file after loading it.
                    newFileName = wbTemp.FileName;
                }
                else
                {
                    newFileName = openFileDlg.FileName;
                }
                #endregion XLSX Convert

                #region Unprotect File
                //Unlocking the files
                var excelApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // Excel is driven through COM to open the chosen file, remove workbook protection
                // without a password and save it in place, before any parsing starts on the
                // background job.
                Microsoft.Office.Interop.Excel.Workbook workBook = excelApplication.Workbooks.Open(openFileDlg.FileName, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                //Unlock sheet protection in the file
                workBook.Unprotect(Type.Missing);
                workBook.CheckCompatibility = false; //For file converted from xlsx to xls
                workBook.Save();
                Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)workBook.Worksheets.get_Item(1);
                workBook.Close(true, missing, missing);
                excelApplication.Quit();
                #endregion Unprotect File

                // The rest runs on a background job. The error dialogs inside it are sent to the
                // UI thread through UIDispatcher.BeginInvoke.
                caldavioDispatcher = new CALDAVIODispatcher(true);
                caldavioDispatcher.AddJob(() =>
                {
                    try
                    {
                        // Only the first worksheet of the file is read.
                        IWorksheet wsSalesTarget = Factory.GetWorkbook(newFileName).Worksheets[0];

                        //Delete temp file created for converting
                        if (isXlsxFile && File.Exists(newFileName))
                        {
                            File.Delete(newFileName);
                        }

                        // The layout check against the format map comes first; a mismatch shows a
                        // single format error and nothing is parsed.
                        if (ValidateUtils.ValidateFormatExcelFile(wsSalesTarget, modelValidate))
                        {
                            SaleTargetImportModel stImportModel = GetSalesTargetInfoFromWorksheet(wsSalesTarget, modelValidate.ListFormat);

                            // Cell errors found while parsing stop the import before any server
                            // call. They are shown in a dialog on the UI thread, and the job ends
                            // without reloading.
                            if (this.mainErrorDTOs != null && this.mainErrorDTOs.Count() > 0)
                            {
                                Action action = () =>
                                {
                                    ((dynamic)base.MainView).WindowManager.ShowDialog(new ErrorImportDlgModel(mainErrorDTOs, (DataTable)null));
                                };

                                //Show message which are information of importing
                                this.UIDispatcher.BeginInvoke(action);
                                base.IsBusy = Visibility.Collapsed;
                                return;
                            }

                            //Create dataFile to transfer file
                            string serStaffImport = XMLUtil.SerializeToXml(stImportModel);
                            // The parsed model travels as UTF-8 XML bytes in one dataFile, and the
                            // file the user picked travels in another. oldFileName is that
                            // original path, not the converted .xls.
                            byte[] ByteArrayStaffImport = Encoding.UTF8.GetBytes(serStaffImport);
                            dataFile dfStaffImport = new dataFile()
                            {
                                file = ByteArrayStaffImport
                            };

                            //Copy file
                            byte[] fileByteArray = System.IO.File.ReadAllBytes(oldFileName);
                            dataFile dfExcel = new dataFile()
                            {
                                file = fileByteArray
                            };

                            //Get job 
                            long intJobId = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();

                            //Get user service
                            IUserService userService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>();

                            //Call service
                            errorImportVO[] errorList = userService.importSaleTarget(new importSaleTarget()
                            {
                                arg0 = dfStaffImport,
                                arg1 = dfExcel,
                                arg2 = intJobId
                            });
                            // Server-side validation errors come back as an array. If any exist,
                            // they are shown in a dialog with IsNoLine set, and the list is not
                            // reloaded.
                            if (errorList != null && errorList.Count() > 0)
                            {
                                Action action = () =>
                                {
                                    ErrorImportDlgModel errorTmodel = new ErrorImportDlgModel(errorList);
                                    errorTmodel.IsNoLine = true;
                                    ((dynamic)base.MainView).WindowManager.ShowDialog(errorTmodel);
                                };

                                //Show message which are information of importing
                                this.UIDispatcher.BeginInvoke(action);
                                base.IsBusy = Visibility.Collapsed;
                                return;
                            }

                            // A null or empty error array counts as success: a message is shown,
                            // then page one and the count are reloaded.
                            base.IsBusy = Visibility.Collapsed;
                            DialogHelper.DialogHelper.ShowInformationMessage(LanguageResource.MSG_IMP_005);

                            //Reload
                            GetAllItem();

                        }
                        else
                        {
                            base.IsBusy = Visibility.Collapsed;
                            DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error in the job hides the busy state, goes through the "General"
                        // policy and removes the temporary .xls if it still exists. A message is
                        // then chosen by the error's type.
                        base.IsBusy = Visibility.Collapsed;
                        ExceptionPolicy.HandleException(ex, "General");
                        if (isXlsxFile && File.Exists(newFileName))
                        {
                            File.Delete(newFileName);
                        }

                        // These are exact type checks, so subclasses such as FileNotFoundException
                        // or ArgumentNullException fall through to the generic message. Server
                        // business faults are shown through their translated error code.
                        if (ex.GetType() == typeof(IOException))
                        {
                            DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_010);
                        }
                        else if (ex is FaultException<BriviRen.WSProxy.WcfPromotionService.BusinessException>)
                        {
                            DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode((ex as FaultException<BriviRen.WSProxy.WcfPromotionService.BusinessException>).Detail.errorCode)));
                        }
                        else if (ex.GetType() == typeof(ArgumentException))
                        {
                            DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                        }
                        else
                        {
                            DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                        }
                    }
                }
                );

            }
        }
        #region Private method
        /// <summary>
        /// Tries to open the file for read-write with no sharing; any IOException, such as another
        /// process holding the file, counts as in use. The stream is closed at once. An
        /// UnauthorizedAccessException is not an IOException and propagates to the caller.
        /// </summary>
        private bool IsFileinUse(System.IO.FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return false;
        }

        private Workbook ConvertXlsxToXls(string fileName, OpenFileDialog openFileDlg)
        {
            try
            {
                LogUtil.WriteLog("BEGIN Convert XLSX", LogCategory.Import, TraceEventType.Information);
                // Loads the file with Aspose.Cells and saves it next to the original, replacing
                // ".xlsx" in the path with ".xls", so targets.xlsx becomes targets.xls. The
                // replacement applies to every ".xlsx" in the path, and SaveFormat.Auto picks the
                // format from the new extension.
                Workbook wbTemp = new Workbook(fileName);

                string fn = openFileDlg.FileName.Replace(".xlsx", "");
                wbTemp.Settings.CheckCompatibility = false;
                wbTemp.Save(fn + ".xls", Aspose.Cells.SaveFormat.Auto); //PCAM-856
                LogUtil.WriteLog("End Convert XLSX", LogCategory.Import, TraceEventType.Information);
                return wbTemp;
            }
            catch (Exception e)
            {
                // On failure the error is logged, the busy state is hidden and the exception is
                // rethrown to ImportSalesTarget, which has no catch of its own around the
                // conversion.
                logWriter.Write(String.Format("Exception when Convert XLSX,exception{0}", e.ToString()), "General", (int)TraceEventType.Critical);
                {
                    base.IsBusy = Visibility.Collapsed;
                    throw e;
                }
            }
        }

        /// <summary>
        /// Copies a whole file into memory through a FileStream opened with the given access and
        /// sharing mode; sharing defaults to ReadWrite so that a file held open elsewhere can still
        /// be opened. Errors are logged, the busy state is hidden and the exception is rethrown
        /// with its original stack.
        /// </summary>
        private byte[] ReadAllBytes2(String filePath, FileAccess fileAccess = FileAccess.Write, FileShare shareMode = FileShare.ReadWrite)
        {
            try
            {
                LogUtil.WriteLog("BEGIN ReadAllBytes2 ", LogCategory.Import, TraceEventType.Information);
                using (var input = new FileStream(filePath, FileMode.Open, fileAccess, shareMode))
                {
                    using (var reader = new MemoryStream())
                    {
                        input.CopyTo(reader);
                        LogUtil.WriteLog("End ReadAllBytes2", LogCategory.Import, TraceEventType.Information);
                        return reader.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                logWriter.Write(String.Format("Exception when ReadAllBytes2 XLSX,exception{0}", e.ToString()), "General", (int)TraceEventType.Critical);
                {
                    base.IsBusy = Visibility.Collapsed;
                    throw;
                }
            }
        }

        #region Reading the sales target sheet
        /// <summary>
        /// Get information for sales target
        /// </summary>
        /// <param name="wsSalesTarget"></param>
        /// <returns></returns>
        private SaleTargetImportModel GetSalesTargetInfoFromWorksheet(IWorksheet wsSalesTarget, List<FormatFieldModel> formatFields)
        {
            // Fills the header values from the format map, decides whether per-service columns
            // exist, and reads the detail rows. The detail list is attached only when no errors
            // were recorded anywhere.
            SaleTargetImportModel stImportModel = new SaleTargetImportModel();
            GetStaticValue(wsSalesTarget, stImportModel, formatFields);

            #region check file contain service target info
            bool haveServiceDetail = false;
            // Service columns are those strictly between the "new customer target" and "growth"
            // labels. The flag is set when growth's column minus one exceeds the column after new
            // customer target: with those labels in columns 10 and 14, 13 > 11 gives true, and
            // growth in 12 gives 11 > 11, false. Both labels must be on the sheet, since .Column
            // is read straight from the Find result.
            int newCustomerColumn = wsSalesTarget.Cells.Find("new customer target", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Column + 1;
            if (wsSalesTarget.Cells.Find("growth", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Column - 1 > newCustomerColumn)
            {
                haveServiceDetail = true;
            }
            #endregion

            List<SaleTargetDetailImportModel> saleTargetDetailList = new List<SaleTargetDetailImportModel>();
            saleTargetDetailList = GetSalesTargetDetailFromWorksheet(wsSalesTarget, haveServiceDetail);

            #region process sales target detail list
            // The first detail row is kept apart as cmTargetDetail and left out of the sums. Rows
            // with transaction targets 100, 40 and 60 give cmTargetDetail from the first row and
            // transactionTarget = 100. When errors exist, the model keeps only its header values.
            if (saleTargetDetailList != null && saleTargetDetailList.Count() > 0 && mainErrorDTOs.Count == 0)
            {
                //Sum
                stImportModel.cmTargetDetail = saleTargetDetailList.First();
                saleTargetDetailList.RemoveAt(0);

                stImportModel.saleTargetDetailList = saleTargetDetailList;
                stImportModel.transactionTarget = saleTargetDetailList.Select(x => x.transactionBaTarget).Sum();
                stImportModel.newCustomerTarget = saleTargetDetailList.Select(x => x.newCustomerBaTarget).Sum();
            }
            #endregion
            return stImportModel;
        }

        /// <summary>
        /// get static value info
        /// </summary>
        /// <param name="wsSalesTarget"></param>
        /// <param name="stImportModel"></param>
        /// <param name="formatFields"></param>
        private void GetStaticValue(IWorksheet wsSalesTarget, SaleTargetImportModel stImportModel, List<FormatFieldModel> formatFields)
        {
            // For each map entry, the label is found and the value cell is taken at NextRow and
            // NextColumn from it. The cell is validated by ValueType (0 required, 1 number, 2 date
            // in ValueFormat; any other type skips validation). On success the value is stored by
            // matching the label, and labels without a case are validated only.
            foreach (var item in formatFields)
            {
                //Find at range
                IRange searchRange = wsSalesTarget.Cells.Find(item.Value, null,
                  FindLookIn.Values, item.SearchMode, SearchOrder.ByRows, SearchDirection.Next, false);
                // The label must exist on the sheet, because the Find result is used without a
                // check.
                int column = searchRange.Column + item.NextColumn;
                int row = searchRange.Row + item.NextRow;

                IRange singleRange = wsSalesTarget.Cells[row, column];
                ErrorImportDTO errorItem = null;
                switch (item.ValueType)
                {
                    case 0:
                        errorItem = ImportUtils.ValidateRequireOfSingleRange(singleRange, item.Value);
                        break;

                    case 1:
                        errorItem = ImportUtils.ValidateNumberValueOfSingleRange(singleRange, item.Value);
                        break;

                    case 2:
                        errorItem = ImportUtils.ValidateDateTimeOfSingleRange(singleRange, item.Value, item.ValueFormat);
                        break;
                }

                if (errorItem == null)
                {
                    switch (item.Value)
                    {
                        case "tháng":
                            // The month cell is read as text of the form month/year, possibly with
                            // a leading apostrophe. The apostrophe is stripped and the parts
                            // before and after the first slash become month and year. Text without
                            // a slash makes the year index throw, which the import job reports
                            // with the generic message.
                            StringBuilder strValue = new StringBuilder(singleRange.Value.ToString());
                            strValue.Replace("'", string.Empty);
                            string[] monthYear = strValue.ToString().Split('/');
                            stImportModel.month = Convert.ToInt16(monthYear[0]);
                            stImportModel.year = Convert.ToInt16(monthYear[1]);
                            break;

                        case "cửa hàng":
                            stImportModel.counterCode = singleRange.Value.ToString();
                            break;

                        case "no vat":
                            // Numeric labels go through Convert.ToDecimal; they have already
                            // passed the check chosen by their ValueType in the map.
                            stImportModel.saleOutTarget = Convert.ToDecimal(singleRange.Value);
                            break;

                        case "chỉ tiêu apt":
                            stImportModel.apt = Convert.ToDecimal(singleRange.Value);
                            break;

                        case "chỉ tiêu upt":
                            stImportModel.upt = Convert.ToDecimal(singleRange.Value);
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    //Add error to error list
                    mainErrorDTOs.Add(errorItem);
                }
            }
        }

        /// <summary>
        /// Builds one model per non-empty row between the "ba code" header and the "hoa hồng" row.
        /// Staff code, target value and unit target are validated on every such row, while the
        /// service unit, service amount, transaction and new-customer cells are checked only when
        /// they are not empty.
        /// </summary>
        private List<SaleTargetDetailImportModel> GetSalesTargetDetailFromWorksheet(IWorksheet wsSalesTarget, bool haveServiceDetail)
        {
            List<SaleTargetDetailImportModel> saleTargetDetailList = new List<SaleTargetDetailImportModel>();
            // Row indexes here are zero-based; the first detail row is the one after the header,
            // and the end row itself is excluded by the loop.
            int startIndex = wsSalesTarget.Cells.Find("ba code", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Row + 1;
            int endIndex = wsSalesTarget.Cells.Find("hoa hồng", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Row;

            ErrorImportDTO errorItem = null;
            IRange rangeItem = null;
            int headerColumnIndex;

            //Get SkU
            string skuMax = ImportUtils.GetExcelColumnName(wsSalesTarget.Cells.Find("growth", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Column + 1);

            for (int i = startIndex; i < endIndex; i++)
            {
                //check and determine contains data
                string testCountFullExpression = string.Format("COUNTA({0}:{1})", string.Format("A{0}", (i + 1)), string.Format("{0}{1}", skuMax, i + 1));
                double dTestCountExpress = (double)wsSalesTarget.EvaluateValue(testCountFullExpression);
                if (dTestCountExpress > 0)
                {
                    SaleTargetDetailImportModel stdiTemp = new SaleTargetDetailImportModel();

                    //Get staff code
                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "ba code", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    errorItem = ImportUtils.ValidateRequireOfSingleRange(rangeItem, "ba code");
                    if (errorItem == null)
                    {
                        stdiTemp.staffCode = rangeItem.Value.ToString();
                    }
                    else
                    {
                        mainErrorDTOs.Add(errorItem);
                    }

                    //Sales target (With VAT)*******
                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "with vat", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "with vat");
                    if (errorItem == null)
                    {
                        stdiTemp.targetValue = Convert.ToDecimal(rangeItem.Value);
                    }
                    else
                    {
                        mainErrorDTOs.Add(errorItem);
                    }

                    //Unit target
                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "unit target", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "unit target");
                    if (errorItem == null)
                    {
                        stdiTemp.targetUnit = Convert.ToDecimal(rangeItem.Value);
                    }
                    else
                    {
                        mainErrorDTOs.Add(errorItem);
                    }

                    //Service unit target******
                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "service target unit", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    // Optional cell: an empty value leaves the model's default in place and
                    // records no error.
                    if (rangeItem.Value != null)
                    {
                        errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "service target unit");
                        if (errorItem == null)
                        {
                            stdiTemp.serviceTargetUnit = Convert.ToDecimal(rangeItem.Value);
                        }
                        else
                        {
                            mainErrorDTOs.Add(errorItem);
                        }
                    }

                    //Service with vat********
                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "service target amount", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    if (rangeItem.Value != null)
                    {
                        errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "service target amount");
                        if (errorItem == null)
                        {
                            stdiTemp.serviceTargetValue = Convert.ToDecimal(rangeItem.Value);
                        }
                        else
                        {
                            mainErrorDTOs.Add(errorItem);
                        }
                    }

                    headerColumnIndex = ImportUtils.FindInWorksheet(wsSalesTarget, "transaction target", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    if (rangeItem.Value != null)
                    {
                        errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "transaction target");
                        if (errorItem == null)
                        {
                            stdiTemp.transactionBaTarget = Convert.ToDecimal(rangeItem.Value);
                        }
                        else
                        {
                            mainErrorDTOs.Add(errorItem);
                        }
                    }

                    //New customer target
                    headerColumnIndex = BriviRen.Common.Utils.ImportUtils.FindInWorksheet(wsSalesTarget, "new customer target", LookAt.Part, false).Column;
                    rangeItem = wsSalesTarget.Cells[i, headerColumnIndex];
                    if (rangeItem.Value != null)
                    {
                        errorItem = ImportUtils.ValidateNumberValueOfSingleRange(rangeItem, "new customer target");
                        if (errorItem == null)
                        {
                            stdiTemp.newCustomerBaTarget = Convert.ToDecimal(rangeItem.Value);
                        }
                        else
                        {
                            mainErrorDTOs.Add(errorItem);
                        }
                    }

                    //Get service target list
                    if (haveServiceDetail)
                    {
                        // Per-service targets are read only when columns were found between the
                        // two labels.
                        stdiTemp.serviceTargetList = GetServiceTargetFromWorkSheet(i, wsSalesTarget);
                    }
                    // The row is added even if some of its cells failed; the caller drops the
                    // whole detail list whenever mainErrorDTOs is not empty.
                    saleTargetDetailList.Add(stdiTemp);
                }
            }
            return saleTargetDetailList;
        }

        private List<ServiceTargetImportModel> GetServiceTargetFromWorkSheet(int index, IWorksheet wsSalesTarget)
        {
            // Reads one service target per column, from firstIndex up to but excluding endIndex,
            // for the given row. With new customer target in column 10 and growth in 14,
            // firstIndex is 11 and endIndex is 13, so columns 11 and 12 are read.
            int firstIndex = wsSalesTarget.Cells.Find("new customer target", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Column + 1;
            int endIndex = wsSalesTarget.Cells.Find("growth", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Column - 1;

            // The SKU for each column is taken from the row that holds the growth label.
            int rowSkuIndex = wsSalesTarget.Cells.Find("growth", null, FindLookIn.Values, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false).Row;

            List<ServiceTargetImportModel> serviceTargetList = new List<ServiceTargetImportModel>();
            for (int i = firstIndex; i < endIndex; i++)
            {
                ServiceTargetImportModel serviceTargetImport = new ServiceTargetImportModel();
                serviceTargetImport.sku = ImportValidateHelper.GetSingleRangeValue(wsSalesTarget.Cells[rowSkuIndex, i]);

                ErrorImportDTO errorDtoItem = null;

                //number validation
                errorDtoItem = ImportUtils.ValidateNumberValueOfSingleRange(wsSalesTarget.Cells[index, i], serviceTargetImport.sku);
                // A cell that fails the number check is still added, with its SKU and a default
                // target value; the recorded error stops the import later.
                if (errorDtoItem != null)
                {
                    this.mainErrorDTOs.Add(errorDtoItem);
                }
                else
                {
                    serviceTargetImport.targetValue = Convert.ToDecimal(wsSalesTarget.Cells[index, i].Value);
                }

                serviceTargetList.Add(serviceTargetImport);
            }
            return serviceTargetList;
        }
        #endregion
        #endregion
    }
}
