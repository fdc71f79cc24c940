/*
 * Shows the country master data one page at a time and lets the user search by keyword, edit rows
 * in the grid, save those edits, delete a country, copy one into the create view and move between
 * pages. A single search object, _searchCountry, holds the keyword and the current page, and both
 * the record count and the page fetch read it. GetCountriesList and GetPages pass their service
 * calls to a CALDAVIODispatcher as jobs. Edits reach _updateList through the CheckUpdate handler,
 * which is attached to a row when it becomes SelectedCountry; Save sends that list and then
 * empties it. Permissions come from securityService: the constructor throws if viewing the list is
 * denied, and it sets ReadOnly from the edit permission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Xpf.Grid;

using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using MivoLix;
using MivoLix.ViewModels;

using code = MivoLix.Views.Common.LanguageResource;

using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using MivoLix.CustomException;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// A tab view model over ISSMMasterDataService. Its public methods and Can* properties are the
    /// actions and guards that the view binds to.
    /// </summary>
    public class CountryDisplayViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Becomes true only after GetPages finds at least one record and has filled PageItemsList.
        /// </summary>
        private bool _comboboxLoad;
        private bool _CanViewCountry;
        /// <summary>
        /// Each Can* permission property asks securityService every time it is read, so no result
        /// is cached.
        /// </summary>
        public bool CanAdd
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.A_Country); }

        }
        public bool CanEdit
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.E_Country); }

        }
        public bool CanDelete
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.D_Country); }

        }
        public bool CanViewList
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.V_Country_L); }
        }
        private ICommand _searchCmd;
        private ICommand _copyCmd;
        private ICommand _pagingCmd;
        /// <summary>
        /// The criteria sent to both countCountry and GetCountriesList. currentPage is copied from
        /// PageSelected each time a page load runs.
        /// </summary>
        public countrySCO _searchCountry;
        private string _keyWordString;
        private countryVO _selectedCountry;
        private countryVO[] _countriesList;
        /// <summary>
        /// The one dispatcher used for list loads, so its queued jobs can be cleared. GetPages
        /// creates a separate dispatcher for each call.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        /// <summary>
        /// Holds the rows edited since the last successful save. CanSave is true while this list
        /// has entries.
        /// </summary>
        private List<countryVO> _updateList;
        private BindableCollection<int> _pageItemsList;
        /// <summary>
        /// Set by GetPages. It stays 0 until the first count returns, and while it is 0 CanGoNext
        /// is false.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
       
        

        private bool _readOnly;

        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                NotifyOfPropertyChange(() => ReadOnly);
            }
        }
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);

            }
        }
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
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
        public string KeyWordString
        {
            get { return _keyWordString; }
            set { _keyWordString = value; }
        }
        /// <summary>
        /// Only rows that have been selected get the CheckUpdate handler, so only edits to those
        /// rows are recorded. The handler is never removed.
        /// </summary>
        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                _selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
                if (SelectedCountry != null)
                    SelectedCountry.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CheckUpdate);
            }
        }
        /// <summary>
        /// An edit is recorded against the row that raised it, and the Contains check keeps each
        /// row in the list only once.
        /// </summary>
        private void CheckUpdate(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            countryVO row = sender as countryVO;
            if (row != null && !_updateList.Contains(row))
            {
                _updateList.Add(row);
                // CanSave only changes when a row is added, so it is raised only then.
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public countryVO[] CountriesList
        {
            get { return _countriesList; }
            set
            {
                _countriesList = value;
                NotifyOfPropertyChange(() => CountriesList);
            }
        }
        /// <summary>
        /// Starts at 1. GetPages sets it to 0 when the search matches no records.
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
                // Every set refreshes all four navigation guards, because each one depends on
                // PageSelected.
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => this.CanGoFirst);
                NotifyOfPropertyChange(() => this.CanGoPrevious);
                NotifyOfPropertyChange(() => this.CanGoNext);
                NotifyOfPropertyChange(() => this.CanGoLast);
            }
        }
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }

        public bool CanGoPrevious
        {
            // Previous is allowed on the same pages as First, which is any page above 1.
            get { return CanGoFirst; }
        }

        public bool CanGoNext
        {
            // For example, with MAX_PAGE 3, page 2 gives true and page 3 gives false. Page 0, used
            // when nothing was found, always gives false.
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }

        public bool CanGoLast
        {
            // Last is allowed exactly when Next is.
            get { return CanGoNext; }
        }
       // Save button
        public bool CanSave
        {
            get
            {
                return _updateList.Count > 0;
            }
        }
        public CountryDisplayViewModel()
        {
            
            // The grid is editable only for users with the edit permission.
            if (CanEdit) { ReadOnly = false; }
            else { ReadOnly = true; }
          
                   if(securityService!= null)
            {
                _CanViewCountry = securityService.Authorize(MivoLix.ListOperationName_New.V_Country_L);
                // If the list may not be viewed, the constructor throws SecurityException, so no
                // instance is created.
                if (_CanViewCountry == false)
                {
                    throw new SecurityException(MivoLix.ListOperationName_New.V_Country_L, securityService.CurrentUser.StaffCode,"");
                }
            }

            // The first search has an empty keyword, asks for page 1 with Constants.MAX_RECORD
            // rows per page and excludes deleted rows. deleteFlagSpecified marks the flag as set
            // so it is sent with the criteria.
            _searchCountry = new countrySCO();
            _searchCountry.advancedSearchText = "";
            _searchCountry.currentPage = PageSelected;
            _searchCountry.maxResult = Constants.MAX_RECORD;
            _searchCountry.deleteFlag = false;
            _searchCountry.deleteFlagSpecified = true;
            Dispatcher = new CALDAVIODispatcher(true);
            
            _updateList = new List<countryVO>();
            ComboboxLoad = false;
            // The first page is requested and then the page count. Both jobs read the same
            // _searchCountry.
            GetCountriesList();
            GetPages();
            
            SearchCmd = new DelegateCommand(SearchCountryByCode);
            CopyCmd = new DelegateCommand(CopyCountry);
            // Paging reloads the list for whatever PageSelected holds at the time.
            PagingCmd = new DelegateCommand(GetCountriesList);
        }
        /// <summary>
        /// This method get list of page in combobox.
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);

            new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // countCountry uses the same criteria as the list, so the keyword filter also
                    // applies to the page count.
                    MAX_RECORDS = dataService.countCountry(_searchCountry);
                    // Ceiling division. With a page size of 20 and 45 records, (44 / 20) + 1 = 3
                    // pages. With 0 records, -1 / 20 truncates to 0, so MAX_PAGE becomes 1, but
                    // that branch then sets PageSelected to 0.
                    MAX_PAGE = (((int)MAX_RECORDS - 1) / Constants.MAX_RECORD) + 1;
                    // A new collection is built on each call, so the page numbers are replaced
                    // rather than appended.
                    PageItemsList = new BindableCollection<int>();

                    if (MAX_RECORDS > 0)
                    {
                        // Set default page number 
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
                        // With no matches the page becomes 0, the page combobox flag is cleared
                        // and a localized warning is shown.
                        PageSelected = 0;
                        ComboboxLoad = false;
                        String message = code.DataNotFound; //language service
                        String title = code.Warning; //language service
                        DialogHelper.ShowWarningMessage(message);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    // ExceptionPolicy.HandleException returns true when the "UI Policy" policy
                    // asks for a rethrow. Otherwise the job simply ends.
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                    return;
                }
            }));
        }
        /// <summary>
        /// Get countries list from server
        /// </summary>
        public void GetCountriesList()
        {
            logWriter.Write("End get GetCountriesList", "General", 2);

            // If the dispatcher reports that it is running, its jobs are cleared before the new
            // load is added.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // The page number is read when the job runs, not when it is queued.
                    _searchCountry.currentPage = PageSelected;
                    CountriesList = dataService.GetCountriesList(_searchCountry);
                    if (CountriesList != null && CountriesList.Length > 0)
                    {
                        // The first row is selected after each load, which also attaches the
                        // change handler to it.
                        SelectedCountry = CountriesList[0];
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get GetCountriesList", "General", 2);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                    return;
                }
            }));
        }
        public void AddNewCountry()
        {
            logWriter.Write("Begin add new country", "General", 2);

            try
            {
                // MainView opens the create-country view. Failures go through the same "UI Policy"
                // handling.
                MainView.Open_AddCountry();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new country", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Search Country By Code
        /// </summary>
        public void SearchCountryByCode()
        {
            logWriter.Write("Begin search country", "General", 2);

            try
            {
                // A new keyword starts again from the first page, and the page count is refreshed
                // for the new keyword.
                _searchCountry.advancedSearchText = KeyWordString;
                // The page is reset before GetCountriesList so that its job reads page 1 rather
                // than the old page.
                PageSelected = 1;
                GetCountriesList();
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search country", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        //Copy Process begin
        private void Copy(countryVO country_1, countryVO country_2)
        {
            // Only the name is carried over. The code and all other fields of the target are left
            // as they were.
            country_1.countryName = country_2.countryName;
        }
        public void CopyCountry()
        {
            logWriter.Write("Begin copy country", "General", 2);

            try
            {
                // Create view
                CountryCreateViewModel  CountryCreateView = MainView.GetMDIView<CountryCreateViewModel>();
                if (CountryCreateView == null)
                {
                    CountryCreateView = new CountryCreateViewModel();
                }
                // If no row is selected, Copy throws a NullReferenceException, which the catch
                // below passes to the "UI Policy" handler.
                Copy(CountryCreateView.Country, SelectedCountry);
                MainView.ActivateItem(CountryCreateView);
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy country", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        //Copy Process end
        public void Save()
        {
            logWriter.Write("Begin update country", "General", 2);
            try
            {
                bool isOk = true;
                // One edited row with a blank code or name stops the whole save, and nothing is
                // sent to the service.
                foreach (countryVO item in _updateList)
                {
                    if (string.IsNullOrWhiteSpace(item.countryCode) ||
                        (string.IsNullOrEmpty(item.countryCode)) ||
                        (string.IsNullOrEmpty(item.countryName)) ||
                        (string.IsNullOrWhiteSpace(item.countryName)))
                    {
                        isOk = false;
                        break;
                    }
                }

                if (isOk != true)
                {
                    DialogHelper.ShowErrorMessage(code.GetLanguage("CountryEmptyMessage"));
                    return;
                }
                // All edited rows go in one call. If that call throws, _updateList is kept, so a
                // second save sends the same rows.
                dataService.UpdateCountries(_updateList.ToArray());
                // A new empty list means CanSave becomes false, and it is raised just below.
                _updateList = new List<countryVO>();
                CurrentTaskStatus = code.DataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                NotifyOfPropertyChange(() => this.CanSave);
                GetCountriesList();

            }
            catch (System.ServiceModel.FaultException<BusinessException> exception)
            {
                // Business faults from the service are translated from their error code into a
                // localized message. Pending edits are kept.
                DialogHelper.ShowErrorMessage(code.GetLanguage(WSErrorCode.TranslateErrorCode(exception.Detail.errorCode)));

            }
            catch (Exception ex)
            {
                logWriter.Write("End update country", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        public void DeleteCountry()
        {
            logWriter.Write("Begin delete country", "General", 2);
            try
            {
                if (SelectedCountry != null)
                {
                   
                    String deleteCountryMessage = code.DeleteCountryMessage;
                    String DeleteCommonRecordTitle = code.ConfirmMessage;

                   // The delete runs only after the user answers Yes to the confirmation.
                   if (DialogHelper.ShowMessage(deleteCountryMessage, DeleteCommonRecordTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                   {
                        // The country is deleted by its code, and then the current page is
                        // reloaded.
                        dataService.DeleteCountry(SelectedCountry.countryCode);
                        GetCountriesList();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete country", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Each Go* method reloads the list even when the move is not allowed, in which case the
        /// same page is fetched again.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetCountriesList();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                // Safe from going below page 1, because CanGoPrevious requires a page above 1.
                PageSelected--;
            }
            GetCountriesList();
        }
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            GetCountriesList();
        }
        public void GoLast()
        {
            if (CanGoLast)
            {
                // Jumps to the page count that GetPages calculated most recently.
                PageSelected = MAX_PAGE;
            }
            GetCountriesList();
        }
    }
}
