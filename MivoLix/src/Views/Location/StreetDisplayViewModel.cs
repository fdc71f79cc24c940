/*
 * Lists streets from the master-data service one page at a time in a tab view, with keyword
 * search, paging, batch saving of edited rows, confirmed deletion, and copying the selected
 * street's names into the create view. The constructor checks the view permission, builds the
 * shared search criteria `_searchStreet` and queues the first list fetch and the page count as
 * dispatcher jobs. `_searchStreet` carries the keyword, current page and page size into both the
 * count and the list calls, and `PageSelected` is copied into it before each fetch. Edited rows
 * are collected in `_updateList` through a `PropertyChanged` handler that the `SelectedStreet`
 * setter attaches, and `CanSave` follows that list's count.
 */
namespace MivoLix.Views.Location
{
    using Caliburn.Micro;
    using MivoLix.CustomException;
    using BriviRen.Framework;
    using BriviRen.Services;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.WSProxy.WcfMasterDataService;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Input;
    using MivoLix.ViewModels;
    using MivoLix.Views.Common;

    public class StreetDisplayViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        #region Properties

        #region Authorize

        /// <summary>
        /// Each permission property calls `securityService.Authorize` on every read, so the result
        /// is not cached.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Street);
            }
        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Street);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Street);
            }
        }

        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Street_L);
            }
        }
        #endregion

        /// <summary>
        /// Set to true only when the last page count found records; it is false after construction
        /// and after a count of zero.
        /// </summary>
        public bool ComboboxLoad
        {
            get
            {                
                return _comboboxLoad;
            }
            set
            {
                _comboboxLoad = value;

                NotifyOfPropertyChange(() => this.ComboboxLoad);
               
            }
        }
        bool _comboboxLoad;
        /// <summary>
        /// Set once in the constructor from `CanEdit` and not re-evaluated afterwards.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => this.ReadOnly);
            }
        }
        bool _readOnly;
        /// <summary>
        /// The three commands are assigned once in the constructor; their setters raise no change
        /// notification.
        /// </summary>
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set
            {
                _pagingCmd = value;
            }
        }
        ICommand _pagingCmd;
        public ICommand CopyCmd
        {
            get { return _copyCmd; }
            set
            {
                _copyCmd = value;
            }
        }
        ICommand _copyCmd;
        public ICommand SearchCmd
        {
            get { return _searchCmd; }
            set
            {
                _searchCmd = value;
            }
        }
        ICommand _searchCmd;
        /// <summary>
        /// Shared search criteria holding the keyword, current page and page size; both
        /// `CountStreet` and `GetStreetsList` receive this same object.
        /// </summary>
        public streetSCO _searchStreet;

        /// <summary>
        /// Raises no notification and does not filter by itself; its value reaches `_searchStreet`
        /// only when `SearchStreetByCode` runs.
        /// </summary>
        public string KeyWordString
        {
            get
            {
                return _keyWordString;
            }
            set
            {
                _keyWordString = value;
            }
        }
        string _keyWordString;
        public streetVO SelectedStreet
        {
            get
            {
                return _selectedStreet;
            }
            set
            {
                _selectedStreet = value;
                NotifyOfPropertyChange(() => this.SelectedStreet);
                // A street is added to the save list when it is edited, not when it is selected.
                if (value != null)
                    value.PropertyChanged += CheckUpdate;
            }
        }
        /// <summary>
        /// Adds the street that raised the change. Contains compares by reference, so a row from a
        /// reloaded page counts as a new entry.
        /// </summary>
        private void CheckUpdate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The cast relies on the handler being attached only to `streetVO` instances by the
            // `SelectedStreet` setter. Because of the `Contains` check, repeated change events
            // from one street add it just once, and `CanSave` is re-announced only when the list
            // grows.
            if (!_updateList.Contains((streetVO)sender))
            {
                _updateList.Add((streetVO)sender);
                NotifyOfPropertyChange(() => this.CanSave);
            }
        }
        streetVO _selectedStreet;      
        public streetVO[] StreetsList
        {
            get
            {
                return _streetsList;
            }
            set
            {
                _streetsList = value;
                NotifyOfPropertyChange(() => this.StreetsList);             
            }
        }
        streetVO[] _streetsList;
        /// <summary>
        /// One dispatcher is kept for list fetches so that `GetStreetsList` can clear its pending
        /// jobs; `GetPages` creates a new dispatcher on each call instead.
        /// </summary>
        BriviRen.Framework.CALDAVIODispatcher Dispatcher;
        /// <summary>
        /// Under Caliburn.Micro's naming convention this guards the `Save` action; it is re-read
        /// when `CheckUpdate` or `Save` raise its change notification.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return _updateList.Count > 0;
            }
        }
        /// <summary>
        /// Streets edited since the last successful save; `Save` replaces it with an empty list
        /// after the service call returns.
        /// </summary>
        List<streetVO> _updateList;
        BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get
            {
                return _pageItemsList;
            }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => this.PageItemsList);
            }
        }
        /// <summary>
        /// All four navigation guards are derived from this value, so the setter re-announces each
        /// of them.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => this.PageSelected);
                NotifyOfPropertyChange(() => this.CanGoFirst);
                NotifyOfPropertyChange(() => this.CanGoPrevious);
                NotifyOfPropertyChange(() => this.CanGoNext);
                NotifyOfPropertyChange(() => this.CanGoLast);
            }
        }
        int pageSelected = 1;

        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }
        public bool CanGoNext
        {
            get
            {
                // `PageSelected > 0` rules out the 0 that `GetPages` assigns when nothing was
                // found. Example: with `MAX_PAGE` 3, page 2 gives true and page 3 gives false.
                // `GetPages` assigns `MAX_PAGE` before setting `PageSelected`, so the
                // notifications from that setter re-evaluate these guards against the new count.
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
        /// <summary>
        /// Stays 1 until the first count completes; `MAX_RECORDS` holds the raw total from that
        /// count.
        /// </summary>
        int MAX_PAGE = 1;
        long MAX_RECORDS;
        #endregion      

        #region Contructor
        public StreetDisplayViewModel()
        {

            // When the security service is present and denies list viewing, construction ends with
            // a `SecurityException` before any data is requested.
            if (CanEdit)
                ReadOnly = false;
            else
                ReadOnly = true;
            if (securityService != null)
            {
                _CanViewStreet = securityService.Authorize(ListOperationName_New.V_Street_L);
                if (!_CanViewStreet)
                {
                    throw new SecurityException(ListOperationName_New.V_Street_L,
                            securityService.CurrentUser.StaffCode, string.Empty);
                }
            }
            // `_searchStreet`, `Dispatcher` and `_updateList` must exist before `GetStreetsList`
            // and `GetPages` are called below, because both queued jobs read them.
            _searchStreet = new streetSCO();
            _searchStreet.advancedSearchText = "";
            _searchStreet.currentPage = PageSelected;
            // The page size here is the same constant `GetPages` divides by, so the page count
            // matches the fetched pages.
            _searchStreet.maxResult = Constants.MAX_RECORD;
            Dispatcher = new CALDAVIODispatcher(true);
            _updateList = new List<streetVO>();
            ComboboxLoad =false;
            GetStreetsList();
            GetPages();
            SearchCmd = new DelegateCommand(SearchStreetByCode);
            CopyCmd = new DelegateCommand(CopyStreet);
            // Paging through this command only reloads the list for whatever `PageSelected`
            // currently holds.
            PagingCmd = new DelegateCommand(GetStreetsList);

        }
        bool _CanViewStreet;
        #endregion

        #region Method

        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = dataService.CountStreet(_searchStreet);
                    // Ceiling division done with integers. If `Constants.MAX_RECORD` were 20 and
                    // 45 records matched: (45 - 1) / 20 + 1 = 2 + 1 = 3 pages. With 0 records, -1
                    // / 20 truncates to 0, so `MAX_PAGE` is 1, and the else branch below sets
                    // `PageSelected` to 0.
                    MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;

                    // A fresh collection on every count drops the page numbers left from the
                    // previous filter.
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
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
                        // Page 0 makes every navigation guard false: 0 is not above 1, and
                        // `CanGoNext` requires a page above 0.
                        PageSelected = 0;
                        ComboboxLoad = false;
                        string msg = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(msg);
                    }
                }
                catch (Exception exception)
                {
                    // The "End" log entry is written only on this exception path.
                    // `ExceptionPolicy.HandleException` applies the "UI Policy" configuration and
                    // returns whether to rethrow; the bare `throw` keeps the original stack trace.
                    logWriter.Write("End get pages", "General", 2);
                    bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }));
        }

        public void GetStreetsList()
        {
            logWriter.Write("Begin get streetsList", "General", 2);
            // When the shared dispatcher reports it is running, its queued jobs are cleared first,
            // so a burst of paging requests is meant to leave only the newest fetch queued.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // The page is read when the job runs, not when it is queued, so a
                    // `PageSelected` change made in between is used.
                    _searchStreet.currentPage = this.PageSelected;
                    StreetsList = dataService.GetStreetsList(_searchStreet);
                    if (StreetsList != null && StreetsList.Length > 0)
                    {
                        // Selecting the first row also lets its edits reach the save list through
                        // the SelectedStreet setter.
                        SelectedStreet = StreetsList[0];
                    }

                }
                catch (Exception exception)
                {
                    logWriter.Write("End get streetsList", "General", 2);
                    bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }));
        }


        public void AddNewStreet()
        {
            logWriter.Write("Begin add new street", "General", 2);

            try
            {
                MainView.Open_AddStreet();

            }
            catch (System.Exception exception)
            {

                logWriter.Write("End add new street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }


        public void SearchStreetByCode()
        {
            logWriter.Write("Begin search street", "General", 2);
            try
            {
                // The keyword search starts again from page 1 and recounts the pages for the new
                // filter.
                _searchStreet.advancedSearchText = this.KeyWordString;
                PageSelected = 1;
                GetStreetsList();
                // `GetPages` later resets `PageSelected` to 1, or to 0 when the new filter matches
                // nothing.
                GetPages();
            }
            catch (Exception exception)
            {
                logWriter.Write("End search street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Copies only the six name fields from `street_2` into `street_1`; codes and other fields
        /// are left untouched. A null `SelectedStreet` passed as `street_2` throws inside this
        /// method, and `CopyStreet`'s handler catches it.
        /// </summary>
        void Copy(streetVO street_1, streetVO street_2)
        {
            street_1.countryName = street_2.countryName;
            street_1.provinceName = street_2.provinceName;
            street_1.cityName = street_2.cityName;
            street_1.districtName = street_2.districtName;
            street_1.wardName = street_2.wardName;
            street_1.streetName = street_2.streetName;
        }
        public void CopyStreet()
        {
            logWriter.Write("Begin copy street", "General", 2);
            try
            {
                // An open create tab is reused when `MainView` returns one, so copying overwrites
                // the names already typed there; otherwise a new create view model is built.
                StreetCreateViewModel tmp = MainView.GetMDIView<StreetCreateViewModel>();
                if (tmp == null)
                {
                    tmp = new StreetCreateViewModel();
                }

                Copy(tmp.Street, this.SelectedStreet);

                MainView.ActivateItem(tmp);
            }
            catch (Exception exception)
            {
                logWriter.Write("End copy street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        public void Save()
        {
            logWriter.Write("Begin update street", "General", 2);
            try
            {
                // The service is called only when edits have been tracked; with an empty list
                // `Save` does nothing.
                if (CanSave)
                {
                    dataService.UpdateStreets(_updateList.ToArray());
                    _updateList = new List<streetVO>();
                    CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    NotifyOfPropertyChange(() => this.CanSave);
                    // After saving, only the current page is reloaded, using the `PageSelected`
                    // stored in `_searchStreet`.
                    GetStreetsList();
                }
            }
            catch (System.ServiceModel.FaultException<BusinessException> ex)
            {
                // This more specific catch must stay before the general one. The fault's error
                // code is translated into a localized message and shown, and then the exception
                // still goes through the UI policy.
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)));
                logWriter.Write("End update street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End update street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }

        }

        public void DeleteStreet()
        {
            logWriter.Write("Begin delete street", "General", 2);
            try
            {
                if (SelectedStreet != null)
                {
                    string msg = LanguageResource.DeleteStreetMessage;
                    string title = LanguageResource.ConfirmMessage;
                    if (DialogHelper.ShowMessage(msg, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // Deletion sends only `streetCode`, and after it only the current page is
                        // reloaded; the page count is not recalculated.
                        dataService.DeleteStreet(this.SelectedStreet.streetCode);
                        GetStreetsList();
                    }
                }
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete street", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(exception, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }
        public void GoFirst()
        {
            // Each navigation method reloads the list even when its guard is false; for example,
            // `GoNext` on the last page fetches that same page again.
            if (CanGoFirst)
                PageSelected = 1;
            GetStreetsList();
        }
        public void GoPrevious()
        {
            if (CanGoPrevious)
                PageSelected--;
            GetStreetsList();

        }
        public void GoNext()
        {
            if (CanGoNext)
                PageSelected++;
            GetStreetsList();
        }
        public void GoLast()
        {
            // Jumps to the page count from the most recent `GetPages` run.
            if (CanGoLast)
                PageSelected = MAX_PAGE;
            GetStreetsList();
        }
        #endregion
    }
}
