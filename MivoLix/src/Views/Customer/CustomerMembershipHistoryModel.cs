/*
 * Shows one customer's membership history and lets the user add or change a membership through a
 * selection dialog. The constructor fixes a search filter on the customer code, status 1 and not
 * deleted, and queues a job that loads every master-data membership. LoadingData pages the history
 * through the customer service into Result. MembershipHistoryList keeps only the row with the
 * latest effective date, and CanAddMembership depends on that list. SelectionAdd and
 * SelectionChange record new or edited entries in MembershipHistoryArray and refuse a membership
 * code already recorded there, while LoadCurrentMembership rebuilds MembershipHistoryList from all
 * of a customer's history rows.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Customer.Model;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Data;
using membershipLevelVO = BriviRen.WSProxy.WcfCustomerService.membershipLevelVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    public class CustomerMembershipHistoryModel : BaseListModel<MembershipHistory>
    {
        private CustomerConstant constant = new CustomerConstant();
        /// <summary>
        /// Source of localized text from the application's Language resource; the error and warning
        /// dialogs below look up their messages in it by tag name.
        /// </summary>
        XmlDataProvider l_xmlProvider = (XmlDataProvider)(System.Windows.Application.Current.Resources["Language"]);

        /// <summary>
        /// Main window view model whose WindowManager shows the selection dialogs; the "as" cast
        /// leaves it null if the main window's DataContext is not a MainWindowModel.
        /// </summary>
        private MainWindowModel _parent;
        private ISSMCustomerService dataservice;
        private customerVO SelectedCustomer;
        /// <summary>
        /// After LoadingData this holds at most the newest history row, plus any entries
        /// SelectionAdd appends. LoadCurrentMembership fills it with all rows instead.
        /// </summary>
        private BindableCollection<MembershipHistory> membershipHistoryList;
        private CALDAVIOSecurityService _securityService;       
        /// <summary>
        /// Entries the user added or edited in this view, kept apart from the loaded rows; both
        /// dialogs check membership codes here so the same code is not recorded twice.
        /// </summary>
        private List<membershipHistoryVO> membershipHistoryArray;
        private MembershipHistory selectedMembershipHistory;
        private int selectedIndexMembership;

        /// <summary>
        /// Filled by InitData with the memberships returned from master data.
        /// </summary>
        private BindableCollection<membershipVO> membershipList;
        private membershipVO selectedMembership;
        bool _canView;

        public BindableCollection<MembershipHistory> MembershipHistoryList
        {
            get { return membershipHistoryList; }
            set
            {
                membershipHistoryList = value;
                this.NotifyOfPropertyChange("MembershipHistoryList");
            }
        }
        /// <summary>
        /// Resolved from the container on first use and cached for later calls.
        /// </summary>
        protected CALDAVIOSecurityService securityService
        {
            get
            {
                if (_securityService == null)
                {
                    _securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                }
                return _securityService;
            }
        }
        public List<membershipHistoryVO> MembershipHistoryArray
        {
            get { return membershipHistoryArray; }
            set
            {
                membershipHistoryArray = value;
                this.NotifyOfPropertyChange("MembershipHistoryArray");
            }
          }
        public MembershipHistory SelectedMembershipHistory
        {
            get { return selectedMembershipHistory; }
            set
            {
                selectedMembershipHistory = value;
                this.NotifyOfPropertyChange("SelectedMembershipHistory");
            }
        }

        /// <summary>
        /// Search filter shared by counting, paging and the membership-code filter; the constructor
        /// fixes customer, status and delete flag, and LoadingData fills the page number and page
        /// size.
        /// </summary>
        public membershipHistorySCO membershipSearch { get; set; }
        public int SelectedIndexMembership
        {
            get { return selectedIndexMembership; }
            set
            {
                selectedIndexMembership = value;
                this.NotifyOfPropertyChange("SelectedIndexMembership");
            }
        }

       

        public BindableCollection<membershipVO> MembershipList
        {
            get { return membershipList; }
            set
            {
                membershipList = value;
                this.NotifyOfPropertyChange("MembershipList");
            }
        }
        public membershipVO SelectedMembership
        {
            get { return selectedMembership; }
            set
            {
                selectedMembership = value;
                this.NotifyOfPropertyChange("SelectedMembership");
            }
        }
        /// <summary>
        /// True only while no current membership is shown: a null or empty MembershipHistoryList
        /// allows adding, and any entry blocks it.
        /// </summary>
        public bool CanAddMembership
        {
            get
            {
                if (MembershipHistoryList!=null)
                {
                    if (MembershipHistoryList.Count > 0)
                    {
                        return false;
                    }
                }
                return true;
            }

        }
        public bool CanView
        {
            get
            {
                return _canView;
            }
            set
            {
                _canView = value;
                NotifyOfPropertyChange(() => CanView);
            }
        }


        /// <summary>
        /// selectedCustomer must not be null, because its customerCode is read at once. The
        /// Specified flags are set next to status and deleteFlag because a generated service proxy
        /// only sends such fields when their flag is true.
        /// </summary>
        public CustomerMembershipHistoryModel(bool flag, customerVO selectedCustomer)
            : base(flag)
        {
            dataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            _parent = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            SelectedCustomer = selectedCustomer;  
            membershipSearch = new membershipHistorySCO();
            membershipSearch.customerCode = selectedCustomer.customerCode;
            membershipSearch.statusSpecified = true;
            membershipSearch.status = 1;
            membershipSearch.deleteFlag = false;
            membershipSearch.deleteFlagSpecified = true;
            MembershipList = new BindableCollection<membershipVO>();
            MembershipHistoryArray = new List<membershipHistoryVO>();
            // InitData runs as a dispatcher job and only appends to MembershipList, which is
            // created just above so it exists before the job runs.
            m_Dispatcher.AddJob(new JobWithoutParam(this.InitData));
        }

        /// <summary>
        /// Passes a search object with no field set; a null result leaves MembershipList empty.
        /// </summary>
        private void InitData()
        {
            membershipSCO searchCriteria = new membershipSCO();
            membershipVO[] membershipVOResult = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SearchMembership(searchCriteria);
            if (membershipVOResult != null)
            {
                MembershipList.AddRange(membershipVOResult);
            }
        }



        /// <summary>
        /// Rebuilds both lists for the current page: Result gets every row on the page, and
        /// MembershipHistoryList gets only the newest one by effectedDate. When the count is zero
        /// nothing is searched, both lists stay empty and CanAddMembership turns true. Any
        /// exception is logged and the busy indicator cleared, but FinishingSearch is then skipped.
        /// </summary>
        protected override void LoadingData()
        {
            
            IsBusy = Visibility.Visible;
            this.NotifyOfPropertyChange(() => IsBusy);
            try
            {
                Result.Clear();
                if (MembershipHistoryList == null)
                {
                    MembershipHistoryList=new BindableCollection<MembershipHistory>();
                }
                else
                {
                    MembershipHistoryList.Clear();
                }
                // The total comes first because CalculateNumOfPage works from it before the page
                // number and MAX_RECORD page size are put into the filter.
                long count = dataservice.countMembershipHistory(membershipSearch);
                if (count > 0)
                {
                    CalculateNumOfPage(count);
                    membershipSearch.currentPage = CurrentPage;
                    membershipSearch.maxResult = MAX_RECORD;
                    membershipHistoryVO[] membershipHistoryVOArr = dataservice.searchMembershipHistory(membershipSearch);
                    if (membershipHistoryVOArr != null)
                    {
                        for (int i = 0; i < membershipHistoryVOArr.Length; i++)
                        {
                            MembershipHistory modelDisp = new MembershipHistory();
                            modelDisp.History = membershipHistoryVOArr[i];
                            Result.Add(modelDisp);
                        }
                        MembershipHistory membershipHistory = new MembershipHistory();
                        // The newest row of this page becomes the only current entry; LINQ
                        // ordering is stable, so on equal dates the earlier row in the array wins.
                        membershipHistory.History = membershipHistoryVOArr.OrderByDescending(x=>x.effectedDate).First();

                        MembershipHistoryList.Add(membershipHistory);
                    }
                }


                // Result is refilled in place, so notifications are raised here for it and for
                // CanAddMembership, which reads the refreshed MembershipHistoryList.
                NotifyOfPropertyChange(() => Result);
                NotifyOfPropertyChange(() => CanAddMembership);
                NotifyOfPropertyChange(() => MembershipHistoryList);


                IsBusy = Visibility.Collapsed;
                this.NotifyOfPropertyChange(() => IsBusy);
                FinishingSearch();
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerMembershipHistoryModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = Visibility.Collapsed;
                this.NotifyOfPropertyChange(() => IsBusy);
            }
        }


        /// <summary>
        /// Narrows the shared filter to the picked membership code and reloads; the code stays in
        /// the filter for later loads. A null SelectedMembership throws inside the try and is only
        /// logged.
        /// </summary>
        public void OnSelectedMembership()
        {
            try
            {

                membershipSearch.membershipCode = SelectedMembership.membershipCode;
                this.LoadingData();

            }
            catch (Exception ex)
            {
               m_logWriter.Write(ex.Message, "General");

            }
        }




        /// <summary>
        /// Opens the dialog in add mode and accepts its result only when both effective and
        /// expiration dates differ from DateTime.MinValue. The chosen entry is stamped with the
        /// current staff code as creator. It is then refused with the DuplicateMembership message
        /// if its code matches the current list or the tracked array. Otherwise it goes into both,
        /// and CanAddMembership is re-evaluated, which turns it false.
        /// </summary>
        public void SelectionAdd()
        {
            try
            {
                MembershipSelectionModel viewModelDialog = new MembershipSelectionModel();
                viewModelDialog.InitialData(true, false);
                _parent.WindowManager.ShowDialog(viewModelDialog, null);                
                MembershipHistory selectedResult=new MembershipHistory();
                selectedResult = new MembershipHistory();
                if(!viewModelDialog.MembershipHistory.History.effectedDate.Equals(DateTime.MinValue))
                {
                    if(!viewModelDialog.MembershipHistory.ExpirationDate.Equals(DateTime.MinValue))
                    {
                        selectedResult = viewModelDialog.MembershipHistory;
                        selectedResult.History.createdBy = securityService.CurrentUser.StaffCode;
                        bool isNewMembership = true;
                        if (selectedResult != null)
                        {
                            if(MembershipHistoryList.Count>0)
                            {
                                for (int i = 0; i < MembershipHistoryList.Count; i++)
                                {
                                    if (selectedResult.History.membershipCode == MembershipHistoryList[i].History.membershipCode)
                                    {
                                        isNewMembership = false;
                                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DuplicateMembership"));
                                        break;
                                    }
                                }
                            }
                            // Both collections are checked because LoadingData clears
                            // MembershipHistoryList but never the tracked array, so a code can
                            // remain only in the array.
                            if(MembershipHistoryArray.Count>0)
                            {
                                for (int i = 0; i < MembershipHistoryArray.Count; i++)
                                {
                                    if (selectedResult.History.membershipCode == MembershipHistoryArray[i].membershipCode)
                                    {
                                        isNewMembership = false;
                                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("DuplicateMembership"));
                                        break;
                                    }
                                }
                            }
                            if (isNewMembership)
                            {
                                MembershipHistoryList.Add(selectedResult);
                                MembershipHistoryArray.Add(selectedResult.History);
                                NotifyOfPropertyChange(() => CanAddMembership);
                            }                            
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when open membership selection, exception{0}", ex.ToString()), "General", 3);

                // HandleException applies the configured UI Policy; a true return means the policy
                // asks for the original exception to be rethrown.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        

        /// <summary>
        /// The dialog receives the selected object itself, so its edits land directly on
        /// SelectedMembershipHistory. The level id and effective date are copied beforehand to
        /// detect a change afterward. createdBy is overwritten with the current staff code even
        /// when nothing changed.
        /// </summary>
        public void SelectionChange()
        {
            try
            {
                if (SelectedMembershipHistory != null)
                {
                    MembershipSelectionModel viewModelDialog = new MembershipSelectionModel();
                    MembershipHistory selectedMembershipOld = new MembershipHistory();
                    selectedMembershipOld.History = new membershipHistoryVO();
                    selectedMembershipOld.History.membershipLevelVO = new membershipLevelVO();
                    selectedMembershipOld.History.membershipLevelVO.membershipLevelId = selectedMembershipHistory.History.membershipLevelVO.membershipLevelId;
                    selectedMembershipOld.History.effectedDate = selectedMembershipHistory.History.effectedDate;
                    selectedMembershipOld.ExpirationDate = selectedMembershipHistory.ExpirationDate;

                    viewModelDialog.SelectedMembershipHistory = SelectedMembershipHistory;
                    viewModelDialog.InitialData(false, false);
                    _parent.WindowManager.ShowDialog(viewModelDialog, null);

                    SelectedMembershipHistory.History.createdBy = securityService.CurrentUser.StaffCode;

                    // Only the calendar day is compared, so a move from 10:00 to 15:00 on the same
                    // date does not count, while a different level id does. The edited entry is
                    // added only when its membership code is not already in the array.
                    if (selectedMembershipOld.History.effectedDate.Date != SelectedMembershipHistory.History.effectedDate.Date || selectedMembershipOld.History.membershipLevelVO.membershipLevelId != SelectedMembershipHistory.History.membershipLevelVO.membershipLevelId)
                    {
                        if (MembershipHistoryArray!=null)
                        {
                            if (MembershipHistoryArray.Count == 0)
                            {
                                MembershipHistoryArray.Add(SelectedMembershipHistory.History);
                            }
                            else
                            {
                                if (!MembershipHistoryArray.Any(x => x.membershipCode == SelectedMembershipHistory.History.membershipCode))
                                {
                                    MembershipHistoryArray.Add(SelectedMembershipHistory.History);
                                }
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when open membership selection, exception{0}", ex.ToString()), "General", 3);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reloads MembershipHistoryList from the customer's history rows, with no status or
        /// delete-flag filter and no paging. A null result keeps the rows already on
        /// SelectedCustomer, which are shown instead. An EndpointNotFoundException shows the
        /// ServerDisconnect warning; other errors are logged and passed to the UI Policy.
        /// </summary>
        public void LoadCurrentMembership(string customerCode)
        {
            try
            {
                membershipHistorySCO searchCriteria = new membershipHistorySCO();
                MembershipHistoryList.Clear();
                searchCriteria.customerCode = customerCode;
                membershipHistoryVO[] membership = dataservice.searchMembershipHistory(searchCriteria);
                if (membership != null)
                    SelectedCustomer.membershipHistoryList = membership;
                if (SelectedCustomer.membershipHistoryList != null)
                {
                    for (int i = 0; i < SelectedCustomer.membershipHistoryList.Length; i++)
                    {
                        MembershipHistory tempMembership = new MembershipHistory();
                        tempMembership.History = SelectedCustomer.membershipHistoryList[i];
                        // Rows without an effective date are skipped entirely.
                        if (!SelectedCustomer.membershipHistoryList[i].effectedDate.Equals(DateTime.MinValue))
                        {
                            // Formatting to dd/MM/yyyy and parsing back drops the time of day, so
                            // a 16:45 timestamp becomes midnight of the same day.
                            string tmpString = SelectedCustomer.membershipHistoryList[i].effectedDate.ToString("dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                            tempMembership.History.effectedDate = DateTime.ParseExact(tmpString, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

                            // Expiry is the effective date plus expireDuration days, also cut to
                            // midnight; a duration of 30 puts it 30 days after the effective day.
                            // With 0, ExpirationDate keeps its default.
                            if (SelectedCustomer.membershipHistoryList[i].membershipLevelVO.expireDuration != 0)
                            {
                                DateTime tmpExpireDate = SelectedCustomer.membershipHistoryList[i].effectedDate.AddDays(SelectedCustomer.membershipHistoryList[i].membershipLevelVO.expireDuration);
                                string tmpString1 = tmpExpireDate.ToString("dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                                tempMembership.ExpirationDate = DateTime.ParseExact(tmpString1, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                            }
                            MembershipHistoryList.Add(tempMembership);
                        }
                        // Runs on every pass but always picks index 0, so after the loop the first
                        // kept row is selected.
                        if (MembershipHistoryList.Count > 0)
                        {
                            SelectedMembershipHistory = MembershipHistoryList[0];
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                if(ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    m_logWriter.Write(string.Format("Exception when initial data for customer, exception{0}", ex.ToString()), "General", 3);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        
    }

}
