/*
 * A ward list tab. On construction it checks the view permission, builds one shared
 * search-criteria object, and loads the first page of wards and the page count. Both loads are
 * queued as jobs on dispatcher objects and call the data service. Edits to a selected ward arrive
 * through PropertyChanged and collect in a pending list, which Save checks and sends as one batch.
 * Paging and search change PageSelected and then call GetWardsList, which copies the page into the
 * search criteria just before it fetches.
 */
using System;
using BriviRen.Framework;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BriviRen.ServicesInterface.MDITab;
using System.Windows;
using MivoLix.ViewModels;

using System.ComponentModel;
using System.Windows.Input;
using MivoLix.CustomException;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;
using MivoLix.Views.Common;
using LanguageResource = MivoLix.Views.Common.LanguageResource;

namespace MivoLix.Views.Location
{
    public class WardDisplayViewModel : MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        /// <summary>
        /// Set true by GetPages only when the count is above zero, and false when no wards match.
        /// </summary>
        private bool _comboboxLoad;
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
        /// Set once in the constructor from CanEdit; it is not re-evaluated afterwards.
        /// </summary>
        private bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => this.ReadOnly);
            }
        }

        private bool _CanViewWard;

        private ICommand _searchCmd;
        private ICommand _copyCmd;
        private ICommand _pagingCmd;

        public ICommand PagingCmd { get { return _pagingCmd; } set { _pagingCmd = value; } }
        public ICommand CopyCmd { get { return _copyCmd; } set { _copyCmd = value; } }
        public ICommand SearchCmd { get { return _searchCmd; } set { _searchCmd = value; } }

        /// <summary>
        /// Shared criteria passed to both CountWard and GetWardsList. SearchWardByCode overwrites
        /// advancedSearchText, and GetWardsList overwrites currentPage from PageSelected before
        /// each fetch.
        /// </summary>
        public wardSCO _searchWard;

        private string _keyWordString;
        /// <summary>
        /// Raises no change notification; its value is only read when SearchWardByCode runs.
        /// </summary>
        public string KeyWordString { get { return _keyWordString; } set { _keyWordString = value; } }

        private wardVO _selectedWard;
        public wardVO SelectedWard
        {
            get { return _selectedWard; }
            set
            {
                _selectedWard = value;
                NotifyOfPropertyChange(() => SelectedWard);
                // Every non-null assignment subscribes CheckUpdate, and earlier selections are
                // never unsubscribed. Edits to any ward that was ever selected therefore still
                // land in the pending list, and re-selecting a ward adds another handler.
                if (SelectedWard != null)
                    SelectedWard.PropertyChanged += CheckUpdate;
            }
        }

        private void CheckUpdate(object sender, PropertyChangedEventArgs e)
        {
            // The ward that raised the change is kept at most once, and CanSave is re-raised only
            // when the pending list grows.
            if (!_updateList.Contains((wardVO)sender))
            {
                _updateList.Add((wardVO)sender);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        private wardVO[] _wardsList;
        public wardVO[] WardsList
        {
            get { return _wardsList; }
            set
            {
                _wardsList = value;
                NotifyOfPropertyChange(() => WardsList);
            }
        }

        /// <summary>
        /// List loads reuse this one dispatcher so GetWardsList can clear its jobs; GetPages
        /// creates a fresh dispatcher for each call instead.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;

        private List<wardVO> _updateList;
        /// <summary>
        /// Caliburn.Micro treats this as the guard for Save, so the save action is enabled only
        /// while unsaved edits are pending.
        /// </summary>
        public bool CanSave
        {
            get { return _updateList.Count > 0;}
        }

        private BindableCollection<int> _pageItemsList;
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
        /// Page count derived in GetPages from MAX_RECORDS and the page size Constants.MAX_RECORD.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        private int pageSelected = 1;
        /// <summary>
        /// Each change re-raises all four navigation guards so the paging buttons follow the
        /// current page.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => this.PageSelected);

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
            // PageSelected is 0 when the count found no wards, which disables Next and Last;
            // MAX_PAGE > 1 disables them when there is only one page.
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// Asks securityService on every read; the result is not cached.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Ward);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Ward);
            }
        }

        public bool CanDelete {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Ward);
            }
        }

        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Ward_L);
            }
        }

        public WardDisplayViewModel()
            : base()
        {
            // CanEdit is read here, before the null check on securityService below.
            if (CanEdit)
                ReadOnly = false;
            else
                ReadOnly = true;

            if (securityService != null)
            {
                _CanViewWard = securityService.Authorize(ListOperationName_New.V_Ward_L);
                // A missing list-view permission aborts construction with a SecurityException
                // carrying the operation and the current user's staff code.
                if (!_CanViewWard)
                    throw new SecurityException(ListOperationName_New.V_Ward_L, securityService.CurrentUser.StaffCode, "");

            }

            // Search starts with empty text, page 1 (PageSelected's initial value) and
            // Constants.MAX_RECORD rows per page.
            _searchWard = new wardSCO();
            _searchWard.advancedSearchText = "";
            _searchWard.currentPage = PageSelected;
            _searchWard.maxResult = Constants.MAX_RECORD;

            Dispatcher = new CALDAVIODispatcher(true);

            // Created before the first load because the loaded first ward is subscribed to
            // CheckUpdate, which writes to this list.
            _updateList = new List<wardVO>();
            ComboboxLoad = false;
            GetWardsList();
            GetPages();
            SearchCmd = new DelegateCommand(SearchWardByCode);
            CopyCmd = new DelegateCommand(CopyWard);
            PagingCmd = new DelegateCommand(GetWardsList);
        }
        #region Event
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            JobWithoutParam job;
            CALDAVIODispatcher myDispatcher = new CALDAVIODispatcher(true);
            myDispatcher.AddJob(
            job = new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = dataService.CountWard(_searchWard);
                    // Ceiling division: with 45 records and a page size of 20, (45-1)/20+1 = 2+1 =
                    // 3 pages. With 0 records, -1/20 truncates to 0, giving 1; PageSelected is
                    // then set to 0 below.
                    MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                    // A new collection replaces the old one, so a new search never keeps stale
                    // page numbers.
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        // Only resets the page indicator; it does not reload the list, which
                        // callers do separately.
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
                        // Page 0 marks an empty result and makes every navigation guard false.
                        PageSelected = 0;
                        ComboboxLoad = false;

                        string notiTitle = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }));


        }

        public void GetWardsList()
        {
            logWriter.Write("Begin get wardsList", "General", 2);

            JobWithoutParam job;
            // The shared dispatcher's jobs are cleared while it is running, before the new load is
            // queued.
            if (Dispatcher.IsRunning)
                Dispatcher.ClearAllJobs();
            Dispatcher.AddJob(
            job = new JobWithoutParam(() =>
            {
                try
                {
                    // The page is read when the job runs, not when it is queued, so the latest
                    // PageSelected is used.
                    _searchWard.currentPage = PageSelected;
                    WardsList = dataService.GetWardsList(_searchWard);

                    // Selecting the first row also subscribes it to CheckUpdate through the
                    // SelectedWard setter.
                    if (WardsList != null && WardsList.Length > 0)
                        SelectedWard = WardsList[0];
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get wardsList", "General", 2);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }

            }));
        }

        public void AddNewWard()
        {
            logWriter.Write("Begin add new ward", "General", 2);
            try
            {
                MainView.Open_AddWard();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;

            }
        }

        public void SearchWardByCode()
        {
            logWriter.Write("Begin search ward", "General", 2);
            try
            {
                // The keyword is passed as typed, null included.
                _searchWard.advancedSearchText = KeyWordString;
                // Resets to page 1 before the fetch; GetPages later sets PageSelected again, to 1
                // or to 0 if nothing matched.
                PageSelected = 1;
                GetWardsList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Copies only the five name fields from ward_2 into ward_1; no codes are copied.
        /// </summary>
        private void Copy(wardVO ward_1, wardVO ward_2)
        {
            ward_1.countryName = ward_2.countryName;
            ward_1.provinceName = ward_2.provinceName;
            ward_1.cityName = ward_2.cityName;
            ward_1.districtName = ward_2.districtName;
            ward_1.wardName = ward_2.wardName;
        }
        public void CopyWard()
        {
            logWriter.Write("Begin copy ward", "General", 2);
            try
            {
                // Reuses an already open create tab when there is one, otherwise makes a new one,
                // then fills it from the selected ward and brings it to front.
                WardCreateViewModel ward_vm = MainView.GetMDIView<WardCreateViewModel>();
                if (ward_vm == null)
                    ward_vm = new WardCreateViewModel();

                Copy(ward_vm.Ward, SelectedWard);
                MainView.ActivateItem(ward_vm);
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }
        public void Save()
        {
            logWriter.Write("Begin update ward", "General", 2);
            try
            {
                // Without pending edits the call does nothing.
                if (CanSave)
                {
                    bool NotEmpty = true;
                    foreach (wardVO ward in _updateList)
                    {
                        // Any pending ward whose code or name is null, empty or whitespace blocks
                        // the whole batch, and nothing is sent.
                        if (string.IsNullOrEmpty(ward.wardCode) ||
                            string.IsNullOrWhiteSpace(ward.wardCode) ||
                            string.IsNullOrEmpty(ward.wardName) ||
                            string.IsNullOrWhiteSpace(ward.wardName))
                        {
                            NotEmpty = false;
                            break;
                        }
                    }


                    if (!NotEmpty)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("WardEmptyMessage"));
                        return;
                    }

                    // All pending wards go in one call. Only after it returns is the list
                    // replaced, so a failed update keeps the edits pending for another try.
                    dataService.UpdateWards(_updateList.ToArray());
                    _updateList = new List<wardVO>();
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                    NotifyOfPropertyChange(() => CanSave);

                    // Reloads the current page but does not recount pages.
                    GetWardsList();
                }
            }
            catch (Exception ex)
            {
                // A business fault first shows the message for its translated error code, then
                // still goes through the UI exception policy like any other error.
                FaultException<BusinessException> businessEx = ex as FaultException<BusinessException>;
                if (businessEx != null)
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessEx.Detail.errorCode)));

                logWriter.Write("End update ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        public void DeleteWard()
        {
            logWriter.Write("Begin delete ward", "General", 2);
            try
            {
                if (SelectedWard != null)
                {
                    string msg = LanguageResource.DeleteWardMessage;
                    string title = LanguageResource.ConfirmMessage;
                    // Deletion happens only after the user answers Yes.
                    MessageBoxResult res = DialogHelper.ShowMessage(msg, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.Yes)
                    {
                        // Deletes by wardCode and then reloads the current page; the page count is
                        // not recomputed.
                        dataService.DeleteWard(SelectedWard.wardCode);
                        GetWardsList();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete ward", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void GoFirst()
        {
            // Every paging method reloads the list even when its guard is false, in which case the
            // same page is fetched again.
            if (CanGoFirst)
                PageSelected = 1;
            GetWardsList();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
                PageSelected--;
            GetWardsList();
        }

        public void GoNext()
        {
            if (CanGoNext)
                PageSelected++;
            GetWardsList();
        }

        public void GoLast()
        {
            // Jumps to the MAX_PAGE value computed by the last GetPages call.
            if (CanGoLast)
                PageSelected = MAX_PAGE;
            GetWardsList();
        }
        #endregion
    }
}
