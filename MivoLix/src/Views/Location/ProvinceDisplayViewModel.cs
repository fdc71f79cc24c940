/*
 * Backs a tab that shows a paged, searchable list of provinces and lets the user edit, copy,
 * delete or add them. The constructor checks view permission, builds the shared search object
 * `_searchProvince`, and queues two background jobs: one fetches the current page into
 * ProvincesList, the other counts matches to build PageItemsList. The search and paging methods
 * change the keyword or page on the search object and then queue new fetches. Selecting a row
 * attaches CheckUpdate, which collects edited rows in `_updateList` until Save sends them to the
 * service and starts a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using BriviRen.Framework;
using MivoLix.Views.Common;
using System.ComponentModel;
using Caliburn.Micro;
using MivoLix.ViewModels;
using System.ServiceModel;
using System.Windows.Input;
using System.Windows;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


namespace MivoLix.Views.Location
{
    public class ProvinceDisplayViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Starts at 1; GetPages sets it to 0 when nothing matches, which turns all four navigation
        /// flags off.
        /// </summary>
        private int pageSelected = 1;
        private ICommand _searchCmd;
        private ICommand _copyCmd;
        private ICommand _pagingCmd;
        /// <summary>
        /// True only after GetPages has found at least one record and filled PageItemsList.
        /// </summary>
        private bool _comboboxLoad;
        private bool _CanViewProvince;

        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set { _comboboxLoad = value; NotifyOfPropertyChange(() => ComboboxLoad); }
        }

        private bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; NotifyOfPropertyChange(() => ReadOnly); }
        }

        public ProvinceDisplayViewModel()
        {
            // ReadOnly is just the inverse of the edit permission at construction time and is not
            // re-evaluated later.
            if (CanEdit)
            {
                ReadOnly = false;
            }
            else
            {
                ReadOnly = true;
            }
            if (securityService != null)
            {
                _CanViewProvince = securityService.Authorize(ListOperationName_New.V_Province_L);
                // Without view permission construction throws here, before any search object,
                // dispatcher or job exists.
                if (!(_CanViewProvince))
                {
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.V_Province_L,
                        securityService.CurrentUser.StaffCode, "");
                }
            }
            // The search object must exist before GetProvincesList and GetPages are queued below,
            // since both jobs read it; it starts on page 1 with an empty keyword and a page size
            // of Constants.MAX_RECORD.
            _searchProvince = new provinceSCO();
            _searchProvince.advancedSearchText = "";
            _searchProvince.currentPage = PageSelected;
            _searchProvince.maxResult = Constants.MAX_RECORD;
            // Kept in a field so later list fetches can cancel queued ones; GetPages creates its
            // own dispatcher, so counting and list fetching do not cancel each other.
            Dispatcher = new CALDAVIODispatcher(true);
            _updateList = new List<provinceVO>();

            ComboboxLoad = false;

            // Both calls only queue jobs, so the list and the page count arrive later and in no
            // fixed order.
            GetProvincesList();
            GetPages();

            SearchCmd = new DelegateCommand(new Action(SearchProvinceByCode));
            CopyCmd = new DelegateCommand(new Action(CopyProvince));
            // GetProvincesList reads PageSelected when its job runs, so this command fetches
            // whatever page is selected at that moment.
            PagingCmd = new DelegateCommand(new Action(GetProvincesList));
        }

        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }
        public ICommand CopyCmd
        {
            get { return _copyCmd; }
            set { _copyCmd = value; }
        }
        public ICommand SearchCmd
        {
            get { return _searchCmd; }
            set { _searchCmd = value; }
        }

        /// <summary>
        /// Shared criteria: SearchProvinceByCode writes the keyword, the list job writes the page
        /// number, and both background jobs pass it to the service.
        /// </summary>
        public provinceSCO _searchProvince;

        private string _keyWordString;
        public string KeyWordString
        {
            get { return _keyWordString; }
            // Raises no change notification and has no effect until SearchProvinceByCode copies it
            // into `_searchProvince`.
            set { _keyWordString = value; }
        }

        private provinceVO _selectedProvince;
        public provinceVO SelectedProvince
        {
            get { return _selectedProvince; }
            set
            {
                _selectedProvince = value;
                NotifyOfPropertyChange(() => SelectedProvince);

                if ((SelectedProvince != null))
                {
                    // Subscribes on every non-null selection and never unsubscribes, so a row
                    // selected twice calls CheckUpdate twice per edit; the Contains check in
                    // CheckUpdate keeps it listed only once.
                    SelectedProvince.PropertyChanged += new PropertyChangedEventHandler(CheckUpdate);
                }
            }
        }

        private void CheckUpdate(object sender, PropertyChangedEventArgs e)
        {
            // Adds the sender, so an edit to a row is credited to the row that raised it.
            if (!_updateList.Contains((provinceVO)sender))
            {
                _updateList.Add((provinceVO)sender);
                // Fires only on the first edit of each row; later edits find it already listed and
                // change nothing.
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private provinceVO[] _provincesList;
        public provinceVO[] ProvincesList
        {
            get { return _provincesList; }
            set
            {
                _provincesList = value;
                NotifyOfPropertyChange(() => ProvincesList);
            }
        }

        private CALDAVIODispatcher Dispatcher;

        /// <summary>
        /// Rows edited since the last successful Save; CanSave is true whenever it holds at least
        /// one row.
        /// </summary>
        private List<provinceVO> _updateList;

        public bool CanSave
        {
            get
            {
                return _updateList.Count > 0;
            }
        }

        private BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set { _pageItemsList = value; NotifyOfPropertyChange(() => PageItemsList); }
        }

        /// <summary>
        /// Both are set by the GetPages job from the service count; until that job finishes
        /// MAX_PAGE is 0, so CanGoNext is false.
        /// </summary>
        private int MAX_PAGE; private long MAX_RECORDS;

        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                // Each navigation flag depends on the page, so all four are re-notified on every
                // change.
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
            get { return PageSelected > 1; }
        }
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }
        public bool CanGoNext
        {
            // Example: with MAX_PAGE 3, pages 1 and 2 allow moving on and page 3 does not; page 0
            // (no matches) never does.
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }


        #region Actions
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = dataService.CountProvince(_searchProvince);
                    // Ceiling division by the page size; with a page size of 20, 41 records give
                    // 40/20+1 = 3 and 40 give 39/20+1 = 2. With 0 records, -1/20 truncates to 0,
                    // so MAX_PAGE is 1, but PageSelected is set to 0 below and navigation stays
                    // off.
                    MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;

                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        // Resets to the first page whenever the count is redone, which also
                        // refreshes the navigation flags.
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
                        // No matches: the page becomes 0, the page combobox is flagged as not
                        // loaded, and a warning is shown.
                        PageSelected = 0;
                        ComboboxLoad = false;
                        string message = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(message);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    // The exception policy decides whether to rethrow; when it returns false the
                    // job ends after logging.
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void GetProvincesList()
        {
            logWriter.Write("Begin get provincesList", "General", 2);

            // Drops queued list fetches so only the newest page request remains on this
            // dispatcher.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }

            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // The page is read inside the job, so a PageSelected change made after queuing
                    // but before running is still picked up.
                    _searchProvince.currentPage = PageSelected;
                    ProvincesList = dataService.GetProvincesList(_searchProvince);
                    if (ProvincesList != null && ProvincesList.Length > 0)
                    {
                        // Selecting the first row attaches CheckUpdate to it; a null or empty
                        // result leaves the previous selection in place.
                        SelectedProvince = ProvincesList[0];
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get provincesList", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void AddNewProvince()
        {
            logWriter.Write("Begin add new province", "General", 2);
            try
            {
                MainView.Open_AddProvince();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void SearchProvinceByCode()
        {
            logWriter.Write("Begin search province", "General", 2);
            try
            {
                // The keyword changes, the page goes back to the first one and the page list is
                // recounted for the new keyword.
                _searchProvince.advancedSearchText = KeyWordString;
                // Set before GetProvincesList so its job asks for page 1; the GetPages job later
                // sets it again, to 1 or 0, once the count is known.
                PageSelected = 1;
                GetProvincesList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        private void Copy(provinceVO province_1, provinceVO province_2)
        {
            // Only the name is carried over; the code and any other fields of the target keep the
            // create view's values.
            province_1.provinceName = province_2.provinceName;
        }
        public void CopyProvince()
        {
            logWriter.Write("Begin copy province", "General", 2);
            try
            {
                // Reuses an already open create tab if there is one, otherwise builds a new view
                // model. With no selected row, Copy throws on the null source and the exception
                // goes to the policy below.
                ProvinceCreateViewModel viewModel = MainView.GetMDIView<ProvinceCreateViewModel>();
                if (viewModel == null)
                {
                    viewModel = new ProvinceCreateViewModel();
                }
                Copy(viewModel.Province, this.SelectedProvince);
                MainView.ActivateItem(viewModel);
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

        }
        public void Save()
        {
            logWriter.Write("Begin update province", "General", 2);
            try
            {
                // All edited rows go to the service in one call; if it fails, `_updateList` is
                // kept, so a later Save resends the same rows.
                dataService.UpdateProvinces(_updateList.ToArray());
                _updateList = new List<provinceVO>();
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                // Reports CanSave as false now that the list has been replaced by an empty one.
                NotifyOfPropertyChange(() => CanSave);

                GetProvincesList();
            }
            catch (Exception ex)
            {
                // Business faults from the service get a translated error message before the
                // general policy runs.
                FaultException<BusinessException> fex = ex as FaultException<BusinessException>;
                if (fex != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fex.Detail.errorCode)));
                }
                logWriter.Write("End update province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

        }
        public void DeleteProvince()
        {
            logWriter.Write("Begin delete province", "General", 2);
            try
            {
                // With no selection nothing happens; otherwise the delete runs only after the user
                // answers Yes.
                if (SelectedProvince != null)
                {
                    string message = LanguageResource.DeleteProvinceMessage;
                    string title = LanguageResource.ConfirmMessage;

                    if (DialogHelper.ShowMessage(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question)
                        == MessageBoxResult.Yes)
                    {
                        dataService.DeleteProvince(SelectedProvince.provinceCode);
                        // Reloads the current page only; GetPages is not called, so the page
                        // numbers stay as last counted.
                        GetProvincesList();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete province", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void GoFirst()
        {
            // Each Go method reloads the list even when the move is not allowed, so a click at a
            // boundary just refreshes the current page.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetProvincesList();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected -= 1;
            }
            GetProvincesList();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected += 1;
            }

            GetProvincesList();
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                // Jumps to MAX_PAGE as last counted by GetPages.
                PageSelected = MAX_PAGE;
            }
            GetProvincesList();
        }
        #endregion

        #region Security values

        public bool CanAdd
        {
            get
            {
                // Each of these getters calls Authorize on every read; nothing is cached.
                return securityService.Authorize(ListOperationName_New.A_Province);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Province);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Province);
            }
        }

        public bool CanViewList
        {
            get
            {
                // Checks the same operation the constructor checks before it allows the view to
                // open.
                return securityService.Authorize(ListOperationName_New.V_Province_L);
            }
        }

        #endregion

    }
}
