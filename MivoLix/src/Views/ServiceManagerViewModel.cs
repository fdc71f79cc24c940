/*
 * Backs a tabbed screen that searches, pages through, opens, copies, deletes and exports service
 * items through the catalog data service. SearchService turns the input fields into the shared
 * _searchService criteria. GetPages counts matches on one dispatcher to set MAX_PAGE and the page
 * list, while LoadPage queues GetSmallItemsList on another to fetch the current page into
 * ServiceList. The paging methods move PageSelected within the limits set by MAX_PAGE and reload.
 * Edit, copy and add open AddNewServiceViewModel and subscribe LoadPage to its change event;
 * export pages through a copy of the criteria on its own thread and writes a workbook built from a
 * template.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CatalogServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.ViewModels;
using MivoLix.CustomException;
using MivoLix.Models.Service;

using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;


namespace MivoLix.Views
{
    /// <summary>
    /// Acts as an MDI tab over ICatalogService and, through IHandle, reloads the current page
    /// whenever a ServiceEO message reaches Handle.
    /// </summary>
    public class ServiceManagerViewModel : MDITabViewBase<ICatalogService>, IHandle<MivoLix.Models.EventObject.ServiceEO>
    {
        #region Properties
        /// <summary>
        /// Starts as a zero-length array rather than null, so the Count checks in SearchService
        /// pass without a null test; Clear resets it the same way. The selected values are sent as
        /// a brandCode 'in' filter.
        /// </summary>
        private IList _selectedBrand = new System.Collections.ArrayList[0];
        public System.Collections.IList SelectedBrand
        {
            get { return _selectedBrand; }
            set
            {
                _selectedBrand = value;
                this.NotifyOfPropertyChange(() => SelectedBrand);
            }
        }
        /// <summary>
        /// Holds the selected axis values; SearchService sends them as an axeName 'in' filter.
        /// </summary>
        private IList _selectedAxis = new System.Collections.ArrayList[0];
        public System.Collections.IList SelectedAxis
        {
            get { return _selectedAxis; }
            set
            {
                _selectedAxis = value;
                this.NotifyOfPropertyChange(() => SelectedAxis);
            }
        }
        /// <summary>
        /// Holds the selected franchise values; SearchService sends them as a franchiseName 'in'
        /// filter.
        /// </summary>
        private IList _selectedFranchise = new System.Collections.ArrayList[0];
        public System.Collections.IList SelectedFranchise
        {
            get { return _selectedFranchise; }
            set
            {
                _selectedFranchise = value;
                this.NotifyOfPropertyChange(() => SelectedFranchise);
            }
        }
        /// <summary>
        /// Set true by GetPages when the count is above zero and false when it is zero.
        /// </summary>
        private bool _comboboxLoad = false;
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                this.NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        public ICommand PagingCmd { get; set; }
        /// <summary>
        /// Assigned in the constructor to run SearchService.
        /// </summary>
        public ICommand SearchServiceCmd { get; set; }


        private string _keywordServiceSearch;
        public string KeywordServiceSearch
        {
            get { return _keywordServiceSearch; }
            set
            {
                _keywordServiceSearch = value;
                NotifyOfPropertyChange("KeywordServiceSearch");
            }
        }


        /// <summary>
        /// One-based current page, where 0 means the last count found no records. The setter also
        /// raises notifications for the four CanGo properties because they are computed from this
        /// value.
        /// </summary>
        private int pageSelected = 1;
        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            set
            {
                pageSelected = value;
                this.NotifyOfPropertyChange(() => PageSelected);
                this.NotifyOfPropertyChange(() => CanGoFirst);
                this.NotifyOfPropertyChange(() => CanGoPrevious);
                this.NotifyOfPropertyChange(() => CanGoNext);
                this.NotifyOfPropertyChange(() => CanGoLast);
            }
        }
        /// <summary>
        /// Supplies the export column names, the template file suffix and the Exporting status
        /// text.
        /// </summary>
        ServiceConstant constant = new ServiceConstant();
        /// <summary>
        /// Set only in Init, from the first entry of the main window's ServiceList when that list
        /// is non-empty.
        /// </summary>
        protected ObservableCollection<MivoLix.Models.Catalog.ItemIngredientDTO> IngredientList { get; set; }
        /// <summary>
        /// Holds page numbers 1 to MAX_PAGE and is rebuilt as a new collection on each count in
        /// GetPages.
        /// </summary>
        private BindableCollection<int> _pageServiceList;
        public BindableCollection<int> PageServiceList
        {
            get { return _pageServiceList; }
            set { _pageServiceList = value; this.NotifyOfPropertyChange(() => PageServiceList); }
        }

        /// <summary>
        /// The row picked in the list; copy, edit and delete act on it and read its sku or itemId.
        /// </summary>
        private itemDetailVO _selectedService;
        public itemDetailVO SelectedService
        {
            get { return _selectedService; }
            set
            {
                _selectedService = value;
                this.NotifyOfPropertyChange(() => SelectedService);
            }
        }

        #region Search 
        private string serviceID;

        private string serviceNameEN;

        private string serviceNameVN;

        private string time;

        private string margin;

        private string markup;

        /// <summary>
        /// Replaced with a new collection each time a page arrives, so views follow it through this
        /// property's change notification.
        /// </summary>
        private BindableCollection<itemDetailVO> serviceList;
        public BindableCollection<itemDetailVO> ServiceList
        {
            get { return serviceList; }
            set
            {
                serviceList = value;
                NotifyOfPropertyChange("ServiceList");
            }
        }

        public List<long> IdsList { get; set; }
        #endregion

        /// <summary>
        /// firstDispatcher queues LoadSearchCondition, thirdDispatcher the page count and
        /// searchDispatcher the page fetch; each is a separate instance built with true in the
        /// constructor.
        /// </summary>
        private CALDAVIODispatcher firstDispatcher;
        private CALDAVIODispatcher thirdDispatcher;
        /// <summary>
        /// Page count and total match count, written by GetPages and again by DoGetDataToExport;
        /// CanGoNext and GoLast read MAX_PAGE.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        /// <summary>
        /// Criteria for the list; SearchService rebuilds them, and GetPages, GetSmallItemsList and
        /// the export read them.
        /// </summary>
        private itemSCO _searchService;
        private CALDAVIODispatcher searchDispatcher;

        /// <summary>
        /// Used only to obtain the MethodInfo of GetSmallItemsList, which LoadPage passes to AddJob
        /// together with the page argument.
        /// </summary>
        private delegate void DoFunc(int page);

        #endregion

        #region Permission

        #region CanMethod
        /// <summary>
        /// Example: on page 3 this is true; on page 1, or on page 0 after an empty count, it is
        /// false.
        /// </summary>
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }
        /// <summary>
        /// Example: with MAX_PAGE 3, page 2 gives true and page 3 gives false; page 0 and a
        /// single-page result give false.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }

        /// <summary>
        /// Mirrors CanGoNext, so GoLast is allowed exactly when GoNext is.
        /// </summary>
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }
        #endregion

        /// <summary>
        /// Text typed for the service code; SearchService trims it and sends it as a like filter on
        /// sku.
        /// </summary>
        public string ServiceID
        {
            get { return serviceID; }
            set
            {
                serviceID = value;
                NotifyOfPropertyChange("ServiceID");
            }
        }
        /// <summary>
        /// SearchService trims this and sends it as a like filter on itemName.
        /// </summary>
        public string ServiceNameEN
        {
            get { return serviceNameEN; }
            set
            {
                serviceNameEN = value;
                NotifyOfPropertyChange("ServiceNameEN");
            }
        }
        /// <summary>
        /// SearchService trims this and sends it as a like filter on itemNameVN.
        /// </summary>
        public string ServiceNameVN
        {
            get { return serviceNameVN; }
            set
            {
                serviceNameVN = value;
                NotifyOfPropertyChange("ServiceNameVN");
            }
        }
        public string Time
        {
            get { return time; }
            set
            {
                time = value;
                NotifyOfPropertyChange("Time");
            }
        }
        public string Margin
        {
            get { return margin; }
            set
            {
                margin = value;
                NotifyOfPropertyChange("Margin");
            }
        }
        public string Markup
        {
            get { return markup; }
            set
            {
                markup = value;
                NotifyOfPropertyChange("Markup");
            }
        }

        #endregion

        #region  "CTOR"
        /// <summary>
        /// The dispatchers, ServiceList and the default criteria are created before Init, which
        /// queues jobs on them and may start a count and a page load right away.
        /// </summary>
        public ServiceManagerViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/service_list.png";
            firstDispatcher = new CALDAVIODispatcher(true);
            thirdDispatcher = new CALDAVIODispatcher(true);
            searchDispatcher = new CALDAVIODispatcher(true);
            ServiceList = new BindableCollection<itemDetailVO>();
            searchNumberVO itemType = new searchNumberVO();
            // Restricts results to item types 1 and 5; SearchService applies the same restriction
            // when it rebuilds the criteria.
            itemType.@in = new double?[] { 1, 5 };
            // currentPage takes PageSelected, which is 1 at this point; Constants.MAX_RECORD is
            // also the divisor in the page arithmetic of GetPages and the export.
            _searchService = new itemSCO()
            {
                maxResult = Constants.MAX_RECORD,
                currentPage = PageSelected,
                deleteFlag = false,
                deleteFlagSpecified = true,
                itemTypeVO = itemType
            };
            SearchServiceCmd = new DelegateCommand(SearchService);
            // Sets the Can flags that the EditFlag, DeleteFlag and CopyFlag setters check.
            Authorize();
            Init();
        }
        void Authorize()
        {
            CanAdd = securityService.Authorize(ListOperationName_New.A_Service);
            CanEdit = securityService.Authorize(ListOperationName_New.E_Service);
            CanDelete = securityService.Authorize(ListOperationName_New.D_Service);
            CanCopy = securityService.Authorize(ListOperationName_New.C_Service);
            CanExport = securityService.Authorize(ListOperationName_New.EXP_Service_L);
        }
        #endregion
        #region Init Screen

        public void Init()
        {
            logWriter.Write("Begin init", "General", 2);
            // LoadSearchCondition has an empty body, so this job does no work.
            firstDispatcher.AddJob(new JobWithoutParam(LoadSearchCondition));

            // Uses the main window's model as a cache: if it already holds services, only their
            // ingredient list is taken and no search is run.
            MainWindowModel mainVm = Application.Current.MainWindow.DataContext as MainWindowModel;
            if (mainVm != null)
            {
                // With no cached services, the count and the first page are requested using the
                // constructor's default criteria.
                if (mainVm.ServiceList == null || mainVm.ServiceList.Count == 0)
                {
                    GetPages();
                    GetItemList();
                }
                else
                {
                    IngredientList = mainVm.ServiceList[0].IngredientList;
                }
            }
            logWriter.Write("End init", "General", 2);
        }
        /// <summary>
        /// Discards all earlier criteria and builds fresh ones from the current inputs, then resets
        /// to page 1, recounts and loads; empty text fields and empty selections add no filter.
        /// </summary>
        public void SearchService()
        {
            try
            {
                ServiceList.Clear();
                searchNumberVO itemType = new searchNumberVO();
                itemType.@in = new double?[] { 1, 5 };
                _searchService = new itemSCO()
                {
                    itemTypeVO = itemType
                };
                _searchService.deleteFlag = false;
                _searchService.deleteFlagSpecified = true;
                _searchService.maxResult = Constants.MAX_RECORD;
                _searchService.currentPage = 1;
                _searchService.advancedSearchText = null;
                if (!string.IsNullOrEmpty(ServiceID))
                {
                    _searchService.sku = new searchTextVO();
                    _searchService.sku.like = this.ServiceID.Trim();
                }
                if (!string.IsNullOrEmpty(ServiceNameEN))
                {
                    _searchService.itemName = new searchTextVO();
                    _searchService.itemName.like = this.ServiceNameEN.Trim();
                }
                if (!string.IsNullOrEmpty(ServiceNameVN))
                {
                    _searchService.itemNameVN = new searchTextVO();
                    _searchService.itemNameVN.like = this.ServiceNameVN.Trim();
                }
                if (SelectedBrand != null && SelectedBrand.Count > 0)
                {
                    // The selection is copied into a string array, so its items must be strings
                    // for CopyTo to succeed; any exception falls to the catch below.
                    string[] listbrand = new string[SelectedBrand.Count];
                    SelectedBrand.CopyTo(listbrand, 0);
                    searchTextVO aa = new searchTextVO();
                    aa.@in = listbrand;
                    _searchService.brandCode = aa;
                }
                if (SelectedAxis != null && SelectedAxis.Count > 0)
                {
                    string[] listaxis = new string[SelectedAxis.Count];
                    SelectedAxis.CopyTo(listaxis, 0);
                    searchTextVO bb = new searchTextVO();
                    bb.@in = listaxis;
                    _searchService.axeName = bb;
                }
                if (SelectedFranchise != null && SelectedFranchise.Count > 0)
                {
                    string[] listfran = new string[SelectedFranchise.Count];
                    SelectedFranchise.CopyTo(listfran, 0);
                    searchTextVO ccg = new searchTextVO();
                    ccg.@in = listfran;
                    _searchService.franchiseName = ccg;
                }
                // Setting page 1 before GetPages and LoadPage makes both the fetch and the CanGo
                // flags start from the first page.
                PageSelected = 1;
                GetPages();
                LoadPage();
            }
            catch (Exception exception)
            {
                // A lost connection shows a warning and is not rethrown; other errors are logged
                // and rethrown only when the UI Policy asks for it, which is what a true result
                // from HandleException means.
                if (exception is System.ServiceModel.EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(String.Format("Exception when search feedback,exception{0}", exception.ToString()),
                                 "General", 2);
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Reloads whichever page PageSelected names, without recounting; editors call it through
        /// OnServiceChanged and Handle calls it too. The busy indicator is turned on here and off
        /// at the end of GetSmallItemsList.
        /// </summary>
        public void LoadPage()
        {
            logWriter.Write("Begin load page for itemsList", "General", 2);
            try
            {
                IsBusy = Visibility.Visible;
                // The page is captured now and passed as the job argument, so a later PageSelected
                // change does not alter this fetch.
                int page = PageSelected;
                ServiceList.Clear();
                searchDispatcher.AddJob(this, new DoFunc(GetSmallItemsList).Method, new object[] { (int)page });
            }
            catch (Exception exception)
            {
                logWriter.Write("End load page for itemsList", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Used by the paging methods and Init: it reloads the current page and, if ServiceList
        /// already holds rows when LoadPage returns, selects the first one.
        /// </summary>
        public void GetItemList()
        {
            logWriter.Write("Begin get ItemsList", "General", 2);
            try
            {
                CurrentTaskStatus = "Loading Items...";
                LoadPage();
                if (ServiceList.Count > 0)
                {
                    SelectedService = ServiceList[0];
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End get ServiceList", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Runs as the searchDispatcher job; a null result leaves ServiceList as LoadPage cleared
        /// it.
        /// </summary>
        private void GetSmallItemsList(int page)
        {
            logWriter.Write("Begin get small ItemsList", "General", 2);
            try
            {
                // Every fetch writes its page into the shared search object; the export pages
                // through its own copy of the search.
                _searchService.currentPage = page;
                itemDetailVO[] itemss = dataService.searchItem(_searchService);
                if (itemss != null)
                {
                    // A new collection replaces the old one instead of refilling it, so the
                    // ServiceList setter raises the change notification.
                    ServiceList = new BindableCollection<itemDetailVO>();
                    ServiceList.AddRange(itemss);
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End get small ItemsList", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            // Sits outside the try, so the busy indicator is cleared after a handled failure too;
            // it stays on only if the exception is rethrown.
            IsBusy = Visibility.Collapsed;
        }
        /// <summary>
        /// Queues a job that counts matches for the current criteria and derives MAX_PAGE and the
        /// page list; it fetches no rows.
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            thirdDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = dataService.CountItem(_searchService);
                    // Ceiling division: 45 records at a page size of 20 gives 45 / 20 = 2 with
                    // remainder 5, so MAX_PAGE becomes 3; 40 records give exactly 2.
                    MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                    if (MAX_RECORDS % Constants.MAX_RECORD != 0)
                    {
                        MAX_PAGE += 1;
                    }
                    PageServiceList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        // MAX_PAGE is set above before PageSelected, so the CanGo notifications
                        // raised by this setter read the new count.
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++) ///display all page
                        {
                            if (!PageServiceList.Contains(i))
                            {
                                PageServiceList.Add(i);
                            }
                        }
                        ComboboxLoad = true;
                    }
                    else
                    {
                        // Zero matches: page 0 makes every CanGo flag false, and a not-found
                        // warning is shown.
                        PageSelected = 0;
                        ComboboxLoad = false;
                        string message = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(message);
                    }
                }
                catch (System.ServiceModel.EndpointNotFoundException)
                {
                    string message = LanguageResource.ServerDisconnect;
                    string title = LanguageResource.Warning;
                    // The warning is posted through UIDispatcher because this handler runs inside
                    // the dispatcher job.
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        DialogHelper.ShowWarningMessage(message);
                    }));
                }
                catch (Exception exception)
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }
        public void LoadSearchCondition()
        {
        }
        #endregion
        public void Close()
        {
            TryClose();
        }
        /// <summary>
        /// Each paging method moves PageSelected only when its CanGo flag allows, then reloads
        /// through GetItemList; when the move is blocked, the current page is reloaded.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetItemList();
        }
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected -= 1;
            }
            GetItemList();
        }
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected += 1;
            }
            GetItemList();

        }
        /// <summary>
        /// Jumps to MAX_PAGE as counted by the most recent GetPages or export.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            GetItemList();
        }

        /// <summary>
        /// Opens the add screen prefilled from the selected service's full record, which is fetched
        /// again by sku.
        /// </summary>
        public void CopyService()
        {
            logWriter.Write("Begin copy service", "General", 2);
            try
            {
                if (SelectedService != null)
                {
                    itemVO itm = dataService.GetItemByCode(SelectedService.sku);
                    AddNewServiceViewModel addNewSerVM = new AddNewServiceViewModel();
                    ItemDTO dto = addNewSerVM.ConvertToItemDTO(itm);
                    // The copy keeps the source's data but drops OldPrice, sets PriceId to 0 and
                    // gets Constants.PRE_COPY in front of its ServiceId, so its code differs from
                    // the source's.
                    dto.OldPrice = null;
                    dto.PriceId = 0;
                    dto.ServiceId = Constants.PRE_COPY + dto.ServiceId;
                    addNewSerVM.ItemDTO = dto;
                    // When the editor raises OnServiceChanged, the current page here is reloaded.
                    addNewSerVM.OnServiceChanged += LoadPage;
                    MainView.ActivateItem(addNewSerVM);
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End copy service", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void KeyUp()
        {
            logWriter.Write("Begin key up", "General", 2);
        }

        /// <summary>
        /// Opens the edit screen for the selected service. A failed permission check throws
        /// SecurityException, which the catch below logs and passes to the UI Policy like any other
        /// error.
        /// </summary>
        public void OnSelectedService()
        {
            logWriter.Write("Enter select service", "General", 2);
            try
            {
                if (!securityService.Authorize(ListOperationName_New.E_Service)) // check permission
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.E_Service, securityService.CurrentUser.StaffCode, "");
                if (SelectedService != null)
                {
                    itemVO itm = dataService.GetItemByCode(SelectedService.sku);
                    // A lookup that returns null opens nothing.
                    if (itm != null)
                    {
                        AddNewServiceViewModel addNewSerVM = new AddNewServiceViewModel(itm);
                        addNewSerVM.OnServiceChanged += LoadPage;
                        MainView.ActivateItem(addNewSerVM);
                    }
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End select service", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }
        public void Open_AddNewService()
        {
            logWriter.Write("Begin open AddNewService", "General", 2);
            try
            {
                // DisplayMDIView opens the add screen; subscribing LoadPage refreshes this list
                // when that screen reports a change.
                var view = MainView.DisplayMDIView<AddNewServiceViewModel>("AddNewService");
                view.OnServiceChanged += new AddNewServiceViewModel.ServiceChangedHandler(LoadPage);
            }
            catch (Exception exception)
            {
                logWriter.Write("End open AddNewService", "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes only after a Yes answer, and removes the row locally only when DeleteItem
        /// returns true; the record count and page list are left as they were.
        /// </summary>
        public void DeleteSelectedService()
        {
            if (SelectedService != null && ServiceList != null)
            {
                try
                {
                    string message = LanguageResource.GetLanguage("DeleteCommonMessage");
                    string title = LanguageResource.GetLanguage("ConfirmMessage");
                    if (DialogHelper.ShowMessage(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        if (dataService.DeleteItem(SelectedService.itemId))
                        {
                            ServiceList.Remove(SelectedService);
                        }
                        NotifyOfPropertyChange(() => ServiceList);
                    }
                }
                catch (Exception exception)
                {
                    logWriter.Write("End delete Promotion", "General", 2);
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the text inputs and selections; the criteria in _searchService stay unchanged
        /// until SearchService runs again.
        /// </summary>
        public void Clear()
        {
            #region "Search"
            ServiceID = string.Empty;
            ServiceNameEN = string.Empty;
            ServiceNameVN = string.Empty;
            SelectedBrand = new System.Collections.ArrayList[0];
            SelectedAxis = new System.Collections.ArrayList[0];
            SelectedFranchise = new System.Collections.ArrayList[0];
            #endregion
        }

        public void OnSelectedBrand()
        {
        }

        public void OnSelectedAxis()
        {
        }

        /// <summary>
        /// Reloads the current page with the existing criteria when a ServiceEO message arrives
        /// through the event aggregator.
        /// </summary>
        public void Handle(MivoLix.Models.EventObject.ServiceEO message)
        {
            LoadPage();
        }

        /// <summary>
        /// Enables edit, copy and delete together when at least one row is selected and disables
        /// them when none is; each setter ignores the value unless the user holds that permission.
        /// </summary>
        public void OnSelectedItems(IList list)
        {
            if (list.Count > 0)
            {
                EditFlag = true;
                CopyFlag = true;
                DeleteFlag = true;
            }
            else
            {
                EditFlag = false;
                CopyFlag = false;
                DeleteFlag = false;
            }
        }

        #region "Permission"
        private bool _editFlag = false;
        private bool _deleteFlag = false;
        private bool _copyFlag = false;
        public bool EditFlag
        {
            get { return _editFlag; }
            set
            {
                // Without edit permission the stored value stays false whatever is assigned, but
                // the notification still fires so bindings re-read it.
                if (CanEdit) _editFlag = value;
                NotifyOfPropertyChange(() => EditFlag);
            }
        }
        public bool DeleteFlag
        {
            get { return _deleteFlag; }
            set
            {
                if (CanDelete) _deleteFlag = value;
                NotifyOfPropertyChange(() => DeleteFlag);
            }
        }
        public bool CopyFlag
        {
            get { return _copyFlag; }
            set
            {
                if (CanCopy) _copyFlag = value;
                NotifyOfPropertyChange(() => CopyFlag);
            }
        }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanCopy { get; set; }
        public bool CanDelete { get; set; }
        public bool CanExport { get; set; }

        #endregion
        #region "ExportToFile"
        /// <summary>
        /// Text such as 48%, written by the export thread as pages arrive.
        /// </summary>
        private string percentProgress;
        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value; NotifyOfPropertyChange("PercentExport");
            }
        }
        /// <summary>
        /// Holds the worker thread started by ExportToFile.
        /// </summary>
        System.Threading.Thread newExportThread;
        /// <summary>
        /// Checks export permission, asks for a target file, then runs DoGetDataToExport on a new
        /// thread so the UI stays responsive; cancelling the dialog returns before anything is
        /// fetched.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                CheckPermission(ListOperationName_New.EXP_Service_L);
                Microsoft.Win32.SaveFileDialog save_dlg = new Microsoft.Win32.SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? dialogResult = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (dialogResult == false)
                {
                    return;
                }
                // Turned off at the end of DoGetDataToExport on both the success path and the
                // error path.
                IsBusy = Visibility.Visible;
                System.Threading.ThreadStart d = new System.Threading.ThreadStart(() =>
                {
                    this.DoGetDataToExport(save_dlg);
                });
                newExportThread = new System.Threading.Thread(d);
                newExportThread.Start();
            }
            catch (Exception exception)
            {
                logWriter.Write(String.Format("Exception when export Service List, exception{0}", exception.ToString()),
                             "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Fetches every page that matches the list's criteria, merges them into one DataTable,
        /// lays it into a workbook built from the template's D_Title and D_Info ranges, saves it
        /// and reports the result through UIDispatcher.
        /// </summary>
        public void DoGetDataToExport(Microsoft.Win32.SaveFileDialog save_dlg)
        {
            PercentProgress = "0%";
            double percent = 0.0D;
            CurrentTaskStatus = constant.Exporting;
            try
            {
                //get data from db
                itemSCO shownSearch = _searchService;
                // Copies only the filter fields; currentPage and maxResult are set on the copy
                // below, so this loop does not move the page shown in the list.
                itemSCO exportSearch = new itemSCO()
                {
                    itemTypeVO = shownSearch.itemTypeVO,
                    deleteFlag = shownSearch.deleteFlag,
                    deleteFlagSpecified = shownSearch.deleteFlagSpecified,
                    advancedSearchText = shownSearch.advancedSearchText,
                    sku = shownSearch.sku,
                    itemName = shownSearch.itemName,
                    itemNameVN = shownSearch.itemNameVN,
                    brandCode = shownSearch.brandCode,
                    axeName = shownSearch.axeName,
                    franchiseName = shownSearch.franchiseName
                };
                exportSearch.currentPage = 1;
                exportSearch.maxResult = Constants.MAX_RECORD;
                // These writes go to the same fields GetPages uses, so after an export the paging
                // flags reflect this count.
                MAX_RECORDS = dataService.CountItem(exportSearch);
                // Ceiling division written as (n - 1) / size + 1: 45 records at 20 per page gives
                // 44 / 20 + 1 = 3, 40 gives 39 / 20 + 1 = 2, and 0 gives 1 because integer
                // division truncates -1 / 20 to 0.
                MAX_PAGE = ((int)MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;

                DataTable FeedbackTable = new DataTable();

                while (exportSearch.currentPage <= MAX_PAGE)
                {
                    itemDetailVO[] itmList;
                    itmList = dataService.searchItem(exportSearch);
                    // The first page defines the table's columns; later pages are built with the
                    // same columns and their rows imported one by one.
                    if (FeedbackTable.Rows.Count == 0)
                    {
                        FeedbackTable = ConvertServiceToTable(itmList);
                    }
                    else
                    {
                        DataTable table_tmp = new DataTable();
                        table_tmp = ConvertServiceToTable(itmList);
                        for (int i = 0; i < table_tmp.Rows.Count; i++)
                        {
                            FeedbackTable.ImportRow(table_tmp.Rows[i]);
                        }
                    }
                    exportSearch.currentPage++;
                    // Progress is scaled to 95 using the page number after the increment: with 4
                    // pages, finishing page 1 gives 2 / 4 * 95 = 47.5, rounded to 48; values of
                    // 100 or more are not written.
                    percent = Math.Round((((double)exportSearch.currentPage)
                        / MAX_PAGE) * 95);
                    if (percent < 100)
                    {
                        PercentProgress = string.Format("{0:0}%", percent.ToString());
                    }
                }
                #region excel
                // The template lies in the running assembly's folder, named by appending
                // constant.formatExport to that folder path.
                var currentAssembly = Assembly.GetExecutingAssembly();
                var currentDirectory = Path.GetDirectoryName(currentAssembly.Location);
                string currentFile = currentDirectory + constant.formatExport;
                IWorkbookSet wbSet = Factory.GetWorkbookSet();
                IWorkbook rpWorkbook = wbSet.Workbooks.Add();
                IWorkbook tmpRpWorkbook = wbSet.Workbooks.Open(currentFile);
                IWorksheet rpWorksheet = rpWorkbook.Worksheets[0];

                //lay Title 
                IRange srcTitle = tmpRpWorkbook.Names["D_Title"].RefersToRange;
                // columCountTitle holds the template range's row count and columnCountTitle its
                // column count; the copy goes to the sheet's top-left cell.
                int columCountTitle = srcTitle.RowCount;
                int columnCountTitle = srcTitle.ColumnCount;
                int columIndexTitle = 0;
                int colummIndexTitle = 0;
                IRange DestRangeTitle = rpWorksheet.Cells[columIndexTitle, colummIndexTitle,
                                (columIndexTitle + columCountTitle) - 1, (colummIndexTitle + columnCountTitle) - 1];

                // Values and formats are pasted in two passes, so the title keeps the template's
                // styling.
                srcTitle.Copy(DestRangeTitle, PasteType.Values, PasteOperation.None, false, false);
                srcTitle.Copy(DestRangeTitle, PasteType.Formats, PasteOperation.None, false, false);
                // Registering D_Title in the new workbook gives the range whose bottom edge places
                // the info block next.
                IRange rgTitlePage = rpWorkbook.Names.Add("D_Title", "=" + DestRangeTitle.Address).RefersToRange;



                // thêm header mới cho Page
                IRange srcInfo = tmpRpWorkbook.Names["D_Info"].RefersToRange;
                int columCountInfo = srcInfo.RowCount;
                int columnCountInfo = srcInfo.ColumnCount;
                // The info block starts on the first row below the title: a title at row 0
                // spanning 3 rows puts it at row 3.
                int columIndexInfo = rgTitlePage.Row + rgTitlePage.RowCount;
                int colummIndexInfo = 0;
                IRange DestRangeInfo = rpWorksheet.Cells[columIndexInfo, colummIndexInfo,
                                (columIndexInfo + columCountInfo) - 1, (colummIndexInfo + columnCountInfo) - 1];

                srcInfo.Copy(DestRangeInfo, PasteType.Values, PasteOperation.None, false, false);
                srcInfo.Copy(DestRangeInfo, PasteType.Formats, PasteOperation.None, false, false);
                rpWorkbook.Names.Add("D_Info", "=" + DestRangeInfo.Address);


                // Rows are written without column headers, starting one row below the top of the
                // info block; InsertCells makes room by shifting existing cells instead of
                // overwriting them.
                rpWorksheet.Cells[columIndexInfo + 1, colummIndexInfo, columIndexInfo + 2, colummIndexInfo].CopyFromDataTable(FeedbackTable,
                                        SetDataFlags.NoColumnHeaders | SetDataFlags.InsertCells);
                rpWorksheet.Cells.Columns.AutoFit();
                rpWorksheet.Cells.Rows.AutoFit();
                // Save_Dialog shows its own error message on failure, so only results of 1 or 0
                // lead to a message here.
                int saveResult = Save_Dialog(rpWorkbook, save_dlg);
                if (saveResult == 1)
                {
                    Action showExportDone = () =>
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                    };
                    // The message is posted to the UI thread because this method runs on the
                    // export thread.
                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, showExportDone);
                }
                else
                    if (saveResult == 0)
                    {
                        Action showSaved = () =>
                        {
                            DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
                        };
                        UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, showSaved);
                    }
                #endregion
                // Reached only when every step above succeeded; the general catch below clears the
                // same state on failure.
                IsBusy = Visibility.Collapsed;
                CurrentTaskStatus = null;
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception exception)
            {
                // Any failure other than a thread abort clears the busy state and status before
                // reporting.
                IsBusy = Visibility.Collapsed;
                CurrentTaskStatus = null;
                if (exception is System.ServiceModel.EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(String.Format("Exception when export Price Code List to excel, exception{0}", exception.ToString()),
                                 "General", 1);
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 when the save succeeds. Returns -1 when the save fails and the exception policy
        /// chooses not to rethrow, in which case DoGetDataToExport shows no success message.
        /// </summary>
        public int Save_Dialog(IWorkbook reportWorkbook, Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                // A .xls name chosen in the dialog becomes .xlsx, e.g. report.xls becomes
                // report.xlsx, to match the OpenXML format used below.
                if (System.IO.Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }
                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception exception)
            {
                // Every save failure is reported with the FileIsOpened message.
                IsBusy = Visibility.Collapsed;
                XmlDataProvider xmlData = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            return -1;
        }

        /// <summary>
        /// Builds one string-column row per array entry, with six columns named by constant; a null
        /// entry still adds an empty row, so the row count matches the input length.
        /// </summary>
        public DataTable ConvertServiceToTable(itemDetailVO[] pServiceList)
        {
            DataTable FeedbackTable = new DataTable();
            try
            {
                FeedbackTable.Columns.Add(constant.ServiceID);
                FeedbackTable.Columns.Add(constant.ServiceNameEn);
                FeedbackTable.Columns.Add(constant.ServiceNameVn);
                FeedbackTable.Columns.Add(constant.Time);
                FeedbackTable.Columns.Add(constant.ServiceTime);
                FeedbackTable.Columns.Add(constant.RegularPrice);
                for (int i = 0; i < pServiceList.Length; i++)
                {
                    DataRow dr = FeedbackTable.NewRow();
                    if (pServiceList[i] != null)
                    {
                        dr[constant.ServiceID] = pServiceList[i].sku;
                        dr[constant.ServiceNameEn] = pServiceList[i].itemNameEn;
                        dr[constant.ServiceNameVn] = pServiceList[i].itemNameVn;
                        // The Time column takes volume and the ServiceTime column takes weight.
                        dr[constant.Time] = pServiceList[i].volume;
                        dr[constant.ServiceTime] = pServiceList[i].weight;
                        // With no current price, the price cell stays empty.
                        if (pServiceList[i].currentPrice != null)
                        {
                            // The format has positive, negative and zero sections: 1234567 gives
                            // 1,234,567, -1500 gives -1,500 and 0 gives a single dash.
                            dr[constant.RegularPrice] = pServiceList[i].currentPrice.price.ToString("#,##0;-#,##0;-");
                        }
                    }
                    FeedbackTable.Rows.Add(dr);
                }
            }
            catch (Exception exception)
            {
                logWriter.Write(String.Format("Exception when convert Customer's Feedback to table, exception{0}", exception.ToString()),
                            "General", 2);
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            // After a handled failure the partly filled table is returned.
            return FeedbackTable;
        }

        #endregion

    }
}
