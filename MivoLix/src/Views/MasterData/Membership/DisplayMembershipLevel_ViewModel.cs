/*
 * Shows membership levels as a paged, searchable list and lets the user open one for editing, open
 * the add screen, or delete the selected level. Both constructors run Init first, which checks
 * view rights and builds the shared search object. They then call GetPages to count matches and
 * fill the page numbers, and GetMembershipLevelList to load the current page; both data calls post
 * their work as dispatcher jobs rather than running inline. PageSelected, MAX_PAGE and
 * _searchMemberLevel are the state that every paging, search and delete path reads and writes. The
 * pager guards are raised again whenever PageSelected changes.
 */
using DevExpress.Xpf.Grid;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.ViewModels;
using BriviRen.Services.MasterDataServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using MivoLix.Models.MasterData;
using BriviRen.Common;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.CustomException;
using MivoLix.Views.Common;
using Caliburn.Micro;
using System.Windows.Input;
namespace MivoLix.Views.MasterData.Membership
{
    public class DisplayMembershipLevel_ViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        #region properties
        /// <summary>
        /// Becomes true only after GetPages finds at least one record, and false again when none
        /// match.
        /// </summary>
        private bool _comboboxLoad = false;
        /// <summary>
        /// Holds the result of the view check made in Init; when securityService is null it stays
        /// false and no exception is thrown.
        /// </summary>
        bool _CanViewMembershipLevelList;
        #region members
        private string _keyWordString;
        private membershipLevelVO _selectedMembershipLevel;
        public membershipLevelSCO _searchMemberLevel = null;
        private BindableCollection<int> _pageItemsList;
        private BindableCollection<membershipLevelVO> _memberLevelList;
        /// <summary>
        /// Starts at 1 before any count; GetPages sets it to 1 when rows exist and to 0 when none
        /// do.
        /// </summary>
        int pageSelected = 1;
        /// <summary>
        /// Holds whatever list OnSelectedItems last passed, by reference.
        /// </summary>
        IList _deleteList;
        /// <summary>
        /// Every list load goes through this one dispatcher, while GetPages creates its own, so the
        /// jobs cleared in GetMembershipLevelList are list loads only.
        /// </summary>
        CALDAVIODispatcher Dispatcher;

        #endregion members

        #region permission


        /// <summary>
        /// The permission properties ask securityService on every read and cache nothing.
        /// </summary>
        public bool CanAdd
        {
            get { return securityService.Authorize(ListOperationName_New.A_Loyalty_Level); }
        }
        public bool CanEdit
        {
            get { return securityService.Authorize(ListOperationName_New.E_Loyalty_Level); }
        }
        public bool CanDelete
        {
            get { return securityService.Authorize(ListOperationName_New.D_Loyalty_Level); }
        }
        public bool CanViewList
        {
            get { return securityService.Authorize(ListOperationName_New.V_Loyalty_Level_L); }
        }

        #endregion permission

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
        /// PagingCmd reloads the page in PageSelected without recounting, while SearchCmd runs a
        /// full search with a recount; Init assigns both.
        /// </summary>
        public ICommand PagingCmd { get; set; }
        public ICommand SearchCmd { get; set; }

        public string KeyWordString
        {
            get { return _keyWordString; }
            set
            {
                _keyWordString = value;
                NotifyOfPropertyChange(() => KeyWordString);
            }
        }


        public membershipLevelVO SelectedMembershipLevel
        {
            get { return _selectedMembershipLevel; }
            set
            {
                _selectedMembershipLevel = value;
                NotifyOfPropertyChange(() => SelectedMembershipLevel);
            }
        }


