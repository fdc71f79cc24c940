/*
 * Runs the tab for adding or editing a retail customer. The constructor loads master lists and
 * permissions. InitData then creates CustomerInfo, with defaults for a new customer or empty for
 * an edit, and CustomerInfo_LoadCustomerByCustomerCode fills it from the local database. The
 * address pickers cascade country → province → district → ward → street: each OnSelected method
 * clears the lower selections and reloads the next list. Saving validates, checks consent and
 * looks for duplicates, then GetCustomerInfo copies the form into CustomerInfo.CustomerVO. That
 * record is stored locally, queued for upload and announced through CustomerCreated or
 * CustomerUpdated. GenConsentQRCode builds the same record but sends it to a URL service and shows
 * the returned link as a QR image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.Windows;
using BriviRen.DBEntity;
using MivoLix.Models.Sales;
using MivoLix.Views.Survey;
using System.Data.Entity;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using System.Windows.Controls;
using System.Windows.Data;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.LocalService;
using BriviRen.Transformer.Survey;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Language;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfSurveyService;
using System.ServiceModel;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Threading;
using BriviRen.UserCtrls.AutoComplete;
using BriviRen.Services;
using System.Windows.Interop;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DevExpress.BarCodes;
using consentDetailVO = BriviRen.WSProxy.WcfCustomerService.consentDetailVO;
using consentFormVO = BriviRen.WSProxy.WcfCustomerService.consentFormVO;
using customerExtraInfoVO = BriviRen.WSProxy.WcfCustomerService.customerExtraInfoVO;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// The tab base class takes the customer service interface as its type argument. The
    /// constructor also resolves that interface into _customerService, which DownloadAttachment
    /// uses.
    /// </summary>
    public class CustomerForRetailViewModel : MDITabViewBase<ISSMCustomerService>, ICustomerViewModel
    {
        #region Field
        /// <summary>
        /// These three services are resolved once in the constructor from the service container.
        /// They serve master-data lookups, duplicate checks, conversion to customerVO and
        /// attachment download for the life of the tab.
        /// </summary>
        private ICustomerLocalService customerLocalService;
        private IMasterLocalService masterLocalService;
        private BindableCollection<categoryVO> listConsentAt;
        private categoryVO selectedConsentAt;
        private DateTime? consentDate;
        private SelectableObjectListT<categoryVO> listConsentAllowed;
        private ISSMCustomerService _customerService;

        /// <summary>
        /// Only OpenAdvanceSearchCustomer writes through this writer; the other methods log through
        /// the inherited logWriter.
        /// </summary>
        protected readonly LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        private bool _canViewCustomerOption = true;

        private bool _isNotEdit = true;


        private bool _canViewOrtherOrigin;
        private bool _isEdit;
        /// <summary>
        /// Gate for ChangeNameTextbox. While it is false, edits to the referral boxes don't wipe
        /// the other referral fields. SearchCustomerByPhone and OnCustomer_SelectionChanged set it
        /// false while they fill those fields in code. It is set back to true only in the
        /// single-match branch of SearchCustomerByPhone and at the end of
        /// OnCustomer_SelectionChanged.
        /// </summary>
        private bool IsClear = true;

        public delegate void CustomerHandler(object sender, string customerCode, string customerFirstName, string customerLastName, string customerPhone, bool isCustomer);

        /// <summary>
        /// Bookkeeping for CustomerCreated subscribers. RemoveAllEventDelegateCreated unsubscribes
        /// every delegate stored here and then empties the list, so it removes a handler only if
        /// that handler was also added to this list.
        /// </summary>
        public List<Delegate> delegateCreateds = new List<Delegate>();
        public delegate void CustomerUpdateHanler();

        /// <summary>
        /// Same bookkeeping for CustomerUpdated, emptied by RemoveAllEventDelegateUpdated.
        /// </summary>
        public List<Delegate> delegateUpdateds = new List<Delegate>();

        public event CustomerHandler CustomerCreated;

        public event CustomerUpdateHanler CustomerUpdated;

        private CustomerInfoForRetail _customerInfo;

        private BindableCollection<country_tbl> countryList;
        private country_tbl selectedCountry;

        private bool _isShowHint = true;

        private BindableCollection<province_tbl> provinceList;
        private string _SelectedProvinceString;

        private province_tbl selectedProvince;

        private BindableCollection<district_tbl> districtList;
        private district_tbl selectedDistrict;
        private string _SelectedDistrictString;

        private BindableCollection<ward_tbl> wardList;
        private ward_tbl selectedWard;

        private BindableCollection<street_tbl> streetList;
        private street_tbl selectedStreet;

        private BindableCollection<type_tbl> sexList;
        private type_tbl selectedSex;

        private BindableCollection<category_tbl> typeOfSkins;
        private string typeOfSkin;
        private string _skinConcern;
        private BindableCollection<category_tbl> _listSkinConcern;

        private string[] allergies;
        private string joinClubText;
        private BindableCollection<category_tbl> allergySource;

        private BindableCollection<category_tbl> joinClubSource;

        private string referredByName;
        private string referredByCode;
        private string referredByPhone;
        private string[] baResponsibles;

        private Person selectedBAResponsible;
        private BindableCollection<Person> baResponsibleSource;

        private bool allowSelectBA = true;

        private SelectableObjectListT<category_tbl> _listOrigin;
        /// <summary>
        /// Counter of the configured store, looked up in the constructor. It supplies the default
        /// region in add mode and the brand code written by GetCustomerInfo. When it is null, both
        /// steps are skipped.
        /// </summary>
        private inventory_tbl currentCounter = null;
        private BindableCollection<string> _loyalty;
        private string _selectedLoyalty;

        private BindableCollection<category_tbl> _regionList;
        private category_tbl _selectedRegion;

        private Visibility _sooVis = Visibility.Collapsed;

        private Visibility _sourceOfOriginVis = Visibility.Collapsed;

        /// <summary>
        /// Code generated by CustomerInfoForRetail in add mode. It is kept so GenerateCustomerCode
        /// can restore it after GenerateForeignCode has replaced CustomerInfo.CustomerCode.
        /// </summary>
        private string customerCodeBK = null;
        /// <summary>
        /// Set by the first GenerateForeignCode call and reused afterwards. Switching back and
        /// forth therefore keeps one generated code instead of asking GenerateID for a new one each
        /// time.
        /// </summary>
        private string foreignCodeBK = null;

        /// <summary>
        /// Raw comma-separated source-origin codes of the loaded record.
        /// CheckAndDisableForPreventEdit reads it to lock the origin picker when it is not blank.
        /// </summary>
        private string sourceOrg = string.Empty;

        public CustomerForRetailView ViewPage { get; set; }

        /// <summary>
        /// Survey-entry right read in the constructor. InitData copies it onto CustomerInfo, which
        /// doesn't exist yet at construction time.
        /// </summary>
        private bool isAuthorizeEnterSurvey = false;

        /// <summary>
        /// Read only in the constructor, where true makes the source-of-origin marker visible from
        /// the start.
        /// </summary>
        private bool isCheckSourceOrigin = false;

        /// <summary>
        /// True only when the loaded record had loyalty_flag set, null in every other case
        /// including add mode. allowContinueSave uses it to ask before a loyal customer is switched
        /// to No.
        /// </summary>
        private bool? isLoyalty = null;
        #endregion

        #region Properties

        #region CustomersList_DlgModel

        private categoryVO[] customerGroupList;

        private categoryVO selectedCustomerGroup;

        private string customerGroup = string.Empty;

        #endregion

        #region CustomerConsent

        /// <summary>
        /// Consent channel choices. The first entry, added by LoadConsentAtList, has an empty name
        /// and code and stands for no channel.
        /// </summary>
        public BindableCollection<categoryVO> ListConsentAt
        {
            get { return listConsentAt; }
            set
            {
                listConsentAt = value;
                NotifyOfPropertyChange(() => ListConsentAt);
            }
        }

        public categoryVO SelectedConsentAt
        {
            get { return selectedConsentAt; }
            set
            {
                selectedConsentAt = value;
                NotifyOfPropertyChange(() => SelectedConsentAt);
                // A null channel or the empty first entry disables the consent checkboxes, unticks
                // them all and clears the date. The UnSelect call notifies only the boxes that
                // actually change.
                if (selectedConsentAt == null || string.IsNullOrWhiteSpace(selectedConsentAt.categoryCode))
                {
                    IsEnableConsentAllowed = false;
                    UnSelectConsentAllowedAll();
                    ConsentDate = null;
                }
                else
                {
                    IsEnableConsentAllowed = true;
                    // Choosing the paper channel while no box is ticked ticks them all and stamps
                    // ConsentDate with the current time. If any box is already ticked, the
                    // existing choices and date are kept. Any other non-empty channel only enables
                    // the boxes.
                    if (selectedConsentAt.categoryCode == Constants.CONSENT_AT_PAPER)
                    {
                        if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
                        {
                            var allUnselected = true;
                            foreach (var consentAllowed in ListConsentAllowed)
                            {
                                if (consentAllowed.Selected)
                                {
                                    allUnselected = false;
                                    break;
                                }
                            }

                            if (allUnselected)
                            {
                                SelectConsentAllowedAll();
                                ConsentDate = DateTime.Now;
                            }
                        }
                    }
                }
                // IsEnableConsentAllowed is an auto-property with no notification of its own, so
                // its change is announced here after either branch.
                NotifyOfPropertyChange(() => IsEnableConsentAllowed);
            }
        }

        public DateTime? ConsentDate
        {
            get { return consentDate; }
            set
            {
                consentDate = value;
                NotifyOfPropertyChange(() => ConsentDate);
            }
        }


        /// <summary>
        /// Plain auto-property. Only the SelectedConsentAt setter raises its change notification.
        /// </summary>
        public bool IsEnableConsentAllowed { get; set; }

        /// <summary>
        /// Consent checkboxes, one per CONSENT_FORM category that isn't deleted. GetCustomerInfo
        /// turns each into a consentDetailVO with its tick state.
        /// </summary>
        public SelectableObjectListT<categoryVO> ListConsentAllowed
        {
            get { return listConsentAllowed; }
            set
            {
                listConsentAllowed = value;
                NotifyOfPropertyChange(() => ListConsentAllowed);
            }
        }

        #endregion

        #region CustomerDetail_DlgModel

        /// <summary>
        /// Tag of the screen that opened this tab. CustomerRetailViewLoad passes it to
        /// MainView.CanShowCustomerOption to decide whether the customer-type option is shown.
        /// </summary>
        public string ParentTag { get; set; }

        /// <summary>
        /// Attachment picked in the view; DeleteAttachment and DownloadAttachment act on it.
        /// </summary>
        public attachmentVO SelectedAttachment { get; set; }

        public BriviRen.Services.LocalService.Models.CustomerVO CustomerItem { get; set; }

        public bool CanViewCustomerOption
        {
            get { return _canViewCustomerOption; }
            set
            {
                _canViewCustomerOption = value;
                NotifyOfPropertyChange(() => CanViewCustomerOption);
            }
        }

        public bool CanViewOrtherOrigin
        {
            get { return _canViewOrtherOrigin; }
            set
            {
                _canViewOrtherOrigin = value;
                NotifyOfPropertyChange(() => CanViewOrtherOrigin);
            }
        }

        /// <summary>
        /// Keeps IsNotEdit the exact inverse, so the two never disagree. InitData branches on
        /// IsEdit, while the save paths test IsNotEdit.
        /// </summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                IsNotEdit = !value;
                NotifyOfPropertyChange(() => IsEdit);
            }
        }

        public bool IsNotEdit
        {
            get { return _isNotEdit; }
            set
            {
                _isNotEdit = value;
                NotifyOfPropertyChange(() => IsNotEdit);
            }
        }

        /// <summary>
        /// Auto-property. GenConsentQRCode raises its change notification by hand after assigning a
        /// new bitmap.
        /// </summary>
        public ImageSource QRImageCode { get; set; }

        #endregion

        /// <summary>
        /// Created anew by each InitData call. The load, save, consent and view-load methods all
        /// read it, so it must exist before any of them runs.
        /// </summary>
        public CustomerInfoForRetail CustomerInfo
        {
            get { return _customerInfo; }
            set
            {
                _customerInfo = value;
                NotifyOfPropertyChange(() => CustomerInfo);
            }
        }

        public BindableCollection<country_tbl> CountryList
        {
            get => countryList;
            set
            {
                countryList = value;
                NotifyOfPropertyChange("CountryList");
            }
        }

        public country_tbl SelectedCountry
        {
            get => selectedCountry;
            set
            {
                selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
            }
        }

        public bool CanShowHint
        {
            get { return _isShowHint; }
            set
            {
                _isShowHint = value;
                NotifyOfPropertyChange(() => CanShowHint);
            }
        }

        /// <summary>
        /// The hint shows only while DateOfBirth equals the untouched input mask "__/__/____". A
        /// null date or any typed character hides it.
        /// </summary>
        public void ProcessBirthDay()
        {
            if (CustomerInfo.DateOfBirth != null && CustomerInfo.DateOfBirth.Equals("__/__/____"))
            {
                CanShowHint = true;
            }
            else
            {
                CanShowHint = false;
            }
        }

        public BindableCollection<province_tbl> ProvinceList
        {
            get => provinceList;
            set
            {
                provinceList = value;
                NotifyOfPropertyChange("ProvinceList");
                // The view's province combo is refreshed with the new names through UpdateSources.
                // Before CustomerRetailViewLoad has set ViewPage, this step is skipped and only
                // the property change is raised.
                if (ViewPage != null)
                {
                    ViewPage.PersonalProvinceCmb.UpdateSources(ProvinceListString);
                }
            }
        }

        /// <summary>
        /// Built fresh on every read, one province name per entry in ProvinceList order. It is null
        /// when ProvinceList is null.
        /// </summary>
        public BindableCollection<string> ProvinceListString
        {
            get
            {
                if (ProvinceList != null)
                {
                    return new BindableCollection<string>(ProvinceList.Select(x => (x.province_name)));
                }
                else
                {
                    return null;
                }
            }
        }

        public string SelectedProvinceString
        {
            get { return _SelectedProvinceString; }
            set
            {
                _SelectedProvinceString = value;

                NotifyOfPropertyChange(() => SelectedProvinceString);

                // Maps the typed or picked name back to a province by exact, case-sensitive
                // comparison; an unknown name leaves SelectedProvince null. OnSelectedProvince
                // runs in every case but reloads districts only when a province was found.
                if (!String.IsNullOrEmpty(value))
                {
                    SelectedProvince = ProvinceList.Where(x =>
                  x.province_name.Equals(value)).FirstOrDefault();
                }
                else
                {
                    SelectedProvince = null;
                }

                OnSelectedProvince();
            }
        }

        public province_tbl SelectedProvince
        {
            get => selectedProvince;
            set
            {
                selectedProvince = value;
                NotifyOfPropertyChange("SelectedProvince");
            }
        }

        public BindableCollection<district_tbl> DistrictList
        {
            get => districtList;
            set
            {
                districtList = value;
                NotifyOfPropertyChange("DistrictList");
                if (ViewPage != null)
                {
                    // Same refresh as the province combo, for the district combo, and equally
                    // skipped while ViewPage is null.
                    ViewPage.PersonalDistrictCmb.UpdateSources(DistrictListString);
                }
            }
        }

        public district_tbl SelectedDistrict
        {
            get => selectedDistrict;
            set
            {
                selectedDistrict = value;
                NotifyOfPropertyChange("SelectedDistrict");
            }
        }
        /// <summary>
        /// Built fresh on every read from DistrictList in the same order; null when DistrictList is
        /// null.
        /// </summary>
        public BindableCollection<string> DistrictListString
        {
            get
            {
                if (DistrictList != null)
                {
                    return new BindableCollection<string>(DistrictList.Select(x => (x.district_name)));
                }
                else
                {
                    return null;
                }
            }
        }

        public string SelectedDistrictString
        {
            get { return _SelectedDistrictString; }
            set
            {
                _SelectedDistrictString = value;

                NotifyOfPropertyChange(() => SelectedDistrictString);

                // Maps the name back to a district by exact match. Unlike SelectedProvinceString,
                // this setter doesn't call OnSelectedDistrict, so wards aren't reloaded from here.
                if (!String.IsNullOrEmpty(value))
                {
                    SelectedDistrict = DistrictList.Where(x =>
                  x.district_name.Equals(value)).FirstOrDefault();
                }
                else
                {
                    SelectedDistrict = null;
                }
            }
        }

        public BindableCollection<ward_tbl> WardList
        {
            get => wardList;
            set
            {
                wardList = value;
                NotifyOfPropertyChange("WardList");
            }
        }

        public ward_tbl SelectedWard
        {
            get => selectedWard;
            set
            {
                selectedWard = value;
                NotifyOfPropertyChange("SelectedWard");
            }
        }

        public BindableCollection<street_tbl> StreetList
        {
            get => streetList;
            set
            {
                streetList = value;
                NotifyOfPropertyChange("StreetList");
            }
        }

        public street_tbl SelectedStreet
        {
            get => selectedStreet;
            set
            {
                selectedStreet = value;
                NotifyOfPropertyChange("SelectedStreet");
            }
        }

        public BindableCollection<type_tbl> SexList
        {
            get => sexList;
            set
            {
                sexList = value;
                NotifyOfPropertyChange("SexList");
            }
        }

        public type_tbl SelectedSex
        {
            get => selectedSex;
            set
            {
                selectedSex = value;
                NotifyOfPropertyChange("SelectedSex");
            }
        }

        public categoryVO SelectedTypeOfSkin { get; set; }

        public string TypeOfSkin
        {
            get => typeOfSkin;
            set
            {
                typeOfSkin = value;
                NotifyOfPropertyChange(() => TypeOfSkin);
            }
        }

        public BindableCollection<category_tbl> TypeOfSkinList
        {
            get => typeOfSkins;
            set
            {
                typeOfSkins = value;
                NotifyOfPropertyChange(() => TypeOfSkinList);
            }
        }

        public string SkinConcern
        {
            get { return _skinConcern; }
            set
            {
                _skinConcern = value;
                NotifyOfPropertyChange(() => SkinConcern);
            }
        }

        public BindableCollection<category_tbl> ListSkinConcern
        {
            get { return _listSkinConcern; }
            set
            {
                _listSkinConcern = value;
                NotifyOfPropertyChange(() => ListSkinConcern);
            }
        }

        /// <summary>
        /// Plain auto-property with no notification. The AllergyList setter and
        /// CustomerInfo_LoadCustomerByCustomerCode assign it, and GetCustomerInfo writes it to
        /// allergiesInfo.
        /// </summary>
        public string Allergy { get; set; }

        public string JoinClubText
        {
            get => joinClubText;
            set
            {
                joinClubText = value;
                NotifyOfPropertyChange(() => JoinClubText);
            }
        }

        public string[] AllergyList
        {
            get => allergies;
            set
            {
                allergies = value;

                // Keeps Allergy as the string form of the chosen array, built by
                // StringHelper.ArrayToString; a null array gives an empty string. Allergy has no
                // notification of its own, so both properties are announced here.
                if (AllergyList != null)
                {
                    Allergy = StringHelper.ArrayToString(AllergyList);
                }
                else
                {
                    Allergy = string.Empty;
                }

                NotifyOfPropertyChange(() => Allergy);
                NotifyOfPropertyChange(() => AllergyList);
            }
        }

        public BindableCollection<category_tbl> AllergySource
        {
            get => allergySource;
            set
            {
                allergySource = value;
                NotifyOfPropertyChange(() => AllergySource);
            }
        }

        public BindableCollection<category_tbl> JoinClubSource
        {
            get => joinClubSource;
            set
            {
                joinClubSource = value;
                NotifyOfPropertyChange(() => JoinClubSource);
            }
        }

        /// <summary>
        /// Reset to false just before the duplicate dialog in SaveCustomer and
        /// BuildCustomerVO4Consent. The dialog receives this view model, and the save or QR request
        /// goes ahead only if the flag is true when ShowDialog returns.
        /// </summary>
        public bool CanSaveDuplicate { get; set; }

        /// <summary>
        /// Lookup helper used by UpdateCustomerRefer. Its CustomerID is set and DoSearch run before
        /// CustomerName and CustomerPhone are read.
        /// </summary>
        public CustomerHelper CustomerHelperObj { get; private set; }

        public string ReferredByName
        {
            get => referredByName;
            set
            {
                referredByName = value;
                NotifyOfPropertyChange(() => ReferredByName);
            }
        }

        public string ReferredByCode
        {
            get => referredByCode;
            set
            {
                referredByCode = value;
                NotifyOfPropertyChange(() => ReferredByCode);
            }
        }

        public string ReferredByPhone
        {
            get => referredByPhone;
            set
            {
                referredByPhone = value;
                NotifyOfPropertyChange(() => ReferredByPhone);
            }
        }

        public string[] BAResponsibleList
        {
            get => baResponsibles;
            set
            {
                baResponsibles = value;
                NotifyOfPropertyChange(() => BAResponsibleList);
            }
        }

        public Person SelectedBAResponsible
        {
            get => selectedBAResponsible;
            set
            {
                selectedBAResponsible = value;
                NotifyOfPropertyChange(() => SelectedBAResponsible);
            }
        }

        public bool AllowSelectBA
        {
            get { return allowSelectBA; }
            set
            {
                allowSelectBA = value;
                NotifyOfPropertyChange(() => AllowSelectBA);
            }
        }

        public BindableCollection<Person> BAResponsibleSource
        {
            get => baResponsibleSource;
            set
            {
                baResponsibleSource = value;
                NotifyOfPropertyChange(() => BAResponsibleSource);
            }
        }

        public SelectableObjectListT<category_tbl> ListOrigin
        {
            get => _listOrigin;
            set
            {
                _listOrigin = value;
                NotifyOfPropertyChange(() => ListOrigin);
            }
        }

        /// <summary>
        /// Fixed two-entry list filled in the constructor. GetCustomerInfo sets loyaltyFlag true
        /// only when LOYALTY_YES is the selection.
        /// </summary>
        public BindableCollection<string> Loyalty
        {
            get => _loyalty;
            set
            {
                _loyalty = value;
                NotifyOfPropertyChange(() => Loyalty);
            }
        }

        public string SelectedLoyalty
        {
            get => _selectedLoyalty;
            set
            {
                _selectedLoyalty = value;
                NotifyOfPropertyChange(() => SelectedLoyalty);
            }
        }
        public BindableCollection<category_tbl> RegionList
        {
            get => _regionList;
            set
            {
                _regionList = value;
                NotifyOfPropertyChange(() => RegionList);
            }
        }

        public category_tbl SelectedRegion
        {
            get => _selectedRegion;
            set
            {
                _selectedRegion = value;
                NotifyOfPropertyChange(() => SelectedRegion);
            }
        }

        /// <summary>
        /// Auto-property without its own notification. Every place that changes it (the
        /// constructor, InitData, the load method and GenConsentQRCode) raises
        /// NotifyOfPropertyChange right after.
        /// </summary>
        public bool CanEditConsentForm { get; set; }

        public Visibility SooVis
        {
            get => _sooVis;
            set
            {
                _sooVis = value;
                NotifyOfPropertyChange(() => SooVis);
            }
        }

        public Visibility SourceOfOriginVis
        {
            get => _sourceOfOriginVis;
            set
            {
                _sourceOfOriginVis = value;
                NotifyOfPropertyChange(()=>SourceOfOriginVis);
            }
        }

        /// <summary>
        /// Categories of class CUSTOMER_GROUP, read once in the constructor. The load method picks
        /// the loaded record's group from it by code.
        /// </summary>
        public categoryVO[] CustomerGroupList
        {
            get
            {
                return customerGroupList;
            }
            set
            {
                customerGroupList = value;
                NotifyOfPropertyChange(() => CustomerGroupList);
            }
        }

        public categoryVO SelectedCustomerGroup
        {
            get => selectedCustomerGroup;
            set
            {
                selectedCustomerGroup = value;
                NotifyOfPropertyChange(() => SelectedCustomerGroup);
            }
        }

        public string CustomerGroup
        {
            get => customerGroup;
            set
            {
                customerGroup = value;
                NotifyOfPropertyChange(() => CustomerGroup);
            }
        }

        /// <summary>
        /// These IsEnable flags are plain auto-properties. EnableAll sets every one to true and
        /// CheckAndDisableForPreventEdit turns single ones false; both announce each change
        /// explicitly.
        /// </summary>
        public bool IsEnableJoinClub { get; set; }

        public bool IsEnableSourceOrigin { get; set; }

        public bool IsEnableAllergy { get; set; }

        public bool IsEnableSkinConcern { get; set; }

        public bool IsEnableTypeOfSkin { get; set; }

        public bool IsEnableNote { get; set; }

        public bool IsEnableRegion { get; set; }

        public bool IsEnableDistrictList { get; set; }

        public bool IsEnableProvinceList { get; set; }

        public bool IsEnableCountryList { get; set; }

        public bool IsEnableWardList { get; set; }

        public bool IsEnableStreetList { get; set; }

        public bool IsEnableAddress { get; set; }

        public bool IsEnableCustomerGroup { get; set; }

        public bool IsEnableLoyalty { get; set; }

        public bool IsEnableAllowContactedFlag { get; set; }

        public bool IsEnableEmail { get; set; }

        public bool IsEnableFacebookID { get; set; }

        public bool IsEnableAltTelephone { get; set; }

        public bool IsEnableTelephone { get; set; }

        public bool IsEnableDateOfBirth { get; set; }

        public bool IsEnablePersonalID { get; set; }

        public bool IsEnableSex { get; set; }

        public bool IsEnableFirstName { get; set; }

        public bool IsEnableLastName { get; set; }
        #endregion
        /// <summary>
        /// Resolves services, reads the survey and consent rights, and fills the master lists from
        /// local data. The BA, origin and consent lists must exist before InitData and the load
        /// method, which select items in them.
        /// </summary>
        public CustomerForRetailViewModel()
        {
            customerLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
            masterLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            _customerService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            var securityService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Security.CALDAVIOSecurityService> ();
            isAuthorizeEnterSurvey = securityService.Authorize(ListOperationName_New.E_Survey_Resp);
            // Edit-consent right. InitData replaces it with the add-consent right in add mode, and
            // the load method does the same when the record has no consent channel and this right
            // is missing.
            CanEditConsentForm = base.securityService.Authorize(ListOperationName_New.E_Consent_Form);
            NotifyOfPropertyChange(() => CanEditConsentForm);
            this.CustomerHelperObj = new CustomerHelper();

            CountryList = new BindableCollection<country_tbl>();
            List<country_tbl> listCountry = this.masterLocalService.GetCountry();
            CountryList.AddRange(listCountry);

            SexList = new BindableCollection<type_tbl>();
            var typeList = masterLocalService.SearchType("CUSTOMER_SEX");
            SexList.AddRange(typeList);

            TypeOfSkinList = new BindableCollection<category_tbl>();
            var typeOfSkins = masterLocalService.SearchCategory(BriviRen.Framework.CategoryConstant.TYPE_OF_SKIN);
            TypeOfSkinList.AddRange(typeOfSkins);

            ListSkinConcern = new BindableCollection<category_tbl>();
            var skinConcerns = masterLocalService.SearchCategory(BriviRen.Framework.CategoryConstant.SKIN_CONCERN);
            ListSkinConcern.AddRange(skinConcerns);

            AllergySource = new BindableCollection<category_tbl>();
            var allergies = masterLocalService.SearchCategory(BriviRen.Framework.CategoryConstant.ALLERGIES);
            AllergySource.AddRange(allergies);

            var joinClubs = masterLocalService.SearchCategory("JOIN_CLUB");
            // Join-club categories go straight into the collection's constructor instead of the
            // Add/AddRange pattern used for the other lists.
            JoinClubSource = new BindableCollection<category_tbl>(joinClubs);

            BAResponsibleSource = new BindableCollection<Person>();
            // LoadListBA replaces the collection just created, so the empty instance assigned on
            // the line above is discarded.
            LoadListBA();

            this.ListOrigin = new SelectableObjectListT<category_tbl>();
            LoadOrigin();

            this.ListConsentAllowed = new SelectableObjectListT<categoryVO>();
            // LoadConsentAllowedList likewise assigns a new list, replacing the empty one created
            // here.
            LoadConsentAllowedList();

            ListConsentAt = new BindableCollection<categoryVO>();
            LoadConsentAtList();

            Loyalty = new BindableCollection<string>();
            Loyalty.Add(Constants.LOYALTY_YES);
            Loyalty.Add(Constants.LOYALTY_NO);

            var regionList = masterLocalService.SearchCategory(BriviRen.Framework.CategoryConstant.ASSOCIATION);
            RegionList = new BindableCollection<category_tbl>();
            RegionList.AddRange(regionList);

            // GetCounter may return null, and every later use of currentCounter checks for that.
            currentCounter = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().GetCounter(Config.GetInstance.Store.ID);
            // The setting value goes through ConfigUtils.ConvertToBoolean; only a true result
            // shows the source-of-origin marker.
            var checkSourceValue = masterLocalService.getConfigByKey("required_customer_source_flag");
            isCheckSourceOrigin = BriviRen.Framework.ConfigUtils.ConvertToBoolean(checkSourceValue);
            if (isCheckSourceOrigin)
            {
                SourceOfOriginVis = Visibility.Visible;
            }

            CustomerGroupList = masterLocalService.GetCategoryByClass("CUSTOMER_GROUP");
        }
        
        /// <summary>
        /// Resets every field to editable and creates a fresh CustomerInfoForRetail, passing true
        /// in add mode and false in edit mode. Edit mode sets no field values here; they come from
        /// CustomerInfo_LoadCustomerByCustomerCode. Add mode fills defaults for country, sex,
        /// region, loyalty and the consent right.
        /// </summary>
        public void InitData()
        {
            EnableAll();

            if (IsEdit)
            {
                DisplayName = LanguageResource.EditCustomerForRetail;
                IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_edit.png";
                CustomerInfo = new CustomerInfoForRetail(false);
            }
            else
            {
                DisplayName = LanguageResource.AddCustomerForRetail;
                IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_add.png";
                CustomerInfo = new CustomerInfoForRetail(true);
                // The code generated for a new customer is kept before GenerateForeignCode can
                // replace it, so GenerateCustomerCode can restore it.
                customerCodeBK = CustomerInfo.CustomerCode;

                // Add mode defaults to the country whose code is C221 and, when found, loads its
                // provinces at once. SingleOrDefault throws if that code appears more than once in
                // CountryList.
                SelectedCountry = CountryList.Where(x => x.country_code == "C221").SingleOrDefault();
                if (SelectedCountry != null)
                {
                    CustomerInfo.Country = SelectedCountry.country_name;
                    OnSelectedCountry();
                }

                // Default sex is the type with code "1". CustomerInfo.Sex holds the display name,
                // while GetCustomerInfo later parses the type code of SelectedSex.
                SelectedSex = SexList.Where(x => x.type_code == "1").SingleOrDefault();
                if (SelectedSex != null)
                {
                    CustomerInfo.Sex = SelectedSex.type_name;
                }

                if (currentCounter != null)
                {
                    // Default region is the association category of the current counter. It is
                    // skipped when there is no counter, and stays null when no category code
                    // matches.
                    SelectedRegion = RegionList.Where(x => x.category_code.Equals(currentCounter.association_code)).SingleOrDefault();
                }
                if (SelectedRegion != null)
                {
                    CustomerInfo.Region = SelectedRegion.category_name;
                }

                SelectedLoyalty = Constants.LOYALTY_NO;

                // A new customer gets the add-consent right in place of the edit right read in the
                // constructor.
                CanEditConsentForm = base.securityService.Authorize(ListOperationName_New.A_Consent_Form);
                NotifyOfPropertyChange(() => CanEditConsentForm);
            }

            // Copied for both modes, after CustomerInfo has been created above.
            CustomerInfo.CanAuthorizeDoSurvey = isAuthorizeEnterSurvey;
        }
        /// <summary>
        /// Sets every field to editable on each InitData call, undoing any lock
        /// CheckAndDisableForPreventEdit left from an earlier record. Each flag is an
        /// auto-property, so each change is announced by hand.
        /// </summary>
        private void EnableAll()
        {
            IsEnableJoinClub = true;
            NotifyOfPropertyChange(() => IsEnableJoinClub);

            IsEnableSourceOrigin = true;
            NotifyOfPropertyChange(() => IsEnableSourceOrigin);

            IsEnableAllergy = true;
            NotifyOfPropertyChange(() => IsEnableAllergy);

            IsEnableSkinConcern = true;
            NotifyOfPropertyChange(() => IsEnableSkinConcern);

            IsEnableTypeOfSkin = true;
            NotifyOfPropertyChange(() => IsEnableTypeOfSkin);

            IsEnableNote = true;
            NotifyOfPropertyChange(() => IsEnableNote);

            IsEnableRegion = true;
            NotifyOfPropertyChange(() => IsEnableRegion);

            IsEnableDistrictList = true;
            NotifyOfPropertyChange(() => IsEnableDistrictList);

            IsEnableProvinceList = true;
            NotifyOfPropertyChange(() => IsEnableProvinceList);

            IsEnableCountryList = true;
            NotifyOfPropertyChange(() => IsEnableCountryList);

            IsEnableWardList = true;
            NotifyOfPropertyChange(() => IsEnableWardList);

            IsEnableStreetList = true;
            NotifyOfPropertyChange(() => IsEnableStreetList);

            IsEnableAddress = true;
            NotifyOfPropertyChange(() => IsEnableAddress);

            IsEnableCustomerGroup = true;
            NotifyOfPropertyChange(() => IsEnableCustomerGroup);

            IsEnableLoyalty = true;
            NotifyOfPropertyChange(() => IsEnableLoyalty);

            IsEnableAllowContactedFlag = true;
            NotifyOfPropertyChange(() => IsEnableAllowContactedFlag);

            AllowSelectBA = true;
            NotifyOfPropertyChange(() => AllowSelectBA);

            IsEnableEmail = true;
            NotifyOfPropertyChange(() => IsEnableEmail);

            IsEnableFacebookID = true;
            NotifyOfPropertyChange(() => IsEnableFacebookID);

            IsEnableAltTelephone = true;
            NotifyOfPropertyChange(() => IsEnableAltTelephone);

            IsEnableTelephone = true;
            NotifyOfPropertyChange(() => IsEnableTelephone);

            IsEnableDateOfBirth = true;
            NotifyOfPropertyChange(() => IsEnableDateOfBirth);

            IsEnablePersonalID = true;
            NotifyOfPropertyChange(() => IsEnablePersonalID);

            IsEnableSex = true;
            NotifyOfPropertyChange(() => IsEnableSex);

            IsEnableFirstName = true;
            NotifyOfPropertyChange(() => IsEnableFirstName);

            IsEnableLastName = true;
            NotifyOfPropertyChange(() => IsEnableLastName);
        }

        /// <summary>
        /// Reads one customer row from the local database and spreads it over CustomerInfo and the
        /// view model's selections. Pickers are matched by code or by exact name against lists
        /// loaded in the constructor. The order matters because the cascade methods clear lower
        /// address selections. The shared SQL connections are closed after the context is disposed.
        /// </summary>
        public void CustomerInfo_LoadCustomerByCustomerCode(string customerCode)
        {
            using (var DBContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var customer_entity = DBContext.customer_tbl.Where(c => c.customer_code == customerCode).FirstOrDefault<BriviRen.DBEntity.customer_tbl>();

                CustomerInfo.CustomerCode = customer_entity.customer_code;
                CustomerInfo.FirstName = customer_entity.first_name;
                CustomerInfo.LastName = customer_entity.last_name;
                CustomerInfo.Channel = customer_entity.channel;
                CustomerInfo.StoreCode = customer_entity.store_code;
                CustomerInfo.AllowContactedFlag = customer_entity.allow_contacted_flag;

                // Attachments are stored as a JSON array. Their dates are parsed with the pattern
                // yyyyMMdd HH:mm:ss; without this converter that text wouldn't be read as a date.
                if (customer_entity.attachments != null && customer_entity.attachments.Length > 0)
                {
                    IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
                    dateTimeConverter.DateTimeFormat = "yyyyMMdd HH:mm:ss";

                    BindableCollection<attachmentVO> attachmentList = JsonConvert.DeserializeObject<BindableCollection<attachmentVO>>(customer_entity.attachments, dateTimeConverter);
                    CustomerInfo.Attachments = attachmentList;
                }

                // The stored numeric sex is compared as text with the type codes, so sex 1 matches
                // type_code "1". With no match, CustomerInfo.Sex keeps whatever it held before.
                SelectedSex = SexList.Where(x => x.type_code.Equals(customer_entity.sex.ToString()))
                    .SingleOrDefault();
                if (SelectedSex != null)
                {
                    CustomerInfo.Sex = SelectedSex.type_name;
                }

                CustomerInfo.DateOfBirth = ConvertDateTime.GetDay(customer_entity.birthday_day, customer_entity.birthday_month, customer_entity.birthday_year);
                CustomerInfo.PersonalID = customer_entity.personal_id;
                // The form's Telephone reads tel_2 and AltTelephone reads tel_3, the same columns
                // GetCustomerInfo writes through tel2 and tel3.
                CustomerInfo.Telephone = customer_entity.tel_2;
                CustomerInfo.AltTelephone = customer_entity.tel_3;

                CustomerInfo.FacebookID = customer_entity.facebook_id;
                CustomerInfo.Email = customer_entity.email;

                SelectedBAResponsible = BAResponsibleSource.Where(x => x.Code.Equals(customer_entity.ba_code)).SingleOrDefault();

                // A stored BA code that isn't among this store's BA/CM staff is added as a
                // placeholder showing only the code. The saved value is then displayed and written
                // back unchanged, and the BA picker is locked.
                if (SelectedBAResponsible == null && !String.IsNullOrEmpty(customer_entity.ba_code))
                {
                    BAResponsibleSource.Add(new Person() { Code = customer_entity.ba_code, DisplayText = customer_entity.ba_code });

                    SelectedBAResponsible = BAResponsibleSource.Where(x => x.Code.Equals(customer_entity.ba_code)).SingleOrDefault();

                    AllowSelectBA = false;
                }

                // Region is matched by category code; no match leaves CustomerInfo.Region
                // unchanged.
                SelectedRegion = RegionList.Where(x => x.category_code.Equals(customer_entity.region_code)).SingleOrDefault();

                if (SelectedRegion != null)
                {
                    CustomerInfo.Region = SelectedRegion.category_name;
                }

                CustomerInfo.Country = customer_entity.country;
                SelectedCountry = CountryList.Where(x => x.country_name.Equals(customer_entity.country)).SingleOrDefault();

                // OnSelectedCountry clears the province, district, ward and street selections and
                // reloads provinces, so the province can only be matched after this call.
                OnSelectedCountry();

                CustomerInfo.Province = customer_entity.province;
                if (ProvinceList != null)
                {
                    SelectedProvince = ProvinceList.Where(x => x.province_name.Equals(customer_entity.province))
                        .SingleOrDefault();
                }

                if (SelectedProvince != null)
                {
                    // Setting SelectedProvinceString resolves the province again by name and runs
                    // OnSelectedProvince, which loads its districts.
                    SelectedProvinceString = ProvinceListString.Where(x => x.Equals(SelectedProvince.province_name)).FirstOrDefault();
                }

                // This runs even when no province matched; it then does nothing because
                // SelectedProvince is null.
                OnSelectedProvince();

                CustomerInfo.District = customer_entity.district;
                // District is matched against the list just loaded. Ward and street are not
                // matched to list items; only their text is copied into CustomerInfo.
                if (DistrictList != null)
                {
                    SelectedDistrict = DistrictList.Where(x => x.district_name.Equals(customer_entity.district))
                        .SingleOrDefault();
                    if (SelectedDistrict != null)
                    {
                        SelectedDistrictString = DistrictListString.Where(x => x.Equals(SelectedDistrict.district_name)).FirstOrDefault();
                    }
                }

                CustomerInfo.Ward = customer_entity.ward;

                CustomerInfo.Street = customer_entity.street;

                CustomerInfo.Address = customer_entity.address_1;

                ReferredByCode = customer_entity.referal_code;
                // Fills the referrer's name and phone by looking the stored referral code up
                // through CustomerHelper.
                UpdateCustomerRefer(customer_entity.referal_code);

                CustomerInfo.Note = customer_entity.note;

                TypeOfSkin = customer_entity.skin_type;
                SkinConcern = customer_entity.skin_concern;
                Allergy = customer_entity.allergies_info;
                JoinClubText = customer_entity.join_clubs;

                sourceOrg = customer_entity.source_origin;
                if (!string.IsNullOrEmpty(sourceOrg))
                {
                    // Source origin is a comma-separated list of category codes: "S1,S3" ticks the
                    // origins with codes S1 and S3. Codes without a matching origin are skipped.
                    string[] temp = sourceOrg.Split(',');
                    for (var i = 0; i < temp.Length; i++)
                    {
                        var selectedOrigin =
                            ListOrigin
                                .Where(x => x.Item.@category_code == temp[i])
                                .SingleOrDefault();
                        if (selectedOrigin != null)
                        {
                            selectedOrigin.Selected = true;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(customer_entity.extra_info))
                {
                    // The whole extra-info object is kept in CustomerInfo.ExtraInfo so
                    // GetCustomerInfo can write it back. Each consent checkbox takes the allowed
                    // flag of the detail with its category code; boxes with no detail stay
                    // unticked.
                    customerExtraInfoVO customerExtraInfoVO = JsonConvert.DeserializeObject<customerExtraInfoVO>(customer_entity.extra_info);
                    CustomerInfo.ExtraInfo = customerExtraInfoVO;
                    if (customerExtraInfoVO != null && customerExtraInfoVO.consentFormVO != null &&
                        customerExtraInfoVO.consentFormVO.consentDetails != null)
                    {
                        foreach (var consentAllowed in ListConsentAllowed)
                        {
                            var consentDetailVO =
                                customerExtraInfoVO.consentFormVO.consentDetails
                                    .Where(y => y.consentType.Equals(consentAllowed.Item.categoryCode)).FirstOrDefault();
                            if (consentDetailVO != null)
                            {
                                consentAllowed.Selected = consentDetailVO.allowedFlag;
                            }
                        }
                    }
                }

                if (customer_entity.consent_at.HasValue)
                {
                    // Runs the SelectedConsentAt setter's rules. A code missing from the list
                    // gives null, which unticks every box. Paper consent with no box ticked ticks
                    // all and stamps the current time, which the stored consent date below
                    // replaces when present.
                    SelectedConsentAt = listConsentAt
                        .Where(x => x.categoryCode.Equals(customer_entity.consent_at.ToString())).FirstOrDefault();
                }
                else if (!CanEditConsentForm)
                {
                    // With no stored channel and no edit right, the add-consent right is used, so
                    // consent can still be captured for a record that never had any.
                    CanEditConsentForm = base.securityService.Authorize(ListOperationName_New.A_Consent_Form);
                    NotifyOfPropertyChange(() => CanEditConsentForm);
                }
                if (customer_entity.consent_date.HasValue)
                {
                    ConsentDate = customer_entity.consent_date;
                }

                //Loyalty
                if (customer_entity.loyalty_flag)
                {
                    // Remembering the loaded Yes in isLoyalty lets allowContinueSave ask before
                    // the customer is switched to No.
                    SelectedLoyalty = Loyalty.Where(x => x.Equals(Constants.LOYALTY_YES)).SingleOrDefault();
                    isLoyalty = true;
                }
                else
                {
                    SelectedLoyalty = Loyalty.Where(x => x.Equals(Constants.LOYALTY_NO)).SingleOrDefault();
                    isLoyalty = null;
                }
                //Customer group
                SelectedCustomerGroup =
                    this.CustomerGroupList.Where(x => x.categoryCode.Equals(customer_entity.customer_group_code))
                        .FirstOrDefault();

                if (SelectedCustomerGroup != null)
                {
                    // Group is matched by category code with FirstOrDefault, so a repeated code
                    // picks the first match rather than throwing.
                    CustomerInfo.CustomerGroup = SelectedCustomerGroup.categoryName;
                }

                CustomerInfo.CustomerBarcode = customer_entity.crpv_customer_code;
            }
            // Called after the using block has disposed the context.
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
        }

        /// <summary>
        ///  Data required should be disabled if prefilled
        /// </summary>
        public void CheckAndDisableForPreventEdit()
        {
            // Each field is locked only when it already holds a value. The change is announced
            // even when the flag stays as it was. Nothing here sets a flag back to true; that is
            // EnableAll's job.
            if (!string.IsNullOrWhiteSpace(JoinClubText))
            {
                IsEnableJoinClub = false;
            }
            NotifyOfPropertyChange(() => IsEnableJoinClub);

            // Reads the raw stored origin string rather than the checkbox list, so only origins
            // that came from the database lock the picker.
            if (!string.IsNullOrWhiteSpace(sourceOrg))
            {
                IsEnableSourceOrigin = false;
            }
            NotifyOfPropertyChange(() => IsEnableSourceOrigin);

            if (!string.IsNullOrWhiteSpace(Allergy))
            {
                IsEnableAllergy = false;
            }
            NotifyOfPropertyChange(() => IsEnableAllergy);

            if (!string.IsNullOrWhiteSpace(SkinConcern))
            {
                IsEnableSkinConcern = false;
            }
            NotifyOfPropertyChange(() => IsEnableSkinConcern);

            if (!string.IsNullOrWhiteSpace(typeOfSkin))
            {
                IsEnableTypeOfSkin = false;
            }
            NotifyOfPropertyChange(() => IsEnableTypeOfSkin);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Note))
            {
                IsEnableNote = false;
            }
            NotifyOfPropertyChange(() => IsEnableNote);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Region))
            {
                IsEnableRegion = false;
            }
            NotifyOfPropertyChange(() => IsEnableRegion);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.District))
            {
                IsEnableDistrictList = false;
            }
            NotifyOfPropertyChange(() => IsEnableDistrictList);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Province))
            {
                IsEnableProvinceList = false;
            }
            NotifyOfPropertyChange(() => IsEnableProvinceList);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Country))
            {
                IsEnableCountryList = false;
            }
            NotifyOfPropertyChange(() => IsEnableCountryList);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Ward))
            {
                IsEnableWardList = false;
            }
            NotifyOfPropertyChange(() => IsEnableWardList);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Street))
            {
                IsEnableStreetList = false;
            }
            NotifyOfPropertyChange(() => IsEnableStreetList);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Address))
            {
                IsEnableAddress = false;
            }
            NotifyOfPropertyChange(() => IsEnableAddress);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.CustomerGroup))
            {
                IsEnableCustomerGroup = false;
            }
            NotifyOfPropertyChange(() => IsEnableCustomerGroup);

            if (!string.IsNullOrWhiteSpace(SelectedLoyalty))
            {
                IsEnableLoyalty = false;
            }
            NotifyOfPropertyChange(() => IsEnableLoyalty);

            // The contact flag locks when it is false, not when it is set. A customer who hasn't
            // allowed contact can't be switched here, while one who has can still be changed.
            if (!CustomerInfo.AllowContactedFlag)
            {
                IsEnableAllowContactedFlag = false;
            }
            NotifyOfPropertyChange(() => IsEnableAllowContactedFlag);


            // AllowSelectBA raises its own notification in its setter, so no explicit call
            // follows.
            if (SelectedBAResponsible != null)
            {
                AllowSelectBA = false;
            }

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Email))
            {
                IsEnableEmail = false;
            }
            NotifyOfPropertyChange(() => IsEnableEmail);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.FacebookID))
            {
                IsEnableFacebookID = false;
            }
            NotifyOfPropertyChange(() => IsEnableFacebookID);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.AltTelephone))
            {
                IsEnableAltTelephone = false;
            }
            NotifyOfPropertyChange(() => IsEnableAltTelephone);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Telephone))
            {
                IsEnableTelephone = false;
            }
            NotifyOfPropertyChange(() => IsEnableTelephone);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.DateOfBirth))
            {
                IsEnableDateOfBirth = false;
            }
            NotifyOfPropertyChange(() => IsEnableDateOfBirth);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.PersonalID))
            {
                IsEnablePersonalID = false;
            }
            NotifyOfPropertyChange(() => IsEnablePersonalID);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.Sex))
            {
                IsEnableSex = false;
            }
            NotifyOfPropertyChange(() => IsEnableSex);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.FirstName))
            {
                IsEnableFirstName = false;
            }
            NotifyOfPropertyChange(() => IsEnableFirstName);

            if (!string.IsNullOrWhiteSpace(CustomerInfo.LastName))
            {
                IsEnableLastName = false;
            }
            NotifyOfPropertyChange(() => IsEnableLastName);
        }

        public void CheckUncheckItem(SelectableObjectT<category_tbl> catalogTbl)
        {
            // Flips the tick and raises the change through the UI dispatcher so the bound checkbox
            // shows the new state.
            catalogTbl.Selected = !catalogTbl.Selected;

            catalogTbl.NotifySelectedChanged(UIDispatcher);
        }
        public void CheckUncheckConsentAllowed(SelectableObjectT<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(UIDispatcher);
        }

        /// <summary>
        /// The view passes the text box to focus; sender must be a TextBox or the cast throws.
        /// </summary>
        public void LoadLastName(object sender)
        {
            var textBox = (TextBox)sender;
            textBox.Focus();
        }

        /// <summary>
        /// Resets the referral code and phone and the skin, allergy and join-club text. The
        /// referrer name and every other field keep their values.
        /// </summary>
        public void Clear()
        {
            ReferredByCode = string.Empty;
            ReferredByPhone = string.Empty;
            TypeOfSkin = string.Empty;
            Allergy = string.Empty;
            JoinClubText = string.Empty;
        }

        public void SelectConsentAllowedAll()
        {
            if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
            {
                // Only items that actually change are set and notified, so an already ticked box
                // raises no event.
                foreach (var consentAllowed in ListConsentAllowed)
                {
                    if (!consentAllowed.Selected)
                    {
                        consentAllowed.Selected = true;
                        consentAllowed.NotifySelectedChanged(UIDispatcher);
                    }
                }
            }
        }

        public void UnSelectConsentAllowedAll()
        {
            if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
            {
                foreach (var consentAllowed in ListConsentAllowed)
                {
                    if (consentAllowed.Selected)
                    {
                        consentAllowed.Selected = false;
                        consentAllowed.NotifySelectedChanged(UIDispatcher);
                    }
                }
            }
        }

        /// <summary>
        /// Consent checkboxes come from the CONSENT_FORM categories in sortOrder, skipping deleted
        /// ones and starting unticked. A null result leaves an empty list.
        /// </summary>
        private void LoadConsentAllowedList()
        {
            var categoryVOArr = masterLocalService.GetCategoryByClass(CategoryConstant.CONSENT_FORM);
            this.ListConsentAllowed = new SelectableObjectListT<categoryVO>();
            if (categoryVOArr != null)
            {
                foreach (var catalogVO in categoryVOArr.OrderBy(x => x.sortOrder))
                {
                    if (!catalogVO.deleteFlag)
                    {
                        var catalogTbl = new SelectableObjectT<categoryVO>();
                        catalogTbl.Item = catalogVO;
                        catalogTbl.Selected = false;
                        ListConsentAllowed.Add(catalogTbl);
                    }
                }
            }
        }

        private void LoadConsentAtList()
        {
            var consentAtArr = masterLocalService.GetCategoryByClass(CategoryConstant.CONSENT_AT);
            if (consentAtArr != null && consentAtArr.Count() > 0)
            {
                ListConsentAt = new BindableCollection<categoryVO>();

                // The empty entry stands for "no consent channel". SelectedConsentAt and
                // GetCustomerInfo treat an empty code as not specified. If the class has no
                // categories, this block is skipped and the list stays the empty one made in the
                // constructor.
                ListConsentAt.Add(new categoryVO() { categoryName = string.Empty, categoryCode = string.Empty });
                ListConsentAt.AddRange(consentAtArr);
            }
        }

        private void UpdateCustomerRefer(string customerCode)
        {
            // DoSearch uses CustomerID, so the code must be set first. The name and phone it
            // yields replace the current referral fields, even when they are empty.
            this.CustomerHelperObj.CustomerID = customerCode;
            this.CustomerHelperObj.DoSearch();

            this.ReferredByName = this.CustomerHelperObj.CustomerName;
            this.ReferredByPhone = this.CustomerHelperObj.CustomerPhone;
        }

        public void CheckBAResponsible(string[] list, SelectableObjectList<Person> stList)
        {
            // Ticks each item whose code appears in list, stopping the inner scan at the first
            // match. It never unticks, so earlier selections stay, and a null list does nothing.
            if (list != null)
            {
                foreach (var st in stList)
                {

                    foreach (var x in list)
                    {
                        if (x.Equals(st.Item.Code))
                        {
                            st.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        public void CheckAllergy(string[] list, SelectableObjectList<categoryVO> callList)
        {
            // Same rule as CheckBAResponsible, matched on categoryCode: codes in list tick their
            // option, nothing is unticked, and a null list is ignored.
            if (list != null)
            {
                foreach (var option in callList)
                {
                    foreach (var x in list)
                    {
                        if (x.Equals(option.Item.categoryCode))
                        {
                            option.Selected = true;
                            break;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Returns true only when the local AddCustomer succeeds. Any exception is logged through
        /// the "Server Policy" handler, shown to the user, and reported as false. The success
        /// message is shown only when the returned flag is true.
        /// </summary>
        private bool SaveEntity()
        {
            bool isSaved = false;
            try
            {
                // The form is copied into CustomerInfo.CustomerVO first. An exception there lands
                // in the catch below before anything is written.
                GetCustomerInfo();

                ICustomerLocalService customerLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();              

                // IsEdit tells the local service whether to update an existing record or add a new
                // one.
                isSaved = customerLocalService.AddCustomer(CustomerInfo.CustomerVO, IsEdit);
                if (isSaved)
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                }
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Server Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                isSaved = false;
            }

            return isSaved;
        }

        /// <summary>
        /// Copies the form and the view model's selections into CustomerInfo.CustomerVO, which is
        /// then saved, queued for upload or sent for a consent URL. Optional selections that are
        /// null (group, BA, region, counter, consent channel and date) leave the VO's previous
        /// value in place.
        /// </summary>
        private void GetCustomerInfo()
        {
            CustomerInfo.CustomerVO.customerCode = CustomerInfo.CustomerCode;
            CustomerInfo.CustomerVO.firstName = CustomerInfo.FirstName;
            CustomerInfo.CustomerVO.lastName = CustomerInfo.LastName;
            // Full name is last name, a space, then first name: LastName "B" and FirstName "A"
            // give "B A".
            CustomerInfo.CustomerVO.fullName = CustomerInfo.LastName + " " + CustomerInfo.FirstName;
            CustomerInfo.CustomerVO.facebookId = CustomerInfo.FacebookID;
            CustomerInfo.CustomerVO.email = CustomerInfo.Email;
            CustomerInfo.CustomerVO.tel2 = CustomerInfo.Telephone;
            CustomerInfo.CustomerVO.tel3 = CustomerInfo.AltTelephone;
            // Regular customers are written with status 1 and customerType 0; the one-time path
            // writes customer_type 2 instead.
            CustomerInfo.CustomerVO.status = 1;
            CustomerInfo.CustomerVO.updateDate = DateTime.Now;
            CustomerInfo.CustomerVO.updateDateSpecified = true;
            CustomerInfo.CustomerVO.note = CustomerInfo.Note;
            CustomerInfo.CustomerVO.address1 = CustomerInfo.Address;
            CustomerInfo.CustomerVO.country = CustomerInfo.Country;
            CustomerInfo.CustomerVO.province = CustomerInfo.Province;
            CustomerInfo.CustomerVO.district = CustomerInfo.District;
            CustomerInfo.CustomerVO.ward = CustomerInfo.Ward;
            CustomerInfo.CustomerVO.street = CustomerInfo.Street;
            CustomerInfo.CustomerVO.allowContactedFlag = CustomerInfo.AllowContactedFlag;
            CustomerInfo.CustomerVO.customerType = 0;
            CustomerInfo.CustomerVO.personalId = CustomerInfo.PersonalID;
            CustomerInfo.CustomerVO.attachments = CustomerInfo.Attachments.ToArray();

            if (selectedCustomerGroup != null)
            {
                CustomerInfo.CustomerVO.customerGroupCode = SelectedCustomerGroup.categoryCode;
            }

            CustomerInfo.CustomerVO.skinType = TypeOfSkin;
            CustomerInfo.CustomerVO.skinConcern = SkinConcern;
            CustomerInfo.CustomerVO.allergiesInfo = Allergy;
            CustomerInfo.CustomerVO.referalCode = ReferredByCode;
            CustomerInfo.CustomerVO.joinClubs = JoinClubText;

            // A new record takes its join date, channel and store from the current time and
            // terminal configuration. An edit keeps the channel and store that were loaded.
            if (!IsEdit)
            {
                CustomerInfo.CustomerVO.joinDate = DateTime.Now;
                CustomerInfo.CustomerVO.joinDateSpecified = true;
                CustomerInfo.CustomerVO.channel = Config.GetInstance.Terminal.Channel;
                CustomerInfo.CustomerVO.changeChannelFlag = false;
                CustomerInfo.CustomerVO.storeCode = Config.GetInstance.Store.ID;
            }
            else
            {
                CustomerInfo.CustomerVO.channel = CustomerInfo.Channel;
                CustomerInfo.CustomerVO.storeCode = CustomerInfo.StoreCode;
            }

            int sex;
            // Sex is the integer type code of the selection: type_code "1" gives 1. No selection,
            // or a code that doesn't parse, gives -1.
            if (SelectedSex != null && int.TryParse(SelectedSex.type_code, out sex))
            {
                CustomerInfo.CustomerVO.sex = sex;
            }
            else
            {
                CustomerInfo.CustomerVO.sex = -1;
            }

            // The date is split on '/', and each part is parsed on its own. "15/03/1990" gives day
            // 15, month 3 and year 1990 with every Specified flag true. The bare mask "__/__/____"
            // parses nothing and sets all three flags false.
            if (!String.IsNullOrEmpty(CustomerInfo.DateOfBirth))
            {
                string[] dob = CustomerInfo.DateOfBirth.Split(new char[] { '/' });

                int dd;
                if (Int32.TryParse(dob[0], out dd))
                {
                    CustomerInfo.CustomerVO.birthdayDay = dd;
                    CustomerInfo.CustomerVO.birthdayDaySpecified = true;
                }
                else
                {
                    CustomerInfo.CustomerVO.birthdayDaySpecified = false;
                }

                int mm;
                if (Int32.TryParse(dob[1], out mm))
                {
                    CustomerInfo.CustomerVO.birthdayMonth = mm;
                    CustomerInfo.CustomerVO.birthdayMonthSpecified = true;
                }
                else
                {
                    CustomerInfo.CustomerVO.birthdayMonthSpecified = false;
                }

                int yyyy;
                if (Int32.TryParse(dob[2], out yyyy))
                {
                    CustomerInfo.CustomerVO.birthdayYear = yyyy;
                    CustomerInfo.CustomerVO.birthdayYearSpecified = true;
                }
                else
                {
                    CustomerInfo.CustomerVO.birthdayYearSpecified = false;
                }
            }

            if (SelectedBAResponsible != null)
            {
                CustomerInfo.CustomerVO.baCode = SelectedBAResponsible.Code;
            }

            if (ListOrigin != null)
            {
                string sourceOrigin = "";
                var items = ListOrigin.GetAllSelectedItem();
                if (items != null && items.Count() > 0)
                {
                    // Selected origins are joined by commas in list order: S1 and S3 ticked gives
                    // "S1,S3". With none ticked, an empty string is written, clearing any stored
                    // value.
                    sourceOrigin = string.Join(",", items.Select(x => x.@category_code).ToArray());
                }

                CustomerInfo.CustomerVO.sourceOrigin = sourceOrigin;
            }

            //consent
            if (SelectedConsentAt != null)
            {
                // The empty first entry marks consentAt as not specified. Any other code is parsed
                // as an integer; Int32.Parse throws on a non-numeric code, which SaveEntity
                // reports as a failed save.
                if (string.IsNullOrEmpty(SelectedConsentAt.categoryCode))
                {
                    CustomerInfo.CustomerVO.consentAtSpecified = false;
                }
                else
                {
                    CustomerInfo.CustomerVO.consentAt = Int32.Parse(SelectedConsentAt.categoryCode);
                    CustomerInfo.CustomerVO.consentAtSpecified = true;
                }
            }

            if (consentDate.HasValue)
            {
                CustomerInfo.CustomerVO.consentDate = consentDate.Value;
                CustomerInfo.CustomerVO.consentDateSpecified = true;
            }

            // The loaded extra info is carried over so its other content survives. Only the
            // consent details are rebuilt, one entry per checkbox, with allowedFlag set to its
            // tick state.
            CustomerInfo.CustomerVO.customerExtraInfo = CustomerInfo.ExtraInfo;
            if (ListConsentAllowed != null && ListConsentAllowed.Count > 0)
            {
                if (CustomerInfo.CustomerVO.customerExtraInfo == null)
                {
                    CustomerInfo.CustomerVO.customerExtraInfo = new customerExtraInfoVO();
                }

                if (CustomerInfo.CustomerVO.customerExtraInfo.consentFormVO == null)
                {
                    CustomerInfo.CustomerVO.customerExtraInfo.consentFormVO = new consentFormVO();
                }

                List<consentDetailVO> consentDetails = new List<consentDetailVO>();
                foreach (var consentAllowed in ListConsentAllowed)
                {
                    if (consentAllowed.Item != null)
                    {
                        consentDetails.Add(new consentDetailVO()
                        {
                            consentType = consentAllowed.Item.categoryCode,
                            allowedFlag = consentAllowed.Selected,
                            allowedFlagSpecified = true
                        });
                    }
                }
                CustomerInfo.CustomerVO.customerExtraInfo.consentFormVO.consentDetails = consentDetails.ToArray();
            }

            // Only the Yes choice sets the flag. No or a null selection writes false.
            if (SelectedLoyalty != null && SelectedLoyalty.Equals(Constants.LOYALTY_YES))
            {
                CustomerInfo.CustomerVO.loyaltyFlag = true;
            }
            else
            {
                CustomerInfo.CustomerVO.loyaltyFlag = false;
            }

            if (SelectedRegion != null)
            {
                CustomerInfo.CustomerVO.regionCode = SelectedRegion.@category_code;
            }

            if (currentCounter != null)
            {
                CustomerInfo.CustomerVO.brandCode = currentCounter.brand_code;
            }
        }

        /// <summary>
        /// Final step of a regular-customer save, reached from SaveCustomer after any duplicate
        /// decision.
        /// </summary>
        public void SaveCustomerEntity()
        {
            // A new customer can be saved only with no consent channel or with paper consent. Any
            // other channel is rejected with MSG_ERR_001 before anything is written. Edits skip
            // this check.
            if (IsNotEdit && !(SelectedConsentAt == null || string.IsNullOrWhiteSpace(SelectedConsentAt.categoryCode) || SelectedConsentAt.categoryCode == Constants.CONSENT_AT_PAPER))
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_ERR_001"));
                return;
            }

            if (this.SaveEntity())
            {
                if (IsNotEdit)
                {
                    // After the local save, a new customer is queued for upload with AddCustomer,
                    // while an edited one goes through UpdateCustomer.
                    BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().AddCustomer(CustomerInfo.CustomerVO);

                    if (CustomerCreated != null)
                    {
                        // Phone text joins tel2 and tel3 with " - ": "0901" and "0902" give "0901
                        // - 0902". Only tel3 gives " - 0902", and neither gives an empty string.
                        string phone = "";
                        if (!string.IsNullOrEmpty(CustomerInfo.CustomerVO.tel2))
                        {
                            phone = phone + CustomerInfo.CustomerVO.tel2;
                        }
                        if (!string.IsNullOrEmpty(CustomerInfo.CustomerVO.tel3))
                        {
                            phone = phone + " - " + CustomerInfo.CustomerVO.tel3;
                        }
                        CustomerCreated(this, CustomerInfo.CustomerVO.customerCode, CustomerInfo.FirstName, CustomerInfo.LastName, phone, CustomerInfo.Customer);
                    }
                }
                else
                {
                    BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().UpdateCustomer(CustomerInfo.CustomerVO);
                    CustomerUpdated();
                }

                // The tab closes only after a successful save; on failure it stays open with the
                // error shown by SaveEntity.
                TryClose(true);
            }
        }

        private void ValidateCustomer()
        {
            // validte is true only for the duration of Revalid and is cleared right after.
            CustomerInfo.validte = true;
            CustomerInfo.Revalid();
            CustomerInfo.validte = false;
        }

        /// <summary>
        /// Entry point of the save button. It validates, requires a consent date whenever a channel
        /// is chosen, then sends the customer down the regular or one-time path. Any exception is
        /// shown as the generic save error.
        /// </summary>
        public void Save()
        {
            try
            {
                this.ValidateCustomer();

                if (CustomerInfo.IsDataValided())
                {
                    // A chosen consent channel needs a date. Paper chosen with the date cleared
                    // shows MSG_ERR_002 and saves nothing.
                    if (!(SelectedConsentAt == null || string.IsNullOrWhiteSpace(SelectedConsentAt.categoryCode)) && !consentDate.HasValue)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_ERR_002"));
                        return;
                    }

                    // CustomerInfo.Customer separates a regular customer from a one-time one.
                    // Editing a regular customer must first pass allowContinueSave.
                    if (CustomerInfo.Customer)
                    {
                        if (!IsNotEdit)
                        {
                            if (allowContinueSave())
                            {
                                this.SaveCustomer();
                            }
                        }
                        else
                        {
                            this.SaveCustomer();
                        }
                        
                    }
                    else
                    {
                        this.SaveOneTimeCustomer();
                    }
                }
            }
            catch (Exception)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
            }
        }

        private bool allowContinueSave()
        {
            // Asks only when the loaded record was loyal and the form now says No; answering Yes
            // lets the save go on. Every other case continues without asking, including add mode,
            // where isLoyalty is null.
            if (isLoyalty.HasValue && isLoyalty == true )
            {
                if (SelectedLoyalty == Constants.LOYALTY_NO)
                {
                    if(DialogHelper.ShowConfirmMessage(LanguageManager.GetResource("MSG_DEACTIVE_LOYALTY")) == MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else return true;
                
            }
            else return true;
        }
        /// <summary>
        /// Writes a one-time customer straight into onetime_customer_tbl, finding the row by
        /// customer code so an existing row is updated in place. The written values are mirrored
        /// into CustomerInfo.CustomerVO, converted to a onetimeCustomerVO and queued for upload.
        /// CustomerCreated is raised for it.
        /// </summary>
        private void SaveOneTimeCustomer()
        {
            try
            {
                using (RmsEntities db = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {

                    var data = db.onetime_customer_tbl.Where(c => c.customer_code == CustomerInfo.CustomerCode).FirstOrDefault();

                    if (data == null)
                    {
                        // A new row gets its join and update dates from the POS clock; an existing
                        // row keeps its join date.
                        data = new onetime_customer_tbl();
                        data.join_date = data.update_date = PoSHelper.GetCurrentDateTime();
                    }

                    data.customer_code = CustomerInfo.CustomerCode;
                    data.first_name = CustomerInfo.FirstName;
                    data.last_name = CustomerInfo.LastName;
                    data.full_name = CustomerInfo.LastName + " " + CustomerInfo.FirstName;
                    data.facebook_id = CustomerInfo.FacebookID;
                    data.email = CustomerInfo.Email;

                    data.personal_id = CustomerInfo.PersonalID;

                    // Sex is stored as 0 when the displayed sex equals LanguageResource.Men and as
                    // 1 for anything else, including no choice. This path compares display text,
                    // while GetCustomerInfo parses the type code.
                    if (CustomerInfo.Sex == LanguageResource.Men)
                    {
                        data.sex = 0;
                    }
                    else
                    {
                        data.sex = 1;
                    }

                    // A date part that doesn't parse leaves that part of the row unchanged;
                    // "__/__/1990" sets only the year.
                    if (!string.IsNullOrEmpty(CustomerInfo.DateOfBirth))
                    {
                        string[] dob = CustomerInfo.DateOfBirth.Split(new char[] { '/' });

                        int dd;
                        if (Int32.TryParse(dob[0], out dd))
                        {
                            data.birthday_day = dd;
                        }

                        int mm;
                        if (Int32.TryParse(dob[1], out mm))
                        {
                            data.birthday_month = mm;
                        }

                        int yyyy;
                        if (Int32.TryParse(dob[2], out yyyy))
                        {
                            data.birthday_year = yyyy;
                        }
                    }

                    // This table takes Telephone into tel_1 and AltTelephone into tel_2.
                    data.tel_1 = CustomerInfo.Telephone;
                    data.tel_2 = CustomerInfo.AltTelephone;

                    data.status = 1;
                    data.update_date = PoSHelper.GetCurrentDateTime();
                    data.store_code = BriviRen.Framework.Config.GetInstance.Store.ID;

                    if (SelectedBAResponsible != null)
                    {
                        data.ba_code = SelectedBAResponsible.Code;
                    }

                    data.note = CustomerInfo.Note;
                    data.skin_type = TypeOfSkin;
                    data.skin_concern = SkinConcern;
                    data.allergies_info = Allergy;
                    data.referal_code = ReferredByCode;

                    var items = ListOrigin.GetAllSelectedItem();
                    string sourceOrigin = "";
                    if (items != null && items.Count() > 0)
                    {
                        sourceOrigin = string.Join(",", items.Select(x => x.@category_code).ToArray());
                    }

                    data.source_origin = sourceOrigin;

                    if (SelectedCustomerGroup != null)
                    {
                        data.customer_group_code = SelectedCustomerGroup.categoryCode;
                    }

                    // Dates are copied from the row into the VO so the uploaded record carries the
                    // same join, update and last-visit times.
                    if (data.join_date.HasValue)
                    {
                        CustomerInfo.CustomerVO.joinDate = data.join_date.Value;
                        CustomerInfo.CustomerVO.joinDateSpecified = true;
                    }

                    CustomerInfo.CustomerVO.updateDate = data.update_date;
                    CustomerInfo.CustomerVO.updateDateSpecified = true;

                    if (data.last_visited_date.HasValue)
                    {
                        CustomerInfo.CustomerVO.lastVisitedDate = data.last_visited_date.Value;
                        CustomerInfo.CustomerVO.lastVisitedDateSpecified = true;
                    }

                    data.address_1 = CustomerInfo.Address;
                    data.country = CustomerInfo.Country;
                    data.province = CustomerInfo.Province;
                    data.district = CustomerInfo.District;
                    data.ward = CustomerInfo.Ward;
                    data.street = CustomerInfo.Street;
                    data.customer_type = 2;

                    // Only a new row is added to the set. An existing row was loaded through this
                    // same context, so SaveChanges writes its changes without an Add.
                    if (IsNotEdit)
                    {
                        db.onetime_customer_tbl.Add(data);
                    }

                    db.SaveChanges();

                    // These fields are copied onto the VO by hand because ConvertToOneTimeCustomer
                    // reads them from it.
                    CustomerInfo.CustomerVO.baCode = data.ba_code;
                    CustomerInfo.CustomerVO.skinType = data.skin_type;
                    CustomerInfo.CustomerVO.skinConcern = data.skin_concern;
                    CustomerInfo.CustomerVO.sourceOrigin = data.source_origin;
                    CustomerInfo.CustomerVO.allergiesInfo = Allergy;
                    CustomerInfo.CustomerVO.referalCode = ReferredByCode;
                    if (SelectedCustomerGroup != null)
                    {
                        CustomerInfo.CustomerVO.customerGroupCode = SelectedCustomerGroup.categoryCode;
                    }
                    CustomerInfo.CustomerVO.status = data.status;
                    CustomerInfo.CustomerVO.storeCode = data.store_code;
                    CustomerInfo.CustomerVO.customerType = data.customer_type;

                    onetimeCustomerVO onetimeCustomerVO = ConvertToOneTimeCustomer(CustomerInfo.CustomerVO);

                    BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().AddOnetimeCustomer(onetimeCustomerVO);

                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));

                    if (CustomerCreated != null)
                    {
                        string phone = "";
                        if (!string.IsNullOrEmpty(onetimeCustomerVO.tel1))
                        {
                            phone = phone + onetimeCustomerVO.tel1;
                        }
                        if (!string.IsNullOrEmpty(onetimeCustomerVO.tel2))
                        {
                            phone = phone + " - " + onetimeCustomerVO.tel2;
                        }
                        CustomerCreated(this, onetimeCustomerVO.customerCode, onetimeCustomerVO.firstName, onetimeCustomerVO.lastName, phone, CustomerInfo.Customer);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("AddCustomerForRetailViewModel::AddNewCustomer() threw an exception ex [{0}]", ex.ToString()), "General", 3);

                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
            }

            TryClose(true);
        }

        /// <summary>
        /// Field-by-field copy into the one-time VO. Fields not listed, such as consent, extra
        /// info, loyalty and region, are not carried over.
        /// </summary>
        private onetimeCustomerVO ConvertToOneTimeCustomer(customerVO customerVO)
        {
            onetimeCustomerVO onetimeCustomerVO = new onetimeCustomerVO()
            {
                address1 = customerVO.address1,

                address2 = customerVO.address2,

                allergiesInfo = customerVO.allergiesInfo,


                baCode = customerVO.baCode,

                birthday = customerVO.birthday,

                birthdaySpecified = customerVO.birthdaySpecified,

                birthPlace = customerVO.birthPlace,

                companyName = customerVO.companyName,

                country = customerVO.country,

                createdBy = customerVO.createdBy,

                customerCode = customerVO.customerCode,

                customerGroupCode = customerVO.customerGroupCode,

                customerId = customerVO.customerId,

                customerIdSpecified = customerVO.customerIdSpecified,

                customerType = customerVO.customerType,

                deleteFlag = customerVO.deleteFlag,

                district = customerVO.district,

                email = customerVO.email,

                facebookId = customerVO.facebookId,

                fax = customerVO.fax,

                firstName = customerVO.firstName,

                fullName = customerVO.fullName,

                imagePath = customerVO.imagePath,

                interestedIn = customerVO.interestedIn,

                joinDate = customerVO.joinDate,

                joinDateSpecified = customerVO.joinDateSpecified,

                lastName = customerVO.lastName,

                lastVisitedDate = customerVO.lastVisitedDate,

                lastVisitedDateSpecified = customerVO.lastVisitedDateSpecified,

                middleName = customerVO.middleName,

                note = customerVO.note,

                passportNumber = customerVO.passportNumber,

                personalId = customerVO.personalId,

                province = customerVO.province,

                referalCode = customerVO.referalCode,

                sex = customerVO.sex,

                skinConcern = customerVO.skinConcern,

                skinType = customerVO.skinType,

                sourceOrigin = customerVO.sourceOrigin,

                status = customerVO.status,

                storeCode = customerVO.storeCode,

                street = customerVO.street,

                tel2 = customerVO.tel2,

                tel3 = customerVO.tel3,

                title = customerVO.title,

                updateDate = customerVO.updateDate,

                updateDateSpecified = customerVO.updateDateSpecified,

                ward = customerVO.ward,
            };

            return onetimeCustomerVO;
        }

        /// <summary>
        /// Looks for existing customers matching the form's contact and address data. If any are
        /// found, they are shown in a modal list, and the save goes ahead only if CanSaveDuplicate
        /// is true when the dialog closes. With no match, it saves at once.
        /// </summary>
        private void SaveCustomer()
        {

            List<customer_tbl> ListOutCustomer = new List<customer_tbl>();
            customer_tbl customer = GetCustomerTbl();
            ListOutCustomer = customerLocalService.CheckDuplicate(customer);
            if (ListOutCustomer != null && ListOutCustomer.Count != 0)
            {
                CanSaveDuplicate = false;
                List<customerVO> ListOut = new List<customerVO>();
                foreach (var customerTbl in ListOutCustomer)
                {
                    customerVO customerListOutCustomer = customerLocalService.convertToCustomerVO(customerTbl);
                    ListOut.Add(customerListOutCustomer);
                }
                var dg = new ListoutCustomerDuplicateDlgModel(this, ListOut);
                XmlDataProvider provider = (XmlDataProvider)Application.Current.Resources["Language"];
                dg.DisplayName = LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("CustomersList");
                MainView.WindowManager.ShowDialog(dg);

                if (CanSaveDuplicate)
                {
                    SaveCustomerEntity();
                }
            }
            else
            {
                SaveCustomerEntity();
            }
        }

        /// <summary>
        /// Builds an unsaved customer_tbl carrying only the fields given to CheckDuplicate; it is
        /// never stored. Passport number and personal ID come from CustomerVO, so they hold
        /// whatever GetCustomerInfo last wrote there. Attachments are serialized with
        /// JavaScriptSerializer.
        /// </summary>
        private customer_tbl GetCustomerTbl()
        {
            customer_tbl customerEntity = new customer_tbl();
            customerEntity.customer_code = CustomerInfo.CustomerCode;
            customerEntity.tel_2 = CustomerInfo.Telephone;
            customerEntity.tel_3 = CustomerInfo.AltTelephone;
            customerEntity.email = CustomerInfo.Email;
            customerEntity.facebook_id = CustomerInfo.FacebookID;
            customerEntity.passport_number = CustomerInfo.CustomerVO.passportNumber;
            customerEntity.personal_id = CustomerInfo.CustomerVO.personalId;
            customerEntity.country = CustomerInfo.Country;
            customerEntity.province = CustomerInfo.Province;
            customerEntity.district = CustomerInfo.District;
            customerEntity.ward = CustomerInfo.Ward;
            customerEntity.street = CustomerInfo.Street;
            customerEntity.address_1 = CustomerInfo.Address;
            customerEntity.allow_contacted_flag = CustomerInfo.AllowContactedFlag;
            customerEntity.attachments = new JavaScriptSerializer().Serialize(CustomerInfo.Attachments).ToString();
            if (SelectedCustomerGroup != null)
            {
                customerEntity.customer_group_code = SelectedCustomerGroup.categoryCode;
            }

            return customerEntity;
        }

        /// <summary>
        /// Lists staff of the configured store who hold the BA or CM title, each wrapped as a
        /// Person for the picker. The collection is replaced on every call, so a placeholder added
        /// by the load method is dropped.
        /// </summary>
        public void LoadListBA()
        {
            var storeCode = Config.GetInstance.Store.ID;
            var userLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>();
            List<staffVO> staffVOList = userLocalService.SearchStaff(new staffSCO()
            {
                counterCodes = new string[] { storeCode },
                titleCodes = new searchTextVO() { @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM } }
            });
            this.BAResponsibleSource = new BindableCollection<Person>();
            if (staffVOList != null && staffVOList.Count() > 0)
            {
                foreach (staffVO staffVO in staffVOList)
                {
                    Person tempPerson = new Person(staffVO);
                    BAResponsibleSource.Add(tempPerson);
                }
            }
        }

        private void LoadOrigin()
        {
            // Source-of-origin categories sorted by sort_order, each wrapped unticked. The load
            // method ticks them by code and GetCustomerInfo joins the ticked codes.
            var list = masterLocalService.SearchCategory(BriviRen.Framework.CategoryConstant.SOURCE_ORIGIN).OrderBy(x => x.sort_order);
            if (list != null && list.Count() > 0)
            {
                foreach (var x in list)
                {
                    var temp = new SelectableObjectT<category_tbl>(x, false);
                    this.ListOrigin.Add(temp);
                }
            }
        }

        /// <summary>
        /// Clears the four lower selections and reloads provinces for the chosen country. A null
        /// result leaves the previous ProvinceList in place. Exceptions are logged and not
        /// rethrown, so a failed lookup leaves the form usable.
        /// </summary>
        public void OnSelectedCountry()
        {
            try
            {
                if (SelectedCountry != null)
                {
                    SelectedProvince = null;
                    SelectedDistrict = null;
                    SelectedWard = null;
                    SelectedStreet = null;

                    List<province_tbl> provinceList = masterLocalService.GetProvinceByCountry(SelectedCountry.country_code);

                    if (provinceList != null)
                    {
                        ProvinceList = new BindableCollection<province_tbl>(provinceList);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("AddCustomerForRetailViewModel::OnSelectedCountry() threw an exception ex [{0}]", ex.ToString()), "General", 3);
            }
        }

        /// <summary>
        /// Clears district, ward and street and reloads districts for the chosen province, which
        /// also refreshes the view's district combo through the DistrictList setter. A null result
        /// keeps the old list.
        /// </summary>
        public void OnSelectedProvince()
        {
            try
            {
                if (SelectedProvince != null)
                {
                    SelectedDistrict = null;
                    SelectedWard = null;
                    SelectedStreet = null;
                    List<district_tbl> districtList = masterLocalService.GetDistrictByProvince(SelectedProvince.province_code);

                    if (districtList != null)
                    {
                        DistrictList = new BindableCollection<district_tbl>(districtList);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("AddCustomerForRetailViewModel::OnSelectedProvince() threw an exception ex [{0}]", ex.ToString()), "General", 3);
            }
        }

        public void OnSelectedDistrict()
        {
            try
            {
                if (SelectedDistrict != null)
                {
                    // WardList is replaced with an empty collection before loading, so a district
                    // without wards shows an empty list instead of the previous district's wards.
                    this.WardList = new BindableCollection<ward_tbl>();

                    SelectedWard = null;
                    SelectedStreet = null;

                    List<ward_tbl> wardList = masterLocalService.GetWardByDistrict(SelectedDistrict.district_code);
                    if (wardList != null)
                    {
                        this.WardList.AddRange(wardList);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("AddCustomerForRetailViewModel::OnSelectedDistrict() threw an exception ex [{0}]", ex.ToString()), "General", 3);
            }
        }

        public void OnSelectedWard()
        {
            try
            {
                if (SelectedWard != null)
                {
                    // Same pattern one level down: streets are emptied first and then filled for
                    // the chosen ward.
                    this.StreetList = new BindableCollection<street_tbl>();
                    SelectedStreet = null;

                    List<street_tbl> streetList = masterLocalService.GetStreetByWard(SelectedWard.ward_code);
                    if (streetList != null)
                    {
                        this.StreetList.AddRange(streetList);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("AddCustomerForRetailViewModel::OnSelectedWard() threw an exception ex [{0}]", ex.ToString()), "General", 3);
            }
        }

        public void OpenAdvanceSearchCustomer()
        {
            m_logWriter.Write("Begin search customer");
            // The advanced referral search opens only when the main window's data context is a
            // MainWindowModel; otherwise only the two log lines are written.
            MainWindowModel mainWindowModel = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            if (mainWindowModel != null)
            {
                mainWindowModel.Open_AdvanceSearchReferred(this);
            }
            m_logWriter.Write("End search customer");
        }

        /// <summary>
        /// Lets a keystroke through only when every character of its text is a digit.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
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
        /// Clears the whole clipboard, not just this paste, when its text has any non-digit. Empty
        /// clipboard text passes, because CheckCharArray returns true for zero characters.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            char[] carray = Clipboard.GetText().ToCharArray();
            if (!this.CheckCharArray(carray))
            {
                Clipboard.Clear();
            }
        }

        /// <summary>
        /// On Enter, searches local customers by the referral phone. One match fills the referrer's
        /// name and code at once. Several open a picker whose choice arrives in
        /// OnCustomer_SelectionChanged. No match changes nothing.
        /// </summary>
        public void SearchCustomerByPhone(object obj)
        {
            var e = obj as KeyEventArgs;
            if (e != null)
            {
                if (Key.Return == e.Key)
                {
                    // With IsClear false, ChangeNameTextbox won't wipe fields while they are being
                    // filled in code.
                    IsClear = false;
                    var advancedSearch = new MivoLix.Views.AdvanceSearch.CustomerAdvanceSearch_DlgModel(true);
                    advancedSearch.IsServer = false;
                    advancedSearch.Phone = ReferredByPhone;
                    advancedSearch.Search(true);

                    if (advancedSearch.Result.Count == 1)
                    {
                        // The name is last name, a space, then first name, matching the full-name
                        // order used elsewhere.
                        this.ReferredByName = advancedSearch.Result[0].lastName + " " + advancedSearch.Result[0].firstName;
                        this.ReferredByCode = advancedSearch.Result[0].customerCode;
                        IsClear = true;
                        return;
                    }
                    else if (1 < advancedSearch.Result.Count)
                    {
                        advancedSearch.isSaleScreen = false;
                        advancedSearch.CustomerSelected += new MivoLix.Views.AdvanceSearch.CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                        MainView.WindowManager.ShowDialog(advancedSearch);
                    }
                }
            }
        }

        private bool CheckCharArray(char[] carray)
        {
            foreach (char c in carray)
            {
                if (!char.IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Attaches an auto-complete manager that suggests customer names asynchronously and
        /// appends the rest of the best match while typing.
        /// </summary>
        public void AutoCompleteCustomerName(object sender)
        {
            var textBox = sender as TextBox;

            var dataProvider = new SuggestionProvider(AutoCompleteType.CustomerName);

            var manager = new dragonz.actb.core.AutoCompleteManager(textBox);

            manager.DataProvider = dataProvider;

            manager.Asynchronous = true;

            manager.AutoAppend = true;
        }

        public void CustomerRetailViewLoad(object sender)
        {
            this.ViewPage = sender as CustomerForRetailView;

            // When the parent screen doesn't allow the customer-type option, the record is forced
            // to a regular customer and the option is hidden.
            bool canShowCustomerOption = MainView.CanShowCustomerOption(this.ParentTag);

            if (!canShowCustomerOption)
            {
                this.CustomerInfo.Customer = true;
                this.CustomerInfo.OneTimeCustomer = false;
            }

            this.CanViewCustomerOption = canShowCustomerOption;
            // A null property name tells bindings that every property changed, refreshing the
            // whole view at once.
            NotifyOfPropertyChange((string)null);
        }

        public void RemoveAllEventDelegateCreated()
        {
            foreach (Delegate temp in delegateCreateds)
            {
                CustomerCreated -= (CustomerHandler)temp;
            }

            delegateCreateds.Clear();
        }

        public void RemoveAllEventDelegateUpdated()
        {
            foreach (Delegate temp in delegateUpdateds)
            {
                CustomerUpdated -= (CustomerUpdateHanler)temp;
            }

            delegateUpdateds.Clear();
        }

        public void ChangeNameTextbox(TextChangedEventArgs e, int type)
        {
            var txt = e.Source as TextBox;

            // Typing in one referral box invalidates the others: type 1 clears phone and code,
            // type 2 clears name and code. It reacts only when the box has focus and IsClear is
            // true, so values set in code are left alone.
            if (IsClear && txt.IsFocused)
            {
                if (type == 1)
                {
                    this.ReferredByPhone = "";
                    this.ReferredByCode = "";

                    return;
                }
                if (type == 2)
                {
                    this.ReferredByName = "";
                    this.ReferredByCode = "";
                }
            }
        }

        public void OnCustomer_SelectionChanged(object sender, customerVO selectedCustomer)
        {
            // IsClear is false while the three referral fields are filled, then restored. The
            // phone joins tel2 and tel3 with " - " as in SaveCustomerEntity.
            IsClear = false;

            this.ReferredByName = selectedCustomer.fullName;

            string phone = "";
            if (!string.IsNullOrEmpty(selectedCustomer.tel2))
            {
                phone = phone + selectedCustomer.tel2;
            }
            if (!string.IsNullOrEmpty(selectedCustomer.tel3))
            {
                phone = phone + " - " + selectedCustomer.tel3;
            }
            this.ReferredByPhone = phone;

            this.ReferredByCode = selectedCustomer.customerCode;
            IsClear = true;
        }

        public void UpperCaseStreet(object sender)
        {
            var cbx = sender as System.Windows.Controls.ComboBox;
            if (cbx != null)
            {
                // Finds the editable text box inside the combo's template by its part name and
                // forces upper-case input. Nothing happens when the sender isn't a ComboBox or the
                // template has no such part.
                TextBox textBox = cbx.Template.FindName("PART_EditableTextBox", cbx) as TextBox;
                if (textBox != null)
                {
                    textBox.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
                }
            }
        }

        public void GenerateCustomerCode()
        {
            // In add mode, restores the code generated at InitData and shows the source-of-origin
            // marker. In edit mode, nothing happens.
            if (!IsEdit)
            {
                CustomerInfo.Revalid();
                CustomerInfo.CustomerCode = customerCodeBK;
                SourceOfOriginVis = Visibility.Visible;
            }
        }

        public void GenerateForeignCode()
        {
            // Clears any border brush set directly on the origin grid, hides both origin markers
            // and revalidates. The generated code is cached in foreignCodeBK, so later calls reuse
            // it.
            ViewPage.m_OriginGrid.ClearValue(Control.BorderBrushProperty);
            SooVis = Visibility.Collapsed;
            SourceOfOriginVis = Visibility.Collapsed;
            CustomerInfo.Revalid();
            if (string.IsNullOrEmpty(foreignCodeBK))
            {
                foreignCodeBK = this.masterLocalService.GenerateID("OC", Config.GetInstance.Store.DBCode, 12);
            }

            CustomerInfo.CustomerCode = foreignCodeBK;
        }

        /// <summary>
        /// Opens survey entry for this customer. With several surveys, the survey list tab is
        /// reused or created and prefilled. With exactly one, its response form opens directly.
        /// With none, nothing happens.
        /// </summary>
        public void DoSurvey()
        {
            MainWindowModel ShellViewModelObj = Application.Current.MainWindow.DataContext as MainWindowModel;
            ISurveyLocalService surveyLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISurveyLocalService>();
            surveySCO surveySCOParam = new surveySCO();

            long surveyNumber = surveyLocalService.CountSurvey(surveySCOParam);
            // Any existing survey list tab is reused, and only its customer fields are
            // overwritten.
            if (surveyNumber > 1)
            {
                SurveyListViewModel surveyListDlgModelObj = ShellViewModelObj.GetMDIView<SurveyListViewModel>();
                if (surveyListDlgModelObj == null)
                {
                    surveyListDlgModelObj = new SurveyListViewModel();
                }

                surveyListDlgModelObj.CustomerCode = CustomerInfo.CustomerCode;
                surveyListDlgModelObj.CustomerName = CustomerInfo.LastName + " " + CustomerInfo.FirstName;
                surveyListDlgModelObj.Telephone = CustomerInfo.Telephone;

                ShellViewModelObj.ActivateItem(surveyListDlgModelObj);
            }

            if (surveyNumber == 1)
            {
                // With one survey, the first page is searched and its first result fetched by
                // number. An existing response tab is closed first so only one is open, now
                // prefilled with this customer.
                surveySCOParam.currentPage = 1;
                surveySCOParam.maxResult = Constants.MAX_RECORD;

                List<SurveyDTO> data = surveyLocalService.SearchSurvey(surveySCOParam);

                if (data != null)
                {
                    SurveyDTO surveyVOToEnterResponseObj = surveyLocalService.GetSurveyByNumber(data[0].surveyNumber);
                    surveyVOToEnterResponseObj.customerCode = CustomerInfo.CustomerCode;
                    surveyVOToEnterResponseObj.customerName = CustomerInfo.LastName + " " + CustomerInfo.FirstName;
                    surveyVOToEnterResponseObj.tel = CustomerInfo.Telephone;
                    EnterResponseDlgModel EnterResponseDlgModelObj = ShellViewModelObj.GetMDIView<EnterResponseDlgModel>();
                    if (EnterResponseDlgModelObj != null)
                    {
                        ShellViewModelObj.DeactivateItem(EnterResponseDlgModelObj, true);
                    }
                    if (surveyVOToEnterResponseObj != null)
                    {
                        EnterResponseDlgModelObj = new EnterResponseDlgModel(surveyVOToEnterResponseObj);
                        ShellViewModelObj.ActivateItem(EnterResponseDlgModelObj);
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ErrLoadSurvey"));
                    }
                }
            }
        }

        public void RemoveReferredCustomer()
        {
            this.ReferredByName = null;
            this.ReferredByPhone = null;
            this.ReferredByCode = null;
        }

        public void DeleteAttachment()
        {
            // Removes the selected attachment from CustomerInfo; nothing is deleted on the server
            // until the record is saved.
            this.CustomerInfo.Attachments.Remove(this.SelectedAttachment);
            NotifyOfPropertyChange(() => CustomerInfo.Attachments);
        }

        public void UploadAttachment()
        {
            // Runs on the UI dispatcher because it shows a file dialog. The whole file is read
            // into memory and stored as Base64 in the new attachment, with attachmentType 1.
            this.UIDispatcher.Invoke(DispatcherPriority.Normal, (System.Action)delegate()
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                bool? dialogResult = DialogHelper.ShowOpenFileDialog(openFileDialog);
                if (dialogResult == true)
                {
                    byte[] fileContents = File.ReadAllBytes(openFileDialog.FileName);
                    var attachment = new attachmentVO()
                    {
                        fileName = openFileDialog.SafeFileName,
                        fullPath = openFileDialog.FileName,
                        updateDate = DateTime.Now,
                        updateDateSpecified = true,
                        dataFile = System.Convert.ToBase64String(fileContents),
                        attachmentType = 1
                    };
                    this.CustomerInfo.Attachments.Add(attachment);
                    NotifyOfPropertyChange(() => CustomerInfo.Attachments);
                }
            });
        }

        public void DownloadAttachment()
        {
            // Content is fetched from the customer service by attachment ID and written to the
            // chosen path, replacing any file with that name.
            this.UIDispatcher.Invoke(DispatcherPriority.Normal, (System.Action)delegate()
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = this.SelectedAttachment.fileName;

                bool? dialogResult = DialogHelper.ShowSaveFileDialog(saveFileDialog);
                if (dialogResult == true)
                {
                    var resultContents = _customerService.DownloadAttachment( SelectedAttachment.attachmentId);
                    File.WriteAllBytes(saveFileDialog.FileName, resultContents);
                }
            });
        }

        /// <summary>
        /// Builds the customer record and turns the consent URL returned for it into a QR image. A
        /// new customer who already has a consent channel must confirm first. On Yes, the channel
        /// and date are cleared and consent editing is turned off; on No, nothing happens.
        /// </summary>
        public void GenConsentQRCode()
        {
            var isValid = true;
            if (!IsEdit && SelectedConsentAt != null && !string.IsNullOrWhiteSpace(SelectedConsentAt.categoryCode))
            {
                if (DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("MSG_WAR_001")) != MessageBoxResult.Yes)
                {
                    isValid = false;
                }
                else
                {
                    ConsentDate = null;
                    SelectedConsentAt = null;
                    CanEditConsentForm = false;
                    NotifyOfPropertyChange(() => CanEditConsentForm);
                }
            }

            if (isValid)
            {
                // A null result means validation failed, the record is a one-time customer,
                // duplicates were declined, or an error was already shown.
                var customerVO = BuildCustomerVO4Consent();                
                if (customerVO != null)
                {
                    // The URL request runs as a job on its own dispatcher while IsBusy is shown.
                    // The bitmap is built on the UI thread because it becomes the bound
                    // QRImageCode.
                    var dispatcher = new CALDAVIODispatcher(true);
                    dispatcher.AddJob(new JobWithoutParam(() =>
                    {
                        IsBusy = Visibility.Visible;
                        try
                        {
                            var url = dataService.GenerateConsentUrl(customerVO);
                            if (!String.IsNullOrWhiteSpace(url))
                            {
                                Caliburn.Micro.Execute.OnUIThread(() =>
                                {
                                    // QR settings: byte compaction of the URL's bytes in the
                                    // system default encoding, highest error correction (H), 72
                                    // dpi, 2-pixel modules and no caption. The bitmap is then
                                    // scaled to 250×250.
                                    var barcode = new BarCode
                                    {
                                        Symbology = Symbology.QRCode,
                                        CodeText = url,
                                        BackColor = System.Drawing.Color.White,
                                        ForeColor = System.Drawing.Color.Black,
                                        RotationAngle = 0f
                                    };
                                    barcode.CodeBinaryData = System.Text.Encoding.Default.GetBytes(barcode.CodeText);
                                    barcode.Options.QRCode.CompactionMode = QRCodeCompactionMode.Byte;
                                    barcode.Options.QRCode.ErrorLevel = QRCodeErrorLevel.H;
                                    barcode.Options.QRCode.ShowCodeText = false;
                                    barcode.DpiX = 72;
                                    barcode.DpiY = 72;
                                    barcode.Module = 2;
                                    var bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(barcode.BarCodeImage.GetHbitmap(),
                                        IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromWidthAndHeight(250, 250));

                                    QRImageCode = bitmapSource;
                                    NotifyOfPropertyChange(() => QRImageCode);
                                });
                            }

                            // An empty URL only hides the busy indicator and leaves the previous
                            // QR image in place.
                            IsBusy = Visibility.Collapsed;
                        }

                        catch (Exception ex)
                        {                            
                            IsBusy = Visibility.Collapsed;
                            // Business faults from the service are shown through their translated
                            // error code, and any other exception with its raw message.
                            FaultException<BriviRen.WSProxy.WcfCustomerService.BusinessException> bisEx = ex as FaultException<BriviRen.WSProxy.WcfCustomerService.BusinessException>;

                            if (bisEx != null)
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(bisEx.Detail.errorCode)));
                            }
                            else
                            {
                                DialogHelper.ShowErrorMessage(ex.Message);
                            }
                        }
                    }));
                }                
            }
        }

        /// <summary>
        /// Uses the same validation and duplicate flow as Save, but returns the filled CustomerVO
        /// instead of storing it. It returns null for one-time customers, invalid data, declined
        /// duplicates or an exception, which is shown as the generic error.
        /// </summary>
        private customerVO BuildCustomerVO4Consent()
        {
            try
            {
                this.ValidateCustomer();

                if (CustomerInfo.IsDataValided() && CustomerInfo.Customer)
                {
                    List<customer_tbl> ListOutCustomer = new List<customer_tbl>();
                    customer_tbl customer = GetCustomerTbl();
                    ListOutCustomer = customerLocalService.CheckDuplicate(customer);
                    if (ListOutCustomer != null && ListOutCustomer.Count != 0)
                    {
                        CanSaveDuplicate = false;
                        List<customerVO> ListOut = new List<customerVO>();
                        foreach (var customerTbl in ListOutCustomer)
                        {
                            customerVO customerListOutCustomer = customerLocalService.convertToCustomerVO(customerTbl);
                            ListOut.Add(customerListOutCustomer);
                        }
                        var dg = new ListoutCustomerDuplicateDlgModel(this, ListOut);
                        XmlDataProvider provider = (XmlDataProvider)Application.Current.Resources["Language"];
                        dg.DisplayName = LanguageDOM.GetLanguageInstance(provider).GetLanguageByTagName("CustomersList");
                        MainView.WindowManager.ShowDialog(dg);

                        if (CanSaveDuplicate)
                        {
                            GetCustomerInfo();

                            return CustomerInfo.CustomerVO;
                        }
                    }
                    else
                    {
                        GetCustomerInfo();

                        return CustomerInfo.CustomerVO;
                    }
                }
            }
            catch (Exception)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
            }

            return null;
        }
    }
}
