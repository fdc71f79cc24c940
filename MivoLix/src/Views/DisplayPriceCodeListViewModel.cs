/*
 * Lists price codes from the catalog service one page at a time, imports price rules from an Excel
 * sheet and exports the matching prices to an Excel template. Paging works through shared state:
 * _searchPriceCode holds the criteria and the current page, GetPages counts matches to fill
 * MAX_PAGE, PageSelected and PageItemsList, and GetPriceCodeList has LoadPage hand the fetch of
 * one page to firstDispatcher. An import starts in OpenImportPrice, which reads the first sheet
 * into PriceCodeListTable and starts a poll timer and a thread for DoImportPrice. DoImportPrice
 * filters and validates the rows, then ExecuteImport sends them as XML to a server job, and
 * Dispatcher_Tick follows that job by its id. An export pages through a copy of the criteria on
 * its own thread, fills a template and writes it through Save_Dialog.
 */
using Caliburn.Micro;
using dragonz.actb.provider;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using MivoLix.CustomException;
using BriviRen.Common.Model;
using BriviRen.Services.CatalogServices;
using BriviRen.ServicesInterface.MDITab;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Data;
using BriviRen.Framework;

using BriviRen.UserCtrls.DialogHelper;
using System.Windows;

using System.Timers;
using System.Threading;
using System.Text;
using System.Xml;
using BriviRen.Services.MasterDataServices;

using BriviRen.WSProxy.WcfCatalogService;
using System.Linq;
using System.Windows.Input;
using System.IO;
using NPOI.SS.UserModel;
using MivoLix.Views.Common;
using Omu.ValueInjecter;

namespace MivoLix.Views
{
    /// <summary>
    /// The base class supplies dataService, securityService, MainView, UIDispatcher, logWriter,
    /// IsBusy and CurrentTaskStatus, which the methods below use. dataService is where the counts,
    /// the page searches and the import call go.
    /// </summary>
    public class DisplayPriceCodeListViewModel : MDITabViewBase<ICatalogService>
    {

        #region Properties
        /// <summary>
        /// Backs ComboboxLoad. It is set true after GetPages or DoImportPrice has built a page
        /// range, and false when there is nothing to page.
        /// </summary>
        private bool _comboboxLoad;


        /// <summary>
        /// Authorize sets both flags from the security service. If securityService is null they
        /// keep their default of false.
        /// </summary>
        public bool CanExport { get; set; }
        public bool CanImport { get; set; }

        /// <summary>
        /// KeyWordString is trimmed by SearchPriceByCode and becomes the sku "like" filter.
        /// UpcSearchKeyWord does the same job for the upc filter in SearchPriceByUPC.
        /// </summary>
        public string KeyWordString { get; set; }
        public string UpcSearchKeyWord { get; set; }

        public string KeyFactoryWord { get; set; }

        /// <summary>
        /// Authorize fills this from the list-view permission, and a false value makes Authorize
        /// throw before Init can finish.
        /// </summary>
        private bool _CanViewPriceCodeList;


        public Boolean ComboboxLoad
        {
            get
            {
                return _comboboxLoad;
            }
            set
            {
                _comboboxLoad = value;
                base.NotifyOfPropertyChange(() => this.ComboboxLoad);
            }
        }


