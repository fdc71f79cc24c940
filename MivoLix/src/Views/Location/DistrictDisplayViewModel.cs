/*
 * A tab view model that lists districts page by page from the master data service, lets the user
 * filter by keyword, page through results, edit rows in place and save them together, copy the
 * selected row into the create view, or delete it. Permissions from the security service decide
 * read-only mode and the add, edit, delete and view flags. One search object carries the keyword
 * and page into both the count job (GetPages) and the list job (GetDistrictsList), and both run as
 * dispatcher jobs. Rows the user edits are collected in _updateList, which Save validates, sends
 * in one call, then empties.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;

namespace MivoLix.Views.Location
{
    public class DistrictDisplayViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Backing field for ComboboxLoad, which GetPages sets to true only when the count is
        /// positive and the page list therefore has entries.
        /// </summary>
        private bool _comboboxLoad;
        /// <summary>
        /// Each Can flag asks the security service on every read instead of caching the result.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_District);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_District);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_District);
            }

        }

        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_District_L);
            }

        }

        /// <summary>
        /// Set only in the constructor, and only when a security service exists; a false value
        /// stops construction with a SecurityException.
        /// </summary>
        private bool _CanViewDistrict;

        #region command_property

        public bool ComboboxLoad
        {
            get
            {
                return _comboboxLoad;
            }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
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

        private ICommand _searchCmd;
        private ICommand _copyCmd;
        private ICommand _pagingCmd;

        public ICommand SearchCmd
        {
            get { return _searchCmd; }
            set { _searchCmd = value; }
        }
        #endregion
        /// <summary>
        /// Shared search criteria: SearchDistrictByCode sets the keyword, each list job overwrites
        /// currentPage from PageSelected, and maxResult stays at the page size
        /// Constants.MAX_RECORD.
        /// </summary>
        public districtSCO _searchDistrict;
        #region string_property
        private string _keyWordString;

        public string KeyWordString
        {
            get { return _keyWordString; }
            set { _keyWordString = value; }
        }

        private districtVO _selectedDistrict;

        public districtVO SelectedDistrict
        {
            get { return _selectedDistrict; }
            // Selecting a row subscribes CheckUpdate to it, so only rows that were selected at
            // some point have their edits tracked.
            set
            {
                _selectedDistrict = value;
                NotifyOfPropertyChange(() => SelectedDistrict);
                if (SelectedDistrict != null)
                {
                    SelectedDistrict.PropertyChanged += CheckUpdate;
                }
            }
        }

        /// <summary>
        /// Any property change adds the district that raised it to the update list.
        /// </summary>
        private void CheckUpdate(object sender, PropertyChangedEventArgs e)
        {
            // The cast holds because CheckUpdate is attached only to districtVO instances in
            // SelectedDistrict; the Contains check keeps each district in the list once, so
            // repeated edits to one row send it once.
            districtVO district = (districtVO)sender;
            if (!_updateList.Contains(district))
            {
                _updateList.Add(district);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private districtVO[] _districtsList;

        public districtVO[] DistrictsList
        {
            get { return _districtsList; }
            set { _districtsList = value; NotifyOfPropertyChange(() => DistrictsList); }
        }

        #endregion

        private bool _readOnly;

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => ReadOnly);
            }
        }

        /// <summary>
        /// Dispatcher used only for list loads, so a new load can clear pending ones; GetPages
        /// creates its own dispatcher on each call.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        private List<districtVO> _updateList;

        /// <summary>
        /// True while edits are waiting to be saved; CheckUpdate and Save raise its change
        /// notification.
        /// </summary>
        public bool CanSave
        {
            get { return _updateList.Count > 0; }

        }

        /// <summary>
        /// Read-only mode is the inverse of edit permission.
        /// </summary>
        public DistrictDisplayViewModel()
        {
            if (CanEdit)
                ReadOnly = false;
            else ReadOnly = true;

            if (securityService != null)
            {

                // A user without list-view permission gets a SecurityException carrying their
                // staff code, so the tab is never built.
                this._CanViewDistrict = this.securityService.Authorize(ListOperationName_New.V_District_L);

                if (!this._CanViewDistrict)
                    throw new SecurityException(ListOperationName_New.V_District_L, this.securityService.CurrentUser.StaffCode, "");

            }
            // The search object must exist before GetDistrictsList and GetPages are called,
            // because their jobs read it.
            _searchDistrict = new districtSCO();
            _searchDistrict.advancedSearchText = "";
            // PageSelected starts at 1 from its field initializer.
            _searchDistrict.currentPage = PageSelected;
            _searchDistrict.maxResult = Constants.MAX_RECORD;

            Dispatcher = new CALDAVIODispatcher(true);
            _updateList = new List<districtVO>();

            ComboboxLoad = false;

            // Queues the first-page load and the record count; the commands are wired afterwards.
            GetDistrictsList();
            GetPages();
            SearchCmd = new ViewModels.DelegateCommand(SearchDistrictByCode);
            CopyCmd = new ViewModels.DelegateCommand(CopyDistrict);
            // Reloads the list for whatever PageSelected holds, for example after the user picks a
            // page in the combo.
            PagingCmd = new ViewModels.DelegateCommand(GetDistrictsList);

        }

        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set { _pageItemsList = value; NotifyOfPropertyChange(() => PageItemsList); }
        }

        /// <summary>
        /// All four navigation flags derive from the page number, so each change must raise them
        /// too.
        /// </summary>
        public int PageSelected
        {
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            get { return pageSelected; }
        }

        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// Page 0 means no data, so next is off; with MAX_PAGE 3, page 2 gives true and page 3
        /// gives false.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }

        /// <summary>
        /// Mirrors CanGoNext, just as CanGoPrevious mirrors CanGoFirst, so Last is off on the last
        /// page.
        /// </summary>
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        private BindableCollection<int> _pageItemsList;
        /// <summary>
        /// Both stay 0 until the count job finishes, which keeps CanGoNext false until then.
        /// </summary>
        int MAX_PAGE;
        long MAX_RECORDS;

        private int pageSelected = 1;

        /// <summary>
        /// Counts matching records, derives the page count and rebuilds the page numbers in a
        /// background job.
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(delegate()
                {
                    try
                    {
                        MAX_RECORDS = dataService.CountDistrict(_searchDistrict);
                        // Ceiling division: with a page size of 20, 45 records give (44/20)+1 = 3
                        // pages and 40 give (39/20)+1 = 2; 0 records give (-1/20)+1 = 1, since
                        // integer division truncates, but the else branch then sets page 0.
                        MAX_PAGE = (int)((MAX_RECORDS - 1) / Constants.MAX_RECORD) + 1;

                        // A fresh collection drops page numbers left over from an earlier search.
                        PageItemsList = new BindableCollection<int>();

                        if (MAX_RECORDS > 0)
                        {
                            PageSelected = 1;
                            for (int i = 1; i <= MAX_PAGE; i++)
                            {
                                if (!PageItemsList.Contains(i))
                                    PageItemsList.Add(i);
                            }
                            ComboboxLoad = true;
                        }
                        else
                        {
                            // Page 0 switches all four navigation flags off before the no-data
                            // warning appears.
                            PageSelected = 0;
                            ComboboxLoad = false;
                            string warningMessage = LanguageResource.DataNotFound;
                            string warningCaption = LanguageResource.Warning;
                            DialogHelper.ShowWarningMessage(warningMessage);
                        }

                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End get pages", "General", 2);
                        // The "UI Policy" handler decides whether to rethrow; otherwise the
                        // exception ends here after logging.
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                            throw;
                    }
                }));
        }

        public void GetDistrictsList()
        {
            logWriter.Write("Begin get districtsList", "General", 2);

            // Pending loads are cleared while the dispatcher is busy, so the newly queued request
            // uses the current page and keyword.
            if (Dispatcher.IsRunning)
                Dispatcher.ClearAllJobs();

            Dispatcher.AddJob(new JobWithoutParam(delegate()
            {
                try
                {
                    // The page is read when the job runs, not when it is queued.
                    _searchDistrict.currentPage = PageSelected;
                    DistrictsList = dataService.GetDistrictsList(_searchDistrict);
                    // Auto-selecting the first row also starts edit tracking on it; an empty or
                    // null result leaves the previous selection.
                    if (DistrictsList != null && DistrictsList.Length > 0)
                        SelectedDistrict = DistrictsList[0];
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get districtsList", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }));
        }

        public void AddNewDistrict()
        {
            logWriter.Write("Begin add new district", "General", 2);

            try
            {
                // Opens the create view through the main view.
                this.MainView.Open_AddDistrict();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new district", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void SearchDistrictByCode()
        {
            logWriter.Write("Begin search district", "General", 2);

            try
            {
                // The keyword is stored on the shared search object, so later paging keeps this
                // filter; the search starts from the first page and the page count is recalculated.
                _searchDistrict.advancedSearchText = KeyWordString;
                PageSelected = 1;
                GetDistrictsList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search district", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;

            }
        }

        /// <summary>
        /// Copies only name, code and province from the second argument into the first; other
        /// fields of the target keep their values.
        /// </summary>
        private void Copy(districtVO district_1, districtVO district_2)
        {
            district_1.districtName = district_2.districtName;
            district_1.districtCode = district_2.districtCode;
            district_1.provinceCode = district_2.provinceCode;
        }

        public void CopyDistrict()
        {
            logWriter.Write("Begin copy district", "General", 2);
            try
            {
                // An open create tab is reused, so its current values are overwritten by the copy.
                DistrictCreateViewModel district = MainView.GetMDIView<DistrictCreateViewModel>();
                if (district == null)
                    district = new DistrictCreateViewModel();
                Copy(district.District, SelectedDistrict);

                this.MainView.ActivateItem(district);
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy district", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void Save()
        {
            logWriter.Write("Begin update district", "General", 2);
            try
            {
                bool isValid = true;

                // One district with an empty or whitespace code or name blocks the whole batch,
                // and nothing is sent.
                foreach (var district in _updateList)
                {
                    if (string.IsNullOrEmpty(district.districtCode) || string.IsNullOrWhiteSpace(district.districtCode)
                        || string.IsNullOrEmpty(district.districtName) || string.IsNullOrWhiteSpace(district.districtName))
                    {
                        isValid = false;
                        break;
                    }
                }

                if (!isValid)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("DistrictEmptyMessage"));
                    return;
                }

                // All tracked edits go in one call; replacing the list turns CanSave off before
                // the reload, and on failure the list is kept so the user can save again.
                dataService.UpdateDistricts(_updateList.ToArray());
                _updateList = new List<districtVO>();
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                NotifyOfPropertyChange(() => CanSave);
                GetDistrictsList();
            }
            catch (FaultException<BusinessException> ex)
            {
                // A business fault's error code is translated to a language key and shown before
                // the policy handles it.
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
                logWriter.Write("End update district", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            catch (Exception ex)
            {
                logWriter.Write("End update district", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void DeleteDistrict()
        {
            logWriter.Write("Begin delete district", "General", 2);
            try
            {
                if (SelectedDistrict != null)
                {
                    // The delete runs only after the user confirms; it removes by the selected
                    // row's code and then reloads the current page.
                    MessageBoxResult btn1 = DialogHelper.ShowMessage(LanguageResource.DeleteDistrictMessage, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (btn1 == MessageBoxResult.Yes)
                    {
                        dataService.DeleteDistrict(SelectedDistrict.districtCode);

                        GetDistrictsList();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete district", "General", 2);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Each Go method moves only when its flag allows, but reloads the list either way.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
                PageSelected = 1;
            GetDistrictsList();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
                PageSelected--;
            GetDistrictsList();
        }
        public void GoNext()
        {
            if (CanGoNext)
                PageSelected++;
            GetDistrictsList();
        }

        public void GoLast()
        {
            // Jumps to the page count found by the last GetPages run.
            if (CanGoLast)
                PageSelected = MAX_PAGE;
            GetDistrictsList();
        }
    }
}
