/*
 * An MDI tab for editing a loyalty membership level: it copies the level's numeric fields into
 * separately bound properties, validates them, and sends the level back through the master-data
 * service. The constructor checks permission, sets the title, creates a blank level and starts
 * LoadData, which fills the membership list and the bound fields in a dispatcher job. Each numeric
 * or member setter raises a change notice for CanSave, so the Save action is enabled or disabled
 * as the user types, and IDataErrorInfo reports the same non-negative rule per field. Save writes
 * the bound values back into the level; only after a successful update does it refresh an open
 * level list tab and close.
 */
namespace MivoLix.Views.MasterData.Membership
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media.Animation;
	using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
	using BriviRen.ServicesInterface;
	using BriviRen.Framework;
	using MivoLix.CustomException;
	using BriviRen.ServicesInterface.MDITab;
	using DialogHelper = BriviRen.UserCtrls.DialogHelper.DialogHelper;
	using MivoLix.ViewModels;
	using System.ServiceModel;
	using BriviRen.Services.MasterDataServices;
	using BriviRen.WSProxy.WcfMasterDataService;
	using System.ComponentModel.Composition;
	using MivoLix.Views.Common;

	public sealed class EditMembershipLevel_ViewModel : MDITabViewBase<ISSMMasterDataService>, System.ComponentModel.IDataErrorInfo
	{
        /// <summary>
        /// Result of the permission check in the constructor; it stays false when no security
        /// service is present.
        /// </summary>
        private bool _CanEditMembershipLevel;
        private membershipLevelVO _newMembershipLevel;
        private membershipVO _selectedMember;
        private membershipVO[] _memberList;
        private decimal _points;
        
        private decimal _resetPoints;
        private Int32 _remindDownBefore;
        private decimal _remindUpPoints;
        private Int32 _duration;
        /// <summary>
        /// Set by UpdateMembershipLevel and read by Save to decide whether to refresh the list tab
        /// and close.
        /// </summary>
        private bool _success;

        public Int32 Duration
        {
            get { return this._duration; }
            set
            {
                this._duration = value;
                NotifyOfPropertyChange(() => Duration);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public decimal Points
        {
            get { return this._points; }
            set
            {
                this._points = value;
                NotifyOfPropertyChange(() => Points);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public decimal ResetPoints
        {
            get { return this._resetPoints; }
            set
            {
                this._resetPoints = value;
                NotifyOfPropertyChange(() => ResetPoints);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public Int32 RemindDownBefore
        {
            get { return this._remindDownBefore; }
            set
            {
                this._remindDownBefore = value;
                NotifyOfPropertyChange(() => RemindDownBefore);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public decimal RemindUpPoints
        {
            get { return this._remindUpPoints; }
            set
            {
                this._remindUpPoints = value;
                NotifyOfPropertyChange(() => RemindUpPoints);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        public ICommand SearchCmd { get; set; }
        public string KeyWordString { get; set; }

        public membershipVO SelectedMember
        {
            get { return this._selectedMember; }
            set 
            { 
                this._selectedMember = value;
                NotifyOfPropertyChange(() => SelectedMember);
                NotifyOfPropertyChange(() => CanSave);
            }
        }

        /// <summary>
        /// Attached to the level's own PropertyChanged, so edits to levelCode or levelName also
        /// make CanSave be read again.
        /// </summary>
        private void CheckAddMembershipLevel(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
        }
        public membershipLevelVO NewMembershipLevel
        {
            get{return this._newMembershipLevel;}
            set 
            {
                this._newMembershipLevel = value;
                NotifyOfPropertyChange(() => NewMembershipLevel);
                // Assigning null throws here, because the handler is attached to the new value.
                NewMembershipLevel.PropertyChanged += CheckAddMembershipLevel;
            }
        }
        public membershipVO[] MemberList
        {
            get{return this._memberList;}
            set 
            {
                this._memberList = value;
                NotifyOfPropertyChange(() => MemberList);
            }
        }
        
        /// <summary>
        /// Read by Caliburn.Micro as the guard for Save. It needs NewMembershipLevel to be
        /// non-null, requires a level code, a level name and a chosen membership, and allows zero
        /// but not negative numbers: Points 0 passes, while Points -1 blocks saving.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return !string.IsNullOrEmpty(NewMembershipLevel.levelCode)
                    && !string.IsNullOrEmpty(NewMembershipLevel.levelName)
                    && Points >= 0
                    && ResetPoints >= 0
                    && RemindUpPoints >= 0
                    && RemindDownBefore >= 0
                    && Duration >= 0
                    && SelectedMember != null;
            }
        }
		public EditMembershipLevel_ViewModel()
		{
            // With no security service the check is skipped; otherwise a user without the
            // E_Loyalty_Level right gets a SecurityException and the tab is never built.
            if (this.securityService != null)
            {
                _CanEditMembershipLevel = this.securityService.Authorize(ListOperationName_New.E_Loyalty_Level);
                if (!_CanEditMembershipLevel)
                {
                    throw new SecurityException(ListOperationName_New.E_Loyalty_Level, this.securityService.CurrentUser.StaffCode, "");
                }
            }
            XmlDataProvider XMLDataSource = (XmlDataProvider)Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(XMLDataSource).GetLanguageByTagName("EditMembershipLevel_Title");
            SearchCmd = new DelegateCommand(SearchMemberLevel);
            // Must come before LoadData, which reads the level's fields, and before any CanSave
            // read, which dereferences it.
            NewMembershipLevel = new membershipLevelVO();
            LoadData();
        }

        public void Close()
        {
            TryClose();
        }

        public void Save()
        {
            UpdateMembershipLevel();
            if (_success)
            {
                // Only refreshes a list tab that is already open; none is opened here.
                DisplayMembershipLevel_ViewModel _displayMemberLevel = MainView.GetMDIView<DisplayMembershipLevel_ViewModel>();
                if (_displayMemberLevel != null)
                {
                    _displayMemberLevel.GetMembershipLevelList();
                }
                TryClose();
            }
        }
        private void UpdateMembershipLevel()
        {
            logWriter.Write("Begin Update MembershipLevel", "General", 2);
            try
            {
                // Each value field is paired with its Specified flag set to true, the convention
                // of XML-serialized proxies for value-type fields; without the flag the serializer
                // leaves that number out of the request.
                NewMembershipLevel.expireDurationSpecified = true;
                NewMembershipLevel.expireDuration = Duration;
     
                NewMembershipLevel.startPointsSpecified = true;
                NewMembershipLevel.startPoints = Points;

                NewMembershipLevel.resetPoints = ResetPoints;
                NewMembershipLevel.resetPointsSpecified = true;

                NewMembershipLevel.remindUpPoints = RemindUpPoints;
                NewMembershipLevel.remindUpPointsSpecified = true;

                NewMembershipLevel.remindDownBefore = RemindDownBefore;
                NewMembershipLevel.remindDownBeforeSpecified = true;
                // CanSave already requires a member; if Save is reached without one, the level
                // keeps its previous membership code.
                if (SelectedMember != null)
                {
                    NewMembershipLevel.membershipCode = SelectedMember.membershipCode;
                }
                dataService.UpdateMembershipLevel(NewMembershipLevel);
                CurrentTaskStatus = LanguageResource.DataSavedSuccess;

                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                _success = true;
            }
            catch (Exception err)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                // Business faults from the service show a message translated from their error code
                // and skip the exception policy. Any other error shows the generic failure text
                // and is handed to the UI policy; if that policy rethrows, the exception leaves
                // Save before its success check.
                var businessError = err as FaultException<BusinessException>;

                if (businessError != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(businessError.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                    logWriter.Write("End Update MembershipLevel", "General", 2);

                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(err, "UI Policy"))
                        throw;
                }
                _success = false;
            }
        }
        public void LoadData()
        {
            logWriter.Write("Begin load data for EditMembershipLevel", "General", 2);
            // The body runs as a job on a CALDAVIODispatcher, and any error inside it is logged
            // and handed to the UI exception policy.
            var loadMembershipLevelJob = new BriviRen.Framework.JobWithoutParam(() =>
            {
                try
                {
                    membershipSCO _membershipSCO = new membershipSCO();
                    _membershipSCO.advancedSearchText = "";
                    _membershipSCO.currentPage = 1;
                    // Requests only the first page with an empty search text, so the picker lists
                    // at most 500 memberships.
                    _membershipSCO.maxResult = 500;
                    MemberList = dataService.SearchMembership(_membershipSCO);
                    
                    // Copies the level's numbers into the bound properties; each setter also
                    // raises a CanSave notice.
                    Points = NewMembershipLevel.startPoints;
                    Duration = NewMembershipLevel.expireDuration;
                    ResetPoints = NewMembershipLevel.resetPoints;
                    RemindUpPoints = NewMembershipLevel.remindUpPoints;
                    RemindDownBefore = NewMembershipLevel.remindDownBefore;
                    
                    // Builds a new membershipVO holding only the level's membership code and name
                    // and selects it, which also satisfies CanSave's member check.
                    membershipVO _selectedMember = new membershipVO();
                    _selectedMember.membershipCode = NewMembershipLevel.membershipCode;
                    _selectedMember.membershipName = this.NewMembershipLevel.membershipName;
                    this.SelectedMember = _selectedMember;
                    
                }
                catch (Exception _err)
                {
                    logWriter.Write("End load data for EditMembershipLevel", "General", 2);

                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(_err, "UI Policy"))
                        throw;
                }
            }
            );
            CALDAVIODispatcher dispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
            dispatcher.AddJob(loadMembershipLevelJob);

        }

        public void SearchMemberLevel()
        {
            logWriter.Write("Begin search MembershipLevel", "General", 2);
            try
            {
                // An open level list tab is reused by putting the keyword into its search object,
                // recounting its pages and reloading it; otherwise a new tab is built with the
                // keyword. Either way the tab is then activated.
                DisplayMembershipLevel_ViewModel _displayMemberLevel = MainView.GetMDIView<DisplayMembershipLevel_ViewModel>();
                if (_displayMemberLevel == null)
                {
                    _displayMemberLevel = new DisplayMembershipLevel_ViewModel(KeyWordString);
                }
                else
                {
                    _displayMemberLevel._searchMemberLevel.advancedSearchText = KeyWordString;
                    _displayMemberLevel.KeyWordString = KeyWordString;
                    _displayMemberLevel.GetPages();
                    _displayMemberLevel.GetMembershipLevelList();
                }
                MainView.ActivateItem(_displayMemberLevel);
            }
            catch (Exception _err)
            {
                logWriter.Write("End search MembershipLevel", "General", 2);

                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(_err, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// The object-level error is always null; only per-property errors from the indexer are
        /// reported.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the NotNegative message for the five numeric properties when they are below
        /// zero: Duration -1 gives the message and Duration 0 gives null. Any other column name,
        /// including levelCode, gets null.
        /// </summary>
        public string this[string columnName]
        {
            get 
            {
                string result = null;
            switch (columnName)
            {
                case "Points":
                    if (Points < 0)
                    {
                        result = LanguageResource.NotNegative;
                    }
                    break;
                case "Duration":
                    if (Duration < 0)
                    {
                        result = LanguageResource.NotNegative;
                    }
                    break;
                case "ResetPoints":
                    if (ResetPoints < 0)
                    {
                        result = LanguageResource.NotNegative;
                    }
                    break;
                case "RemindDownBefore":
                    if (RemindDownBefore < 0)
                    {
                        result = LanguageResource.NotNegative;
                    }
                    break;
                case "RemindUpPoints":
                    if (RemindUpPoints < 0)
                    {
                        result = LanguageResource.NotNegative;
                    }
                    break;
            }
            return result;
          
            }
        }
        
    }
}