        /// <summary>
        /// One-based page number, with 0 meaning there are no rows. The setter raises change events
        /// for all four navigation flags because each flag is worked out from PageSelected.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                base.NotifyOfPropertyChange("PageSelected");
                base.NotifyOfPropertyChange(() => this.CanGoFirst);
                base.NotifyOfPropertyChange(() => this.CanGoPrevious);
                base.NotifyOfPropertyChange(() => this.CanGoNext);
                base.NotifyOfPropertyChange(() => this.CanGoLast);
            }
        }

        /// <summary>
        /// Holds the numbers 1 to MAX_PAGE offered for direct page choice. GetPages replaces it
        /// with a new collection on every count.
        /// </summary>
        private BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get
            {
                return _pageItemsList;
            }
            set
            {
                _pageItemsList = value;
                base.NotifyOfPropertyChange("PageItemsList");
            }
        }


        /// <summary>
        /// Init binds SearchCmd, SearchByUPCCmd and PagingCmd to DelegateCommand wrappers around
        /// the matching methods.
        /// </summary>
        public ICommand SearchCmd { get; set; }
        public ICommand SearchByUPCCmd { get; set; }
        public ICommand SearchFactoryCmd { get; set; }
        public ICommand PagingCmd { get; set; }




        /// <summary>
        /// The grid row the user picked. CopyPriceCode and OnSelectedPriceCode read it.
        /// </summary>
        private priceVO _selectedPriceCode;
        public priceVO SelectedPriceCode
        {
            get
            {
                return _selectedPriceCode;

            }
            set
            {
                _selectedPriceCode = value;
                NotifyOfPropertyChange("SelectedPriceCode");
            }
        }

        /// <summary>
        /// Holds only the rows of the current page. Init creates it, and GetSmallPriceCodeList
        /// clears and refills it for each page load.
        /// </summary>
        private BindableCollection<priceVO> _priceCodeList;
        public BindableCollection<priceVO> PriceCodeList
        {
            get { return _priceCodeList; }
            set
            {
                _priceCodeList = value;
                NotifyOfPropertyChange("PriceCodeList");
            }
        }

        /// <summary>
        /// True from page 2 on. CanGoPrevious reuses it, so "first" and "previous" are enabled and
        /// disabled together.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        /// <summary>
        /// Matches the terminal's division with string.Equals, which is exact and case-sensitive.
        /// DoGetDataToExport uses the result to pick the export template.
        /// </summary>
        public Visibility IsVALVORIADivision
        {
            get
            {
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }
        /// <summary>
        /// Needs a valid page below the last one. With MAX_PAGE 3, pages 1 and 2 allow it and page
        /// 3 does not. With MAX_PAGE 1 or PageSelected 0 it is false, and CanGoLast follows it.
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

        #endregion Properties

        #region Member Variables

        /// <summary>
        /// Language resource loaded in Init. Localized messages for import errors and server
        /// disconnects are looked up through it.
        /// </summary>
        private XmlDataProvider l_xmlProvider;

        /// <summary>
        /// Init and the three search entry points replace this object. GetSmallPriceCodeList writes
        /// the requested page into its currentPage before each search.
        /// </summary>
        public priceSCO _searchPriceCode = new priceSCO();
        int pageSelected = 1;

        /// <summary>
        /// GetPages sets both from the server count. OpenImportPrice resets MAX_PAGE to 0, and
        /// DoImportPrice recomputes it from the imported row count.
        /// </summary>
        private int MAX_PAGE;        
        private long MAX_RECORDS;

        /// <summary>
        /// Header text that FormatDataTable looks up in the imported sheet. A sheet without a
        /// column of exactly this name fails the format step.
        /// </summary>
        private string filterColumn = "SALES ORGANIZATION";
        private string sheetName = string.Empty;
        /// <summary>
        /// Number of rows fetched per request during export, kept separate from the page size the
        /// grid uses.
        /// </summary>
        private int MAX_RESULT_EX = 1000;
        private PriceCodeConstant constant = new PriceCodeConstant();

        #endregion

        #region Constructor

        /// <summary>
        /// Init must run first because it creates the criteria, PriceCodeList and the dispatchers
        /// that GetPages and GetPriceCodeList rely on.
        /// </summary>
        public DisplayPriceCodeListViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/price_code.png";
            Init();
            GetPages();
            GetPriceCodeList();
        }

        /// <summary>
        /// Init resets _searchPriceCode, so the sku filter is set only after Init. Setting it
        /// earlier would be wiped out. keyWord2 is only stored in KeyFactoryWord.
        /// </summary>
        public DisplayPriceCodeListViewModel(string keyWord1, string keyWord2)
        {
            Init();
            if (keyWord1 != null)
            {
                keyWord1 = keyWord1.Trim();
            }
            if (keyWord2 != null)
            {
                keyWord2 = keyWord2.Trim();
            }
            this.ComboboxLoad = false;
            KeyWordString = keyWord1;
            KeyFactoryWord = keyWord2;
            _searchPriceCode.sku = new searchTextVO { like = keyWord1 };
            GetPages();
            GetPriceCodeList();
        }

        /// <summary>
        /// Authorize runs first. A SecurityException skips the rest of the try block, so the
        /// commands, dispatchers and PriceCodeList stay unset if the "UI Policy" handler does not
        /// rethrow.
        /// </summary>
        private void Init()
        {
            logWriter.Write("Begin init", "General", 2);
            try
            {
                this.Authorize();

                l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("PriceCodeList");
                

                // Fresh criteria start at page 1 with the grid page size. deleteFlagSpecified is
                // set to true so that the false deleteFlag counts as a set value and not as an
                // omitted one.
                _searchPriceCode = new priceSCO
                {
                    currentPage = 1,
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    maxResult = Constants.MAX_RECORD,
                };

                SearchCmd = new ViewModels.DelegateCommand(this.SearchPriceByCode);
                SearchByUPCCmd = new ViewModels.DelegateCommand(this.SearchPriceByUPC);
                PagingCmd = new ViewModels.DelegateCommand(this.GetPriceCodeList);


                // Each dispatcher is given its own lane: firstDispatcher loads and clears list
                // pages, thirdDispatcher counts pages, and secondDispatcher is used only for the
                // extra list clear when a count comes back empty.
                firstDispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
                secondDispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
                thirdDispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);


                PriceCodeList = new BindableCollection<priceVO>();
            }
            catch (Exception ex)
            {
                logWriter.Write("Don't access right in price code list", "General", 2);

                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            logWriter.Write("End init", "General", 2);
        }
        #endregion Constructor

        #region Implementation
        /// <summary>
        /// When securityService is null, no permission is checked and no exception is thrown.
        /// Otherwise a missing view permission throws with the current user's staff code after the
        /// import and export flags have been set.
        /// </summary>
        private void Authorize()
        {
            if (base.securityService != null)
            {
                // Get the permission
                _CanViewPriceCodeList = base.securityService.Authorize(MivoLix.ListOperationName_New.V_Price_L);
                this.CanImport = base.securityService.Authorize(MivoLix.ListOperationName_New.I_Price);
                this.CanExport = base.securityService.Authorize(MivoLix.ListOperationName_New.EXP_Price);

                if (!_CanViewPriceCodeList )
                {
                    throw new MivoLix.CustomException.SecurityException(MivoLix.ListOperationName_New.V_Price_L, base.securityService.CurrentUser.StaffCode, "");
                }
            }
        }



        /// <summary>
        /// All of the counting runs inside a job handed to thirdDispatcher, so the method returns
        /// before MAX_PAGE and PageSelected change. Anything read right after the call still holds
        /// the old values.
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            thirdDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = (long)base.dataService.CountPriceCode(_searchPriceCode);
                    // Page count is the quotient rounded up. For example, if MAX_RECORD were 50
                    // and the count 120, then 120 / 50 = 2, the remainder 20 is not zero, and
                    // MAX_PAGE becomes 3.
                    MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                    if ((int)(MAX_RECORDS % Constants.MAX_RECORD) != 0)
                    {
                        MAX_PAGE = MAX_PAGE + 1;
                    }

                    // Add to page selected item
                    this.PageItemsList = new BindableCollection<int>();

                    // A positive count resets paging to page 1. A zero count sets PageSelected to
                    // 0, empties the grid and warns that no data was found.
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
                        this.ComboboxLoad = true;
                    }
                    else
                    {
                        // PageSelected 0 makes GetSmallPriceCodeList skip its fetch, and both
                        // CanGoFirst and CanGoNext become false.
                        this.PageSelected = 0;
                        this.ComboboxLoad = false;
                        string check_error = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        // The grid is cleared through firstDispatcher and again through
                        // secondDispatcher, so the empty result shows even if a page fetch already
                        // queued on firstDispatcher fills the list first.
                        firstDispatcher.AddJob(new JobWithoutParam(() =>
                        {
                            this.PriceCodeList.Clear();
                        }));
                        this.secondDispatcher.AddJob(new JobWithoutParam(() =>
                        {
                            this.PriceCodeList.Clear();
                        }));
                        DialogHelper.ShowWarningMessage(check_error);
                    }
                }
                catch (EndpointNotFoundException)
                {
                    // A lost server connection only produces a warning posted to the UI
                    // dispatcher. It is neither logged nor passed to the exception policy.
                    Action action;
                    {
                        string message = LanguageResource.ServerDisconnect;
                        string title = LanguageResource.Warning;
                        action = () => DialogHelper.ShowWarningMessage(message);
                    }
                    UIDispatcher.BeginInvoke(action);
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
        /// Exists only so that LoadPage can get the MethodInfo of GetSmallPriceCodeList for the
        /// reflection-style AddJob overload.
        /// </summary>
        private delegate void DoFunc(int page, string KeyWord1, string KeyWord2);

        /// <summary>
        /// Clears the grid, then queues the page fetch on firstDispatcher behind the clear.
        /// </summary>
        private void LoadPage()
        {
            logWriter.Write("Begin load page", "General", 2);
            try
            {
                // The page is read now, so the queued fetch uses the page selected when LoadPage
                // was called, even if PageSelected changes before the job runs.
                int page = this.PageSelected;
                firstDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.PriceCodeList.Clear();
                }));
                // Passes this instance, the method and three arguments in order. They must match
                // GetSmallPriceCodeList's signature: page, then the two keywords.
                this.firstDispatcher.AddJob(this, new DoFunc(GetSmallPriceCodeList).Method, page, KeyWordString, KeyFactoryWord);
            }
            catch (Exception ex)
            {
                logWriter.Write("End load page", "General", 2);

                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Every navigation, search and refresh path ends here. The clear happens at once, while
        /// the fetch is only queued through LoadPage.
        /// </summary>
        public void GetPriceCodeList()
        {
            logWriter.Write("Begin get PriceCodeList", "General", 2);
            try
            {
                this.PriceCodeList.Clear();

                // LoadPage returns after queueing, so the status text is cleared again before the
                // page has actually arrived.
                this.CurrentTaskStatus = "Loading PriceCodeList...";
                this.LoadPage();
                this.CurrentTaskStatus = "";

            }
            catch (Exception ex)
            {
                logWriter.Write("End get PriceCodeList", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }


        /// <summary>
        /// The query comes entirely from _searchPriceCode, with its currentPage set to the
        /// requested page.
        /// </summary>
        private void GetSmallPriceCodeList(int page, string KeyWord1, string KeyWord2)
        {
            logWriter.Write("Begin get small data", "General", 2);
            try
            {
                // A page of 0 or less, which GetPages sets when nothing matches, makes this a
                // no-op.
                if (page > 0)
                {
                    _searchPriceCode.currentPage = page;
                    var priceCodeList = base.dataService.SearchPriceCode(_searchPriceCode);
                    // Cleared again right before filling, so rows from an earlier job are not
                    // mixed in. A null result leaves the grid empty.
                    this.PriceCodeList.Clear();
                    if (priceCodeList != null)
                        this.PriceCodeList.AddRange(priceCodeList);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End get small data", "General", 2);
                // if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        public void CopyPriceCode()
        {
            logWriter.Write("Begin copy price code", "General", 2);
            try
            {
                if ((this.SelectedPriceCode != null))
                {
                    // An already open DisplayPriceCodeViewModel is reused as it is. Only when none
                    // is open is a new one built from the selected row, so an existing tab comes
                    // back without the new selection.
                    DisplayPriceCodeViewModel ViewModel = base.MainView.GetMDIView<DisplayPriceCodeViewModel>() ?? new DisplayPriceCodeViewModel(this.SelectedPriceCode);
                    base.MainView.ActivateItem(ViewModel);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy price code", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Reloads whatever page PageSelected already holds. The option argument does not affect
        /// the call.
        /// </summary>
        public void Paging(string option)
        {
            logWriter.Write("Begin paging", "General", 2);
            try
            {
                GetPriceCodeList();
            }
            catch (Exception ex)
            {
                logWriter.Write("End paging", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Each of the four moves changes PageSelected only when its flag allows it, but reloads
        /// either way. Pressing "first" on page 1 therefore just refreshes page 1.
        /// </summary>
        public void GoFirst()
        {
            if (this.CanGoFirst)
            {
                this.PageSelected = 1;
            }
            GetPriceCodeList();
        }

        public void GoPrevious()
        {
            if (this.CanGoPrevious)
            {
                this.PageSelected = this.PageSelected - 1;
            }
            GetPriceCodeList();
        }

        public void GoNext()
        {
            if (this.CanGoNext)
            {
                this.PageSelected = this.PageSelected + 1;
            }
            GetPriceCodeList();
        }

        /// <summary>
        /// Jumps to the page count from the last GetPages or import, for example page 3 when
        /// MAX_PAGE is 3.
        /// </summary>
        public void GoLast()
        {
            if (this.CanGoLast)
            {
                this.PageSelected = this.MAX_PAGE;
            }
            GetPriceCodeList();
        }

        /// <summary>
        /// Reloads the page typed or chosen in the page combobox, which the binding has already
        /// written into PageSelected.
        /// </summary>
        public void PagingProcess()
        {
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);
            try
            {
                GetPriceCodeList();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }


        //Khai bao public void de xu li cac su kien goi tu VIEW bang cach binding bang Action tuong ung
        public void OnSelectedPriceCode()
        {
            // Forwards the bound selection to OnSelectedPrice, which does the permission check and
            // opens the detail tab.
            logWriter.Write("Enter select price", "General", 2);
            try
            {
                OnSelectedPrice(SelectedPriceCode);
            }
            catch (Exception ex)
            {
                logWriter.Write("End select price", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Trims and re-announces both keyword fields so the view shows the trimmed text.
        /// </summary>
        public void SearchPriceByCode()
        {
            logWriter.Write("Begin search price by Code", "General", 2);
            try
            {
                if (KeyWordString != null)
                {
                    KeyWordString = KeyWordString.Trim();
                }
                if (KeyFactoryWord != null)
                {
                    KeyFactoryWord = KeyFactoryWord.Trim();
                }
                NotifyOfPropertyChange(() => KeyWordString);
                NotifyOfPropertyChange(() => KeyFactoryWord);

                // The criteria are rebuilt, so a UPC filter from a previous UPC search is dropped
                // and only the sku filter applies.
                _searchPriceCode = new priceSCO
                {
                    currentPage = 1,
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    maxResult = Constants.MAX_RECORD,
                };
                if (_searchPriceCode.sku == null)
                {
                    _searchPriceCode.sku = new searchTextVO();
                }
                _searchPriceCode.sku.like = this.KeyWordString;

                // Page 1 is set before the fetch so the first page is requested. GetPages then
                // recounts and sets PageSelected to 1 again, or to 0 and clears the grid when
                // nothing matches.
                PageSelected = 1;
                GetPriceCodeList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search price by Code", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Unlike the other searches, this keeps the current _searchPriceCode and PageSelected. It
        /// reloads the current page under the existing criteria, and then GetPages recounts and
        /// resets paging.
        /// </summary>
        public void SearchFactoryCode()
        {
            logWriter.Write("Begin search price by FactoryCode", "General", 2);
            try
            {
                if (KeyWordString != null)
                {
                    KeyWordString = KeyWordString.Trim();
                }
                if (KeyFactoryWord != null)
                {
                    KeyFactoryWord = KeyFactoryWord.Trim();
                }
                NotifyOfPropertyChange(() => KeyWordString);
                NotifyOfPropertyChange(() => KeyFactoryWord);

                GetPriceCodeList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search price by FactoryCode", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Works like SearchPriceByCode but filters on upc. The fresh criteria drop any earlier sku
        /// filter.
        /// </summary>
        public void SearchPriceByUPC()
        {
            logWriter.Write("Begin search price by Code", "General", 2);

            try
            {
                if (UpcSearchKeyWord != null)
                {
                    UpcSearchKeyWord = UpcSearchKeyWord.Trim();
                }

                NotifyOfPropertyChange(() => UpcSearchKeyWord);

                _searchPriceCode = new priceSCO
                {
                    currentPage = 1,
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    maxResult = Constants.MAX_RECORD,
                };
                if (_searchPriceCode.upc == null)
                {
                    _searchPriceCode.upc = new searchTextVO();
                }
                _searchPriceCode.upc.like = this.UpcSearchKeyWord;

                PageSelected = 1;
                GetPriceCodeList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search price by upc", "General", 2);
                //if rethrow is false, we will continue 
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Opening details needs its own permission, separate from the list-view permission
        /// Authorize checked. A denial throws a SecurityException that goes to the "UI Policy"
        /// handler.
        /// </summary>
        public void OnSelectedPrice(object obj)
        {
            try
            {
                if (!base.securityService.Authorize(MivoLix.ListOperationName_New.V_Price))
                    throw new MivoLix.CustomException.SecurityException(MivoLix.ListOperationName_New.V_Price, base.securityService.CurrentUser.StaffCode, "");

                // An argument that is not a priceVO, including null, is ignored without a message.
                priceVO pricevo = obj as priceVO;
                if (pricevo != null)
                {
                    // An open detail tab is reused. Its sku filter is overwritten with the
                    // selected row's sku, and it is reloaded before being activated.
                    PriceDetailModel ViewModel = base.MainView.GetMDIView<PriceDetailModel>();
                    if (ViewModel == null)
                    {
                        ViewModel = new PriceDetailModel();
                    }
                    if (ViewModel.SearchCondition.sku == null)
                    {
                        ViewModel.SearchCondition.sku = new searchTextVO();
                    }
                    ViewModel.SearchCondition.sku.like = pricevo.sku;
                    ViewModel.LoadPriceDetail();
                    XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                    ViewModel.DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("PriceDetails");
                    base.MainView.ActivateItem(ViewModel);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End get current price rule by price code", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }
        #endregion Implementation

        #region Import

        /// <summary>
        /// Holds the sheet as read by OpenImportPrice. DoImportPrice then replaces it with the
        /// filtered rows, and WriteXml sends those rows.
        /// </summary>
        DataTable _priceCodeListTable;
        public DataTable PriceCodeListTable
        {
            get
            {
                return _priceCodeListTable;
            }
            set
            {
                _priceCodeListTable = value;
                NotifyOfPropertyChange(() => PriceCodeListTable);
            }
        }

        /// <summary>
        /// Filled by CheckData and shown in ErrorImportDlgModel when it has entries. This setter
        /// raises no change event.
        /// </summary>
        List<ErrorImportFile> errorImportFileList;
        public List<ErrorImportFile> ErrorImportFileList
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

        /// <summary>
        /// Target of PagingDataTable: a same-schema copy of one page of an imported table.
        /// </summary>
        DataTable dataList;
        public DataTable DataList
        {
            get
            {
                return dataList;
            }
            set
            {
                dataList = value;
                NotifyOfPropertyChange("DataList");
            }
        }


        /// <summary>
        /// firstDispatcher carries list loading and clearing, thirdDispatcher the page counts, and
        /// secondDispatcher only the empty-result clear in GetPages.
        /// </summary>
        private CALDAVIODispatcher firstDispatcher;
        private CALDAVIODispatcher secondDispatcher;
        private CALDAVIODispatcher thirdDispatcher;

        public bool _select;
        /// <summary>
        /// Shared result flag. FormatDataTable and CheckData each overwrite it, and DoImportPrice
        /// reads it after each step.
        /// </summary>
        bool success = true;

        /// <summary>
        /// The sheet is read on the UI thread. The time-consuming filtering, checking and upload
        /// happen on the thread started at the end.
        /// </summary>
        public void OpenImportPrice()
        {

            try
            {
                OpenFileDialog openDlg = new OpenFileDialog();

                openDlg.DefaultExt = ".xlsx;.xls";
                openDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                bool? result = DialogHelper.ShowOpenFileDialog(openDlg);
                App._fpreset();

                if (result.Value == true)
                {
                    // Paging of the list view is switched off while an import is in progress.
                    this.PageSelected = 0;
                    this.MAX_PAGE = 0;
                    this.ComboboxLoad = false;
                    this.DataList = new DataTable();
                    this.PriceCodeListTable = new System.Data.DataTable();

                    // A file that disappears between the dialog and the read only produces a
                    // localized error. No thread or timer is started.
                    if (!System.IO.File.Exists(openDlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }

                    this.CurrentTaskStatus = "";

                    string importPath = openDlg.FileName;
                    var fileExtension = System.IO.Path.GetExtension(openDlg.FileName);

                    IWorkbook hssfworkbook;
                    using (System.IO.FileStream file = new System.IO.FileStream(importPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // Only a ".xls" extension, in any letter case, goes to the binary HSSF
                        // reader. Every other extension is opened as an OpenXML workbook.
                        if (fileExtension.ToLower().Equals(".xls"))
                        {
                            hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook(file);
                        }
                        else
                        {
                            hssfworkbook = new NPOI.XSSF.UserModel.XSSFWorkbook(file);
                        }
                    }

                    // Only the first worksheet is imported. The stream is already closed by this
                    // point, but the workbook has been fully loaded into memory.
                    ISheet sheet = hssfworkbook.GetSheetAt(0);

                    DataTable dt = new DataTable(sheet.SheetName);

                    // Row 0 supplies the column names. A repeated header text makes Columns.Add
                    // throw, which lands in the catch below and is reported as an invalid format.
                    foreach (ICell headerCell in sheet.GetRow(0))
                    {
                        dt.Columns.Add(headerCell.ToString());
                    }

                    // LastRowNum is the zero-based index of the last row, so the loop runs up to
                    // and including it.
                    for (int rowNumber = 1; rowNumber <= sheet.LastRowNum; rowNumber++)
                    {
                        IRow sheetRow = sheet.GetRow(rowNumber);

                        DataRow newRow = dt.NewRow();
                        // Missing cells come back as blanks, so every row has a string for every
                        // header column. An empty sheet row stays a blank row, which FormatDataTable
                        // drops, so the rows keep their sheet positions.
                        if (sheetRow != null)
                            newRow.ItemArray = dt.Columns.Cast<DataColumn>()
                                            .Select(c => sheetRow.GetCell(c.Ordinal, MissingCellPolicy.CREATE_NULL_AS_BLANK).ToString())
                                            .ToArray();

                        dt.Rows.Add(newRow);
                    }

                    // The VALVORIA division validates against its own format definition. CheckData
                    // picks the same resource by the same rule.
                    XmlDataProvider formatFile = (XmlDataProvider)Application.Current.Resources["FormatImportPrice"];
                    if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                    {
                        formatFile = (XmlDataProvider)Application.Current.Resources["FormatImportPriceVALVORIA"];
                    }

                    XmlDocument doc = new XmlDocument();
                    XmlElement startRowElement = formatFile.Document.DocumentElement;

                    // A startRow that does not parse is only logged here. CheckData parses it
                    // again with int.Parse, and that call throws on the same text.
                    int startRow = 0;

                    XmlElement element = startRowElement["startRow"];

                    if (element != null)
                    {
                        if (startRowElement != null && !int.TryParse(element.InnerText, out startRow))
                        {
                            logWriter.Write("DisplayPriceCOdeListViewModel.OpenImportPrice(): Cannot parse 'startRow' from XML file.", "General");
                        }
                    }


                    // The raw table is published before the worker starts. DoImportPrice reads it
                    // from this property, not from a parameter.
                    this.PriceCodeListTable = dt;
                    this.IsBusy = Visibility.Visible;

                    this.PercentProgress = "0 %";

                    // -1 marks "no server job yet" until ExecuteImport stores the id returned by
                    // addJob. Ticks before that poll with -1.
                    this.jobId = -1;

                    // Polls the server job every five seconds on the UI thread. Every exit path
                    // below detaches Dispatcher_Tick and stops the timer.
                    _timer = new System.Windows.Threading.DispatcherTimer();
                    _timer.Tick += new EventHandler(Dispatcher_Tick);
                    _timer.Interval = TimeSpan.FromSeconds(5);
                    _timer.Start();

                    // Runs DoImportPrice off the UI thread. For that reason its dialogs go through
                    // UIDispatcher.BeginInvoke.
                    Thread th = new Thread(() =>
                    {
                        DoImportPrice();
                    });
                    th.Start();




                }
            }
            catch (Exception exception)
            {
                // A read failure, such as a locked file, an unreadable workbook or duplicate
                // headers, is shown as an invalid format and then logged with the full exception.
                this.IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", exception.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Each failing branch undoes the busy state that OpenImportPrice set: it hides the busy
        /// indicator, detaches and stops the timer, and clears IsImport. Only the last branch goes
        /// on to the server.
        /// </summary>
        protected void DoImportPrice()
        {
            try
            {
                // FormatDataTable removes rows from the same table object. The property is set
                // again with the filtered result.
                this.PriceCodeListTable = this.FormatDataTable(PriceCodeListTable);
                if (success)
                    this.ErrorImportFileList = this.CheckData(PriceCodeListTable);

                // success holds the outcome of FormatDataTable, or of CheckData when the rows were
                // filtered. A failure in either is reported as an invalid format, not as row-level
                // errors.
                if (!success)
                {
                    XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                    Action action = () => DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                    UIDispatcher.BeginInvoke(action);
                    this.PriceCodeListTable = new System.Data.DataTable();
                    this.IsBusy = Visibility.Collapsed;

                    _timer.Tick -= new EventHandler(Dispatcher_Tick);
                    _timer.Stop();
                    this.IsImport = false;
                }
                else if (ErrorImportFileList.Count > 0)
                {
                    // Validation errors are listed in a dialog on the UI thread. No data reaches
                    // the server in this case.
                    Action action = () =>
                    {
                        base.MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList));
                    };
                    UIDispatcher.BeginInvoke(action);
                    this.IsBusy = Visibility.Collapsed;

                    _timer.Tick -= new EventHandler(Dispatcher_Tick);
                    _timer.Stop();
                    this.IsImport = false;
                }
                else if (PriceCodeListTable.Rows.Count == 0)
                {
                    // Reached when every row was blank or had another sales organization.
                    Action action = () => DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    UIDispatcher.BeginInvoke(action);
                    this.IsBusy = Visibility.Collapsed;

                    _timer.Tick -= new EventHandler(Dispatcher_Tick);
                    _timer.Stop();
                    this.IsImport = false;
                }
                else
                {
                    // Ceiling division on the filtered rows. For example, 120 rows with a
                    // MAX_RECORD of 50 give (119 / 50) + 1 = 3 pages.
                    MAX_PAGE = (PriceCodeListTable.Rows.Count - 1) / Constants.MAX_RECORD + 1;
                    if (this.PriceCodeListTable.Rows.Count > 0)
                    {
                        this.PageSelected = 1;
                        this.ComboboxLoad = true;
                    }
                    else
                    {
                        this.PageSelected = 0;
                        this.ComboboxLoad = false;
                    }
                    // Rows remaining after filtering and validation are sent as one job.
                    this.ExecuteImport();
                }
            }
            catch (Exception ex)
            {
                // Any unexpected failure on the worker thread gets the same cleanup as the handled
                // branches, plus a localized Excel error posted to the UI thread.
                Action action;
                {
                    this.IsBusy = Visibility.Collapsed;

                    _timer.Tick -= new EventHandler(Dispatcher_Tick);
                    _timer.Stop();
                    this.IsImport = false;
                    string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                    action = () => DialogHelper.ShowErrorMessage(error);
                }
                UIDispatcher.BeginInvoke(action);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// True from ExecuteImport until the job completes, fails or the import is aborted. Close
        /// asks before discarding the view while it is set.
        /// </summary>
        private bool _isImport;

        public bool IsImport
        {
            get
            {
                return _isImport;
            }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }


        /// <summary>
        /// All of the work runs on the UI dispatcher, because DataList and the navigation flags are
        /// bound to the view.
        /// </summary>
        private void PagingDataTable(DataTable dt)
        {
            Action action = () =>
                {
                    this.DataList = dt.Clone();
                    try
                    {
                        // Rows for page p start at (p - 1) * MAX_RECORD. For example, page 3 with
                        // a MAX_RECORD of 50 copies rows 100 to 149, cut off at
                        // PriceCodeListTable's row count.
                        int first = (PageSelected - 1) * Constants.MAX_RECORD;
                        int endRows = Math.Min((first + Constants.MAX_RECORD), PriceCodeListTable.Rows.Count);
                        for (int j = first; j < endRows; j++)
                        {
                            this.DataList.ImportRow(dt.Rows[j]);
                        }
                        NotifyOfPropertyChange(() => CanGoNext);
                        NotifyOfPropertyChange(() => CanGoLast);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write(string.Format("Exception when paging data, exception{0}", ex.ToString()), "General", 1);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            throw;
                    }
                };

            base.UIDispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// _job holds the last status GetJob returned. jobId is the id being polled, and _timer
        /// drives the polling.
        /// </summary>
        private BriviRen.WSProxy.WcfMasterDataService.jobVO _job;
        private long jobId;
        private System.Windows.Threading.DispatcherTimer _timer;

        public BriviRen.WSProxy.WcfMasterDataService.jobVO Job
        {
            get { return _job; }
            set
            {
                _job = value;
                NotifyOfPropertyChange(() => Job);
            }
        }
        /// <summary>
        /// One entry per row of the unfiltered table. true marks a row that FormatDataTable
        /// dropped, so GetLineRow can map filtered indexes back to sheet rows.
        /// </summary>
        private bool[] removeLines;

        /// <summary>
        /// Keeps only rows that are not blank and whose SALES ORGANIZATION equals the configured
        /// sales organization. The comparison is exact and case-sensitive.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }

                string salesOrg = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();

                // Walking from the last row down means a removal never shifts the rows still to be
                // visited. Each i therefore stays the row's original index for removeLines.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]) || !dt.Rows[i][filterColumn].ToString().Equals(salesOrg))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }


                }

                // A missing SALES ORGANIZATION column throws inside the loop, which sets success
                // to false and leaves the table partly filtered.
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return dt;
        }

        /// <summary>
        /// Maps an index in the filtered table back to the original row index. For example, with
        /// removeLines [false, true, false, true, false], idRow 1 skips the removed row 1 and
        /// returns 2. An index past the kept rows, or an empty array, returns -1.
        /// </summary>
        private int GetLineRow(int idRow)
        {
            if (removeLines != null && removeLines.Count() > 0)
            {
                int index = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (!removeLines[i])
                    {
                        index++;
                    }

                    if (index == idRow)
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

        /// <summary>
        /// Checks every row against the column rules in the division's format definition. It
        /// collects one entry per failed rule and row, and a row can get both a REQUIRED and an
        /// INCORRECTFORMAT entry for the same column.
        /// </summary>
        public List<ErrorImportFile> CheckData(DataTable dt)
        {
            double percent;
            XmlDataProvider formatFile = (XmlDataProvider)Application.Current.Resources["FormatImportPrice"];

            if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
            {
                formatFile = (XmlDataProvider)Application.Current.Resources["FormatImportPriceVALVORIA"];
            }
            List<ErrorImportFile> errorImportFileList = new List<ErrorImportFile>();

            try
            {
                this.PercentProgress = "0 %";

                XmlDocument doc = new XmlDocument();


                XmlElement startRowElement = formatFile.Document.DocumentElement;

                if (startRowElement != null)
                {
                    // Throws when startRow is missing or not numeric. The catch then sets success
                    // to false, and DoImportPrice reports an invalid format.
                    int startRow = int.Parse(startRowElement["startRow"].InnerText);

                    XmlNodeList nodes = startRowElement.ChildNodes;

                    percent = 0;

                    // Each child element with attributes is one column rule. Its text is the
                    // column name, and its "required" and "type" attributes control the checks.
                    // Elements without attributes are not checked.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].Attributes.Count > 0)
                        {


                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                ErrorImportFile importError;

                                // The row number reported is the original sheet position:
                                // GetLineRow(j) + startRow + 1. For example, original index 2 with
                                // a startRow of 1 is reported as row 4.
                                if (nodes[i].Attributes["required"].Value == "true")
                                {
                                    importError = new ErrorImportFile();
                                    if (String.IsNullOrEmpty(dt.Rows[j][nodes[i].InnerText].ToString()))
                                    {
                                        importError.ErrorImport = true;
                                        importError.SheetName = this.sheetName;
                                        importError.RowError = GetLineRow(j) + startRow + 1;
                                        importError.ColError = nodes[i].InnerText;
                                        importError.KindError = ImportErrorCode.REQUIRED;
                                        errorImportFileList.Add(importError);
                                    }
                                }

                                // Only "datetype" and "doubletype" get a format check. Any other
                                // non-string type leaves check true.
                                if (nodes[i].Attributes["type"].Value != "stringtype")
                                {
                                    bool check = true;
                                    switch (nodes[i].Attributes["type"].Value)
                                    {
                                        case "datetype":
                                            try
                                            {

                                                // An empty optional date passes. An empty required
                                                // date fails both parses below and so adds an
                                                // INCORRECTFORMAT entry next to its REQUIRED one.
                                                if (String.IsNullOrEmpty(dt.Rows[j][nodes[i].InnerText].ToString()) && nodes[i].Attributes["required"].Value == "false")
                                                {
                                                    check = true;
                                                    break;
                                                }
                                                dt.Rows[j][nodes[i].InnerText].ToString().Trim();
                                                // The first attempt expects the text in
                                                // constant.PriceDateFormat under en-US rules.
                                                var date = DateTime.ParseExact(dt.Rows[j][nodes[i].InnerText].ToString().Trim(), constant.PriceDateFormat, new CultureInfo("en-US"));
                                                check = true;
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    // A cell that holds an OLE Automation date number,
                                                    // as Excel stores dates, is converted to a short
                                                    // date string. That string is written back into the
                                                    // table so WriteXml sends text and not the number.
                                                    var shortDateText = DateTime.FromOADate(Double.Parse(dt.Rows[j][nodes[i].InnerText].ToString().Trim())).ToShortDateString();
                                                    dt.Rows[j][nodes[i].InnerText] = shortDateText;
                                                    // The rewritten text must then parse as dd/MM/yyyy.
                                                    // Whether it does depends on the machine's short
                                                    // date pattern, and a mismatch counts as a format
                                                    // error.
                                                    var parsedDate = DateTime.ParseExact(shortDateText, "dd/MM/yyyy", new CultureInfo("en-US"));

                                                }
                                                catch
                                                {
                                                    check = false;
                                                }

                                            }
                                            break;
                                        case "doubletype":
                                            {
                                                double dub;
                                                // An empty optional value passes. Otherwise
                                                // Double.TryParse runs with the current culture, so
                                                // an empty required value also fails here.
                                                if (string.IsNullOrEmpty(dt.Rows[j][nodes[i].InnerText].ToString()) && nodes[i].Attributes["required"].Value == "false")
                                                    check = true;
                                                else
                                                    check = Double.TryParse(dt.Rows[j][nodes[i].InnerText].ToString(), out dub);

                                                break;
                                            }
                                    }


                                    if (!check)
                                    {
                                        importError = new ErrorImportFile();
                                        importError.ErrorImport = true;
                                        importError.SheetName = this.sheetName;
                                        importError.RowError = GetLineRow(j) + startRow + 1;
                                        importError.ColError = nodes[i].InnerText;

                                        importError.KindError = ImportErrorCode.INCORRECTFORMAT;

                                        errorImportFileList.Add(importError);

                                    }
                                }

                            }
                        }
                        // Progress is counted per rule and not per row. With four child nodes, the
                        // text moves through 25, 50, 75 and 100 %.
                        if (percent <= 100)
                        {
                            percent = Math.Round(((i + 1) * 1.0 / nodes.Count) * 100);

                            Action action = () => PercentProgress = string.Format("{0:0} %", percent.ToString());
                            UIDispatcher.BeginInvoke(action);
                        }



                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return errorImportFileList;
        }

        /// <summary>
        /// Sends the checked rows as one XML document and starts a server job. The timer started in
        /// OpenImportPrice follows the job through jobId.
        /// </summary>
        public void ExecuteImport()
        {
            logWriter.Write("Begin save import price", "General", 3);
            try
            {

                PercentProgress = "0 %";
                this.IsImport = true;

                XmlDocument fileXml = WriteXml(this.PriceCodeListTable);

                // Encoding.Default is the system's active code page on the .NET Framework, so the
                // server has to read the bytes in that same encoding.
                byte[] file = Encoding.Default.GetBytes(fileXml.OuterXml);

                dataFile datafile = new dataFile();
                datafile.file = file;



                // The job id must exist before ImportPrice, because ImportPrice is given that id.
                // Storing it in jobId is what lets Dispatcher_Tick stop polling with -1.
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                base.dataService.ImportPrice(datafile, jobId);

                this.IsBusy = Visibility.Visible;

            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Collapsed;

                _timer.Tick -= new EventHandler(Dispatcher_Tick);
                _timer.Stop();
                this.IsImport = false;
                logWriter.Write("End save import price", "General", 3);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Builds price/priceRuleList with one priceRule per row, holding saleOrg, sku, price and,
        /// when present, startDate and endDate.
        /// </summary>
        public XmlDocument WriteXml(DataTable dt)
        {


            XmlDocument xmlImportPrice = new XmlDocument();
            try
            {

                xmlImportPrice.AppendChild(xmlImportPrice.CreateElement("price"));
                XmlElement root = xmlImportPrice.DocumentElement;
                XmlElement priceRuleListElement = xmlImportPrice.CreateElement("priceRuleList");
                if (root != null) root.AppendChild(priceRuleListElement);


                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    XmlElement priceRuleElement = xmlImportPrice.CreateElement("priceRule");

                    XmlElement elementsaleOrg = xmlImportPrice.CreateElement("saleOrg");
                    elementsaleOrg.InnerText = dt.Rows[j][constant.SalesOrganization].ToString();
                    priceRuleElement.AppendChild(elementsaleOrg);


                    XmlElement elementSku = xmlImportPrice.CreateElement("sku");
                    elementSku.InnerText = dt.Rows[j][constant.MaterialNo].ToString();
                    priceRuleElement.AppendChild(elementSku);


                    XmlElement elementPrice = xmlImportPrice.CreateElement("price");
                    // The rate is parsed and formatted again in the current culture. Text that is
                    // not a number throws, and the catch logs it; if the policy does not rethrow,
                    // the document holds only the rows before that one.
                    Double price = double.Parse(dt.Rows[j][constant.WmRate].ToString());
                    elementPrice.InnerText = price.ToString();
                    priceRuleElement.AppendChild(elementPrice);

                    // Empty validity dates are left out, not sent as empty elements.
                    if (!String.IsNullOrEmpty(dt.Rows[j][constant.ValidFrom].ToString()))
                    {
                        XmlElement elementstartDate = xmlImportPrice.CreateElement("startDate");
                        elementstartDate.InnerText = dt.Rows[j][constant.ValidFrom].ToString();
                        priceRuleElement.AppendChild(elementstartDate);
                    }

                    if (!String.IsNullOrEmpty(dt.Rows[j][constant.ValidTo].ToString()))
                    {
                        XmlElement elementendDate = xmlImportPrice.CreateElement("endDate");
                        elementendDate.InnerText = dt.Rows[j][constant.ValidTo].ToString();
                        priceRuleElement.AppendChild(elementendDate);
                    }

                    priceRuleListElement.AppendChild(priceRuleElement);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return xmlImportPrice;
        }

        /// <summary>
        /// Runs on the UI thread every five seconds. Each ending status detaches the handler and
        /// stops the timer so that polling ends with the job.
        /// </summary>
        private void Dispatcher_Tick(object sender, EventArgs eventArgs)
        {
            try
            {

                Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(this.jobId);
                // A null status, which can also happen while jobId is still -1, just waits for the
                // next tick.
                if (Job == null)
                {
                    return;
                }

                switch (Job.status)
                {
                    // Mirrors the server's percentage in the progress text while the job runs.
                    case JobCode.PROCESSING:
                        base.CurrentTaskStatus = LanguageResource.Processing;
                        PercentProgress = Job.percentCompleted.ToString() + " %";
                        break;

                    // On success the list is recounted and reloaded so the imported prices show
                    // up.
                    case JobCode.COMPLETED:
                        _timer.Tick -= new EventHandler(Dispatcher_Tick);
                        _timer.Stop();
                        this.IsBusy = Visibility.Collapsed;
                        base.CurrentTaskStatus = LanguageResource.Completed;
                        DialogHelper.ShowInformationMessage( LanguageResource.GetLanguage("MSG_IMP_005") );

                        this.IsImport = false;

                        GetPages();
                        GetPriceCodeList();
                        break;

                    case JobCode.ERROR:
                        {
                            _timer.Tick -= new EventHandler(Dispatcher_Tick);
                            _timer.Stop();
                            XmlDocument doc = new XmlDocument();
                            // The job note is parsed as XML. The localized message is shown only
                            // when fieldName, errorCode and lineNumber are all present, and text
                            // that is not XML throws into the catch below.
                            doc.LoadXml(Job.note);

                            XmlElement messageResult = doc.DocumentElement;
                            if (messageResult != null)
                            {
                                XmlElement fieldNameElement = messageResult["fieldName"];
                                if (fieldNameElement != null)
                                {
                                    string fieldName = fieldNameElement.InnerText;

                                    XmlElement errorCodeElement = messageResult["errorCode"];
                                    if (errorCodeElement != null)
                                    {
                                        string errorCode = errorCodeElement.InnerText;

                                        XmlElement lineNumberElement = messageResult["lineNumber"];

                                        if (lineNumberElement != null)
                                        {
                                            string lineNumber = lineNumberElement.InnerText;

                                            DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(errorCode)), fieldName, lineNumber));
                                        }
                                    }
                                }
                            }

                            this.IsBusy = Visibility.Collapsed;
                            base.CurrentTaskStatus = LanguageResource.Error;
                            this.IsImport = false;

                            Job = null;
                            break;
                        }
                    // Any other status stops the timer but leaves the handler attached and the
                    // busy indicator as it was.
                    default:
                        _timer.Stop();
                        break;
                }


            }
            catch (Exception ex)
            {
                // A failed poll ends the import state and stops polling before the "UI Policy"
                // handler runs.
                this.IsImport = false;
                this.IsBusy = Visibility.Collapsed;
                _timer.Stop();
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// While an import is busy or still running on the server, closing needs confirmation.
        /// "Yes" stops the polling timer before closing, and "No" keeps the tab open.
        /// </summary>
        public void Close()
        {



            if (this.IsBusy == Visibility.Visible || this.IsImport)
            {
                var caption = LanguageResource.DoYouWantToDiscardAnyChange;
                var title = LanguageResource.ConfirmMessage;
                if (DialogHelper.ShowMessage(caption, title,
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (_timer != null)
                    {
                        _timer.Tick -= new EventHandler(Dispatcher_Tick);
                        _timer.Stop();
                    }
                }
                else
                {
                    return;
                }


            }
            base.TryClose();
        }

        #endregion

        #region PercentExport
        private string percentProgress;

        /// <summary>
        /// Progress text for import and export, such as "40 %". Background threads set it directly,
        /// except in CheckData, which posts through the UI dispatcher.
        /// </summary>
        public string PercentProgress
        {
            get
            {
                return percentProgress;
            }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }
        #endregion PercentExport

        #region ExportToFile

        /// <summary>
        /// Holds the thread that DoGetDataToExport runs on. A ThreadAbortException there is caught
        /// and ignored.
        /// </summary>
        Thread newExportThread;

        /// <summary>
        /// Checks the export permission first, then asks for the target file, then starts the work
        /// on a new thread so the UI stays responsive.
        /// </summary>
        public void ExportToFile()
        {
            SaveFileDialog save_dlg;
            try
            {
                base.CheckPermission(ListOperationName_New.EXP_Price);
                save_dlg = new SaveFileDialog();

                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // Only an explicit false from the dialog cancels. Any other result goes on to the
                // export.
                if (result == false)
                {
                    return;
                }

                this.IsBusy = Visibility.Visible;
                ThreadStart threadStart = delegate
                {
                    this.DoGetDataToExport(save_dlg);
                };

                newExportThread = new Thread(threadStart);

                newExportThread.Start();

            }
            catch (System.Exception ex)
            {
                logWriter.Write(string.Format("Exception when export Price Code List, exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Fetches every matching price in pages of MAX_RESULT_EX, then fills a copy of the
        /// "D_PriceCodeInfo" template range. The export pages through a copy of the criteria, so
        /// the grid's page, page size and page count are left as they were.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            this.PercentProgress = "0%";
            double percent = 0;
            base.CurrentTaskStatus = constant.Exporting;
            priceSCO exportSearch = (priceSCO)new priceSCO().InjectFrom(this._searchPriceCode);

            try
            {
                // The copy is reset to page 1 with the larger export page size. Only the copy
                // changes, so the grid's own criteria stay as they were.
                exportSearch.currentPage = 1;
                exportSearch.maxResult = MAX_RESULT_EX;


                long exportRecords = (long)base.dataService.CountPriceCode(exportSearch);
                // Ceiling division. For example, 2500 records give (2499 / 1000) + 1 = 3 requests,
                // and 0 records still give 1 request.
                int exportPages = (int)(exportRecords - 1) / MAX_RESULT_EX + 1;

                DataTable dt = new DataTable();
                while (exportSearch.currentPage <= exportPages)
                {
                    priceVO[] priceCodeList = base.dataService.SearchPriceCode(exportSearch);


                    // Until some page brings rows, each page's table replaces dt. Later pages are
                    // appended row by row into the schema of that first table.
                    if (dt.Rows.Count == 0) dt = this.ConvertPriceCodeToTable(priceCodeList);
                    else
                    {
                        DataTable dtNew = new DataTable();
                        dtNew = this.ConvertPriceCodeToTable(priceCodeList);

                        for (int j = 0; j < dtNew.Rows.Count; j++)
                        {
                            dt.ImportRow(dtNew.Rows[j]);
                        }
                    }

                    exportSearch.currentPage++;
                    // Progress is scaled to 95 so part of the bar is left for the workbook step.
                    // With 3 pages, the text reads 63% and then 95%, and the value above 100 after
                    // the last page is not shown.
                    percent = Math.Round((((double)exportSearch.currentPage / exportPages) * 95));
                    if (percent < 100)
                        this.PercentProgress = String.Format("{0:0}%", percent.ToString());
                }


                string path = "";
                // The template file sits next to the running assembly. The VALVORIA division uses
                // its own template, which matches its extra UPC column.
                path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + constant.formatExport;
                if (this.IsVALVORIADivision.Equals(Visibility.Visible))
                {
                    path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + constant.formatExportVALVORIA;
                }

                SpreadsheetGear.IWorkbookSet wbSet = SpreadsheetGear.Factory.GetWorkbookSet();
                SpreadsheetGear.IWorkbook wb = wbSet.Workbooks.Add();
                SpreadsheetGear.IWorkbook formatWb = wbSet.Workbooks.Open(path);
                SpreadsheetGear.IWorksheet wsTemplate = wb.Worksheets[0];


                // The named range "D_PriceCodeInfo" in the template defines the block to copy. Its
                // size decides how much is pasted at the top-left of the new sheet.
                SpreadsheetGear.IRange rngFormatTable = formatWb.Names["D_PriceCodeInfo"].RefersToRange;


                int nRows = rngFormatTable.RowCount;
                int nColumns = rngFormatTable.ColumnCount;


                int writeToCell_rowIdx = 0;
                int writeToCell_colIdx = 0;

                SpreadsheetGear.IRange targetRange = wsTemplate.Cells[writeToCell_rowIdx,
                                                                writeToCell_colIdx,
                                                                writeToCell_rowIdx + nRows - 1,
                                                                writeToCell_colIdx + nColumns - 1];
                // The same range is pasted twice, first with all content and then with formulas
                // only, into the same target cells.
                rngFormatTable.Copy(targetRange, SpreadsheetGear.PasteType.All, SpreadsheetGear.PasteOperation.None, false, false);



                rngFormatTable.Copy(targetRange, SpreadsheetGear.PasteType.Formulas, SpreadsheetGear.PasteOperation.None, false, false);



                string targetAddress = targetRange.Address;
                // Gives the new workbook a "D_PriceCodeInfo" name over the pasted block, like the
                // template's name.
                SpreadsheetGear.IName newName = wb.Names.Add("D_PriceCodeInfo", "=" + targetAddress);
                SpreadsheetGear.IRange newNameRange = newName.RefersToRange;


                // The data goes below the block's first row without headers. The InsertCells flag
                // shifts existing cells to make room, so the row count of dt decides the sheet
                // size.
                wsTemplate.Cells[writeToCell_rowIdx + 1, writeToCell_colIdx, writeToCell_rowIdx + 2, writeToCell_colIdx].CopyFromDataTable(dt,
                    SpreadsheetGear.Data.SetDataFlags.InsertCells | SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

                // 1 means saved. 0 means the save failed and Save_Dialog's handler did not
                // rethrow.
                int saveStatus = this.Save_Dialog(wb, save_dlg);

                if (saveStatus == 1)
                {
                    Action actionExportSuccessful = () => DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));

                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, actionExportSuccessful);
                }
                else if (saveStatus == 0)
                {
                    Action actionExportFail = () => DialogHelper.ShowErrorMessage(LanguageResource.DataSavedFail);
                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, actionExportFail);
                }

                // Hidden and not Collapsed is used here. The busy state is cleared after both
                // outcomes.
                this.IsBusy = Visibility.Hidden;

                this.CurrentTaskStatus = null;

            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Hidden;

                this.CurrentTaskStatus = null;

                // A lost connection gets a warning only. Other failures are logged and passed to
                // the "UI Policy" handler.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when export Price Code List to excel, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// Always saves in OpenXML format, returning 1 on success. On failure it shows the "file is
        /// opened" message and returns 0 unless the policy rethrows.
        /// </summary>
        public int Save_Dialog(SpreadsheetGear.IWorkbook reportWorkbook, SaveFileDialog save_dlg)
        {
            try
            {
                // A name ending in ".xls" is rewritten to ".xlsx" so the extension matches the
                // format being saved.
                if ((System.IO.Path.GetExtension(save_dlg.FileName)) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }

                reportWorkbook.SaveAs(save_dlg.FileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

                return 1;
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Hidden;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

            return 0;

        }

        /// <summary>
        /// The column order must match the export template, and VALVORIA puts the UPC column first. A
        /// null entry still adds a row, left blank. Dates use dd/MM/yyyy, and columns this screen
        /// has no data for are written empty.
        /// </summary>
        public DataTable ConvertPriceCodeToTable(priceVO[] pPriceCodeList)
        {
            DataTable dtReturn = new DataTable();
            try
            {
                // Every row gets the configured sales organization, not a value from the priceVO.
                string saleOrg = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    dtReturn.Columns.Add(constant.Upc);
                }
                dtReturn.Columns.Add(constant.SalesOrganization);
                dtReturn.Columns.Add(constant.DistributionChannel);
                dtReturn.Columns.Add(constant.MaterialNo);
                dtReturn.Columns.Add(constant.description);
                dtReturn.Columns.Add(constant.WmRate);
                dtReturn.Columns.Add(constant.EmRate);
                dtReturn.Columns.Add(constant.ValidFromExport);
                dtReturn.Columns.Add(constant.ValidToExport);
                dtReturn.Columns.Add(constant.Division);
                dtReturn.Columns.Add(constant.ConditionTable);
                dtReturn.Columns.Add(constant.AccessSequence);
                dtReturn.Columns.Add(constant.UserSelection);



                // A null array throws here. The catch logs it, and unless the policy rethrows, a
                // table with columns and no rows is returned.
                for (int i = 0; i < pPriceCodeList.Length; i++)
                {
                    DataRow newRow = dtReturn.NewRow();
                    if (pPriceCodeList[i] != null)
                    {
                        newRow[constant.SalesOrganization] = saleOrg;
                        newRow[constant.DistributionChannel] = "";
                        newRow[constant.MaterialNo] = pPriceCodeList[i].sku;
                        newRow[constant.description] = "";
                        // Only sku, price, the dates and, for VALVORIA, upc come from the priceVO.
                        // A date whose Specified flag is false is written as an empty string.
                        newRow[constant.WmRate] = pPriceCodeList[i].price;
                        newRow[constant.EmRate] = "";
                        if (pPriceCodeList[i].startDateSpecified)
                        {
                            newRow[constant.ValidFromExport] = pPriceCodeList[i].startDate.ToString("dd/MM/yyyy");
                        }
                        else
                        {
                            newRow[constant.ValidFromExport] = "";
                        }
                        if (pPriceCodeList[i].endDateSpecified)
                        {
                            newRow[constant.ValidToExport] = pPriceCodeList[i].endDate.ToString("dd/MM/yyyy");
                        }
                        else
                        {
                            newRow[constant.ValidToExport] = "";
                        }
                        newRow[constant.Division] = "";
                        newRow[constant.ConditionTable] = "";
                        newRow[constant.AccessSequence] = "";
                        newRow[constant.UserSelection] = "";

                        if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                        {
                            newRow[constant.Upc] = pPriceCodeList[i].upc;
                        }
                    }

                    dtReturn.Rows.Add(newRow);
                }





            }
            catch (System.Exception ex)
            {
                logWriter.Write(string.Format("Exception when convert Customer's Feedback to table, exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return dtReturn;
        }


        #endregion ExportToFile
    }
}
