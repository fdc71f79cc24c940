/*
 * Backs a tab that shows one customer's details and the history lists under it. The constructor
 * stores the customer, resolves services and reads permissions, but loads nothing; InitData must
 * be called next. InitData creates the five history sub-models and fills the display fields on the
 * calling thread. It then queues LoadDefaultData, which fetches inventories, associations, staff,
 * the customer group and earning-point types, and passes the shared lists to the sub-models. Tab
 * changes and re-activation both go through LoadView, which runs Search on the sub-model for the
 * current tab index; that index is kept in indexTab.
 */
using System;
using System.Collections.Generic;
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Data;
using System.Windows;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Services;
using BriviRen.ServicesInterface;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfInventoryService;
using Microsoft.Win32;
using System.Drawing;
using System.IO;
using Caliburn.Micro;
using System.Windows.Controls;
using System.Linq;
using BriviRen.Services.MasterDataServices;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.SaleServices;
using BriviRen.Services.UserServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.PromotionServices;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Impl;
using MivoLix.Views.Customer.Model;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;
using consentDetailVO = BriviRen.WSProxy.WcfCustomerService.consentDetailVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// The class declares no dataService, securityService or logWriter, so the uses of those names
    /// below are inherited members of MDITabViewBase.
    /// </summary>
    public sealed class CustomerDetailViewModel : MDITabViewBase<ISSMCustomerService>
    {
        #region Attribute

        /// <summary>
        /// Built in InitData with the flag true and the whole customer object. Tabs 0 and 3 both
        /// search it, with different flags.
        /// </summary>
        CustomerMembershipHistoryModel _membershipHistoryModel;

        public CustomerMembershipHistoryModel MembershipHistoryModel
        {
            get { return _membershipHistoryModel; }
            set
            {
                _membershipHistoryModel = value;
                this.NotifyOfPropertyChange(() => this.MembershipHistoryModel);
            }
        }

        /// <summary>
        /// Built from the customer code alone. LoadDefaultData later hands it AssociationList,
        /// InventoryList and TransactionList, and tab 4 searches it.
        /// </summary>
        Model.CustomerEarningPointModel _earningHistoryModel;

        public Model.CustomerEarningPointModel EarningHistoryModel
        {
            get { return _earningHistoryModel; }
            set
            {
                _earningHistoryModel = value;
                this.NotifyOfPropertyChange(() => this.EarningHistoryModel);
            }
        }

        /// <summary>
        /// Built from the customer code, with isOnline set to true right after construction. It
        /// receives AssociationList and InventoryList, and tab 2 searches it.
        /// </summary>
        Model.CustomerPurchasingHistoryModel _purchasingHistoryModel;

        public Model.CustomerPurchasingHistoryModel PurchasingHistoryModel
        {
            get { return _purchasingHistoryModel; }
            set
            {
                _purchasingHistoryModel = value;
                this.NotifyOfPropertyChange(() => this.PurchasingHistoryModel);
            }
        }

        /// <summary>
        /// Receives the shared lists through its Gift-suffixed properties, and tab 5 searches it.
        /// </summary>
        Model.CustomerGiftHistoryModel _giftHistoryModel;

        public Model.CustomerGiftHistoryModel GiftHistoryModel
        {
            get { return _giftHistoryModel; }
            set
            {
                _giftHistoryModel = value;
                this.NotifyOfPropertyChange(() => this.GiftHistoryModel);
            }
        }


        /// <summary>
        /// Searched by tab 1. It is the only sub-model that LoadDefaultData gives none of the
        /// shared lists.
        /// </summary>
        Model.CustomerEWalletModel _ewaletModel;

        public Model.CustomerEWalletModel EwaletModel
        {
            get { return _ewaletModel; }
            set
            {
                _ewaletModel = value;
                this.NotifyOfPropertyChange(() => this.EwaletModel);
            }
        }

        /// <summary>
        /// InitData resets this to 0. The setter does not touch indexTab, which is changed only by
        /// SelectTabView.
        /// </summary>
        int _seletedTabView;

        public int SeletedTabView
        {
            get { return _seletedTabView; }
            set
            {
                _seletedTabView = value;
                this.NotifyOfPropertyChange(() => this.SeletedTabView);
            }
        }

        /// <summary>
        /// Filled by LoadCustomerInfo from the referring customer. These auto-properties raise no
        /// change notification, so a binding sees only the value present when it reads them.
        /// </summary>
        public string ReferredByName { get; set; }
        public string ReferredByPhone { get; set; }

        /// <summary>
        /// Created in the constructor. InitData queues LoadDefaultData on it with AddJob.
        /// </summary>
        CALDAVIODispatcher firstDispatcher = null;
        /// <summary>
        /// Resolved once in the constructor and used by LoadOrigin and both consent loaders.
        /// LoadDefaultData resolves its own instances from the container instead.
        /// </summary>
        private ISSMMasterDataService masterDataService = null;
        CustomerConstant constant = null;
        /// <summary>
        /// Provides GetDate, which formats the birthday and join date.
        /// </summary>
        CustomerLocalService customerLocalService = null;
        /// <summary>
        /// Holds the application's "Language" resource, used to look up the tab's display name.
        /// </summary>
        private XmlDataProvider l_xmlProvider;
        
        /// <summary>
        /// Nearly every loader dereferences this customer, so it must be non-null before InitData
        /// runs.
        /// </summary>
        private customerVO selectedCustomer;

        bool _canSearchPurchasingHistory;

        public bool CanSearchPurchasingHistory
        {
            get { return _canSearchPurchasingHistory; }
            set
            {
                _canSearchPurchasingHistory = value;
                this.NotifyOfPropertyChange(() => this.CanSearchPurchasingHistory);
            }
        }
        bool _canViewPurchasingHistory;

        public bool CanViewPurchasingHistory
        {
            get { return _canViewPurchasingHistory; }
            set
            {
                _canViewPurchasingHistory = value;
                this.NotifyOfPropertyChange(() => this.CanViewPurchasingHistory);
            }
        }
        
        /// <summary>
        /// Assigned only when the customer's attachment array is non-empty. Otherwise it keeps its
        /// previous value, null on a fresh instance.
        /// </summary>
        private attachmentVO[] attachments;

        public attachmentVO[] Attachments
        {
            get { return attachments; }
            set
            {
                attachments = value;
                this.NotifyOfPropertyChange(() => this.Attachments);
            }
        }

        public customerVO SelectedCustomer
        {
            get { return selectedCustomer; }
            set
            {
                selectedCustomer = value;
                this.NotifyOfPropertyChange("SelectedCustomer");
            }
        }
      
        /// <summary>
        /// Stays null when the customer's birthday equals DateTime.MinValue, which LoadCustomerInfo
        /// treats as no date.
        /// </summary>
        private string birthday;

        public string Birthday
        {
            get { return this.birthday; }
            set
            {
                this.birthday = value;
                NotifyOfPropertyChange(() => Birthday);
            }
        }

        private string jointDate;

        public string JointDate
        {
            get { return this.jointDate; }
            set
            {
                this.jointDate = value;
                NotifyOfPropertyChange(() => JoinDate);
            }
        }

        /// <summary>
        /// Set from the categoryName of the first category returned for the customer's group code.
        /// </summary>
        private string customerGroupName;

        public string CustomerGroupName
        {
            get { return this.customerGroupName; }
            set
            {
                this.customerGroupName = value;
                NotifyOfPropertyChange(() => CustomerGroupName);
            }
        }
        /// <summary>
        /// Set to the inventoryCodeName of the first loaded inventory whose inventoryCode equals
        /// the customer's storeCode.
        /// </summary>
        private string createAtCounter;

        public string CreateAtCounter
        {
            get { return this.createAtCounter; }
            set
            {
                this.createAtCounter = value;
                NotifyOfPropertyChange(() => CreateAtCounter);
            }
        }

        /// <summary>
        /// Set to the staffCodeName of the staff member whose staffCode equals the customer's
        /// baCode.
        /// </summary>
        private string _ba;
        public string BA
        {
            get { return this._ba; }
            set
            {
                _ba = value;
                this.NotifyOfPropertyChange(() => BA);
            }
        }
        
        /// <summary>
        /// Holds one selectable entry per non-deleted source-origin category. An entry is checked
        /// when its code appears in the customer's comma-separated sourceOrigin.
        /// </summary>
        SelectableObjectListT<categoryVO> _listOrigin;

        public SelectableObjectListT<categoryVO> ListOrigin
        {
            get { return _listOrigin; }
            set
            {
                _listOrigin = value;
                this.NotifyOfPropertyChange(() => this.ListOrigin);
            }
        }
        
        /// <summary>
        /// Set by File_OpenDlgImage only when the chosen file exists.
        /// </summary>
        private string imagePath;

        public string ImagePath
        {
            get { return imagePath; }
            set
            {
                imagePath = value;
                this.NotifyOfPropertyChange("ImagePath");
            }
        }

        private string joinDate;

        public string JoinDate
        {
            get { return joinDate; }
            set
            {
                joinDate = value;
                this.NotifyOfPropertyChange("CreatedDate");
            }
        }

        /// <summary>
        /// Formatted directly as "dd/MM/yyyy", with two-digit day and month and a four-digit year.
        /// The other two dates go through GetDate instead.
        /// </summary>
        private string crmJoinDate;

        public string CrmJoinDate
        {
            get { return crmJoinDate; }
            set
            {
                crmJoinDate = value;
                this.NotifyOfPropertyChange("CrmJoinDate");
            }
        }
        private MembershipHistory selectedMembershipHistory;

        public MembershipHistory SelectedMembershipHistory
        {
            get
            {
                return selectedMembershipHistory;
            }
            set
            {
                selectedMembershipHistory = value;
                this.NotifyOfPropertyChange("SelectedMembershipHistory");
            }
        }

        
        private Visibility canChange;
        public Visibility CanChange
        {
            get { return this.canChange; }
            set
            {
                this.canChange = value;
                NotifyOfPropertyChange("CanChange");
            }
        }
        private ICacheManager cache;

        /// <summary>
        /// Authorize sets these permission flags, and all of them stay false when securityService
        /// is null. CanViewEwallet is not assigned there and keeps its default.
        /// </summary>
        public bool CanViewList { get; set; }
        public bool CanViewEwallet { get; set; }
        public bool CanViewPurchasing { get; set; }
        public bool CanViewLoyalty { get; set; }
        public bool CanViewMemberCar { get; set; }
        public bool CanViewEarningPoint { get; set; }
        public bool CanViewGift { get; set; }

        /// <summary>
        /// Replaced with a new collection at the start of LoadDefaultData. It holds non-deleted
        /// inventories of type 1. The same instance is handed to the purchasing, earning and gift
        /// models.
        /// </summary>
        private BindableCollection<inventoryVO> inventoryList;
        public BindableCollection<inventoryVO> InventoryList
        {
            get { return inventoryList; }
            set
            {
                inventoryList = value;
                this.NotifyOfPropertyChange("InventoryList");
            }
        }

        /// <summary>
        /// Replaced in LoadDefaultData and shared by reference with the same three sub-models as
        /// InventoryList.
        /// </summary>
        private BindableCollection<categoryVO> associationList;
        public BindableCollection<categoryVO> AssociationList
        {
            get { return associationList; }
            set
            {
                associationList = value;
                this.NotifyOfPropertyChange("AssociationList");
            }
        }
      
        /// <summary>
        /// Holds the types of class "EARNING_POINT_TYPE", which LoadDefaultData passes to
        /// EarningHistoryModel.
        /// </summary>
        private typeVO[] transactionList;

        public typeVO[] TransactionList
        {
            get { return transactionList; }
            set
            {
                transactionList = value;
                this.NotifyOfPropertyChange("SexList");
            }
        }

        /// <summary>
        /// Starts as true until LoadCustomerInfo copies the customer's own flag into it.
        /// </summary>
        bool allowContactedFlag = true;

        public bool AllowContactedFlag
        {
            get
            {
                return allowContactedFlag;
            }
            set
            {
                allowContactedFlag = value;
                this.NotifyOfPropertyChange(() => this.AllowContactedFlag);
            }
        }

        public string EffectiveDate
        {
            get
            {
                // The header text is looked up again on every read, so nothing is cached between
                // calls.
                string effectiveDateField = ResourceDelegate.Get("EffectiveDate");
                // On terminals of the "BRIDATO" division, the effective-date column header gets the
                // LevelDateExtend text appended.
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    effectiveDateField = effectiveDateField + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return effectiveDateField;

            }
        }

        public string ExpiredDate
        {
            get
            {
                string expiredDateField = ResourceDelegate.Get("ExpiredDate");
                // This applies the same "BRIDATO" division suffix rule as EffectiveDate, here for the
                // expiry header.
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    expiredDateField = expiredDateField + " " + ResourceDelegate.Get("LevelDateExtend");
                }
                return expiredDateField;

            }
        }

        #endregion

        #region Contructor

        /// <summary>
        /// Nothing is loaded here. The detail fields and sub-models stay unset until the caller
        /// invokes InitData.
        /// </summary>
        public CustomerDetailViewModel(customerVO customer)
        {
            masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            
            this.constant = new CustomerConstant();

            this.l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
            // Resolves the Enterprise Library cache manager from the container.
            cache = EnterpriseLibraryContainer.Current.GetInstance<ICacheManager>();
            // The tab title is the localized text for the tag "ViewCustomer", read from the
            // language resource fetched just above.
            this.DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ViewCustomer");
            this.IconLogo = "../../../images/NavigatorIcon/NewIcon/customter_view.png";

            // Authorize reads only securityService and not the customer, so it can run before
            // SelectedCustomer is assigned.
            Authorize();

            customerLocalService = new CustomerLocalService();
            firstDispatcher = new CALDAVIODispatcher(true);
            this.SelectedCustomer = customer;               

        }
        #endregion

        #region Method
        /// <summary>
        /// The sub-models must exist before LoadDefaultData runs, because it assigns lists to them.
        /// A null SelectedCustomer throws as soon as customerCode is read.
        /// </summary>
        public void InitData()
        {
            SeletedTabView = 0;
            // Only the membership model gets the whole customer and the true flag. The others get
            // false and the customer code.
            MembershipHistoryModel = new CustomerMembershipHistoryModel(true, this.SelectedCustomer);
            EarningHistoryModel = new Model.CustomerEarningPointModel(false, this.SelectedCustomer.customerCode);
            PurchasingHistoryModel = new Model.CustomerPurchasingHistoryModel(false, this.SelectedCustomer.customerCode);
            PurchasingHistoryModel.isOnline = true;
            GiftHistoryModel = new Model.CustomerGiftHistoryModel(false, this.SelectedCustomer.customerCode);
            EwaletModel = new Model.CustomerEWalletModel(false, this.SelectedCustomer.customerCode);
            // Runs synchronously, so the formatted dates, referral, origin and consent lists are
            // ready before the queued job starts.
            LoadCustomerInfo();
            // The job runs through the dispatcher, so CreateAtCounter, CustomerGroupName, BA and
            // the shared lists are filled in later than the fields above.
            firstDispatcher.AddJob(LoadDefaultData);
        }
        /// <summary>
        /// Fetches the lookup data, resolves the customer's codes to display names, and then hands
        /// the same collection instances to the sub-models.
        /// </summary>
        public void LoadDefaultData()
        {
            InventoryList = new BindableCollection<inventoryVO>();

            // The search asks for inventoryType equal to 1 and deleteFlag false. Each value is
            // paired with its Specified flag so the proxy sends it.
            inventorySCO search = new inventorySCO();
            searchNumberVO searchtype = new searchNumberVO();
            searchtype.eq = 1;
            searchtype.eqSpecified = true;
            search.inventoryType = searchtype;
            search.deleteFlag = false;
            search.deleteFlagSpecified = true;
            inventoryVO[] inventoryArray = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(search);
            // A null reply leaves InventoryList as an empty collection rather than null.
            if (inventoryArray != null)
            {
                InventoryList.AddRange(inventoryArray);
            }

            AssociationList = new BindableCollection<categoryVO>();

            categoryVO[] associationArray = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().getAllAssocition();
            if (associationArray != null)
            {
                AssociationList.AddRange(associationArray);
            }

            if (InventoryList != null)
            {
                // When no inventory matches the store code, CreateAtCounter keeps its current
                // value.
                inventoryVO test = InventoryList.Where(x => x.inventoryCode == this.SelectedCustomer.storeCode).FirstOrDefault();
                if (test != null)
                {
                    CreateAtCounter = test.inventoryCodeName;
                }
            }

            // The search looks up the customer's group code within the "CUSTOMER_GROUP" category
            // class.
            categorySCO categorySCO = new categorySCO();
            categorySCO.deleteFlag = false;
            categorySCO.categoryCodes = new String[] { SelectedCustomer.customerGroupCode };
            categorySCO.categoryClass = "CUSTOMER_GROUP";
            var lst = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SearchCategory(categorySCO);
            if (lst != null)
            {
                CustomerGroupName = lst[0].categoryName;
            }

            // Fetches every non-deleted staff member, then picks the customer's BA from the result
            // on the client side.
            staffSCO staffSearch = new staffSCO();
            staffSearch.deleteFlag = false;
            staffSearch.deleteFlagSpecified = true;
            staffVO[] staffArray = CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(staffSearch);
            if (staffArray != null)
            {
                // SingleOrDefault throws InvalidOperationException if two staff members share the
                // customer's baCode. With no match, BA is left unchanged.
                staffVO currentStaff = staffArray.Where(x => x.staffCode.Equals(SelectedCustomer.baCode)).SingleOrDefault();
                if (currentStaff != null)
                {
                    BA = currentStaff.staffCodeName;
                }
            }

            TransactionList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass("EARNING_POINT_TYPE");
            // These assignments pass the same collection references, so the sub-models see exactly
            // the items loaded here.
            PurchasingHistoryModel.AssociationList = AssociationList;
            PurchasingHistoryModel.InventoryList = InventoryList;
            EarningHistoryModel.AssociationList = AssociationList;
            EarningHistoryModel.InventoryList = InventoryList;
            EarningHistoryModel.TransactionList = TransactionList;

            GiftHistoryModel.AssociationListGift = AssociationList;
            GiftHistoryModel.InventoryListGift = InventoryList;
        }

        /// <summary>
        /// Maps each operation code to a permission flag through securityService. When that service
        /// is null, nothing is set.
        /// </summary>
        private void Authorize()
        {
            if (securityService != null)
            {
                CanViewList = securityService.Authorize(MivoLix.ListOperationName_New.V_Customer_L);
                CanViewPurchasing = securityService.Authorize(MivoLix.ListOperationName_New.V_Pur_His);
                CanViewLoyalty = securityService.Authorize(MivoLix.ListOperationName_New.V_Mem_His);
                CanViewMemberCar = securityService.Authorize(MivoLix.ListOperationName_New.V_Mem_Card);
                CanViewEarningPoint = securityService.Authorize(MivoLix.ListOperationName_New.V_Earning_Pts);
                CanViewGift = securityService.Authorize(MivoLix.ListOperationName_New.V_Received_Gift);
            }
        }

        /// <summary>
        /// Fills the display fields from SelectedCustomer. A date equal to DateTime.MinValue is
        /// treated as absent and its field is left unset.
        /// </summary>
        private void LoadCustomerInfo()
        {
            if (!this.SelectedCustomer.birthday.Equals(DateTime.MinValue))
            {
                Birthday = customerLocalService.GetDate(SelectedCustomer.birthday);
            }
            if (!this.SelectedCustomer.crmJoinDate.Equals(DateTime.MinValue))
                CrmJoinDate = this.SelectedCustomer.crmJoinDate.ToString("dd/MM/yyyy");
            if (!this.SelectedCustomer.joinDate.Equals(DateTime.MinValue))
                JoinDate = customerLocalService.GetDate(SelectedCustomer.joinDate);

            if (!string.IsNullOrEmpty(SelectedCustomer.referalCode))
            {
                // The referring customer is looked up by referalCode. A null reply leaves
                // ReferredByName and ReferredByPhone unset.
                customerVO temp = dataService.getCustomerByCode(SelectedCustomer.referalCode);
                if (temp != null)
                {
                    ReferredByName = temp.fullName;
                    // The phone is tel2 and tel3 joined by a hyphen; for example, tel2 "0901" and
                    // tel3 "123" give "0901-123".
                    string phone = "";
                    if (!String.IsNullOrEmpty(temp.tel2))
                        phone += temp.tel2;
                    if (!String.IsNullOrEmpty(temp.tel3))
                    {
                        phone = phone + "-" + temp.tel3;
                    }
                    ReferredByPhone = phone;
                }
            }
            // LoadOrigin must run before the sourceOrigin loop below, because that loop searches
            // ListOrigin.
            LoadOrigin();
            AllowContactedFlag = SelectedCustomer.allowContactedFlag;

            if (SelectedCustomer.attachments != null && SelectedCustomer.attachments.Length != 0)
            {
                Attachments = SelectedCustomer.attachments;
            }
            string sourceOrigin = SelectedCustomer.sourceOrigin;
            // sourceOrigin is split on commas and each code is matched exactly, with no trimming.
            // For example, "A01,B02" checks entries A01 and B02, while "A01, B02" leaves " B02"
            // unmatched. SingleOrDefault throws if two entries share a code.
            if (sourceOrigin != null && !string.IsNullOrEmpty(sourceOrigin))
            {
                string[] temp = sourceOrigin.Split(',');
                for (int position = 0; position < temp.Length; position++)
                {
                    SelectableObjectT<categoryVO> result = ListOrigin.Where(x => x.Item.categoryCode == temp[position]).SingleOrDefault();
                    if (result != null)
                        result.Selected = true;
                }
            }
            //consent form
            if (this.SelectedCustomer.consentDateSpecified)
            {
                // ConsentDate is set only when the proxy flags consentDate as specified, and stays
                // null otherwise.
                ConsentDate = this.SelectedCustomer.consentDate;
            }
            // Both consent lists are rebuilt from master data each time LoadCustomerInfo runs.
            LoadConsentAllowedList();
            LoadConsentAtList();
        }

        public void Close()
        {
            // Asks the Caliburn.Micro conductor to close this tab.
            this.TryClose();
        }

        /// <summary>
        /// Shows an open-file dialog through the shared helper and then calls App._fpreset.
        /// ImagePath changes only when the chosen file exists; a cancelled dialog leaves FileName
        /// empty, so File.Exists fails. Exceptions are logged, and the "UI Policy" exception policy
        /// decides whether to rethrow.
        /// </summary>
        public void File_OpenDlgImage()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenFileDialog(dlg);
                App._fpreset();

                // Test result. 
                if (File.Exists(dlg.FileName))
                {
                    ImagePath = dlg.FileName;
                    if (!string.IsNullOrWhiteSpace(ImagePath))
                    {
                        this.NotifyOfPropertyChange("ImagePath");
                    }



                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format(@"Exception when open image dialog, exception{0}", ex.ToString()), "General", 1);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }

        /// <summary>
        /// Builds the path "UserImage.png" inside the folder from GetTempFolderName. It then parses
        /// the bytes with Image.FromStream, which throws on data that is not an image, before
        /// returning the path. Null input returns null.
        /// </summary>
        public string ByteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                string tempFolderPath = GetTempFolderName();
                string fileName = tempFolderPath + "UserImage.png";
                if (byteArrayIn != null)
                {
                    using (var ms = new MemoryStream(byteArrayIn))
                    {

                        System.Drawing.Image.FromStream(ms);

                        return fileName;
                    }
                }

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format(@"Exception when convert byte to image, exception{0}", ex.ToString()), "General", 1);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;
        }

        /// <summary>
        /// Reads the whole file into an array sized from the stream length. The cast to int limits
        /// this to files under 2 GB. A missing file lands in the catch, which returns null unless
        /// the policy rethrows.
        /// </summary>
        public byte[] ImageToBinary(string pImagePath)
        {
            try
            {
                FileStream fs = new FileStream(pImagePath, FileMode.Open, FileAccess.Read);
                byte[] byteArray = new byte[fs.Length];
                fs.Read(byteArray, 0, (int)fs.Length);
                fs.Close();
                return byteArray;
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format(@"Exception when convert image to binary, exception{0}", ex.ToString()), "General", 1);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;
        }

        /// <summary>
        /// Returns the user's InternetCache folder with a trailing backslash, creating it if
        /// absent, so callers can append a file name directly. It returns null when an error is
        /// handled without a rethrow.
        /// </summary>
        private string GetTempFolderName()
        {
            try
            {
                string path = System.Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + @"\";
                if (System.IO.Directory.Exists(path))
                    return path;

                System.IO.Directory.CreateDirectory(path);
                return path;
            }
            catch (Exception ex)
            {

                logWriter.Write(string.Format(@"Exception when get temp folder name, exception{0}", ex.ToString()), "General", 1);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;
        }
        /// <summary>
        /// Works only when the main window's DataContext is a MainWindowModel, and otherwise does
        /// nothing. It passes this view model to the referral search it opens.
        /// </summary>
        public void OpenAdvanceSearchCustomer()
        {
            MainWindowModel mainWindowModel = (Application.Current.MainWindow.DataContext as MainWindowModel);
            if (mainWindowModel != null)
                mainWindowModel.Open_AdvanceSearchReferred(this);
        }

        /// <summary>
        /// SelectionChanged also bubbles up from selectors inside the tabs, such as combo boxes and
        /// lists. The OriginalSource check keeps those from being treated as tab switches. The
        /// sender is assumed to be a TabControl.
        /// </summary>
        public void SelectTabView(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is TabControl)
            {
                int tabIndex = (sender as TabControl).SelectedIndex;
                indexTab = tabIndex;
                LoadView(tabIndex);
            }

        }

        /// <summary>
        /// Remembers the last selected tab so the Activated handler can reload it. It starts at 0,
        /// the membership tab.
        /// </summary>
        int indexTab = 0;
        /// <summary>
        /// Maps a tab index to one sub-model search. Indexes 0 and 3 both search
        /// MembershipHistoryModel, with true and false respectively, and an index outside 0 to 5
        /// does nothing.
        /// </summary>
        private void LoadView(int indexTab)
        {
            switch (indexTab)
            {
                case 0:
                    this.MembershipHistoryModel.Search(true);
                    break;
                case 1:
                    this.EwaletModel.Search(false);
                    break;
                case 2:
                    this.PurchasingHistoryModel.Search(false);
                    break;
                case 3:
                    this.MembershipHistoryModel.Search(false);
                    break;
                case 4:
                    this.EarningHistoryModel.Search(false);
                    break;
                case 5:
                    this.GiftHistoryModel.Search(false);
                    break;
            }
        }

        /// <summary>
        /// Re-runs the search for the tab recorded in indexTab each time the view is activated
        /// again.
        /// </summary>
        public void CustomerDetailViewModel_Activated(object sender, EventArgs e)
        {
            LoadView(indexTab);
        }

        /// <summary>
        /// Builds ListOrigin from the SOURCE_ORIGIN categories, sorted by categoryCode, skipping
        /// deleted ones. A null reply leaves the list empty.
        /// </summary>
        private void LoadOrigin()
        {
            categoryVO[] categorys = masterDataService.GetCategoryByClass(CategoryConstant.SOURCE_ORIGIN);

            ListOrigin = new SelectableObjectListT<categoryVO>();

            string current = SelectedCustomer.sourceOrigin;
            if (categorys != null)
                foreach (categoryVO category in categorys.OrderBy(x => x.categoryCode))
                {
                    if (category.deleteFlag)
                    {
                        continue;
                    }
                    var temp = new SelectableObjectT<categoryVO>();
                    temp.Item = category;

                    if (current != null)
                    {
                        // The current value is split on commas for each category. For example,
                        // "A01,C03" checks the A01 and C03 entries and leaves the rest unchecked.
                        var lst = current.Split(',');
                        int index = Array.IndexOf(lst, category.categoryCode);
                        if (index != -1)
                            temp.Selected = true;
                        else
                            temp.Selected = false;
                    }
                    else
                        temp.Selected = false;

                    ListOrigin.Add(temp);
                }
        }

        /// <summary>
        /// Holds one selectable entry per non-deleted CONSENT_FORM category, checked according to
        /// the customer's consent details.
        /// </summary>
        SelectableObjectListT<categoryVO> listConsentAllowed;

        public SelectableObjectListT<categoryVO> ListConsentAllowed
        {
            get
            {
                return listConsentAllowed;
            }
            set
            {
                listConsentAllowed = value;
                this.NotifyOfPropertyChange(() => this.ListConsentAllowed);
            }
        }

        /// <summary>
        /// Holds a blank first choice followed by the CONSENT_AT categories. It stays unset when no
        /// categories are returned.
        /// </summary>
        BindableCollection<categoryVO> listConsentAt;

        public BindableCollection<categoryVO> ListConsentAt
        {
            get
            {
                return listConsentAt;
            }
            set
            {
                listConsentAt = value;
                this.NotifyOfPropertyChange(() => this.ListConsentAt);
            }
        }
        categoryVO selectedConsentAt;

        public categoryVO SelectedConsentAt
        {
            get { return selectedConsentAt; }
            set
            {
                selectedConsentAt = value;
                this.NotifyOfPropertyChange(() => this.SelectedConsentAt);
            }
        }

        /// <summary>
        /// Nullable, so a customer without a specified consent date shows no date.
        /// </summary>
        DateTime? consentDate;

        public DateTime? ConsentDate
        {
            get { return consentDate; }
            set
            {
                consentDate = value;
                this.NotifyOfPropertyChange(() => this.ConsentDate);
            }
        }
        /// <summary>
        /// Categories are ordered by sortOrder. An entry is checked only when a consent detail with
        /// the same consentType has allowedFlag specified; otherwise it is unchecked, including
        /// when there are no details at all.
        /// </summary>
        private void LoadConsentAllowedList()
        {
            categoryVO[] categories = masterDataService.GetCategoryByClass(CategoryConstant.CONSENT_FORM);
            ListConsentAllowed = new SelectableObjectListT<categoryVO>();
            if (categories != null)
                foreach (categoryVO category in categories.OrderBy(x => x.sortOrder))
                {
                    if (category.deleteFlag)
                    {
                        continue;
                    }
                    var temp = new SelectableObjectT<categoryVO>();
                    temp.Item = category;
                    if (SelectedCustomer.customerExtraInfo != null
                        && SelectedCustomer.customerExtraInfo.consentFormVO != null
                        && SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails != null && SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails.Count() > 0)
                    {
                        // When several consent details share a type, the first one wins.
                        consentDetailVO consentDetail = SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails.Where(y => y.consentType.Equals(category.categoryCode)).FirstOrDefault();
                        if (consentDetail != null && consentDetail.allowedFlagSpecified)
                            temp.Selected = consentDetail.allowedFlag;
                        else
                            temp.Selected = false;
                    }
                    else
                    {
                        temp.Selected = false;
                    }
                    ListConsentAllowed.Add(temp);

                }
        }

        /// <summary>
        /// Builds the consent-location choices and preselects the customer's value when consentAt
        /// is specified.
        /// </summary>
        private void LoadConsentAtList()
        {
            categoryVO[] categories = masterDataService.GetCategoryByClass(CategoryConstant.CONSENT_AT);
            if (categories != null && categories.Count() > 0)
            {
                ListConsentAt = new BindableCollection<categoryVO>();
                // The blank entry gives an empty first choice, so the selector can show that no
                // value is chosen.
                ListConsentAt.Add(new categoryVO() { categoryName = string.Empty, categoryCode = string.Empty });
                ListConsentAt.AddRange(categories);
                if (this.SelectedCustomer.consentAtSpecified)
                {
                    // consentAt is compared to the category codes as a string. With no match,
                    // SelectedConsentAt becomes null.
                    SelectedConsentAt = ListConsentAt.Where(x => x.categoryCode.Equals(SelectedCustomer.consentAt.ToString())).FirstOrDefault();
                }

            }
        }
        #endregion

    }
}
