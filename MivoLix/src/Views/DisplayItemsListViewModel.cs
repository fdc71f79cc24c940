/*
 * Backs the item-list tab. It builds an itemSCO search from a keyword and several filter lists,
 * counts the matches to build the page list, and loads one page at a time; from the list the user
 * can open, delete or export items. Exports page through a copy of the same search in blocks of
 * 1000 on a separate thread and fill a spreadsheet template. Imports read the first worksheet,
 * check its headers and cells against a format XML, then upload the rows as XML or JSON under a
 * server job id, and a five-second DispatcherTimer polls that job. The shared fields formatImport,
 * removeLines, success, jobId and _timer link these steps, so each import loads its format file
 * before CheckData runs.
 */
#pragma warning disable CS0614
#pragma warning disable CS0168

using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.CustomException;
using MivoLix.Models.Catalog;
using MivoLix.Models.Importer;
using MivoLix.ViewModels;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.MasterData;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SpreadsheetGear;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using BriviRen.Common.Model;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json.Linq;
using DevExpress.Spreadsheet;
using IWorkbook = SpreadsheetGear.IWorkbook;
using BusinessException = BriviRen.WSProxy.WcfCatalogService.BusinessException;
using errorImportVO = BriviRen.WSProxy.WcfCatalogService.errorImportVO;
using searchNumberVO = BriviRen.WSProxy.WcfCatalogService.searchNumberVO;

namespace MivoLix.Views
{
    /// <summary>
    /// Members such as dataService, securityService, logWriter, IsBusy, CurrentTaskStatus and
    /// UIDispatcher are not declared in this class and come from the MDITabViewBase base, which is
    /// typed here with ICatalogService.
    /// </summary>
    public class DisplayItemsListViewModel : MDITabViewBase<ICatalogService>
    {
        #region init
        /// <summary>
        /// Has the same signature as GetSmallItemsList, so LoadPage can take that method's
        /// MethodInfo and hand it to searchDispatcher. The argument array passed with it must keep
        /// the (int page, string keyword) order and types.
        /// </summary>
        private delegate void DoFunc(int page, string KeyWord);


        /// <summary>
        /// Excel formulas evaluated on the marketing-hierarchy sheet. The first counts filled
        /// header cells in A1:I1 and must equal HEADER_COUNT. Because every cell from A to H is
        /// also checked, this means A1 to H1 are filled and I1 is empty. The second takes the row
        /// number in {0} and counts filled cells from A to H; a zero ends the data scan.
        /// </summary>
        private string RANGE_CHECK_FORMAT_HEADER = "COUNTA(A1:I1)";
        private string RANGE_CHECK_EMPTY_VALUE = "COUNTA(A{0}:H{0})";
        private int HEADER_COUNT = 8;
        /// <summary>
        /// The expected header texts are lower case because CheckFormatImportMPHFile lowers the
        /// cell text before its Contains test. A cell reading "Material Code (SAP)" therefore still
        /// matches "material code".
        /// </summary>
        private string HEADER1 = "ean/upc";
        private string HEADER2 = "material code";
        private string HEADER3 = "material description";
        private string HEADER4 = "franchise";
        private string HEADER5 = "sub franchise";
        private string HEADER6 = "product group";
        private string HEADER7 = "valid from";
        private string HEADER8 = "valid to";
        /// <summary>
        /// Address templates for columns A to H. string.Format supplies the row, so HEADER2_COL
        /// with 5 gives B5.
        /// </summary>
        private string HEADER1_COL = "A{0}";
        private string HEADER2_COL = "B{0}";
        private string HEADER3_COL = "C{0}";
        private string HEADER4_COL = "D{0}";
        private string HEADER5_COL = "E{0}";
        private string HEADER6_COL = "F{0}";
        private string HEADER7_COL = "G{0}";
        private string HEADER8_COL = "H{0}";

        /// <summary>
        /// Row errors collected by GetMPHFromImportWorksheet. ImportMarketingPH replaces it with an
        /// empty list before each parse, because the parser only ever appends to it.
        /// </summary>
        private List<ErrorImportDTO> listError;
        /// <summary>
        /// The grid rows last reported by OnSelectedItems; DeleteItems reads their ids from here.
        /// </summary>
        private IList _selectionItemsList;
        private XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Init creates each numbered dispatcher and the search and import dispatchers once.
        /// firstDispatcher runs the page count, searchDispatcher the page loads and
        /// importDispatcher the marketing-hierarchy import; second to fifth only receive the job
        /// that clears CurrentTaskStatus. The plain dispatcher field is created on first use for
        /// product-class import and export.
        /// </summary>
        private CALDAVIODispatcher firstDispatcher;
        private CALDAVIODispatcher secondDispatcher;
        private CALDAVIODispatcher thirdDispatcher;
        private CALDAVIODispatcher fourthDispatcher;
        private CALDAVIODispatcher fifthDispatcher;
        private CALDAVIODispatcher searchDispatcher;
        private CALDAVIODispatcher importDispatcher;
        private CALDAVIODispatcher dispatcher;
        /// <summary>
        /// Taken by WriteXmlReorderPoint while it walks the reorder-point maps.
        /// </summary>
        private object _lock = new object();

        #region Members

        #region MaterialID
        /// <summary>
        /// Material code typed for search. SearchItem trims it and sends it as a like filter on
        /// sku; null or empty adds no sku filter.
        /// </summary>
        private string _materialCode;
        public string MaterialCode
        {
            get { return _materialCode; }
            set
            {
                _materialCode = value;
                NotifyOfPropertyChange(() => MaterialCode);
            }
        }
        #endregion

        #region EanUpc
        /// <summary>
        /// EAN/UPC typed for search; SearchItem trims it into a like filter on upc, and null or
        /// empty adds none.
        /// </summary>
        private string _eanUpc;
        public string EanUpc
        {
            get { return _eanUpc; }
            set
            {
                _eanUpc = value;
                NotifyOfPropertyChange(() => EanUpc);
            }
        }
        #endregion

        /// <summary>
        /// Set by Authorize from the import permission. It is an auto property without change
        /// notification, so a binding only sees the value present when it first reads it.
        /// </summary>
        public bool CanImport { get; set; }
        private string percentExport;
        /// <summary>
        /// The most recent export thread; each call to ExportToFile or ExportMarketingPH replaces
        /// it with a new one.
        /// </summary>
        private Thread newExportThread;
        /// <summary>
        /// Progress text written by the export loop on its worker thread, for example "33%".
        /// </summary>
        public string PercentExport
        {
            get { return percentExport; }
            set { percentExport = value; NotifyOfPropertyChange("PercentExport"); }
        }

        #region ComboboxLoad
        private bool _comboboxLoad;
        /// <summary>
        /// True once GetPages has counted at least one record and filled PageItemsList; false when
        /// nothing matches.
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
        #endregion

        #region CanViewItemList
        /// <summary>
        /// View permission read by Authorize; when it is false, Authorize throws before the rest of
        /// Init runs.
        /// </summary>
        private bool _CanViewItemList;
        #endregion

        #region Command
        /// <summary>
        /// Init creates both commands: PagingCmd reloads the current page through GetItemList,
        /// SearchCmd runs SearchItemByNo.
        /// </summary>
        public ICommand PagingCmd { get; set; }
        public ICommand SearchCmd { get; set; }
        #endregion

        #region KeywordItemSearch
        /// <summary>
        /// Free-text keyword. It reaches the search only through SearchItemByNo, the keyword
        /// constructor, Init and Clear, which copy it into advancedSearchText; typing alone changes
        /// nothing in _itemSearch.
        /// </summary>
        private string _keywordItemSearch;
        public string KeywordItemSearch
        {
            get { return _keywordItemSearch; }
            set
            {
                _keywordItemSearch = value;
                NotifyOfPropertyChange("KeywordItemSearch");
            }
        }
        #endregion

        #region PageSelected
        private int pageSelected = 1;
        /// <summary>
        /// One-based page number, or 0 when GetPages finds no records. The setter also raises the
        /// four Can* guards. Caliburn.Micro binds these by name to the GoFirst, GoPrevious, GoNext
        /// and GoLast actions, so the navigation buttons enable and disable as the page changes.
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
        #endregion

        #region PageItemsList
        private BindableCollection<int> _pageItemsList;
        /// <summary>
        /// The numbers 1 to MAX_PAGE for the page picker. GetPages rebuilds this as a new
        /// collection on every count.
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
        #endregion

        #region SelectedItem
        private itemDetailVO _selectedItem;
        /// <summary>
        /// The row OnSelectedItem opens in the editor. GetItemList sets it to the first row only
        /// when rows are already present.
        /// </summary>
        public itemDetailVO SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        #endregion

        #region ItemsList
        private BindableCollection<itemDetailVO> _itemsList;
        /// <summary>
        /// GetSmallItemsList replaces the whole collection with a new one, so it is the setter's
        /// notification that refreshes the grid. Calling Clear on the existing instance only blanks
        /// the grid while a load runs.
        /// </summary>
        public BindableCollection<itemDetailVO> ItemsList
        {
            get
            {
                return _itemsList;
            }
            set
            {
                _itemsList = value;
                NotifyOfPropertyChange("ItemsList");
            }
        }
        #endregion

        #region IdsList
        /// <summary>
        /// Rebuilt by each DeleteItems call from the ids of the selected rows, then sent to the
        /// delete service.
        /// </summary>
        public List<long> IdsList { get; set; }
        #endregion

        #region _itemSearch
        /// <summary>
        /// The live search condition. GetPages counts with it, GetSmallItemsList loads pages with
        /// it, and the exports clone it. Init, SearchItem and Clear replace it with a new object;
        /// SearchItemByNo and GetSmallItemsList change its fields in place.
        /// </summary>
        public itemSCO _itemSearch;

        #endregion

        #region CanGoFirst
        /// <summary>
        /// True on any page above 1. On page 3 of 5, for example, both CanGoFirst and CanGoPrevious
        /// are true.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }
        #endregion

        #region CanGoPrevious
        /// <summary>
        /// Uses the same rule as CanGoFirst: every page above 1 has a previous page.
        /// </summary>
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }
        #endregion

        #region CanGoNext
        /// <summary>
        /// Needs a real current page (not 0), a page after it, and more than one page in total.
        /// With MAX_PAGE 5, page 4 gives true and page 5 false. With MAX_PAGE 1 it is always false,
        /// and before the first count MAX_PAGE is 0, so it is false there too.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }
        #endregion