        public BindableCollection<membershipLevelVO> MemberLevelList
        {
            get { return _memberLevelList; }
            set
            {
                _memberLevelList = value;
                NotifyOfPropertyChange(() => MemberLevelList);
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

        /// <summary>
        /// The four Can guards are raised here because Caliburn.Micro ties CanGoNext to the GoNext
        /// action, and so on, so the pager buttons follow every page change.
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

        /// <summary>
        /// True from page 2 up; page 1 and the empty-result value 0 disable both First and
        /// Previous.
        /// </summary>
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
            // Example: with MAX_PAGE 3, page 2 gives true and page 3 gives false; MAX_PAGE 1, or
            // PageSelected 0 when nothing matched, gives false.
            get { return (PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1); }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// GetPages is the only place these are written; until its job finishes MAX_PAGE is 0, so
        /// Next and Last stay disabled.
        /// </summary>
        int MAX_PAGE = 0;
        long MAX_RECORDS = 0;

        #endregion  properties
        #region Constructor


        /// <summary>
        /// Loads the unfiltered list, because Init leaves the keyword null before the count and the
        /// first page are requested.
        /// </summary>
        public DisplayMembershipLevel_ViewModel()
        {
            Init();
            GetPages();
            GetMembershipLevelList();
        }

        /// <summary>
        /// Init builds the search object before the keyword is known, so the trimmed keyword is
        /// written to both KeyWordString and the search object afterwards; a null keyword stays
        /// null.
        /// </summary>
        public DisplayMembershipLevel_ViewModel(string keyWord)
        {
            Init();
            if (keyWord != null)
            {
                keyWord = keyWord.Trim();
            }
            _searchMemberLevel.advancedSearchText = KeyWordString = keyWord;
            GetPages();
            GetMembershipLevelList();
        }


        #endregion
        #region Functions

        /// <summary>
        /// Throws SecurityException when the user lacks list-view rights, so construction fails and
        /// no list is loaded; with no securityService the check is skipped.
        /// </summary>
        public void Init()
        {
            if (securityService != null)
            {
                _CanViewMembershipLevelList = securityService.Authorize(ListOperationName_New.V_Loyalty_Level_L);
                if (!_CanViewMembershipLevelList)
                {
                    throw new SecurityException(ListOperationName_New.V_Loyalty_Level_L, securityService.CurrentUser.StaffCode, "");
                }
            }

            // The tab title is looked up by tag name in the "Language" XML resource from the
            // application resources.
            XmlDataProvider _langDoc = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(_langDoc).GetLanguageByTagName("DisplayMembershipLevel_Title");
           
            // The search object is built once and reused for every count and load. Later searches
            // change advancedSearchText, each load sets the page, and deleted levels are always
            // filtered out.
            _searchMemberLevel = new membershipLevelSCO
            {
                advancedSearchText = KeyWordString,
                currentPage = PageSelected,
                maxResult = Constants.MAX_RECORD,
                deleteFlagSpecified = true,
                deleteFlag = false
            };

            // The list, dispatcher and commands must exist before any load runs, which is why both
            // constructors call Init first.
            MemberLevelList = new BindableCollection<membershipLevelVO>();
            Dispatcher = new CALDAVIODispatcher(true);
            SearchCmd = new DelegateCommand(SearchMemberLevel);
            PagingCmd = new DelegateCommand(GetMembershipLevelList);
            ComboboxLoad = false;
        }
        #region Data Behaviors
        /// <summary>
        /// Get number of Item in one page and number of page
        /// </summary>
        public void GetPages()
        {

            logWriter.Write("Begin get pages", "General", 2);
            CALDAVIODispatcher _dispatcher = new CALDAVIODispatcher(true);
            _dispatcher.AddJob(() =>
                {
                    try
                    {
                        MAX_RECORDS = dataService.CountMemberShipLevel(_searchMemberLevel);
                        // The cast applies to MAX_RECORDS - 1 before the integer division, so with
                        // a page size of 20, 45 records give 44 / 20 + 1 = 3 pages and 40 records
                        // give 39 / 20 + 1 = 2.
                        MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                        // A fresh collection replaces the old one, so page numbers from an earlier
                        // search never linger.
                        PageItemsList = new BindableCollection<int>();
                        if (MAX_RECORDS > 0)
                        {
                            for (int _pageIndex = 1; _pageIndex <= MAX_PAGE; _pageIndex++)
                            {
                                if (!PageItemsList.Contains(_pageIndex))
                                    PageItemsList.Add(_pageIndex);
                            }
                            // Every count that finds rows returns the view to page 1, overriding
                            // any page set before the job ran.
                            PageSelected = 1;
                            ComboboxLoad = true;
                        }
                        else
                        {
                            // Zero marks the empty result and turns off all four pager guards, and
                            // a warning dialog tells the user nothing matched.
                            PageSelected = 0;
                            ComboboxLoad = false;
                            string _message = LanguageResource.DataNotFound;
                            string _header = LanguageResource.Warning;
                            DialogHelper.ShowWarningMessage(_message);
                        }
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End get pages", "General", 2);
                        // The "UI Policy" decides whether the error propagates; when
                        // HandleException returns true, throw; rethrows it with its original
                        // stack.
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
            );
        }


        public void GetMembershipLevelList()
        {
            logWriter.Write("Begin get MembershipList", "General", 2);
            if (Dispatcher.IsRunning)
                Dispatcher.ClearAllJobs();
            Dispatcher.AddJob(() =>
           {
               try
               {
                   // Clearing before the service call means a failed call or a null result leaves
                   // the grid empty rather than showing the previous page.
                   MemberLevelList.Clear();

                   // The page shown is the one picked last, by the pager buttons or the combo box.
                   _searchMemberLevel.currentPage = PageSelected;
                   membershipLevelVO[] _memberLevelTmp = dataService.SearchMembershipLevel(_searchMemberLevel);
                   if (_memberLevelTmp != null)
                   {
                       MemberLevelList.AddRange(_memberLevelTmp);
                       // Selecting the first row gives OnSelectedItem and DeleteMembershipLevel a
                       // target without a click; an empty page leaves the earlier selection in
                       // SelectedMembershipLevel.
                       if (MemberLevelList.Count > 0)
                           SelectedMembershipLevel = MemberLevelList[0];
                   }
               }
               catch (Exception ex)
               {
                   logWriter.Write("End get MembershipList", "General", 2);
                   if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                   {
                       throw;
                   }
               }
           });
        }

        #endregion functions
        /// <summary>
        /// Each Go method reloads even when its guard is false, so a click that cannot move still
        /// refreshes the current page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            GetMembershipLevelList();
        }

        /// <summary>
        /// Previous uses the same rule as First, so from page 1 or 0 it only reloads.
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            GetMembershipLevelList();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            GetMembershipLevelList();
        }

        /// <summary>
        /// Jumps to the MAX_PAGE from the most recent count; CanGoLast uses the same rule as
        /// CanGoNext.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            GetMembershipLevelList();
        }

        public void SearchMemberLevel()
        {
            logWriter.Write("Begin search Membership", "General", 2);
            try
            {
                // A new keyword starts again from the first page, and the page list and MAX_PAGE
                // are recounted for it.
                _searchMemberLevel.advancedSearchText = KeyWordString;
                PageSelected = 1;
                GetMembershipLevelList();
                // Besides recounting, GetPages sets PageSelected to 1, or to 0 with a warning when
                // the keyword matches nothing.
                GetPages();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search MembershipLevel", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Copies each listed field from member_2 onto member_1; any field not listed keeps
        /// member_1's value, and the Specified flag travels with the id.
        /// </summary>
        private void Copy(membershipLevelVO member_1, membershipLevelVO member_2)
        {
            member_1.levelCode = member_2.levelCode;
            member_1.levelName = member_2.levelName;
            member_1.membershipCode = member_2.membershipCode;
            member_1.membershipName = member_2.membershipName;
            member_1.startPoints = member_2.startPoints;
            member_1.resetPoints = member_2.resetPoints;
            member_1.remindUpPoints = member_2.remindUpPoints;
            member_1.remindDownBefore = member_2.remindDownBefore;
            member_1.note = member_2.note;
            member_1.expireDuration = member_2.expireDuration;
            member_1.membershipLevelId = member_2.membershipLevelId;
            member_1.membershipLevelIdSpecified = member_2.membershipLevelIdSpecified;
        }

        /// <summary>
        /// Runs only with edit rights; CheckPermission repeats the check inside the try so that a
        /// refusal passes through the UI policy.
        /// </summary>
        public void OnSelectedItem()
        {
            if (CanEdit)
            {
                logWriter.Write("Begin select MembershipLevel", "General", 2);

                try
                {
                    base.CheckPermission(ListOperationName_New.E_Loyalty_Level);
                    if (SelectedMembershipLevel != null)
                    {
                        // Edit mode, the selected level and its id are all set before LoadData,
                        // and LoadData runs before the tab is activated.
                        AddMembershipLevel_ViewModel _addMembershipLevel = MainView.OpenMDIView<AddMembershipLevel_ViewModel>("ViewMembershipLevel");

                        _addMembershipLevel._isEdit = true;
                        _addMembershipLevel.NewMembershipLevel = SelectedMembershipLevel;
                        _addMembershipLevel.MembershipLevelID = SelectedMembershipLevel.membershipLevelId;
                        _addMembershipLevel.LoadData();
                        MainView.ActivateItem(_addMembershipLevel);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End select MembershipLevel", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        public void OnSelectedItems(IList _list)
        {
            _deleteList = _list;
        }

        public void AddNewMembershipLevel()
        {
            logWriter.Write("Begin select MembershipLevel", "General", 2);

            try
            {
                // An add screen that is already open is reused; a new one is created only when
                // none exists.
                AddMembershipLevel_ViewModel _addLevel = MainView.GetMDIView<AddMembershipLevel_ViewModel>() ?? new AddMembershipLevel_ViewModel();

                MainView.ActivateItem(_addLevel);
            }
            catch (Exception ex)
            {
                logWriter.Write("End select MembershipLevel", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void DeleteMembershipLevel()
        {
            logWriter.Write("Begin delete MembershipLevels", "General", 2);

            // Called outside the try, so whatever it throws reaches the caller without going
            // through the UI policy here.
            base.CheckPermission(ListOperationName_New.D_Loyalty_Level);

            if (SelectedMembershipLevel != null)
            {
                string _message = LanguageResource.DeleteMembershipLevelMessage;                    
                string _header = LanguageResource.ConfirmMessage;
                // Only a Yes answer deletes; any other answer leaves the data untouched.
                MessageBoxResult result = DialogHelper.ShowMessage(_message, _header, MessageBoxButton.YesNo, MessageBoxImage.Question);                    
                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Only the selected row is deleted, so _ids always holds exactly one id.
                        List<int> _ids = new List<int> { SelectedMembershipLevel.membershipLevelId };
                        {                            
                            dataService.DeleteMembershipLevel(_ids.ToArray());
                            // If the deleted row was the last one on its page, the view moves back
                            // one page. GetPages then recounts and resets to page 1, and the list
                            // load that follows reads the page selected when it runs.
                            if (_ids.Count == MemberLevelList.Count)
                            {
                                // Example: deleting the only row on page 3 sets page 2 before the
                                // recount and reload are queued.
                                if (PageSelected > 1)
                                {
                                    --PageSelected;
                                    GetPages();
                                    GetMembershipLevelList();
                                }
                                else
                                {
                                    // On page 1 with its only row gone, both lists are cleared
                                    // locally with no recount, so MAX_PAGE keeps its earlier
                                    // value.
                                    PageSelected = 1;
                                    PageItemsList.Clear();
                                    MemberLevelList.Clear();

                                }
                            }
                            else
                            {
                                // Rows remain on this page, so it is reloaded in place without a
                                // recount.
                                GetMembershipLevelList();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End delete MembershipLevels", "General", 2);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
            }
            else
            {
                DialogHelper.ShowErrorMessage("You must chose at least one memberLevel!!!");
            }
        }
        /// <summary>
        /// Closing goes through Caliburn.Micro's TryClose for this screen.
        /// </summary>
        public void Close()
        {
            this.TryClose();
        }

        #endregion
    }
}
