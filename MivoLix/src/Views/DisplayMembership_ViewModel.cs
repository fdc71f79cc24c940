/*
 * View model for a paged list of membership records shown in an MDI tab. Each constructor runs
 * Init to check the view permission, set the title and build the search criteria and commands,
 * then GetPages to count matches and build the page numbers, then GetMembershipList to load the
 * current page into MemberList. The single _searchMember object holds the criteria and is shared
 * by the count and the search calls, while PageSelected and MAX_PAGE hold the paging state. Pager
 * actions, SearchMember and DeleteMembership all change PageSelected and then reload the list, and
 * selecting a row opens AddMembership_ViewModel in edit mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.MasterDataServices;
using System.Windows;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using MivoLix.ViewModels;
using MivoLix.CustomException;
using System.Windows.Input;
using BriviRenCategory = BriviRen.Framework.LogCategory;

namespace MivoLix.Views
{
    /// <summary>
    /// display the list of memberships
    /// </summary>

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(DisplayMembership_ViewModel))]
    public class DisplayMembership_ViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// True only after GetPages finds at least one record; it is false when the count is zero
        /// and at start-up.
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
        public ICommand PagingCmd { get; set; }

        public ICommand SearchCmd { get; set; }

        /// <summary>
        /// Set by Init from the list-view permission; Init throws before construction finishes when
        /// it is false.
        /// </summary>
        private bool _CanViewMembership = false;

        private string _keyWordString = null;
        public string KeyWordString
        {
            get
            {
                return _keyWordString;
            }
            set
            {
                _keyWordString = value;
                NotifyOfPropertyChange(() => KeyWordString);
            }
        }

        /// <summary>
        /// Search criteria reused by CountMemberShip and SearchMembership, so any change here
        /// affects both the page count and the rows fetched.
        /// </summary>
        public membershipSCO _searchMember;

        /// <summary>
        /// Selected item
        /// </summary>
        private membershipVO _selectedMembership;

        private BindableCollection<int> _pageItemsList;

        private BindableCollection<membershipVO> _memberList;

        /// <summary>
        /// Holds the rows passed to OnSelectedItems; DeleteMembership works only from
        /// SelectedMembership.
        /// </summary>
        private IList _deleteList;

        public membershipVO SelectedMembership
        {
            get
            {
                return this._selectedMembership;
            }
            set
            {
                this._selectedMembership = value;
                NotifyOfPropertyChange(() => SelectedMembership);
            }
        }

        public BindableCollection<membershipVO> MemberList
        {
            get
            {
                return this._memberList;
            }
            set
            {
                this._memberList = value;
                NotifyOfPropertyChange(() => MemberList);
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
        /// <summary>
        /// Under the Caliburn.Micro Can-guard naming, the four notifications below make the pager
        /// buttons re-evaluate whenever the page changes.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// Example: on page 1 both backward moves are disabled; on page 2 they are enabled.
        /// </summary>
        public bool CanGoFirst
        {
            get { return (PageSelected > 1); }
        }

        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// Example with MAX_PAGE 3: pages 1 and 2 allow moving forward, page 3 does not, and page 0
        /// (no results) never does.
        /// </summary>
        public bool CanGoNext
        {
            get { return (PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1); }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// Each getter asks the security service again, so the answer follows the current user's
        /// rights at the time it is read.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Loyalty_Program);
            }

        }

        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Loyalty_Program);
            }
        }

        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Loyalty_Program);
            }
        }

        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Loyalty_Program_L);
            }
        }

        private CALDAVIODispatcher Dispatcher;
        /// <summary>
        /// Derived in GetPages from MAX_RECORDS and Constants.MAX_RECORD.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        /// <summary>
        /// Pages are numbered from 1; GetPages sets 0 to mean no matching records.
        /// </summary>
        private int pageSelected = 1;
        public DisplayMembership_ViewModel()
        {
            Init();
            GetPages();
            GetMembershipList();
        }

        public DisplayMembership_ViewModel(string keyWord)
        {
            Init();
            // A null keyword is kept as null rather than trimmed.
            if(keyWord != null)
            {
                keyWord = keyWord.Trim();
            }
            // Sets both the bound property and the criteria text, so the search box shows the
            // keyword the tab was opened with.
            _searchMember.advancedSearchText = KeyWordString = keyWord;
            _searchMember.deleteFlagSpecified = true;
            _searchMember.deleteFlag = false;
            GetPages();
            GetMembershipList();
        }

        /// <summary>
        /// Must run before GetPages and GetMembershipList because it creates _searchMember and
        /// MemberList, which both use.
        /// </summary>
        public void Init()
        {
            // When no security service is present the permission check is skipped and the view
            // opens.
            if (securityService != null)
            {//Check the role that contains the operation by username and module id
                _CanViewMembership = securityService.Authorize(ListOperationName_New.V_Loyalty_Program_L);
                if (!_CanViewMembership)
                {
                    throw new SecurityException(ListOperationName_New.V_Loyalty_Program_L, securityService.CurrentUser.StaffCode,"");
                }
            }
            var resDic = Application.Current.Resources["Language"] as XmlDataProvider;
            DisplayName = LanguageDOM.GetLanguageInstance(resDic).GetLanguageByTagName("DisplayMembership_Title");

            // Fresh criteria: no keyword yet, current page, only rows whose delete flag is false,
            // and at most Constants.MAX_RECORD rows per page.
            _searchMember = new membershipSCO();
            _searchMember.advancedSearchText = KeyWordString;
            _searchMember.currentPage = PageSelected;
            _searchMember.deleteFlagSpecified = true;
            _searchMember.deleteFlag = false;
            _searchMember.maxResult = Constants.MAX_RECORD;
            Dispatcher = new CALDAVIODispatcher(true);
            MemberList = new BindableCollection<membershipVO>();
            // Both commands go through DelegateCommand, so the search box and the paging control
            // call the same methods as the buttons.
            SearchCmd = new DelegateCommand(SearchMember);
            PagingCmd = new DelegateCommand(GetMembershipList);
            ComboboxLoad = false;
        }

        public void GetPages()
        {
            LogUtil.WriteLog("BEGIN GetPages", BriviRenCategory.General, TraceEventType.Information);
            // The count is queued as a job on a new dispatcher rather than the Dispatcher field.
            CALDAVIODispatcher dispatcher = new CALDAVIODispatcher(true);
            dispatcher.AddJob(
                    () =>
                    {
                        try
                        {
                            MAX_RECORDS = dataService.CountMemberShip(_searchMember);
                            // The record count minus one is cast to int and divided with integer
                            // division, which rounds the page count up. Example with a page size
                            // of 20: 45 records give 44/20+1 = 3 pages, 40 give 39/20+1 = 2, and 0
                            // records give -1/20+1 = 1 because the division truncates toward zero.
                            MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                            // A new collection replaces the old one, so the combo box is rebound
                            // and no page numbers from an earlier count remain.
                            PageItemsList = new BindableCollection<int>();
                            if (MAX_RECORDS > 0)
                            {
                                for (int i = 1; i <= MAX_PAGE; i++)
                                {
                                    if (!PageItemsList.Contains(i))
                                    {
                                        PageItemsList.Add(i);
                                    }
                                }
                                // Assigned even when the page is kept, so the paging buttons
                                // and the page box follow the new MAX_PAGE.
                                PageSelected = (PageSelected < 1 || PageSelected > MAX_PAGE) ? 1 : PageSelected;
                                ComboboxLoad = true;
                            }
                            else
                            {
                                // Page 0 makes CanGoNext and CanGoFirst false, so every pager
                                // button is disabled while nothing matches.
                                PageSelected = 0;
                                ComboboxLoad = false;
                                var message = LanguageResource.DataNotFound;
                                var title = LanguageResource.Warning;
                                DialogHelper.ShowWarningMessage(message);
                            }
                        }
                        catch (Exception e)
                        {
                            logWriter.Write("End get pages", "General", 2);
                            // The exception policy decides whether the error propagates; when it
                            // returns false the error is swallowed and the counts keep their
                            // previous values.
                            bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                            if (rethrow) { throw; }
                        }
                    });
            LogUtil.WriteLog("END GetPages", BriviRenCategory.General, TraceEventType.Information);
        }

        public void GetMembershipList()
        {
            LogUtil.WriteLog("BEGIN GetMembershipList", BriviRenCategory.General, TraceEventType.Information);
            try
            {
                LogUtil.WriteLog("Clear MemberList", BriviRenCategory.General, TraceEventType.Verbose);
                // The list is cleared first, so a failed search leaves the grid empty rather than
                // showing the old page.
                MemberList.Clear();
                LogUtil.WriteLog("Call SearchMembership Method", BriviRenCategory.General, TraceEventType.Verbose);
                // The page shown is the one picked last, by the pager buttons or the combo box.
                _searchMember.currentPage = PageSelected;
                membershipVO[] members = dataService.SearchMembership(_searchMember);
                // A null result is treated as an empty page.
                if (members != null)
                {
                    MemberList.AddRange(members);
                }
            }
            catch (Exception e)
            {
                logWriter.Write("End get MembershipList", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow) { throw; }
            }
            LogUtil.WriteLog("END GetMembershipList", BriviRenCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Each pager action reloads the list even when its guard is false, which then reloads the
        /// same page.
        /// </summary>
        public void GoFirst()
        {
            LogUtil.WriteLog("BEGIN GoFirst", BriviRenCategory.General, TraceEventType.Information);
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetMembershipList();
            LogUtil.WriteLog("END GoFirst", BriviRenCategory.General, TraceEventType.Information);
        }

        public void GoPrevious()
        {
            LogUtil.WriteLog("BEGIN GoPrevious", BriviRenCategory.General, TraceEventType.Information);
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            GetMembershipList();
            LogUtil.WriteLog("END GoPrevious", BriviRenCategory.General, TraceEventType.Information);
        }

        public void GoNext()
        {
            LogUtil.WriteLog("BEGIN GoNext", BriviRenCategory.General, TraceEventType.Information);
            if (CanGoNext)
            {
                PageSelected++;
            }
            GetMembershipList();
            LogUtil.WriteLog("END GoNext", BriviRenCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Jumps straight to MAX_PAGE as computed by the most recent GetPages.
        /// </summary>
        public void GoLast()
        {
            LogUtil.WriteLog("BEGIN GoLast", BriviRenCategory.General, TraceEventType.Information);
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            GetMembershipList();
            LogUtil.WriteLog("END GoLast", BriviRenCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Starts a new search from page 1 with the trimmed keyword, keeping only rows whose delete
        /// flag is false.
        /// </summary>
        public void SearchMember()
        {
            LogUtil.WriteLog("BEGIN SearchMember", BriviRenCategory.General, TraceEventType.Information);
            try
            {
                if(KeyWordString != null)
                {
                    KeyWordString = KeyWordString.Trim();
                }
                _searchMember.advancedSearchText = KeyWordString;
                _searchMember.deleteFlagSpecified = true;
                _searchMember.deleteFlag = false;
                PageSelected = 1;
                // Rows are fetched before the count, so page 1 is shown first and GetPages then
                // rebuilds the page list and may set the page to 0 when nothing matches.
                GetMembershipList();
                GetPages();
            }
            catch (Exception ex)
            {
                // The policy result is ignored, so a failed search never propagates past this
                // method.
                ExceptionPolicy.HandleException(ex, "General");
            }
            LogUtil.WriteLog("END SearchMember", BriviRenCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Copy member
        /// </summary>
        /// <param name="mem1"></param>
        /// <param name="mem2"></param>
        private void Copy(membershipVO mem1, membershipVO mem2)
        {
            mem1.membershipCode = mem2.membershipCode;
            mem1.membershipName = mem2.membershipName;
            mem1.description = mem2.description;
            mem1.pointRuleAmount = mem2.pointRuleAmount;
            mem1.pointRuleAmountSpecified = mem2.pointRuleAmountSpecified;
            mem1.storeCodes = mem2.storeCodes;
            mem1.brandCode = mem2.brandCode;
        }

        /// <summary>
        /// Action that is called when an item is selected. 
        /// </summary>

        public void OnSelectedItem()
        {
            logWriter.Write("Begin select Membership", "General", 2);
            try
            {
                CheckPermission(ListOperationName_New.E_Loyalty_Program);
                if (SelectedMembership != null)
                {
                    // An already open edit view is reused when MainView has one; otherwise a new
                    // one is created.
                    AddMembership_ViewModel vm = MainView.GetMDIView<AddMembership_ViewModel>() ?? new AddMembership_ViewModel();
                    vm.isEdit = true;
                    // The selected row object itself is handed to the edit view, and LoadData runs
                    // before the view is activated.
                    vm.NewMembership = SelectedMembership;
                    vm.LoadData();
                    MainView.ActivateItem(vm);
                }

            }
            catch (Exception e)
            {
                logWriter.Write("End select Membership", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow) { throw; }
            }
        }

        /// <summary>
        /// Action that is called when selected multidelete
        /// </summary>
        public void OnSelectedItems(IList _list)
        {
            _deleteList = _list;
        }

        /// <summary>
        /// Option "" (add new Membership) was selected. 
        /// </summary>
        public void AddNewMembership()
        {
            logWriter.Write("Begin select Membership", "General", 2);
            try
            {
                // Opens the add view with its own defaults; no data from this list is passed in.
                AddMembership_ViewModel vm = MainView.GetMDIView<AddMembership_ViewModel>() ?? new AddMembership_ViewModel();
                MainView.ActivateItem(vm);
            }
            catch (Exception e)
            {
                logWriter.Write("End select Membership", "General", 2);
                bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                if (rethrow) { throw; }
            }
        }

        /// <summary>
        /// Action that is called when Delete item is clicked. 
        /// </summary>

        public void DeleteMembership()
        {
            logWriter.Write("Begin delete Memberships", "General", 2);
            if (SelectedMembership != null)
            {
                string message = LanguageResource.DeleteMembershipMessage;
                string title = LanguageResource.ConfirmMessage;
                if (DialogHelper.ShowMessage(message, title, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        CheckPermission(ListOperationName_New.D_Loyalty_Program);
                        List<string> ids = new List<string>();
                        ids.Add(SelectedMembership.membershipCode);
                        dataService.DeleteMembership(ids.ToArray());
                        // Since one code is sent, this is true when the deleted row was the only
                        // row on the page.
                        if (ids.Count == MemberList.Count)
                        {
                            // The paging state is rebuilt only after stepping back. GetPages
                            // keeps PageSelected while that page still exists.
                            if (PageSelected > 1)
                            {
                                // Example: deleting the single row on page 3 moves to page 2,
                                // recounts the pages, then loads page 2.
                                PageSelected--;
                                GetPages();
                                GetMembershipList();
                            }
                            else
                            {
                                // On page 1 the grid and page list are emptied locally without
                                // asking the service again.
                                PageSelected = 1;
                                PageItemsList.Clear();
                                MemberList.Clear();
                            }
                        }
                        else
                        {
                            // Other rows remain on this page, so only the same page is reloaded
                            // and the page count is not rebuilt.
                            GetMembershipList();
                        }

                    }
                    catch (Exception e)
                    {
                        logWriter.Write("End delete Memberships", "General", 2);
                        bool rethrow = ExceptionPolicy.HandleException(e, "UI Policy");
                        if (rethrow) { throw; }
                        // Reached only when the policy does not rethrow, so the user still sees
                        // the error text.
                        DialogHelper.ShowErrorMessage(e.Message.ToString());
                    }
                }

            }
            else
            {
                // Shown when no row is selected; no confirmation is asked and nothing is deleted.
                DialogHelper.ShowWarningMessage("You must chose at least one member!!!");
            }
        }

        /// <summary>
        /// Action that is called when Add Membership item is clicked. 
        /// </summary>
        public void Open_AddMembership()
        {
            // Opening is left entirely to MainView; this view model passes nothing along.
            MainView.Open_AddMembership();
        }
    }
}