        #region CanGoLast
        /// <summary>
        /// Uses the same rule as CanGoNext: the last page can be reached only when a later page
        /// exists.
        /// </summary>
        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }
        #endregion

        #region Department
        public string[] Departments { get; set; }
        #endregion

        #region SubDepartment
        public string[] SubDepartments { get; set; }
        #endregion

        #region Class
        public string[] Classes { get; set; }
        #endregion

        #region SubClass
        public string[] SubClasses { get; set; }
        #endregion

        #region Brand
        public string[] Brands { get; set; }
        #endregion

        #region Category
        public string[] Categories { get; set; }
        #endregion

        #region LstBrand
        /// <summary>
        /// The Lst* properties hold the values picked in multi-select filter controls. SearchItem
        /// copies each one into a string[], so every entry must be a string. InitDataSearch and
        /// Clear reset them to zero-length arrays, so an untouched filter has Count 0 and adds
        /// nothing to the search.
        /// </summary>
        IList _lstBrand;
        public IList LstBrand
        {
            get { return _lstBrand; }
            set
            {
                _lstBrand = value;
                NotifyOfPropertyChange(() => LstBrand);
            }
        }

        #endregion

        #region LstAxis
        IList _lstAxis;
        public IList LstAxis
        {
            get { return _lstAxis; }
            set
            {
                _lstAxis = value;
                NotifyOfPropertyChange(() => LstAxis);
            }
        }

        #endregion

        #region LstFunction
        IList _lstFunction;
        public IList LstFunction
        {
            get { return _lstFunction; }
            set
            {
                _lstFunction = value;
                NotifyOfPropertyChange(() => LstFunction);
            }
        }
        #endregion

        #region IsVALVORIADivision
        /// <summary>
        /// An exact, case-sensitive comparison against the terminal's configured division. A
        /// differently cased value gives false, and a null Division throws.
        /// </summary>
        public bool IsVALVORIADivision
        {
            get
            {
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return true;
                }
                return false;
            }
        }


        #endregion

        #region LstCategory
        IList _lstCategory;
        public IList LstCategory
        {
            get { return _lstCategory; }
            set
            {
                _lstCategory = value;
                NotifyOfPropertyChange(() => LstCategory);
            }
        }

        #endregion

        #region LstFranchise
        IList _lstFranchise;
        public IList LstFranchise
        {
            get { return _lstFranchise; }
            set
            {
                _lstFranchise = value;
                NotifyOfPropertyChange(() => LstFranchise);
            }
        }

        #endregion

        #region LstSubFranchise
        IList _lstSubFranchise;
        public IList LstSubFranchise
        {
            get { return _lstSubFranchise; }
            set
            {
                _lstSubFranchise = value;
                NotifyOfPropertyChange(() => LstSubFranchise);
            }
        }

        #endregion

        #region LstColor
        IList _lstColor;
        public IList LstColor
        {
            get { return _lstColor; }
            set
            {
                _lstColor = value;
                NotifyOfPropertyChange(() => LstColor);
            }
        }
        #endregion

        #region LstMaterialType
        IList _lstMaterialType;
        public IList LstMaterialType
        {
            get { return _lstMaterialType; }
            set
            {
                _lstMaterialType = value;
                NotifyOfPropertyChange(() => LstMaterialType);
            }
        }
        #endregion

        #region LstStatus
        IList _lstStatus;
        public IList LstStatus
        {
            get { return _lstStatus; }
            set
            {
                _lstStatus = value;
                NotifyOfPropertyChange(() => LstStatus);
            }
        }
        #endregion

        #region LstItemType
        /// <summary>
        /// Item-type codes as text; SearchItem parses them to doubles for itemTypeVO. An empty
        /// selection still restricts the search, because SearchItem then falls back to every code
        /// in ItemTypeList.
        /// </summary>
        IList lstItemType;
        public IList LstItemType
        {
            get { return lstItemType; }
            set
            {
                lstItemType = value;
                NotifyOfPropertyChange(() => LstItemType);
            }
        }

        /// <summary>
        /// Filled by InitDataSearch from the ITEM_STATUS type class; it stays empty when the lookup
        /// returns null.
        /// </summary>
        public BindableCollection<typeVO> LstItemStatus { get; set; }

        /// <summary>
        /// Item types from master data with code 1 removed. Init and SearchItem turn its codes into
        /// the default type filter.
        /// </summary>
        public BindableCollection<typeVO> ItemTypeList { get; set; }

        /// <summary>
        /// Every category of class MATERIAL_TYPE, loaded by InitDataSearch.
        /// </summary>
        public BindableCollection<categoryVO> MaterialTypeList { get; set; }

        #endregion

        #region EditFlag
        private bool _editFlag;
        /// <summary>
        /// When CanEdit is false the setter keeps the old value but still raises the notification.
        /// A bound control then re-reads the property and falls back to the stored value.
        /// </summary>
        public bool EditFlag
        {
            get { return _editFlag; }
            set
            {
                if (CanEdit)
                {
                    _editFlag = value;
                }

                NotifyOfPropertyChange(() => EditFlag);
            }
        }
        #endregion

        #region DeleteFlag
        private bool _deleteFlag;
        /// <summary>
        /// Works like EditFlag but is gated by CanDelete: the value is kept only when deletion is
        /// allowed, and the notification is raised either way.
        /// </summary>
        public bool DeleteFlag
        {
            get { return _deleteFlag; }
            set
            {
                if (CanDelete)
                {
                    _deleteFlag = value;
                }

                NotifyOfPropertyChange(() => DeleteFlag);
            }
        }
        #endregion

        #region CanAdd
        public bool CanAdd
        {
            get; set;
        }
        #endregion

        #region CanEdit
        /// <summary>
        /// Set by Authorize from the edit permission. It gates EditFlag; OnSelectedItem checks the
        /// same permission again before it opens an editor.
        /// </summary>
        public bool CanEdit
        {
            get; set;
        }
        #endregion

        #region CanDelete
        public bool CanDelete
        {
            get; set;
        }
        #endregion

        #region CanExport
        /// <summary>
        /// Set from the list-export permission. ExportToFile and ExportMarketingPH still call
        /// CheckPermission for the same operation before they export.
        /// </summary>
        public bool CanExport
        {
            get; set;
        }
        #endregion

        #endregion

        #region MAX_PAGE
        /// <summary>
        /// Page count computed by GetPages. It is 0 until the first count finishes.
        /// </summary>
        private int MAX_PAGE;
        #endregion

        #region MAX_RESULT_EX
        /// <summary>
        /// Number of rows requested per call during export. The page arithmetic in both export
        /// methods uses the literal 1000, so the two values must change together.
        /// </summary>
        int MAX_RESULT_EX = 1000;
        #endregion
        /// <summary>
        /// Total number of matches from the last CountItem call in GetPages.
        /// </summary>
        private long MAX_RECORDS;

        /// <summary>
        /// InitDataSearch must run before Init, because Init reads ItemTypeList to build the
        /// default item-type filter. After that a first page load and a page count are started.
        /// </summary>
        public DisplayItemsListViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/item_list.png";
            InitDataSearch();
            Init();
            GetItemList();
            GetPages();
        }
        /// <summary>
        /// Lay du lieu ng search
        /// </summary>
        private void InitDataSearch()
        {
            // Each filter starts as a zero-length array, an IList with Count 0. SearchItem's Count
            // > 0 tests skip it until the user picks values.
            LstAxis = new ArrayList[0];
            LstFranchise = new ArrayList[0];
            LstSubFranchise = new ArrayList[0];
            LstCategory = new ArrayList[0];
            LstFunction = new ArrayList[0];
            LstColor = new ArrayList[0];
            LstBrand = new ArrayList[0];
            LstStatus = new ArrayList[0];
            LstMaterialType = new ArrayList[0];
            LstItemType = new ArrayList[0];
            var masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // The empty catch at the end of this block swallows any failure in these lookups.
            // Lists built before the failure are kept and later ones stay null or empty; an empty
            // ItemTypeList means Init sets no type filter.
            try
            {
                LstItemStatus = new BindableCollection<typeVO>();

                var cache = masterDataService.GetTypeByClass("ITEM_STATUS");
                if (cache != null)
                {
                    LstItemStatus.AddRange(cache);
                }


                ItemTypeList = new BindableCollection<typeVO>();
                var itemTypes = masterDataService.GetTypeByClass(TypeClass.ITEM_TYPE);
                if (itemTypes != null)
                {
                    // Codes are parsed with int.Parse, so a non-numeric code throws and ends the
                    // whole lookup in the empty catch. Dropping type 1 here also keeps it out of
                    // the default type filter that Init and SearchItem build from ItemTypeList.
                    itemTypes = itemTypes.Where(x => int.Parse(x.code) != 1).ToArray();
                    ItemTypeList.AddRange(itemTypes);
                    // Constants.dictionaryItemType is a static code-to-name map visible outside
                    // this view. It is overwritten every time this lookup runs.
                    Constants.dictionaryItemType = itemTypes.ToDictionary(x => x.code, y => y.name);
                }

                MaterialTypeList = new BindableCollection<categoryVO>();

                // A categorySCO with only categoryClass set asks for every category of that class.
                categorySCO cate = new categorySCO();
                cate.categoryClass = CategoryConstant.MATERIAL_TYPE;
                var sourceCate = masterDataService.SearchCategory(cate);
                if (sourceCate != null)
                {
                    MaterialTypeList.AddRange(sourceCate);
                }

                // These two are auto properties without their own change notification, so the view
                // is told about them here once they are filled.
                NotifyOfPropertyChange(() => LstItemStatus);
                NotifyOfPropertyChange(() => MaterialTypeList);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Opens the list filtered by a keyword. It skips InitDataSearch, so ItemTypeList and the
        /// Lst* filters stay null and no item-type filter is set. The keyword is trimmed before it
        /// becomes the search text.
        /// </summary>
        public DisplayItemsListViewModel(string keyWord)
        {
            Init();
            if (keyWord != null) keyWord = keyWord.Trim();
            // This chained assignment gives the visible keyword and the search condition the same
            // trimmed text. Init must have created _itemSearch before this line runs.
            _itemSearch.advancedSearchText
                = KeywordItemSearch = keyWord;

            GetItemList();
            GetPages();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Init()
        {
            try
            {
                logWriter.Write("Begin init", "General", 2);
                // Authorize runs first. Without view permission it throws, the catch below passes
                // that to the UI policy, and none of the later setup in this method runs.
                Authorize();
                // l_xmlProvider is the application's language resource, kept for later message
                // lookups by tag name.
                l_xmlProvider = Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider;
                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ItemsList");
                // Starts a new search on the current page with deleteFlag false.
                // deleteFlagSpecified true is the usual companion flag of XML-serialised proxies;
                // it makes the false value actually get sent.
                _itemSearch = new itemSCO
                {
                    advancedSearchText = KeywordItemSearch,
                    currentPage = PageSelected,
                    maxResult = Constants.MAX_RECORD,
                    deleteFlag = false,
                    deleteFlagSpecified = true
                };

                // Every type code that parses as a number joins the @in filter, and non-numeric
                // codes are skipped. When none parse, itemTypeVO is null and the server gets no
                // type restriction.
                if (ItemTypeList != null && ItemTypeList.Count > 0)
                {
                    List<double?> itemTypeLst = new List<double?>();

                    ItemTypeList.Apply(x =>
                    {
                        double tmpInt;
                        if (double.TryParse(x.code, out tmpInt))
                        {
                            itemTypeLst.Add(tmpInt);
                        }
                    });

                    if (itemTypeLst.Count > 0)
                    {
                        _itemSearch.itemTypeVO = new searchNumberVO
                        {
                            @in = itemTypeLst.ToArray()
                        };
                    }
                    else
                    {
                        _itemSearch.itemTypeVO = null;
                    }
                }

                // ItemsList must exist before GetItemList calls Clear on it.
                ItemsList = new BindableCollection<itemDetailVO>();
                ComboboxLoad = false;
                // The dispatchers are built here so that the GetItemList and GetPages calls in
                // both constructors find them.
                firstDispatcher = new CALDAVIODispatcher(true);
                secondDispatcher = new CALDAVIODispatcher(true);
                thirdDispatcher = new CALDAVIODispatcher(true);
                fourthDispatcher = new CALDAVIODispatcher(true);
                fifthDispatcher = new CALDAVIODispatcher(true);
                searchDispatcher = new CALDAVIODispatcher(true);
                importDispatcher = new CALDAVIODispatcher(true);
                SearchCmd = new DelegateCommand(SearchItemByNo);
                PagingCmd = new DelegateCommand(GetItemList);
            }
            catch (Exception ex)
            {
                // The exception leaves Init only if the policy asks for a rethrow. Otherwise setup
                // simply stops at the step that failed.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            logWriter.Write("End init", "General", 2);
        }

        /// <summary>
        /// Authorize 
        /// </summary>
        private void Authorize()
        {
            // With no security service nothing is authorised. CanEdit, CanImport and CanExport
            // keep false, and no exception is thrown.
            if (this.securityService != null)
            {
                _CanViewItemList = securityService.Authorize(ListOperationName_New.V_Item_L);
                CanEdit = securityService.Authorize(ListOperationName_New.E_Item);
                CanImport = securityService.Authorize(ListOperationName_New.I_Item);
                CanExport = securityService.Authorize(ListOperationName_New.EXP_Item_L);
                if (!_CanViewItemList)
                {
                    // Opening the list without view permission throws. Init passes it to the
                    // exception policy.
                    throw new SecurityException(ListOperationName_New.V_Item_L, securityService.CurrentUser.StaffCode, "");
                }
            }
        }
        #endregion

        #region Paging
        /// <summary>
        /// Get Pages
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            // Counts the matches for _itemSearch on firstDispatcher, then rebuilds MAX_PAGE, the
            // page list and the picker state from that count.
            firstDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = dataService.CountItem(_itemSearch);
                    // Divides and then rounds up. With a page size of 20, 45 records give 45 / 20
                    // = 2 with remainder 5, so MAX_PAGE becomes 3; exactly 40 records give 2.
                    MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                    if (MAX_RECORDS % Constants.MAX_RECORD != 0)
                    {
                        MAX_PAGE++;
                    }
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        // Any successful count sends the view back to page 1, whatever page was
                        // selected before.
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++)
                        {
                            if (!PageItemsList.Contains(i))
                            {
                                PageItemsList.Add(i);
                            }
                        }
                        ComboboxLoad = true;
                    }
                    else
                    {
                        // With no records the page is set to 0, which turns off all four
                        // navigation guards, and a not-found warning is shown.
                        PageSelected = 0;
                        ComboboxLoad = false;
                        string message = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(message);
                    }
                }
                catch (EndpointNotFoundException ex)
                {
                    string message = LanguageResource.ServerDisconnect;
                    string title = LanguageResource.Warning;
                    DialogHelper.ShowWarningMessage(message);
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }));
        }
        /// <summary>
        /// Load Page
        /// </summary>
        private void LoadPage()
        {
            logWriter.Write("Begin load page for itemsList", "General", 2);
            try
            {
                // The page number is read once here and passed as an argument, so the job loads
                // the page that was selected when it was queued.
                int page = PageSelected;
                ItemsList.Clear();
                IsBusy = Visibility.Visible;
                // AddJob receives this instance, the MethodInfo taken from the DoFunc delegate,
                // and an argument array that must match GetSmallItemsList's (int, string) order.
                searchDispatcher.AddJob(this, new DoFunc(GetSmallItemsList).Method, new object[] { page, KeywordItemSearch });
            }
            catch (Exception ex)
            {
                logWriter.Write("End load page for itemsList", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        private void GetSmallItemsList(int page, string KeyWord)
        {
            logWriter.Write("Begin get small ItemsList", "General", 2);
            try
            {
                // The page is written into the shared _itemSearch, so a later count or export
                // clone sees this page too. Every other filter comes unchanged from the search
                // that built _itemSearch.
                _itemSearch.currentPage = page;
                var items = dataService.searchItem(_itemSearch);
                if (items != null)
                {
                    // A new collection replaces the old one, so the grid refreshes through the
                    // setter's notification. When the service returns null, the list stays as
                    // LoadPage cleared it.
                    ItemsList = new BindableCollection<itemDetailVO>();
                    ItemsList.AddRange(items);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End get small ItemsList", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            // Reached after success and also after an exception the policy did not rethrow, so the
            // busy indicator is turned off in both cases.
            IsBusy = Visibility.Collapsed;
        }
        #endregion

        #region ItemsList
        public void GetItemList()
        {
            LogUtil.WriteLog("BEGIN GetItemList", LogCategory.General, TraceEventType.Information);
            var dc = Application.Current.MainWindow.DataContext;
            logWriter.Write("Begin get ItemsList", "General", 2);
            IsBusy = Visibility.Visible;
            try
            {
                // Clears the grid and has LoadPage fetch the current page. It does not recount
                // pages, so callers that change the search also call GetPages.
                ItemsList.Clear();
                CurrentTaskStatus = "Loading Items...";
                LoadPage();

                JobWithoutParam noCatalogJob = null;
                // A single job instance that clears the status text is queued on each of the five
                // numbered dispatchers.
                noCatalogJob = new JobWithoutParam(() =>
                {
                    CurrentTaskStatus = "";
                });
                firstDispatcher.AddJob(noCatalogJob);
                secondDispatcher.AddJob(noCatalogJob);
                thirdDispatcher.AddJob(noCatalogJob);
                fourthDispatcher.AddJob(noCatalogJob);
                fifthDispatcher.AddJob(noCatalogJob);

                // The first row is selected only when ItemsList already holds rows at this point.
                if (ItemsList.Count > 0)
                {
                    SelectedItem = ItemsList[0];
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End get ItemsList", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END GetItemList", LogCategory.General, TraceEventType.Information);
        }

        #endregion

        #region Close
        /// <summary>
        /// Close this instance.
        /// </summary>
        public void Close()
        {
            // While an import is running the user must confirm closing; answering No keeps the tab
            // open.
            if (IsImport)
            {
                var result = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.No == result)
                {
                    return;
                }
            }
            // The poll timer is unhooked and stopped so that Dispatcher_Tick does not keep
            // querying the job after the tab closes.
            if (_timer != null)
            {
                _timer.Tick -= Dispatcher_Tick;
                _timer.Stop();
            }
            this.TryClose();
        }
        #endregion

        #region Update Item For CourseListView

        /// <summary>
        /// Copies brandCode and countryOrg from item_2 onto item_1 and leaves every other field of
        /// item_1 unchanged.
        /// </summary>
        private void Copy(itemVO item_1, itemVO item_2)
        {
            item_1.brandCode = item_2.brandCode;
            item_1.countryOrg = item_2.countryOrg;
        }

        #endregion

        #region OnSelectedItem

        /// <summary>
        /// Ons the selected item.
        /// </summary>
        public void OnSelectedItem()
        {
            logWriter.Write("Begin double click on selected item", "General", 2);
            try
            {
                // Edit permission is checked on every open. A missing permission throws a
                // SecurityException that goes through the same UI policy as other errors.
                if (!this.securityService.Authorize(ListOperationName_New.E_Item))
                    throw new SecurityException(ListOperationName_New.E_Item, this.securityService.CurrentUser.StaffCode, "");
                if (SelectedItem != null)
                {
                    // Any item editor already open is closed first, so at most one
                    // EditItemViewModel tab is opened from here.
                    EditItemViewModel itemVm = MainView.GetMDIView<EditItemViewModel>();
                    if (itemVm != null)
                    {
                        itemVm.TryClose();
                    }
                    EditItemViewModel ucDetail;
                    ucDetail = new EditItemViewModel(SelectedItem);
                    MainView.ActivateItem(ucDetail);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End double click on selected item", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        #endregion

        #region GoFirst
        /// <summary>
        /// Goes the first page.
        /// </summary>
        public void GoFirst()
        {
            // GetItemList runs even when the guard is false, so pressing GoFirst on page 1 just
            // reloads page 1.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetItemList();
        }
        #endregion

        #region GoPrevious
        /// <summary>
        /// Go to the previous page.
        /// </summary>
        public void GoPrevious()
        {
            // Steps back one page when allowed; on page 1 the current page is simply reloaded.
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            GetItemList();
        }
        #endregion

        #region GoNext
        /// <summary>
        /// Go to the next page.
        /// </summary>
        public void GoNext()
        {
            // Steps forward one page when allowed. On the last page, or when MAX_PAGE is still 0,
            // the current page is reloaded instead.
            if (CanGoNext)
            {
                PageSelected++;
            }
            GetItemList();
        }

        #endregion

        #region GoLast
        /// <summary>
        /// Go to the last page.
        /// </summary>
        public void GoLast()
        {
            // Jumps straight to MAX_PAGE: from page 2 of 7 it loads page 7. When CanGoLast is
            // false the current page is reloaded.
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            GetItemList();
        }
        #endregion

        #region DeleteItems
        /// <summary>
        /// Deletes the items.
        /// </summary>
        public void DeleteItems()
        {
            logWriter.Write("Begin delete Items", "General", 2);
            // Nothing is deleted without a selection; a null or empty selection shows an error
            // instead.
            if (_selectionItemsList != null && _selectionItemsList.Count > 0)
            {
                l_xmlProvider = Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider;
                string message = LanguageResource.DeleteItemMessage;
                string title = LanguageResource.ConfirmMessage;
                // Deletion goes ahead only when the user answers Yes to the confirmation.
                if (DialogHelper.ShowMessage(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        IdsList = new List<long>();
                        // Only selected entries that cast to itemVO contribute an itemId; any
                        // other entries are skipped without notice.
                        foreach (var selected in _selectionItemsList)
                        {
                            itemVO currentItem = selected as itemVO;
                            if (currentItem != null)
                            {
                                IdsList.Add(currentItem.itemId);
                            }
                        }

                        dataService.DeleteItems(IdsList.ToArray());
                        // When the number of deleted ids equals the rows on the page, the page is
                        // now empty. On page 2 or later the view steps back a page and reloads; on
                        // page 1 it clears the grid and the page list. In both cases GetPages then
                        // recounts. Otherwise the current page is just reloaded.
                        if (IdsList.Count == ItemsList.Count)
                        {
                            if (PageSelected > 1)
                            {
                                PageSelected -= 1;
                                GetItemList();
                            }
                            else
                            {
                                PageSelected = 1;
                                PageItemsList.Clear();
                                ItemsList.Clear();
                            }
                            GetPages();
                        }
                        else
                        {
                            GetItemList();
                        }
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        string disconnectMessage = LanguageResource.ServerDisconnect;
                        string warningTitle = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(disconnectMessage);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End delete Items", "General", 2);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            throw;
                    }
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage("You must chose at least one item!!!");
            }
        }
        #endregion

        #region SearchItemByNo
        /// <summary>
        /// Search Item By ID.
        /// </summary>
        private void SearchItemByNo()
        {
            logWriter.Write("End search item by item No from ItemsListView", "General", 2);
            try
            {
                // A null keyword becomes empty and any other keyword is trimmed, so "  ab "
                // searches for "ab". Only advancedSearchText changes; other filters already in
                // _itemSearch stay in place.
                if (KeywordItemSearch == null)
                {
                    KeywordItemSearch = "";
                }
                else
                {
                    KeywordItemSearch = KeywordItemSearch.Trim();
                }
                _itemSearch.advancedSearchText = KeywordItemSearch;
                // The page is reset to 1 before reloading, because the old page number may lie
                // beyond the new result count.
                PageSelected = 1;
                GetItemList();
                GetPages();
            }
            catch (EndpointNotFoundException ex)
            {
                string message = LanguageResource.ServerDisconnect;
                string title = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(message);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search item by item No from ItemsListView", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }
        #endregion


        #region KeyUp

        /// <summary>
        /// Keies the up.
        /// </summary>
        public void KeyUp()
        {
            logWriter.Write("Begin key up", "General", 2);
            try
            {
                // Re-raises SelectedItem so that bindings to the selected row refresh after
                // keyboard navigation.
                NotifyOfPropertyChange("SelectedItem");
            }
            catch (Exception ex)
            {
                logWriter.Write("End key up", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        #endregion

        #region OnSelectedItems
        /// <summary>
        /// Ons the selected items.
        /// </summary>
        /// <param name="list">The list.</param>
        public void OnSelectedItems(IList list)
        {
            // list must not be null, because its Count is read directly. Any selection sets both
            // flags to true and an empty one sets both to false, each still subject to the
            // permission gate in its setter.
            _selectionItemsList = list;
            if (_selectionItemsList.Count > 0)
            {
                EditFlag = DeleteFlag = true;

            }
            else
            {
                EditFlag = DeleteFlag = false;
            }

        }

        #endregion

        #region SearchItem


        public void SearchItem(KeyEventArgs key)
        {
            // Only the Return key runs the search, and a null argument counts as a direct call and
            // searches too. Dispatcher_Tick builds a Return key event so that it passes this
            // check.
            if (key != null && key.Key != Key.Return)
            {
                return;
            }

            // Each search starts from a new itemSCO, so a keyword that SearchItemByNo put into
            // advancedSearchText is not carried over.
            _itemSearch = new itemSCO();
            _itemSearch.deleteFlag = false;
            _itemSearch.deleteFlagSpecified = true;
            _itemSearch.currentPage = 1;
            _itemSearch.maxResult = Constants.MAX_RECORD;


            // Text fields become like filters on the trimmed input; empty input leaves the field
            // unset.
            if (!string.IsNullOrEmpty(MaterialCode))
            {
                _itemSearch.sku = new searchTextVO
                {
                    like = MaterialCode.Trim()
                };
            }

            if (!string.IsNullOrEmpty(EanUpc))
            {
                _itemSearch.upc = new searchTextVO
                {
                    like = EanUpc.Trim()
                };
            }

            //1
            if (LstBrand != null && LstBrand.Count > 0)
            {
                // Each non-empty multi-select list becomes an @in filter. CopyTo into string[]
                // requires every entry to be a string; an entry of any other type throws.
                string[] lstBrand = new string[LstBrand.Count];
                LstBrand.CopyTo(lstBrand, 0);

                _itemSearch.brandCode = new searchTextVO
                {
                    @in = lstBrand
                };
            }

            //2
            if (LstAxis != null && LstAxis.Count > 0)
            {
                string[] lstAxis = new string[LstAxis.Count];
                LstAxis.CopyTo(lstAxis, 0);

                _itemSearch.axeName = new searchTextVO
                {
                    @in = lstAxis
                };
            }
            //3
            if (LstFranchise != null && LstFranchise.Count > 0)
            {
                string[] lstFranchise = new string[LstFranchise.Count];
                LstFranchise.CopyTo(lstFranchise, 0);

                _itemSearch.franchiseName = new searchTextVO
                {
                    @in = lstFranchise
                };
            }

            //4
            if (LstSubFranchise != null && LstSubFranchise.Count > 0)
            {
                string[] lstSubFranchise = new string[LstSubFranchise.Count];
                LstSubFranchise.CopyTo(lstSubFranchise, 0);

                _itemSearch.subFranchiseName = new searchTextVO
                {
                    @in = lstSubFranchise
                };
            }

            //5
            if (LstCategory != null && LstCategory.Count > 0)
            {
                string[] lstCategory = new string[LstCategory.Count];
                LstCategory.CopyTo(lstCategory, 0);

                _itemSearch.categoryName = new searchTextVO
                {
                    @in = lstCategory
                };
            }

            //6
            if (LstFunction != null && LstFunction.Count > 0)
            {
                string[] lstFunction = new string[LstFunction.Count];
                LstFunction.CopyTo(lstFunction, 0);

                _itemSearch.functionName = new searchTextVO
                {
                    @in = lstFunction
                };
            }

            //7
            if (LstColor != null && LstColor.Count > 0)
            {
                string[] lstColor = new string[LstColor.Count];
                LstColor.CopyTo(lstColor, 0);

                _itemSearch.nuanceName = new searchTextVO
                {
                    @in = lstColor
                };
            }

            if (LstStatus != null && LstStatus.Count > 0)
            {
                string[] lststatus = new string[LstStatus.Count];
                LstStatus.CopyTo(lststatus, 0);

                _itemSearch.itemStatus = new searchTextVO
                {
                    @in = lststatus
                };
            }

            if (LstMaterialType != null && LstMaterialType.Count > 0)
            {
                string[] lstType = new string[LstMaterialType.Count];
                LstMaterialType.CopyTo(lstType, 0);

                _itemSearch.materialType = new searchTextVO
                {
                    @in = lstType
                };
            }

            // An explicit type selection takes precedence. Its texts are parsed as doubles,
            // unparsable ones are dropped, and if none remain the filter is null, which means all
            // types. With no selection the filter falls back to every code in ItemTypeList, which
            // excludes type 1, so a default search returns no type-1 items.
            if (LstItemType != null && LstItemType.Count > 0)
            {
                List<double?> itemTypeLst = new List<double?>();

                LstItemType.Cast<string>().Apply(x =>
                {
                    double tmpInt;
                    if (double.TryParse(x, out tmpInt))
                    {
                        itemTypeLst.Add(tmpInt);
                    }
                });

                if (itemTypeLst.Count > 0)
                {
                    _itemSearch.itemTypeVO = new searchNumberVO
                    {
                        @in = itemTypeLst.ToArray()
                    };
                }
                else
                {
                    _itemSearch.itemTypeVO = null;
                }
            }
            else if (ItemTypeList != null)
            {
                List<double?> itemTypeLst = new List<double?>();

                ItemTypeList.Apply(x =>
                {
                    double tmpInt;
                    if (double.TryParse(x.code, out tmpInt))
                    {
                        itemTypeLst.Add(tmpInt);
                    }
                });

                if (itemTypeLst.Count > 0)
                {
                    _itemSearch.itemTypeVO = new searchNumberVO
                    {
                        @in = itemTypeLst.ToArray()
                    };
                }
                else
                {
                    _itemSearch.itemTypeVO = null;
                }
            }

            // Goes to page 1, then GetPages recounts and LoadPage fetches the rows. GetItemList is
            // not used, so SelectedItem is not reset here.
            PageSelected = 1;
            GetPages();
            LoadPage();

        }
        #endregion

        #region Clear

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Resets every filter and the page but runs no search. The new _itemSearch keeps the
            // keyword but has no item-type filter until SearchItem or Init builds one.
            LstBrand = new ArrayList[0];
            LstColor = new ArrayList[0];
            LstAxis = new ArrayList[0];
            LstFranchise = new ArrayList[0];
            LstSubFranchise = new ArrayList[0];
            LstCategory = new ArrayList[0];
            LstFunction = new ArrayList[0];
            LstStatus = new ArrayList[0];
            LstMaterialType = new ArrayList[0];
            MaterialCode = string.Empty;
            LstItemType = new ArrayList[0];
            EanUpc = string.Empty;
            PageSelected = 1;
            _itemSearch = new itemSCO
            {
                advancedSearchText = KeywordItemSearch,
                currentPage = PageSelected,
                maxResult = Constants.MAX_RECORD,
                deleteFlag = false,
                deleteFlagSpecified = true
            };
        }
        #endregion
        /// <summary>
        /// Called when [list excel column names].
        /// </summary>
        /// <returns>Property[].</returns>
        private Property[] OnListExcelColumnNames()
        {
            // Returns the shared colNames array itself, not a copy.
            return colNames;
        }

        /// <summary>
        /// Export column titles with Excel number formats: "@" keeps the cell as text, "0" is a
        /// whole number, "#,##0.00" has two decimals with thousands separators, and "#,##0" is
        /// whole with separators.
        /// </summary>
        private readonly Property[] colNames =
               {new Property {Name = "Item No", ExcelNumberFormat = "@"},
            new Property {Name = "Sex", ExcelNumberFormat = "@"},
            new Property {Name = "Line", ExcelNumberFormat = "@"},
            new Property {Name = "Department", ExcelNumberFormat = "@"},
            new Property {Name = "Sub Department", ExcelNumberFormat = "@"},
            new Property {Name = "Class", ExcelNumberFormat = "@"},
            new Property {Name = "Sub Class", ExcelNumberFormat = "@"},
            new Property {Name = "Item Name", ExcelNumberFormat = "@"},
            new Property {Name = "Description", ExcelNumberFormat = "@"},
            new Property {Name = "Fabric", ExcelNumberFormat = "@"},
            new Property {Name = "Year", ExcelNumberFormat = "@"},
            new Property {Name = "Season", ExcelNumberFormat = "@"},
            new Property {Name = "Collection", ExcelNumberFormat = "@"},
            new Property {Name = "Color", ExcelNumberFormat = "@"},
            new Property {Name = "Size Group", ExcelNumberFormat = "@"},
            new Property {Name = "Size Code", ExcelNumberFormat = "@"},
            new Property {Name = "Size Name", ExcelNumberFormat = "@"},
            new Property {Name = "Min", ExcelNumberFormat = "0"},
            new Property {Name = "Max", ExcelNumberFormat = "0"},
            new Property {Name = "Brand", ExcelNumberFormat = "@"},
            new Property {Name = "Group", ExcelNumberFormat = "@"},
            new Property {Name = "Vendor", ExcelNumberFormat = "@"},
            new Property {Name = "Importer", ExcelNumberFormat = "@"},
            new Property {Name = "Origin", ExcelNumberFormat = "@"},
            new Property {Name = "Article Code", ExcelNumberFormat = "@"},
            new Property {Name = "Fabric Code", ExcelNumberFormat = "@"},
            new Property {Name = "Color Code", ExcelNumberFormat = "@"},
            new Property {Name = "Factory Code", ExcelNumberFormat = "@"},
            new Property {Name = "Fabric Description", ExcelNumberFormat = "@"},
            new Property {Name = "Color Description", ExcelNumberFormat = "@"},
            new Property {Name = "Cost USD", ExcelNumberFormat = "#,##0.00"},
            new Property {Name = "Cost EUR", ExcelNumberFormat = "#,##0.00"},
            new Property {Name = "Cost HKD", ExcelNumberFormat = "#,##0.00"},
            new Property {Name = "Cost YJP", ExcelNumberFormat = "#,##0.00"},
            new Property {Name = "Cost VND", ExcelNumberFormat = "#,##0.00"},
            new Property {Name = "Price Code", ExcelNumberFormat = "@"},
            new Property {Name = "Regular Price", ExcelNumberFormat = "#,##0"},
            new Property {Name = "Unit of Measure", ExcelNumberFormat = "@"},
            new Property {Name = "Status", ExcelNumberFormat = "@"}};

        /// <summary>
        /// Header of the sale-org column that RemoveEmtyLines and FormatDataTable filter on. Both
        /// spaces must match the sheet header exactly.
        /// </summary>
        private readonly string filterName = "Sales  Org";
        /// <summary>
        /// Result flag shared by RemoveEmtyLines, FormatDataTable and CheckData. Callers read it
        /// right after those calls, so only the latest call's outcome counts.
        /// </summary>
        private bool success = true;
        /// <summary>
        /// Name of the first worksheet of the last imported file; it is copied into error rows so
        /// the dialog can show it.
        /// </summary>
        private string sheetName = string.Empty;
        /// <summary>
        /// Header of the column whose texts 10 and 20 make FormatDataTable drop a row.
        /// </summary>
        private string statusField = "Dchain Specs Status";

        /// <summary>
        /// Element names for the two extra fields that WriteXmlImportItem appends to every item.
        /// </summary>
        private string SALE_ORG = "AA";
        private string DCHAIN_SPECS = "P";

        private void OnExportCompleted(uint Page)
        {

        }

        /// <summary>
        /// Does the get data to export.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            // Runs on the thread started by ExportToFile, so its UI messages are posted through
            // UIDispatcher.
            CurrentTaskStatus = Constants.EXPORTING;
            try
            {
                // The clone keeps this._itemSearch untouched while currentPage and maxResult are
                // rewritten for export. The local name hides the field for the rest of this
                // method.
                itemSCO _itemSearch = CloneSearchCondition(this._itemSearch);
                _itemSearch.currentPage = 1;
                _itemSearch.maxResult = MAX_RESULT_EX;
                Workbook wb = new Workbook();
                // The template is loaded from FormatFiles under the current working directory. Row
                // 1 is left as the template has it, and data starts at row 2.
                wb.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportItem.xls");
                long totalRecord = dataService.CountItem(_itemSearch);
                if (totalRecord > 0)
                {
                    // Ceiling of totalRecord / 1000: 2500 records give 2499 / 1000 + 1 = 3
                    // requests, 1000 give 1 and 1001 give 2.
                    int page = (int)(totalRecord - 1) / 1000 + 1;
                    int _i = 0;
                    for (int i = 0; i < page; i++)
                    {
                        _itemSearch.currentPage = i + 1;
                        itemDetailVO[] pageItems = dataService.searchItem(_itemSearch);
                        // _i is 0 before the first page and becomes 2 here, then keeps counting
                        // across pages so the rows follow each other without gaps.
                        if (i == 0)
                        {
                            _i += 2;
                        }
                        foreach (var item in pageItems)
                        {
                            AddDataToSheet(item, _i, wb.Worksheets[0]);
                            _i += 1;
                        }
                        // Progress counts pages finished before this one: with 3 pages it shows
                        // 0%, 33% and 67%. 100% is never shown from here.
                        double value = Math.Round((double)(i) / page * 100);
                        if (value < 100)
                        {
                            PercentExport = string.Format("{0:0}%", value.ToString());
                        }
                    }
                    // The workbook is saved only when something matched. With no records no file
                    // is written, but the completion message below is still posted.
                    wb.SaveDocument(save_dlg.FileName);
                }
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
                Action showExportDone = () =>
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                };
                // Posted through UIDispatcher because this method runs on the export thread.
                UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, showExportDone);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
                // A lost endpoint gets a disconnect warning; any other failure is logged in full
                // and passed to the UI policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when export item to excel, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// Same paging, progress and error handling as DoGetDataToExport, but fills the
        /// marketing-hierarchy template through AddDataMarketingProductHierarchy.
        /// </summary>
        public void DoGetDataToExportMarketingPH(SaveFileDialog save_dlg)
        {
            CurrentTaskStatus = Constants.EXPORTING;
            try
            {
                itemSCO _itemSearch = CloneSearchCondition(this._itemSearch);
                _itemSearch.currentPage = 1;
                _itemSearch.maxResult = MAX_RESULT_EX;
                Workbook wb = new Workbook();
                wb.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportMarketingProductHierarchy.xlsx");
                long totalRecord = dataService.CountItem(_itemSearch);
                if (totalRecord > 0)
                {
                    int page = (int)(totalRecord - 1) / 1000 + 1;
                    int _i = 0;
                    for (int i = 0; i < page; i++)
                    {
                        _itemSearch.currentPage = i + 1;
                        itemDetailVO[] pageItems = dataService.searchItem(_itemSearch);
                        if (i == 0)
                        {
                            _i += 2;
                        }
                        foreach (var item in pageItems)
                        {
                            AddDataMarketingProductHierarchy(item, _i, wb.Worksheets[0]);
                            _i += 1;
                        }
                        double value = Math.Round((double)(i) / page * 100);
                        if (value < 100)
                        {
                            PercentExport = string.Format("{0:0}%", value.ToString());
                        }
                    }
                    wb.SaveDocument(save_dlg.FileName);
                }
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
                Action showExportDone = () =>
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                };
                UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, showExportDone);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when export item to excel, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// Copies the filter fields into a new itemSCO. currentPage and maxResult are left for the
        /// caller to set for its own paging.
        /// </summary>
        private itemSCO CloneSearchCondition(itemSCO _itemSearch)
        {
            itemSCO itemSCO = new itemSCO
            {
                sku = _itemSearch.sku,
                axeCode = _itemSearch.axeCode,
                axeName = _itemSearch.axeName,
                brandCode = _itemSearch.brandCode,
                brandName = _itemSearch.brandName,
                categoryCode = _itemSearch.categoryCode,
                categoryName = _itemSearch.categoryName,
                deleteFlag = _itemSearch.deleteFlag,
                deleteFlagSpecified = _itemSearch.deleteFlagSpecified,
                franchiseCode = _itemSearch.franchiseCode,
                franchiseName = _itemSearch.franchiseName,
                functionCode = _itemSearch.functionCode,
                functionName = _itemSearch.functionName,
                itemName = _itemSearch.itemName,
                itemNameVN = _itemSearch.itemNameVN,
                itemStatus = _itemSearch.itemStatus,
                itemTypeVO = _itemSearch.itemTypeVO,
                materialType = _itemSearch.materialType,
                nuanceCode = _itemSearch.nuanceCode,
                nuanceName = _itemSearch.nuanceName,
                referenceCode = _itemSearch.referenceCode,
                subAxeCode = _itemSearch.subAxeCode,
                subFranchiseCode = _itemSearch.subFranchiseCode,
                subFranchiseName = _itemSearch.subFranchiseName,
                upc = _itemSearch.upc,
            };
            return itemSCO;
        }

        /// <summary>
        /// Writes one item into row i, columns A to AF, in a fixed order; the row number is
        /// appended to each column letter.
        /// </summary>
        private void AddDataToSheet(itemDetailVO item, int i, DevExpress.Spreadsheet.Worksheet worksheet)
        {
            worksheet.Cells["A" + i.ToString()].SetValue(item.sku);
            worksheet.Cells["B" + i.ToString()].SetValue(item.itemNameEn);
            worksheet.Cells["C" + i.ToString()].SetValue(item.itemNameVn);
            worksheet.Cells["D" + i.ToString()].SetValue(item.upc);
            worksheet.Cells["E" + i.ToString()].SetValue(item.materialType);
            worksheet.Cells["F" + i.ToString()].SetValue(item.ItemTypeText);
            worksheet.Cells["G" + i.ToString()].SetValue(item.brandCode);
            worksheet.Cells["H" + i.ToString()].SetValue(item.brandDescription);
            worksheet.Cells["I" + i.ToString()].SetValue(item.axeCode);
            worksheet.Cells["J" + i.ToString()].SetValue(item.axeDescription);
            worksheet.Cells["K" + i.ToString()].SetValue(item.franchiseCode);
            worksheet.Cells["L" + i.ToString()].SetValue(item.franchiseDescription);
            worksheet.Cells["M" + i.ToString()].SetValue(item.subFranchiseCode);
            worksheet.Cells["N" + i.ToString()].SetValue(item.subFranchiseDescription);
            worksheet.Cells["O" + i.ToString()].SetValue(item.categoryCode);
            worksheet.Cells["P" + i.ToString()].SetValue(item.categoryDescription);
            worksheet.Cells["Q" + i.ToString()].SetValue(item.functionCode);
            worksheet.Cells["R" + i.ToString()].SetValue(item.functionDescription);
            worksheet.Cells["S" + i.ToString()].SetValue(item.nuanceCode);
            worksheet.Cells["T" + i.ToString()].SetValue(item.nuanceDescription);
            worksheet.Cells["U" + i.ToString()].SetValue(item.mktFranchise);
            worksheet.Cells["V" + i.ToString()].SetValue(item.mktSubFranchise);
            worksheet.Cells["W" + i.ToString()].SetValue(item.mktProductGroup);
            worksheet.Cells["X" + i.ToString()].SetValue(item.baseUom);
            worksheet.Cells["Y" + i.ToString()].SetValue(item.countryOrg);
            worksheet.Cells["Z" + i.ToString()].SetValue(item.weight);
            worksheet.Cells["AA" + i.ToString()].SetValue(item.weightUnit);
            worksheet.Cells["AB" + i.ToString()].SetValue(item.volume);
            worksheet.Cells["AC" + i.ToString()].SetValue(item.volumeUnit);
            worksheet.Cells["AD" + i.ToString()].SetValue(item.abcIndicator);
            // The price is written, with a currency format, only when the item has a current
            // price; otherwise AE keeps what the template holds.
            if (item.currentPrice != null)
            {
                worksheet.Cells["AE" + i.ToString()].SetValue(item.currentPrice.price);
                worksheet.Cells["AE" + i.ToString()].NumberFormat = "$ #,##0.00";
            }
            worksheet.Cells["AF" + i.ToString()].SetValue(item.statusDescription);
        }

        private void AddDataMarketingProductHierarchy(itemDetailVO item, int i, DevExpress.Spreadsheet.Worksheet worksheet)
        {
            // Columns A to F follow the order of the first six headers that
            // CheckFormatImportMPHFile expects: EAN/UPC, material code, description, franchise,
            // sub franchise and product group.
            worksheet.Cells["A" + i.ToString()].SetValue(item.upc);
            worksheet.Cells["B" + i.ToString()].SetValue(item.sku);
            worksheet.Cells["C" + i.ToString()].SetValue(item.itemNameEn);
            worksheet.Cells["D" + i.ToString()].SetValue(item.mktFranchise);
            worksheet.Cells["E" + i.ToString()].SetValue(item.mktSubFranchise);
            worksheet.Cells["F" + i.ToString()].SetValue(item.mktProductGroup);
        }

        /// <summary>
        /// Exports to file.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                // Permission is checked before the dialog opens, and a refusal goes through the
                // catch below.
                this.CheckPermission(ListOperationName_New.EXP_Item_L);
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // Cancelling the dialog returns before the view is marked busy.
                if (result == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;
                // The export runs on a new thread so the UI stays responsive. DoGetDataToExport
                // turns IsBusy off itself, both when it finishes and when it fails.
                ThreadStart start = delegate()
                {
                    DoGetDataToExport(save_dlg);
                };
                newExportThread = new Thread(start);
                newExportThread.Start();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export customer,exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }

        public void ExportMarketingPH()
        {
            try
            {
                // Same flow as ExportToFile, except that the new thread runs
                // DoGetDataToExportMarketingPH.
                this.CheckPermission(ListOperationName_New.EXP_Item_L);
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (result == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;
                ThreadStart start = delegate()
                {
                    DoGetDataToExportMarketingPH(save_dlg);
                };
                newExportThread = new Thread(start);
                newExportThread.Start();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export customer,exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }

        /// <summary>
        /// Called when [get source data].
        /// </summary>
        /// <param name="p_IsContinue">if set to <c>true</c> [p_ is continue].</param>
        /// <param name="JobNumber">The job number.</param>
        /// <returns>IEnumerable{itemVO}.</returns>
        private IEnumerable<itemDetailVO> OnGetSourceData(out bool p_IsContinue, int JobNumber)
        {
            p_IsContinue = false;
            itemSCO _itemSearch = new itemSCO();
            if (_itemSearch.currentPage <= MAX_PAGE)
            {
                try
                {
                    CurrentTaskStatus = LanguageResource.Processing;
                    var objects = dataService.searchItem(_itemSearch);
                    if (objects != null)
                    {
                        CurrentTaskStatus = LanguageResource.Completed;
                        p_IsContinue = true;
                        return objects;
                    }
                    else
                        CurrentTaskStatus = LanguageResource.Failed;
                }
                catch (Exception ex)
                {
                    CurrentTaskStatus = LanguageResource.Error;
                    string errorString = "";
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                    FaultException<BusinessException> businessException = ex as FaultException<BusinessException>;
                    if (businessException != null)
                    {
                        errorString = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessException.Detail.errorCode));
                    }
                    else
                        if (ex.InnerException != null)
                            errorString = ex.InnerException.Message;
                        else
                            errorString = ex.Message;
                }
            }
            return null;
        }

        #region ImportClassAndBaseSellOut
        private void getTaxes()
        {
            var xDocument = XDocument.Load("XmlData/Tax.xml");
            _importTaxList = xDocument.Elements("Taxes").Elements("ImportTax").Elements("Value").Select(xml => xml.Value).ToList();
            _exportTaxList = xDocument.Elements("Taxes").Elements("ExportTax").Elements("Value").Select(xml => xml.Value).ToList();
            _exciseTaxList = xDocument.Elements("Taxes").Elements("ExciseTax").Elements("Value").Select(xml => xml.Value).ToList();
            _vatList = xDocument.Elements("Taxes").Elements("VAT").Elements("Value").Select(xml => xml.Value).ToList();
            _serialNoList = xDocument.Elements("Taxes").Elements("SerialNo").Elements("Value").Select(xml => xml.Value).ToList();
        }

        private List<string> _importTaxList;
        private List<string> _exportTaxList;
        private List<string> _exciseTaxList;
        private List<string> _vatList;
        private List<string> _serialNoList;

        /// <summary>
        /// The column layout loaded by each import from a FormatFiles XML before validation.
        /// CheckData, WriteXml, WriteXmlImportItem and FillDataForProductClassImportDTOs read its
        /// startRow, columns, rootName, ListName and ItemName elements.
        /// </summary>
        XmlDocument formatImport;
        /// <summary>
        /// Server job id of the current upload, -1 until addJob returns one. Dispatcher_Tick and
        /// checkJob query the job by this id.
        /// </summary>
        private long jobId;
        private DataTable _itemListTable;
        /// <summary>
        /// Rows read from the imported sheet. The Do* methods filter and validate it in place, and
        /// the Execute* methods serialise what remains.
        /// </summary>
        public DataTable ItemListTable
        {
            get { return _itemListTable; }
            set
            {
                _itemListTable = value;
                NotifyOfPropertyChange(() => ItemListTable);
            }
        }
        private bool _isImport;
        /// <summary>
        /// True while an upload is in progress; Close asks for confirmation while it is set.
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

        private string percentProgress;
        private jobVO _job;
        /// <summary>
        /// Five-second poll timer created anew by each import that needs one. Every path in this
        /// class that stops it first unhooks Dispatcher_Tick and then calls Stop.
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Gets or sets the progress percentage.
        /// </summary>
        /// <value>The progress percentage.</value>
        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange(() => PercentProgress);
            }
        }

        /// <summary>
        /// Gets or sets the job.
        /// </summary>
        /// <value>The job.</value>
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
        /// Errors from the last CheckData run. A non-empty list stops the import and is shown in
        /// ErrorImportDlgModel.
        /// </summary>
        private List<ErrorImportDTO> errorImportFileList;

        public List<ErrorImportDTO> ErrorImportFileList
        {
            get
            {
                return errorImportFileList;
            }

            set
            {
                errorImportFileList = value;
            }
        }

        public void ImportClassAndBaseSellOut()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xlsx;.xls";
                dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                // Display OpenFileDialog by calling ShowDialog method 
                bool? result = DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();
                // A cancelled or closed dialog does nothing.
                if (result.HasValue && result.Value)
                {
                    ItemListTable = new DataTable();
                    // File existence and extension are checked before reading. The extension test
                    // is case-sensitive, so a file ending in ".XLSX" is rejected.
                    if (!File.Exists(dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }

                    string extensionImport = Path.GetExtension(dlg.FileName);
                    if (!extensionImport.Equals(".xlsx") && !extensionImport.Equals(".xls"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    CurrentTaskStatus = "";
                    IWorkbook workbook = Factory.GetWorkbook(dlg.FileName);

                    // doc file xml  de lay thong so sheet
                    formatImport = new XmlDocument();
                    // The format file is loaded here because CheckData, called later, returns null
                    // when formatImport is missing.
                    formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportClassAndBaseSellOut.xml");
                    XmlElement root = formatImport.DocumentElement;
                    // With startRow 1 the range starts at zero-based row 0, the sheet's first row,
                    // which GetDataTable turns into column captions. FormattedText reads every
                    // cell as its displayed text.
                    int startRow = 1;
                    int totalRow = workbook.Worksheets[0].UsedRange.RowCount;
                    int totalColumn = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    IRange range = workbook.Worksheets[0].Range[startRow - 1, 0, totalRow - 1, totalColumn - 1];
                    ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    IsBusy = Visibility.Visible;
                    // jobId is reset to -1 so that no id from an earlier import is queried.
                    jobId = -1;

                    // Execute.OnUIThread runs validation and upload on the UI thread, so the UI
                    // waits while this import talks to the server.
                    Execute.OnUIThread(() =>
                    {
                        DoImportClassAndBaseSellOut();
                    });
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        private void DoImportClassAndBaseSellOut()
        {
            // RemoveEmtyLines drops blank rows and rows from another sale org, then removes the
            // "Sales  Org" column. The sheet therefore needs that column in addition to the five
            // that are checked next.
            ItemListTable = RemoveEmtyLines(ItemListTable);
            if (!CheckFormatImportClassAndBaseSellOut(ItemListTable))
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                return;
            }

            // CheckData runs after the filter, so its typed-cell errors can map rows back through
            // removeLines.
            ErrorImportFileList = CheckData(ItemListTable);
            // success false means CheckData itself failed on the format file or the table, not
            // that some cells were invalid.
            if (!success)
            {
                XmlDataProvider l_xmlProvider = Application.Current.Resources["Language"] as XmlDataProvider;
                Action showError = () =>
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                };
                UIDispatcher.BeginInvoke(showError);
                ItemListTable = new DataTable();
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                return;
            }
            if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
            {
                Action showImportErrors = () =>
                {
                    MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList));
                };
                UIDispatcher.BeginInvoke(showImportErrors);
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                return;
            }
            // Filtering can leave no rows at all, which is reported as data not found instead of
            // being uploaded.
            if (ItemListTable.Rows.Count == 0)
            {
                Action showDataNotFound = () =>
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                };
                UIDispatcher.BeginInvoke(showDataNotFound);
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                return;
            }
            ExecuteImportClassAndBaseSellOut();
        }


        private void ExecuteImportClassAndBaseSellOut()
        {
            errorImportVO[] errorList;
            try
            {
                // Unlike the other item imports, this call returns its errors directly, so no job
                // id and no poll timer are used.
                IsImport = true;
                itemExternalInfoVO[] data = ConvertClassAndBaseSellOut(ItemListTable);
                errorList = dataService.ImportClassAndBaseSellOut(data);
                // A null error array means the server accepted every row, and the list and page
                // count are then reloaded. Any non-null array, even an empty one, is shown in the
                // error dialog together with the sheet name.
                if (errorList != null)
                {
                    Action def = () =>
                    {
                        Execute.OnUIThread(() =>
                        {
                            MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, sheetName));
                        });
                    };
                    UIDispatcher.BeginInvoke(def);
                    IsBusy = Visibility.Collapsed;
                    return;
                }
                else
                {
                    IsBusy = Visibility.Collapsed;
                    CurrentTaskStatus = LanguageResource.Completed;
                    Execute.OnUIThread(() =>
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                    });
                    GetItemList();
                    GetPages();
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                if (ex.GetType() == typeof(FaultException))
                {
                    FaultException<BusinessException> businessException = ex as FaultException<BusinessException>;
                    if (businessException != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessException.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                }

                // Runs after the error dialog has been shown, so the server policy may still
                // rethrow once the user has seen the message.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            LogUtil.WriteLog("End save import items", LogCategory.General, TraceEventType.Verbose);
        }

        private itemExternalInfoVO[] ConvertClassAndBaseSellOut(DataTable dt)
        {
            // Reads columns by position, in the order CheckFormatImportClassAndBaseSellOut
            // enforces: material code, description, franchise, base sell-out group, product class.
            itemExternalInfoVO[] itemVOs = new itemExternalInfoVO[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                itemVOs[i] = new itemExternalInfoVO();
                itemVOs[i].sku = dt.Rows[i][0].ToString();
                itemVOs[i].description = dt.Rows[i][1].ToString();
                itemVOs[i].franchise = dt.Rows[i][2].ToString();
                itemVOs[i].baseSellOutGroup = dt.Rows[i][3].ToString();
                itemVOs[i].productClass = dt.Rows[i][4].ToString();
                // lineNumber is i + 2 because the single header row is sheet row 1; the server
                // reports its errors against this number.
                itemVOs[i].lineNumber = i + 2;
            }
            return itemVOs;
        }
        #endregion

        #region ImportReorderPoint
        /// <summary>
        /// True during a reorder-point import. While it is set, DoImport skips its table filtering.
        /// </summary>
        private bool isImportReorderPoint;
        /// <summary>
        /// One flag per row of the table as first read, true where RemoveEmtyLines or
        /// FormatDataTable removed that row. GetLineRow uses it to map a filtered row back to its
        /// original row.
        /// </summary>
        bool[] removeLines;
        /// <summary>
        /// The DevExpress worksheet kept for WriteXmlReorderPoint, which reads quantity cells from
        /// it after the scan.
        /// </summary>
        Worksheet sheet;
        /// <summary>
        /// start holds the sheet rows whose column A begins with "SAP Code", one per block; total
        /// holds the column numbers of headers that contain "Total".
        /// </summary>
        List<int> start = new List<int>();
        List<int> total = new List<int>();
        /// <summary>
        /// Maps from SKU to its sheet row, and from counter header text to column number for the
        /// merchandising, min and max quantities. They last across calls until
        /// ClearReoderPointDataList replaces them.
        /// </summary>
        Dictionary<string, int> skuList = new Dictionary<string, int>();
        Dictionary<string, int> min = new Dictionary<string, int>();
        Dictionary<string, int> max = new Dictionary<string, int>();
        Dictionary<string, int> mechandizing = new Dictionary<string, int>();

        /// <summary>
        /// Imports reorder points from an Excel file.
        /// </summary>
        public void ImportReorderPoint()
        {
            try
            {
                isImportReorderPoint = true;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xlsx;.xls";
                dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();
                if (result.HasValue && result.Value)
                {
                    ItemListTable = new DataTable();

                    if (!File.Exists(dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }

                    string extensionImport = Path.GetExtension(dlg.FileName);
                    if (!extensionImport.Equals(".xlsx") && !extensionImport.Equals(".xls"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    CurrentTaskStatus = "";
                    IWorkbook book = Factory.GetWorkbook(dlg.FileName);

                    // Cells are read through DevExpress here and addressed by A1-style names built
                    // from row and column numbers.
                    Workbook workbook = new Workbook();
                    workbook.LoadDocument(dlg.FileName);
                    sheet = workbook.Worksheets.ElementAt(0);

                    List<ErrorImportDTO> errorImportFileList = new List<ErrorImportDTO>();

                    // Scans column A from row 1 to the row count of the used data range; each cell
                    // that begins with "SAP Code" starts a block.
                    for (int i = 1; i <= sheet.GetDataRange().RowCount; i++)
                    {
                        if (((Range)sheet.Cells[string.Format("A{0}", i)]).Value.ToString().StartsWith("SAP Code"))
                        {
                            start.Add(i);
                        }
                    }

                    if (start.Count > 0)
                    {
                        for (int i = 0; i < start.Count; i++)
                        {
                            if (i == start.Count - 1)
                            {
                                // The last block runs to the last row of the used data range.
                                for (int j = start[i] + 1; j <= sheet.GetDataRange().RowCount; j++)
                                {
                                    // An empty SAP code is recorded as an error, and a filled one
                                    // is added to skuList with its row. A SKU that appears twice
                                    // makes Dictionary.Add throw, which ends the import through
                                    // the outer catch.
                                    if (((Range)sheet.Cells[string.Format("A{0}", j)]).Value.ToString() == "")
                                    {
                                        ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                        fileErrorDetail.ErrorImport = true;
                                        fileErrorDetail.SheetName = sheetName;
                                        fileErrorDetail.Sheet = 0;
                                        fileErrorDetail.RowError = j;
                                        fileErrorDetail.ColError = "SAP Code L'Lanlato";
                                        fileErrorDetail.ErrorDescription = string.Format(LanguageResource.GetLanguage("MSG_INP_001"),
                                                                                        "SAP Code");
                                        errorImportFileList.Add(fileErrorDetail);
                                    }
                                    else
                                    {
                                        skuList.Add(((Range)sheet.Cells[string.Format("A{0}", j)]).Value.ToString(), j);
                                    }
                                }
                            }
                            else
                            {
                                // Stops two rows short of the next header: with headers on rows 5
                                // and 20, rows 6 to 17 are read and rows 18 and 19 are not.
                                for (int j = start[i] + 1; j < (start[i + 1] - 2); j++)
                                {
                                    if (((Range)sheet.Cells[string.Format("A{0}", j)]).Value.ToString() == "")
                                    {
                                        ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                        fileErrorDetail.ErrorImport = true;
                                        fileErrorDetail.SheetName = sheet.Name;
                                        fileErrorDetail.Sheet = 0;
                                        fileErrorDetail.RowError = j;
                                        fileErrorDetail.ColError = "SAP Code L'Lanlato";
                                        fileErrorDetail.ErrorDescription = string.Format(LanguageResource.GetLanguage("MSG_INP_001"),
                                                                                        "SAP Code");
                                        errorImportFileList.Add(fileErrorDetail);
                                    }
                                    else
                                    {
                                        skuList.Add(((Range)sheet.Cells[string.Format("A{0}", j)]).Value.ToString(), j);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A sheet with no block header is rejected, and the flags and maps are
                        // reset before returning.
                        Action showError = () =>
                        {
                            DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                        };
                        UIDispatcher.BeginInvoke(showError);
                        IsBusy = Visibility.Collapsed;
                        IsImport = false;
                        isImportReorderPoint = false;
                        ClearReoderPointDataList();
                        return;
                    }

                    // Any empty SAP code stops the import before columns are mapped or anything is
                    // uploaded.
                    if (errorImportFileList != null && errorImportFileList.Count > 0)
                    {
                        Action showImportErrors = () =>
                        {
                            MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorImportFileList));
                        };
                        UIDispatcher.BeginInvoke(showImportErrors);
                        IsBusy = Visibility.Collapsed;
                        IsImport = false;
                        isImportReorderPoint = false;
                        ClearReoderPointDataList();
                        return;
                    }

                    for (int _start = 0; _start < start.Count; _start++)
                    {
                        // For each block, the header row is scanned from column 1 up to one before
                        // the column count, and every column whose header contains "Total" is
                        // appended to total.
                        for (int _i = 1; _i < sheet.GetDataRange().ColumnCount; _i++)
                        {
                            string columnName = ConvertIndexToColunmName(_i);
                            if (((Range)sheet.Cells[string.Format("{0}{1}", columnName, start.ElementAt(_start))]).Value.ToString().Contains("Total"))
                            {
                                total.Add(_i);
                            }
                        }

                        // Only the first block fills the three maps, and total keeps growing
                        // across blocks, so total[0] to total[2] always come from the first
                        // block's header. With Total at columns 3, 7 and 11, merchandising keys
                        // come from 4 to 6, min from 8 to 10, and max from 12 to the last column.
                        // Fewer than three Total headers makes the index throw into the outer
                        // catch.
                        if (mechandizing.Count == 0)
                        {
                            for (int j = (total[0] + 1); j < total[1]; j++)
                            {
                                string _columnName = ConvertIndexToColunmName(j);
                                string key = ((Range)sheet.Cells[string.Format("{0}{1}", _columnName, start.ElementAt(_start))]).Value.ToString();
                                // Header texts become the keys, so a header text that repeats
                                // within a group throws on Add.
                                mechandizing.Add(key, j);
                            }
                        }

                        if (min.Count == 0)
                        {
                            for (int j = (total[1] + 1); j < total[2]; j++)
                            {
                                string _columnName = ConvertIndexToColunmName(j);
                                string key = ((Range)sheet.Cells[string.Format("{0}{1}", _columnName, start.ElementAt(_start))]).Value.ToString();
                                min.Add(key, j);
                            }
                        }

                        if (max.Count == 0)
                        {
                            for (int j = (total[2] + 1); j <= sheet.GetDataRange().ColumnCount; j++)
                            {
                                string _columnName = ConvertIndexToColunmName(j);
                                string key = ((Range)sheet.Cells[string.Format("{0}{1}", _columnName, start.ElementAt(_start))]).Value.ToString();
                                max.Add(key, j);
                            }
                        }
                    }

                    if (errorImportFileList.Count == 0)
                    {
                        // The timer starts before the upload thread and ticks query jobId -1 until
                        // ExecuteImportReorderPoint sets the real id.
                        IsBusy = Visibility.Visible;
                        jobId = -1;
                        _timer = new DispatcherTimer();
                        _timer.Tick += new EventHandler(Dispatcher_Tick);
                        _timer.Interval = TimeSpan.FromSeconds(5);
                        _timer.Start();

                        Thread thread = new Thread(new ThreadStart(() =>
                        {
                            ExecuteImportReorderPoint();
                        }));
                        thread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                // A failure clears the collected maps so that the next reorder-point import starts
                // empty.
                ClearReoderPointDataList();
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        #endregion

        #region ImportMarketingPH
        private string sheetHeaderName = "MPH_STRUCTURE";
        private string RANGE_CHECK_FORMAT_STRUCTURE_SHEET = "COUNTA(A1:D1)";
        private string STRUCTURE_HEADER1 = "mkt franchise";
        private string STRUCTURE_HEADER2 = "mkt sub franchise";
        private string STRUCTURE_HEADER3 = "mkt product group";
        private string STRUCTURE_HEADER4 = "validation";
        private string STRUCTURE_RANGE_HEADER1_COL = "A{0}";
        private string STRUCTURE_RANGE_HEADER2_COL = "B{0}";
        private string STRUCTURE_RANGE_HEADER3_COL = "C{0}";
        private string STRUCTURE_RANGE_HEADER4_COL = "D{0}";
        private string STRUCTURE_RANGE_CHECK_EMPTY_VALUE_ROW = "COUNTA(A{0}:E{0})";


        public void ImportMarketingPH()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                var result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                // ValidateExcelFileImport is an extra check on the chosen file; work is queued
                // only when it passes.
                if (result.HasValue && result.Value && (ImportValidateHelper.ValidateExcelFileImport(openFileDlg)))
                {
                    IsBusy = Visibility.Visible;
                    // Reading, validation and upload run as one job on importDispatcher. Dialogs
                    // that must appear on the UI thread go through Execute.OnUIThread.
                    importDispatcher.AddJob(new JobWithoutParam(() =>
                    {
                        try
                        {
                        IWorkbook workbook = Factory.GetWorkbook(openFileDlg.FileName);
                        var worksheet = workbook.Worksheets[0];
                        if (CheckFormatImportMPHFile(worksheet))
                        {
                            // Reset before each parse because GetMPHFromImportWorksheet only
                            // appends to it.
                            listError = new List<ErrorImportDTO>();
                            var model = GetMPHFromImportWorksheet(worksheet);
                            // Any row error cancels the whole upload and opens the error dialog;
                            // only a sheet with no errors is sent.
                            if (listError.Count == 0)
                            {
                                if (model.mphDetails != null && model.mphDetails.Count > 0)
                                {
                                    // The model is serialised to XML and sent as UTF-8 bytes with
                                    // a fresh job id. This local jobId hides the field, so
                                    // Dispatcher_Tick is not involved; the return value alone
                                    // decides the outcome.
                                    var p = XMLUtil.SerializeToXml(model);
                                    var data = Encoding.UTF8.GetBytes(p);
                                    BriviRen.WSProxy.WcfCatalogService.dataFile pack = new BriviRen.WSProxy.WcfCatalogService.dataFile();
                                    pack.file = data;

                                    var jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                                    var returnData = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().ImportMPHierarchy(pack, jobId);
                                    // A non-null reply carries error XML that LoadErrorFromServer
                                    // parses and shows; null means the import succeeded.
                                    if (returnData != null)
                                    {
                                        var dataBack = returnData.file;
                                        var errorResult = Encoding.UTF8.GetString(dataBack);
                                        LoadErrorFromServer(errorResult);
                                        IsBusy = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        IsBusy = Visibility.Collapsed;
                                        DialogHelper.ShowInformationMessage(LanguageResource.MSG_IMP_005);
                                    }
                                }
                                else
                                {
                                    // A sheet with no errors but no data rows is reported with
                                    // MSG_IMP_001.
                                    IsBusy = Visibility.Collapsed;
                                    Execute.OnUIThread(() =>
                                    {
                                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                                    });
                                }
                            }
                            else
                            {
                                IsBusy = Visibility.Collapsed;
                                Execute.OnUIThread(() =>
                                {
                                    ErrorImportDlgModel errorDialog = new ErrorImportDlgModel(listError);
                                    MainView.WindowManager.ShowDialog(errorDialog);
                                });
                            }
                        }
                        else
                        {
                            IsBusy = Visibility.Collapsed;
                            Execute.OnUIThread(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                            });
                        }
                        }
                        catch (Exception ex)
                        {
                            // Errors inside the job are handled by the General policy and shown as
                            // a generic import failure; they are not rethrown into the dispatcher.
                            IsBusy = Visibility.Collapsed;
                            ExceptionPolicy.HandleException(ex, "General");
                            Execute.OnUIThread(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                            });
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "General");
                Execute.OnUIThread(() =>
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                });
            }
        }

        private bool CheckFormatImportMPHFile(IWorksheet wsMPH)
        {
            // EvaluateValue returns the COUNTA result as a double; the header row must contain
            // exactly HEADER_COUNT filled cells in A1:I1.
            if (!(((double)wsMPH.EvaluateValue(RANGE_CHECK_FORMAT_HEADER)) == HEADER_COUNT))
            {
                return false;
            }

            string rangeValue = string.Empty;
            string rangeToCheck = string.Empty;

            //Header1
            rangeToCheck = string.Format(HEADER1_COL, 1);
            // Each header cell is lowered and must contain its expected text, and checking stops
            // at the first mismatch. An empty header cell has no value to convert and throws to
            // the caller's catch.
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER1)))
            {
                return false;
            }

            //Header2
            rangeToCheck = string.Format(HEADER2_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER2)))
            {
                return false;
            }

            //Header3
            rangeToCheck = string.Format(HEADER3_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER3)))
            {
                return false;
            }

            //HEADER4
            rangeToCheck = string.Format(HEADER4_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER4)))
            {
                return false;
            }

            //HEADER5
            rangeToCheck = string.Format(HEADER5_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER5)))
            {
                return false;
            }

            //HEADER6
            rangeToCheck = string.Format(HEADER6_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER6)))
            {
                return false;
            }

            //HEADER7
            rangeToCheck = string.Format(HEADER7_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER7)))
            {
                return false;
            }

            //HEADER8
            rangeToCheck = string.Format(HEADER8_COL, 1);
            if (!(wsMPH.Cells[rangeToCheck].Value.ToString().ToLower().Contains(HEADER8)))
            {
                return false;
            }

            return true;
        }

        private MPHierarchyImportModel GetMPHFromImportWorksheet(IWorksheet wsMPH)
        {
            MPHierarchyImportModel model = new MPHierarchyImportModel();
            Dictionary<string, MPHierarchyDetailImportModel> dicMPHDetail = new Dictionary<string, MPHierarchyDetailImportModel>();
            // Reads from row 2 down to the first row whose A to H are all empty, so a blank row in
            // the middle ends the read early.
            int currentRow = 2;
            while (true)
            {
                string rangeToCheck = string.Format(RANGE_CHECK_EMPTY_VALUE, currentRow);
                if (((double)wsMPH.EvaluateValue(rangeToCheck)) == 0d)
                {
                    break;
                }

                MPHierarchyDetailImportModel mphDetailModel = null;
                string rangeToGet = string.Empty;

                //SKU
                rangeToGet = string.Format(HEADER2_COL, currentRow);
                var sku = ImportValidateHelper.GetSingleRangeValue(wsMPH.Cells[rangeToGet]);
                // The material code in column B is required. A row without it is recorded as
                // INVALID_REQUIRE and skipped.
                if (string.IsNullOrEmpty(sku))
                {
                    ErrorImportDTO errImport = new ErrorImportDTO();
                    errImport.ColError = HEADER1;
                    errImport.RowError = currentRow;
                    errImport.ErrorCode = "INVALID_REQUIRE";
                    listError.Add(errImport);
                    currentRow++;
                    continue;
                }

                mphDetailModel = new MPHierarchyDetailImportModel();
                mphDetailModel.sku = sku;

                //upc
                rangeToGet = string.Format(HEADER1_COL, currentRow);
                // Optional columns are copied only when they are non-empty, otherwise the model
                // field stays unset. Both dates are read as text through GetDateTimeFromRange.
                var upc = ImportValidateHelper.GetSingleRangeValue(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(upc))
                {
                    mphDetailModel.upc = upc;
                }

                //franchise
                rangeToGet = string.Format(HEADER4_COL, currentRow);
                var franchise = ImportValidateHelper.GetSingleRangeValue(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(franchise))
                {
                    mphDetailModel.franchise = franchise;
                }

                //subFranchise
                rangeToGet = string.Format(HEADER5_COL, currentRow);
                var subFranchise = ImportValidateHelper.GetSingleRangeValue(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(subFranchise))
                {
                    mphDetailModel.subFranchise = subFranchise;
                }

                //productGroup
                rangeToGet = string.Format(HEADER6_COL, currentRow);
                var productGroup = ImportValidateHelper.GetSingleRangeValue(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(productGroup))
                {
                    mphDetailModel.productGroup = productGroup;
                }

                //validFrom
                rangeToGet = string.Format(HEADER7_COL, currentRow);
                var validFrom = ImportValidateHelper.GetDateTimeFromRange(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(validFrom))
                {
                    mphDetailModel.validFrom = validFrom;
                }

                //validTo
                rangeToGet = string.Format(HEADER8_COL, currentRow);
                var validTo = ImportValidateHelper.GetDateTimeFromRange(wsMPH.Cells[rangeToGet]);
                if (!string.IsNullOrEmpty(validTo))
                {
                    mphDetailModel.validTo = validTo;
                }

                if (mphDetailModel != null)
                {
                    // Material codes must be unique across the sheet: the first occurrence is kept
                    // and each later one is reported as DUPLICATED.
                    if (dicMPHDetail.ContainsKey(mphDetailModel.sku))
                    {
                        ErrorImportDTO errImport = new ErrorImportDTO();
                        errImport.ColError = HEADER1;
                        errImport.RowError = currentRow;
                        errImport.ErrorCode = ImportErrorCode.DUPLICATED;
                        listError.Add(errImport);
                        currentRow++;
                        continue;
                    }
                    else
                    {
                        dicMPHDetail.Add(mphDetailModel.sku, mphDetailModel);
                    }

                    currentRow++;
                    continue;
                }
            }

            // If there is any error the model is returned without details; ImportMarketingPH
            // checks listError before it uses the model.
            if (!(listError.Count == 0))
            {
                return model;
            }

            if (dicMPHDetail.Count > 0)
            {
                // The details, in dictionary order, become the list that is uploaded.
                model.mphDetails = dicMPHDetail.Select(x => x.Value).ToList();
            }
            return model;
        }
        #endregion

        #region private

        /// <summary>
        /// Replaces all six collections. This is needed because ImportReorderPoint appends to start
        /// and total and fills the maps only when they are empty.
        /// </summary>
        public void ClearReoderPointDataList()
        {
            start = new List<int>();
            total = new List<int>();
            skuList = new Dictionary<string, int>();
            min = new Dictionary<string, int>();
            max = new Dictionary<string, int>();
            mechandizing = new Dictionary<string, int>();
        }

        public void ExecuteImportReorderPoint()
        {
            // Runs on the worker thread started by ImportReorderPoint.
            LogUtil.WriteLog("Begin save import ReorderPoint", LogCategory.General, TraceEventType.Verbose);
            try
            {
                IsImport = true;
                XmlDocument m = new XmlDocument();
                m = WriteXmlReorderPoint(mechandizing, min, max, skuList, sheet);
                // The XML is encoded with Encoding.Default, the system ANSI code page on .NET
                // Framework, and the server reply is decoded the same way.
                byte[] data = System.Text.Encoding.Default.GetBytes(m.OuterXml);
                BriviRen.WSProxy.WcfInventoryService.dataFile pack = new BriviRen.WSProxy.WcfInventoryService.dataFile();
                pack.file = data;
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                var returnData = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().importReorderPoints(pack, jobId);
                // A non-null reply holds errors: they are shown and polling stops. A null reply
                // leaves the timer running so that Dispatcher_Tick reports completion.
                if (returnData != null)
                {
                    var dataBack = returnData.file;
                    var errorResult = System.Text.Encoding.Default.GetString(dataBack);
                    LoadErrorFromServer(errorResult);
                    CurrentTaskStatus = LanguageResource.Error;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    Job = null;
                }
                // The maps and the reorder-point flag are reset on both success and failure, so
                // the next import starts clean.
                IsBusy = Visibility.Collapsed;
                isImportReorderPoint = false;
                ClearReoderPointDataList();
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                isImportReorderPoint = false;
                ClearReoderPointDataList();
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            LogUtil.WriteLog("End save import ReorderPoint", LogCategory.General, TraceEventType.Verbose);
        }

        private static char[] chars = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        /// <summary>
        /// Turns a one-based column number into letters, building the prefix by recursion. 1 gives
        /// A and 26 gives Z. For 27: index 26, 26 / 26 = 1, so the result is "A" + chars[0] = AA.
        /// For 53: index 52, 52 / 26 = 2, so "B" + "A" = BA. Zero or a negative number indexes
        /// chars with a negative value and throws.
        /// </summary>
        public static string ConvertIndexToColunmName(int index)
        {
            index--;
            double firstIndex = index / 26;
            if (firstIndex > 0)
            {
                return ConvertIndexToColunmName((int)firstIndex) + chars[index % 26].ToString();
            }
            else
            {
                return chars[index % 26].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Same start as ImportMMFile but uses FormatImportItems.xml and DoImportItem, and also
        /// checks the file extension.
        /// </summary>
        public void ImportItem()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xlsx;.xls";
                dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();
                if (result.HasValue && result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!File.Exists(dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }

                    string extensionImport = Path.GetExtension(dlg.FileName);
                    if (!extensionImport.Equals(".xlsx") && !extensionImport.Equals(".xls"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    CurrentTaskStatus = "";
                    IWorkbook workbook = Factory.GetWorkbook(dlg.FileName);

                    // doc file xml  de lay thong so sheet
                    formatImport = new XmlDocument();
                    formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportItems.xml");
                    XmlElement root = formatImport.DocumentElement;
                    int startRow = 0;
                    // startRow in the format file is the one-based sheet row of the header. A
                    // value of 3 makes the range begin at zero-based row 2, so sheet row 3
                    // supplies the column captions. A missing or unparsable value leaves startRow
                    // at 0.
                    if (root["startRow"] != null && root != null && !int.TryParse(root["startRow"].InnerText, out startRow))
                    {
                        logWriter.Write("DisplayPriceCOdeListViewModel.OpenImportItem(): Cannot parse 'startRow' from XML file.", "General");
                    }
                    int totalRow = workbook.Worksheets[0].UsedRange.RowCount;
                    int totalColumn = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    IRange range = workbook.Worksheets[0].Range[startRow - 1, 0, totalRow - 1, totalColumn - 1];
                    ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    IsBusy = Visibility.Visible;
                    jobId = -1;
                    // The timer starts before the worker thread, so ticks query jobId -1 until
                    // ExecuteImportItem stores the new id.
                    _timer = new DispatcherTimer();
                    _timer.Tick += new EventHandler(Dispatcher_Tick);
                    _timer.Interval = TimeSpan.FromSeconds(5);
                    _timer.Start();
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        DoImportItem();
                    }));
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void ImportMMFile()
        {
            try
            {
                // Clears the reorder-point flag so that DoImport filters the table. This import
                // does not check the file extension.
                isImportReorderPoint = false;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xlsx;.xls";
                dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();
                if (result.HasValue && result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!File.Exists(dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }

                    CurrentTaskStatus = "";
                    IWorkbook workbook = Factory.GetWorkbook(dlg.FileName);

                    // doc file xml  de lay thong so sheet
                    formatImport = new XmlDocument();
                    formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportItem.xml");
                    XmlElement root = formatImport.DocumentElement;
                    int startRow = 0;
                    if (root["startRow"] != null && root != null && !int.TryParse(root["startRow"].InnerText, out startRow))
                    {
                        logWriter.Write("DisplayPriceCOdeListViewModel.OpenImportPrice(): Cannot parse 'startRow' from XML file.", "General");
                    }
                    int totalRow = workbook.Worksheets[0].UsedRange.RowCount;
                    int totalColumn = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    IRange range = workbook.Worksheets[0].Range[startRow - 1, 0, totalRow - 1, totalColumn - 1];
                    ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    IsBusy = Visibility.Visible;
                    jobId = -1;
                    _timer = new DispatcherTimer();
                    _timer.Tick += new EventHandler(Dispatcher_Tick);
                    _timer.Interval = TimeSpan.FromSeconds(5);
                    _timer.Start();
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        DoImport();
                    }));
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        protected void DoImportItem()
        {
            // Runs on the worker thread. Each early exit stops the poll timer, because no job will
            // be created that could end it.
            try
            {
                ItemListTable = RemoveEmtyLines(ItemListTable);
                // CheckFormatImportItem expects exactly the five captions left after
                // RemoveEmtyLines drops the sale-org column.
                if (!CheckFormatImportItem(ItemListTable))
                {
                    IsBusy = Visibility.Collapsed;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    return;
                }

                ErrorImportFileList = CheckData(ItemListTable);
                if (!success)
                {
                    XmlDataProvider l_xmlProvider = Application.Current.Resources["Language"] as XmlDataProvider;
                    Action showError = () =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                    };
                    UIDispatcher.BeginInvoke(showError);
                    ItemListTable = new DataTable();
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }
                if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
                {
                    Action showImportErrors = () =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList));
                    };
                    UIDispatcher.BeginInvoke(showImportErrors);
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }
                if (ItemListTable.Rows.Count == 0)
                {
                    Action showDataNotFound = () =>
                    {
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    };
                    UIDispatcher.BeginInvoke(showDataNotFound);
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }
                ExecuteImportItem();
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                Action showError = () =>
                {
                    DialogHelper.ShowErrorMessage(error);
                };
                UIDispatcher.BeginInvoke(showError);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        private bool CheckFormatImportClassAndBaseSellOut(DataTable dt)
        {
            // Needs exactly five columns whose captions match the listed texts, in this order and
            // with this case; an extra or renamed column fails.
            if (dt.Columns.Count != 5)
                return false;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                switch (i)
                {
                    case 0: if (!dt.Columns[i].Caption.Equals("Material Code")) return false; break;
                    case 1: if (!dt.Columns[i].Caption.Equals("Material Description")) return false; break;
                    case 2: if (!dt.Columns[i].Caption.Equals("Franchise")) return false; break;
                    case 3: if (!dt.Columns[i].Caption.Equals("Base Sell Out Group")) return false; break;
                    case 4: if (!dt.Columns[i].Caption.Equals("Product Class")) return false; break;
                }
            }

            return true;
        }
        private bool CheckFormatImportItem(DataTable dt)
        {
            // Needs exactly five captions in this order after the sale-org column is removed:
            // material code, EAN / UPC, the two descriptions and item type.
            if (dt.Columns.Count != 5)
                return false;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                switch (i)
                {
                    case 0: if (!dt.Columns[i].Caption.Equals("Material Code")) return false; break;
                    case 1: if (!dt.Columns[i].Caption.Equals("EAN / UPC")) return false; break;
                    case 2: if (!dt.Columns[i].Caption.Equals("Material Description EN")) return false; break;
                    case 3: if (!dt.Columns[i].Caption.Equals("Material Description VN")) return false; break;
                    case 4: if (!dt.Columns[i].Caption.Equals("Item Type")) return false; break;
                }
            }
            return true;
        }

        private bool CheckFormatImportReorderPoint(DataTable dt)
        {
            if (dt.Columns.Count != 3)
                return false;
            return true;
        }

        protected void DoImport()
        {
            // Runs on the worker thread started by ImportMMFile. For item files, FormatDataTable
            // filters rows and keeps the sale-org column. CheckData runs only if that filter
            // succeeded; otherwise success stays false and the format error below is shown.
            try
            {
                if (!isImportReorderPoint)
                {
                    ItemListTable = FormatDataTable(ItemListTable);
                    if (success)
                        ErrorImportFileList = CheckData(ItemListTable);
                }

                if (!success)
                {
                    XmlDataProvider l_xmlProvider = Application.Current.Resources["Language"] as XmlDataProvider;
                    Action showError = () =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                    };
                    UIDispatcher.BeginInvoke(showError);
                    ItemListTable = new DataTable();
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }
                if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
                {
                    Action showImportErrors = () =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList));
                    };
                    UIDispatcher.BeginInvoke(showImportErrors);
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }

                if (ItemListTable.Rows.Count == 0)
                {
                    Action showDataNotFound = () =>
                    {
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    };
                    UIDispatcher.BeginInvoke(showDataNotFound);
                    IsBusy = Visibility.Collapsed;
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                    IsImport = false;
                    return;
                }

                ExecuteImport();
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                Action showError = () =>
                {
                    DialogHelper.ShowErrorMessage(error);
                };
                UIDispatcher.BeginInvoke(showError);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public List<ErrorImportDTO> CheckData(DataTable dt)
        {


            // Returns null when no format is loaded, and callers treat null as no errors.
            // Otherwise it first checks that every column named in the format exists, then checks
            // the cells.
            if (formatImport == null)
                return null;
            List<ErrorImportDTO> list = new List<ErrorImportDTO>();
            try
            {
                XmlElement root = formatImport.DocumentElement;
                if (root != null)
                {
                    // startRow is parsed strictly here; a missing or non-numeric value throws into
                    // the catch and sets success to false.
                    int startRow = int.Parse(root["startRow"].InnerText);

                    XmlNodeList columns = root["columns"].ChildNodes;
                    string listNameErr = "";
                    bool isContainsError = false;
                    int errCount = 0;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        if (!dt.Columns.Contains(columns[i].InnerText.ToString().Trim()))
                        {
                            // Missing columns are joined with ", " and the trailing separator is
                            // removed. Missing "A" and "B" give "A, B" with the plural word
                            // "columns", while a single missing column uses "column". This error
                            // is returned on its own.
                            listNameErr += columns[i].InnerText.ToString() + ", ";
                            isContainsError = true;
                            errCount++;
                        }
                    }
                    if (isContainsError)
                    {
                        ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                        fileErrorDetail.ErrorImport = true;
                        fileErrorDetail.SheetName = sheetName;
                        fileErrorDetail.Sheet = 0;
                        fileErrorDetail.RowError = 0;
                        fileErrorDetail.ColError = "";
                        if (listNameErr.Length > 2)
                        {
                            listNameErr = listNameErr.Remove(listNameErr.Length - 2, 2);
                        }
                        if (errCount <= 1)
                        {
                            fileErrorDetail.ErrorDescription = string.Format(LanguageResource.GetLanguage("MSG_IMP_COL_NOT_EXITS"), "column", listNameErr);
                        }
                        else
                        {
                            fileErrorDetail.ErrorDescription = string.Format(LanguageResource.GetLanguage("MSG_IMP_COL_NOT_EXITS"), "columns", listNameErr);
                        }
                        list.Add(fileErrorDetail);
                        return list;
                    }
                    for (int i = 0; i < columns.Count; i++)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // At most one error is recorded per cell, checked in this order: an
                            // EAN / UPC of 20 or more characters (so up to 19 are allowed), then
                            // an empty required cell, then a date or double that fails to parse.
                            // Every column element needs required and type attributes, or the
                            // lookup throws into the catch.
                            if (columns[i].InnerText == "EAN / UPC" && dt.Rows[j][columns[i].InnerText].ToString().Length >= 20)
                            {
                                ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                fileErrorDetail.ErrorImport = true;
                                fileErrorDetail.SheetName = sheetName;
                                fileErrorDetail.Sheet = 0;
                                // Length and required errors add startRow + 1 to the filtered row
                                // index: with startRow 1, filtered row 0 is reported as row 2.
                                fileErrorDetail.RowError = j + startRow + 1;
                                fileErrorDetail.ColError = columns[i].InnerText;
                                fileErrorDetail.ErrorDescription = string.Format(LanguageResource.GetLanguage("MSG_INP_007"),
                                    columns[i].InnerText, 20);
                                list.Add(fileErrorDetail);
                            }
                            else if (columns[i].Attributes["required"].Value == "true" && string.IsNullOrEmpty(dt.Rows[j][columns[i].InnerText].ToString()))
                            {
                                ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                fileErrorDetail.ErrorImport = true;
                                fileErrorDetail.SheetName = sheetName;
                                fileErrorDetail.Sheet = 0;
                                fileErrorDetail.RowError = j + startRow + 1;
                                fileErrorDetail.ColError = columns[i].InnerText;
                                fileErrorDetail.ErrorCode = ImportErrorCode.REQUIRED;
                                list.Add(fileErrorDetail);
                            }
                            else if (columns[i].Attributes["type"].Value != "string")
                            {
                                switch (columns[i].Attributes["type"].Value)
                                {
                                    case "date":
                                        try
                                        {
                                            // DateTime.Parse uses the current culture, so which
                                            // date texts are accepted depends on the machine's
                                            // regional settings.
                                            DateTime.Parse(dt.Rows[j][columns[i].InnerText].ToString().Trim());
                                        }
                                        catch
                                        {
                                            ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                            fileErrorDetail.ErrorImport = true;
                                            fileErrorDetail.SheetName = sheetName;
                                            fileErrorDetail.Sheet = 0;
                                            // Parse errors map the filtered index back through
                                            // GetLineRow so that removed rows are counted. When no
                                            // map exists GetLineRow returns -1, and the reported
                                            // row becomes startRow.
                                            fileErrorDetail.RowError = GetLineRow(j) + startRow + 1;
                                            fileErrorDetail.ColError = columns[i].InnerText;
                                            fileErrorDetail.ErrorCode = ImportErrorCode.INVALID_DATE_TIME;
                                            list.Add(fileErrorDetail);
                                        }
                                        break;
                                    case "double":
                                        double res;
                                        if (!double.TryParse(dt.Rows[j][columns[i].InnerText].ToString(), out res))
                                        {
                                            ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                                            fileErrorDetail.ErrorImport = true;
                                            fileErrorDetail.SheetName = sheetName;
                                            fileErrorDetail.Sheet = 0;
                                            fileErrorDetail.RowError = GetLineRow(j) + startRow + 1;
                                            fileErrorDetail.ColError = columns[i].InnerText;
                                            fileErrorDetail.ErrorCode = ImportErrorCode.INVALID_NUMERIC;
                                            list.Add(fileErrorDetail);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                // success is shared with RemoveEmtyLines and FormatDataTable. Every caller reads
                // it right after CheckData, and DoImport runs CheckData only when FormatDataTable
                // succeeded.
                success = true;
            }
            catch (Exception ex)
            {
                // A failure clears success and returns null, which callers treat as no row errors,
                // so they must check success before the list.
                success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
                return null;
            }
            return list;

        }

        private int GetLineRow(int idRow)
        {
            // Finds the original row of the idRow-th kept row. With removeLines false, true, false
            // and idRow 1, the kept rows are 0 and 2, so it returns 2. It returns -1 when no flags
            // exist or idRow lies past the last kept row.
            if (removeLines != null && removeLines.Count() > 0)
            {
                int count = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (removeLines[i] == false)
                    {
                        count++;
                    }
                    if (count == idRow)
                    {
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                return -1;
            }
        }

        public DataTable RemoveEmtyLines(DataTable dt)
        {
            try
            {
                // Drops blank rows and rows whose "Sales  Org" text differs from the configured
                // sale org, marking each removed row in removeLines.
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                var saleOrgFilter = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                // The loop runs from the last row down, so RemoveAt never shifts rows not yet
                // visited and i stays the row's original index for removeLines.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    // A table without the "Sales  Org" column throws on the first row it checks.
                    // That sets success to false, and the table comes back without the sale-org
                    // filtering.
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]) || !dt.Rows[i][filterName].ToString().Equals(saleOrgFilter))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }
                }
                // The sale-org column has served as the filter and is not part of the import
                // format, so the format checks that follow do not see it.
                if (dt.Columns.Contains(filterName))
                {
                    dt.Columns.Remove(filterName);
                }

                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when format and filter data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return dt;
        }

        public DataTable FormatDataTable(DataTable dt)
        {

            try
            {
                // Same filter as RemoveEmtyLines, plus rows whose status column text is exactly 10
                // or 20; here the sale-org column stays in the table.
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                var saleOrgFilter = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i])
                        || !dt.Rows[i][filterName].ToString().Equals(saleOrgFilter)
                        || dt.Rows[i][statusField].Equals("10")
                        || dt.Rows[i][statusField].Equals("20")
                        )
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }
                }

                success = true;
            }


            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when format and filter data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return dt;
        }

        public void ExecuteImportItem()
        {
            LogUtil.WriteLog("Begin save import Items", LogCategory.General, TraceEventType.Verbose);
            try
            {
                // Uploads the filtered table as UTF-8 XML under a new job id, and the poll timer
                // reports completion. IsBusy is turned off as soon as the upload call returns.
                IsImport = true;
                XmlDocument m = new XmlDocument();
                m = WriteXmlImportItem(ItemListTable);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(m.OuterXml);
                BriviRen.WSProxy.WcfCatalogService.dataFile pack = new BriviRen.WSProxy.WcfCatalogService.dataFile();
                pack.file = data;
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                dataService.ImportItems(pack, jobId);
                IsBusy = Visibility.Collapsed;
                isImportReorderPoint = false;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                if (ex.GetType() == typeof(FaultException))
                {
                    FaultException<BusinessException> businessException = ex as FaultException<BusinessException>;
                    if (businessException != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessException.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                }

                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            LogUtil.WriteLog("End save import items", LogCategory.General, TraceEventType.Verbose);
        }


        public void ExecuteImport()
        {
            LogUtil.WriteLog("Begin save import Items", LogCategory.General, TraceEventType.Verbose);
            try
            {
                // Same upload as ExecuteImportItem but through WriteXml and Encoding.Default.
                // IsBusy stays on until Dispatcher_Tick sees the job finish.
                IsImport = true;
                XmlDocument m = new XmlDocument();
                m = WriteXml(ItemListTable);
                byte[] data = System.Text.Encoding.Default.GetBytes(m.OuterXml);
                BriviRen.WSProxy.WcfCatalogService.dataFile pack = new BriviRen.WSProxy.WcfCatalogService.dataFile();
                pack.file = data;
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                dataService.ImportItems(pack, jobId);
                isImportReorderPoint = false;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                if (ex.GetType() == typeof(FaultException))
                {
                    FaultException<BusinessException> businessException = ex as FaultException<BusinessException>;
                    if (businessException != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessException.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                }

                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            LogUtil.WriteLog("End save import items", LogCategory.General, TraceEventType.Verbose);
        }

        public XmlDocument WriteXmlReorderPoint(Dictionary<string, int> mechandizing, Dictionary<string, int> min, Dictionary<string, int> max, Dictionary<string, int> skuList, Worksheet sheet)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // Emits one Item per pair of SKU and merchandising counter, so 2 SKUs and 3
                // counters give 6 items. The merchandising, min and max values for counter j come
                // from the jth entry of each map, so the three groups must list counters in the
                // same order.
                doc.AppendChild(doc.CreateElement("ReorderPoints"));
                XmlElement root = doc.DocumentElement;
                XmlElement cList = doc.CreateElement("Items");
                if (root != null)
                {
                    root.AppendChild(cList);
                }
                lock (_lock)
                {
                    for (int i = 0; i < skuList.Count; i++)
                    {
                        for (int j = 0; j < mechandizing.Keys.Count; j++)
                        {
                            string value = string.Empty;

                            XmlElement cItem = doc.CreateElement("Item");

                            XmlElement sku = doc.CreateElement("sku");
                            sku.InnerText = skuList.Keys.ElementAt(i);
                            cItem.AppendChild(sku);

                            XmlElement counterName = doc.CreateElement("counterName");
                            counterName.InnerText = mechandizing.Keys.ElementAt(j);
                            cItem.AppendChild(counterName);

                            XmlElement merStockQty = doc.CreateElement("merStockQty");
                            value = ((Range)sheet.Cells[string.Format("{0}{1}", ConvertIndexToColunmName(mechandizing.Values.ElementAt(j)), skuList.Values.ElementAt(i))]).Value.ToString();
                            // An empty cell is sent as 0.
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "0";
                            }
                            merStockQty.InnerText = value;
                            cItem.AppendChild(merStockQty);

                            XmlElement minStockQty = doc.CreateElement("minStockQty");
                            value = ((Range)sheet.Cells[string.Format("{0}{1}", ConvertIndexToColunmName(min.Values.ElementAt(j)), skuList.Values.ElementAt(i))]).Value.ToString();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "0";
                            }
                            minStockQty.InnerText = value;
                            cItem.AppendChild(minStockQty);

                            XmlElement maxStockQty = doc.CreateElement("maxStockQty");
                            value = ((Range)sheet.Cells[string.Format("{0}{1}", ConvertIndexToColunmName(max.Values.ElementAt(j)), skuList.Values.ElementAt(i))]).Value.ToString();
                            if (string.IsNullOrEmpty(value))
                            {
                                value = "0";
                            }
                            maxStockQty.InnerText = value;
                            cItem.AppendChild(maxStockQty);

                            XmlElement lineNumber = doc.CreateElement("lineNumber");
                            // lineNumber is the SKU's sheet row, so server errors point at the
                            // source row.
                            lineNumber.InnerText = skuList.Values.ElementAt(i).ToString();
                            cItem.AppendChild(lineNumber);

                            cList.AppendChild(cItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return doc;
        }

        public XmlDocument WriteXmlImportItem(DataTable dt)
        {
            // Element names come from the format file: rootName for the document, ListName for the
            // list, ItemName for each row, and each column node's own name, whose text names the
            // table column to read. formatImport must already be loaded, because root is read
            // outside the try.
            string saleOrgFilter = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
            XmlElement root = formatImport.DocumentElement;
            XmlNodeList columns = root["columns"].ChildNodes;
            XmlDocument config = new XmlDocument();
            try
            {
                config.AppendChild(config.CreateElement(root["rootName"].InnerText));
                XmlElement List = config.DocumentElement;
                XmlElement cList = config.CreateElement(root["ListName"].InnerText);
                if (List != null)
                {
                    List.AppendChild(cList);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    XmlElement cItem = config.CreateElement(root["ItemName"].InnerText);
                    for (int j = 0; j < columns.Count; j++)
                    {
                        XmlElement c = config.CreateElement(columns[j].Name);
                        c.InnerText = dt.Rows[i][columns[j].InnerText].ToString().Trim();
                        cItem.AppendChild(c);
                    }
                    // Every item also gets the configured sale org and the on-going status, under
                    // the SALE_ORG and DCHAIN_SPECS element names.
                    XmlElement saleOrg = config.CreateElement(SALE_ORG);
                    saleOrg.InnerText = saleOrgFilter;
                    cItem.AppendChild(saleOrg);
                    saleOrg = config.CreateElement(DCHAIN_SPECS);
                    saleOrg.InnerText = Constants.ITEM_STATUS_ON_GOING;
                    cItem.AppendChild(saleOrg);
                    cList.AppendChild(cItem);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

            return config;
        }

        public XmlDocument WriteXml(DataTable dt)
        {
            // Loads FormatImportItem.xml when no format is set yet.
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            XmlElement root = formatImport.DocumentElement;
            XmlNodeList columns = root["columns"].ChildNodes;
            XmlDocument config = new XmlDocument();
            try
            {
                config.AppendChild(config.CreateElement(root["rootName"].InnerText));
                XmlElement List = config.DocumentElement;
                XmlElement cList = config.CreateElement(root["ListName"].InnerText);
                if (List != null)
                {
                    List.AppendChild(cList);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    XmlElement cItem = config.CreateElement(root["ItemName"].InnerText);
                    for (int j = 0; j < columns.Count; j++)
                    {
                        XmlElement c = config.CreateElement(columns[j].Name);
                        // Date columns are re-parsed in the current culture and written as
                        // yyyy/MM/dd. A value that does not parse throws into the catch, and the
                        // remaining rows are not written.
                        if (columns[j].Attributes["type"].Value.Equals("date"))
                        {
                            c.InnerText = DateTime.Parse(dt.Rows[i][columns[j].InnerText].ToString().Trim()).ToString("yyyy/MM/dd");
                        }
                        else
                        {
                            c.InnerText = dt.Rows[i][columns[j].InnerText].ToString().Trim();
                        }
                        cItem.AppendChild(c);
                    }
                    cList.AppendChild(cItem);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }


            return config;
        }

        private void Dispatcher_Tick(object sender, EventArgs eventArgs)
        {
            try
            {
                // Runs on the UI thread every five seconds while a timer is active. A null job
                // means the server has no job for jobId yet, and the tick waits for the next one.
                Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(jobId);
                if (Job == null)
                {
                    return;
                }

                switch (Job.status)
                {
                    case JobCode.PROCESSING://running
                        CurrentTaskStatus = LanguageResource.Processing;
                        // Shows the server's percentage followed by " %", for example "40 %".
                        PercentProgress = Job.percentCompleted.ToString() + " %";
                        break;
                    case JobCode.COMPLETED://finished
                        IsBusy = Visibility.Collapsed;
                        CurrentTaskStatus = LanguageResource.Completed;
                        _timer.Tick -= Dispatcher_Tick;
                        _timer.Stop();
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                        // A synthetic Return key event passes SearchItem's key check, so after a
                        // successful import the list reloads with the current filters.
                        KeyEventArgs keyArgs = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Return);
                        SearchItem(keyArgs);
                        break;
                    case JobCode.ERROR://error
                        IsBusy = Visibility.Collapsed;
                        CurrentTaskStatus = LanguageResource.Error;
                        _timer.Tick -= Dispatcher_Tick;
                        _timer.Stop();
                        // Job.note carries the error XML that LoadErrorFromServer parses.
                        LoadErrorFromServer(Job.note);
                        IsImport = false;
                        Job = null;
                        break;
                    default:
                        // Any other status stops polling without a message.
                        _timer.Tick -= Dispatcher_Tick;
                        _timer.Stop();
                        break;
                }
            }
            catch (Exception ex)
            {
                IsImport = false;
                IsBusy = Visibility.Collapsed;
                _timer.Tick -= Dispatcher_Tick;
                _timer.Stop();
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        private void LoadErrorFromServer(string error)
        {
            // Parses error XML in which each error element may hold sheet, fieldName, lineNumber,
            // value and errorCode. The translated message receives the value as {0} and the row as
            // {1}. Malformed XML or a non-numeric lineNumber throws to the caller.
            var doc = new XmlDocument();
            doc.LoadXml(error);
            var root = doc.DocumentElement;
            if (root != null)
            {
                XmlNodeList list = root.GetElementsByTagName("error");
                List<ErrorImportDTO> errorList = new List<ErrorImportDTO>();

                foreach (XmlNode item in list)
                {
                    ErrorImportDTO fileErrorDetail = new ErrorImportDTO();
                    XmlElement xmlSheet = item["sheet"];
                    if (xmlSheet != null)
                    {
                        fileErrorDetail.SheetName = xmlSheet.InnerText;
                    }

                    XmlElement xmlFieldName = item["fieldName"];
                    if (xmlFieldName != null)
                    {
                        fileErrorDetail.ColError = xmlFieldName.InnerText;
                    }

                    XmlElement xmlLineNumber = item["lineNumber"];
                    if (xmlLineNumber != null)
                    {
                        fileErrorDetail.RowError = int.Parse(xmlLineNumber.InnerText);
                    }

                    XmlElement xmlValue = item["value"];
                    if (xmlValue != null)
                    {
                        fileErrorDetail.Value = xmlValue.InnerText;
                    }

                    XmlElement xmlErrorCode = item["errorCode"];
                    if (xmlErrorCode != null)
                    {
                        fileErrorDetail.ErrorCode = xmlErrorCode.InnerText;
                        fileErrorDetail.ErrorDescription = string.Format(
                            LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fileErrorDetail.ErrorCode)),
                            fileErrorDetail.Value, fileErrorDetail.RowError.ToString());
                    }

                    errorList.Add(fileErrorDetail);
                }

                if (errorList.Count > 0)
                {
                    Action showImportErrors = () =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList));
                    };
                    // The dialog is posted to the UI dispatcher because the callers run on worker
                    // threads or dispatcher jobs.
                    UIDispatcher.BeginInvoke(showImportErrors);
                    IsBusy = Visibility.Collapsed;
                }
            }
        }

        private void LoadFormatImport()
        {
            try
            {
                formatImport = new XmlDocument();
                // Used by WriteXml, which needs the item format when no import has loaded one.
                formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportItem.xml");
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when load xml template,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void ImportProductClass()
        {
            try
            {
                // Same read as ImportItem but with FormatImportProductClass.xml and no extension
                // check; the work is handed to the plain dispatcher, which is created on first
                // use.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xlsx;.xls";
                dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();
                if (result.HasValue && result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!File.Exists(dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }
                    CurrentTaskStatus = "";
                    IWorkbook workbook = Factory.GetWorkbook(dlg.FileName);
                    formatImport = new XmlDocument();
                    formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportProductClass.xml");
                    XmlElement root = formatImport.DocumentElement;
                    int startRow = 0;
                    if (root["startRow"] != null && root != null && !int.TryParse(root["startRow"].InnerText, out startRow))
                    {
                        logWriter.Write("DisplayPriceCOdeListViewModel.ImportProductClass(): Cannot parse 'startRow' from XML file.", "General");
                    }
                    int totalRow = workbook.Worksheets[0].UsedRange.RowCount;
                    int totalColumn = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    IRange range = workbook.Worksheets[0].Range[startRow - 1, 0, totalRow - 1, totalColumn - 1];
                    ItemListTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    IsBusy = Visibility.Visible;
                    if (dispatcher == null)
                    {
                        dispatcher = new CALDAVIODispatcher(true);
                    }
                    dispatcher.AddJob(new JobWithoutParam(DoImportProductClass));
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                logWriter.Write(string.Format("Exception when import product class form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        private void DoImportProductClass()
        {
            try
            {
                // Only blank rows are removed, from the end upward; no sale-org filter applies to
                // product-class files.
                for (int i = ItemListTable.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(ItemListTable.Rows[i]))
                    {
                        ItemListTable.Rows.RemoveAt(i);
                    }
                }
                ErrorImportFileList = CheckData(ItemListTable);
                if (!success)
                {
                    XmlDataProvider l_xmlProvider = Application.Current.Resources["Language"] as XmlDataProvider;
                    Action showError = () =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                    };
                    UIDispatcher.BeginInvoke(showError);
                    ItemListTable = new DataTable();
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    return;
                }
                if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
                {
                    Action showImportErrors = () =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList));
                    };
                    UIDispatcher.BeginInvoke(showImportErrors);
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    return;
                }
                if (ItemListTable.Rows.Count == 0)
                {
                    Action showDataNotFound = () =>
                    {
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    };
                    UIDispatcher.BeginInvoke(showDataNotFound);
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    return;
                }
                ExecuteImportProductClass();
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                Action showError = () =>
                {
                    DialogHelper.ShowErrorMessage(error);
                };
                UIDispatcher.BeginInvoke(showError);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Reads the job state after the upload, and starts the poll timer while the job is still
        /// in progress. Errors are shown but not rethrown.
        /// </summary>
        public void ExecuteImportProductClass()
        {
            LogUtil.WriteLog("Begin save import Product Class", LogCategory.General, TraceEventType.Verbose);
            try
            {
                IsImport = true;
                // The rows become a JSON array, encoded with Encoding.Default and sent under a new
                // job id.
                string s = FillDataForProductClassImportDTOs(ItemListTable);
                byte[] data = System.Text.Encoding.Default.GetBytes(s);
                BriviRen.WSProxy.WcfCatalogService.dataFile pack = new BriviRen.WSProxy.WcfCatalogService.dataFile();
                pack.file = data;
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                dataService.ImportProductClass(pack, jobId);
                // checkJob reads the job status once, right after the upload call returns.
                checkJob(jobId);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                if (ex.GetType() == typeof(FaultException))
                {
                    FaultException<BusinessException> businessException = ex as FaultException<BusinessException>;
                    if (businessException != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessException.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_006);
                }
            }
            LogUtil.WriteLog("End save import product class", LogCategory.General, TraceEventType.Verbose);
        }

        /// <summary>
        /// Reads the job status right after the upload. A job still in progress at that moment is
        /// then followed by the poll timer. Status 2 is treated as done and 3 as error.
        /// </summary>
        private void checkJob(long jobId)
        {
            Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(jobId);
            if (Job == null)
            {
                return;
            }

            switch (Job.status)
            {
                case 2: //Done
                    IsBusy = Visibility.Collapsed;
                    CurrentTaskStatus = LanguageResource.Completed;
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                    break;
                case 3: //Error
                    IsBusy = Visibility.Collapsed;
                    CurrentTaskStatus = LanguageResource.Error;
                    LoadErrorFromServer(Job.note);
                    IsImport = false;
                    Job = null;
                    break;
                default:
                    // The timer is created through Execute.OnUIThread because a DispatcherTimer
                    // ticks on the dispatcher of the thread that creates it, and this method can
                    // run in a dispatcher job.
                    Execute.OnUIThread(() =>
                    {
                        _timer = new DispatcherTimer();
                        _timer.Tick += new EventHandler(Dispatcher_Tick);
                        _timer.Interval = TimeSpan.FromSeconds(5);
                        _timer.Start();
                    });
                    break;
            }
        }

        public string FillDataForProductClassImportDTOs(DataTable dt)
        {
            // Builds one JSON object per row. Property names are the format's column element
            // names, and values are the trimmed cell texts from the table column each element's
            // text names. A repeated element name makes JObject.Add throw, which is logged.
            // Returns an empty string when no format is loaded.
            if (formatImport == null)
                return string.Empty;
            XmlElement root = formatImport.DocumentElement;
            XmlNodeList columns = root["columns"].ChildNodes;

            JArray jsonArr = new JArray();
            JObject entryObj = null;
            try
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    entryObj = new JObject();
                    for (int j = 0; j < columns.Count; j++)
                    {
                        entryObj.Add(columns[j].Name, dt.Rows[i][(columns[j].InnerText)].ToString().Trim());
                    }
                    jsonArr.Add(entryObj);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

            return jsonArr.ToString();
        }

        public void ExportProductClass()
        {
            try
            {
                // Ignored while the view is busy, so a second export cannot start while one is
                // running.
                if (IsBusy == Visibility.Visible)
                {
                    return;
                }
                // Data is fetched and decoded before any file dialog, so the user is asked for a
                // path only when there is something to write.
                var data = dataService.ExportProductClass();
                if (data == null || data.file == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                var jsonStr = System.Text.Encoding.UTF8.GetString(data.file);
                if (string.IsNullOrEmpty(jsonStr))
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                // Dates in the JSON are read with the pattern yyyyMMdd HH:mm:ss.
                IsoDateTimeConverter timeFormat = new IsoDateTimeConverter { DateTimeFormat = "yyyyMMdd HH:mm:ss" };
                var exportItems = JsonConvert.DeserializeObject<List<ProductClassExportDTO>>(jsonStr, timeFormat);
                if (exportItems == null || exportItems.Count == 0)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(dlg);
                App._fpreset();
                if (result != true)
                {
                    return;
                }
                IsBusy = Visibility.Visible;
                if (dispatcher == null)
                {
                    dispatcher = new CALDAVIODispatcher(true);
                }
                // Writing happens in a dispatcher job; DoGetDataToExport turns IsBusy off when it
                // ends.
                dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    DoGetDataToExport(dlg, exportItems);
                }));
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }

        }

        public void DoGetDataToExport(SaveFileDialog save_dlg, List<ProductClassExportDTO> exportItems)
        {
            try
            {
                // Fills the product-class template and saves it to the chosen path. Both success
                // and failure end with IsBusy off and a message.
                Workbook wb = new Workbook();
                wb.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportProductClass.xls");
                AddDataToSheet(wb.Worksheets[0], exportItems);
                wb.SaveDocument(save_dlg.FileName);

                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        private void AddDataToSheet(Worksheet worksheet, List<ProductClassExportDTO> data)
        {
            // Data starts in row 2, below the template's header. Columns A to E hold SKU, item
            // name, counter code, counter name and product class.
            var startRow = 2;
            foreach (var item in data)
            {
                worksheet.Cells["A" + startRow.ToString()].SetValue(item.Sku);
                worksheet.Cells["B" + startRow.ToString()].SetValue(item.ItemName);
                worksheet.Cells["C" + startRow.ToString()].SetValue(item.CounterCode);
                worksheet.Cells["D" + startRow.ToString()].SetValue(item.CounterName);
                worksheet.Cells["E" + startRow.ToString()].SetValue(item.ProductClass);
                startRow++;
            }
        }
    }
}
