/*
 * Lets the user pick a membership, one of its levels and a calculation date, then writes the
 * choice into an existing history entry or into a fresh MembershipHistory. InitialData must run
 * first: it creates the collections, seeds the display fields from a preset
 * SelectedMembershipHistory if there is one, and loads memberships from the master data service.
 * OnSelectedMembership reloads the level list for the current membership code. Save checks the
 * picks, fills the history and closes. The save flag links Save to CanClose, which discards the
 * result when the dialog closes without a successful save.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Windows.Data;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Customer.Model;
using membershipLevelVO = BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Typed on the master data service, so dataService supplies SearchMembership and
    /// SearchMembershipLevel, while saved levels use the customer service proxy's
    /// membershipLevelVO.
    /// </summary>
    internal class MembershipSelectionModel : BriviRen.ServicesInterface.MDITab.ViewModelBase<ISSMMasterDataService>
    {
        private BindableCollection<membershipVO> membershipList;
        public BindableCollection<membershipVO> MembershipList
        {
            get { return membershipList; }
            set { membershipList = value; NotifyOfPropertyChange(() => MembershipList); }
        }

        private membershipVO selectedMembership;
        public membershipVO SelectedMembership
        {
            get { return selectedMembership; }
            set { selectedMembership = value; NotifyOfPropertyChange(() => SelectedMembership); }
        }

        private BindableCollection<membershipLevelVO> membershipLevelList;
        public BindableCollection<membershipLevelVO> MembershipLevelList
        {
            get { return membershipLevelList; }
            set { membershipLevelList = value; NotifyOfPropertyChange(() => MembershipLevelList); }
        }

        private membershipLevelVO selectedMembershipLevel;
        public membershipLevelVO SelectedMembershipLevel
        {
            get { return selectedMembershipLevel; }
            set { selectedMembershipLevel = value; NotifyOfPropertyChange(() => SelectedMembershipLevel); }
        }

        private DateTime? calculationDate;
        public DateTime? CalculationDate
        {
            get { return calculationDate; }
            set { calculationDate = value; NotifyOfPropertyChange(() => CalculationDate); }
        }

        private DateTime? startDate;
        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; NotifyOfPropertyChange(() => StartDate); }
        }

        /// <summary>
        /// Result for a new entry: InitialData replaces it with an empty history holding a new
        /// membershipHistoryVO, Save fills it, and CanClose swaps it for a new object when nothing
        /// was saved.
        /// </summary>
        private MembershipHistory membershipHistory;
        public MembershipHistory MembershipHistory
        {
            get { return membershipHistory; }
            set { membershipHistory = value; NotifyOfPropertyChange(() => MembershipHistory); }
        }

        /// <summary>
        /// When the caller sets this before InitialData, the dialog edits this entry in place
        /// instead of filling MembershipHistory, and its stored level seeds the display names and
        /// calculation date.
        /// </summary>
        private MembershipHistory selectedMembershipHistory;
        public MembershipHistory SelectedMembershipHistory
        {
            get { return selectedMembershipHistory; }
            set { selectedMembershipHistory = value; NotifyOfPropertyChange(() => SelectedMembershipHistory); }
        }

        private String membershipName;
        public String MembershipName
        {
            get { return membershipName; }
            set { membershipName = value; NotifyOfPropertyChange(() => MembershipName); }
        }

        private String levelName;
        public String LevelName
        {
            get { return levelName; }
            set { levelName = value; NotifyOfPropertyChange(() => LevelName); }
        }

        private bool canAdd;
        public bool CanAdd
        {
            get { return canAdd; }
            set { canAdd = value; NotifyOfPropertyChange(() => CanAdd); }
        }

		private String ADVANCED_SEARCH_TEXT = "";
		/// <summary>
		/// Page number sent with every level search; nothing changes it, so only the first page of
		/// at most Constants.MAX_RECORD results is requested.
		/// </summary>
		private Int32 CURR_PAGE = 1;
        public MembershipSelectionModel()
        {
        }
        /// <summary>
        /// Membership code of the preset history entry; OnSelectedMembership falls back to it while
        /// SelectedMembership is null.
        /// </summary>
        private String m_mebershipCode;
        /// <summary>
        /// Language resource read when the model is built; every user message below is looked up
        /// from it by tag name.
        /// </summary>
        private XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
        /// <summary>
        /// Only a plain add (add true, addview false) stamps CalculationDate with the current time,
        /// so opening to view keeps the date from the caller or the preset history.
        /// </summary>
        public void InitialData(bool add, bool addview = false)
        {
            try
            {
                CanAdd = add;
                if (add && !addview)
                {
                    CalculationDate = DateTime.Now;
                }
                // The level list must exist before OnSelectedMembership runs below, because that
                // method clears it first.
                MembershipLevelList = new BindableCollection<membershipLevelVO>();
                MembershipHistory = new MembershipHistory();
                MembershipHistory.History = new membershipHistoryVO();
                MembershipList = new BindableCollection<membershipVO>();
				membershipSCO l_sco = new membershipSCO();
                l_sco.advancedSearchText = ADVANCED_SEARCH_TEXT;

				// Editing case: copy the stored level's names and effective date into the display
				// fields, then load levels; if SelectedMembership is still null here, the lookup
				// uses m_mebershipCode.
				if (SelectedMembershipHistory != null)
				{
					MembershipName = SelectedMembershipHistory.History.membershipLevelVO.membershipName;
					m_mebershipCode = SelectedMembershipHistory.History.membershipLevelVO.membershipCode;
					LevelName = SelectedMembershipHistory.History.membershipLevelVO.levelName;
					CalculationDate = SelectedMembershipHistory.History.effectedDate;
					OnSelectedMembership();
				}

                // A null result leaves MembershipList empty rather than failing.
                membershipVO[] l_result = dataService.SearchMembership(l_sco);
                if (l_result != null)
                {
                    MembershipList.AddRange(l_result);
                }
            }
            catch (Exception ex)
            {
                // A missing endpoint only shows the localized server-disconnect warning; other
                // errors are logged and rethrown only when the UI Policy says so.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    String l_message = String.Format("Exception when initial data for membership selection, exception{0}", ex.ToString());
                    logWriter.Write(l_message, "General", 1);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the list before searching, so an empty or failed search leaves no levels of the
        /// previous membership on show.
        /// </summary>
        public void OnSelectedMembership()
        {
            try
            {
                membershipLevelSCO l_sco = new membershipLevelSCO();
                MembershipLevelList.Clear();
                if (SelectedMembership != null)
                {
                    l_sco.membershipCode = (SelectedMembership.membershipCode);
                }
                else
                {
                    l_sco.membershipCode = (m_mebershipCode);
                }
                l_sco.currentPage = CURR_PAGE;
                l_sco.maxResult = Constants.MAX_RECORD;
                l_sco.deleteFlag = false;
                // With the Specified flag set, the false deleteFlag is serialized into the
                // criteria; without it the serializer leaves the field out.
                l_sco.deleteFlagSpecified = true;
                membershipLevelVO[] l_result = dataService.SearchMembershipLevel(l_sco);
                if (l_result != null)
                {
                    MembershipLevelList.AddRange(l_result);
                }
            }
            catch (Exception ex)
            {
                // Same handling as in InitialData.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    String l_message = String.Format("Exception when load membership level, exception{0}", ex.ToString());
                    logWriter.Write(l_message, "General", 1);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        private bool save=false;

        /// <summary>
        /// Calculation date, membership and level are all required; if any is missing, an error is
        /// shown and the dialog stays open with save still false.
        /// </summary>
        public void Save()
        {
            try
            {
				// This is the customer service proxy's level type, not the master data one aliased
				// at the top, so fields are copied one by one from SelectedMembershipLevel.
				BriviRen.WSProxy.WcfCustomerService.membershipLevelVO l_membershipLevel = new BriviRen.WSProxy.WcfCustomerService.membershipLevelVO();
                if (!CalculationDate.HasValue || SelectedMembership == null || SelectedMembershipLevel == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("NotEnoughInfor"));
                }
                else
                {
                    if (SelectedMembershipHistory != null)
                    {
                        l_membershipLevel.levelName = SelectedMembershipLevel.levelName;
                        l_membershipLevel.startPoints = SelectedMembershipLevel.startPoints;
						l_membershipLevel.membershipLevelId = SelectedMembershipLevel.membershipLevelId;
						l_membershipLevel.membershipLevelIdSpecified = true;
						l_membershipLevel.membershipName = SelectedMembership.membershipName;
                        // Moving to a level with a higher start point resets the accumulated
                        // points: with old start 100 and new 500, totalPoints becomes 0, while a
                        // new start of 50 or 100 keeps it. The check must run before the old level
                        // is replaced below.
                        if (l_membershipLevel.startPoints > SelectedMembershipHistory.History.membershipLevelVO.startPoints)
                        {
                            SelectedMembershipHistory.History.totalPoints = 0;
                        }
                        SelectedMembershipHistory.History.membershipLevelVO = l_membershipLevel;
                        SelectedMembershipHistory.History.membershipCode = SelectedMembership.membershipCode;

                        // If the date equals the stored effective date, its time part is replaced
                        // by the current time of day: a stored 00:00:00 saved at 14:05:30 becomes
                        // the same day at 14:05:30. A changed date is kept as picked.
                        var l_time = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                        if (CalculationDate.Value == SelectedMembershipHistory.History.effectedDate)
                        {
                            CalculationDate = CalculationDate.Value.Date + l_time;
                        }
                        SelectedMembershipHistory.History.effectedDate = CalculationDate.Value;
						SelectedMembershipHistory.History.effectedDateSpecified = true;
                        // A positive expireDuration puts expiration that many days after the
                        // calculation date, e.g. 30 days later for 30. Zero or less stores
                        // DateTime.MinValue.
                        if (SelectedMembershipLevel.expireDuration > 0)
                        {
                            SelectedMembershipHistory.ExpirationDate = CalculationDate.Value.AddDays(SelectedMembershipLevel.expireDuration);
                        }
                        else
                        {
                            SelectedMembershipHistory.ExpirationDate = DateTime.MinValue;
                        }
                    }
                    else
                    {
						// New entry: fills MembershipHistory without startPoints, and the
						// expiration is always the calculation date plus expireDuration days, so a
						// duration of 0 gives the calculation date itself.
						l_membershipLevel.levelName = SelectedMembershipLevel.levelName;
						l_membershipLevel.membershipLevelId = SelectedMembershipLevel.membershipLevelId;
						l_membershipLevel.membershipLevelIdSpecified = true;
						l_membershipLevel.membershipName = SelectedMembership.membershipName;
                        MembershipHistory.History.membershipLevelVO = l_membershipLevel;
                        MembershipHistory.History.membershipCode = SelectedMembership.membershipCode;
                        MembershipHistory.History.effectedDate = CalculationDate.Value;
						MembershipHistory.History.effectedDateSpecified = true;
                        MembershipHistory.ExpirationDate = CalculationDate.Value.AddDays(SelectedMembershipLevel.expireDuration);
                    }
                    // Set only after validation passes, so a failed attempt still lets CanClose
                    // reset the results.
                    save = true;
                    TryClose();
                }
            }
            catch (Exception ex)
            {
                // Every failure here, including a missing endpoint, goes through logging and the
                // UI Policy.
                String l_message = String.Format("Exception when open save membership selection, exception{0}", ex.ToString());
                logWriter.Write(l_message, "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            TryClose();
        }

        /// <summary>
        /// Closing without a successful Save replaces MembershipHistory with a new object and sets
        /// CalculationDate to DateTime's default value rather than null.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (!save)
            {
                MembershipHistory = new MembershipHistory();
                CalculationDate = new DateTime();
            }
            base.CanClose(callback);
        }
    }
}
