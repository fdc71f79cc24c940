/*
 * Backs a customer list tab. It pages through customers on the server, filters them by many bound
 * criteria, and imports, exports and prints customer data. Search turns the filter properties into
 * a new customerSCO, and that one criteria object is then shared by LoadingData for paging,
 * GetPages for counting, and the Excel and sticker exports. Page loads and searches are queued on
 * searchDispatcher, lookup lists load on thirdDispatcher, and Excel reading runs on
 * importExportDispatcher, with most dialogs posted back through UIDispatcher. ListOrigin must be
 * filled before rows arrive, because each row's origin codes are translated through it. A customer
 * import hands a server job id to Dispatcher_Tick, which polls it until the server reports success
 * or failure.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using Caliburn.Micro;
using DevExpress.Data.Filtering;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using MivoLix;
using MivoLix.Models.Customer;
using MivoLix.Models.Sales;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS;
using BriviRen.Cache;
using BriviRen.Common.Model;
using BriviRen.Common.Promotion;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.Report.Template.A4Sticker;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer.MasterData;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using SpreadsheetGear;
using Action = System.Action;
using SecurityException = MivoLix.CustomException.SecurityException;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;
using searchNumberVO = BriviRen.WSProxy.WcfCustomerService.searchNumberVO;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using categoryVO = BriviRen.WSProxy.WcfMasterDataService.categoryVO;
using membershipLevelVO = BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO;
using jobVO = BriviRen.WSProxy.WcfMasterDataService.jobVO;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using dataFile = BriviRen.WSProxy.WcfCustomerService.dataFile;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Implements IDataErrorInfo so the date range fields can show errors while Search validates,
    /// and IHandle&lt;object&gt; so it receives every message published through the event
    /// aggregator it subscribes to in the constructor.
    /// </summary>
    public sealed class CustomersListViewModel : MDITabViewBase<ISSMCustomerService>, IDataErrorInfo, IHandle<object>
    {
        private CALDAVIODispatcher firstDispatcher;
        private CALDAVIODispatcher secondDispatcher;
        private CALDAVIODispatcher thirdDispatcher;
        /// <summary>
        /// LoadData and SearchCustomer both queue their work on searchDispatcher, so page loads and
        /// new searches share one queue.
        /// </summary>
        private CALDAVIODispatcher searchDispatcher;

        /// <summary>
        /// Receives the workbook reading jobs of ImportCustomer and GenerateLoyaltyCardID. Those
        /// jobs post most of their message dialogs back through UIDispatcher instead of showing
        /// them directly.
        /// </summary>
        private CALDAVIODispatcher importExportDispatcher;

        /// <summary>
        /// The application's Language resource, read once at construction. LanguageDOM uses it for
        /// the tab title and most localized messages in this class.
        /// </summary>
        private XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
        /// <summary>
        /// Format description for the loyalty card sheet. It is loaded from
        /// FormatFiles/FormatGenerateLoyaltyCardID.xml on first use and kept for later runs, and it
        /// supplies startRow and the columns list that is checked against the sheet.
        /// </summary>
        private XmlDocument formatImport4GenerateLoyaltyCard;

        /// <summary>
        /// Format description for the customer import. It is loaded from
        /// FormatFiles/FormatImportCustomer.xml on first use and then reused, and its startRow,
        /// columns, rootName, ListName and ItemName nodes drive reading, validation and the XML
        /// sent to the server.
        /// </summary>
        private XmlDocument formatImport4Customer;

        /// <summary>
        /// One flag per row of the raw sheet table, true where FormatDataTable dropped an empty
        /// row. Each import kind keeps its own array, so GetLineRow can turn a kept-row index back
        /// into a sheet line for that import.
        /// </summary>
        private bool[] removeLines4GenerateLoyaltyCard;
        private bool[] removeLines4Customer;

        #region private fields

        /// <summary>
        /// Current page, 1-based. It is copied into customerSearch.currentPage only when
        /// LoadingData runs, so changing it alone does not reload anything.
        /// </summary>
        private int pageSelected = 1;
        /// <summary>
        /// Page count from the last GetPages, or 0 after a search or page load that found nothing.
        /// CanGoNext, CanGoLast, GoLast and getStickerData all read it.
        /// </summary>
        private int MAX_PAGE;
        /// <summary>
        /// Record count for the current criteria as returned by countCustomers. GetPages derives
        /// MAX_PAGE from it and copies it into TotalCustomer.
        /// </summary>
        private long MAX_RECORDS;
        private bool canViewListCustomer;

        private List<ErrorImportDTO> errorImportFileList;

        private int MAX_RESULT_EX = 1000;
        private string ADVANCE_SEARCH_TEXT = "";
        private SelectableObjectListT<categoryVO> _listOrigin;

        private CustomerConstant constant = new CustomerConstant();

        /// <summary>
        /// Set to true by the IDataErrorInfo indexer when customerinfo reports an error while
        /// validate is on. Search reads it right after Revalidate to decide whether to query.
        /// </summary>
        private bool hasError;
        private bool validate;
        /// <summary>
        /// True from the moment an import is accepted until polling ends or a failure path clears
        /// it. ImportCustomer returns at once while it is set.
        /// </summary>
        private bool isImporting;
        /// <summary>
        /// Polls the import job every 5 seconds. ImportCustomer creates a new timer for each
        /// import, and every stop path also unhooks Dispatcher_Tick.
        /// </summary>
        private DispatcherTimer _timer;
        private jobVO _job;
        /// <summary>
        /// Server job id for the running import. It is -1 until ExecuteImportCustomer calls addJob,
        /// and Dispatcher_Tick passes whatever value it holds to GetJob.
        /// </summary>
        private long jobId = -1;
        /// <summary>
        /// Thread started by ExportToExcel, ExportSticker and ExportStickerFromFile. CanClose
        /// aborts it when the user confirms closing while an export is running.
        /// </summary>
        private Thread newExportThread;
        /// <summary>
        /// Set to true by exportCustomerData when it starts writing, and cleared on its success and
        /// failure paths and by the other export error paths. CanClose asks for confirmation while
        /// it is set.
        /// </summary>
        private bool exporting;

        /// <summary>
        /// Localized text read from the MultiValue tag in the constructor.
        /// </summary>
        public string MultiValue;

        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set
            {
                errorImportFileList = value;
                NotifyOfPropertyChange(() => ErrorImportFileList);
            }
        }

        public SelectableObjectListT<categoryVO> ListOrigin
        {
            get { return _listOrigin; }
            set
            {
                _listOrigin = value;
                NotifyOfPropertyChange(() => ListOrigin);
            }
        }

        private DataTable _itemListTable = null;
        private string sheetName = string.Empty;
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
        /// Outcome flag shared by the import steps. FormatDataTable, validateImportData and the
        /// import methods each overwrite it, so it reflects only the latest step that wrote it.
        /// </summary>
        private bool success = true;
        private BindableCollection<customerVO> customerList;
        /// <summary>
        /// Rows of the page on screen. LoadingData and Search clear it before querying, and
        /// DeleteCustomers compares its count with the number of deleted IDs.
        /// </summary>
        public BindableCollection<customerVO> CustomerList
        {
            get
            {
                return customerList;
            }
            set
            {
                customerList = value;
                NotifyOfPropertyChange("CustomerList");
            }
        }

        private ICommand _pagingCmd;
        /// <summary>
        /// Bound command that runs PagingProcess; the constructor assigns it.
        /// </summary>
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }

        private BindableCollection<int> pageCustomersList;
        public BindableCollection<int> PageCustomersList
        {
            get
            {
                return pageCustomersList;
            }
            set
            {
                pageCustomersList = value;
                NotifyOfPropertyChange(() => PageCustomersList);
            }
        }
        /// <summary>
        /// The four navigation flags are raised here because they are computed from this value.
        /// Changes to MAX_PAGE are raised separately in GetPages.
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
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        private customerVO selectedCustomer = null;

        /// <summary>
        /// Raises no change notification. LoadingData sets it to the first row of a loaded page,
        /// and OnSelectedCustomer and OnMergeCustomer read it.
        /// </summary>
        public customerVO SelectedCustomer
        {
            get
            {
                return selectedCustomer;
            }
            set
            {
                selectedCustomer = value;
            }
        }

        #endregion

        #region properties

        private BindableCollection<string> customerTypeList;

        /// <summary>
        /// Criteria of the latest search. The constructor creates defaults and Search replaces the
        /// whole object. LoadingData, GetPages, the Excel export and the sticker export all reuse
        /// this same instance, so a change made by one is seen by the others.
        /// </summary>
        customerSCO customerSearch;
        /// <summary>
        /// The grid selection handed in by OnSelectedItems. DeleteCustomers reads the customerVO
        /// items from it.
        /// </summary>
        IList selectionCustomerList;

        /// <summary>
        /// Both backward buttons share one rule: only page 1 disables them.
        /// </summary>
        public bool CanGoFirst => PageSelected > 1;
        public bool CanGoPrevious => PageSelected > 1;



        public BindableCollection<string> CustomerTypeList
        {
            get
            {
                return customerTypeList;
            }
            set
            {
                customerTypeList = value;
                NotifyOfPropertyChange(() => CustomerTypeList);
            }
        }
        /// <summary>
        /// Forward buttons are enabled while the page is below MAX_PAGE. With MAX_PAGE at 0 both
        /// stay false on every page.
        /// </summary>
        public bool CanGoNext => PageSelected < MAX_PAGE;
        public bool CanGoLast => PageSelected < MAX_PAGE;
        /// <summary>
        /// IDs collected by the last DeleteCustomers call; each call rebuilds the list.
        /// </summary>
        public List<long> IdsList { get => _idsList; set => _idsList = value; }

        #region Permission
        private List<long> _idsList;
        private bool _editFlag;
        private bool _deleteFlag;
        private bool _mergeFlag;
        /// <summary>
        /// Permission results set by Authorize. They stay false when no security service is
        /// present, and the EditFlag, DeleteFlag and MergeFlag setters consult them.
        /// </summary>
        public bool CanExport { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanMerge { get; set; }


        /// <summary>
        /// The value is stored only when CanEdit is true. A notification is raised either way, so
        /// the view rebinds to the unchanged value.
        /// </summary>
        public bool EditFlag
        {
            get
            {
                return _editFlag;
            }
            set
            {
                if (CanEdit)
                {
                    _editFlag = value;
                }
                NotifyOfPropertyChange(() => EditFlag);
            }
        }
        /// <summary>
        /// Guarded by CanDelete in the same way EditFlag is guarded by CanEdit.
        /// </summary>
        public bool DeleteFlag
        {
            get
            {
                return _deleteFlag;
            }
            set
            {
                if (CanDelete)
                {
                    _deleteFlag = value;
                }
                NotifyOfPropertyChange(() => DeleteFlag);
            }
        }
        /// <summary>
        /// Guarded by CanMerge. OnSelectedItems sets all three flags together.
        /// </summary>
        public bool MergeFlag
        {
            get
            {
                return _mergeFlag;
            }
            set
            {
                if (CanMerge)
                {
                    _mergeFlag = value;
                }
                NotifyOfPropertyChange(() => MergeFlag);
            }
        }
        #endregion


        #region "Search conditions"

        private string customerID;
        private string name;
        private string firstName;
        private string lastName;
        private string phone;
        private string note;

        /// <summary>
        /// Search sends this as an exact match on customerCode when it is not empty.
        /// </summary>
        public string CustomerID
        {
            get
            {
                return customerID;
            }
            set
            {
                customerID = value;
                NotifyOfPropertyChange("CustomerID");
            }

        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyOfPropertyChange("Name");
            }
        }

        /// <summary>
        /// FirstName and LastName are sent as exact matches. Phone and Note are sent as like
        /// matches.
        /// </summary>
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
                NotifyOfPropertyChange("FirstName");
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
                NotifyOfPropertyChange("LastName");
            }
        }

        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = value;
                NotifyOfPropertyChange("Phone");
            }
        }

        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
                NotifyOfPropertyChange("Note");
            }
        }

        private int _NumberPages;

        public int TotalPages
        {
            get => _NumberPages;
            set
            {
                _NumberPages = value;
                NotifyOfPropertyChange(() => TotalPages);
            }
        }

        private ICommand searchICustomerCmd;
        public ICommand SearchCustomerCmd
        {
            get
            {
                return searchICustomerCmd;
            }
            set
            {
                searchICustomerCmd = value;
            }
        }
        /// <summary>
        /// Set to true when a search starts or GetPages finds at least one page, and to false when
        /// no customers are found.
        /// </summary>
        public bool HavePage
        {
            get
            {
                return havePage;
            }
            set
            {
                havePage = value;
                NotifyOfPropertyChange("HavePage");
            }
        }

        private string percentExport;
        private bool havePage;

        public string PercentExport
        {
            get
            {
                return percentExport;
            }
            set
            {
                percentExport = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }



       #endregion

        private BindableCollection<string> conditionList;



        /// <summary>
        /// The constructor fills it with the three operators Search understands for the point
        /// criterion.
        /// </summary>
        public BindableCollection<string> ConditionList
        {
            get
            {
                return conditionList;
            }
            set
            {
                conditionList = value;
                NotifyOfPropertyChange("ConditionList");
            }
        }

        private bool isCanTo = false;
        public bool IsCanTo
        {
            get { return isCanTo; }
            set
            {
                isCanTo = value;
                NotifyOfPropertyChange("IsCanTo");
            }
        }
        /// <summary>
        /// Event aggregator taken from IoC. The constructor subscribes this instance, and
        /// OnDeactivate unsubscribes it when the tab closes.
        /// </summary>
        public IEventAggregator arrgegator { get; set; }
        #endregion
        #region "Member"

        private BindableCollection<membershipVO> membershipList;
        private membershipVO selectedMembership;
        private BindableCollection<membershipLevelVO> membershipLevelList;
        private membershipLevelVO selectedMembershipLevel;
        private int point;
        private int selectedIndex;
        /// <summary>
        /// Holds the six date bounds and supplies the errors for IDataErrorInfo. The date
        /// properties read and write it directly, so it has to exist before the view binds; the
        /// constructor creates it before InitialData.
        /// </summary>
        private CustomerInfo customerinfo = null;
        private string selectedCondition;
        private bool canInputPoint;

        public BindableCollection<membershipVO> MembershipList
        {
            get
            {
                return membershipList;
            }
            set
            {
                membershipList = value;
                NotifyOfPropertyChange("MembershipList");
            }
        }
        public membershipVO SelectedMembership
        {
            get
            {
                return selectedMembership;
            }
            set
            {
                selectedMembership = value;
                NotifyOfPropertyChange("SelectedMembership");
            }
        }

        public BindableCollection<membershipLevelVO> MembershipLevelList
        {
            get
            {
                return membershipLevelList;
            }
            set
            {
                membershipLevelList = value;
                NotifyOfPropertyChange("MembershipLevelList");
            }
        }
        public membershipLevelVO SelectedMembershipLevel
        {
            get
            {
                return selectedMembershipLevel;
            }
            set
            {
                selectedMembershipLevel = value;
                NotifyOfPropertyChange("SelectedMembershipLevel");
            }
        }

        /// <summary>
        /// Value for the current-points criterion. Search sends it only when a condition is chosen,
        /// and OnSelectedConditionChanged resets it to 0 when the condition is blanked.
        /// </summary>
        public int Point
        {
            get
            {
                return point;
            }
            set
            {
                point = value;
                NotifyOfPropertyChange("Point");
            }
        }
        /// <summary>
        /// LoadingData sets this to 0 whenever a page with rows arrives.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                NotifyOfPropertyChange("SelectedIndex");
            }
        }

        /// <summary>
        /// Each date bound is stored in customerinfo, so its validation can compare a From value
        /// with the matching To value.
        /// </summary>
        public DateTime? CreationDateFrom
        {
            get
            {
                return customerinfo.CreationDateFrom;
            }
            set
            {
                customerinfo.CreationDateFrom = value;
                NotifyOfPropertyChange("CreationDateFrom");
            }
        }

        public DateTime? CreationDateTo
        {
            get
            {
                return customerinfo.CreationDateTo;
            }
            set
            {
                customerinfo.CreationDateTo = value;
                NotifyOfPropertyChange("CreationDateTo");
            }
        }

        public DateTime? LastTransactionDateFrom
        {
            get
            {
                return customerinfo.LastTransactionDateFrom;
            }
            set
            {
                customerinfo.LastTransactionDateFrom = value;
                NotifyOfPropertyChange("LastTransactionDateFrom");
            }
        }

        public DateTime? LastTransactionDateTo
        {
            get
            {
                return customerinfo.LastTransactionDateTo;
            }
            set
            {
                customerinfo.LastTransactionDateTo = value;
                NotifyOfPropertyChange("LastTransactionDateTo");
            }
        }

        public DateTime? CalculationDateFrom
        {
            get
            {
                return customerinfo.CalculationDateFrom;
            }
            set
            {
                customerinfo.CalculationDateFrom = value;
                NotifyOfPropertyChange("CalculationDateFrom");
            }
        }

        public DateTime? CalculationDateTo
        {
            get
            {
                return customerinfo.CalculationDateTo;
            }
            set
            {
                customerinfo.CalculationDateTo = value;
                NotifyOfPropertyChange("CalculationDateTo");
            }
        }

        public string SelectedCondition
        {
            get
            {
                return selectedCondition;
            }
            set
            {
                selectedCondition = value;
                NotifyOfPropertyChange("SelectedCondition");
            }
        }

        /// <summary>
        /// Enables the point box. OnSelectedConditionChanged keeps it in step with
        /// SelectedCondition.
        /// </summary>
        public bool CanInputPoint
        {
            get
            {
                return canInputPoint;
            }
            set
            {
                canInputPoint = value;
                NotifyOfPropertyChange("CanInputPoint");
            }
        }

        #endregion
        #region "Address"
        /// <summary>
        /// The address lookups cascade: OnSelectedCountry fills provinces, OnSelectedProvince fills
        /// districts and OnSelectedDistrict fills wards.
        /// </summary>
        private countryVO[] countryList;
        private countryVO selectedCountry;
        private provinceVO[] provinceList;
        private provinceVO selectedProvince;
        private districtVO[] districtList;
        private districtVO selectedDistrict;

        public countryVO[] CountryList
        {
            get
            {
                return countryList;
            }
            set
            {
                countryList = value;
                NotifyOfPropertyChange("CountryList");
            }
        }
        /// <summary>
        /// Search sends country, province and district as exact matches on their names, not their
        /// codes.
        /// </summary>
        public countryVO SelectedCountry
        {
            get
            {
                return selectedCountry;
            }
            set
            {
                selectedCountry = value;
                NotifyOfPropertyChange("SelectedCountry");
            }
        }

        public provinceVO[] ProvinceList
        {
            get
            {
                return provinceList;
            }
            set
            {
                provinceList = value;
                NotifyOfPropertyChange(() => ProvinceList);
            }
        }
        public provinceVO SelectedProvince
        {
            get
            {
                return selectedProvince;
            }
            set
            {
                selectedProvince = value;
                NotifyOfPropertyChange("SelectedProvince");
            }
        }

        public districtVO[] DistrictList
        {
            get
            {
                return districtList;
            }
            set
            {
                districtList = value;
                NotifyOfPropertyChange("DistrictList");
            }
        }
        public districtVO SelectedDistrict
        {
            get
            {
                return selectedDistrict;
            }
            set
            {
                selectedDistrict = value;
                NotifyOfPropertyChange("SelectedDistrict");
            }
        }

        private ObservableCollection<string> sexList;
        private string selectedSex;

        /// <summary>
        /// LoadDefaultData fills this with the localized Men and Women texts.
        /// </summary>
        public ObservableCollection<string> SexList
        {
            get
            {
                return sexList;
            }
            set
            {
                sexList = value;
                NotifyOfPropertyChange("SexList");
            }
        }

        /// <summary>
        /// Search compares this value with constant.Men to choose the sex code it sends.
        /// </summary>
        public string SelectedSex
        {
            get { return selectedSex; }
            set
            {
                selectedSex = value;
                NotifyOfPropertyChange("SelectedSex");
            }
        }
        #endregion

        /// <summary>
        /// Each read builds a new collection from MonthWraper.GetMonthList.
        /// </summary>
        public BindableCollection<BriviRen.Common.Promotion.MonthWraper> MonthList => new BindableCollection<BriviRen.Common.Promotion.MonthWraper>(MonthWraper.GetMonthList());

        /// <summary>
        /// Each multi-select list starts as a zero-length array, which counts as an empty IList.
        /// Search adds a criterion only when Count is above 0, and Clear restores the same empty
        /// value.
        /// </summary>
        private IList _lstBrand = new ArrayList[0];
        private IList _lstCounterBrand = new ArrayList[0];
        private IList _lstMonth = new ArrayList[0];
        private IList _lstFranchise = new ArrayList[0];

        /// <summary>
        /// Search copies these items into a string array, so the selected items must be strings for
        /// CopyTo to succeed. LstCounterBrand and LstFranchise follow the same rule.
        /// </summary>
        public IList LstBrand
        {
            get { return _lstBrand; }
            set
            {
                _lstBrand = value;
                NotifyOfPropertyChange(() => LstBrand);
            }
        }

        public IList LstCounterBrand
        {
            get { return _lstCounterBrand; }
            set
            {
                _lstCounterBrand = value;
                NotifyOfPropertyChange(() => LstCounterBrand);
            }
        }
        /// <summary>
        /// Search copies these items into an int? array for monthOfBirth, so the selected items
        /// must be ints.
        /// </summary>
        public IList LstMonth
        {
            get { return _lstMonth; }
            set
            {
                _lstMonth = value;
                NotifyOfPropertyChange(() => LstMonth);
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
        private categoryVO[] _typeOfSkinList;
        public categoryVO[] TypeOfSkinList
        {
            get
            {
                return _typeOfSkinList;
            }
            set
            {
                _typeOfSkinList = value;
                NotifyOfPropertyChange(() => TypeOfSkinList);
            }
        }

        /// <summary>
        /// Clear sets this to null, and Search skips the skin type criterion when it is null or
        /// empty.
        /// </summary>
        string _selectedTypeSkin;
        public string SelectedTypeSkin
        {
            get { return _selectedTypeSkin; }
            set
            {
                _selectedTypeSkin = value;
                NotifyOfPropertyChange(() => SelectedTypeSkin);
            }
        }


        private categoryVO[] _skinConcernList;
        public categoryVO[] SkinConcernList
        {
            get
            {
                return _skinConcernList;
            }
            set
            {
                _skinConcernList = value;
                NotifyOfPropertyChange(() => SkinConcernList);
            }
        }

        string _skinConcern;
        public string SelectedSkinConcern
        {
            get { return _skinConcern; }
            set
            {
                _skinConcern = value;
                NotifyOfPropertyChange(() => SelectedSkinConcern);
            }
        }

        string _selectedCustomerType;

        public string SelectedCustomerType
        {
            get { return _selectedCustomerType; }
            set
            {
                _selectedCustomerType = value;
                NotifyOfPropertyChange(() => SelectedCustomerType);
            }
        }

        string _selectedAllergies;

        public string SelectedAllergies
        {
            get { return _selectedAllergies; }
            set
            {
                _selectedAllergies = value;
                NotifyOfPropertyChange(() => SelectedAllergies);
            }
        }
        private categoryVO[] _allergyList;
        public categoryVO[] AllergyList
        {
            get
            {
                return _allergyList;
            }
            set
            {
                _allergyList = value;
                NotifyOfPropertyChange(() => AllergyList);
            }
        }


        #region Store

        private inventoryVO[] _storeList;
        public inventoryVO[] StoreList
        {
            get
            {
                return _storeList;
            }
            set
            {
                _storeList = value;
                NotifyOfPropertyChange(() => StoreList);
            }
        }


        /// <summary>
        /// Store codes joined with ';'. Search splits them into the storeCode IN list.
        /// </summary>
        string _selectedStore;
        public string SelectedStore
        {
            get { return _selectedStore; }
            set
            {
                _selectedStore = value;
                NotifyOfPropertyChange(() => SelectedStore);
            }
        }

        #endregion

        #region Referrer

        string _referName = null;

        /// <summary>
        /// Search sends this as a like match on introducerCode.
        /// </summary>
        public string ReferName
        {
            get
            {
                return _referName;
            }
            set
            {
                _referName = value;
                NotifyOfPropertyChange("ReferName");
            }
        }

        #endregion

        #region BA

        string _selectedBA;

        /// <summary>
        /// BA codes joined with ';'. Search splits them into the baCodes IN list.
        /// </summary>
        public string SelectedBA
        {
            get
            {
                return _selectedBA;
            }
            set
            {
                _selectedBA = value;
                NotifyOfPropertyChange(() => SelectedBA);
            }
        }
        #endregion

        #region BA responsible, counter brand, brand and franchise

        /// <summary>
        /// GetBAResponsibleList replaces this collection on every call.
        /// </summary>
        private BindableCollection<staffVO> _BAResponsibleList;
        public BindableCollection<staffVO> BAResponsibleList
        {
            get
            {
                return _BAResponsibleList;
            }
            set
            {
                _BAResponsibleList = value;
                NotifyOfPropertyChange(() => BAResponsibleList);
            }
        }

        private counterBrandVO[] _counterBrandList;
        public counterBrandVO[] CounterBrandList
        {
            get
            {
                return _counterBrandList;
            }
            set
            {
                _counterBrandList = value;
                NotifyOfPropertyChange(() => CounterBrandList);
            }
        }


        private itemClassVO[] _brandsList;
        public itemClassVO[] BrandsList
        {
            get
            {
                return _brandsList;
            }
            set
            {
                _brandsList = value;
                NotifyOfPropertyChange(() => BrandsList);
            }
        }

        private itemClassVO[] _franchiseList;
        public itemClassVO[] FranchiseList
        {
            get
            {
                return _franchiseList;
            }
            set
            {
                _franchiseList = value;
                NotifyOfPropertyChange(() => FranchiseList);
            }
        }
        #endregion

        #region Ward
        private wardVO[] wardList;
        private wardVO selectedWard;
        public wardVO[] WardList
        {
            get
            {
                return wardList;
            }
            set
            {
                wardList = value;
                NotifyOfPropertyChange("WardList");
            }
        }

        public wardVO SelectedWard
        {
            get
            {
                return selectedWard;
            }
            set
            {
                selectedWard = value;
                NotifyOfPropertyChange("SelectedWard");
            }
        }

        string _ward;

        /// <summary>
        /// Free text sent as a like match on ward. Country and province changes clear it; a
        /// district change does not.
        /// </summary>
        public string Ward
        {
            get
            {
                return _ward;
            }
            set
            {
                _ward = value;
                NotifyOfPropertyChange(() => Ward);
            }
        }

        #endregion

        #region Channel
        private BindableCollection<MasterItemDTO> channelList;

        /// <summary>
        /// Stays null when the master data holds no channels.
        /// </summary>
        public BindableCollection<MasterItemDTO> ChannelList
        {
            get
            {
                return channelList;
            }
            set
            {
                channelList = value;
                NotifyOfPropertyChange(() => ChannelList);
            }
        }
        #endregion

        IList _lstChannel = new ArrayList[0];
        /// <summary>
        /// Channels chosen by the user. They drive CounterFilter, and when exactly one is chosen
        /// they also give the channel criterion.
        /// </summary>
        public IList LstChannel
        {
            get { return _lstChannel; }
            set
            {
                _lstChannel = value;
                NotifyOfPropertyChange(() => LstChannel);
            }
        }

        #region Consent
        typeVO[] _consentAtList;
        public typeVO[] ConsentAtList
        {
            get
            {
                return _consentAtList;
            }
            set
            {
                _consentAtList = value;
                NotifyOfPropertyChange(() => ConsentAtList);
            }
        }


        IList _selectedConsentAt = new ArrayList(0);
        /// <summary>
        /// Search copies these items into a string array for consentAt, so the items must be
        /// strings.
        /// </summary>
        public IList SelectedConsentAt
        {
            get { return _selectedConsentAt; }
            set
            {
                _selectedConsentAt = value;
                NotifyOfPropertyChange(() => SelectedConsentAt);
            }
        }
        #endregion

        #region Counter filter

        InOperator _counterFilter;
        /// <summary>
        /// An InOperator on the channel field built from LstChannel, or null when no channel is
        /// chosen.
        /// </summary>
        public InOperator CounterFilter
        {
            get { return _counterFilter; }
            set
            {
                _counterFilter = value;
                NotifyOfPropertyChange(() => CounterFilter);
            }
        }
        #endregion
        #region Customer
        long _totalCustomer;

        /// <summary>
        /// GetPages sets it from MAX_RECORDS, and Search sets it to 0 when nothing is found.
        /// </summary>
        public long TotalCustomer
        {
            get { return _totalCustomer; }
            set
            {
                _totalCustomer = value;
                NotifyOfPropertyChange(() => TotalCustomer);
            }
        }

        private BindableCollection<categoryVO> _CustomerGroups;
        /// <summary>
        /// LoadDefaultData clears and fills it. The constructor assigns the field directly, so that
        /// first value raises no notification.
        /// </summary>
        public BindableCollection<categoryVO> CustomerGroups
        {
            get
            {
                return _CustomerGroups;
            }
            set
            {
                _CustomerGroups = value;
                NotifyOfPropertyChange(() => CustomerGroups);
            }
        }


        private IList _CustomerGroupEdits;
        /// <summary>
        /// Null or an empty list adds no customer group criterion to Search.
        /// </summary>
        public IList CustomerGroupEdits
        {
            get
            {
                return _CustomerGroupEdits;
            }
            set
            {
                _CustomerGroupEdits = value;
                NotifyOfPropertyChange(() => CustomerGroupEdits);
            }
        }

        string _CustomerGroupTexts;

        public string CustomerGroupTexts
        {
            get { return _CustomerGroupTexts; }
            set
            {
                _CustomerGroupTexts = value;
                NotifyOfPropertyChange(() => CustomerGroupTexts);
            }
        }
        #endregion

        /// <summary>
        /// Any message carrying an EditCustomerViewModel runs the current search again, so edits
        /// show up in the list.
        /// </summary>
        public void Handle(object message)
        {
            if (message is EditCustomerViewModel)
            {
                SearchCustomer();
            }
        }

        /// <summary>
        /// Unsubscribing only on a real close keeps an inactive tab receiving edit messages.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                this.arrgegator.Unsubscribe(this);
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Runs in this order: dispatchers, event subscription, Authorize, display setup and
        /// initial criteria, then InitialData, which counts pages and queues the first page load,
        /// and finally the lookup lists on thirdDispatcher. An exception at any step, including the
        /// SecurityException from Authorize, is logged and handed to the UI Policy, which decides
        /// whether it is rethrown.
        /// </summary>
        public CustomersListViewModel()
        {
            try
            {
                firstDispatcher = new CALDAVIODispatcher(true);
                secondDispatcher = new CALDAVIODispatcher(true);
                thirdDispatcher = new CALDAVIODispatcher(true);
                searchDispatcher = new CALDAVIODispatcher(true);

                importExportDispatcher = new CALDAVIODispatcher(true);

                arrgegator = IoC.Get<IEventAggregator>();
                arrgegator.Subscribe(this);

                // Authorization runs before any server data is requested, so an unauthorized user
                // causes no searches.
                Authorize();

                IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_list.png";
                // The tab title comes from the CustomersList tag of the language resource.
                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("CustomersList");
                MultiValue = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MultiValue");
                // IsBusy starts Hidden here. LoadData makes it Visible again as soon as the first
                // page is queued.
                IsBusy = Visibility.Hidden;
                HavePage = false;
                customerinfo = new CustomerInfo();

                CanInputPoint = false;
                // CustomerList must exist before InitialData queues LoadingData, which clears it.
                CustomerList = new BindableCollection<customerVO>();
                SearchCustomerCmd = new DelegateCommand(SearchCustomer);
                ConditionList = new BindableCollection<string>();
                ConditionList.Add(">=");
                ConditionList.Add("<=");
                ConditionList.Add("=");
                PagingCmd = new DelegateCommand(PagingProcess);
                // These initial criteria give the first load the default page size and exclude
                // deleted customers.
                customerSearch = new customerSCO();
                customerSearch.advancedSearchText = this.ADVANCE_SEARCH_TEXT;
                customerSearch.currentPage = this.PageSelected;
                customerSearch.maxResult = Constants.MAX_RECORD;
                customerSearch.deleteFlag = false;
                customerSearch.deleteFlagSpecified = true;

                // Search compares the selection with positions 1 and 2 of this list, so the order
                // of the entries matters.
                CustomerTypeList = new BindableCollection<string>
                {
                    "All",
                    "Contacted",
                    "No Contacted"
                };

                MembershipList = new BindableCollection<membershipVO>();
                _CustomerGroups = new BindableCollection<categoryVO>();
                // InitialData runs GetOrigins and GetPages on the calling thread. Only the page
                // load itself is queued.
                InitialData();
                // Master data for the filter lists loads on its own dispatcher, so the first page
                // of customers does not wait for it.
                thirdDispatcher.AddJob(LoadDefaultData);
                
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception when opening customer list", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The screen refuses to open with a SecurityException when view permission is missing. All
        /// checks are skipped when securityService is null, which leaves every Can* flag false.
        /// </summary>
        private void Authorize()
        {
            if (this.securityService != null)
            {
                this.canViewListCustomer = securityService.Authorize(ListOperationName_New.V_Customer_L);

                // The four action flags are read before the view check. When the view right is
                // missing, the exception below still stops the screen from opening.
                CanExport = securityService.Authorize(ListOperationName_New.EXP_Customer);
                CanEdit = securityService.Authorize(ListOperationName_New.E_Customer);
                CanDelete = securityService.Authorize(ListOperationName_New.D_Customer);
                CanMerge = securityService.Authorize(ListOperationName_New.M_Customer);

                if (!this.canViewListCustomer)
                {
                    throw new SecurityException(ListOperationName_New.V_Customer_L, securityService.CurrentUser.StaffCode, "");
                }

            }
        }

        /// <summary>
        /// Marks each item whose code appears in the list as selected. Nothing is ever deselected,
        /// and a null list changes nothing.
        /// </summary>
        public void CheckStore(string[] list, SelectableObjectList<inventoryVO> stList)
        {
            if (list != null)
            {
                foreach (var store in stList)
                {
                    foreach (var u in list)
                    {
                        if (u.Equals(store.Item.inventoryCode))
                        {
                            store.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Same pattern as CheckStore. It marks customers whose customerCode appears in the list,
        /// using a case-sensitive string comparison, and never deselects.
        /// </summary>
        public void CheckRefered(string[] list, SelectableObjectList<customerVO> stList)
        {
            if (list != null)
            {
                foreach (var customer in stList)
                {
                    foreach (var u in list)
                    {
                        if (u.Equals(customer.Item.customerCode))
                        {
                            customer.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Marks people whose Code appears in the list, with the same rules as CheckStore.
        /// </summary>
        public void CheckBAResponsible(string[] list, SelectableObjectList<Person> stList)
        {
            if (list != null)
            {
                foreach (var customer in stList)
                {
                    foreach (var u in list)
                    {
                        if (u.Equals(customer.Item.Code))
                        {
                            customer.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Marks categories whose categoryCode appears in the list, with the same rules as
        /// CheckStore.
        /// </summary>
        public void CheckTypeOfSkin(string[] list, SelectableObjectList<categoryVO> cusList)
        {
            if (list != null)
            {
                foreach (var item in cusList)
                {
                    foreach (var u in list)
                    {
                        if (u.Equals(item.Item.categoryCode))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Marks allergy categories whose categoryCode appears in the list, with the same rules as
        /// CheckStore.
        /// </summary>
        public void CheckAllergy(string[] list, SelectableObjectList<categoryVO> callList)
        {
            if (list != null)
            {
                foreach (var item in callList)
                {
                    foreach (var u in list)
                    {
                        if (u.Equals(item.Item.categoryCode))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Terminals of division BRIDATO get an extra label suffix.
        /// </summary>
        public string EffectiveDate
        {
            get
            {
                string result = ResourceDelegate.Get("EffectiveDate");
                if (BriviRen.Framework.Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    result = result + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return result;
            }
        }

        /// <summary>
        /// Uses the same division test and label suffix as EffectiveDate.
        /// </summary>
        public string ExpiredDate
        {
            get
            {
                string result = ResourceDelegate.Get("ExpiredDate");
                if (BriviRen.Framework.Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    result = result + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return result;
            }
        }

        /// <summary>
        /// Option numbers are tied to the view: 0 skin type, 1 BA responsible, 2 referrer, 3 store,
        /// 4 allergy. Other values open nothing.
        /// </summary>
        public void OnMultiSelectSearch(int searchOption)
        {
            logWriter.Write("Begin open searchcondition", "General", 2);

            try
            {
                switch (searchOption)
                {
                    case 0: // Type of Skin
                        // Each dialog receives this view model and is shown modally, so the method
                        // returns only after the dialog closes.
                        MainView.WindowManager.ShowDialog(new TypeOfSkinListViewModel(this));
                        break;

                    case 1: // BA Responsible
                        MainView.WindowManager.ShowDialog(new BAResponsibleListViewModel(this));
                        break;

                    case 2: // Referred Name
                        MainView.WindowManager.ShowDialog(new ReferedListViewModel(this));
                        break;

                    case 3: // Store
                        MainView.WindowManager.ShowDialog(new StoreListViewModel(this));
                        break;

                    case 4: // Allergy

                        MainView.WindowManager.ShowDialog(new AllergyListViewModel(this));
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End open searchcondition", "General", 2);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The level list is cleared first, so clearing the membership also clears its levels. A
        /// null result from the server leaves the list empty.
        /// </summary>
        public void OnSelectedMembership()
        {
            try
            {
                membershipLevelSCO searchCrit = new membershipLevelSCO();
                MembershipLevelList.Clear();
                if (this.SelectedMembership != null)
                {
                    searchCrit.membershipCode = this.SelectedMembership.membershipCode;
                    searchCrit.advancedSearchText = ADVANCE_SEARCH_TEXT;
                    searchCrit.maxResult = Constants.MAX_RECORD;
                    searchCrit.deleteFlag = false;
                    searchCrit.deleteFlagSpecified = true;
                    // The level lookup is a direct service call on the current thread. It is
                    // filtered by the chosen membership code and excludes deleted levels.
                    membershipLevelVO[] levelsList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SearchMembershipLevel(searchCrit);
                    if (levelsList != null)
                    {
                        MembershipLevelList.AddRange(levelsList);
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing endpoint shows a warning and is not rethrown. Other exceptions are
                // logged and handed to the UI Policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load membership level, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }


        }


        /// <summary>
        /// Called from LoadDefaultData, so it runs on thirdDispatcher.
        /// </summary>
        public void GetBAResponsibleList()
        {
            var searchCrit = new staffSCO();

            // Only staff with the BA or CM title codes are offered as responsible staff.
            var titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO { @in = new[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM } };
            searchCrit.titleCodes = titleCodes;


            // The staff search carries only the title filter.
            var list = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(searchCrit);

            // The list is replaced rather than cleared, so bindings receive a new collection. A
            // null or empty result leaves it empty.
            BAResponsibleList = new BindableCollection<staffVO>();

            if (list != null && list.Count() > 0)
                BAResponsibleList.AddRange(list);
        }

        /// <summary>
        /// Reloads the page named by PageSelected with the current customerSearch. Each row is
        /// prepared for display before it is added: membership name and level, calculation and
        /// expiration dates as dd/MM/yyyy, point totals, the join date in client time, and origin
        /// names. Errors are shown as messages and are never rethrown.
        /// </summary>
        private void LoadingData()
        {

            BriviRen.Framework.LogUtil.WriteLog("Begin Loading data customer", LogCategory.General, TraceEventType.Information);

            try
            {

                IsBusy = Visibility.Visible;
                NotifyOfPropertyChange(() => IsBusy);
                // Rows are cleared before the query, so a failed or empty query leaves the grid
                // empty.
                CustomerList.Clear();
                // The page number is copied into the shared criteria just before the query, so the
                // paging buttons and the page combo only need to set PageSelected.
                customerSearch.currentPage = PageSelected;
                // This is the same customerSearch that Search built. Only its page number changes
                // between loads.
                var customerListResult = dataService.searchCustomers(customerSearch);

                if (customerListResult != null && customerListResult.Length > 0)
                {
                    for (int i = 0; i < customerListResult.Length; i++)
                    {
                        // Rows with no current level keep their membership, date and point display
                        // fields unset.
                        if (customerListResult[i].currentLevel != null)
                        {
                            BriviRen.WSProxy.WcfCustomerService.membershipLevelVO membershipLevel = null;

                            if (customerListResult[i].currentLevel.membershipLevelVO != null)
                            {
                                membershipLevel = customerListResult[i].currentLevel.membershipLevelVO;
                                customerListResult[i].MembershipName = membershipLevel.membershipName;
                                customerListResult[i].MembershipLevel = membershipLevel.levelName;
                            }
                            if (customerListResult[i].crmJoinDateSpecified)
                            {
                                customerListResult[i].CalculationDate = customerListResult[i].crmJoinDate.ToString("dd/MM/yyyy");
                            }
                            if (customerListResult[i].currentLevel.expiredDateSpecified)
                            {
                                customerListResult[i].ExpirationDate = customerListResult[i].currentLevel.expiredDate.ToString("dd/MM/yyyy");
                            }
                            customerListResult[i].ActualPts = customerListResult[i].currentLevel.remainPoints;
                            customerListResult[i].AccumulationPts = customerListResult[i].currentLevel.accumulationPoints;
                        }
                        // MinValue means the server sent no join date. Any other value is shifted
                        // from server time to client time once, here, as it enters the list.
                        if (!customerListResult[i].joinDate.Equals(DateTime.MinValue))
                        {
                            customerListResult[i].joinDate = MivoLix.Views.Common.ConvertDateTime.ConvertServerClientTimeDiff(customerListResult[i].joinDate);
                        }

                        // The origin codes are replaced in place by names, so afterwards the row
                        // no longer holds the codes.
                        customerListResult[i].sourceOrigin = GetOrigin(customerListResult[i].sourceOrigin);
                    }
                    CustomerList.AddRange(customerListResult);
                    IsBusy = Visibility.Collapsed;
                    SelectedIndex = 0;
                    // The result holds at least one row here, so the first customer becomes
                    // selected.
                    SelectedCustomer = CustomerList[0];
                }
                else
                {
                    // A null or empty result empties the paging state and reports that nothing was
                    // found.
                    HavePage = false; // Customer list is empty
                    MAX_PAGE = 0;
                    PageSelected = 1;
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DataNotFound"));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown. They do not reach the exception policy.
                BriviRen.Framework.LogUtil.WriteLog(ex.Message, LogCategory.General, TraceEventType.Error);
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            // IsBusy is collapsed on both the success and the failure path.
            IsBusy = Visibility.Collapsed;
            BriviRen.Framework.LogUtil.WriteLog("End loading customer", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Needs ListOrigin from GetOrigins. Both the grid rows and the Excel export use it.
        /// </summary>
        private string GetOrigin(string codeStr)
        {
            string result = "";
            // A null or empty code string yields an empty string, never null.
            if (!string.IsNullOrEmpty(codeStr))
            {
                string[] strOrigin = codeStr.Split(',');
                List<string> strResult = new List<string>();
                for (int j = 0; j < strOrigin.Length; j++)
                {
                    // Each comma-separated code is looked up in ListOrigin. Unknown codes are
                    // dropped, and SingleOrDefault throws if ListOrigin holds the same code twice.
                    // Example: "A,B" with only A known gives just A's name.
                    SelectableObjectT<categoryVO> itemObj = ListOrigin.Where(x => x.Item.categoryCode == strOrigin[j]).SingleOrDefault();
                    if (itemObj != null)
                    {
                        strResult.Add(itemObj.Item.categoryName);
                    }
                }
                result = string.Join(",", strResult);
            }
            return result;
        }

        /// <summary>
        /// Marks the view busy on the calling thread and queues LoadingData, then returns before
        /// the page arrives. The constructor, the navigation buttons, paging and delete all reload
        /// through it.
        /// </summary>
        public void LoadData()
        {
            this.IsBusy = Visibility.Visible;
            searchDispatcher.AddJob(LoadingData);
        }

        public void InitialData()
        {
            try
            {
                // Origins must be loaded before LoadData, because every row's source origin is
                // translated through ListOrigin.
                GetOrigins();
                // The page count is taken before the first page is loaded, so the navigation
                // buttons are ready when rows arrive.
                GetPages(customerSearch);
                LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when initial data for customer list"), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Called from InitialData before any page is loaded. A null result leaves ListOrigin
        /// empty, and then every origin code translates to an empty string.
        /// </summary>
        private void GetOrigins()
        {
            categoryVO[] result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.SOURCE_ORIGIN);
            ListOrigin = new SelectableObjectListT<categoryVO>();

            if (result != null)
            {
                // Entries are ordered by code and start unselected.
                foreach (categoryVO category in result.OrderBy(x => x.categoryCode))
                {
                    SelectableObjectT<categoryVO> soCaterogies = new SelectableObjectT<categoryVO>(category, false);
                    ListOrigin.Add(soCaterogies);
                }
            }
        }

        /// <summary>
        /// Loads every lookup list used by the search filters. Store search passes inventoryType eq
        /// 1 to the inventory service.
        /// </summary>
        public void LoadDefaultData()
        {
            // Only the first page of countries is requested, with up to Constants.MAX_RECORD
            // entries.
            CountryList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCountriesList(new countrySCO()
            {
                currentPage = 1,
                maxResult = Constants.MAX_RECORD
            });
            SexList = new ObservableCollection<string>();
            XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
            string strMen = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Men");
            string strWomen = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("Women");
            SexList.Add(strMen);
            SexList.Add(strWomen);

            TypeOfSkinList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.TYPE_OF_SKIN);


            SkinConcernList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.SKIN_CONCERN);
            AllergyList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.ALLERGIES);

            // Consent statuses come from a type class, not from a category class.
            ConsentAtList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass("CONSENT_FORM_STATUS");

            inventorySCO storeCRI = new inventorySCO();
            BriviRen.WSProxy.WcfInventoryService.searchNumberVO searchInventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO() { eq = 1, eqSpecified = true };
            // The groups are cleared first, so a refill replaces the earlier entries.
            CustomerGroups.Clear();
            CustomerGroups.AddRange(CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().getAllCustomerGroup());
            storeCRI.inventoryType = searchInventoryType;
            StoreList = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(storeCRI);

            // Brands and franchises are both product hierarchy entries, told apart only by the
            // class name passed.
            BrandsList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass("BRAND");
            CounterBrandList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCounterBrands();

            FranchiseList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass("FRANCHISE");

            GetBAResponsibleList();

            #region default search by membership is On
            membershipSCO memberSCO = new membershipSCO();
            memberSCO.advancedSearchText = ADVANCE_SEARCH_TEXT;
            // Only advancedSearchText is set on the membership criteria. The results are appended
            // to the list the constructor created.
            membershipVO[] memberList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SearchMembership(memberSCO);
            if (memberList != null)
            {
                MembershipList.AddRange(memberList);
            }
            #endregion

            // The level list is replaced with an empty collection. OnSelectedMembership fills it
            // only after a membership is chosen.
            MembershipLevelList = new BindableCollection<membershipLevelVO>();

            BriviRen.WSProxy.WcfMasterDataService.inventorySCO masterDataCri = new BriviRen.WSProxy.WcfMasterDataService.inventorySCO();
            // Channels come from the general master data call. ChannelList is assigned only when
            // at least one channel exists.
            BriviRen.Transformer.MasterData.MasterDTO masterData = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetMasterData(masterDataCri);
            if (masterData != null && masterData.Channel != null && masterData.Channel.Any())
            {
                ChannelList = new BindableCollection<MasterItemDTO>(masterData.Channel);

            }
        }

        /// <summary>
        /// Counts the records for the given criteria and rebuilds the page list and totals. It runs
        /// on whichever thread calls it: the constructor, DeleteCustomers or the search job.
        /// </summary>
        private void GetPages(customerSCO pCustomerSearch)
        {
            logWriter.Write("Begin get pages", "General", 2);

            try
            {
                MAX_RECORDS = base.dataService.countCustomers(pCustomerSearch);
                // This is a ceiling division of the record count by the page size. Example: with
                // 45 records and a page size of 20, 45 / 20 = 2 and the remainder 5 adds one page,
                // giving 3. With 0 records MAX_PAGE is 0, the page list is empty and HavePage is
                // left as it was.
                MAX_PAGE = (Int32)MAX_RECORDS / Constants.MAX_RECORD;
                if (MAX_RECORDS % Constants.MAX_RECORD != 0)
                    MAX_PAGE++;
                PageCustomersList = new BindableCollection<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    PageCustomersList.Add(i);
                }

                // PageSelected is reset to 1 only when at least one page exists. A recount after a
                // search therefore always shows the first page.
                if (MAX_PAGE > 0)
                {
                    PageSelected = 1;
                    HavePage = true;
                }

                TotalCustomer = MAX_RECORDS;

                // The list is assigned through its property and notified again by name. CanGoNext
                // and CanGoLast depend on MAX_PAGE, which is a field with no notification of its
                // own, so they are raised here explicitly.
                NotifyOfPropertyChange("PageCustomersList");

                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    // A missing endpoint shows a warning, and the page state keeps its earlier
                    // values because the assignments after the count never ran.
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The reload runs even when the page did not change, so the button also refreshes the
        /// current page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            LoadData();
        }

        /// <summary>
        /// Steps back one page when possible and reloads either way.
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
        /// Steps forward only while below MAX_PAGE. On the last page it reloads that same page.
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            LoadData();
        }

        /// <summary>
        /// Jumps to MAX_PAGE when not already there, then reloads.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = this.MAX_PAGE;
            }
            LoadData();

        }

        /// <summary>
        /// Run by PagingCmd. It only reloads, so PageSelected must already hold the wanted page.
        /// </summary>
        public void PagingProcess()
        {
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Opens the edit tab for SelectedCustomer. The edit permission is asked of the security
        /// service on every call, and a failure throws a SecurityException that goes to the UI
        /// Policy. The customer is fetched again by code, and nothing opens when the server returns
        /// null.
        /// </summary>
        public void OnSelectedCustomer()
        {
            try
            {
                if (!securityService.Authorize(ListOperationName_New.E_Customer))
                {
                    throw new SecurityException(ListOperationName_New.E_Customer, securityService.CurrentUser.StaffCode, "");
                }

                // SelectedCustomer must be set. A row without a customerCode is ignored.
                if (SelectedCustomer.customerCode != null)
                {
                    var customer = base.dataService.getCustomerByCode(SelectedCustomer.customerCode);

                    if (customer != null)
                    {
                        string title = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditCustomer");
                        var model = new EditCustomerViewModel(customer) { DisplayName = title };
                        MainView.ActivateItem(model);
                    }
                }

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when doubleclick on customer list,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the customers in the grid selection after a confirmation, and CheckPermission
        /// runs first with the delete operation. When only part of the page was deleted, the same
        /// page is reloaded and the page count is not recounted. Example: deleting 2 of 20 rows on
        /// page 3 reloads page 3 with the old page list.
        /// </summary>
        public void DeleteCustomers()
        {
            try
            {
                CheckPermission(ListOperationName_New.D_Customer);
                logWriter.Write("Begin delete customer", "General", 2);
                IdsList = new List<long>();
                foreach (var customerSELECTED in selectionCustomerList)
                {
                    var customer = customerSELECTED as customerVO;

                    // Items in the selection that are not customerVO are ignored. An empty ID list
                    // ends in the MSG_DAT_006 message.
                    if (customer != null)
                        IdsList.Add(customer.customerId);
                }

                if (IdsList.Count > 0)
                {
                    if (DialogHelper.ShowConfirmMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ConfirmDelete")) == MessageBoxResult.Yes)
                    {
                        base.dataService.deleteCustomers(IdsList.ToArray());
                        // When every row on the page was deleted, the view steps back one page,
                        // recounts and reloads. On the first page it only empties the lists
                        // without querying again.
                        if (IdsList.Count == CustomerList.Count)
                        {
                            if (PageSelected > 1)
                            {
                                PageSelected--;
                                GetPages(customerSearch);
                                LoadData();

                            }
                            else
                            {
                                this.PageSelected = 1;
                                this.PageCustomersList.Clear();
                                this.CustomerList.Clear();
                            }
                        }
                        else
                        {
                            LoadData();
                        }
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_DAT_006"));
                    return;
                }
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write("End delete Customers", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        public void OnSelectedItems(System.Collections.IList list)
        {
            selectionCustomerList = list;
            // Selecting any row asks for all three flags. Each setter keeps its flag false unless
            // the matching permission was granted.
            if (selectionCustomerList.Count > 0)
            {
                DeleteFlag = MergeFlag = EditFlag = true;
            }
            else
            {
                DeleteFlag = MergeFlag = EditFlag = false;
            }
        }

        #region Search
        /// <summary>
        /// Validates the date ranges, then builds a new customerSCO from every filter property,
        /// loads the first page, prepares the rows for display and recounts the pages. Because the
        /// criteria object is replaced, filters cleared since the last search are gone, and later
        /// paging and exports use these criteria. It runs as a job on searchDispatcher.
        /// </summary>
        private void Search()
        {
            BriviRen.Framework.LogUtil.WriteLog("Begin search customer", LogCategory.General, TraceEventType.Information);
            try
            {
                // validate must be true only around Revalidate. Outside this window the indexer
                // returns no errors, so the view shows none while the user types.
                this.validate = true;
                this.Revalidate();
                this.validate = false;
                if (!this.hasError)
                {
                    // HavePage is set before the query and is set back to false when nothing is
                    // found.
                    HavePage = true;
                    CustomerList.Clear();

                    customerSearch = new customerSCO();
                    customerSearch.deleteFlag = false;
                    customerSearch.deleteFlagSpecified = true;

                    customerSearch.advancedSearchText = ADVANCE_SEARCH_TEXT;
                    customerSearch.maxResult = Constants.MAX_RECORD;
                    // A new search always starts at page 1.
                    customerSearch.currentPage = 1;

                    if (_CustomerGroupEdits != null && 0 < _CustomerGroupEdits.Count)
                    {
                        customerSearch.customerGroup = new searchTextVO();
                        customerSearch.customerGroup.@in = new string[_CustomerGroupEdits.Count];
                        for (int i = 0; i < _CustomerGroupEdits.Count; i++)
                        {
                            // Group entries are sent through ToString, so each selected item must
                            // turn into its group code that way.
                            customerSearch.customerGroup.@in[i] = _CustomerGroupEdits[i].ToString();
                        }
                    }

                    // CustomerID is sent as an exact match.
                    if (!string.IsNullOrEmpty(this.CustomerID))
                    {
                        searchTextVO customerID = new searchTextVO();
                        customerID.eq = this.CustomerID;
                        customerSearch.customerCode = customerID;
                    }

                    if (!string.IsNullOrEmpty(this.FirstName))
                    {
                        searchTextVO firstName = new searchTextVO();
                        firstName.eq = this.FirstName;
                        customerSearch.firstName = firstName;
                    }

                    if (!string.IsNullOrEmpty(this.LastName))
                    {
                        searchTextVO lastName = new searchTextVO();
                        lastName.eq = this.LastName;
                        customerSearch.lastName = lastName;
                    }

                    // Phone and Note use like matches, while the ID and names above use eq.
                    if (!string.IsNullOrEmpty(this.Phone))
                    {
                        searchTextVO phone = new searchTextVO();
                        phone.like = this.Phone;
                        customerSearch.phone = phone;
                    }

                    if (!string.IsNullOrEmpty(this.Note))
                    {
                        searchTextVO note = new searchTextVO();
                        note.like = this.Note;
                        customerSearch.note = note;
                    }

                    searchDateVO searchDate = new searchDateVO();
                    searchDate.eqSpecified = false;
                    if (this.CreationDateFrom.HasValue)
                    {
                        searchDate.ge = this.CreationDateFrom.Value;
                        searchDate.geSpecified = true;
                        // Any date criterion clears advancedSearchText, and so do the membership
                        // criteria below. With none of these set, the default text is kept.
                        customerSearch.advancedSearchText = null;
                    }
                    else
                    {
                        searchDate.geSpecified = false;
                    }
                    if (this.CreationDateTo.HasValue)
                    {
                        searchDate.le = this.CreationDateTo.Value;
                        searchDate.leSpecified = true;
                        customerSearch.advancedSearchText = null;
                    }
                    else
                    {
                        searchDate.leSpecified = false;
                    }
                    customerSearch.createDate = searchDate;

                    searchDateVO searchDateTransaction = new searchDateVO();
                    searchDateTransaction.eqSpecified = false;
                    if (this.LastTransactionDateFrom.HasValue)
                    {
                        searchDateTransaction.ge = this.LastTransactionDateFrom.Value;
                        searchDateTransaction.geSpecified = true;
                        customerSearch.advancedSearchText = null;
                    }
                    else
                    {
                        searchDateTransaction.geSpecified = false;
                    }
                    if (this.LastTransactionDateTo.HasValue)
                    {
                        searchDateTransaction.le = this.LastTransactionDateTo.Value;
                        searchDateTransaction.leSpecified = true;
                        customerSearch.advancedSearchText = null;
                    }
                    else
                    {
                        searchDateTransaction.leSpecified = false;
                    }
                    customerSearch.lastTransactionDate = searchDateTransaction;

                    // The calculation date criterion stays null unless a bound is given, while
                    // creation and transaction dates always send an object whose flags are both
                    // unspecified.
                    searchDateVO searchCalculationDate = null;
                    if (this.CalculationDateFrom.HasValue)
                    {
                        if (searchCalculationDate == null)
                        {
                            searchCalculationDate = new searchDateVO();
                        }
                        searchCalculationDate.ge = this.CalculationDateFrom.Value;
                        searchCalculationDate.geSpecified = true;
                        customerSearch.advancedSearchText = null;
                    }
                    if (this.CalculationDateTo.HasValue)
                    {
                        if (searchCalculationDate == null)
                        {
                            searchCalculationDate = new searchDateVO();
                        }
                        searchCalculationDate.le = this.CalculationDateTo.Value;
                        searchCalculationDate.leSpecified = true;
                        customerSearch.advancedSearchText = null;
                    }
                    customerSearch.calculationDate = searchCalculationDate;

                    // The allergies, skin type and skin concern objects are attached to the
                    // criteria only when their string is not empty.
                    var allergiesSearch = new searchTextVO();
                    if (!string.IsNullOrEmpty(SelectedAllergies))
                    {
                        // Multi-select values arrive as one string joined with ';' and are sent as
                        // an IN list.
                        allergiesSearch.@in = SelectedAllergies.Split(';');
                        customerSearch.allergies = allergiesSearch;
                    }

                    var skinTypeSearch = new searchTextVO();
                    if (!string.IsNullOrEmpty(SelectedTypeSkin))
                    {
                        skinTypeSearch.@in = SelectedTypeSkin.Split(';');
                        customerSearch.skinType = skinTypeSearch;
                    }

                    var skinConcernSearch = new searchTextVO();
                    if (!string.IsNullOrEmpty(SelectedSkinConcern))
                    {
                        skinConcernSearch.@in = SelectedSkinConcern.Split(';');
                        customerSearch.skinConcern = skinConcernSearch;
                    }

                    searchTextVO brandCRI = new searchTextVO();
                    if (LstBrand != null && LstBrand.Count > 0)
                    {
                        string[] brandList = new string[LstBrand.Count];
                        LstBrand.CopyTo(brandList, 0);
                        brandCRI.@in = brandList;
                        customerSearch.brand = brandCRI;
                    }

                    searchTextVO counterBrand= new searchTextVO();
                    if (LstCounterBrand != null && LstCounterBrand.Count > 0)
                    {
                        string[] listBrand = new string[LstCounterBrand.Count];
                        LstCounterBrand.CopyTo(listBrand, 0);
                        counterBrand.@in = listBrand;
                        customerSearch.counterBrand = counterBrand;
                    }

                    searchTextVO franchiseCRI = new searchTextVO();
                    if (LstFranchise != null && LstFranchise.Count > 0)
                    {
                        string[] franchiseList = new string[LstFranchise.Count];
                        LstFranchise.CopyTo(franchiseList, 0);
                        franchiseCRI.@in = franchiseList;
                        customerSearch.franchise = franchiseCRI;
                    }

                    if (SelectedProvince != null)
                    {
                        searchTextVO provinceVO = new searchTextVO();
                        provinceVO.eq = SelectedProvince.provinceName;
                        customerSearch.province = provinceVO;
                    }
                    if (SelectedDistrict != null)
                    {
                        searchTextVO districtVO = new searchTextVO();
                        districtVO.eq = SelectedDistrict.districtName;
                        customerSearch.district = districtVO;
                    }
                    if (SelectedCountry != null)
                    {
                        searchTextVO countryVO = new searchTextVO();
                        countryVO.eq = SelectedCountry.countryName;
                        customerSearch.country = countryVO;
                    }

                    if (!string.IsNullOrEmpty(this.Ward))
                    {
                        searchTextVO ward = new searchTextVO();
                        ward.like = this.Ward;
                        customerSearch.ward = ward;
                    }

                    if (!string.IsNullOrEmpty(this.SelectedBA))
                    {
                        string[] values = SelectedBA.Split(';');
                        var searchTextVO = new searchTextVO();
                        searchTextVO.@in = values;
                        customerSearch.baCodes = searchTextVO;
                    }

                    if (!string.IsNullOrEmpty(this.ReferName))
                    {
                        var searchTextVO = new searchTextVO();
                        searchTextVO.like = this.ReferName;
                        customerSearch.introducerCode = searchTextVO;
                    }

                    if (!string.IsNullOrEmpty(SelectedStore))
                    {
                        var searchTextVO = new searchTextVO();
                        var values = SelectedStore.Split(';');
                        searchTextVO.@in = values;
                        customerSearch.storeCode = searchTextVO;
                    }

                    #region Memberlevel
                    if (this.SelectedMembership != null)
                    {
                        searchTextVO membershipCode = new searchTextVO();
                        membershipCode.eq = this.SelectedMembership.membershipCode;
                        customerSearch.membershipCode = membershipCode;
                        customerSearch.advancedSearchText = null;
                    }
                    // The level is sent as an eq match on levelCode. Unlike the membership, it
                    // leaves advancedSearchText untouched.
                    if (this.selectedMembershipLevel != null)
                    {
                        searchTextVO membershipLevelCode = new searchTextVO();
                        membershipLevelCode.eq = this.SelectedMembershipLevel.levelCode;
                        customerSearch.membershipLevelCode = membershipLevelCode;
                    }
                    // No point condition sends null. ">=" and "<=" set their own bounds, and any
                    // other value is treated as equality.
                    searchNumberVO currentpointVO = new searchNumberVO();
                    customerSearch.currentPoints = currentpointVO;
                    if (this.selectedCondition != null)
                    {
                        if (this.selectedCondition == ">=")
                        {
                            currentpointVO.ge = this.point;
                            currentpointVO.geSpecified = true;
                        }
                        else if (this.selectedCondition == "<=")
                        {
                            currentpointVO.le = this.point;
                            currentpointVO.leSpecified = true;
                        }
                        else
                        {
                            currentpointVO.eq = this.point;
                            currentpointVO.eqSpecified = true;
                        }

                    }
                    else
                    {
                        customerSearch.currentPoints = null;
                    }
                    #endregion

                    // The customer type is matched by position in CustomerTypeList. Index 1 means
                    // allowed to contact and index 2 means not allowed; "All" leaves the flag
                    // unspecified.
                    if (SelectedCustomerType != null && !string.Empty.Equals(SelectedCustomerType.Trim()))
                    {
                        if (this.SelectedCustomerType == CustomerTypeList[1].ToString())
                        {
                            customerSearch.allowContactedFlagSpecified = true;
                            customerSearch.allowContactedFlag = true;
                        }
                        else if (this.SelectedCustomerType == CustomerTypeList[2].ToString())
                        {
                            customerSearch.allowContactedFlagSpecified = true;
                            customerSearch.allowContactedFlag = false;
                        }
                    }

                    if (this.SelectedSex != null)
                    {
                        var sex = new searchNumberVO();
                        sex.eqSpecified = true;
                        // Men is sent as 0 and any other selection as 1, which matches the
                        // export's Male/Female coding.
                        if (this.SelectedSex == constant.Men)
                        {
                            sex.eq = 0;
                        }
                        else
                        {
                            sex.eq = 1;
                        }
                        customerSearch.sex = sex;
                    }

                    if (LstMonth != null && LstMonth.Count > 0)
                    {
                        int?[] list = new int?[LstMonth.Count];
                        LstMonth.CopyTo(list, 0);
                        customerSearch.monthOfBirth = list;
                    }

                    // Channel is sent only when exactly one channel is chosen. Zero channels or
                    // several channels add no channel criterion.
                    if (LstChannel != null && LstChannel.Count == 1)
                    {
                        customerSearch.channel = LstChannel[0].ToString();
                    }

                    if (SelectedConsentAt != null && SelectedConsentAt.Count > 0)
                    {
                        var list = new string[SelectedConsentAt.Count];
                        SelectedConsentAt.CopyTo(list, 0);
                        customerSearch.consentAt = list;
                    }

                    // The same criteria object serves this first page and the recount in GetPages.
                    var customerListResult = dataService.searchCustomers(customerSearch);

                    // A non-null but empty array also takes this branch. Nothing is added and no
                    // message is shown, and GetPages recounts to zero pages while HavePage stays
                    // true from above.
                    if (customerListResult != null)
                    {
                        for (int i = 0; i < customerListResult.Length; i++)
                        {
                            if (customerListResult[i].currentLevel != null)
                            {
                                BriviRen.WSProxy.WcfCustomerService.membershipLevelVO membershipLevel = customerListResult[i].currentLevel.membershipLevelVO;
                                if (membershipLevel != null)
                                {
                                    customerListResult[i].MembershipName = membershipLevel.membershipName;
                                    customerListResult[i].MembershipLevel = membershipLevel.levelName;
                                }
                                customerListResult[i].ActualPts = customerListResult[i].currentLevel.remainPoints;
                                customerListResult[i].AccumulationPts = customerListResult[i].currentLevel.accumulationPoints;
                            }
                            // Unlike LoadingData, the calculation date is filled here whether or
                            // not the row has a current level, and this path sets no expiration
                            // date and no selected row.
                            if (customerListResult[i].crmJoinDateSpecified)
                            {
                                customerListResult[i].CalculationDate = customerListResult[i].crmJoinDate.ToString("dd/MM/yyyy");
                            }

                            if (!customerListResult[i].joinDate.Equals(DateTime.MinValue))
                            {
                                customerListResult[i].joinDate = MivoLix.Views.Common.ConvertDateTime.ConvertServerClientTimeDiff(customerListResult[i].joinDate);
                            }

                            customerListResult[i].sourceOrigin = GetOrigin(customerListResult[i].sourceOrigin);
                        }
                        CustomerList.AddRange(customerListResult);
                        IsBusy = Visibility.Collapsed;
                        // The recount uses the new criteria, so page count and total match this
                        // result. GetPages also resets PageSelected to 1.
                        GetPages(customerSearch);
                    }
                    else
                    {
                        HavePage = false; // Customer list is empty
                        MAX_PAGE = 0;
                        PageSelected = 1;
                        TotalCustomer = 0;
                        DialogHelper.ShowInformationMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("NotFoundCustomer"));
                        IsBusy = Visibility.Collapsed;
                    }
                }
                // hasError is reset after every search attempt. An invalid range blocks only the
                // current search, and the next Search validates again from scratch.
                this.hasError = false;
            }
            catch (Exception ex)
            {
                // Errors collapse the busy state and are shown. They do not reach the exception
                // policy.
                IsBusy = Visibility.Collapsed;
                BriviRen.Framework.LogUtil.WriteLog(ex.Message, LogCategory.General, TraceEventType.Error);
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            BriviRen.Framework.LogUtil.WriteLog("End search customer", LogCategory.General, TraceEventType.Information);
        }

        

        /// <summary>
        /// The search runs on the search dispatcher, so it queues behind any page load already
        /// waiting there.
        /// </summary>
        public void SearchCustomer()
        {
            searchDispatcher.AddJob(this.Search);
            IsBusy = Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// Changing channel clears the chosen stores and limits the counter list to the selected
        /// channels. No channel removes the filter.
        /// </summary>
        public void OnCBChannelSelectedChange()
        {
            SelectedStore = null;
            if (LstChannel != null && LstChannel.Count > 0)
            {
                CounterFilter = new InOperator("channel", LstChannel);
            }
            else
            {
                CounterFilter = null;
            }
        }

        private bool Check()
        {
            Regex r = new Regex(@"^\d+$");
            if (string.IsNullOrWhiteSpace(PageSelected.ToString()))
                return false;
            return true;
        }

        /// <summary>
        /// A blank condition disables the point box and resets Point to 0. Any other condition
        /// enables it.
        /// </summary>
        public void OnSelectedConditionChanged()
        {
            if (string.IsNullOrWhiteSpace(SelectedCondition))
            {
                CanInputPoint = false;
                Point = 0;
            }
            else
            {
                CanInputPoint = true;
            }
        }

        /// <summary>
        /// While an export thread runs, closing needs confirmation. Answering no never calls the
        /// callback, so the tab stays open.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (exporting)
            {
                if (DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.newExportThread.Abort();
                    base.CanClose(callback);
                }
            }
            else
            {
                base.CanClose(callback);
            }
        }

        MergeCustomerDlgModel mergeCustomerView;

        /// <summary>
        /// Opens the merge dialog for SelectedCustomer after CheckPermission runs with the merge
        /// operation. A SecurityException is swallowed with no message or log; other errors are
        /// logged and handed to the UI Policy.
        /// </summary>
        public void OnMergeCustomer()
        {
            try
            {
                CheckPermission(ListOperationName_New.M_Customer);
                mergeCustomerView = new MergeCustomerDlgModel(SelectedCustomer);
                MainView.WindowManager.ShowDialog(mergeCustomerView);

            }
            catch (Exception ex)
            {

                if (!(ex is SecurityException))
                {
                    logWriter.Write(string.Format("Exception when open purchasing history detail popup, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }

            }

        }

        /// <summary>
        /// Only digit input reaches the phone box.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            // Char.IsNumber also accepts numeric characters outside ASCII 0 to 9, such as digits
            // of other scripts.
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(Char.IsNumber))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// If the clipboard text holds any non-digit, the whole clipboard is cleared, which blocks
        /// pasting it into a digits-only field. Empty text passes.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            string clipboardData = Clipboard.GetText();
            var wordChars = clipboardData.ToCharArray();
            if (!CheckCharArray(wordChars))
            {
                Clipboard.Clear();
            }

        }

        /// <summary>
        /// An empty array passes, which is why empty clipboard text is left alone.
        /// </summary>
        private bool CheckCharArray(char[] carray)
        {

            foreach (char c in carray)
            {
                if (!Char.IsNumber(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Changing country clears province, district and ward, so no lower-level choice stays that
        /// belongs to another country.
        /// </summary>
        public void OnSelectedCountry()
        {
            try
            {
                ProvinceList = null;
                DistrictList = null;
                SelectedWard = null;
                Ward = null;
                if (SelectedCountry != null)
                    ProvinceList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProvincesByCountry(SelectedCountry.countryCode);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load province, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the districts and the ward text, then loads the districts for the province code.
        /// A cleared province leaves DistrictList null.
        /// </summary>
        public void OnSelectedProvince()
        {
            try
            {
                DistrictList = null;

                SelectedWard = null;
                Ward = null;

                if (SelectedProvince != null)
                    DistrictList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetDistrictsByProvince(SelectedProvince.provinceCode);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load city, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces WardList with the wards of the chosen district. The Ward text and SelectedWard
        /// are left as they are.
        /// </summary>
        public void OnSelectedDistrict()
        {
            try
            {
                WardList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetWardsByDistrict(SelectedDistrict.districtCode);
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when load city, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
           
        }


        #region clear
        /// <summary>
        /// Resets the filter properties to empty values. It runs no search, so the grid and
        /// customerSearch keep the last search until Search runs again. SelectedSex and
        /// SelectedCustomerType are not reset here.
        /// </summary>
        public void Clear()
        {
            this.CustomerID = string.Empty;
            this.FirstName = string.Empty;
            this.LastName = string.Empty;
            this.Phone = string.Empty;
            this.Note = string.Empty;
            this.SelectedMembership = null;
            this.SelectedMembershipLevel = null;
            this.SelectedCondition = null;
            this.Ward = null;
            this.Point = 0;
            // The date setters write into customerinfo, so its validation sees the cleared bounds.
            this.CalculationDateFrom = null;
            this.CalculationDateTo = null;
            this.CreationDateTo = null;
            this.CreationDateFrom = null;
            this.LastTransactionDateFrom = null;
            this.LastTransactionDateTo = null;
            this.LstMonth = new ArrayList[0];
            this.LstBrand = new ArrayList[0];
            this.LstCounterBrand = new ArrayList[0];
            this.LstFranchise = new ArrayList[0];
            this.SelectedAllergies = null;
            this.SelectedTypeSkin = null;
            this.SelectedSkinConcern = null;
            this.SelectedCountry = null;
            this.SelectedProvince = null;
            this.SelectedDistrict = null;
            this.SelectedWard = null;
            this.SelectedBA = null;
            this.SelectedStore = null;
            this.ReferName = null;
            this.LstChannel = new ArrayList[0];
            this.CounterFilter = null;
            this.CustomerGroupEdits = null;
            SelectedConsentAt = new ArrayList(0);

        }
        #endregion

        #region Validate

        /// <summary>
        /// Not gated by validate. The error for the whole object comes straight from customerinfo.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return ((IDataErrorInfo)this.customerinfo).Error; }
        }

        /// <summary>
        /// Errors come from customerinfo only while validate is set. hasError only ever becomes
        /// true here; Search clears it afterwards.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string result = null;
                if (this.validate)
                {
                    result = ((IDataErrorInfo)this.customerinfo)[propertyName];
                    CommandManager.InvalidateRequerySuggested();
                }

                if (result != null)
                {
                    this.hasError = true;
                }

                return result;
            }
        }

        public void Revalidate()
        {
            // Each date property is assigned its own value. This raises PropertyChanged, so
            // bindings query the IDataErrorInfo indexer again while validate is true and hasError
            // is set for any invalid range.
            this.CalculationDateTo = this.CalculationDateTo;
            this.CreationDateTo = this.CreationDateTo;
            this.LastTransactionDateTo = this.LastTransactionDateTo;

        }

        #endregion

        /// <summary>
        /// Each timer tick replaces it with the job read from the server, and it is set to null
        /// after a failed job.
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
        /// Starts a customer import from an Excel file. On the UI thread it checks the guard, asks
        /// for the file and validates it, then starts the poll timer and queues the reading work.
        /// The queued job reads the first sheet with the customer format, drops empty rows, checks
        /// the column count, the required cells and that rows remain, then sends the data through
        /// ExecuteImportCustomer. isImporting stays set until Dispatcher_Tick sees the job finish.
        /// </summary>
        public void ImportCustomer()
        {
            try
            {
                // This guard keeps a second import from starting while a job from this screen is
                // still being read or polled. The flag is cleared only when polling ends or a
                // failure path runs.
                if (this.isImporting)
                    return;

                Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog
                {
                    DefaultExt = ".xlsx",
                    Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx",
                };
                bool? result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                if (result.Value)
                {
                    // Results 0 and 1 each stop with their own message. Any other value lets the
                    // import continue.
                    int resValidate = ValidateUtils.ValidateExcelFileImport(openFileDlg);
                    if (resValidate == 0)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.FileNotFound);
                        return;
                    }
                    else if (resValidate == 1)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_003);
                        return;
                    }

                    // The timer starts before the background work is queued. Every early return
                    // inside the job resets isImporting and IsBusy and stops the timer.
                    IsBusy = Visibility.Visible;
                    this.isImporting = true;
                    // jobId is reset so polling never picks up the job from a previous import.
                    this.jobId = -1;
                    this._timer = new DispatcherTimer();
                    this._timer.Tick += Dispatcher_Tick;
                    this._timer.Interval = TimeSpan.FromSeconds(5);
                    this._timer.Start();
                    importExportDispatcher.AddJob(() =>
                    {
                        try
                        {
                            ItemListTable = new DataTable();

                            // The workbook is opened before the format file is checked, so an
                            // unreadable workbook fails first and ends in the catch below.
                            SpreadsheetGear.IWorkbook obook = Factory.GetWorkbook(openFileDlg.FileName);
                            if (this.formatImport4Customer == null)
                            {
                                this.loadFormatImport4Customer();
                            }
                            if (this.formatImport4Customer == null)
                            {
                                UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileFormatImportNotFound"));
                                    success = false;
                                    return;
                                }));

                                IsBusy = Visibility.Collapsed;
                                success = false;
                                StopImportTimer();
                                isImporting = false;
                                return;
                            }

                            XmlElement root = this.formatImport4Customer.DocumentElement;
                            // startRow defaults to 1 when the node is missing or not an integer.
                            // The range starts at zero-based row startRow - 1, which is sheet row
                            // startRow.
                            int startRow = 1;
                            XmlElement startRowNode = root["startRow"];
                            if (startRowNode != null)
                            {
                                if (root != null && !int.TryParse(startRowNode.InnerText, out startRow))
                                {
                                    startRow = 1;
                                }
                            }
                            // Row and column counts come from the used range of the first
                            // worksheet. Other sheets are ignored.
                            int rowCount = obook.Worksheets[0].UsedRange.RowCount;
                            int colCount = obook.Worksheets[0].UsedRange.ColumnCount;
                            sheetName = obook.Worksheets[0].Name;
                            // The range runs from startRow - 1 to the last used row and covers
                            // every used column. Its first row is the header row of the DataTable.
                            IRange range = obook.Worksheets[0].Range[startRow - 1, 0, rowCount - 1, colCount - 1];

                            // Cells are read as their formatted text.
                            ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);

                            // Empty rows are dropped before validation. removeLines4Customer keeps
                            // their positions so that reported line numbers still match the sheet.
                            ItemListTable = FormatDataTable(ItemListTable, ref this.removeLines4Customer);
                            success = true;
                            IsBusy = Visibility.Visible;
                            // The format file lists one more column than the sheet holds, because
                            // its last column node is the generated line number. Example: 11
                            // column nodes must match 10 sheet columns.
                            if (root["columns"].ChildNodes.Count - 1 != ItemListTable.Columns.Count) // the last column is the line row
                            {
                                UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                                    return;
                                }));

                                IsBusy = Visibility.Collapsed;
                                StopImportTimer();
                                isImporting = false;
                                return;
                            }

                            // Validation uses the same format document and the removeLines array
                            // from this file, so the reported rows point at sheet lines.
                            ErrorImportFileList = validateImportData(ItemListTable, this.formatImport4Customer, this.removeLines4Customer);

                            // Required-field errors stop the import on the client, so nothing is
                            // sent to the server and no job id is taken.
                            if (ErrorImportFileList.Count > 0)
                            {
                                UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                                    return;
                                }));


                                IsBusy = Visibility.Collapsed;
                                StopImportTimer();
                                isImporting = false;
                                success = false;
                                return;
                            }
                            // Checked after the required-field check. A sheet with only a header
                            // row ends here with MSG_IMP_001.
                            if (ItemListTable.Rows.Count == 0)
                            {

                                UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                                    return;
                                }));

                                IsBusy = Visibility.Collapsed;
                                success = false;
                                StopImportTimer();
                                isImporting = false;
                                return;
                            }

                            success = true;
                            if (success)
                            {
                                // ExecuteImportCustomer runs on this job's thread, and the timer
                                // keeps polling after it returns.
                                ExecuteImportCustomer();
                            }

                            IsBusy = Visibility.Collapsed;

                        }
                        catch (Exception e)
                        {
                            // A failure anywhere in the job stops polling and clears the guard
                            // before the error is posted to the UI thread. The exception then goes
                            // to the General policy, and its result is not used.
                            IsBusy = Visibility.Collapsed;
                            this._timer.Tick -= Dispatcher_Tick;
                            this._timer.Stop();
                            isImporting = false;
                            string error = LanguageResource.GetLanguage("ExcelException");
                            UIDispatcher.BeginInvoke(new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(error);
                                return;
                            }));

                            IsBusy = Visibility.Collapsed;

                            ExceptionPolicy.HandleException(e, "General");

                        }
                    });


                }
            }
            catch (Exception ex)
            {
                // Failures on the UI thread before the job is queued are logged and shown as the
                // Excel error. They are not rethrown.
                IsBusy = Visibility.Collapsed;
                this._timer.Tick -= Dispatcher_Tick;
                this._timer.Stop();
                isImporting = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ExcelException"));
                Logger.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
            }
        }



        private void ExecuteImportCustomer()
        {
            // WriteXml reads removeLines4Customer from FormatDataTable, so it must run after the
            // rows of this file were filtered.
            var doc = WriteXml(ItemListTable);

            // The generated XML is sent as UTF-8 bytes inside dataFile.
            byte[] byPurchaseOrderFile = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);

            dataFile file = new dataFile();
            file.file = byPurchaseOrderFile;

            // A job id is requested before the file is sent, so the server can record progress
            // against it and Dispatcher_Tick can poll it.
            jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();

            CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>().ImportCustomer(file, jobId);
        }

        /// <summary>
        /// Turns the filtered table into the import XML: a rootName element holding one ListName
        /// element, with one ItemName element per row. The element names come from the column nodes
        /// of the format file, and each item ends with the line-number element.
        /// </summary>
        public XmlDocument WriteXml(DataTable dt)
        {
            if (this.formatImport4Customer == null)
            {
                this.loadFormatImport4Customer();
            }
            XmlElement root = this.formatImport4Customer.DocumentElement;
            XmlNodeList fieldlist = root["columns"].ChildNodes;
            // Unlike the import path, this uses int.Parse and does not fall back to 1, so startRow
            // must be present and numeric in the format file by the time XML is written.
            int startRow = int.Parse(root["startRow"].InnerText);
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(root["rootName"].InnerText));
            XmlElement rootDoc = doc.DocumentElement;
            XmlElement listElm = doc.CreateElement(root["ListName"].InnerText);
            if (rootDoc != null)
            {
                rootDoc.AppendChild(listElm);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                XmlElement itemElm = doc.CreateElement(root["ItemName"].InnerText);

                // The last field node is skipped because WriteXml fills it from GetLineRow.
                // Read-only fields are left out of the XML, but i2 still advances, so each field
                // keeps pointing at the table column in the same position.
                for (int i2 = 0; i2 < fieldlist.Count - 1; i2++) // the last column is the line row
                {
                    // Every field node needs a readOnly attribute; a node without one makes Value
                    // throw.
                    if (fieldlist[i2].Attributes["readOnly"].Value.Equals("false") && fieldlist[i2].NodeType == XmlNodeType.Element)
                    {
                        XmlElement nameElm = doc.CreateElement(fieldlist[i2].Name);
                        // Cell values are trimmed and written as text.
                        nameElm.InnerText = dt.Rows[i][i2].ToString().Trim();
                        itemElm.AppendChild(nameElm);
                    }
                }
                XmlElement LineRow = doc.CreateElement(fieldlist[fieldlist.Count - 1].Name);
                // The reported line is the original index plus startRow plus 1. The range begins
                // at sheet row startRow, and that row becomes the table's column headers. Example:
                // startRow = 1 and the first kept row has original index 0, so the line is 2, the
                // first data row under the header.
                LineRow.InnerText = (GetLineRow(this.removeLines4Customer, i) + startRow + 1).ToString();
                itemElm.AppendChild(LineRow);

                listElm.AppendChild(itemElm);
            }
            return doc;
        }

        /// <summary>
        /// Checks each required field cell and returns one REQUIRED error for each empty cell,
        /// ordered by field and then by row. A format document with no root gives an empty list.
        /// Every field node needs a required attribute.
        /// </summary>
        private List<ErrorImportDTO> validateImportData(DataTable dt, XmlDocument formatDocument, bool[] removeLines)
        {
            List<ErrorImportDTO> lstError = new List<ErrorImportDTO>();
            XmlElement root = formatDocument.DocumentElement;
            if (root != null)
            {
                int startRow = int.Parse(root["startRow"].InnerText);
                XmlNodeList fieldlist = root["columns"].ChildNodes;

                for (int i = 0; i < fieldlist.Count; i++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Field node i is matched to table column i by position. The format file's
                        // column order must therefore follow the sheet's column order.
                        if (fieldlist[i].Attributes["required"].Value == "true" && String.IsNullOrEmpty(dt.Rows[j][i].ToString()))
                        {
                            ErrorImportDTO error = new ErrorImportDTO();
                            error.ErrorImport = true;
                            error.SheetName = sheetName;
                            error.Sheet = 0;
                            // This uses the same line arithmetic as WriteXml, so client-side and
                            // server-side error reports point at the same sheet rows even when
                            // empty rows were dropped.
                            error.RowError = (GetLineRow(removeLines, j)) + startRow + 1;
                            // ColError takes the field node's inner text, which is the label shown
                            // in the error dialog.
                            error.ColError = fieldlist[i].InnerText;
                            error.ErrorCode = ImportErrorCode.REQUIRED;
                            lstError.Add(error);
                        }
                    }
                }
            }

            // success is set to true whatever errors were found. Callers decide from the returned
            // list.
            success = true;
            return lstError;
        }

        /// <summary>
        /// Loads the format from the FormatFiles folder under the current directory.
        /// XmlDocument.Load throws when the file is missing or malformed, and the exception reaches
        /// the caller's catch.
        /// </summary>
        private void loadFormatImport4Customer()
        {
            this.formatImport4Customer = new XmlDocument();
            string xmlFile = Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportCustomer.xml";
            this.formatImport4Customer.Load(xmlFile);
        }

        /// <summary>
        /// Used by the early-return paths of the import job. It needs the timer that ImportCustomer
        /// created.
        /// </summary>
        private void StopImportTimer()
        {
            this._timer.Tick -= Dispatcher_Tick;
            this._timer.Stop();
        }

        #region Dispatcher Timer
        /// <summary>
        /// This polls the import job started by ExecuteImportCustomer. Status 2 stops polling and
        /// refreshes the list. Status 3 stops polling and shows the server's error data. Status 1
        /// and a null job keep the timer running for the next tick.
        /// </summary>
        private void Dispatcher_Tick(object sender, EventArgs eventArgs)
        {
            try
            {
                // jobId stays -1 until ExecuteImportCustomer has obtained one. Ticks that fire
                // before that time query job -1.
                this.Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(this.jobId);
                if (this.Job == null)
                {
                    return;
                }

                // Statuses other than 2 and 3 change nothing, and polling continues.
                switch (this.Job.status)
                {
                    case 2:
                        // The timer is unhooked and stopped before any dialog opens. This keeps
                        // later ticks from handling the same finished job a second time.
                        IsBusy = Visibility.Collapsed;
                        this._timer.Tick -= Dispatcher_Tick;
                        this._timer.Stop();
                        this.isImporting = false;
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));

                        // SearchCustomer builds new criteria from the filter properties and queues
                        // the search, so the grid shows the imported customers that match the
                        // current filters.
                        this.SearchCustomer();

                        break;
                    case 3:
                        IsBusy = Visibility.Collapsed;
                        this._timer.Tick -= Dispatcher_Tick;
                        this._timer.Stop();
                        this.isImporting = false;
                        // The error text is fetched by the job's own id.
                        string result = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJobErrorData(this.Job.jobId);
                        if (!string.IsNullOrEmpty(result))
                        {
                            this.LoadErrorFromServer(result);
                        }
                        // Job is cleared after an error, so nothing bound to it keeps showing the
                        // failed job.
                        this.Job = null;

                        break;
                    case 1:

                        break;
                }
            }
            catch (Exception ex)
            {
                // Any polling failure stops the timer, so a broken connection does not raise an
                // exception on every later tick.
                IsBusy = Visibility.Collapsed;
                this._timer.Tick -= Dispatcher_Tick;
                this._timer.Stop();
                this.isImporting = false;
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion

        /// <summary>
        /// Parses the server's error XML into rows for the error dialog. A parse failure partway
        /// through is only logged, and errors already read are still shown.
        /// </summary>
        private void LoadErrorFromServer(String error)
        {
            List<ErrorImportDTO> errorList;
            XmlDocument xmlDocument = new XmlDocument();
            // LoadXml is outside the try, so malformed error text throws to Dispatcher_Tick, whose
            // catch stops polling.
            xmlDocument.LoadXml(error);
            XmlElement root = xmlDocument.DocumentElement;
            if (root != null)
            {
                // GetElementsByTagName finds error elements at any depth below the root.
                XmlNodeList errors = root.GetElementsByTagName("error");
                errorList = new List<ErrorImportDTO>();
                /**
                 * <import>
	                <error>
		                <sheet>Sheet1</sheet>
		                <fieldName>OrganizationCode</fieldName>
		                <lineNumber>1</lineNumber>
		                <value>{OrganizationCode}</value>
		                <errorCode>RES_018</errorCode>
	                </error>
                </import>
                 **/
                try
                {
                    foreach (XmlNode node in errors)
                    {
                        ErrorImportDTO rowError = new ErrorImportDTO();

                        XmlElement sheetNameElement = node["sheet"];
                        if (sheetNameElement != null)
                        {
                            rowError.SheetName = sheetNameElement.InnerText;
                        }

                        XmlElement columnErrorElement = node["fieldName"];
                        if (columnErrorElement != null)
                        {
                            rowError.ColError = columnErrorElement.InnerText;
                        }

                        XmlElement rowErrorElement = node["lineNumber"];
                        if (rowErrorElement != null)
                        {
                            // Line numbers here come from the server and are shown exactly as
                            // received. They do not pass through GetLineRow.
                            rowError.RowError = Int32.Parse(rowErrorElement.InnerText);
                        }

                        XmlElement valueErrorElement = node["value"];
                        if (valueErrorElement != null)
                        {
                            rowError.Value = valueErrorElement.InnerText;
                        }

                        XmlElement errorCodeErrorElement = node["errorCode"];
                        if (errorCodeErrorElement != null)
                        {
                            rowError.ErrorCode = errorCodeErrorElement.InnerText;
                            // The translated message gets the cell value, or the field name when
                            // no value element was present, together with the line number.
                            rowError.ErrorDescription = string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(rowError.ErrorCode)), rowError.Value ?? rowError.ColError, rowError.RowError.ToString());
                        }

                        errorList.Add(rowError);
                    }
                }
                catch (Exception e)
                {
                    Logger.Write(String.Format("An Exception in LoadErrorFromServer {0}\n{1}", e.Message, e.StackTrace), "General");
                }
                DataTable ndt = this.ItemListTable.Copy();

                // When the text held no error element, no dialog is shown.
                if (errorList.Count > 0)
                {
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, null));
                        return;
                    }));

                }
            }
        }

        /// <summary>
        /// Maps a row index in the table after empty rows were removed back to its index in the
        /// sheet range before removal. It walks removeLines and counts only kept rows. Example:
        /// removeLines = [false, true, false] and idRow = 1. j becomes 0 at i = 0, is skipped at i
        /// = 1 and becomes 1 at i = 2, so the result is 2. It returns -1 when the array is null or
        /// empty, or when idRow is beyond the number of kept rows.
        /// </summary>
        private int GetLineRow(bool[] removeLines, int idRow)
        {
            if (removeLines != null && removeLines.Count() > 0)
            {
                int j = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (!removeLines[i])
                    {
                        j++;
                    }
                    if (j == idRow)
                    {
                        return i;
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads customer codes from an Excel sheet, has the server generate member card numbers
        /// for them, and saves the result as an Excel export. It reads the file the same way
        /// ImportCustomer does, but with the loyalty format and with no timer or server job; the
        /// rest runs in importLoyaltyCard.
        /// </summary>
        public void GenerateLoyaltyCardID()
        {
            try
            {   
                // Every customer export path needs the export permission and, when the main window
                // model is present, a successful administrator approval before any file is
                // touched.
                CheckPermission(ListOperationName_New.EXP_Customer);
                // Require administrator approval
                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (mainWindowModel != null)
                {
                    // ShowDialog returns a nullable result. GetValueOrDefault turns a missing
                    // result into a refusal, and a refusal ends the method without any message.
                    if (!mainWindowModel.WindowManager.ShowDialog(new Approving_DlgModel() { ApprovalMode = ApprovalMode.ExportCustomer }).GetValueOrDefault())
                    { return; }
                }

                Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog
                {
                    DefaultExt = ".xlsx",
                    Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx",
                };
                bool? result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                if (result.Value)
                {
                    int resValidate = ValidateUtils.ValidateExcelFileImport(openFileDlg);
                    if (resValidate == 0)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.FileNotFound);
                        return;
                    }
                    else if (resValidate == 1)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_003);
                        return;
                    }

                    IsBusy = Visibility.Visible;

                    importExportDispatcher.AddJob(() =>
                    {
                        try
                        {
                            ItemListTable = new DataTable();
                            SpreadsheetGear.IWorkbook obook = Factory.GetWorkbook(openFileDlg.FileName);
                            if (formatImport4GenerateLoyaltyCard == null)
                            {
                                this.LoadFormatImport4Loyalty();
                            }
                            XmlElement root = formatImport4GenerateLoyaltyCard.DocumentElement;
                            int startRow = 1;
                            XmlElement startRowNode = root["startRow"];
                            if (startRowNode != null)
                            {
                                if (root != null && !int.TryParse(startRowNode.InnerText, out startRow))
                                {
                                    startRow = 1;
                                }
                            }
                            int rowCount = obook.Worksheets[0].UsedRange.RowCount;
                            int colCount = obook.Worksheets[0].UsedRange.ColumnCount;
                            sheetName = obook.Worksheets[0].Name;
                            SpreadsheetGear.IRange range = obook.Worksheets[0].Range[startRow - 1, 0, rowCount - 1, colCount - 1];

                            ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);

                            // Unlike the customer import, the loyalty card format has no
                            // line-number column, so its column count must equal the sheet's
                            // column count exactly.
                            if (root["columns"].ChildNodes.Count != ItemListTable.Columns.Count)
                            {
                                UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                                    return;
                                }));

                                isImporting = false;
                                return;
                            }
                            // Called on this job's thread. It shows its own messages.
                            importLoyaltyCard();
                        }
                        catch (Exception)
                        {
                            UIDispatcher.BeginInvoke(new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                                return;
                            }));
                            isImporting = false;
                        }
                        finally
                        {
                            // IsBusy is collapsed whether the job succeeded or failed.
                            IsBusy = Visibility.Collapsed;
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                // Failures before the job is queued are logged only, with no message to the user.
                IsBusy = Visibility.Collapsed;
                Logger.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Runs on importExportDispatcher after the column check. It drops empty rows and validates
        /// required cells, then sends the customer codes and saves the returned customers through
        /// exportCustomerData on the UI thread.
        /// </summary>
        private void importLoyaltyCard()
        {
            try
            {
                IsBusy = Visibility.Visible;
                // Empty rows are removed only after the column count has been checked against the
                // raw range.
                ItemListTable = FormatDataTable(ItemListTable, ref this.removeLines4GenerateLoyaltyCard);
                if (this.formatImport4GenerateLoyaltyCard == null)
                {
                    LoadFormatImport4Loyalty();
                }
                if (formatImport4GenerateLoyaltyCard == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileFormatImportNotFound"));
                    success = false;
                }
                else
                {
                    ErrorImportFileList = validateImportData(ItemListTable, this.formatImport4GenerateLoyaltyCard,
                        this.removeLines4GenerateLoyaltyCard);
                    if (ErrorImportFileList == null)
                    {
                        success = true;
                    }
                    else if (ErrorImportFileList.Count > 0)
                    {
                        // ShowErrorImportDialog reads ErrorImportFileList at the time it runs on
                        // the UI thread.
                        UIDispatcher.BeginInvoke(new Action(ShowErrorImportDialog));
                        success = false;
                    }
                    else if (ItemListTable.Rows.Count == 0)
                    {
                        UIDispatcher.BeginInvoke(new Action(() =>
                        {
                            DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                        }));
                        success = false;
                    }
                }

                // With no errors and rows remaining, success still holds the true that
                // validateImportData set, so generation runs.
                if (success)
                {
                    // The customer code is read from the second column (index 1) of each kept row.
                    // The server returns the customers with generated card numbers, and these are
                    // then exported.
                    string[] customer = new string[]{};
                    List<string> list = new List<string>();
                    foreach (DataRow id in ItemListTable.Rows)
                    {
                        list.Add(id[1].ToString().Trim());
                    }
                    customer = list.ToArray();

                    ISSMCustomerService service = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
                    // The call blocks this job thread until the server answers.
                    var result = service.GenerateMemberCardID(customer);
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        // Export permission is checked again on the UI thread just before the save
                        // dialog opens. If the check throws, the save is abandoned.
                        CheckPermission(ListOperationName_New.EXP_Customer);
                        Microsoft.Win32.SaveFileDialog save_dlg = new Microsoft.Win32.SaveFileDialog
                        {
                            DefaultExt = ".xlsx",
                            Filter = "Excel Workbook (*.xlsx)|*.xlsx"
                        };
                        bool? reuslt = DialogHelper.ShowSaveFileDialog(save_dlg);
                        App._fpreset();
                        if (reuslt == true)
                        {
                            // exportCustomerData writes the returned customers with the same
                            // template and column layout as the list export.
                            exportCustomerData(save_dlg, result);
                        }
                    }));
                }
                IsBusy = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                var error = LanguageResource.GetLanguage("ExcelException"); 
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    DialogHelper.ShowErrorMessage(error);
                }));
                Logger.Write(string.Format("Exception when import purchase order form excel file, exception {0}\n{1}", ex.ToString(), ex.StackTrace), "General", 1);
            }
            IsBusy = Visibility.Collapsed;
        }

        private void ShowErrorImportDialog()
        {
            MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
        }

        /// <summary>
        /// The table is changed in place and the same instance is returned. On an exception,
        /// success is set to false and the partly filtered table is still returned.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt, ref bool[] removeLines)
        {
            try
            {
                // removeLines is replaced on every call and sized to the row count before removal.
                // It therefore always describes the table passed in, not any earlier import.
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                // Rows are removed from the end backwards, so RemoveAt never shifts a row that is
                // still to be checked. removeLines is indexed by the original position, which
                // GetLineRow relies on to rebuild sheet line numbers.
                for (int j = dt.Rows.Count - 1; j >= 0; j--)
                {
                    // ExcelUtility.IsEmtyRow decides what counts as empty. Example: three rows
                    // with the middle one empty leave a two-row table and removeLines = [false,
                    // true, false].
                    if (ExcelUtility.IsEmtyRow(dt.Rows[j]))
                    {
                        dt.Rows.RemoveAt(j);
                        removeLines[j] = true;
                    }
                }

                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                Logger.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
            }
            return dt;
        }

        /// <summary>
        /// Loads the format from FormatFiles under the current directory. A missing file throws to
        /// the caller.
        /// </summary>
        private void LoadFormatImport4Loyalty()
        {
            formatImport4GenerateLoyaltyCard = new XmlDocument();
            string xmlFile = Directory.GetCurrentDirectory() + "/FormatFiles/FormatGenerateLoyaltyCardID.xml";
            formatImport4GenerateLoyaltyCard.Load(xmlFile);
        }

        #region Export
        /// <summary>
        /// Exports every customer that matches the latest search criteria to an Excel file.
        /// Permission and approval come first, then the save dialog. The server call and the
        /// workbook writing run on newExportThread.
        /// </summary>
        public void ExportToExcel()
        {

            try
            {
                CheckPermission(ListOperationName_New.EXP_Customer);
                // Require administrator approval
                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (mainWindowModel != null)
                {
                    if (!mainWindowModel.WindowManager.ShowDialog(new Approving_DlgModel() { ApprovalMode = ApprovalMode.ExportCustomer }).GetValueOrDefault())
                    { return; }
                }

                Microsoft.Win32.SaveFileDialog save_dlg = new Microsoft.Win32.SaveFileDialog
                {
                    DefaultExt = ".xlsx",
                    Filter = "Excel Workbook (*.xlsx)|*.xlsx"
                };
                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();

                if (result == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;

                this.newExportThread = new Thread(delegate ()
                {
                    try
                    {
                        // exportSearch is the shared customerSearch object itself, not a copy.
                        // maxResult is changed only for the export call, and the finally block
                        // restores the page size so later page loads are not affected.
                        customerSCO exportSearch = customerSearch;
                        var pageSize = exportSearch.maxResult;
                        customerVO[] customerListResult;
                        try
                        {
                            exportSearch.maxResult = 0;
                            customerListResult = base.dataService.exportCustomers(exportSearch);
                        }
                        finally
                        {
                            exportSearch.maxResult = pageSize;
                        }
                        // exportCustomerData sets and clears exporting itself.
                        exportCustomerData(save_dlg, customerListResult);
                    }
                    catch (Exception ex)
                    {
                        IsBusy = Visibility.Hidden;
                        exporting = false;
                        logWriter.Write(string.Format("Exception when export customer,exception{0}", ex.ToString()), "General", 2);
                        DialogHelper.ShowWarningMessage(ex.Message);
                    }
                });
                this.newExportThread.Start();

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export customer,exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same steps as exportCustomerData, plus the formatting copy below.
        /// </summary>
        private void exportCustomerDatabk(SaveFileDialog save_dlg, customerVO[] listcustomer)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            exporting = true;
            int row = 3;
            CurrentTaskStatus = constant.Exporting;
            try
            {
                Workbook workbookReport = new Workbook();
                workbookReport.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportCustomer.xlsx");
                Worksheet worksheet = workbookReport.Worksheets[0];

                // When more than one customer is exported, the formatting of template row 3 is
                // copied down to every row that will be filled.
                if (listcustomer.Count() > 1)
                {
                    String RowSelect = string.Format("A{0}:AM{1}", (row), (row));
                    // Example: with 5 customers, template row 3 is copied into A4:AM7, so rows 3
                    // to 7 carry the same formatting.
                    String PasteRow = string.Format("A{0}:AM{1}", (4), (2 + listcustomer.Count()));
                    worksheet.Range[PasteRow].CopyFrom(worksheet.Range[RowSelect], DevExpress.Spreadsheet.PasteSpecial.All);
                }
                AddToWorksheet(worksheet, listcustomer, ref row);
                workbookReport.SaveDocument(save_dlg.FileName);

                sw.Stop();



                BriviRen.Framework.LogUtil.WriteLog("Export customer data :" + sw.Elapsed.ToString(), LogCategory.Report, TraceEventType.Information);
                Console.WriteLine("Export customer data={0}", sw.Elapsed);

                IsBusy = Visibility.Hidden;
                exporting = false;
                DialogHelper.ShowMessage(LanguageResource.DataSavedSuccess, LanguageResource.Message_InfoCaption, MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                DialogHelper.ShowWarningMessage(ex.Message);
            }
        }

        /// <summary>
        /// Fills the export template with the given customers and saves it under the chosen file
        /// name, keeping exporting true while it works. Errors are shown as a warning and are not
        /// rethrown. It is called from the export thread and, for loyalty cards, from the UI
        /// thread.
        /// </summary>
        private void exportCustomerData(SaveFileDialog save_dlg, customerVO[] listcustomer)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            exporting = true;
            // Row 3 is the first data row. AddToWorksheet advances it.
            int row = 3;
            CurrentTaskStatus = constant.Exporting;
            try
            {
                Workbook workbookReport = new Workbook();
                // The template is loaded from FormatFiles under the current directory for each
                // export.
                workbookReport.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportCustomer.xlsx");
                Worksheet worksheet = workbookReport.Worksheets[0];

                AddToWorksheet(worksheet, listcustomer, ref row);
                workbookReport.SaveDocument(save_dlg.FileName);

                sw.Stop();
                BriviRen.Framework.LogUtil.WriteLog("Export customer data :" + sw.Elapsed.ToString(), LogCategory.Report, TraceEventType.Information);
                Console.WriteLine("Export customer data={0}", sw.Elapsed);

                IsBusy = Visibility.Hidden;
                exporting = false;
                DialogHelper.ShowMessage(LanguageResource.DataSavedSuccess, LanguageResource.Message_InfoCaption, MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                DialogHelper.ShowWarningMessage(ex.Message);
            }
        }

        /// <summary>
        /// Data is written from the row passed in, 3 in both callers, so the rows above it in the
        /// template stay untouched. BeginUpdate and EndUpdate batch all the cell writes into one
        /// update.
        /// </summary>
        private void AddToWorksheet(Worksheet worksheet, customerVO[] pCustomerList, ref int row)
        {
            worksheet.Cells.BeginUpdate();
            for (int i = 0; i < pCustomerList.Length; i++)
            {
                // One customer per row, columns A to AO in a fixed order. Moving a field to
                // another place in the export means changing its column letter here.
                worksheet["A" + row.ToString()].Value = pCustomerList[i].memberCardNumber;
                worksheet["B" + row.ToString()].Value = pCustomerList[i].customerCode;
                worksheet["C" + row.ToString()].Value = pCustomerList[i].lastName;
                worksheet["D" + row.ToString()].Value = pCustomerList[i].firstName;
                worksheet["E" + row.ToString()].Value = pCustomerList[i].tel2;
                worksheet["F" + row.ToString()].Value = pCustomerList[i].tel3;
                // The birthday is assembled from the separate day, month and year fields by
                // ConvertDateTime.GetDay.
                worksheet["G" + row.ToString()].Value = MivoLix.Views.Common.ConvertDateTime.GetDay(pCustomerList[i].birthdayDay, pCustomerList[i].birthdayMonth, pCustomerList[i].birthdayYear);
                worksheet["H" + row.ToString()].Value = pCustomerList[i].regionName;
                worksheet["I" + row.ToString()].Value = pCustomerList[i].country;
                worksheet["J" + row.ToString()].Value = pCustomerList[i].province;
                worksheet["K" + row.ToString()].Value = pCustomerList[i].district;
                worksheet["L" + row.ToString()].Value = pCustomerList[i].ward;
                worksheet["M" + row.ToString()].Value = pCustomerList[i].street;
                worksheet["N" + row.ToString()].Value = pCustomerList[i].address1;
                worksheet["O" + row.ToString()].Value = pCustomerList[i].FullAddress;
                worksheet["P" + row.ToString()].Value = pCustomerList[i].email;
                worksheet["Q" + row.ToString()].Value = pCustomerList[i].facebookId;
                // Sex 0 is written as Male and 1 as Female, which is the same coding Search sends.
                // Any other value leaves the cell empty.
                if (pCustomerList[i].sex == 0)
                {
                    worksheet["R" + row.ToString()].Value = "Male";
                }
                else if (pCustomerList[i].sex == 1)
                {
                    worksheet["R" + row.ToString()].Value = "Female";
                }
                worksheet["S" + row.ToString()].Value = pCustomerList[i].customerGroupName;
                worksheet["T" + row.ToString()].Value = pCustomerList[i].note;
                worksheet["U" + row.ToString()].Value = pCustomerList[i].skinType;
                worksheet["V" + row.ToString()].Value = pCustomerList[i].skinConcern;
                worksheet["W" + row.ToString()].Value = pCustomerList[i].allergiesInfo;
                worksheet["T" + row.ToString()].Value = pCustomerList[i].note;
                if (pCustomerList[i].currentLevel != null)
                {
                    if (pCustomerList[i].currentLevel.membershipLevelVO != null)
                    {
                        worksheet["X" + row.ToString()].Value = pCustomerList[i].currentLevel.membershipLevelVO.membershipName;
                        worksheet["Y" + row.ToString()].Value = pCustomerList[i].currentLevel.membershipLevelVO.levelName;
                    }
                    // Point values are cast to double before they are written.
                    worksheet["Z" + row.ToString()].Value = (double)pCustomerList[i].currentLevel.accumulationPoints;
                    worksheet["AA" + row.ToString()].Value = (double)pCustomerList[i].currentLevel.totalPoints;
                    worksheet["AB" + row.ToString()].Value = (double)pCustomerList[i].currentLevel.redeemPoints;
                    worksheet["AC" + row.ToString()].Value = (double)pCustomerList[i].currentLevel.remainPoints;
                    // DateTime.MinValue marks a date that was never set. Those cells are left
                    // blank instead of showing year 1.
                    if (!pCustomerList[i].currentLevel.expiredDate.Equals(DateTime.MinValue))
                    {
                        worksheet["AD" + row.ToString()].Value = MivoLix.Views.Common.ConvertDateTime.ConvertDateToString(pCustomerList[i].currentLevel.expiredDate, "dd/MM/yyyy");
                    }
                }
                if (!pCustomerList[i].crmJoinDate.Equals(DateTime.MinValue))
                {
                    worksheet["AE" + row.ToString()].Value = MivoLix.Views.Common.ConvertDateTime.ConvertDateToString(pCustomerList[i].crmJoinDate, "dd/MM/yyyy");
                }

                worksheet["AF" + row.ToString()].Value = pCustomerList[i].CounterCodeName;

                // Origin codes are turned into names through ListOrigin, the same way as in the
                // grid.
                worksheet["AG" + row.ToString()].Value = GetOrigin(pCustomerList[i].sourceOrigin);

                worksheet["AH" + row.ToString()].Value = pCustomerList[i].referalCode;
                if (!pCustomerList[i].joinDate.Equals(DateTime.MinValue))
                {
                    worksheet["AI" + row.ToString()].Value = MivoLix.Views.Common.ConvertDateTime.ConvertDateToString(pCustomerList[i].joinDate, "dd/MM/yyyy");
                }

                if (!pCustomerList[i].lastVisitedDate.Equals(DateTime.MinValue))
                {
                    worksheet["AJ" + row.ToString()].Value = MivoLix.Views.Common.ConvertDateTime.ConvertDateToString(pCustomerList[i].lastVisitedDate, "dd/MM/yyyy");
                }
                // Example: baCode code1 and baName name1 give "code1 - name1". With both null the
                // cell shows " - ".
                worksheet["AK" + row.ToString()].Value = String.Format("{0} - {1}", pCustomerList[i].baCode, pCustomerList[i].baName);

                worksheet["AL" + row.ToString()].Value = pCustomerList[i].consentAtName;
                worksheet["AM" + row.ToString()].Value = pCustomerList[i].interestedIn;
                worksheet["AN" + row.ToString()].Value = pCustomerList[i].brandCode;
                worksheet["AO" + row.ToString()].Value = pCustomerList[i].channelName;

                // row ends one past the last written row, and the caller sees that value through
                // ref.
                row = row + 1;
            }

            worksheet.Cells.EndUpdate();
        }
        public int Save_Dialog(SpreadsheetGear.IWorkbook reportWorkbook, Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                // A name ending in .xls is changed to .xlsx because the workbook is always saved
                // in OpenXML format. The method returns 1 when saved and 0 when saving failed and
                // the exception was not rethrown.
                if (System.IO.Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    // Example: report.xls becomes report.xlsx.
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }

                // SaveAs always uses the OpenXML workbook format.
                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return 0;
        }
        #endregion

        #region Sticker
        /// <summary>
        /// Prints stickers for all customers of the latest search. After permission and approval it
        /// asks for a .doc path and runs ExportDataSticker on newExportThread, which pages through
        /// the results itself.
        /// </summary>
        public void ExportSticker()
        {

            try
            {
                CheckPermission(ListOperationName_New.EXP_Customer);
                // Require administrator approval
                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (mainWindowModel != null)
                {
                    if (!mainWindowModel.WindowManager.ShowDialog(new Approving_DlgModel() { ApprovalMode = ApprovalMode.ExportCustomer }).GetValueOrDefault())
                    { return; }
                }

                // An empty path means the user cancelled, and no thread is started.
                string filePath = GetExportFilePath();

                if (!string.IsNullOrEmpty(filePath))
                {
                    IsBusy = Visibility.Visible;

                    this.newExportThread = new Thread(delegate ()
                    {
                        ExportDataSticker(filePath);
                    });
                    this.newExportThread.Start();
                }


            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Export file Sticker from excel
        /// </summary>
        public void ExportStickerFromFile()
        {

            try
            {
                CheckPermission(ListOperationName_New.EXP_Customer);

                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (mainWindowModel != null)
                {
                    if (!mainWindowModel.WindowManager.ShowDialog(new Approving_DlgModel() { ApprovalMode = ApprovalMode.ExportCustomer }).GetValueOrDefault())
                    { return; }
                }

                Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog
                {
                    DefaultExt = ".xlsx;.xls",
                    Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx"
                };
                bool? result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                // The file must pass ImportValidateHelper's checks. Otherwise the method ends
                // without a message.
                if (result == true && ImportValidateHelper.ValidateExcelFileImport(openFileDlg))
                {
                    // The workbook is read on the UI thread. Only building and saving the stickers
                    // run on the export thread.
                    SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(openFileDlg.FileName);

                    IWorksheet worksheet = workbook.Worksheets[0] as IWorksheet;
                    // CheckFormatFileImport tests cells A1 to C1 of the sheet, while the sticker
                    // data is later read from this used range.
                    IRange rangeFile = workbook.Worksheets[0].UsedRange;

                    if (CheckFormatFileImport(worksheet))
                    {
                        string filePath = GetExportFilePath();

                        if (!string.IsNullOrEmpty(filePath))
                        {
                            IsBusy = Visibility.Visible;

                            this.newExportThread = new Thread(delegate ()
                            {
                                // fromFile set to true makes ExportDataSticker read the range
                                // instead of the search results.
                                ExportDataSticker(filePath, true, rangeFile);
                            });
                            this.newExportThread.Start();
                        }
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    }
                }

            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Check excel file format
        /// </summary>
        /// <param name="wsFile"></param>
        /// <returns></returns>
        private bool CheckFormatFileImport(IWorksheet wsFile)
        {
            // The sticker source sheet must have name, address and phone in A1, B1 and C1,
            // compared case-insensitively. All three cells are checked even after one has failed.
            bool result = true;
            if (!IMPORT_COL_ONE.Equals(ImportValidateHelper.GetSingleRangeValue(wsFile.Cells[REF_COL_ONE]), StringComparison.OrdinalIgnoreCase))
            {
                result = false;
            }
            if (!IMPORT_COL_TWO.Equals(ImportValidateHelper.GetSingleRangeValue(wsFile.Cells[REF_COL_TWO]), StringComparison.OrdinalIgnoreCase))
            {
                result = false;
            }
            if (!IMPORT_COL_THREE.Equals(ImportValidateHelper.GetSingleRangeValue(wsFile.Cells[REF_COL_THREE]), StringComparison.OrdinalIgnoreCase))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Get path to export file word
        /// </summary>
        /// <returns></returns>
        private string GetExportFilePath()
        {
            string filePath = string.Empty;
            Microsoft.Win32.SaveFileDialog save_dlg = new Microsoft.Win32.SaveFileDialog
            {
                DefaultExt = ".doc",
                Filter = "Word Document (*.doc)|*.doc"
            };
            bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
            App._fpreset();
            // A cancelled dialog leaves the empty string, which callers treat as a cancel.
            if (result == true)
            {
                filePath = save_dlg.FileName;
            }

            return filePath;
        }

        /// <summary>
        /// Get customer data from search
        /// </summary>
        /// <returns>A4StickerListData</returns>
        private A4StickerListData getStickerData()
        {
            A4StickerListData data = new A4StickerListData();
            List<customerVO> listData = new List<customerVO>();

            // Paging starts at page 1 and stops at MAX_PAGE from the last GetPages, so the
            // stickers cover the last search and not filters edited since.
            customerSearch.currentPage = 1;

            // Every page from 1 to MAX_PAGE is fetched with the last search criteria.
            // customerSearch.currentPage is left at MAX_PAGE + 1; LoadingData sets it again before
            // its next query.
            while (customerSearch.currentPage <= this.MAX_PAGE)
            {
                var customerListResult = dataService.searchCustomers(customerSearch);
                if (customerListResult != null)
                {
                    listData.AddRange(customerListResult);
                }
                customerSearch.currentPage++;
            }

            // Stickers are printed two per item. Example: 5 customers give pairs (0, 1) and (2,
            // 3), and then customer 4 goes alone in the odd item with its second slot null.
            bool isOdd = listData.Count % 2 == 0 ? false : true;
            int lenghtCount = listData.Count;
            // With no customers, lenghtCount - 1 is -1, the loop does not run, isOdd is false and
            // the result is empty.
            for (int i = 0; i < lenghtCount - 1; i += 2)
            {
                A4StickerItem item = new A4StickerItem();
                item.SetData(listData[i].FullName, listData[i + 1].FullName, listData[i].tel2, listData[i + 1].tel2, listData[i].FullAddress, listData[i + 1].FullAddress);
                data.Add(item);
            }

            if (isOdd)
            {
                int j = lenghtCount - 1;
                A4StickerItem item = new A4StickerItem();
                item.SetData(listData[j].FullName, null, listData[j].tel2, null, listData[j].FullAddress, null);
                data.Add(item);
            }

            return data;
        }

        /// <summary>
        /// Header texts and their cells for the sticker source sheet, and the column index of each
        /// field inside the range.
        /// </summary>
        private static string IMPORT_COL_ONE = "name";
        private static string IMPORT_COL_TWO = "address";
        private static string IMPORT_COL_THREE = "phone";
        private static int IMPORT_COL_ONE_INDEX = 0;
        private static int IMPORT_COL_TWO_INDEX = 1;
        private static int IMPORT_COL_THREE_INDEX = 2;
        private static string REF_COL_ONE = "A1";
        private static string REF_COL_TWO = "B1";
        private static string REF_COL_THREE = "C1";
        /// <summary>
        /// Get data form from IRange
        /// </summary>
        /// <param name="rangeData"></param>
        /// <returns>A4StickerListData</returns>
        private A4StickerListData getStickerDataFromIRange(IRange rangeData)
        {
            A4StickerListData data = new A4StickerListData();

            // Row 0 holds the name, address and phone headers, so reading starts at row 1. Rows
            // are taken two at a time, one per sticker half, and reading stops at the first row
            // with an empty name.
            int rowNumber = 1;
            while (true)
            {
                A4StickerItem item = new A4StickerItem();
                // Name, address and phone are read from columns 0, 1 and 2 of the range.
                string col1 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber, IMPORT_COL_ONE_INDEX]);
                if (string.IsNullOrEmpty(col1))
                    break;
                string col2 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber, IMPORT_COL_TWO_INDEX]);
                string col3 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber, IMPORT_COL_THREE_INDEX]);
                item.Name1 = col1;
                item.Address1 = col2;
                item.Phone1 = col3;

                string col4 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber + 1, IMPORT_COL_ONE_INDEX]);
                // An empty name in the second row leaves the right half of the sticker blank. The
                // next loop pass then stops at the row after it.
                if (!string.IsNullOrEmpty(col4))
                {
                    string col5 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber + 1, IMPORT_COL_TWO_INDEX]);
                    string col6 = ImportValidateHelper.GetSingleRangeValue(rangeData[rowNumber + 1, IMPORT_COL_THREE_INDEX]);
                    item.Name2 = col4;
                    item.Address2 = col5;
                    item.Phone2 = col6;
                }

                data.Add(item);
                rowNumber = rowNumber + 2;
            }

            return data;
        }

        public void test()
        {
            Workbook workbookReport = new Workbook();

            workbookReport.Worksheets.Add();
        }

        /// <summary>
        /// Export Sticker
        /// </summary>
        /// <param name="filePath"></param>
        public void ExportDataSticker(string filePath, bool fromFile = false, IRange rangeFile = null)
        {
            // Runs on newExportThread. It builds the sticker data from the file range or from the
            // latest search, saves it and reports the outcome; errors are logged and shown, not
            // rethrown.
            try
            {
                A4StickerListData listData;

                if (fromFile)
                    listData = getStickerDataFromIRange(rangeFile);
                else
                    listData = getStickerData();

                saveExportStickerFile(filePath, listData);
            }
            catch (Exception ex)
            {
                exporting = false;
                IsBusy = Visibility.Collapsed;
                logWriter.Write(string.Format("Exception when ExportDataSticker,exception{0}", ex.ToString()), "General", 2);
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("EXPORT_FAIL"));
                return;
            }

            exporting = false;
            IsBusy = Visibility.Collapsed;
            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
        }

        /// <summary>
        /// Save to export file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="listData"></param>
        private void saveExportStickerFile(string filePath, A4StickerListData listData)
        {
            // The sticker report is produced on A4 paper and written as RTF, which is why the save
            // dialog offers a .doc file.
            A4Sticker report = new A4Sticker(listData);
            XlsxExportOptions myXlsExportOptions = new XlsxExportOptions();
            myXlsExportOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;

            report.PaperKind = System.Drawing.Printing.PaperKind.A4;

            RtfExportOptions options = new RtfExportOptions();
            options.ExportMode = RtfExportMode.SingleFilePageByPage;
            //clearPrintWaring
            report.ShowPrintMarginsWarning = false;
            // The report pages are created before they are exported to RTF.
            report.CreateDocument();
            report.ExportToRtf(filePath, options);
        }
        #endregion
    }
}
