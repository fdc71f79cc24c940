/*
 * Drives a Caliburn.Micro WPF screen that adds a membership level, or edits one when isEdit is set
 * before LoadData runs, and sends it to the master data service. The constructor checks the add
 * right, creates an empty membershipLevelVO and calls LoadData, which queues a job on
 * CALDAVIODispatcher that fetches memberships not flagged as deleted and, in edit mode, copies the
 * stored level into the string input properties. Input is kept as text; the IDataErrorInfo indexer
 * checks it only while validationEnabled is on and records each verdict in a private flag. Save
 * and SaveNew switch validation on and raise change notices so bound controls query the indexer
 * again, and they go on only when every flag holds, parsing the text into a fresh VO. Save then
 * adds or updates and closes the tab, while SaveNew adds and clears the screen for the next entry;
 * service faults are shown as translated messages and other errors go to the UI exception policy.
 */
using Caliburn.Micro;
using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace MivoLix.Views.MasterData.Membership
{
    /// <summary>
    /// Define the properties and methods which be used in add membership level.
    /// </summary>
    public sealed class AddMembershipLevel_ViewModel : MDITabViewBase<ISSMMasterDataService>, IDataErrorInfo
    {
        #region Private Fields
        /// <summary>
        /// _points backs Points, but the save paths parse StartPoints and RemainingPoints instead,
        /// and points_flag follows the StartPoints rule in the indexer.
        /// </summary>
        string _points;
        string _resetPoints;
        string _remindDownBefore;
        string _remindUpPoints;
        string _duration;

        /// <summary>  
        /// Have security to create membership level or not
        /// </summary>  
        bool _CanAddMembershipLevel;

        /// <summary>
        /// Holds the level being added, or in edit mode the stored level whose values LoadData
        /// copies into the text properties; Save reads only its note and, when editing, its ID from
        /// it.
        /// </summary>
        membershipLevelVO _newMembershipLevel;
        /// <summary>
        /// Both load paths pick this from _memberList, so it is normally one of that array's
        /// entries; Clear sets it to null.
        /// </summary>
        membershipVO _selectedMember;
        membershipVO[] _memberList;
        #endregion

        #region public
        /// <summary>
        /// Membership level start points
        /// </summary>
        public string StartPoints
        {
            get
            {
                return _startPoints;
            }
            // Unlike most inputs here, StartPoints does not re-raise CanSave or CanSaveNew; it is
            // still checked by the indexer under the name StartPoints.
            set
            {
                _startPoints = value;
                NotifyOfPropertyChange(() => StartPoints);
            }
        }
        /// <summary>
        /// Membership level duration
        /// </summary>
        public string Duration
        {
            get { return _duration; }
            // Each input setter of this kind re-raises CanSave and CanSaveNew so that
            // Caliburn.Micro re-evaluates the guards of the Save and SaveNew actions after every
            // edit.
            set
            {
                _duration = value;
                NotifyOfPropertyChange(() => Duration);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Read only by SaveNew, which copies it into membershipLevelId; it stays 0 unless a caller
        /// sets it.
        /// </summary>
        public int MembershipLevelID { get; set; }

        /// <summary>
        /// Membership level points
        /// </summary>
        public string Points
        {
            get { return _points; }
            set
            {
                _points = value;
                NotifyOfPropertyChange(() => Points);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Membership reset points
        /// </summary>
        public string ResetPoints
        {
            get { return _resetPoints; }
            // The save paths do not send this value; they parse RemainingPoints into resetPoints,
            // and resetPoints_flag follows the RemainingPoints rule.
            set
            {
                _resetPoints = value;
                NotifyOfPropertyChange(() => ResetPoints);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }
        /// <summary>
        /// Membership reminded before
        /// </summary>
        public string RemindDownBefore
        {
            get { return _remindDownBefore; }
            set
            {
                _remindDownBefore = value;
                NotifyOfPropertyChange(() => RemindDownBefore);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }
        /// <summary>
        /// Membership reminded points
        /// </summary>
        public string RemindUpPoints
        {
            get { return _remindUpPoints; }
            set
            {
                _remindUpPoints = value;
                NotifyOfPropertyChange(() => RemindUpPoints);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }
        private string _startPoints;
        private string _remainingPoints;
        /// <summary>
        /// Membership remaining points
        /// </summary>
        public string RemainingPoints
        {
            get
            {
                return _remainingPoints;
            }
            // RemainingPoints is the text the save paths parse into resetPoints; like StartPoints,
            // its setter does not re-raise the save guards.
            set
            {
                _remainingPoints = value;
                NotifyOfPropertyChange(() => RemainingPoints);
            }
        }

        /// <summary>
        /// Search Command
        /// </summary>
        public ICommand SearchCmd { set; get; }

        /// <summary>
        /// Key forword of membership level
        /// </summary>
        public string KeyWordString { set; get; }

        /// <summary>
        /// Selected membership
        /// </summary>
        public membershipVO SelectedMember
        {
            get
            {
                return this._selectedMember;
            }
            // Null is accepted here, as Clear does; the MembershipName rule then reports
            // MustInputName and sets the flag that blocks both saves.
            set
            {
                this._selectedMember = value;
                this.NotifyOfPropertyChange(() => SelectedMember);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }

        /// <summary>
        /// Check membership level view model
        /// </summary>
        void CheckAddMembershipLevel(object sender, PropertyChangedEventArgs e)
        {
            // Attached to NewMembershipLevel.PropertyChanged by that property's setter, so any
            // change on the level object, such as its note, also re-raises both save guards.
            NotifyOfPropertyChange(() => CanSave);
            NotifyOfPropertyChange(() => CanSaveNew);
        }
        /// <summary>
        /// Membership level to add
        /// </summary>
        public membershipLevelVO NewMembershipLevel
        {
            get
            {
                return this._newMembershipLevel;
            }
            set
            {
                // The setter subscribes CheckAddMembershipLevel to each object assigned, so the
                // constructor and SaveNew both get the guard refresh; the value must not be null,
                // because the subscription dereferences it.
                this._newMembershipLevel = value;
                NotifyOfPropertyChange(() => NewMembershipLevel);
                NewMembershipLevel.PropertyChanged += CheckAddMembershipLevel;
            }
        }

        /// <summary>
        /// Membership list
        /// </summary>
        public membershipVO[] MemberList
        {
            get
            {
                return this._memberList;
            }
            set
            {
                this._memberList = value;
                this.NotifyOfPropertyChange(() => MemberList);
            }
        }

        /// <summary>
        /// Membership level code
        /// </summary>
        public string MembershipLevel_levelCode
        {
            get { return _membershipLevel_levelCode; }
            set
            {
                _membershipLevel_levelCode = value;
                NotifyOfPropertyChange(() => MembershipLevel_levelCode);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }
        /// <summary>
        /// Membership name
        /// </summary>
        public string MembershipName
        {
            // Reads and writes through NewMembershipLevel, so that object must exist, which the
            // constructor ensures first; the validation rule named MembershipName checks
            // SelectedMember, not this value.
            get { return NewMembershipLevel.membershipName; }
            set
            {
                NewMembershipLevel.membershipName = value;
                NotifyOfPropertyChange(() => MembershipName);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }
        /// <summary>
        /// Membership level name
        /// </summary>
        public string MembershipLevel_levelName
        {
            get { return _membershipLevel_levelName; }
            set
            {
                _membershipLevel_levelName = value;
                NotifyOfPropertyChange(() => MembershipLevel_levelName);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
            }
        }


        private string _membershipLevel_levelCode;
        private string _membershipLevel_levelName;

        /// <summary>
        /// Collapsed by the edit load job so edit mode offers only Save, and set back to Visible by
        /// Clear.
        /// </summary>
        private Visibility _saveNew_Visibility;
        /// <summary>
        /// Visibility of savenew button
        /// </summary>
        public Visibility SaveNew_Visibility
        {
            get
            {
                return _saveNew_Visibility;
            }
            set
            {
                _saveNew_Visibility = value;
                NotifyOfPropertyChange(() => SaveNew_Visibility);
            }
        }
        /// <summary>
        /// Level code can readonly or not
        /// </summary>
        public bool LevelCode_IsEnabled
        {
            get { return _levelCode_IsEnabled; }
            // The setter raises no change notice, so Clear raises LevelCode_IsEnabled itself after
            // assigning it.
            set
            {
                _levelCode_IsEnabled = value;
            }
        }

        /// <summary>
        /// Wraps the public _isEdit field, which LoadData reads; it must be true before LoadData
        /// runs for the edit path to be taken, and the constructor calls LoadData while it is still
        /// false.
        /// </summary>
        public bool isEdit
        {
            get { return _isEdit; }
            set { _isEdit = value; }
        }
        public bool _isEdit = false;

        /// <summary>
        /// Returns true whatever the inputs are, so both buttons stay enabled; the real gate is the
        /// seven-flag check inside Save and SaveNew.
        /// </summary>
        public bool CanSave
        {
            get { return true; }
        }
        /// <summary>
        /// Save and new can be actived or not
        /// </summary>
        public bool CanSaveNew
        {
            get
            {
                // Mirrors CanSave, so it is true whenever CanSave is.
                return CanSave;
            }
        }
        /// <summary>
        /// A_Loyalty_Level
        /// </summary>
        public bool CanAdd
        {
            get
            {
                // Each of these permission properties asks securityService again on every read;
                // CanAdd repeats the check that the constructor already made.
                return securityService.Authorize(ListOperationName_New.A_Loyalty_Level);
            }
        }
        /// <summary>
        /// E_Loyalty_Level
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.E_Loyalty_Level);
            }
        }
        /// <summary>
        /// D_Loyalty_Level
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Loyalty_Level);
            }
        }
        /// <summary>
        /// V_Loyalty_Level_L
        /// </summary>
        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Loyalty_Level_L);
            }
        }
        #endregion

        #region Private Fiedls
        /// <summary>
        /// Set true by SaveNew and AddMembershipLevel after a successful call and cleared by all
        /// three save methods on failure; SaveNew uses it to decide whether to reset the screen.
        /// </summary>
        bool _success;

        /// <summary>
        /// Each flag holds the last verdict the indexer gave for its field. They start true, so a
        /// field whose rule was never queried does not block a save.
        /// </summary>
        private bool points_flag = true;
        private bool duration_flag = true;

        private bool resetPoints_flag = true;

        private bool remindDownBefore_flag = true;
        private bool remindUpPoints_flag = true;

        private bool newMembershipLevel_levelName_flag = true;
        /// <summary>
        /// Set by the MembershipName rule, which checks that a membership with a name is selected.
        /// </summary>
        private bool selectedMember_membershipCode_flag = true;

        public bool _levelCode_IsEnabled = true;
        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public AddMembershipLevel_ViewModel()
        {
            // When securityService is null the permission check is skipped and construction goes
            // on; otherwise a user without the add-level right gets a SecurityException carrying
            // the operation name and their staff code, and no screen is created.
            if (securityService != null)
            {
                _CanAddMembershipLevel = securityService.Authorize(ListOperationName_New.A_Loyalty_Level);

                if (!_CanAddMembershipLevel)
                {
                    throw new SecurityException(ListOperationName_New.A_Loyalty_Level, securityService.CurrentUser.StaffCode, "");
                }
            }

            // SearchCmd runs SearchMemberLevel, which opens or refreshes the level list tab with
            // KeyWordString.
            SearchCmd = new ViewModels.DelegateCommand(new Action(this.SearchMemberLevel));

            // Must come before LoadData, because the edit path copies values from this object and
            // MembershipName dereferences it; the setter also hooks the guard refresh.
            NewMembershipLevel = new membershipLevelVO();

            // _isEdit is still false at this point, so this call takes the add path and queues the
            // member list load.
            LoadData();
        }

        /// <summary>
        /// Close page
        /// </summary>
        public void Close()
        {
            // TryClose asks the conductor to close this tab; nothing is saved.
            TryClose();
        }

        /// <summary>
        /// Save a membership level
        /// </summary>
        public void Save()
        {
            // Validation in the indexer is gated on validationEnabled. It has to be switched on before the
            // notifications below so the bound controls query the indexer again.
            validationEnabled = true;

            // Each notice makes the bound controls query the indexer for that name, which updates
            // the matching flag before the check below reads it. The SelectedMember lambdas are
            // only inspected for a member name, so a null selection does not throw here.
            NotifyOfPropertyChange(() => StartPoints);
            NotifyOfPropertyChange(() => Duration);
            NotifyOfPropertyChange(() => RemindUpPoints);
            NotifyOfPropertyChange(() => RemindDownBefore);
            NotifyOfPropertyChange(() => MembershipLevel_levelName);
            NotifyOfPropertyChange(() => SelectedMember.membershipCode);
            NotifyOfPropertyChange(() => SelectedMember.membershipName);
            NotifyOfPropertyChange(() => RemainingPoints); 

            // All seven flags must hold. If any fails, nothing is sent and validationEnabled stays
            // on, so the error marks remain while the user corrects the input.
            if (selectedMember_membershipCode_flag &&
            newMembershipLevel_levelName_flag &&
            points_flag &&
            duration_flag &&
            remindUpPoints_flag &&
            resetPoints_flag &&
            remindDownBefore_flag)
            {
                logWriter.Write("Begin AddLoyaltyLevelTitle", "General", 2);

                try
                {
                    // A fresh VO is built instead of sending NewMembershipLevel, so only the
                    // fields set below reach the service; each Specified flag marks its value-type
                    // field as present for serialization.
                    membershipLevelVO membershipLevel = new membershipLevelVO();

                    membershipLevel.expireDurationSpecified = true;
                    membershipLevel.startPointsSpecified = true;
                    membershipLevel.resetPointsSpecified = true;
                    membershipLevel.remindUpPointsSpecified = true;
                    membershipLevel.remindDownBeforeSpecified = true;
                    membershipLevel.updateDateSpecified = true;

                    membershipLevel.updateDate = PoSHelper.GetCurrentDateTime();
                    // Parse uses the current culture and throws on text the rules would reject,
                    // for example a field whose rule was never queried; that exception lands in
                    // the catch below as a non-fault error. Example: Duration "30" gives
                    // expireDuration 30, and RemainingPoints "1500.5" gives resetPoints 1500.5.
                    membershipLevel.expireDuration = System.Int32.Parse(Duration);
                    membershipLevel.resetPoints = Decimal.Parse(RemainingPoints);
                    membershipLevel.startPoints = Decimal.Parse(StartPoints);

                    membershipLevel.remindUpPoints = Decimal.Parse(RemindUpPoints);
                    membershipLevel.remindDownBefore = System.Int32.Parse(RemindDownBefore);
                    membershipLevel.note = NewMembershipLevel.note;

                    membershipLevel.levelName = MembershipLevel_levelName;
                    // A null SelectedMember throws here, and the catch below handles it like any
                    // other non-fault error.
                    membershipLevel.membershipCode = SelectedMember.membershipCode;
                    membershipLevel.levelCode = MembershipLevel_levelCode;

                    // Edit mode updates the stored record by the ID taken from NewMembershipLevel,
                    // then refreshes the level list tab if it is open so it shows the change.
                    if (isEdit)
                    {
                        membershipLevel.membershipLevelIdSpecified = true;
                        membershipLevel.membershipLevelId = NewMembershipLevel.membershipLevelId;

                        CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().UpdateMembershipLevel(membershipLevel);

                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);

                        // GetMDIView returns null when no level list tab is open, and then nothing
                        // is refreshed.
                        DisplayMembershipLevel_ViewModel DisplayMembershipLevel_View = MainView.GetMDIView<DisplayMembershipLevel_ViewModel>();

                        if (DisplayMembershipLevel_View != null)
                        {
                            DisplayMembershipLevel_View.GetMembershipLevelList();
                        }
                    }
                    else
                    {
                        // The add path sends no level code, since levelCode is nulled after being
                        // copied above, and it marks the ID as specified while leaving the VO's
                        // default ID.
                        membershipLevel.membershipLevelIdSpecified = true;

                        membershipLevel.levelCode = null;

                        CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().AddMembershipLevel(membershipLevel);

                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
                    }
                    // Reached only when the service call returned, so the tab closes on success;
                    // after an exception control jumps to the catch and the tab stays open with
                    // its entries.
                    TryClose();
                }
                catch (Exception ex)
                {
                    base.CurrentTaskStatus = LanguageResource.Failed;
                    // A FaultException carrying a BusinessException is a rejection from the
                    // service, and its error code is translated into a localized message. Anything
                    // else shows the Failed status, is logged and is passed to the UI Policy,
                    // which decides whether it is rethrown.
                    FaultException<BusinessException> be = ex as FaultException<BusinessException>;

                    if (be != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(be.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowInformationMessage(base.CurrentTaskStatus);
                        logWriter.Write("End AddLoyaltyLevelTitle", "General", 2);
                        //Logging
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                    _success = false;
                }
            }
        }

        /// <summary>
        /// Save a membership level and clear the screen for a new one
        /// </summary>
        public void SaveNew()
        {
            // Follows the same validation sequence as Save, but also raises
            // MembershipLevel_levelCode, which has no rule in the indexer and so yields no error.
            validationEnabled = true;

            NotifyOfPropertyChange(() => StartPoints);
            NotifyOfPropertyChange(() => RemainingPoints);
            NotifyOfPropertyChange(() => Duration);
            NotifyOfPropertyChange(() => RemindUpPoints);
            NotifyOfPropertyChange(() => RemindDownBefore);
            NotifyOfPropertyChange(() => MembershipLevel_levelCode);
            NotifyOfPropertyChange(() => MembershipLevel_levelName);
            NotifyOfPropertyChange(() => SelectedMember.membershipCode);
            NotifyOfPropertyChange(() => SelectedMember.membershipName);

            if (newMembershipLevel_levelName_flag &&
            selectedMember_membershipCode_flag &&
            duration_flag &&
            points_flag &&
            remindUpPoints_flag &&
            resetPoints_flag &&
            remindDownBefore_flag)
            {
                logWriter.Write("Begin AddLoyaltyLevelTitle", "General", 2);

                try
                {
                    // Unlike the add path in Save, this keeps the level code, sends
                    // MembershipLevelID as the ID, and also sends the membership name of the
                    // selection.
                    membershipLevelVO membershipLevel = new membershipLevelVO();

                    membershipLevel.membershipLevelIdSpecified = true;
                    membershipLevel.updateDateSpecified = true;

                    membershipLevel.expireDuration = System.Int32.Parse(Duration);
                    membershipLevel.resetPoints = Decimal.Parse(RemainingPoints);
                    membershipLevel.startPoints = Decimal.Parse(StartPoints);
                    membershipLevel.membershipLevelId = MembershipLevelID;
                    membershipLevel.remindUpPoints = Decimal.Parse(RemindUpPoints);
                    membershipLevel.remindDownBefore = System.Int32.Parse(RemindDownBefore);
                    membershipLevel.note = NewMembershipLevel.note;
                    membershipLevel.levelCode = MembershipLevel_levelCode;
                    membershipLevel.levelName = MembershipLevel_levelName;
                    membershipLevel.membershipCode = SelectedMember.membershipCode;

                    membershipLevel.expireDurationSpecified = true;
                    membershipLevel.startPointsSpecified = true;
                    membershipLevel.resetPointsSpecified = true;
                    membershipLevel.remindUpPointsSpecified = true;
                    membershipLevel.remindDownBeforeSpecified = true;
                    membershipLevel.membershipName = SelectedMember.membershipName;
                    membershipLevel.membershipCode = SelectedMember.membershipCode;
                    membershipLevel.updateDate = PoSHelper.GetCurrentDateTime();
                    membershipLevel.membershipLevelIdSpecified = true;

                    // This always adds; in edit mode the SaveNew button is collapsed by the load
                    // job, and on success the tab stays open for the next entry.
                    CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().AddMembershipLevel(membershipLevel);

                    DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
                    // Set only after both the service call and the message returned without
                    // throwing.
                    _success = true;
                }
                catch (Exception ex)
                {
                    base.CurrentTaskStatus = LanguageResource.Failed;
                    FaultException<BusinessException> be = ex as FaultException<BusinessException>;

                    if (be != null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(be.Detail.errorCode)));
                    }
                    else
                    {
                        DialogHelper.ShowInformationMessage(base.CurrentTaskStatus);
                        logWriter.Write("End AddLoyaltyLevelTitle", "General", 2);
                        //Logging
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                    _success = false;
                }

                // Reached after both success and failure of the call, so entries kept after a
                // failure show no error marks; when validation fails, this block is skipped and
                // validation stays on.
                validationEnabled = false;
                // NewMembershipLevel is replaced only when _success is true, which is set once the
                // service call returns.
                if (_success)
                {
                    // The new empty VO drops the saved note and ID, and its setter hooks the guard
                    // refresh again.
                    NewMembershipLevel = new membershipLevelVO();
                    NotifyOfPropertyChange(() => NewMembershipLevel);

                    // Clear runs only after a successful save, so a failed SaveNew keeps the
                    // entries.
                    Clear();
                }
            }
        }

        /// <summary>
        /// Add a membership level
        /// </summary>
        void AddMembershipLevel()
        {
            // Writes the parsed values straight into NewMembershipLevel and sends that object
            // through dataService. Unlike Save, it shows the status message for both success and
            // failure, and it neither validates nor closes the tab.
            logWriter.Write("Begin AddLoyaltyLevelTitle", "General", 2);

            try
            {
                NewMembershipLevel.expireDuration = System.Int32.Parse(Duration);
                NewMembershipLevel.expireDurationSpecified = true;
                NewMembershipLevel.startPoints = Decimal.Parse(StartPoints);
                NewMembershipLevel.startPointsSpecified = true;
                NewMembershipLevel.resetPoints = Decimal.Parse(RemainingPoints);
                NewMembershipLevel.resetPointsSpecified = true;
                NewMembershipLevel.remindUpPoints = Decimal.Parse(RemindUpPoints);
                NewMembershipLevel.remindUpPointsSpecified = true;
                NewMembershipLevel.remindDownBefore = System.Int32.Parse(RemindDownBefore);
                NewMembershipLevel.remindDownBeforeSpecified = true;
                NewMembershipLevel.membershipCode = SelectedMember.membershipCode;
                NewMembershipLevel.updateDate = PoSHelper.GetCurrentDateTime();

                // Example: a return of 0 sets the Failed status and leaves _success as it was; any
                // other value sets DataSavedSuccess and sets _success to true.
                if (dataService.AddMembershipLevel(NewMembershipLevel) == 0)
                {
                    base.CurrentTaskStatus = LanguageResource.Failed;
                }
                else
                {
                    base.CurrentTaskStatus = LanguageResource.DataSavedSuccess;
                    _success = true;
                }
                DialogHelper.ShowInformationMessage(base.CurrentTaskStatus);
            }
            catch (Exception ex)
            {
                base.CurrentTaskStatus = LanguageResource.Failed;
                FaultException<BusinessException> be = ex as FaultException<BusinessException>;

                if (be != null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(be.Detail.errorCode)));
                }
                else
                {
                    DialogHelper.ShowInformationMessage(base.CurrentTaskStatus);
                    logWriter.Write("End AddLoyaltyLevelTitle", "General", 2);
                    //Logging
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
                _success = false;
            }
        }

        /// <summary>
        /// Load Data
        /// </summary>
        public void LoadData()
        {
            // The Language resource must be an XmlDataProvider, or the cast throws before anything
            // is loaded; it supplies the tab title for each mode.
            XmlDataProvider langDs = ((XmlDataProvider)Application.Current.Resources["Language"]);

            if (!_isEdit)
            {
                DisplayName = LanguageDOM.GetLanguageInstance(langDs).GetLanguageByTagName("AddLoyaltyLevelTitle");

                logWriter.Write("Begin load data for AddLoyaltyLevelTitle", "General", 2);

                // The member list is loaded as a job on an CALDAVIODispatcher, so the list and
                // selection may arrive after the constructor has returned.
                CALDAVIODispatcher dispatcher = new CALDAVIODispatcher(true);
                JobWithoutParam addJob = new JobWithoutParam(() =>
                {
                    try
                    {
                        membershipSCO membershipSCO = new membershipSCO();
                        // Only memberships not flagged as deleted are requested.
                        membershipSCO.deleteFlagSpecified = true;
                        membershipSCO.deleteFlag = false;
                        MemberList = dataService.SearchMembership(membershipSCO);
                        // The first membership is preselected; a null or empty result throws here,
                        // and the catch passes the exception to the UI Policy.
                        SelectedMember = MemberList[0];
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End load data for AddLoyaltyLevelTitle", "General", 2);
                        //Logging
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                });
                dispatcher.AddJob(addJob);
            }
            else
            {
                DisplayName = LanguageDOM.GetLanguageInstance(langDs).GetLanguageByTagName("EditLoyaltyLevelTitle");

                logWriter.Write("Begin load data for EditLoyaltyLevelTitle", "General", 2);

                CALDAVIODispatcher dispatcher = new CALDAVIODispatcher(true);
                JobWithoutParam editJob = new JobWithoutParam(() =>
                {
                    try
                    {
                        // Hides SaveNew, so the edit screen offers only Save, which updates.
                        SaveNew_Visibility = Visibility.Collapsed;
                        NotifyOfPropertyChange(() => SaveNew_Visibility);
                        membershipSCO membershipSCO = new membershipSCO();
                        membershipSCO.deleteFlag = false;
                        membershipSCO.deleteFlagSpecified = true;
                        MemberList = dataService.SearchMembership(membershipSCO);
                        // Copies the stored level into the text properties; each setter raises its
                        // own change notice, and several also refresh the save guards.
                        MembershipLevel_levelCode = NewMembershipLevel.levelCode;
                        MembershipLevel_levelName = NewMembershipLevel.levelName;
                        // Convert.ToInt32 rounds a decimal to the nearest whole number, and halves
                        // go to the even one, so fractions are lost on display: resetPoints 1234.5
                        // shows as "1234" and 7.6 as "8". Saving without changes then sends the
                        // rounded value.
                        RemainingPoints = Convert.ToInt32(NewMembershipLevel.resetPoints).ToString();
                        StartPoints = Convert.ToInt32(NewMembershipLevel.startPoints).ToString();
                        Duration = NewMembershipLevel.expireDuration.ToString();
                        RemainingPoints = Convert.ToInt32(NewMembershipLevel.resetPoints).ToString();
                        RemindUpPoints = Convert.ToInt32(NewMembershipLevel.remindUpPoints).ToString();
                        RemindDownBefore = NewMembershipLevel.remindDownBefore.ToString();
                        membershipVO membershipVO = new membershipVO();
                        membershipVO.membershipCode = NewMembershipLevel.membershipCode;
                        membershipVO.membershipName = NewMembershipLevel.membershipName;
                        // Selects the first membership whose code matches the level's; if none
                        // matches, SelectedMember keeps its previous value, and a null selection
                        // is rejected by the MembershipName rule at save time.
                        for (int i = 0; i < MemberList.Length; i++)
                        {
                            if (NewMembershipLevel.membershipCode == MemberList[i].membershipCode)
                            {
                                SelectedMember = MemberList[i];
                                break;
                            }
                        }
                        NotifyOfPropertyChange(() => SelectedMember);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("End load data for EditMembershipLevel", "General", 2);
                        //Logging
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                });
                dispatcher.AddJob(editJob);
            }
        }

        /// <summary>
        /// Search membershiplevel by KeyWordString
        /// </summary>
        public void SearchMemberLevel()
        {
            logWriter.Write("Begin search MembershipLevel", "General", 2);

            try
            {
                // Reuses the open level list tab when there is one, pushing the keyword into its
                // search object and reloading its pages and rows; otherwise a new tab is built
                // with the keyword. Either way that tab is then activated.
                DisplayMembershipLevel_ViewModel view = MainView.GetMDIView<DisplayMembershipLevel_ViewModel>();

                if (view == null)
                {
                    view = new DisplayMembershipLevel_ViewModel(KeyWordString);
                }
                else
                {
                    view._searchMemberLevel.advancedSearchText = KeyWordString;
                    view.KeyWordString = KeyWordString;
                    view.GetPages();
                    view.GetMembershipLevelList();
                }
                MainView.ActivateItem(view);
            }
            catch (Exception ex)
            {
                logWriter.Write("End search MembershipLevel", "General", 2);
                //Logging, and throw exception if process fails
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Validata the input data
        /// </summary>
        public string Error
        {
            get
            {
                // Null means there is no object-level error; every message comes from the indexer,
                // per property.
                return null;
            }
        }

        /// <summary>
        /// Off until a save is attempted, so a new or cleared screen shows no error marks; Save and
        /// SaveNew switch it on, and SaveNew and Clear switch it off.
        /// </summary>
        bool validationEnabled = false;
        /// <summary>
        /// Validata the input data
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Returns null when validation is off or the column has no rule. Each rule also
                // stores its verdict in a flag as a side effect, and the save checks read those
                // flags.
                string result = null;

                if (validationEnabled)
                {
                    switch (columnName)
                    {
                        case "MembershipLevel_levelName":
                            {
                                // A null or all-space name counts as empty.
                                if (String.IsNullOrEmpty((MembershipLevel_levelName ?? String.Empty).TrimEnd()))
                                {
                                    result = LanguageResource.MustInputName;
                                    newMembershipLevel_levelName_flag = false;
                                }
                                else
                                {
                                    newMembershipLevel_levelName_flag = true;
                                }
                            }
                            break;
                        // StartPoints, RemainingPoints and RemindUpPoints accept any decimal of 0
                        // or more, and Duration and RemindDownBefore accept whole numbers of 0 or
                        // more. Example: "-5" and "abc" both give NotNegative and a false flag,
                        // while "12.5" passes.
                        case "StartPoints":
                            #region Validate StartPoints           
                            if (!String.IsNullOrEmpty((StartPoints ?? String.Empty).TrimEnd()))
                            {
                                decimal d;
                                if (Decimal.TryParse(StartPoints, out d))
                                {
                                    // Parse repeats the conversion TryParse just did, with the
                                    // same culture, so it cannot throw here.
                                    if (Decimal.Parse(StartPoints) < 0)
                                    {
                                        result = LanguageResource.NotNegative;
                                        points_flag = false;
                                    }
                                    else
                                    {
                                        points_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    points_flag = false;
                                }
                            }
                            #endregion
                            else
                            {
                                // Only StartPoints and Duration use the generic not-empty message
                                // for blank input; the other numeric rules report NotNegative for
                                // blank text too.
                                result = ValidateUtils.ValidateNotEmpty("StartPoints", StartPoints);
                                points_flag = false;
                            }
                            break;
                        case "Duration":
                            #region Validate Duration          
                            if (!String.IsNullOrEmpty((Duration ?? String.Empty).TrimEnd()))
                            {
                                int d = 0;
                                // int.TryParse rejects decimals, so Duration "2.5" also gets the
                                // NotNegative message and a false flag.
                                if (int.TryParse(Duration, out d))
                                {
                                    if (Int32.Parse(Duration) < 0)
                                    {
                                        result = LanguageResource.NotNegative;
                                        duration_flag = false;
                                    }
                                    else
                                    {
                                        duration_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    duration_flag = false;
                                }
                            }
                            #endregion
                            else
                            {
                                result = ValidateUtils.ValidateNotEmpty("Duration", Duration);
                                duration_flag = false;
                            }
                            break;
                        // This rule drives resetPoints_flag, which pairs with the resetPoints
                        // value parsed from RemainingPoints.
                        case "RemainingPoints":
                            #region Validate ResetPoints          
                            if (!String.IsNullOrEmpty((RemainingPoints ?? String.Empty).TrimEnd()))
                            {
                                decimal d = 0;
                                if (Decimal.TryParse(RemainingPoints, out d))
                                {
                                    if (Decimal.Parse(RemainingPoints) < 0)
                                    {
                                        result = LanguageResource.NotNegative;
                                        resetPoints_flag = false;
                                    }
                                    else
                                    {
                                        resetPoints_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    resetPoints_flag = false;
                                }
                            }
                            #endregion
                            else
                            {
                                result = LanguageResource.NotNegative;
                                resetPoints_flag = false;
                            }
                            break;
                        case "RemindDownBefore":
                            #region Validate RemindDownBefore       
                            if (!String.IsNullOrEmpty((RemindDownBefore ?? String.Empty).TrimEnd()))
                            {
                                int d = 0;
                                if (int.TryParse(RemindDownBefore, out d))
                                {
                                    if (Int32.Parse(RemindDownBefore) < 0)
                                    {
                                        result = LanguageResource.NotNegative;
                                        remindDownBefore_flag = false;
                                    }
                                    else
                                    {
                                        remindDownBefore_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    remindDownBefore_flag = false;
                                }
                            }
                            #endregion
                            else
                            {
                                result = LanguageResource.NotNegative;
                                remindDownBefore_flag = false;
                            }
                            break;
                        case "RemindUpPoints":
                            #region Validate RemindUpPoints          
                            if (!String.IsNullOrEmpty((RemindUpPoints ?? String.Empty).TrimEnd()))
                            {
                                decimal d;
                                if (Decimal.TryParse(RemindUpPoints, out d))
                                {

                                    if (Decimal.Parse(RemindUpPoints) < 0)
                                    {
                                        result = LanguageResource.NotNegative;
                                        remindUpPoints_flag = false;
                                    }
                                    else
                                    {
                                        remindUpPoints_flag = true;
                                    }
                                }
                                else
                                {
                                    result = LanguageResource.NotNegative;
                                    remindUpPoints_flag = false;
                                }
                            }
                            #endregion
                            else
                            {
                                result = LanguageResource.NotNegative;
                                remindUpPoints_flag = false;
                            }
                            break;
                        case "MembershipName":
                            {
                                // A membership with a name must be selected. Its result drives
                                // selectedMember_membershipCode_flag, which Save and SaveNew
                                // require.
                                if (SelectedMember == null || String.IsNullOrEmpty(SelectedMember.membershipName))
                                {
                                    result = LanguageResource.MustInputName;
                                    selectedMember_membershipCode_flag = false;
                                }
                                else
                                {
                                    selectedMember_membershipCode_flag = true;
                                }
                            }
                            break;
                    }

                }
                return result;
            }
        }

        /// <summary>
        /// Clear the screen
        /// </summary>
        public void Clear()
        {
            // Numeric fields go back to "0", which passes every numeric rule, so the next save is
            // blocked only by a blank name or a missing membership; the level code is not reset.
            StartPoints = "0";
            MembershipLevel_levelName = String.Empty;
            NewMembershipLevel.note = String.Empty;
            RemainingPoints = "0";
            RemindUpPoints = "0";
            RemindDownBefore = "0";
            Duration = "0";
            // Clearing the selection leaves a membership code of null for the next save. The
            // membership name rule checks this selection.
            SelectedMember = null;
            // Re-enables the level code box and shows SaveNew again, undoing what the edit load
            // job changed.
            LevelCode_IsEnabled = true;
            NotifyOfPropertyChange(() => LevelCode_IsEnabled);
            SaveNew_Visibility = Visibility.Visible;
            NotifyOfPropertyChange(() => SaveNew_Visibility);

            // Leaves validation off so the cleared screen shows no error marks until the next save
            // attempt.
            validationEnabled = false;
        }

        /// <summary>
        /// Load the membership list for adding a membership level
        /// </summary>
        void LoadMemberList()
        {
            try
            {
                // Runs the same query and preselection as the add job in LoadData, but directly on
                // the calling thread.
                membershipSCO membershipSCO = new membershipSCO();
                membershipSCO.deleteFlagSpecified = true;
                membershipSCO.deleteFlag = false;
                MemberList = dataService.SearchMembership(membershipSCO);
                // A null or empty result throws here and is handled by the catch below, as in the
                // add job.
                SelectedMember = MemberList[0];
            }
            catch (Exception ex)
            {
                logWriter.Write("End load data for AddLoyaltyLevelTitle", "General", 2);
                //Logging
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Load the membership level to edit and select its membership
        /// </summary>
        void LoadEditData()
        {
            try
            {

                // Same steps as the edit job in LoadData, run directly; NewMembershipLevel must
                // already hold the stored level.
                SaveNew_Visibility = Visibility.Collapsed;
                NotifyOfPropertyChange(() => SaveNew_Visibility);
                membershipSCO membershipSCO = new membershipSCO();
                membershipSCO.deleteFlag = false;
                membershipSCO.deleteFlagSpecified = true;
                MemberList = dataService.SearchMembership(membershipSCO);
                MembershipLevel_levelCode = NewMembershipLevel.levelCode;
                MembershipLevel_levelName = NewMembershipLevel.levelName;
                RemainingPoints = Convert.ToInt32(NewMembershipLevel.resetPoints).ToString();
                StartPoints = Convert.ToInt32(NewMembershipLevel.startPoints).ToString();
                Duration = NewMembershipLevel.expireDuration.ToString();
                RemainingPoints = Convert.ToInt32(NewMembershipLevel.resetPoints).ToString();
                RemindUpPoints = Convert.ToInt32(NewMembershipLevel.remindUpPoints).ToString();
                RemindDownBefore = NewMembershipLevel.remindDownBefore.ToString();
                membershipVO membershipVO = new membershipVO();
                membershipVO.membershipCode = NewMembershipLevel.membershipCode;
                membershipVO.membershipName = NewMembershipLevel.membershipName;
                // Selects the first matching membership; with no match, SelectedMember keeps its
                // previous value.
                for (int i = 0; i < MemberList.Length; i++)
                {
                    if (NewMembershipLevel.membershipCode == MemberList[i].membershipCode)
                    {
                        SelectedMember = MemberList[i];
                        break;
                    }
                }
                NotifyOfPropertyChange(() => SelectedMember);
            }
            catch (Exception ex)
            {
                logWriter.Write("End load data for EditMembershipLevel", "General", 2);
                //Logging
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        #endregion
    }
}
