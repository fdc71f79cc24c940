/*
 * Lists member cards from the customer service one page at a time, with the server doing the
 * paging through a shared search-criteria object. GetPages asks for the total count, derives the
 * page count and page-number list, and resets the selected page. GetList copies the selected page
 * into the criteria and fetches that page into MemberCardList. Both run their work as jobs added
 * to a CALDAVIODispatcher, and the constructor and SearchMember queue GetPages before GetList.
 * Navigation methods move PageSelected within the guards and then refetch, and the PageSelected
 * setter refreshes all four guards.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Common;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.ViewModels;
using System.Collections.Generic;

namespace MivoLix.Views
{
    public class CustomerBarcodeListViewModel : MDITabViewBase<ISSMCustomerService>
    {
        #region Fields

        private string _keyWordString;
        /// <summary>
        /// Search criteria reused by every count and fetch; keyword, delete flag, page size and
        /// current page all live here.
        /// </summary>
        public memberCardSCO _searchMembercard;
        memberCardVO _selectedMemberCard;
        BindableCollection<int> _pageItemsList;
        BindableCollection<memberCardVO> _memberCardList;

        /// <summary>
        /// Created in Init; GetPages and GetList recreate it if it is null, so either can be called
        /// first.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Init must run first because GetPages and GetList use the criteria object and the command
        /// wiring it sets up.
        /// </summary>
        public CustomerBarcodeListViewModel()
        {
            Init();
            GetPages();
            GetList();
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// SearchCmd runs SearchMember and PagingCmd runs GetList, both wired in Init.
        /// </summary>
        public ICommand PagingCmd { get; set; }
        public ICommand SearchCmd { get; set; }

        /// <summary>
        /// Get/set the value of _keyWordString
        /// </summary>
        public String KeyWordString
        {
            get { return _keyWordString; }
            set
            {
                _keyWordString = value;
                NotifyOfPropertyChange(() => KeyWordString);
            }
        }

        /// <summary>
        /// Selected item
        /// </summary>
        public memberCardVO SelectedMemberCard
        {
            get
            {
                return _selectedMemberCard;
            }

            set
            {
                _selectedMemberCard = value;
                NotifyOfPropertyChange(() => SelectedMemberCard);
            }
        }
        public BindableCollection<memberCardVO> MemberCardList
        {
            get
            {
                return _memberCardList;
            }

            set
            {
                _memberCardList = value;
                NotifyOfPropertyChange(() => MemberCardList);
            }
        }
        public BindableCollection<int> PageItemsList
        {
            get
            {
                return _pageItemsList;
            }

            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }
        private int pageSelected = 1;
        public int PageSelected
        {
            get
            {
                return pageSelected;
            }

            set
            {
                // Set by GetPages and the navigation methods; GetList reads it into the criteria
                // at fetch time.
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
            get
            {
                // Page 0 means no data, so page 1 and page 0 both block moving back.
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
                // With maxPage 3, page 2 allows moving on and page 3 does not; page 0 after an
                // empty count also blocks it, even though maxPage is then 1.
                return PageSelected > 0 && PageSelected < maxPage && maxPage > 1;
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
        /// Derived from maxRecord in GetPages; GoLast jumps to it.
        /// </summary>
        private int maxPage;
        private long maxRecord;
        private List<typeVO> statusList;
        #endregion Public Properties

        #region Action

        /// <summary>
        /// Initialize main data
        /// </summary>
        public void Init()
        {
            try
            {
                var resourceLanguage = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
                // The tab title is looked up by tag name in the Language XML resource.
                DisplayName = LanguageDOM.GetLanguageInstance(resourceLanguage).GetLanguageByTagName("MemberCardList_Title");
                // Set search condition
                _searchMembercard = new memberCardSCO();
                // PageSelected is still at its initial value of 1 here.
                _searchMembercard.currentPage = PageSelected;
                // The Specified flag makes the generated proxy send deleteFlag; without it the
                // false value would be left out of the request.
                _searchMembercard.deleteFlagSpecified = true;
                _searchMembercard.deleteFlag = false;
                // Page size for the server, the same constant used in the page-count formula in
                // GetPages.
                _searchMembercard.maxResult = Constants.MAX_RECORD;
                this.Dispatcher = new CALDAVIODispatcher(true);
                MemberCardList = new BindableCollection<memberCardVO>();
                SearchCmd = new DelegateCommand(SearchMember);
                PagingCmd = new DelegateCommand(GetList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Count Records And Pages
        /// </summary>
        public void GetPages()
        {
            LogUtil.WriteLog("BEGIN GetPages", LogCategory.General, TraceEventType.Information);
            if (this.Dispatcher == null)
            {
                this.Dispatcher = new CALDAVIODispatcher(true);
            }
            this.Dispatcher.AddJob(
                new JobWithoutParam(
                () =>
                        {
                                        // Counts with the current criteria, so a new keyword
                                        // changes the page count before any page is fetched.
                                        try
                                            {
                                                // Count data
                                                maxRecord = dataService.countMemberCard(_searchMembercard);
                                                // Count Page
                                                maxPage = (int)((maxRecord - 1) / Constants.MAX_RECORD) + 1;
                                                // maxPage above is a ceiling division: with a page
                                                // size of 20, 45 records give (44 / 20) + 1 = 3 and
                                                // 40 give (39 / 20) + 1 = 2, while 0 records give 1
                                                // because integer division truncates -1 / 20 to 0. A
                                                // fresh list replaces the old one on every recount.
                                                PageItemsList = new BindableCollection<int>();
                                                if (maxRecord > 0)
                                                {
                                                    // Create list page
                                                    for (int i = 1; i <= maxPage; i++)
                                                    {
                                                        if (!PageItemsList.Contains(i))
                                                            PageItemsList.Add(i);
                                                    }
                                                    // Each recount returns to page 1, which also
                                                    // refreshes the navigation guards.
                                                    PageSelected = 1;
                                                }
                                                else
                                                {
                                                    // No data found
                                                    PageSelected = 0;
                                                    var strMessageError = LanguageResource.DataNotFound;
                                                    var strTitle = LanguageResource.Warning;
                                                    // With no data the selected page becomes 0 and a
                                                    // warning dialog is shown.
                                                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(strMessageError);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                logWriter.Write("End get pages", "General", 2);
                                                // The UI Policy decides whether the exception is
                                                // rethrown; if it is not, the job ends without
                                                // rethrowing.
                                                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                                                if (rethrow)
                                                    throw;
                                            }
                                     }));
            LogUtil.WriteLog("END GetPages", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Get Member Card List
        /// </summary>
        public void GetList()
        {
            // Fetches the page held in PageSelected; the job shows the busy indicator, clears the
            // list, searches and appends the results.
            if (this.Dispatcher == null)
            {
                this.Dispatcher = new CALDAVIODispatcher(true);
            }
            this.Dispatcher.AddJob(
                new JobWithoutParam(() =>
                    {
                        // Refresh list
                        IsBusy = Visibility.Visible;
                        LogUtil.WriteLog("BEGIN GetList", LogCategory.General, TraceEventType.Information);
                        try
                        {
                            // Clearing first means a failed or empty search leaves the list empty
                            // instead of showing the previous page.
                            MemberCardList.Clear();
                            // The criteria take the page number at fetch time, so the page chosen
                            // by the last navigation is the one fetched; a null result just leaves
                            // the list empty.
                            LogUtil.WriteLog("Call SearchMembercard Method", LogCategory.General, TraceEventType.Verbose);
                            // Set page current
                            _searchMembercard.currentPage = PageSelected;
                            // Call Search
                            memberCardVO[] listSearch = dataService.SearchMemberCard(_searchMembercard);
                            // Add value to list      
                            if (listSearch != null)
                                MemberCardList.AddRange(listSearch);
                        }
                        catch (Exception ex)
                        {
                            // The busy indicator is hidden before the policy runs so it does not
                            // stay visible if the exception is rethrown.
                            IsBusy = Visibility.Collapsed;
                            logWriter.Write("End get Membercard list", "General", 2);
                            bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                            if (rethrow)
                                throw;
                        }
                        // Reached after success or a handled exception, so the indicator is hidden
                        // in both cases.
                        IsBusy = Visibility.Collapsed;
                        LogUtil.WriteLog("END Membercard list", LogCategory.General, TraceEventType.Information);
                    }));
        }

        /// <summary>
        /// GoFirst
        /// </summary>
        public void GoFirst()
        {
            LogUtil.WriteLog("BEGIN GoFirst", LogCategory.General, TraceEventType.Information);
            // The guard is checked again because the method can be called directly; GetList still
            // runs when the guard is false and reloads the current page.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetList();
            LogUtil.WriteLog("END GoFirst", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// GoPrevious
        /// </summary>
        public void GoPrevious()
        {
            LogUtil.WriteLog("BEGIN GoPrevious", LogCategory.General, TraceEventType.Information);
            if (CanGoPrevious)
            {
                // One page back; the guard keeps the page at 1 or above.
                PageSelected--;
            }
            GetList();
            LogUtil.WriteLog("END GoPrevious", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// GoNext
        /// </summary>
        public void GoNext()
        {
            LogUtil.WriteLog("BEGIN GoNext", LogCategory.General, TraceEventType.Information);
            if (CanGoNext)
            {
                // One page on; the guard keeps the page at or below maxPage.
                PageSelected++;
            }
            GetList();
            LogUtil.WriteLog("END GoNext", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// GoLast
        /// </summary>
        public void GoLast()
        {
            LogUtil.WriteLog("BEGIN GoLast", LogCategory.General, TraceEventType.Information);
            if (CanGoLast)
            {
                // Jumps to the page count computed by the last GetPages.
                PageSelected = maxPage;
            }
            GetList();
            LogUtil.WriteLog("END GoLast", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Seach membercard
        /// </summary>
        public void SearchMember()
        {
            LogUtil.WriteLog("BEGIN SearchMemberCard", LogCategory.General, TraceEventType.Information);
            try
            {
                // A null keyword is passed through untrimmed.
                if (KeyWordString != null)
                {
                    // Writing the trimmed value back also updates the bound text through the
                    // property notification.
                    KeyWordString = KeyWordString.Trim();
                }

                // The delete filter is reapplied together with the keyword on each search.
                _searchMembercard.memberCardCode = KeyWordString;
                _searchMembercard.deleteFlagSpecified = true;
                _searchMembercard.deleteFlag = false;

                // Recounting first resets the page to 1, or 0 when nothing matches, before the
                // list job is queued.
                GetPages();
                GetList();
            }
            catch (Exception ex)
            {
                // The return value is ignored, so exceptions here are handled and never rethrown.
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END SearchMemberCard", LogCategory.General, TraceEventType.Information);
        }
        #endregion Action
    }
}
