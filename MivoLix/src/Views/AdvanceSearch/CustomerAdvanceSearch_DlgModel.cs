/*
 * Drives a customer advanced-search dialog: the view binds its filter fields to this model, and
 * collectCustomerSCO turns them into a customerSCO criteria object. That object is sent either to
 * the remote customer service or to the local customer service, depending on IsServer. LoadingData
 * counts matches once for paging, then loads the current page into Result. Double-click or Enter
 * picks a customer, and double-click also publishes its details through the event aggregator.
 * ExportToFile writes the filtered customers into an Excel template on a background thread, paging
 * through the local service 1000 rows at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Framework.Utils;
using BriviRen.Security;
using BriviRen.ServicesInterface;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix;
using MivoLix.Models;
using MivoLix.Models.EventObject;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS;
using MivoLix.Models.EventObject;
using MivoLix.Views.Customer;
using System.Windows.Input;
using System.Windows.Input;
using MivoLix;
using MivoLix.Views.Sale.PoS;
using MivoLix;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.CustomerServices;
using System.Windows.Controls;

using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.LocalService.Impl;
using Microsoft.Win32;
using BriviRen.UserCtrls.DialogHelper;
using membershipLevelVO = BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.AdvanceSearch
{
    /// <summary>
    /// Search dialog view model whose Result holds customerVO rows. The IsServer flag picks the
    /// remote services or the local ones for every search, count and master-data lookup.
    /// </summary>
    public class CustomerAdvanceSearch_DlgModel : BaseListModel<customerVO>
    {
        /// <summary>
        /// Raised from m_grid_MouseDoubleClick with the selected row, before the customer details
        /// are published and the dialog closes.
        /// </summary>
        public event CustomerSelectedHandler CustomerSelected;
        #region Fields

        /// <summary>
        /// Local data source used when IsServer is false. Export also always reads from it.
        /// </summary>
        ICustomerLocalService _customerLocalService;
        IMasterLocalService masterLocalService;
        ISSMMasterDataService masterService;
        ISSMCustomerService customerService;
        private bool _isAuthorize;
        private bool _isServer;
        /// <summary>
        /// This field has the same name as its type, so inside the class the name refers to this
        /// instance.
        /// </summary>
        CustomerConstant CustomerConstant = new CustomerConstant();
        private bool _isEnable = true;
        private long _totalCustomer = 0;
        private bool _allowExport = false;
        /// <summary>
        /// Day, month and year start as placeholder hints. GetSeperateDay parses a placeholder to
        /// 0, so an untouched box adds no birthday filter.
        /// </summary>
        private string day = "dd";
        private string month = "mm";
        private string year = "yyyy";

        private BindableCollection<String> customerTypeList;
        private BindableCollection<membershipVO> membershipList;
        private membershipVO selectedMembership;
        private BindableCollection<membershipLevelVO> membershipLevelList;
        private String selectedCustomerType;
        private membershipLevelVO selectedMembershipLevel;
        private DateTime? calculationDateFrom;
        private DateTime? calculationDateTo;
        private DateTime? _joinDateFrom;
        private DateTime? _joinDateTo;

        /// <summary>
        /// True only until the first LoadingData run, so the total count and page count are worked
        /// out once. Later page loads reuse them, and SearchCustomer recounts explicitly.
        /// </summary>
        bool isPaging = true;

        #endregion

        #region Properties

        public bool isSaleScreen { get; set; }

        public long TotalCustomer
        {
            get
            {
                return _totalCustomer;
            }
            set
            {
                _totalCustomer = value;
                NotifyOfPropertyChange(() => TotalCustomer);
            }
        }
        public string Day
        {
            get
            {
                return day;
            }
            set
            {
                day = value;

                NotifyOfPropertyChange(() => Day);
            }
        }
        public string Month
        {
            get
            {
                return month;
            }
            set
            {
                month = value;

                NotifyOfPropertyChange(() => Month);
            }
        }
        public string Year
        {
            get
            {
                return year;
            }
            set
            {
                year = value;

                NotifyOfPropertyChange(() => Year);
            }
        }
        public String Code { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String FullName { get; set; }
        public String Phone { get; set; }
        public String Address { get; set; }
        public String Note { get; set; }
        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                _isEnable = value;
                NotifyOfPropertyChange(() => IsEnable);
            }
        }
        public bool AllowExport
        {
            get
            {
                return _allowExport;
            }
            set
            {
                _allowExport = value;
                NotifyOfPropertyChange(() => this.AllowExport);
            }
        }
        /// <summary>
        /// The setter raises no change notification; it only picks which service the other methods
        /// call. Set it before LoadMasterData, which otherwise falls back to the local branch.
        /// </summary>
        public bool IsServer
        {
            get
            {
                return _isServer;
            }
            set
            {
                _isServer = value;
            }
        }
        public bool CanAccess
        {
            get
            {
                return _isAuthorize;
            }
            set
            {
                _isAuthorize = value;
                NotifyOfPropertyChange(() => this.CanAccess);
            }
        }

        public BindableCollection<String> CustomerTypeList
        {
            get
            {
                return customerTypeList;
            }
            set
            {
                customerTypeList = value;
                NotifyOfPropertyChange(() => CustomerTypeList);
            }
        }
        public BindableCollection<membershipVO> MembershipList
        {
            get
            {
                return membershipList;
            }
            set
            {
                membershipList = value;

                NotifyOfPropertyChange("MembershipList");
            }
        }
        public membershipVO SelectedMembership
        {
            get
            {
                return selectedMembership;
            }
            set
            {
                selectedMembership = value;

                NotifyOfPropertyChange("SelectedMembership");
            }
        }
        public BindableCollection<membershipLevelVO> MembershipLevelList
        {
            get
            {
                return membershipLevelList;
            }
            set
            {
                membershipLevelList = value;

                NotifyOfPropertyChange("MembershipLevelList");
            }
        }
        /// <summary>
        /// Holds one of the CustomerTypeList strings; collectCustomerSCO compares it by position in
        /// that list.
        /// </summary>
        public String SelectedCustomerType
        {
            get
            {
                return selectedCustomerType;

            }
            set
            {
                selectedCustomerType = value;
            }
        }
        public membershipLevelVO SelectedMembershipLevel
        {
            get
            {
                return selectedMembershipLevel;
            }
            set
            {
                selectedMembershipLevel = value;

                NotifyOfPropertyChange("SelectedMembershipLevel");
            }
        }
        public DateTime? CalculationDateFrom
        {
            get
            {
                return calculationDateFrom;
            }
            set
            {
                calculationDateFrom = value;


                NotifyOfPropertyChange("CalculationDateFrom");
            }
        }
        public DateTime? CalculationDateTo
        {
            get
            {
                return calculationDateTo;
            }
            set
            {
                calculationDateTo = value;

                NotifyOfPropertyChange("CalculationDateTo");
            }
        }

        public DateTime? JoinDateFrom
        {
            get
            {
                return _joinDateFrom;
            }
            set
            {
                _joinDateFrom = value;
                NotifyOfPropertyChange("JoinDateFrom");
            }
        }
        public DateTime? JoinDateTo
        {
            get
            {
                return _joinDateTo;
            }
            set
            {
                _joinDateTo = value;
                NotifyOfPropertyChange("JoinDateTo");
            }
        }

        private Thread _exportThread;
        private string percentExport;

        /// <summary>
        /// When true, OnSearchFinished suppresses the no-data message on an empty result.
        /// </summary>
        public bool IsOverrideOnFinishSearch;

        /// <summary>
        /// Progress text updated from the export thread, for example "33%". DoGetDataToExport sets
        /// it back to null when the export finishes.
        /// </summary>
        public string PercentExport
        {
            get { return percentExport; }
            set
            {
                percentExport = value;
                base.NotifyOfPropertyChange("PercentExport");
            }
        }

        BindableCollection<categoryVO> _CustomerGroups;
        public BindableCollection<categoryVO> CustomerGroups
        {
            get
            {
                return _CustomerGroups;
            }
            set
            {
                _CustomerGroups = value;
                NotifyOfPropertyChange(() => CustomerGroups);
            }
        }

        /// <summary>
        /// Chosen customer group. When set, collectCustomerSCO filters on its categoryCode using an
        /// "in" list with one element.
        /// </summary>
        categoryVO _CustomerGroupSelected;
        public categoryVO CustomerGroupSelected
        {
            get
            {
                return _CustomerGroupSelected;
            }
            set
            {
                _CustomerGroupSelected = value;
            }
        }

        /// <summary>
        /// Division "BRIDATO" appends the level-date extension text to the label. ExpiredDate below
        /// follows the same rule.
        /// </summary>
        public String EffectiveDate
        {
            get
            {
                String effectiveDate = ResourceDelegate.Get("EffectiveDate");
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    effectiveDate = effectiveDate + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return effectiveDate;
            }
        }
        public String ExpiredDate
        {
            get
            {
                String expiredDate = ResourceDelegate.Get("ExpiredDate");
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    expiredDate = expiredDate + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return expiredDate;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Resolves the permission flag and the services from the container. It sets the text
        /// filters to empty strings so that the IsNullOrWhiteSpace checks in collectCustomerSCO
        /// skip them. It also builds the customer type list.
        /// </summary>
        public CustomerAdvanceSearch_DlgModel(bool p_bolAutoLoadingData)
            : base(p_bolAutoLoadingData)
        {
            CALDAVIOSecurityService caldavioSecurity = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            // CanAccess reflects whether the current user is authorised for the PoS customer
            // operation; the view can bind to it.
            this.CanAccess = caldavioSecurity.Authorize(MivoLix.ListOperationName_New.E_POS_Customer);
            Code = "";
            Phone = "";
            Address = "";
            Note = "";
            FirstName = "";
            LastName = "";
            _customerLocalService = new CustomerLocalService();
            customerService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOCustomerService>();
            masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            masterService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            // The order matters: collectCustomerSCO maps index 1 to contacted = true and index 2
            // to contacted = false. Index 0 ("All") leaves the contacted flag unspecified.
            BindableCollection<String> typeList = new BindableCollection<String>();
            typeList.Add("All");
            typeList.Add("Contacted");
            typeList.Add("No Contacted");
            CustomerTypeList = typeList;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Rebuilds the membership and customer-group lists from scratch, so calling it again does
        /// not duplicate entries. The server branch guards against a null membership array; the
        /// local branch adds the returned list directly.
        /// </summary>
        public void LoadMasterData()
        {
            MembershipList = new BindableCollection<membershipVO>();
            CustomerGroups = new BindableCollection<categoryVO>();
            if (_isServer == true)
            {
                membershipSCO proSCO = new membershipSCO();
                membershipVO[] membership = masterService.SearchMembership(proSCO);
                if (membership != null)
                {
                    MembershipList.AddRange(membership);
                }

                CustomerGroups.AddRange(masterService.GetCategoryByClass("CUSTOMER_GROUP"));
            }
            else
            {

                List<membershipVO> membership = masterLocalService.SearchMembership();
                MembershipList.AddRange(membership);

                CustomerGroups.AddRange(masterLocalService.GetCategoryByClass("CUSTOMER_GROUP"));
            }
        }
        /// <summary>
        /// Returns the number of customers matching the current filters, without changing
        /// TotalCustomer or the page count (unlike GetPages).
        /// </summary>
        public Int64 CheckCustomer()
        {
            customerSCO proSCO = collectCustomerSCO();
            long count = 0;
            if (IsServer)
            {
                count = customerService.countCustomers(proSCO);

            }
            else
            {
                count = _customerLocalService.CountCustomer(proSCO);
            }
            return count;
        }

        /// <summary>
        /// Counts the matches for the current filters, stores the count in TotalCustomer, and hands
        /// it to the base class to work out the page count. SearchCustomer calls it before
        /// LoadingData so the pages match the new filters.
        /// </summary>
        public void GetPages()
        {
            Int64 count = 0;
            customerSCO ProSCO = collectCustomerSCO();

            if (IsServer)
            {
                count = customerService.countCustomers(ProSCO);
            }
            else
            {
                count = _customerLocalService.CountCustomer(ProSCO);
            }
            TotalCustomer = count;
            CalculateNumOfPage(count);
        }

        #endregion

        #region Event
        /// <summary>
        /// Builds the criteria object shared by counting, searching and export. Only non-blank or
        /// selected fields add a condition, and deleted customers are always excluded. The page
        /// number falls back to 1 when CurrentPage is 0 or less.
        /// </summary>
        private customerSCO collectCustomerSCO()
        {
            customerSCO customerProSCO = new customerSCO();
            //get key search
            customerProSCO.deleteFlag = false;
            customerProSCO.deleteFlagSpecified = true;
            // Page size for screen searches. DoGetDataToExport overrides it with 1000 to match its
            // own paging arithmetic.
            customerProSCO.maxResult = Constants.MAX_RECORD;
            if (_CustomerGroupSelected != null)
            {
                customerProSCO.customerGroup = new searchTextVO
                {
                    @in = new string[] { _CustomerGroupSelected.categoryCode.ToString() }
                };
            }
            // The store filter uses the terminal's configured store ID, but it is only attached
            // while AllowExport is true; otherwise customers of all stores match.
            searchTextVO storeCode = new searchTextVO();
            storeCode.eq = Config.GetInstance.Store.ID;
            if (AllowExport)
            {
                customerProSCO.storeCode = storeCode;
            }
            if (CurrentPage > 0)
            {
                customerProSCO.currentPage = CurrentPage;
            }
            else
            {
                customerProSCO.currentPage = 1;
            }
            // Customer code is an exact match, while full name, phone, note and address below use
            // "like" matching.
            if (!string.IsNullOrWhiteSpace(Code))
            {
                searchTextVO customerCode = new searchTextVO();
                customerCode.eq = Code;
                customerProSCO.customerCode = customerCode;
            }
            if (!String.IsNullOrWhiteSpace(FullName))
            {
                searchTextVO fullName = new searchTextVO();
                fullName.like = FullName;
                customerProSCO.fullName = fullName;
            }
            if (!String.IsNullOrWhiteSpace(Phone))
            {
                searchTextVO phone = new searchTextVO();
                phone.like = Phone;
                customerProSCO.phone = phone;
            }
            if (!String.IsNullOrWhiteSpace(Note))
            {
                searchTextVO note = new searchTextVO();
                note.like = Note;
                customerProSCO.note = note;
            }
            if (!String.IsNullOrWhiteSpace(Address))
            {
                searchTextVO address = new searchTextVO();
                address.like = Address;
                customerProSCO.address = address;
            }
            // Example: "Contacted" equals customerTypeList[1] and sets allowContactedFlag = true
            // with the Specified flag on. "All" matches neither branch, so no contact filter is
            // sent.
            if (SelectedCustomerType != null && !(string.Empty.Equals(SelectedCustomerType.Trim())))
            {
                if (SelectedCustomerType == customerTypeList[1].ToString())
                {
                    customerProSCO.allowContactedFlagSpecified = true;
                    customerProSCO.allowContactedFlag = true;
                }
                else if (SelectedCustomerType == customerTypeList[2].ToString())
                {
                    customerProSCO.allowContactedFlagSpecified = true;
                    customerProSCO.allowContactedFlag = false;
                }
            }

            // Each birthday part is used only if it parses to a positive integer. Example: Day =
            // "15", Month = "mm", Year = "yyyy" gives day = 15 with only daySpecified set. The dob
            // object is always attached, even when no part is specified.
            searchSeparatedDateVO dobVO = new searchSeparatedDateVO();
            if (!String.IsNullOrWhiteSpace(Day))
            {
                int tmp = GetSeperateDay(Day);
                if (tmp > 0)
                {
                    dobVO.day = tmp;
                    dobVO.daySpecified = true;
                }
            }
            if (!String.IsNullOrWhiteSpace(Month))
            {
                int tmp = GetSeperateDay(Month);
                if (tmp > 0)
                {
                    dobVO.month = tmp;
                    dobVO.monthSpecified = true;
                }

            }
            if (!String.IsNullOrWhiteSpace(Year))
            {
                int tmp = GetSeperateDay(Year);
                if (tmp > 0)
                {
                    dobVO.year = tmp;
                    dobVO.yearSpecified = true;
                }
            }
            customerProSCO.dob = dobVO;

            if (SelectedMembership != null)
            {
                searchTextVO membershipSearch = new searchTextVO();
                membershipSearch.eq = SelectedMembership.membershipCode;
                customerProSCO.membershipCode = membershipSearch;
            }

            if (SelectedMembershipLevel != null)
            {
                searchTextVO membershipLevel = new searchTextVO();
                membershipLevel.eq = SelectedMembershipLevel.levelCode;
                customerProSCO.membershipLevelCode = membershipLevel;
            }

            // A date range is created lazily, so either bound may be given alone. When both From
            // and To are null, createDate stays null and no join-date filter is sent. The lower
            // bound goes through DateUtils.GetMinDate and the upper through DateUtils.GetMaxDate.
            searchDateVO joinDate = null;
            if (this.JoinDateFrom != null)
            {
                if (joinDate == null)
                    joinDate = new searchDateVO();
                joinDate.ge = DateUtils.GetMinDate(JoinDateFrom.Value);
                joinDate.geSpecified = true;
            }
            if (this.JoinDateTo != null)
            {
                if (joinDate == null)
                    joinDate = new searchDateVO();
                joinDate.le = DateUtils.GetMaxDate(JoinDateTo.Value);
                joinDate.leSpecified = true;
            }
            customerProSCO.createDate = joinDate;

            // Same lazy range building as the join date, applied to the calculation date.
            searchDateVO calculationDate = null;
            if (this.CalculationDateFrom != null)
            {
                if (calculationDate == null)
                    calculationDate = new searchDateVO();
                calculationDate.ge = DateUtils.GetMinDate(CalculationDateFrom.Value);
                calculationDate.geSpecified = true;
            }
            if (this.CalculationDateTo != null)
            {
                if (calculationDate == null)
                    calculationDate = new searchDateVO();
                calculationDate.le = DateUtils.GetMaxDate(CalculationDateTo.Value);
                calculationDate.leSpecified = true;
            }
            customerProSCO.calculationDate = calculationDate;
            return customerProSCO;
        }
        #endregion

        #region Functions
        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.TryClose(false);
        }

        /// <summary>
        /// Acts only when a row is selected and the helper confirms the double-click landed on a
        /// row. It notifies CustomerSelected subscribers and then publishes a CustomerInfoEO on the
        /// event aggregator. It then closes the dialog with a true result.
        /// </summary>
        public void m_grid_MouseDoubleClick(ActionExecutionContext p_ActionExecutionContext)
        {
            if ((SelectedRow != null) && PoSHelper.IsUserDoubleClickOnRow(p_ActionExecutionContext) != null)
            {
                #region Raise event
                CustomerSelectedHandler eh = CustomerSelected;
                if (eh != null)
                {
                    eh.Invoke(this, SelectedRow);
                }
                CustomerInfoEO TreeviewItem = SearchCustomerInfo(SelectedRow.customerCode);
                Caliburn.Micro.IEventAggregator _events = IoC.Get<IEventAggregator>();
                _events.Publish(TreeviewItem);
                #endregion

                this.TryClose(true);
            }
        }

        /// <summary>
        /// Signature of CustomerSelected: the dialog model as sender and the chosen row.
        /// </summary>
        public delegate void CustomerSelectedHandler(object sender, customerVO selectedCustomer);

        /// <summary>
        /// Reads the customer directly from the database by code, skipping deleted rows, and fills
        /// a CustomerInfoEO. For a blank code, or a code with no match, only isSaleSreen (and the
        /// code, when not blank) are set. The lookup is logged in both cases.
        /// </summary>
        private CustomerInfoEO SearchCustomerInfo(string cusID)
        {
            CustomerInfoEO info = new CustomerInfoEO();
            info.isSaleSreen = isSaleScreen;

            if (!string.IsNullOrWhiteSpace(cusID))
            {
                info.CustomerID = cusID;

                #region Database connection
                using (RmsEntities ctx = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    #region Get Customer info - Select
                    var customer = (from a in ctx.customer_tbl
                                    where a.customer_code == cusID && a.delete_flag == false
                                    select a).FirstOrDefault();
                    #endregion

                    if (customer != null)
                    {
                        customer_tbl cusInfo = customer;
                        if (cusInfo != null)
                        {
                            // Joins the non-blank phone numbers with PoSHelper.SEPARATOR. For
                            // example, tel_1 empty, tel_2 "A" and tel_3 "B" give "A", then the
                            // separator, then "B", with no leading separator.
                            string strPhone = "";
                            string strCustomerName = "";
                            if (!string.IsNullOrWhiteSpace(cusInfo.tel_1))
                            {
                                strPhone = strPhone + cusInfo.tel_1;
                            }
                            if (!string.IsNullOrWhiteSpace(cusInfo.tel_2))
                            {
                                if (!string.IsNullOrWhiteSpace(strPhone))
                                {
                                    strPhone = strPhone + PoSHelper.SEPARATOR;
                                }
                                strPhone = strPhone + cusInfo.tel_2;
                            }
                            if (!string.IsNullOrWhiteSpace(cusInfo.tel_3))
                            {
                                if (!string.IsNullOrWhiteSpace(strPhone))
                                {
                                    strPhone = strPhone + PoSHelper.SEPARATOR;
                                }
                                strPhone = strPhone + cusInfo.tel_3;
                            }

                            // The display name is last name then first name, separated by a space.
                            strCustomerName = string.Format("{0} {1}", cusInfo.last_name, cusInfo.first_name);
                            info.CustomerFirstName = cusInfo.first_name;
                            info.CustomerLastName = cusInfo.last_name;
                            info.CustomerName = strCustomerName;
                            info.CustomerPhone = strPhone;

                            info.CustomerBarcode = cusInfo.crpv_customer_code;
                        }
                    }
                }
                // The shared SQL connections are closed after the context is disposed.
                SQLConnectionManager.CloseSharedConnections();
                #endregion
            }
            m_logWriter.Write(string.Format("End double click customer: customer code = {0} from add sale screen {1}; CustomerName = {2}; CustomerPhone ={3}",cusID, info.isSaleSreen, info.CustomerName,info.CustomerPhone), "General", 3);
            return info;
        }
        #endregion

        /// <summary>
        /// Shows the busy indicator and clears Result. The first run also recounts pages. The
        /// search runs only when CurrentPage is positive, so with no page the grid stays empty. The
        /// busy indicator is then hidden and FinishingSearch is called, whether or not rows were
        /// found.
        /// </summary>
        protected override void LoadingData()
        {
            IsBusy = Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);
            base.Result.Clear();
            if (isPaging)
            {
                GetPages();
            }
            if (CurrentPage > 0)
            {
                if (IsServer)
                {
                    SearchCustomerOnline();
                }
                else
                {
                    SearchCustomerOffline();
                }
            }
            // From here on, page changes reuse the existing page count instead of counting again.
            isPaging = false;
            base.NotifyOfPropertyChange(() => Result);
            IsBusy = Visibility.Collapsed;
            NotifyOfPropertyChange(() => IsBusy);
            FinishingSearch();
        }

        #region Support PreformSearch Function      

        /// <summary>
        /// Local search: the returned list is added only when it has rows, so a null result leaves
        /// Result empty.
        /// </summary>
        void SearchCustomerOffline()
        {
            customerSCO proSCO = collectCustomerSCO();
            List<customerVO> customerList = _customerLocalService.SearchCustomer(proSCO);
            if (customerList != null && customerList.Count > 0)
            {
                base.Result.AddRange(customerList);
            }
        }

        /// <summary>
        /// Remote search. For each row it copies the current membership level name into
        /// MembershipName and the remaining points into ActualPts, which it does only when the row
        /// has a currentLevel. It then copies joinDate into JoinDate before adding the row.
        /// </summary>
        void SearchCustomerOnline()
        {
            var criteria = collectCustomerSCO();
            customerVO[] arrVO = this.customerService.searchCustomers(criteria);
            if (arrVO != null)
            {
                foreach (customerVO vo in arrVO)
                {
                    if (vo.currentLevel != null)
                    {
                        if (vo.currentLevel.membershipLevelVO != null)
                        {
                            vo.MembershipName = vo.currentLevel.membershipLevelVO.levelName;
                        }
                        vo.ActualPts = vo.currentLevel.remainPoints;
                    }
                    vo.JoinDate = vo.joinDate;
                    Result.Add(vo);
                }
            }
        }

        /// <summary>
        /// Returns the parsed integer, or 0 when parsing fails. Example: "dd" gives 0 and "07"
        /// gives 7.
        /// </summary>
        int GetSeperateDay(string content)
        {
            int result;
            int.TryParse(content, out result);
            return result;
        }
        /// <summary>
        /// Returns whether str parses as an int, with the parsed value (or 0) written to number.
        /// </summary>
        private bool checBirthday(string str, ref int number)
        {
            return int.TryParse(str, out number);
        }

        /// <summary>
        /// Joins the non-blank arguments with a line break between them. Example: "a", " ", "b"
        /// gives "a", a line break, then "b"; if every argument is blank the result is an empty
        /// string.
        /// </summary>
        private string ConcatString(params string[] p_strSub)
        {
            string strResult = "";
            foreach (string s in p_strSub)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    if ("" == strResult)
                    {
                        strResult = s;
                    }
                    else
                    {
                        strResult = strResult + "\r\n" + s;
                    }
                }
            }
            return strResult;
        }

        #endregion

        #region Old member

        /// <summary>
        /// Asks the main window model to open the retail edit screen for the selected customer
        /// code, then closes this dialog. The dialog closes even when the main window model is not
        /// available.
        /// </summary>
        public void EditCustomerForRetail()
        {
            if (SelectedRow != null)
            {
                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;

                if (mainWindowModel != null)
                {
                    mainWindowModel.EditCustomerForRetail(SelectedRow.customerCode, this.Parent, null);
                }
                TryClose();
            }
        }

        /// <summary>
        /// Caliburn.Micro guards the EditCustomerForRetail action with the matching Can property,
        /// so the button's enabled state follows the row selection.
        /// </summary>
        protected override void OnSelectedRowChanged()
        {
            NotifyOfPropertyChange(() => this.CanEditCustomerForRetail);
        }

        public bool CanEditCustomerForRetail
        {
            get { return SelectedRow != null; }
        }

        #endregion

        /// <summary>
        /// Enter on the grid is always marked handled so the grid does not move to the next row.
        /// The base OnItemSelected reports through its ref flag whether the dialog should close.
        /// </summary>
        public void DataGird_PreviewKeyDown(KeyEventArgs p_EventArg)
        {
            if (p_EventArg != null)
            {
                if (Key.Return == p_EventArg.Key)
                {
                    p_EventArg.Handled = true;
                    if (SelectedRow != null)
                    {
                        bool x = false;
                        OnItemSelected(SelectedRow.customerCode, ref x);
                        if (x)
                        {
                            this.TryClose(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blocks typed input unless every character is numeric. Char.IsNumber also accepts numeric
        /// characters outside 0 to 9.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(Char.IsNumber))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Check Clipboard 
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            // If the clipboard text has any non-numeric character, the whole clipboard is cleared,
            // so a non-numeric paste inserts nothing. Empty clipboard text passes the check.
            char[] CharArray = Clipboard.GetText().ToCharArray();
            if (!CheckCharArray(CharArray))
            {
                Clipboard.Clear();
            }
        }

        /// <summary>
        /// Check valid
        /// </summary>
        private bool CheckCharArray(char[] carray)
        {
            foreach (char c in carray)
            {
                if (!(Char.IsNumber(c)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Code, names, phone, address, note and full name are auto-properties without
        /// notification, so they are notified explicitly at the end. The day, month and year boxes
        /// return to their placeholder hints.
        /// </summary>
        public void Clear()
        {
            Code = "";
            LastName = "";
            FirstName = "";
            Phone = "";
            Address = "";
            Day = "dd";
            Month = "mm";
            Year = "yyyy";
            Note = "";
            FullName = "";
            SelectedMembership = null;
            SelectedMembershipLevel = null;
            JoinDateFrom = null;
            JoinDateTo = null;
            CalculationDateFrom = null;
            CalculationDateTo = null;
            CustomerGroupSelected = null;
            NotifyOfPropertyChange(() => Code);
            NotifyOfPropertyChange(() => LastName);
            NotifyOfPropertyChange(() => FirstName);
            NotifyOfPropertyChange(() => Phone);
            NotifyOfPropertyChange(() => Address);
            NotifyOfPropertyChange(() => Note);
            NotifyOfPropertyChange(() => FullName);
            NotifyOfPropertyChange(() => CustomerGroupSelected);
        }

        enum Hint
        {
            Day,
            Month,
            Year
        }
        /// <summary>
        /// Removes the "dd" hint when the box gains focus, so the user types into an empty box.
        /// GetDayLostFocus puts the hint back if the box is left blank. The month and year pairs
        /// below work the same way with "mm" and "yyyy".
        /// </summary>
        public void GetDayFocus()
        {
            if (Day.Equals("dd"))
            {
                Day = string.Empty;
            }
        }
        public void GetDayLostFocus()
        {
            if (string.IsNullOrWhiteSpace(Day))
            {
                Day = "dd";
            }
        }
        public void GetMonthFocus()
        {
            if (Month.Equals("mm"))
            {
                Month = string.Empty;
            }
        }
        public void GetMonthLostFocus()
        {
            if (string.IsNullOrWhiteSpace(Month))
            {
                Month = "mm";
            }
        }
        public void GetYearFocus()
        {
            if (Year.Equals("yyyy"))
            {
                Year = string.Empty;
            }
        }
        public void GetYearLostFocus()
        {
            if (string.IsNullOrWhiteSpace(Year))
            {
                Year = "yyyy";
            }
        }

        /// <summary>
        /// Replaces the level list each time the membership changes. With no membership selected,
        /// the list is left empty. The server branch asks only for levels that are not deleted,
        /// limited to MAX_RECORD; the local branch filters by membership code only.
        /// </summary>
        public void OnSelectedMembership()
        {
            MembershipLevelList = new BindableCollection<membershipLevelVO>();
            if (_isServer == true)
            {
                membershipLevelSCO proSCO = new membershipLevelSCO();
                if (SelectedMembership != null)
                {
                    proSCO.membershipCode = SelectedMembership.membershipCode;
                    proSCO.maxResult = Constants.MAX_RECORD;
                    proSCO.deleteFlag = false;
                    proSCO.deleteFlagSpecified = true;
                    membershipLevelVO[] membershipLevel = masterService.SearchMembershipLevel(proSCO);
                    if (membershipLevel != null)
                    {
                        MembershipLevelList.AddRange(membershipLevel);
                    }
                }
            }
            else
            {
                if (SelectedMembership != null)
                {
                    List<membershipLevelVO> membershipLevel = masterLocalService.SearchMembershipLevel(SelectedMembership.membershipCode);
                    MembershipLevelList.AddRange(membershipLevel);
                }
            }
        }

        /// <summary>
        /// Runs when Enter is pressed or when called with a null argument, for example from a
        /// button. GetPages recounts for the current filters before LoadingData loads the page.
        /// </summary>
        public void SearchCustomer(KeyEventArgs key)
        {
            if (key == null || key.Key == Key.Return)
            {
                customerSCO customerProSCO = collectCustomerSCO();
                GetPages();
                LoadingData();
            }
        }

        /// <summary>
        /// Shows the no-data message only for an empty result, unless a caller has set
        /// IsOverrideOnFinishSearch.
        /// </summary>
        protected override void OnSearchFinished()
        {
            if (Result.Count() == 0 && !IsOverrideOnFinishSearch)
            {
                DialogHelper.ShowMessage(LanguageResource.MSG_DAT_001);
            }
        }
        #region Export desktop

        /// <summary>
        /// Export requires approval in an ExportCustomer-mode dialog when the main window model is
        /// available, and stops if that dialog does not return true. After a file name is chosen,
        /// the work runs on a separate thread so the UI stays responsive. Exceptions raised before
        /// the thread starts are logged and shown.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (mainWindowModel != null)
                {
                    var viewModel = new Approving_DlgModel();
                    viewModel.ApprovalMode = ApprovalMode.ExportCustomer;

                    var clsDialogResult = mainWindowModel.WindowManager.ShowDialog(viewModel);

                    if (!clsDialogResult.GetValueOrDefault())
                    {
                        return;
                    }
                }
                var save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                
                // Only an explicit false result stops the export here.
                if (result == false) return;

                IsBusy = System.Windows.Visibility.Visible;
                ThreadStart delStarter = delegate { DoGetDataToExport(save_dlg); };
                _exportThread = new Thread(delStarter);
                _exportThread.Start();
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when export customer,exception{0}", ex.ToString()), "General", 2);
                DialogHelper.ShowErrorMessage(ex.Message);
            }

        }

        /// <summary>
        /// Runs on the export thread. It reuses the on-screen filters with a page size of 1000 and
        /// writes the workbook. It then clears the busy state and progress text and reports
        /// success; a failure is logged and shown instead.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            try
            {

                customerSCO exportCustomerSCO = this.collectCustomerSCO();
                exportCustomerSCO.maxResult = 1000;
                ExportCustomerDataOnClientSide(exportCustomerSCO, save_dlg.FileName);
                IsBusy = System.Windows.Visibility.Hidden;
                PercentExport = null;
                DialogHelper.ShowMessage(LanguageResource.DataSavedSuccess, LanguageResource.Message_InfoCaption, MessageBoxButton.OK);

            }
            catch (Exception ex)
            {
                IsBusy = System.Windows.Visibility.Hidden;
                m_logWriter.Write("Exporting file: " + ex.Message);
                DialogHelper.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Loads the template from FormatFiles under the working directory and counts matches in
        /// the local service. It then fetches and writes one page of 1000 at a time. When the count
        /// is 0, no file is saved.
        /// </summary>
        private void ExportCustomerDataOnClientSide(customerSCO exportCustomerSCO, string fileName)
        {
            try
            {
                double progressCalculete = 0;

                var workbook = new Workbook();
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportLocalCustomer.xlsx");
                long count = _customerLocalService.CountCustomer(exportCustomerSCO);
                if (count > 0)
                {
                    // Page count by ceiling division. Example: count = 2500 gives 2499 / 1000 + 1
                    // = 3 pages, and count = 1000 gives 1 page.
                    int numGetData = (int)(count - 1) / 1000 + 1;
                    int i = 0;
                    for (int j = 0; j < numGetData; j++)
                    {
                        exportCustomerSCO.currentPage = j + 1;
                        List<customerVO> points = _customerLocalService.SearchCustomer(exportCustomerSCO);
                        if (j == 0)
                        {
                            // Data rows start at row 4, which leaves the rows above for the
                            // template's own content. Rows then continue across pages without
                            // gaps.
                            i = i + 4;
                        }
                        foreach (customerVO pointVO in points)
                        {
                            // Add data to excel
                            AddDataToSheet(pointVO, i, workbook.Worksheets[0]);

                            i++;
                        }
                        // Progress is measured after each page as j / pages. Example: with 3 pages
                        // the values are 0%, 33% and 67%, so this loop never shows 100%.
                        progressCalculete = Math.Round(((double)j / numGetData) * 100);
                        if (progressCalculete < 100)
                        {
                            PercentExport = string.Format("{0:0}%", progressCalculete.ToString());
                        }
                    }
                    workbook.SaveDocument(fileName);
                }
            }
            catch (Exception exx)
            {
                // Errors go up to DoGetDataToExport, which logs them and shows the message.
                throw exx;
            }
        }

        /// <summary>
        /// Writes one customer into columns A through U of the given row, in the fixed order the
        /// template expects. Columns P to R (accumulation, total and redeem points) stay empty when
        /// the customer has no currentLevel. Column U shows "Yes" or "No" for the contact flag.
        /// </summary>
        private void AddDataToSheet(customerVO customer, int i, Worksheet worksheet)
        {
            worksheet.Cells["A"+i.ToString()].Value = customer.CounterCodeName;
            worksheet.Cells["B"+i.ToString()].Value = customer.customerCode;
            worksheet.Cells["C"+i.ToString()].Value = customer.lastName;
            worksheet.Cells["D"+i.ToString()].Value = customer.firstName;
            worksheet.Cells["E"+i.ToString()].Value = customer.sBirthday;
            worksheet.Cells["F"+i.ToString()].Value = customer.tel2;
            worksheet.Cells["G"+i.ToString()].Value = customer.tel3;
            worksheet.Cells["H"+i.ToString()].Value = customer.FullAddress;
            worksheet.Cells["I"+i.ToString()].Value = customer.note;
            worksheet.Cells["J"+i.ToString()].Value = customer.customerGroupName;
            worksheet.Cells["K"+i.ToString()].Value = customer.MembershipLevel;
            worksheet.Cells["L"+i.ToString()].Value = customer.JoinDate;
            worksheet.Cells["M"+i.ToString()].SetValue(customer.EffectedDate);
            worksheet.Cells["N"+i.ToString()].SetValue(customer.ExpiredDate);
            worksheet.Cells["O"+i.ToString()].SetValue(customer.ActualPts);
            if (customer.currentLevel != null)
            {
                worksheet.Cells["P"+i.ToString()].SetValue(customer.currentLevel.accumulationPoints);
                worksheet.Cells["Q"+i.ToString()].SetValue(customer.currentLevel.totalPoints);
                worksheet.Cells["R"+i.ToString()].SetValue(customer.currentLevel.redeemPoints);
            }
            worksheet.Cells["S"+i.ToString()].Value = customer.email;
            worksheet.Cells["T"+i.ToString()].SetValue(customer.BACodeName);
            worksheet.Cells["U"+i.ToString()].Value = customer.allowContactedFlag?"Yes":"No";
        }

        #endregion
    }

}
