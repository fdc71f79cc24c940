/*
 * Backs the tab that edits one existing customer. The constructor checks permissions, copies the
 * given customerVO into bindable properties, and queues jobs that load lookup lists such as
 * regions, sex, groups, staff, stores, address levels, origins and consent types from the master
 * data service. Most personal fields pass straight through to a CustomerInfo object, which also
 * answers IDataErrorInfo queries while validation is switched on. Save runs that validation,
 * checks the consent and source-origin rules, and writes the edited fields back into the same
 * customerVO. It then asks about loyalty removal and duplicates, calls updateCustomer and closes
 * the tab. The e-wallet, purchasing, membership, earning-point and gift tabs are separate models,
 * searched again whenever their tab is chosen or the view is activated.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.UserServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.MasterDataServices;
using MivoLix.Views.AdvanceSearch;
using MivoLix.Views.Common;
using MivoLix.Views.Customer.Model;
using Microsoft.Win32;
using System;
using System.ServiceModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Windows.Input;
using MivoLix.Models.Sales;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Models.Customer;
using System.IO;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.WSProxy.WcfInventoryService;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;
using customerSCO = BriviRen.WSProxy.WcfCustomerService.customerSCO;
using attachmentVO = BriviRen.WSProxy.WcfCustomerService.attachmentVO;
using consentDetailVO = BriviRen.WSProxy.WcfCustomerService.consentDetailVO;
using customerExtraInfoVO = BriviRen.WSProxy.WcfCustomerService.customerExtraInfoVO;
using consentFormVO = BriviRen.WSProxy.WcfCustomerService.consentFormVO;
using dataFile = BriviRen.WSProxy.WcfCustomerService.dataFile;
using BusinessException = BriviRen.WSProxy.WcfCustomerService.BusinessException;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// The base class supplies dataService, which is used here for the referral lookup, the
    /// customer search, the duplicate check and the update. IDataErrorInfo is answered by
    /// delegating to customerinfo. The view model passes itself as this to the allergy,
    /// BA-responsible and duplicate-list dialogs.
    /// </summary>
    public sealed class EditCustomerViewModel : MDITabViewBase<ISSMCustomerService>, IDataErrorInfo, ICustomerViewModel
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this service is ready for the
        /// config lookup in the constructor and for every loader queued there.
        /// </summary>
        ISSMMasterDataService masterDataService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

        public EditCustomerViewModel(customerVO editedCustomer)
            : base()
        {
            // Set on the field directly, so no change notification is raised here.
            // LoadCustomerInfo later replaces it with the customer's own flag through the
            // property.
            allowContactedFlag = true;
            // While IsClear is true, a focused edit of a referral box clears the related referral
            // fields (see ChangeNameTextbox). Code that fills those fields sets it to false first,
            // so its own assignments do not wipe each other.
            IsClear = true;
            constant = new CustomerConstant();
            // The language provider is taken from the application resources under the key
            // "Language". It feeds the tab title and the message texts shown by LoadDefaultData
            // and Save.
            l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
            cache = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<ICacheManager>();
            _isShowHint = true;
            sooVis = Visibility.Collapsed;
            sourceOfOriginVis = Visibility.Collapsed;
            _attachmentList = new BindableCollection<attachmentVO>();
            AttachmentList = new BindableCollection<attachmentVO>();
            
            this.DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditCustomer");
            B_cutomerInfo = true;
            this.IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_edit.png";
            
            // Authorize must run before the history models below are given their CanView flags,
            // because it is what sets those flags. It throws a SecurityException when the user
            // lacks the edit-customer right, so the constructor fails and no tab is built.
            Authorize();
            // SelectedCustomer must be set before the history models and LoadCustomerInfo are
            // created, since they read it. A null editedCustomer makes the customerCode reads that
            // follow throw a NullReferenceException.
            this.SelectedCustomer = editedCustomer;
            // customerinfo is readonly and created here, before LoadCustomerInfo, whose property
            // setters all write into it.
            customerinfo = new CustomerInfo();

            // Only the first two dispatchers receive jobs in this class. LoadDefaultData goes on
            // the first, and the three list loaders go on the second.
            firstDispatcher = new CALDAVIODispatcher(true);
            secondDispatcher = new CALDAVIODispatcher(true);
            thirdDispatcher = new CALDAVIODispatcher(true);

            // Only the membership model gets the whole customer object. The others get just the
            // customer code.
            MembershipHistoryModel = new CustomerMembershipHistoryModel(true, this.SelectedCustomer);
            EarningHistoryModel = new CustomerEarningPointModel(false, SelectedCustomer.customerCode);
            PurchasingHistoryModel = new CustomerPurchasingHistoryModel(false, SelectedCustomer.customerCode);
            PurchasingHistoryModel.isOnline = true;
            GiftHistoryModel = new CustomerGiftHistoryModel(false, SelectedCustomer.customerCode);
            EWalletModel = new CustomerEWalletModel(false, SelectedCustomer.customerCode);

            // These are copies of the bool values at this moment. A later change to CanViewLoyalty
            // and the other permission flags does not reach the models.
            MembershipHistoryModel.CanView = CanViewLoyalty;
            EarningHistoryModel.CanView = CanViewEarningPoint;
            PurchasingHistoryModel.CanView = CanViewPurchasing;
            GiftHistoryModel.CanView = CanViewGift;
            EWalletModel.CanView = CanViewEwallet;

            // On every activation the currently chosen tab is searched again (see LoadView).
            this.Activated += EditCustomerViewModel_Activated;
            // Runs synchronously so that DateOfBirth is already filled when ProcessBirthDay reads
            // it on the next line.
            LoadCustomerInfo();
            ProcessBirthDay();

            // The lookup lists arrive through these queued jobs, not in the constructor itself.
            // Setters such as ProvinceList therefore push to the view with Execute.OnUIThread, and
            // code that needs a list must allow for it still being null.
            firstDispatcher.AddJob(new JobWithoutParam(LoadDefaultData));
            secondDispatcher.AddJob(new JobWithoutParam(LoadOrigin));
            secondDispatcher.AddJob(new JobWithoutParam(LoadConsentAtList));
            secondDispatcher.AddJob(new JobWithoutParam(LoadConsentAllowedList));
            // The config value is read synchronously here and turned into a bool by
            // ConfigUtils.ConvertToBoolean. When it is false, SourceOfOriginVis keeps the
            // Collapsed value set above and Save skips the source-origin check.
            string requiredCustomerSourceInfo = masterDataService.GetConfigValueByKey("required_customer_source_flag");            
            isCheckSourceOrigin = ConfigUtils.ConvertToBoolean(requiredCustomerSourceInfo);
            if (isCheckSourceOrigin)
            {
                SourceOfOriginVis = Visibility.Visible;
            }

            // Keeps the loyalty flag as it was when the customer was loaded. GetCustomerInfo later
            // overwrites SelectedCustomer.loyaltyFlag from the combobox, and allowContinueSave
            // compares the two.
            if (SelectedCustomer.loyaltyFlag) isLoyalty = true;
            else isLoyalty = false;
        }

        /// <summary>
        /// Set by EditCustomerViewLoad and null until then. ProvinceList and DistrictList use it to
        /// refresh their comboboxes, and Save uses it to colour the source-origin grid.
        /// </summary>
        public EditCustomerView ViewPage { get; set; }

        bool _canViewOrtherOrigin;
        public bool CanViewOrtherOrigin
        {
            get
            {
                return _canViewOrtherOrigin;
            }
            set
            {
                _canViewOrtherOrigin = value;
                this.NotifyOfPropertyChange(() => CanViewOrtherOrigin);
            }
        }

        private bool allowContactedFlag;
        public bool AllowContactedFlag
        {
            get
            {
                return allowContactedFlag;
            }
            set
            {
                allowContactedFlag = value;
                NotifyOfPropertyChange(() => AllowContactedFlag);
            }
        }

        #region Private properties

        /// <summary>
        /// IsClear is false while a lookup or a selection fills the referral name, phone and code.
        /// This keeps the TextChanged handling in ChangeNameTextbox from clearing fields the code
        /// has just set.
        /// </summary>
        bool IsClear;

        CALDAVIODispatcher firstDispatcher;
        CALDAVIODispatcher secondDispatcher;
        CALDAVIODispatcher thirdDispatcher;

        private CustomerConstant constant;

        /// <summary>
        /// Xml data provider of language instance.
        /// </summary>
        private XmlDataProvider l_xmlProvider;

        private ICacheManager cache;

        /// <summary>
        /// Set once in the constructor from the required_customer_source_flag config. When true,
        /// Save rejects a customer with no source origin ticked.
        /// </summary>
        private bool isCheckSourceOrigin;

        /// <summary>
        /// Becomes true when the validation indexer reports a broken rule or the source-origin
        /// check fails during Save. Save clears it again at the end of its try block.
        /// </summary>
        private bool hasError;

        #endregion

        #region Loading Data Region

        private bool _isShowHint;

        private BindableCollection<inventoryVO> inventoryList;

        private BindableCollection<categoryVO> associationList;
        /// <summary>
        /// RegionList and AssociationList are filled from the same association array in
        /// LoadDefaultData, so both offer the same items.
        /// </summary>
        private BindableCollection<categoryVO> regionList;

        #region Store SelectedRegion Combobox

        public BindableCollection<inventoryVO> InventoryList
        {
            get
            {
                return inventoryList;
            }
            set
            {
                inventoryList = value;
                NotifyOfPropertyChange("InventoryList");
            }
        }
        public BindableCollection<BriviRen.WSProxy.WcfMasterDataService.categoryVO> AssociationList
        {
            get
            {
                return associationList;
            }
            set
            {
                associationList = value;
                NotifyOfPropertyChange("AssociationList");
            }
        }

        public BindableCollection<BriviRen.WSProxy.WcfMasterDataService.categoryVO> RegionList
        {
            get
            {
                return regionList;
            }
            set
            {
                regionList = value;
                NotifyOfPropertyChange(() => RegionList);
            }
        }
        /// <summary>
        /// A plain auto-property with no notification. LoadDefaultData picks it by the customer's
        /// regionCode, and GetCustomerInfo writes its categoryCode back as regionCode.
        /// </summary>
        public BriviRen.WSProxy.WcfMasterDataService.categoryVO SelectedRegion { get; set; }
        #endregion
        #region Store SelectedTransaction Combobox

        private typeVO[] transactionList;
        public typeVO[] TransactionList
        {
            get
            {
                return transactionList;
            }
            set
            {
                transactionList = value;
                NotifyOfPropertyChange("TransactionList");
            }
        }
        #endregion

        #region Store Source Origin Combobox
        /// <summary>
        /// Each entry wraps one source-origin category with a Selected flag. LoadOrigin builds it
        /// from the customer's comma-separated sourceOrigin, Save counts the ticked entries, and
        /// GetCustomerInfo joins them back into a string.
        /// </summary>
        private SelectableObjectListT<BriviRen.WSProxy.WcfMasterDataService.categoryVO> _listOrigin;
        public SelectableObjectListT<BriviRen.WSProxy.WcfMasterDataService.categoryVO> ListOrigin
        {
            get
            {
                return _listOrigin;
            }
            set
            {
                _listOrigin = value;
                NotifyOfPropertyChange(() => ListOrigin);
            }
        }
        #endregion

        #region Store ConsentAt Combobox
        private BindableCollection<categoryVO> listConsentAt;
        public BindableCollection<categoryVO> ListConsentAt
        {
            get
            {
                return listConsentAt;
            }
            set
            {
                listConsentAt = value;
                NotifyOfPropertyChange(() => ListConsentAt);
            }
        }

        private categoryVO selectedConsentAt;
        public categoryVO SelectedConsentAt
        {
            get
            {
                return selectedConsentAt;
            }
            // Selecting a consent channel decides whether the consent-allowed checkboxes are
            // usable and may tick them all or clear them. The enable flag is an auto-property, so
            // it is announced by hand at the end of the setter.
            set
            {
                selectedConsentAt = value;
                NotifyOfPropertyChange(() => SelectedConsentAt);
                // The blank first entry added by LoadConsentAtList has an empty categoryCode, so
                // choosing it disables the allowed list, unticks every item and clears
                // ConsentDate.
                if (selectedConsentAt == null || string.IsNullOrWhiteSpace(selectedConsentAt.categoryCode))
                {
                    IsEnableConsentAllowed = false;
                    UnSelectConsentAllowedAll();
                    ConsentDate = null;
                }
                else
                {
                    IsEnableConsentAllowed = true;
                    // For the paper channel only, if nothing is ticked yet, every consent type is
                    // ticked and the date becomes now. For example, with two types both unticked,
                    // choosing paper ticks both and sets ConsentDate. If ListConsentAllowed is
                    // still null, as before LoadConsentAllowedList has filled it, this default is
                    // skipped.
                    if (selectedConsentAt.categoryCode == Constants.CONSENT_AT_PAPER && ListConsentAllowed != null && ListConsentAllowed.Count > 0)
                    {
                        bool isAllowNull = true;
                        foreach (SelectableObjectT<BriviRen.WSProxy.WcfMasterDataService.categoryVO> consentItem in ListConsentAllowed)
                        {
                            if (consentItem.Selected)
                            {
                                isAllowNull = false;
                            }
                        }

                        if (isAllowNull == true)
                        {
                            SelectConsentAllowedAll();
                            ConsentDate = DateTime.Now;
                        }
                    }
                }
                NotifyOfPropertyChange(() => IsEnableConsentAllowed);
            }
        }

        private DateTime? consentDate;
        public DateTime? ConsentDate
        {
            get
            {
                return consentDate;
            }
            set
            {
                consentDate = value;
                NotifyOfPropertyChange(() => ConsentDate);
            }
        }

        /// <summary>
        /// Auto-property without notification of its own. The SelectedConsentAt setter raises the
        /// change after it assigns the value.
        /// </summary>
        public bool IsEnableConsentAllowed { get; set; }
        #endregion

        #region Store ConsentAllowed Combobox
        private SelectableObjectListT<BriviRen.WSProxy.WcfMasterDataService.categoryVO> listConsentAllowed;
        public SelectableObjectListT<BriviRen.WSProxy.WcfMasterDataService.categoryVO> ListConsentAllowed
        {
            get
            {
                return listConsentAllowed;
            }
            set
            {
                listConsentAllowed = value;
                NotifyOfPropertyChange(() => ListConsentAllowed);
            }
        }
        #endregion

        #region Store LoadView
        public CustomerMembershipHistoryModel MembershipHistoryModel { get; set; }
        public CustomerEarningPointModel EarningHistoryModel { get; set; }
        public CustomerPurchasingHistoryModel PurchasingHistoryModel { get; set; }
        public CustomerGiftHistoryModel GiftHistoryModel { get; set; }
        public CustomerEWalletModel EWalletModel { get; set; }
        #endregion

        #region Store Search by Origin CheckBox
        /// <summary>
        /// Read only inside Authorize, where a false value makes construction throw.
        /// </summary>
        private bool canViewEditCustomer;
        /// <summary>
        /// Set by Authorize from the consent-form right and announced by hand, since the
        /// auto-property raises nothing itself.
        /// </summary>
        public bool CanEditConsentForm { get; set; }
        #endregion

        #region Store Search Purchasing History
        private bool _canSearchPurchasingHistory;
        public bool CanSearchPurchasingHistory
        {
            get { return _canSearchPurchasingHistory; }
            set
            {
                _canSearchPurchasingHistory = value;
                NotifyOfPropertyChange(() => CanSearchPurchasingHistory);
            }
        }
        #endregion

        #endregion
        private string store;
        public string Store
        {
            get
            {
                return store;
            }
            set
            {
                store = value;
                NotifyOfPropertyChange("Store");
            }
        }

        /// <summary>
        /// Set to 0 by SearchCustomer after the list tab is activated. It raises no change
        /// notification.
        /// </summary>
        public int SelectTabIndex { get; set; }

        private customerVO selectedCustomer;
        public customerVO SelectedCustomer
        {
            get
            {
                return selectedCustomer;
            }
            set
            {
                selectedCustomer = value;
                NotifyOfPropertyChange("SelectedCustomer");
            }
        }
        #region AdvanceSearch
        /// <summary>
        /// No change notification is raised. SearchCustomer reads the backing field as the advanced
        /// search text.
        /// </summary>
        private string keywordCustomerSearch;
        public string KeywordCustomerSearch
        {
            get
            {
                return keywordCustomerSearch;
            }
            set
            {
                keywordCustomerSearch = value;
            }
        }

        private ICommand searchCustomerCmd;
        public ICommand SearchCustomerCmd
        {
            get
            {
                return searchCustomerCmd;
            }
            set
            {
                searchCustomerCmd = value;
            }
        }

        /// <summary>
        /// Hands this view model to the main window's referral advance search. Nothing happens when
        /// the main window's DataContext is not a MainWindowModel.
        /// </summary>
        public void OpenAdvanceSearchCustomer()
        {
            MainWindowModel mainWindowModel = Application.Current.MainWindow.DataContext as MainWindowModel;
            if (mainWindowModel != null)
            {
                mainWindowModel.Open_AdvanceSearchReferred(this);
            }
        }

        private BindableCollection<customerVO> customerList;
        public BindableCollection<customerVO> CustomerList
        {
            get
            {
                return customerList;
            }
            set
            {
                customerList = value;
                NotifyOfPropertyChange("CustomerList");
            }
        }

        /// <summary>
        /// Fills the referral fields from a master-data customerVO picked in a dialog, with IsClear
        /// lowered so the assignments do not clear one another. The name is lastName then firstName
        /// with a space.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, BriviRen.WSProxy.WcfMasterDataService.customerVO selectedCustomer)
        {
            IsClear = false;
            this.ReferredByName = selectedCustomer.lastName + " " + selectedCustomer.firstName;
            string phone = "";
            // The phone joins tel1 and tel2 with " - ". For example, tel1 "0901" and tel2 "0902"
            // give "0901 - 0902", and an empty tel1 gives " - 0902".
            if (!string.IsNullOrEmpty(selectedCustomer.tel1))
            {
                phone += selectedCustomer.tel1;
            }
            if (!string.IsNullOrEmpty(selectedCustomer.tel2))
            {
                phone = phone + " - " + selectedCustomer.tel2;
            }
            this.ReferredByPhone = phone;
            this.ReferredByCode = selectedCustomer.customerCode;
            IsClear = true;
        }
        #endregion
        #region IDataErrorInfo Members
        private bool b_cutomerInfo;
        public bool B_cutomerInfo
        {
            get
            {
                return b_cutomerInfo;
            }
            set
            {
                b_cutomerInfo = value;
                NotifyOfPropertyChange("B_cutomerInfo");
            }
        }
        /// <summary>
        /// Switched on only for the duration of Revalidate inside Save. While it is false, the
        /// validation indexer reports no errors.
        /// </summary>
        bool validate;
        /// <summary>
        /// The overall error text comes from customerinfo unchanged, whatever the value of
        /// validate.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                return ((IDataErrorInfo)customerinfo).Error;
            }
        }

        /// <summary>
        /// Per-property validation is delegated to customerinfo by property name, but only while
        /// validate is true; otherwise every property reports null.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string result = null;
                if (validate)
                {
                    result = ((IDataErrorInfo)this.customerinfo)[propertyName];
                    // Makes WPF re-query the CanExecute state of commands, so anything bound to
                    // the validation result refreshes.
                    CommandManager.InvalidateRequerySuggested();

                    // Keep track of there being at least one broken rule
                    //  so that invalid data can't be saved.
                    if (result != null)
                        this.hasError = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Assigning each validated property to itself raises a change notification, so bindings
        /// read the value again and query the validation indexer while Save has validate switched
        /// on. Any broken rule found this way sets hasError.
        /// </summary>
        public void Revalidate()
        {
            this.LastName = this.LastName;
            this.FirstName = this.FirstName;
            this.Tel = this.Tel;
            this.AltTel = this.AltTel;
            this.PersonalID = this.PersonalID;
            this.DateOfBirth = this.DateOfBirth;
            this.CustomerGroup = this.CustomerGroup;
            this.BAResponsible = this.BAResponsible;
            this.Country = this.Country;
            this.Province = this.Province;
            this.District = this.District;
            // Only notified, not reassigned. Assigning SelectedDistrictString would run
            // OnSelectedDistrict, which reloads the wards and clears the ward and street
            // selections.
            this.NotifyOfPropertyChange(() => this.SelectedDistrictString);
            this.Email = this.Email;
            this.ChooseLoyalty = this.ChooseLoyalty;
            this.AllowContactedFlag = this.AllowContactedFlag;
            this.AttachmentList = this.AttachmentList;
        }

        #endregion
        #region Store Sex Combobox
        private typeVO[] sexList;

        public typeVO[] SexList
        {
            get
            {
                return sexList;
            }
            set
            {
                sexList = value;
                NotifyOfPropertyChange("SexList");
            }
        }

        private typeVO selectedSex;

        public typeVO SelectedSex
        {
            get
            {
                return selectedSex;
            }
            set
            {
                selectedSex = value;
                NotifyOfPropertyChange(() => SelectedSex);
            }
        }
        #endregion

        #region Store Image
        private string imagePath;

        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
                NotifyOfPropertyChange("ImagePath");
            }
        }
        #endregion

        #region Store Address Combobox
        private countryVO[] countryList;
        public countryVO[] CountryList
        {
            get
            {
                return countryList;
            }
            set
            {
                countryList = value;
                NotifyOfPropertyChange(() => CountryList);
            }
        }

        private countryVO selectedCountry;
        public countryVO SelectedCountry
        {
            get
            {
                return selectedCountry;
            }
            set
            {
                selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
            }
        }

        private provinceVO[] provinceList;
        public provinceVO[] ProvinceList
        {
            get
            {
                return provinceList;
            }
            set
            {
                provinceList = value;
                NotifyOfPropertyChange(() => ProvinceList);
                // The view's province box is refreshed from the name list through
                // Execute.OnUIThread, because the list can be set from a queued loader. Nothing is
                // pushed before EditCustomerViewLoad has stored the view.
                if (ViewPage != null)
                {
                    Execute.OnUIThread(() => ViewPage.PersonalProvinceCmb.UpdateSources(ProvinceListString));
                }
            }
        }

        private provinceVO selectedProvince;
        public provinceVO SelectedProvince
        {
            get
            {
                return selectedProvince;
            }
            set
            {
                selectedProvince = value;
                NotifyOfPropertyChange(() => SelectedProvince);
            }
        }

        /// <summary>
        /// Builds a new collection of province names on every read. It is null while ProvinceList
        /// is null.
        /// </summary>
        public BindableCollection<string> ProvinceListString
        {
            get
            {
                if (ProvinceList != null)
                {
                    return new BindableCollection<string>(ProvinceList.Select(x => x.provinceName));
                }
                return null;
            }
        }

        private string _SelectedProvinceString;
        public string SelectedProvinceString
        {
            get
            {
                return _SelectedProvinceString;
            }
            set
            {
                // Typing or picking a province name updates the Province text at once, even when
                // no province of that exact name exists.
                _SelectedProvinceString = value;
                Province = value;
                NotifyOfPropertyChange(() => SelectedProvinceString);
                if (!string.IsNullOrEmpty(value))
                {
                    // Names are matched with Equals, so case and spacing must agree exactly. An
                    // empty value clears SelectedProvince.
                    SelectedProvince = ProvinceList.Where(x => x.provinceName.Equals(value)).FirstOrDefault();
                }
                else
                {
                    SelectedProvince = null;
                }
                if (SelectedProvince != null)
                {
                    // A matched province loads its districts and clears the district, ward and
                    // street selections (see OnSelectedProvince).
                    OnSelectedProvince();
                }
            }
        }

        private districtVO[] districtList;
        public districtVO[] DistrictList
        {
            get
            {
                return districtList;
            }
            set
            {
                districtList = value;
                NotifyOfPropertyChange(() => DistrictList);
                if (ViewPage != null)
                {
                    // Mirrors ProvinceList: the view's district box gets the new name list on the
                    // UI thread once the view is known.
                    Execute.OnUIThread(() => ViewPage.PersonalDistrictCmb.UpdateSources(DistrictListString));
                }
            }
        }

        private districtVO selectedDistrict;
        public districtVO SelectedDistrict
        {
            get
            {
                return selectedDistrict;
            }
            set
            {
                selectedDistrict = value;
                NotifyOfPropertyChange(() => SelectedDistrict);
            }
        }

        public BindableCollection<string> DistrictListString
        {
            get
            {
                if (DistrictList != null)
                {
                    return new BindableCollection<string>(DistrictList.Select(x => x.districtName));
                }
                return null;
            }
        }

        private string _SelectedDistrictString;
        public string SelectedDistrictString
        {
            get
            {
                return _SelectedDistrictString;
            }
            set
            {
                // Works like SelectedProvinceString one level down. The District text follows the
                // value, an exact-name match sets SelectedDistrict, and a match loads the wards.
                _SelectedDistrictString = value;
                District = value;
                NotifyOfPropertyChange(() => SelectedDistrictString);
                if (!string.IsNullOrEmpty(value))
                {
                    SelectedDistrict = DistrictList.Where(x => x.districtName.Equals(value)).FirstOrDefault();
                }
                else
                {
                    SelectedDistrict = null;
                }
                if (SelectedDistrict != null)
                {
                    OnSelectedDistrict();
                }
            }
        }

        private wardVO[] wardList;
        public wardVO[] WardList
        {
            get
            {
                return wardList;
            }
            set
            {
                wardList = value;
                NotifyOfPropertyChange(() => WardList);
            }
        }

        private wardVO selectedWard;
        public wardVO SelectedWard
        {
            get
            {
                return selectedWard;
            }
            set
            {
                selectedWard = value;
                NotifyOfPropertyChange(() => SelectedWard);
            }
        }

        private streetVO[] streetList;
        public streetVO[] StreetList
        {
            get
            {
                return streetList;
            }
            set
            {
                streetList = value;
                NotifyOfPropertyChange(() => StreetList);
            }
        }

        private streetVO selectedStreet;
        public streetVO SelectedStreet
        {
            get
            {
                return selectedStreet;
            }
            set
            {
                selectedStreet = value;
                NotifyOfPropertyChange(() => SelectedStreet);
            }
        }
        #endregion

        #region Store CustomerInfo
        /// <summary>
        /// On Enter, searches the server for customers by the typed referral phone. Exactly one hit
        /// fills the name and code. Several hits open the picker dialog, whose choice arrives
        /// through OnCustomer_SelectionChanged.
        /// </summary>
        public void SearchCustomerByPhone(object obj)
        {
            KeyEventArgs e = obj as KeyEventArgs;
            if (e != null)
            {
                if (Key.Return == e.Key)
                {
                    IsClear = false;
                    CustomerAdvanceSearch_DlgModel dlg = new CustomerAdvanceSearch_DlgModel(true);
                    dlg.IsServer = true;
                    dlg.Phone = this.ReferredByPhone;
                    dlg.Search(true);
                    // With zero results nothing is filled, and IsClear stays false until a later
                    // lookup or selection sets it back.
                    if (1 == dlg.Result.Count)
                    {
                        this.ReferredByName = dlg.Result[0].lastName + " " + dlg.Result[0].firstName;
                        this.ReferredByCode = dlg.Result[0].customerCode;
                        IsClear = true;
                    }
                    else if (1 < dlg.Result.Count)
                    {
                        dlg.isSaleScreen = false;
                        // The handler bound is the OnCustomer_SelectionChanged overload whose
                        // signature matches CustomerSelectedHandler.
                        dlg.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                        MainView.WindowManager.ShowDialog(dlg);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SearchCustomerByPhone, but the search is by the typed referral name. A
        /// single hit fills the phone and code instead of the name.
        /// </summary>
        public void SearchCustomerByName(KeyEventArgs e)
        {
            KeyEventArgs keyEventArgs = e;
            if (keyEventArgs != null)
            {
                if (Key.Return == keyEventArgs.Key)
                {
                    IsClear = false;
                    CustomerAdvanceSearch_DlgModel dlg = new CustomerAdvanceSearch_DlgModel(true);
                    dlg.IsServer = true;
                    // A null ReferredByName is searched as an empty name.
                    dlg.FullName = (this.ReferredByName ?? string.Empty).Trim();
                    dlg.Search(true);
                    if (1 == dlg.Result.Count)
                    {
                        // The phone is built from tel2 and tel3 joined with "-". For example, tel2
                        // "0901" and tel3 "555" give "0901-555".
                        if (!string.IsNullOrEmpty(dlg.Result[0].tel2))
                        {
                            this.ReferredByPhone = dlg.Result[0].tel2;
                        }
                        if (!string.IsNullOrEmpty(dlg.Result[0].tel3))
                        {
                            this.ReferredByPhone = this.ReferredByPhone + "-" + dlg.Result[0].tel3;
                        }
                        
                        this.ReferredByCode = dlg.Result[0].customerCode;
                        IsClear = true;
                    }
                    else if (1 < dlg.Result.Count)
                    {
                        dlg.isSaleScreen = false;
                        dlg.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                        MainView.WindowManager.ShowDialog(dlg);
                    }
                }
            }
        }

        /// <summary>
        /// The as cast yields null rather than throwing, so a sender of another type leaves
        /// ViewPage null.
        /// </summary>
        public void EditCustomerViewLoad(object sender)
        {
            try
            {
                ViewPage = sender as EditCustomerView;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in EditCustomerViewLoad(object sender) {0} \n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Only a change made while the user is in the box counts; changes made by code while
        /// IsClear is false are ignored. Type 1 clears the referral phone and code, type 2 clears
        /// the referral name and code, and any other type does nothing.
        /// </summary>
        public void ChangeNameTextbox(TextChangedEventArgs e, int type)
        {
            if (IsClear)
            {
                if ((e.Source as TextBox).IsFocused)
                {
                    if (type == 1)
                    {
                        this.ReferredByPhone = "";
                        this.ReferredByCode = "";
                    }
                    else if (type == 2)
                    {
                        this.ReferredByName = "";
                        this.ReferredByCode = "";
                    }
                }
            }
        }
        /// <summary>
        /// Unlike ChangeNameTextbox, this one does not check IsClear, so any focused change clears
        /// the referral name.
        /// </summary>
        public void ChangePhoneTextbox(TextChangedEventArgs e)
        {
            if ((e.Source as TextBox).IsFocused)
            {
                this.ReferredByName = "";
                this.NotifyOfPropertyChange(() => this.ReferredByName);
            }
        }

        /// <summary>
        /// The cast throws an InvalidCastException when the sender is not a TextBox.
        /// </summary>
        public void LoadLastName(object sender)
        {
            ((TextBox)sender).Focus();
        }

        private BindableCollection<attachmentVO> _attachmentList;

        public attachmentVO SelectedAttachment { get; set; }

        /// <summary>
        /// Attachments loaded from the customer, plus any added by UploadAttachment.
        /// GetCustomerInfo sends the whole list back as the customer's attachments.
        /// </summary>
        public BindableCollection<attachmentVO> AttachmentList
        {
            get
            {
                return _attachmentList;
            }
            set
            {
                _attachmentList = value;
                NotifyOfPropertyChange(() => AttachmentList);
            }
        }

        public string EffectiveDate
        {
            get
            {
                string label = ResourceDelegate.Get("EffectiveDate");
                // The "BRIDATO" division gets an extra suffix on the label. Division must be non-null
                // here, or Equals throws.
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    label = label + " " + ResourceDelegate.Get("LevelDateExtend");
                }

                return label;
            }
        }

        /// <summary>
        /// Built the same way as EffectiveDate, with the same Division rule for the extra suffix.
        /// </summary>
        public string ExpiredDate
        {
            get
            {
                string label = ResourceDelegate.Get("ExpiredDate");
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    label = label + " " + ResourceDelegate.Get("LevelDateExtend");
                }

                return label;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Reads the user's rights into the Can* flags. When securityService is null, nothing is
        /// set and every flag keeps its default of false.
        /// </summary>
        private void Authorize()
        {
            if (securityService != null)
            {
                canViewEditCustomer = securityService.Authorize(ListOperationName_New.E_Customer);
                this.CanEditConsentForm = securityService.Authorize(ListOperationName_New.E_Consent_Form);
                NotifyOfPropertyChange(() => CanEditConsentForm);

                //Check permission on feature's tabs.
                if (!canViewEditCustomer)
                {
                    // Thrown before any view flag is set, so the constructor aborts.
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.E_Customer, securityService.CurrentUser.StaffCode, string.Empty);
                }
                CanViewList = securityService.Authorize(ListOperationName_New.V_Customer_L);
                CanViewEwallet = securityService.Authorize(ListOperationName_New.V_eWallet);
                CanViewPurchasing = securityService.Authorize(ListOperationName_New.V_Pur_His);
                CanViewLoyalty = securityService.Authorize(ListOperationName_New.V_Mem_His);
                CanViewMemberCar = securityService.Authorize(ListOperationName_New.V_Mem_Card);
                CanViewEarningPoint = securityService.Authorize(ListOperationName_New.V_Earning_Pts);
                CanViewGift = securityService.Authorize(ListOperationName_New.V_Received_Gift);
            }
        }
        /// <summary>
        /// Maps true to Visible and false to Collapsed.
        /// </summary>
        public Visibility ConvertBoolToVisibility(bool pBool)
        {
            Visibility var = Visibility.Hidden;
            try
            {
                if (pBool)
                    var = Visibility.Visible;
                else var = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An  Exception  in ConvertBoolToVisibility {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return var;
        }
        /// <summary>
        /// Copies the scalar fields of SelectedCustomer into the bindable properties, most of which
        /// land in customerinfo. It also resolves _customerService, which DownloadAttachment later
        /// uses.
        /// </summary>
        private void LoadCustomerInfo()
        {
            _customerService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            CompanyName = SelectedCustomer.companyName;
            // DateTime.MinValue marks an unset date; such dates are left empty instead of being
            // shown as 01/01/0001.
            if (!SelectedCustomer.joinDate.Equals(DateTime.MinValue))
            {
                this.JoinDate = SelectedCustomer.joinDate.ToString("dd/MM/yyyy");
            }
            if (!SelectedCustomer.crmJoinDate.Equals(DateTime.MinValue))
            {
                this.CrmJoinDate = SelectedCustomer.crmJoinDate.ToString("dd/MM/yyyy");
            }
            // ConvertDateTime.GetDay builds the text from the three birthday parts.
            // GetCustomerInfo later splits that text on '/' back into day, month and year.
            this.DateOfBirth = ConvertDateTime.GetDay(SelectedCustomer.birthdayDay, SelectedCustomer.birthdayMonth, SelectedCustomer.birthdayYear);
            this.LastName = SelectedCustomer.lastName;
            this.FirstName = SelectedCustomer.firstName;
            PassportNumber = SelectedCustomer.passportNumber;
            this.PersonalID = SelectedCustomer.personalId;
            Email = SelectedCustomer.email;
            // On this screen, Tel edits tel2 and AltTel edits tel3; tel1 is not shown.
            this.Tel = SelectedCustomer.tel2;
            this.AltTel = SelectedCustomer.tel3;
            this.Fax = SelectedCustomer.fax;
            this.AllowContactedFlag = SelectedCustomer.allowContactedFlag;
            if (SelectedCustomer.attachments != null)
            {
                for (int i = 0; i < SelectedCustomer.attachments.Length; i++)
                {
                    AttachmentList.Add(SelectedCustomer.attachments[i]);
                }
            }

            // The path is built even when the customer has no image name, in which case it ends at
            // the folder. File.Exists is false for a folder, so GetCustomerInfo then sends no
            // image.
            ImagePath = Config.GetInstance.Store.CustomerImagePath + @"\" + SelectedCustomer.imagePath;
            logWriter.Write("Image path:" + ImagePath, "General", 1);
            #region Load Combobox BA responsible
            if (!String.IsNullOrEmpty(SelectedCustomer.baCode))
            {
                this.BAResponsible = SelectedCustomer.baCode;
            }
            #endregion
            FacebookID = SelectedCustomer.facebookId;
            this.Note = SelectedCustomer.note;
            // A fresh two-entry list, and the entry matching the customer's loyaltyFlag is
            // preselected. GetCustomerInfo reads SelectedLoyalty back into the flag.
            this.Loyalty = new BindableCollection<string>();
            this.Loyalty.Add(Constants.LOYALTY_YES);
            this.Loyalty.Add(Constants.LOYALTY_NO);
            if (SelectedCustomer.loyaltyFlag)
            {
                this.SelectedLoyalty = Loyalty.Where(x => x.Equals(Constants.LOYALTY_YES)).SingleOrDefault();
            }
            else
            {
                this.SelectedLoyalty = Loyalty.Where(x => x.Equals(Constants.LOYALTY_NO)).SingleOrDefault();
            }

            // Only a date flagged as specified is loaded, so an unset consent date stays null.
            if (SelectedCustomer.consentDateSpecified == true)
            {
                this.ConsentDate = SelectedCustomer.consentDate;
            }
        }
        /// <summary>
        /// Runs as a queued job and fills each lookup list, then selects the customer's current
        /// value in each. Lists shared with the history tabs are handed over at the end. A lost
        /// server connection shows a warning, and other exceptions are logged and passed to the "UI
        /// Policy" handler, which decides whether to rethrow.
        /// </summary>
        public void LoadDefaultData()
        {
            try
            {
                this.AssociationList = new BindableCollection<categoryVO>();
                this.RegionList = new BindableCollection<categoryVO>();
                categoryVO[] cateForCus = masterDataService.getAllAssocition();
                if (cateForCus != null)
                {
                    this.AssociationList.AddRange(cateForCus);
                    this.RegionList.AddRange(cateForCus);
                }
                // SingleOrDefault throws when two regions share the customer's code. The exception
                // goes to the catch below and ends the rest of the loading.
                this.SelectedRegion = RegionList.Where(x => x.categoryCode == this.SelectedCustomer.regionCode).SingleOrDefault();
                if (this.SelectedRegion != null)
                {
                    this.Region = SelectedRegion.categoryName;
                }
                // The referral and address lookups run before the other lists, so a failure in
                // them also stops the loading of sex, groups, staff and the rest.
                GetReferal();
                GetAddress();
                /*************SexList***************/
                SexList = masterDataService.GetTypeByClass("CUSTOMER_SEX");

                // The numeric sex is compared as text; for example, sex 2 matches the type whose
                // code is "2". The name of the match becomes the Sex text.
                this.SelectedSex = SexList.Where(x => x.code.Equals(SelectedCustomer.sex.ToString())).SingleOrDefault();
                if (this.SelectedSex != null)
                {
                    this.Sex = this.SelectedSex.name;
                }

                /*************CustomerGroup***************/
                this.CustomerGroupList = masterDataService.getAllCustomerGroup();
                if (this.CustomerGroupList != null)
                {
                    // Deleted groups are dropped and the rest are ordered by sortOrder before the
                    // customer's group is looked up by categoryCode.
                    this.CustomerGroupList = this.CustomerGroupList.Where(x => x.deleteFlag == false).OrderBy(x => x.sortOrder).ToArray();
                }

                if (!string.IsNullOrEmpty(SelectedCustomer.customerGroupCode))
                {
                    String groupCode = SelectedCustomer.customerGroupCode;
                    this.SelectedCustomerGroup = CustomerGroupList.Where(s => (s.categoryCode.Equals(groupCode))).SingleOrDefault();
                    if (this.SelectedCustomerGroup != null)
                    {
                        this.CustomerGroup = this.SelectedCustomerGroup.categoryName;
                    }
                }

                #region Load Combobox BA responsible
                BAResponsibleSource = new BindableCollection<staffVO>();
                // Asks the user service for staff that are not deleted and hold either the BA or
                // the CM title.
                staffSCO ba = new staffSCO() { deleteFlag = false, deleteFlagSpecified = true, titleCodes = new searchTextVO { @in = new string[] { BriviRen.Framework.Constants.STAFF_TITLE_BA, BriviRen.Framework.Constants.STAFF_TITLE_CM } } };
                staffVO[] saList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>().searchStaff(ba);
                if (saList != null)
                {
                    foreach (staffVO item in saList)
                    {
                        // The account with staff code "admin" is never offered as a responsible
                        // BA.
                        if (!item.staffCode.Equals("admin"))
                        {
                            BAResponsibleSource.Add(item);
                        }

                    }
                }
                // When a staff member matches the customer's baCode, BAResponsible switches from
                // the raw code set in LoadCustomerInfo to that staff member's staffCodeName.
                this.SelectedBAResponsible = BAResponsibleSource.Where(x => x.staffCode.Equals(this.SelectedCustomer.baCode)).SingleOrDefault();
                if (this.SelectedBAResponsible != null)
                {
                    this.BAResponsible = this.SelectedBAResponsible.staffCodeName;
                }
                #endregion

                /*------------------------------------------------------------*/
                /* 3--Type Of Skin*/
                /*------------------------------------------------------------*/
                categoryVO[] typeOfSkins = masterDataService.GetCategoryByClass(CategoryConstant.TYPE_OF_SKIN);
                // Skin type, skin concern, allergies and join clubs keep the customer's stored
                // text. The category lists only feed the pickers.
                TypeOfSkinList = new BindableCollection<categoryVO>(typeOfSkins);
                TypeOfSkin = SelectedCustomer.skinType;

                /*------------------------------------------------------------*/
                /* 4--Skin Concern */
                /*------------------------------------------------------------*/
                categoryVO[] skinConcerns = masterDataService.GetCategoryByClass(CategoryConstant.SKIN_CONCERN);
                ListSkinConcern = new BindableCollection<categoryVO>(skinConcerns);
                SkinConcern = SelectedCustomer.skinConcern;

                /*------------------------------------------------------------*/
                /* 5--Allergies */
                /*------------------------------------------------------------*/
                categoryVO[] allergies = masterDataService.GetCategoryByClass(CategoryConstant.ALLERGIES);

                AllergySource = new BindableCollection<categoryVO>(allergies);
                Allergy = SelectedCustomer.allergiesInfo;

                /*------------------------------------------------------------*/
                /* 6--Join Club */
                /*------------------------------------------------------------*/
                categoryVO[] joinClubs = masterDataService.GetCategoryByClass("JOIN_CLUB");
                JoinClubSource = new BindableCollection<categoryVO>(joinClubs);
                JoinClubText = SelectedCustomer.joinClubs;

                /*------------------------------------------------------------*/
                /* 7--Inventery */
                /*------------------------------------------------------------*/
                InventoryList = new BindableCollection<inventoryVO>();
                // Asks for inventories of type 1 that are not deleted.
                inventorySCO inventorysco = new inventorySCO();
                searchNumberVO type = new searchNumberVO();
                type.eq = 1;
                type.eqSpecified = true;
                inventorysco.inventoryType = type;
                inventorysco.deleteFlag = false;
                inventorysco.deleteFlagSpecified = true;
                inventoryVO[] inventoryvos = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.ISSMInventoryService>().searchInventory(inventorysco);
                if (inventoryvos != null)
                {
                    InventoryList.AddRange(inventoryvos);
                }
                // StoreCode is an auto-property, so the display name of the customer's store is
                // announced by hand.
                if (InventoryList != null)
                {
                    inventoryVO inv = InventoryList.Where(x => x.inventoryCode == SelectedCustomer.storeCode)
                        .FirstOrDefault();
                    if (inv != null)
                    {
                        StoreCode = inv.inventoryCodeName;
                        this.NotifyOfPropertyChange(() => StoreCode);
                    }
                }
                /*------------------------------------------------------------*/
                /* 8--EarningType */
                /*------------------------------------------------------------*/

                TransactionList = masterDataService.GetTypeByClass("EARNING_POINT_TYPE");

                // The purchasing, earning-point and gift tabs filter with these lists, so they get
                // them only after the lists are filled.
                PurchasingHistoryModel.AssociationList = AssociationList;
                PurchasingHistoryModel.InventoryList = InventoryList;

                EarningHistoryModel.AssociationList = AssociationList;
                EarningHistoryModel.InventoryList = InventoryList;
                EarningHistoryModel.TransactionList = TransactionList;

                GiftHistoryModel.AssociationListGift = AssociationList;
                GiftHistoryModel.InventoryListGift = InventoryList;

            }
            catch (Exception ex)
            {
                // A lost endpoint shows a translated "ServerDisconnect" warning and is neither
                // logged nor rethrown.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(
                        LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect")
                    );

                }
                else
                {
                    logWriter.Write(string.Format("Exception when open edit customer, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }

            }
        }

        /// <summary>
        /// Rebuilds the country, province and district chain from the names stored on the customer,
        /// loading each lower level's list as it goes. Ward, street and address are copied as plain
        /// text.
        /// </summary>
        private void GetAddress()
        {
            countrySCO countrySCO = new countrySCO() { maxResult = Constants.MAX_RECORD };

            CountryList = masterDataService.GetCountriesList(countrySCO);
            Country = SelectedCustomer.country;
            SelectedCountry = CountryList.Where(x => x.countryName.Equals(SelectedCustomer.country)).SingleOrDefault();
            // Loads the provinces of the matched country and clears every lower selection. The
            // province therefore has to be matched again on the next lines.
            OnSelectedCountry();
            Province = SelectedCustomer.province;
            if (ProvinceList != null)
                SelectedProvince = ProvinceList.Where(x => x.provinceName.Equals(SelectedCustomer.province)).SingleOrDefault();
            if (SelectedProvince != null)
            {
                // Setting the province text runs OnSelectedProvince inside the setter, and the
                // explicit call below loads the districts once more.
                this.SelectedProvinceString = this.ProvinceListString.Where(x => x.Equals(this.SelectedProvince.provinceName)).FirstOrDefault();
            }
            OnSelectedProvince();

            District = SelectedCustomer.district;
            if (DistrictList != null)
                SelectedDistrict = DistrictList.Where(x => x.districtName.Equals(SelectedCustomer.district)).SingleOrDefault();
            if (SelectedDistrict != null)
            {
                this.SelectedDistrictString = this.DistrictListString.Where(x => x.Equals(this.SelectedDistrict.districtName)).FirstOrDefault();
            }
            OnSelectedDistrict();

            // Wards and streets are not matched to list entries here; only their text is restored.
            Ward = SelectedCustomer.ward;
            Street = SelectedCustomer.street;
            Address = SelectedCustomer.address1;
        }

        /// <summary>
        /// When the customer has a referral code, the referring customer is fetched so that its
        /// name and tel2-tel3 phone can be shown. For example, tel2 "0901" and tel3 "" give "0901".
        /// </summary>
        private void GetReferal()
        {
            if (!string.IsNullOrEmpty(SelectedCustomer.referalCode))
            {
                customerVO referelCustomer = dataService.getCustomerByCode(SelectedCustomer.referalCode);
                if (referelCustomer != null)
                {
                    this.ReferredByName = referelCustomer.FullName;
                    {
                        string phone = "";
                        if (!string.IsNullOrEmpty(referelCustomer.tel2))
                        {
                            phone += referelCustomer.tel2;
                        }
                        if (!string.IsNullOrEmpty(referelCustomer.tel3))
                        {
                            phone = phone + "-" + referelCustomer.tel3;
                        }
                        this.ReferredByPhone = phone;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the consent-type checkboxes. Categories are ordered by sortOrder and deleted ones
        /// are skipped. Each box is ticked from the customer's matching consent detail.
        /// </summary>
        private void LoadConsentAllowedList()
        {
            categoryVO[] cateForCus = masterDataService.GetCategoryByClass(CategoryConstant.CONSENT_FORM);
            ListConsentAllowed = new SelectableObjectListT<categoryVO>();
            if (cateForCus != null)
            {
                foreach (categoryVO category in cateForCus.OrderBy(x => x.sortOrder))
                {
                    if (!category.deleteFlag)
                    {
                        SelectableObjectT<categoryVO> item = new SelectableObjectT<categoryVO>();
                        item.Item = category;
                        if (SelectedCustomer.customerExtraInfo != null 
                            && SelectedCustomer.customerExtraInfo.consentFormVO != null 
                            && SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails != null
                            && SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails.Count() > 0)
                        {
                            // The first detail whose consentType equals the category code wins. A
                            // missing detail, or one whose allowedFlag is not specified, leaves
                            // the box unticked.
                            consentDetailVO consent = SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails.Where(y => y.consentType.Equals(category.categoryCode)).FirstOrDefault();
                            if (consent != null && consent.allowedFlagSpecified == true)
                            {
                                item.Selected = consent.allowedFlag;
                            }
                            else
                            {
                                item.Selected = false;
                            }
                        }
                        else
                        {
                            item.Selected = false;
                        }
                        ListConsentAllowed.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the consent-channel list with a blank first entry, so the user can clear the
        /// channel. When the service returns nothing, the list stays null.
        /// </summary>
        private void LoadConsentAtList()
        {
            categoryVO[] cateForCus = masterDataService.GetCategoryByClass(CategoryConstant.CONSENT_AT);
            if (cateForCus != null && cateForCus.Count() > 0)
            {
                ListConsentAt = new BindableCollection<categoryVO>();
                ListConsentAt.Add(new categoryVO() { categoryName = string.Empty, categoryCode = string.Empty });
                ListConsentAt.AddRange(cateForCus);

                if (SelectedCustomer.consentAtSpecified == true)
                {
                    // The stored int is compared as text, so consentAt 2 matches only a
                    // categoryCode of exactly "2". Setting SelectedConsentAt runs its setter rules
                    // during loading.
                    this.SelectedConsentAt = ListConsentAt.Where(x => x.categoryCode.Equals(SelectedCustomer.consentAt.ToString())).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Builds the source-origin checkboxes in categoryCode order, skipping deleted categories.
        /// Each box is ticked when its code appears in the customer's comma-separated sourceOrigin.
        /// </summary>
        private void LoadOrigin()
        {
            categoryVO[] cateForCus = masterDataService.GetCategoryByClass(CategoryConstant.SOURCE_ORIGIN);
            ListOrigin = new SelectableObjectListT<categoryVO>();
            string selectedText = SelectedCustomer.sourceOrigin;
            if (cateForCus != null)
            {
                foreach (categoryVO category in cateForCus.OrderBy(x => x.categoryCode))
                {
                    if (!category.deleteFlag)
                    {
                        SelectableObjectT<categoryVO> item = new SelectableObjectT<categoryVO>();
                        item.Item = category;
                        if (selectedText != null)
                        {
                            // The split does no trimming. For example, "01,03" ticks codes "01"
                            // and "03", while in "01, 03" the second part " 03" matches nothing.
                            if (Array.IndexOf(selectedText.Split(','), category.categoryCode) != -1)
                            {
                                item.Selected = true;
                            }
                            else
                            {
                                item.Selected = false;
                            }
                        }
                        else
                        {
                            item.Selected = false;
                        }
                        ListOrigin.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Option 0 opens the allergy picker and option 1 opens the BA-responsible picker, each as
        /// a modal dialog given this view model. Any other option does nothing.
        /// </summary>
        public void OnMultiSelectSearch(int searchOption)
        {
            logWriter.Write("Begin open searchcondition", "General", 2);
            try
            {
                switch (searchOption)
                {
                    case 0:
                        AllergyListViewModel allergyListViewModel = new AllergyListViewModel(this);
                        MainView.WindowManager.ShowDialog(allergyListViewModel);
                        break;
                    case 1:
                        BAResponsibleListViewModel baResponsibleListViewModel = new BAResponsibleListViewModel(this);
                        MainView.WindowManager.ShowDialog(baResponsibleListViewModel);
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End open searchcondition", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Runs the keyword search for non-deleted customers, first page, up to MAX_RECORD results.
        /// The results go into the open customer list tab, or into a new one, and that tab is
        /// activated.
        /// </summary>
        public void SearchCustomer()
        {
            customerSCO cus = new customerSCO()
            {
                advancedSearchText = keywordCustomerSearch,
                currentPage = 1,
                maxResult = Constants.MAX_RECORD,
                deleteFlag = false,
                deleteFlagSpecified = true
            };
            customerVO[] customerResults = base.dataService.searchCustomers(cus);
            CustomerList = new BindableCollection<customerVO>();
            if (customerResults != null)
            {
                CustomerList.AddRange(customerResults);
            }

            //Load content
            CustomersListViewModel customerListVM = MainView.GetMDIView<CustomersListViewModel>();
            if (customerListVM == null)
            {
                customerListVM = new CustomersListViewModel();
            }
            customerListVM.CustomerList = this.CustomerList;

            MainView.ActivateItem(customerListVM);
            SelectTabIndex = 0;
        }

        /// <summary>
        /// Each On*Selected method loads the next address level for the current selection and
        /// clears every selection below it. Nothing happens when the current selection is null.
        /// </summary>
        public void OnSelectedCountry()
        {
            if (SelectedCountry != null)
            {
                ProvinceList = masterDataService.GetProvincesByCountry(SelectedCountry.countryCode);
                SelectedProvince = null;
                SelectedDistrict = null;
                SelectedWard = null;
                SelectedStreet = null;
            }
        }

        public void OnSelectedProvince()
        {
            if (SelectedProvince != null)
            {
                DistrictList = masterDataService.GetDistrictsByProvince(SelectedProvince.provinceCode);
                SelectedDistrict = null;
                SelectedWard = null;
                SelectedStreet = null;
            }
        }

        public void OnSelectedDistrict()
        {
            if (SelectedDistrict != null)
            {
                WardList = masterDataService.GetWardsByDistrict(SelectedDistrict.districtCode);
                SelectedWard = null;
                SelectedStreet = null;
            }
        }

        public void OnSelectedWard()
        {
            if (SelectedWard != null)
            {
                StreetList = masterDataService.GetStreetsByWard(SelectedWard.wardCode);
                SelectedStreet = null;
            }
        }

        #region DuplicateConfig
        /// <summary>
        /// Returns the customer fields used for the duplicate check, read from the config whose key
        /// is CustomerDuplication.CLASS_NAME and split on commas. When no config matches, or its
        /// value is blank, the array holds one null element rather than being empty.
        /// </summary>
        private string[] GetDuplicateConfigs()
        {
            string[] duplicateConfigs = new string[1];
            configVO[] configVos = masterDataService.GetConfigs();
            int length = configVos == null ? 0 : configVos.Length;
            string result = "";
            for (int i = 0; i < length; i++)
            {
                // Only the first config with this key counts.
                if (configVos[i].configKey == CustomerDuplication.CLASS_NAME)
                {
                    result = configVos[i].configValue;
                    break;
                }
            }
            if (!string.IsNullOrWhiteSpace(result))
            {
                duplicateConfigs = result.Split(',');
            }

            return duplicateConfigs;
        }
        /// <summary>
        /// Sends the duplicate field list and the edited customer to the service, and returns the
        /// matching customers. A null reply becomes an empty list.
        /// </summary>
        private List<customerVO> checkDuplicate()
        {
            List<customerVO> customers = new List<customerVO>();

            string[] duplicateConfigs = GetDuplicateConfigs();

            customerVO[] result = dataService.checkDuplicatedCustomer(duplicateConfigs, SelectedCustomer);

            if (result != null)
            {
                customers.AddRange(result);
            }
            return customers;

        }
        #endregion

        /// <summary>
        /// Set select all consent allowed
        /// </summary>
        public void SelectConsentAllowedAll()
        {
            // Only unticked items are changed, and each change is announced through UIDispatcher
            // so the checkbox refreshes.
            if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
            {
                foreach (SelectableObjectT<categoryVO> item in ListConsentAllowed)
                {
                    if (item.Selected != true)
                    {
                        item.Selected = true;
                        item.NotifySelectedChanged(UIDispatcher);
                    }
                }
            }
        }

        /// <summary>
        /// Set none select all consent allowed
        /// </summary>
        public void UnSelectConsentAllowedAll()
        {
            // The counterpart of SelectConsentAllowedAll: only ticked items are changed and
            // announced.
            if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
            {
                foreach (SelectableObjectT<categoryVO> item in ListConsentAllowed)
                {
                    if (item.Selected == true)
                    {
                        item.Selected = false;
                        item.NotifySelectedChanged(UIDispatcher);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the form and applies the consent and source-origin rules, then copies the
        /// fields into SelectedCustomer. After the loyalty and duplicate prompts it sends the
        /// update, closes the tab and publishes this view model. Service business faults show their
        /// translated error code, and a lost endpoint shows a warning.
        /// </summary>
        public void Save()
        {
            try
            {
                // validate is on only while Revalidate runs, so the indexer reports errors just
                // for this pass and hasError records whether any were found.
                validate = true;
                Revalidate();
                validate = false;

                // A non-blank consent channel requires a consent date; without one an error is
                // shown and nothing is saved.
                if (selectedConsentAt != null && !string.IsNullOrWhiteSpace(selectedConsentAt.categoryCode))
                {
                    if (consentDate == null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_ERR_002"));
                        return;
                    }
                }

                // With the required flag on, no ticked origin marks the grid red, shows the
                // source-origin hint and blocks the save. A later save that has one ticked clears
                // the border and hides the hint.
                if (isCheckSourceOrigin == true)
                {
                    int count = ListOrigin.Where(x => x.Selected).Count();
                    if (count == 0)
                    {
                        ViewPage.dg_SourceOrigin.BorderBrush = Brushes.Red;
                        hasError = true;
                        SooVis = Visibility.Visible;
                    }
                    else
                    {
                        ViewPage.dg_SourceOrigin.ClearValue(Control.BorderBrushProperty);
                        SooVis = Visibility.Collapsed;
                    }

                }
                if (!hasError)
                {
                    #region Update Property
                    // GetCustomerInfo must come before allowContinueSave, because it writes the
                    // combobox choice into SelectedCustomer.loyaltyFlag, which allowContinueSave
                    // reads.
                    GetCustomerInfo();
                    bool allowSave = this.allowContinueSave();
                    
                    if (allowSave)
                    {
                        // CanSaveDuplicate is lowered before the modal duplicate dialog, which is
                        // given this view model. The save goes on only if it is true once the
                        // dialog closes.
                        List<customerVO> customerList = this.checkDuplicate();
                        if (customerList.Count != 0)
                        {
                            this.CanSaveDuplicate = false;
                            ListoutCustomerDuplicateDlgModel dlg = new ListoutCustomerDuplicateDlgModel(this, customerList);
                            dlg.DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).
                                GetLanguageByTagName("CustomersList");
                            MainView.WindowManager.ShowDialog(dlg);

                            if (!this.CanSaveDuplicate)
                            {
                                return;
                            }
                        }
                        this.dataService.updateCustomer(SelectedCustomer);


                        DialogHelper.ShowInformationMessage(
                        LanguageDOM.GetLanguageInstance(l_xmlProvider).
                        GetLanguageByTagName("MsgDataSavedSuccess"));
                        #endregion
                        
                        // After closing, this view model is published on the event aggregator, so
                        // subscribers can react to the saved customer.
                        this.TryClose();
                        IoC.Get<IEventAggregator>().Publish(this);
                    }
                }
                #region Clear data properties & Revalidate

                // Reached when the save is skipped because of errors or a declined loyalty prompt,
                // and after a successful save. Clearing hasError lets the next Save start fresh.
                hasError = false;
                #endregion
            }
            catch (Exception ex)
            {
                FaultException<BusinessException> faults = ex as FaultException<BusinessException>;
                if (faults != null)
                {
                    // The service's error code is mapped by WSErrorCode.TranslateErrorCode to a
                    // language key before it is shown.
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faults.Detail.errorCode)));
                }
                else if (faults == null && ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(
                       LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when edit customer, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
            }
        }

        /// <summary>
        /// Returns false only when the customer was loaded as loyal, the edit now turns loyalty
        /// off, and the user answers anything but Yes to the MSG_DEACTIVE_LOYALTY confirmation. For
        /// example, loaded true and now false, with the answer No, returns false.
        /// </summary>
        private bool allowContinueSave()
        {
            //  Check if the fg is true and now user uncheck this flag then show msg confirm
            if (this.isLoyalty != null && this.isLoyalty == true) // fg is true and before customer not uncheck
            {
                if (!SelectedCustomer.loyaltyFlag)// fg now is false => customer uncheck the fg
                {
                    if (DialogHelper.ShowConfirmMessage(LanguageManager.GetResource("MSG_DEACTIVE_LOYALTY")) == MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// Writes the edited values straight into SelectedCustomer, the instance given to the
        /// constructor, so they stay on it whether or not updateCustomer is called afterwards. Any
        /// exception is logged and handed to the "UI Policy" handler.
        /// </summary>
        private void GetCustomerInfo()
        {
            try
            {
                SelectedCustomer.country = Country;
                // District and province are taken from the matched list entries only. A typed name
                // that matched nothing leaves the stored value unchanged.
                if (SelectedDistrict != null)
                {
                    SelectedCustomer.district = SelectedDistrict.districtName;
                }

                if (SelectedProvince != null)
                {
                    SelectedCustomer.province = SelectedProvince.provinceName;
                }
                SelectedCustomer.ward = Ward;
                SelectedCustomer.street = Street;
                SelectedCustomer.address1 = Address;
                SelectedCustomer.companyName = CompanyName;
                SelectedCustomer.firstName = FirstName;
                SelectedCustomer.lastName = LastName;
                // fullName is last name, a space, then first name; for example "Nguyen" and "An"
                // give "Nguyen An".
                SelectedCustomer.fullName = this.LastName + " " + this.FirstName;
                SelectedCustomer.allowContactedFlag = this.AllowContactedFlag;
                SelectedCustomer.attachments = AttachmentList.ToArray();
                // Expects day/month/year text. For example, "05/11/1990" gives day 5, month 11 and
                // year 1990. For the empty mask "__/__/____", no part parses, so all three are
                // sent as not specified. Text with fewer than three parts throws and goes to the
                // catch.
                if (!string.IsNullOrEmpty(DateOfBirth))
                {
                    string[] dateOfBirth = DateOfBirth.Split('/');
                    int day;
                    if (Int32.TryParse(dateOfBirth[0], out day))
                    {
                        SelectedCustomer.birthdayDay = day;
                        SelectedCustomer.birthdayDaySpecified = true;
                    }
                    else
                    {
                        SelectedCustomer.birthdayDaySpecified = false;
                    }
                    int month;
                    if (Int32.TryParse(dateOfBirth[1], out month))
                    {
                        SelectedCustomer.birthdayMonth = month;
                        SelectedCustomer.birthdayMonthSpecified = true;
                    }
                    else
                    {
                        SelectedCustomer.birthdayMonthSpecified = false;
                    }
                    int year;
                    if (Int32.TryParse(dateOfBirth[2], out year))
                    {
                        SelectedCustomer.birthdayYear = year;
                        SelectedCustomer.birthdayYearSpecified = true;
                    }
                    else
                    {
                        SelectedCustomer.birthdayYearSpecified = false;
                    }
                }
                SelectedCustomer.passportNumber = PassportNumber;
                SelectedCustomer.personalId = PersonalID;
                SelectedCustomer.email = Email;
                SelectedCustomer.facebookId = this.FacebookID;
                SelectedCustomer.tel2 = this.Tel;
                SelectedCustomer.tel3 = this.AltTel;
                SelectedCustomer.fax = this.Fax;
                if (this.SelectedCustomerGroup != null)
                {
                    SelectedCustomer.customerGroupCode = this.SelectedCustomerGroup.categoryCode;
                }

                int sextype;

                // With no sex selected, as for a customer stored with -1, the stored value is sent
                // back. A code that does not parse is sent as 0.
                if (Int32.TryParse(this.SelectedSex == null ? SelectedCustomer.sex.ToString() : this.SelectedSex.code, out sextype))
                {
                    SelectedCustomer.sex = sextype;
                }
                else
                {
                    SelectedCustomer.sex = 0;
                }
                // Every saved customer is sent with status 1.
                SelectedCustomer.status = 1;
                // The membership rows edited in the membership tab go out with the customer.
                SelectedCustomer.membershipHistoryList = MembershipHistoryModel.MembershipHistoryArray.ToArray();
                SelectedCustomer.imageFile = new dataFile();
                // The file at ImagePath is sent only when it exists. Otherwise imageFile is null,
                // as for a customer with no image name, whose path ends at the folder.
                if (ImagePath != null && File.Exists(ImagePath))
                {
                    SelectedCustomer.imageFile = new dataFile();
                    SelectedCustomer.imageFile.file = ImageToBinary(ImagePath);
                    // The extension is the text after the last '.' in the whole path; for example
                    // "D:\pics\v1.2\face.jpg" gives "jpg".
                    string[] temp = ImagePath.Split('.');
                    SelectedCustomer.imageFile.extension = temp[temp.Length - 1];
                }
                else
                {
                    SelectedCustomer.imageFile = null;
                }

                SelectedCustomer.referalCode = ReferredByCode;
                SelectedCustomer.note = this.Note;
                // A null allergy text is sent as an empty string.
                SelectedCustomer.allergiesInfo = string.IsNullOrEmpty(this.Allergy) ? string.Empty : this.Allergy;

                if (this.SelectedBAResponsible != null)
                {
                    SelectedCustomer.baCode = this.SelectedBAResponsible.staffCode;
                }

                SelectedCustomer.skinType = TypeOfSkin;
                SelectedCustomer.skinConcern = this.SkinConcern;

                // Ticked origin codes are joined with commas, in the list's categoryCode order;
                // for example, ticked "01" and "03" give "01,03". With none ticked, an empty
                // string is sent.
                string sourceOrigin = "";
                IEnumerable<categoryVO> selectedItem = this.ListOrigin.GetAllSelectedItem();
                if (selectedItem != null && selectedItem.Count() > 0)
                {
                    sourceOrigin = string.Join(",", selectedItem.Select(x => x.categoryCode).ToArray());
                }
                SelectedCustomer.sourceOrigin = sourceOrigin;

                SelectedCustomer.joinClubs = JoinClubText;
                // Any value other than LOYALTY_YES clears the loyalty flag.
                if (SelectedLoyalty.Equals(Constants.LOYALTY_YES))
                {
                    SelectedCustomer.loyaltyFlag = true;
                }
                else
                {
                    SelectedCustomer.loyaltyFlag = false;
                }

                #region Consent Form
                if (SelectedRegion != null)
                {
                    SelectedCustomer.regionCode = this.SelectedRegion.categoryCode;
                }

                if (SelectedConsentAt != null)
                {
                    if (string.IsNullOrEmpty(SelectedConsentAt.categoryCode))
                    {
                        SelectedCustomer.consentAtSpecified = false;
                    }
                    else
                    {
                        // The channel code must be an integer string; a code that does not parse
                        // makes int.Parse throw into the catch below.
                        SelectedCustomer.consentAt = int.Parse(SelectedConsentAt.categoryCode);
                        SelectedCustomer.consentAtSpecified = true;
                    }
                }

                // The consent details are rebuilt from every checkbox, ticked or not, so the
                // customer gets one detail for each listed type. The extra-info and form objects
                // are created on demand.
                if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
                {
                    if (SelectedCustomer.customerExtraInfo == null)
                    {
                        SelectedCustomer.customerExtraInfo = new customerExtraInfoVO();
                    }
                    if (SelectedCustomer.customerExtraInfo.consentFormVO == null)
                    {
                        SelectedCustomer.customerExtraInfo.consentFormVO = new consentFormVO();
                    }
                    List<consentDetailVO> consentDetails = new List<consentDetailVO>();
                    foreach (SelectableObjectT<categoryVO> consentDetailItem in ListConsentAllowed)
                    {
                        if (consentDetailItem.Item != null)
                        {
                            consentDetails.Add(new consentDetailVO()
                            {
                                consentType = consentDetailItem.Item.categoryCode,
                                allowedFlag = consentDetailItem.Selected,
                                allowedFlagSpecified = true
                            });
                        }
                    }
                    SelectedCustomer.customerExtraInfo.consentFormVO.consentDetails = consentDetails.ToArray();

                    // A null ConsentDate leaves the customer's previous consent date and its
                    // specified flag unchanged.
                    if (consentDate != null)
                    {
                        SelectedCustomer.consentDate = (DateTime)consentDate;
                        SelectedCustomer.consentDateSpecified = true;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when get customer info for update customer, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        public void Close()
        {
            TryClose();
        }

        #region Event

        /// <summary>
        /// Only text whose every character char.IsNumber accepts gets through.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            // For example, "12" passes, while "1a" or an empty composition is blocked by setting
            // Handled.
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(char.IsNumber))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// If the clipboard text holds any character that char.IsNumber rejects, the clipboard is
        /// emptied, so the paste brings nothing. Empty text passes, since CheckCharArray returns
        /// true for an empty array.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            char[] charArray = Clipboard.GetText().ToCharArray();
            if (!CheckCharArray(charArray))
            {
                Clipboard.Clear();
            }
        }

        private bool CheckCharArray(char[] carray)
        {
            foreach (char item in carray)
            {
                if (!char.IsNumber(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only an existing file replaces ImagePath, so cancelling the dialog keeps the current
        /// image. GetCustomerInfo later reads the chosen file's bytes.
        /// </summary>
        public void File_OpenDlgImage()
        {
            try
            {
                var dlg = new OpenFileDialog();
                DialogHelper.ShowOpenFileDialog(dlg);

                MivoLix.App._fpreset();

                if (File.Exists(dlg.FileName))
                {
                    ImagePath = dlg.FileName;
                    if (!string.IsNullOrWhiteSpace(ImagePath))
                    {
                        NotifyOfPropertyChange("ImagePath");
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when open image dialog, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        #endregion Event

        #region Image Convert

        /// <summary>
        /// Returns a fixed file name under the internet-cache folder once the bytes decode as an
        /// image through System.Drawing. It returns null for null input, and also after a handled
        /// exception that the policy does not rethrow.
        /// </summary>
        public string ByteArrayToImage(byte[] byteArrayIn)
        {
            try
            {
                string path = this.GetTempFolderName() + "UserImage.png";
                if (byteArrayIn != null)
                {
                    using (MemoryStream ms = new MemoryStream(byteArrayIn))
                    {
                        System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);
                        return path;
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when convert byte to image, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;

        }

        /// <summary>
        /// Reads the whole file into a new array sized to the file length. It returns null only
        /// when the exception policy swallows a failure.
        /// </summary>
        public byte[] ImageToBinary(string pImagePath)
        {
            try
            {
                FileStream fs = new FileStream(pImagePath, FileMode.Open, FileAccess.Read);
                Byte[] bytes = new Byte[fs.Length];
                fs.Read(bytes, 0, System.Convert.ToInt32(fs.Length));
                fs.Close();
                return bytes;
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when convert image to binary, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;
        }
        /// <summary>
        /// Returns the user's internet-cache folder with a trailing backslash, creating the folder
        /// if it is missing.
        /// </summary>
        private string GetTempFolderName()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + "\\";
                if (Directory.Exists(path))
                {
                    return path;
                }

                Directory.CreateDirectory(path);
                return path;
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when get temp folder name, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return null;

        }
        #endregion
        #endregion

        #region Load Master Data

        #region StoreCode
        /// <summary>
        /// The display name of the customer's store, set by LoadDefaultData, which raises its
        /// change notification by hand.
        /// </summary>
        public string StoreCode { get; set; }
        #endregion

        #region JoinDate

        private string joinDate;

        public string JoinDate //Date
        {
            get
            {
                return joinDate;
            }
            set
            {
                joinDate = value;
                NotifyOfPropertyChange("JoinDate");
            }
        }
        #endregion

        #region CrmJoinDate

        private string crmJoinDate;

        public string CrmJoinDate //Date
        {
            get
            {
                return crmJoinDate;
            }
            set
            {
                crmJoinDate = value;
                NotifyOfPropertyChange(()=>CrmJoinDate);
            }
        }
        #endregion
        #region ShopCustomer
        #region CustomerGroup
        /// <summary>
        /// Only groups that are not deleted, ordered by sortOrder, remain after LoadDefaultData.
        /// </summary>
        private categoryVO[] customerGroupList;
        private Person[] distributorList;
        private categoryVO selectedCustomerGroup;
        public categoryVO[] CustomerGroupList
        {
            get
            {
                return customerGroupList;
            }
            set
            {
                customerGroupList = value;
                NotifyOfPropertyChange("CustomerGroupList");
            }
        }
        public Person[] DistributorList
        {
            get
            {
                return distributorList;
            }
            set
            {
                distributorList = value;
                NotifyOfPropertyChange(() => DistributorList);
            }
        }
        public categoryVO SelectedCustomerGroup
        {
            get
            {
                return selectedCustomerGroup;
            }
            set
            {

                selectedCustomerGroup = value;
                NotifyOfPropertyChange("SelectedCustomerGroup");
            }
        }
        #endregion

        #region MembershipHistory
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
                NotifyOfPropertyChange("SelectedMembershipHistory");
            }
        }
        #endregion
        #endregion

        #region TabCustomerInfo

        private int selectedIndexCusInfo;

        public int SelectedIndexCusInfo
        {
            get
            {
                return selectedIndexCusInfo;
            }
            set
            {
                selectedIndexCusInfo = value;
                NotifyOfPropertyChange("SelectedIndexCusInfo");
            }
        }

        private Visibility canChange;

        public Visibility CanChange
        {
            get
            {
                return canChange;
            }
            set
            {
                canChange = value;
                NotifyOfPropertyChange("CanChange");

            }

        }
        /// <summary>
        /// The referral name, phone and code are filled by GetReferal, the phone and name searches
        /// and the picker dialogs. ReferredByCode is what GetCustomerInfo saves as referalCode.
        /// </summary>
        private string referredByName;

        public string ReferredByName
        {
            get
            {
                return referredByName;
            }
            set
            {
                referredByName = value;
                NotifyOfPropertyChange("ReferredByName");
            }
        }

        private string referredByPhone;

        public string ReferredByPhone
        {
            get
            {
                return referredByPhone;
            }
            set
            {
                referredByPhone = value;
                NotifyOfPropertyChange("ReferredByPhone");
            }
        }

        private string referredByCode;

        public string ReferredByCode
        {
            get
            {
                return referredByCode;
            }
            set
            {
                referredByCode = value;
                NotifyOfPropertyChange("ReferredByCode");
            }
        }
        #endregion

        #region CustomerInfor
        #region Save Customer
        /// <summary>
        /// Set once in the constructor to the loyalty flag as loaded.
        /// </summary>
        private bool? isLoyalty;

        /// <summary>
        /// Holds most personal and address fields behind the pass-through properties below, and is
        /// what the IDataErrorInfo members query.
        /// </summary>
        readonly CustomerInfo customerinfo;

        public string FirstName
        {
            get
            {
                return customerinfo.FirstName;
            }
            set
            {
                customerinfo.FirstName = value;
                NotifyOfPropertyChange("FirstName");
            }
        }

        public string LastName
        {
            get
            {
                return customerinfo.LastName;
            }
            set
            {
                customerinfo.LastName = value;
                NotifyOfPropertyChange("LastName");
            }
        }

        public string Sex
        {
            get
            {
                return customerinfo.Sex;
            }
            set
            {
                customerinfo.Sex = value;
                NotifyOfPropertyChange("Sex");
            }
        }

        public string PersonalID
        {
            get
            {
                return customerinfo.PersonalID;
            }
            set
            {
                customerinfo.PersonalID = value;
                NotifyOfPropertyChange("PersonalID");
            }
        }

        public string DateOfBirth
        {
            get
            {
                return customerinfo.DateOfBirth;
            }
            set
            {
                customerinfo.DateOfBirth = value;
                NotifyOfPropertyChange("DateOfBirth");
            }
        }

        public string PassportNumber
        {
            get
            {
                return customerinfo.PassportNumber;
            }
            set
            {
                customerinfo.PassportNumber = value;
                NotifyOfPropertyChange("PassportNumber");
            }
        }

        public string CustomerGroup
        {
            get
            {
                return customerinfo.CustomerGroup;
            }
            set
            {
                customerinfo.CustomerGroup = value;
                NotifyOfPropertyChange("CustomerGroup");
            }
        }

        /// <summary>
        /// Plain auto-property, kept outside customerinfo and without notification.
        /// </summary>
        public string Distributor { get; set; }

        public string Email
        {
            get
            {
                return customerinfo.Email;
            }
            set
            {
                customerinfo.Email = value;
                NotifyOfPropertyChange("Email");
            }
        }

        public string FacebookID
        {
            get
            {
                return customerinfo.Facebook;
            }
            set
            {
                customerinfo.Facebook = value;
                NotifyOfPropertyChange("FacebookID");
            }
        }

        public string Note
        {
            get
            {
                return customerinfo.Note;
            }
            set
            {
                customerinfo.Note = value;
                NotifyOfPropertyChange("Note");
            }
        }

        public string CompanyName
        {
            get
            {
                return customerinfo.CompanyName;
            }
            set
            {
                customerinfo.CompanyName = value;
                NotifyOfPropertyChange("CompanyName");
            }
        }

        public string Tel
        {
            get
            {
                return customerinfo.Tel;
            }
            set
            {
                customerinfo.Tel = value;
                NotifyOfPropertyChange("Tel");
            }
        }

        public string AltTel
        {
            get
            {
                return customerinfo.AltTel;
            }
            set
            {
                customerinfo.AltTel = value;
                NotifyOfPropertyChange("AltTel");
            }
        }

        public string AddTel
        {
            get
            {
                return customerinfo.AddTel;
            }
            set
            {
                customerinfo.AddTel = value;
                NotifyOfPropertyChange("AddTel");
            }
        }

        public string Fax
        {
            get
            {
                return customerinfo.Fax;
            }
            set
            {
                customerinfo.Fax = value;
                NotifyOfPropertyChange("Fax");
            }
        }

        #region Store Source Loyalty Combobox
        BindableCollection<String> _loyalty;
        public BindableCollection<String> Loyalty
        {
            get
            {
                return _loyalty;
            }
            set
            {
                _loyalty = value;
                NotifyOfPropertyChange(() => Loyalty);
            }
        }

        private string _selectedLoyalty;
        /// <summary>
        /// The loyalty choice that GetCustomerInfo reads. ChooseLoyalty is a separate value kept in
        /// customerinfo, and Revalidate touches it.
        /// </summary>
        public string SelectedLoyalty
        {
            get
            {
                return _selectedLoyalty;
            }
            set
            {
                _selectedLoyalty = value;
                NotifyOfPropertyChange(() => SelectedLoyalty);
            }
        }

        private string _chooseLoyalty;
        public string ChooseLoyalty
        {
            get
            {
                return customerinfo.ChooseLoyalty;
            }
            set
            {
                customerinfo.ChooseLoyalty = value;
                NotifyOfPropertyChange(() => ChooseLoyalty);
            }
        }
        #endregion

        public string MultiValue { get; set; }

        private string allery;

        /// <summary>
        /// Allergy text is kept in this class, not in customerinfo. GetCustomerInfo sends it as
        /// allergiesInfo.
        /// </summary>
        public string Allergy
        {
            get { return allery; }
            set
            {
                allery = value;
                NotifyOfPropertyChange(() => Allergy);
            }
        }
        private string joinClubText;

        public string JoinClubText
        {
            get { return joinClubText; }
            set
            {
                joinClubText = value;
                NotifyOfPropertyChange(() => JoinClubText);
            }
        }

        #region Random
        public categoryVO SelectedTypeOfSkin { get; set; }

        private BindableCollection<categoryVO> typeOfSkins;

        private string typeOfSkin;

        public string TypeOfSkin
        {
            get { return typeOfSkin; }
            set
            {
                typeOfSkin = value;
                NotifyOfPropertyChange(() => TypeOfSkin);
            }
        }

        public BindableCollection<categoryVO> TypeOfSkinList
        {
            get { return typeOfSkins; }
            set
            {
                typeOfSkins = value;
                NotifyOfPropertyChange(() => TypeOfSkinList);
            }
        }

        private string _skinConcern;

        public string SkinConcern
        {
            get { return _skinConcern; }
            set
            {
                _skinConcern = value;
                NotifyOfPropertyChange(() => SkinConcern);
            }
        }
        private BindableCollection<categoryVO> _listSkinConcern;

        public BindableCollection<categoryVO> ListSkinConcern
        {
            get { return _listSkinConcern; }
            set
            {
                _listSkinConcern = value;
                NotifyOfPropertyChange(() => ListSkinConcern);
            }
        }

        /// <summary>
        /// Holds the customer's baCode at first, and then the matched staffCodeName once
        /// LoadDefaultData finds the staff member. The code that is saved comes from
        /// SelectedBAResponsible.
        /// </summary>
        public string BAResponsible
        {
            get
            {
                return customerinfo.BAResponsible;
            }
            set
            {
                customerinfo.BAResponsible = value;
                NotifyOfPropertyChange((() => BAResponsible));
            }
        }


        public string Region
        {
            get { return customerinfo.Region; }
            set
            {
                customerinfo.Region = value;
                NotifyOfPropertyChange(() => Region);
            }
        }

        public string Country
        {
            get
            {
                return customerinfo.Country;
            }
            set
            {
                customerinfo.Country = value;
                NotifyOfPropertyChange((() => Country));
            }
        }

        public string Province
        {
            get
            {
                return customerinfo.Province;
            }
            set
            {
                customerinfo.Province = value;
                NotifyOfPropertyChange((() => Province));
            }
        }

        public string District
        {
            get
            {
                return customerinfo.District;
            }
            set
            {
                customerinfo.District = value;
                NotifyOfPropertyChange(() => District);
            }
        }

        public string Ward
        {
            get
            {
                return customerinfo.Ward;
            }
            set
            {
                customerinfo.Ward = value;
                NotifyOfPropertyChange((() => Ward));
            }
        }

        public string Street
        {
            get
            {
                return customerinfo.Street;
            }
            set
            {
                customerinfo.Street = value;
                NotifyOfPropertyChange((() => Street));
            }
        }

        public string Address
        {
            get
            {
                return customerinfo.Address;
            }
            set
            {
                customerinfo.Address = value;
                NotifyOfPropertyChange((() => Address));
            }
        }
        #endregion

        #region Data Source
        private staffVO selectedBAResponsible;
        private BindableCollection<staffVO> baResponsibleSource;
        private BindableCollection<categoryVO> allergySource;
        private BindableCollection<categoryVO> joinClubSource;

        public staffVO SelectedBAResponsible
        {
            get { return selectedBAResponsible; }
            set
            {
                selectedBAResponsible = value;
                NotifyOfPropertyChange(() => SelectedBAResponsible);
            }
        }

        public BindableCollection<staffVO> BAResponsibleSource
        {
            get { return baResponsibleSource; }
            set
            {
                baResponsibleSource = value;
                NotifyOfPropertyChange(() => BAResponsibleSource);
            }
        }

        public BindableCollection<categoryVO> AllergySource
        {
            get { return allergySource; }
            set
            {
                allergySource = value;
                NotifyOfPropertyChange(() => AllergySource);
            }
        }

        public BindableCollection<categoryVO> JoinClubSource
        {
            get { return joinClubSource; }
            set
            {
                joinClubSource = value;
                NotifyOfPropertyChange(() => JoinClubSource);
            }
        }

        #endregion

        #endregion
        #endregion

        #endregion

        public bool CanShowHint
        {
            get
            {
                return _isShowHint;
            }
            set
            {
                _isShowHint = value;
                NotifyOfPropertyChange(() => CanShowHint);
            }
        }

        /// <summary>
        /// The hint shows when DateOfBirth is exactly the empty mask "__/__/____". A null or filled
        /// date hides it.
        /// </summary>
        public void ProcessBirthDay()
        {
            if (DateOfBirth != null && DateOfBirth.Equals("__/__/____"))
            {
                CanShowHint = true;
            }
            else
            {
                CanShowHint = false;
            }
        }

        public bool CanSaveDuplicate { get; set; }


        /// <summary>
        /// Fills the referral fields from a customer-service customerVO chosen in the picker, using
        /// fullName and tel2-tel3 joined with "-". IsClear is lowered during the assignments.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, customerVO selectedCustomer)
        {
            IsClear = false;
            this.ReferredByName = selectedCustomer.fullName;
            string phone = "";
            if (!string.IsNullOrEmpty(selectedCustomer.tel2))
            {
                phone += selectedCustomer.tel2;
            }
            if (!string.IsNullOrEmpty(selectedCustomer.tel3))
            {
                phone = phone + "-" + selectedCustomer.tel3;
            }
            this.ReferredByPhone = phone;
            this.ReferredByCode = selectedCustomer.customerCode;
            IsClear = true;
        }

        /// <summary>
        /// Flips one checkbox and announces the change through UIDispatcher so the view refreshes.
        /// </summary>
        public void CheckUncheckItem(SelectableObjectT<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(UIDispatcher);
        }

        /// <summary>
        /// The last tab index chosen, so that activation reloads the same tab.
        /// </summary>
        int indexTab = 0;

        /// <summary>
        /// Select tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectTabView(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from lists and comboboxes inside the tabs, so only
            // events raised by a TabControl itself count as a tab switch.
            if (e.OriginalSource is TabControl)
            {
                int k = (sender as TabControl).SelectedIndex;
                indexTab = k;
                LoadView(k);
            }
        }

        /// <summary>
        /// Handle ActivatedView event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void EditCustomerViewModel_Activated(object sender, EventArgs e)
        {
            LoadView(indexTab);
        }

        /// <summary>
        /// Reload view
        /// </summary>
        /// <param name="index"></param>
        private void LoadView(int index)
        {
            // Tab 1 searches the e-wallet, 2 purchasing, 3 membership, 4 earning points and 5
            // gifts. Index 0 and any other index load nothing.
            switch (index)
            {
                default:
                    break;
                case 1:
                    EWalletModel.Search(false);
                    break;
                case 2:
                    PurchasingHistoryModel.Search(false);
                    break;
                case 3:
                    MembershipHistoryModel.Search(false);
                    break;
                case 4:
                    EarningHistoryModel.Search(false);
                    break;
                case 5:
                    GiftHistoryModel.Search(false);
                    break;
            }
        }

        private enum CustomerTab
        {
            CustomerInfo = 0,
            EWallet = 1,
            Purchasing = 2,
            Membership = 3,
            Membercard = 4,
            EarningPoint = 5,
            ReceivedGift = 6
        }

        #region Visibility property
        /// <summary>
        /// The Can* flags below are set by Authorize from the user's rights. The history models
        /// copy some of them once, in the constructor.
        /// </summary>
        private bool canViewList;
        public bool CanViewList
        {
            get { return canViewList; }
            set
            {
                canViewList = value;
                NotifyOfPropertyChange(() => CanViewList);
            }
        }

        private bool _canViewEwallet;
        public bool CanViewEwallet
        {
            get { return _canViewEwallet; }
            set
            {
                _canViewEwallet = value;
                NotifyOfPropertyChange(() => CanViewEwallet);
            }
        }

        private bool _canViewPurchasing;
        public bool CanViewPurchasing
        {
            get { return _canViewPurchasing; }
            set
            {
                _canViewPurchasing = value;
                NotifyOfPropertyChange(() => CanViewPurchasing);
            }
        }

        private bool _canViewLoyalty;
        public bool CanViewLoyalty
        {
            get { return _canViewLoyalty; }
            set
            {
                _canViewLoyalty = value;
                NotifyOfPropertyChange(() => CanViewLoyalty);
            }
        }

        private bool _canViewMemberCar;
        public bool CanViewMemberCar
        {
            get { return _canViewMemberCar; }
            set
            {
                _canViewMemberCar = value;
                NotifyOfPropertyChange(() => CanViewMemberCar);
            }
        }

        private bool _canViewEarningPoint;
        public bool CanViewEarningPoint
        {
            get { return _canViewEarningPoint; }
            set
            {
                _canViewEarningPoint = value;
                NotifyOfPropertyChange(() => CanViewEarningPoint);
            }
        }

        private bool _canViewGift;
        public bool CanViewGift
        {
            get { return _canViewGift; }
            set
            {
                _canViewGift = value;
                NotifyOfPropertyChange(() => CanViewGift);
            }
        }

        private Visibility sooVis;
        /// <summary>
        /// Shows the "source origin required" hint. Save turns it on when none is ticked and off
        /// once one is.
        /// </summary>
        public Visibility SooVis
        {
            get { return sooVis; }
            set
            {
                sooVis = value;
                NotifyOfPropertyChange(() => SooVis);
            }
        }

        private Visibility sourceOfOriginVis;
        public Visibility SourceOfOriginVis
        {
            get { return sourceOfOriginVis; }
            set
            {
                sourceOfOriginVis = value;
                NotifyOfPropertyChange(() => SourceOfOriginVis);
            }
        }

        #endregion

        /// <summary>
        /// Finds the editable text box inside the ComboBox template and forces upper-case typing.
        /// Nothing happens before the template is applied.
        /// </summary>
        public void UpperCaseStreet(object sender)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                var txtSearch = comboBox.Template.FindName("PART_EditableTextBox", comboBox) as TextBox;
                if (txtSearch != null)
                {
                    txtSearch.CharacterCasing = CharacterCasing.Upper;
                }
            }
            
        }

        /// <summary>
        /// Deletes the selected attachment
        /// </summary>
        public void DeleteAttachment()
        {
            // Removes the selected attachment from the list only. The removal reaches the server
            // when Save sends the attachments array.
            AttachmentList.Remove(SelectedAttachment);
            NotifyOfPropertyChange(() => AttachmentList);
        }

        /// <summary>
        /// Uploads attachment
        /// </summary>
        public void UploadAttachment()
        {
            // Runs on the UI thread through UIDispatcher.Invoke. The chosen file is read whole and
            // stored as Base64 in dataFile with attachmentType 1, then added to the list that
            // GetCustomerInfo sends on Save.
            UIDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(delegate ()
            {
                var dlg = new OpenFileDialog();
                if (DialogHelper.ShowOpenFileDialog(dlg) == true)
                {
                    byte[] dataFile = File.ReadAllBytes(dlg.FileName);
                    var attachment = new attachmentVO
                    {
                        fileName = dlg.SafeFileName,
                        fullPath = dlg.FileName,
                        updateDate = DateTime.Now,
                        updateDateSpecified = true,
                        dataFile = Convert.ToBase64String(dataFile),
                        attachmentType = 1
                    };
                    
                    AttachmentList.Add(attachment);
                    NotifyOfPropertyChange(() => AttachmentList);
                }
            }));
        }

        /// <summary>
        /// Downloads attachment
        /// </summary>
        public void DownloadAttachment()
        {
            // The content is fetched from the server by attachmentId rather than taken from the
            // local list, then written to the path chosen in the save dialog.
            UIDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(delegate ()
            {
                var dlg = new SaveFileDialog
                {
                    FileName = SelectedAttachment.fileName,
                };
                if (DialogHelper.ShowSaveFileDialog(dlg) == true)
                {
                    byte[] dataFile = _customerService.DownloadAttachment(SelectedAttachment.attachmentId);
                    File.WriteAllBytes(dlg.FileName, dataFile);
                }
            }));
            
        }

        /// <summary>
        /// Resolved in LoadCustomerInfo; only DownloadAttachment uses it.
        /// </summary>
        private ISSMCustomerService _customerService;
     }
}
