/*
 * Presents a customer record to a bindable retail form. Many properties read and write straight
 * through to a customerVO created in the constructor, many of them trimming text on read and
 * raising change notifications, while a few values are kept only in this object. Validation runs
 * through IDataErrorInfo, but the indexer returns errors only after the public validte flag is
 * set; Revalid then reassigns each bound property to itself so views re-query it. IsDataValided
 * applies the same rules directly, whatever the flag says. CanDoSurvey and CanViewDoSurvey are
 * derived flags that some setters re-announce.
 */
using System;
using System.ComponentModel;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.LocalService;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Common.Model;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using System.Windows.Controls;
using BriviRen.Common.Utils;
using BriviRen.Language;
using DevExpress.Xpf.Editors;
using customerExtraInfoVO = BriviRen.WSProxy.WcfCustomerService.customerExtraInfoVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Change notifications come from Caliburn.Micro's PropertyChangedBase, and field errors reach
    /// WPF bindings through IDataErrorInfo.
    /// </summary>
    public class CustomerInfoForRetail : PropertyChangedBase, IDataErrorInfo
    {
        #region variable
        /// <summary>
        /// When false, GetValidationError skips every rule except the one for FirstName;
        /// InitCustomerInfo sets it to true directly, without raising notifications.
        /// </summary>
        private bool _customer;
        private bool _oneTimeCustomer;
        public bool OtherOrigin;
        private string _labelValid;
        /// <summary>
        /// Gates the IDataErrorInfo indexer: while it is false the form reports no errors.
        /// IsDataValided does not look at it.
        /// </summary>
        public bool validte = false;
        public bool hasError = false;
        /// <summary>
        /// Resolved from the container when the instance is created, before the constructor body
        /// runs, so InitCustomerInfo can use it to generate a code.
        /// </summary>
        private IMasterLocalService masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
        private customerVO _customerVO;
        private bool m_bolAddNew;
        private bool allowContactedFlag = true;
        SelectableObjectListT<categoryVO> listConsentAllowed;
        private string _sex;
        private string _dateOfBirth;
        private string personalID = null;
        private string _region;
        private string _loyalty;
        private string customerGroup;
        /// <summary>
        /// Starts as an empty collection rather than null.
        /// </summary>
        private BindableCollection<attachmentVO> attachments = new BindableCollection<attachmentVO>();
        #endregion variable
        #region properties
        public bool Customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                NotifyOfPropertyChange(() => Customer);
                NotifyOfPropertyChange(() => CanViewDoSurvey);
            }
        }
        public bool OneTimeCustomer
        {
            get { return _oneTimeCustomer; }
            set { 
                _oneTimeCustomer = value;
                NotifyOfPropertyChange(() => OneTimeCustomer);
                NotifyOfPropertyChange(() => CanViewDoSurvey);
            }
        }

        /// <summary>
        /// Mirrors Customer only; the OneTimeCustomer setter also re-announces it.
        /// </summary>
        public bool CanViewDoSurvey
        {
            get
            {
                return (Customer ? true : false);
            }
        }
        public customerVO CustomerVO
        {
            get
            {
                return _customerVO;
            }
            set
            {
                _customerVO = value;
                NotifyOfPropertyChange(() => CustomerVO);
            }
        }

        /// <summary>
        /// Plain auto-property set from outside; it is one of the inputs to CanDoSurvey.
        /// </summary>
        public bool CanAuthorizeDoSurvey
        {
            get; 
			set;
        }

        /// <summary>
        /// True only when survey access is authorized and the code, first name, last name and
        /// telephone are all non-empty. FirstName and Telephone are trimmed before the test, so a
        /// value of "  " counts as empty for them but not for LastName.
        /// </summary>
        public bool CanDoSurvey
        {
            get
            {
                return (CanAuthorizeDoSurvey && !string.IsNullOrEmpty(CustomerCode)
                    && !string.IsNullOrEmpty(FirstName)
                    && !string.IsNullOrEmpty(LastName)
                    && !string.IsNullOrEmpty(Telephone));
            }
        }
        #endregion properties

        #region Constructor
        /// <summary>
        /// m_bolAddNew must be stored before InitCustomerInfo runs, because that method reads it to
        /// decide whether to generate a customer code.
        /// </summary>
        public CustomerInfoForRetail(bool p_bolAddNew)
        {
            this.m_bolAddNew = p_bolAddNew;
            InitCustomerInfo();
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Replaces the record with a fresh customerVO. Every forwarding property dereferences
        /// CustomerVO, so reading them before this runs would throw. Calling it again discards the
        /// values held in the previous record, but not the locally kept ones such as Sex or
        /// Loyalty.
        /// </summary>
        public void InitCustomerInfo()
        {
            _labelValid = LanguageResource.GetLabelValid;
            _customer = true;
            // Turns off indexer errors so a freshly reset form shows none.
            validte = false;

            string prefixID = Config.GetInstance.Store.CustomerPrefix;
            // Assigned through the property so that bound views are told the record changed.
            CustomerVO = new customerVO();
            // Only new customers get a generated code; otherwise customerCode stays null until a
            // caller sets CustomerCode.
            if (m_bolAddNew)
            {
                CustomerVO.customerCode = masterLocalService.GenerateID(prefixID, Config.GetInstance.Store.DBCode, 12);
            }
        }
        #endregion Private Methods

        public string CustomerCode
        {
            get {
                return CustomerVO.customerCode;
            }
            set {
                CustomerVO.customerCode = value;
                NotifyOfPropertyChange(() => CustomerCode);
            }
        }

        public string CustomerBarcode
        {
            get
            {
                return CustomerVO.memberCardNumber;
            }
            set
            {
                CustomerVO.memberCardNumber = value;
                NotifyOfPropertyChange(() => CustomerBarcode);
            }
        }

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

        public BindableCollection<attachmentVO> Attachments
        {
            get { return attachments; }
            set
            {
                attachments = value;
                NotifyOfPropertyChange(() => Attachments);
            }

        }

        public string Channel
        {
            get
            {
                return CustomerVO.channel;
            }
            set
            {
                CustomerVO.channel = value;
                NotifyOfPropertyChange(() => Channel);
            }
        }

        public string StoreCode
        {
            get
            {
                return CustomerVO.storeCode;
            }
            set 
            {
                CustomerVO.storeCode = value;
                NotifyOfPropertyChange(() => StoreCode);
            }
        }
        public SelectableObjectListT<categoryVO> ListConsentAllowed
        {
            get { return listConsentAllowed; }
            set {
                listConsentAllowed = value;
                NotifyOfPropertyChange(() => ListConsentAllowed);
            }
        }

        /// <summary>
        /// Assigns each listed property to itself so its setter raises PropertyChanged and WPF
        /// re-queries the IDataErrorInfo indexer. Call it after setting validte to true, because
        /// while the flag is false the re-queried indexer still returns null. Trimming getters also
        /// write the trimmed text back: a Telephone of " 1234567 " is stored as "1234567".
        /// </summary>
        public void Revalid()
        {
            this.FirstName = FirstName;
            this.LastName = LastName;
            this.Telephone = Telephone;
            this.AltTelephone = AltTelephone;
            this.DateOfBirth = DateOfBirth;
            this.PersonalID = PersonalID;
            this.Country = Country;
            this.Province = Province;
            this.District = District;
            this.BAResponsible = BAResponsible;
            this.Email = Email;
            this.Loyalty = Loyalty;
            this.AllowContactedFlag = AllowContactedFlag;
            this.CustomerGroup = CustomerGroup;
         }
        /// <summary>
        /// Calls GetValidationError directly, so the rules apply even while validte is false, and
        /// it stops at the first failing name. Names that have no rule in the switch always pass.
        /// </summary>
        public bool IsDataValided()
        {
            var valid = true;
            foreach (var propertyValidated in ValidatedProperties)
            {
                if (this.GetValidationError(propertyValidated) != null)
                {
                    valid = false;
                    break;
                }
            }
            return valid;
        }

        public string FirstName
        {
            get
            {
                // Returns the trimmed first name, or null when it is unset; the stored value
                // itself stays untrimmed.
                return CustomerVO.firstName != null ? CustomerVO.firstName.Trim() : CustomerVO.firstName;
            }
            set
            {
                CustomerVO.firstName = value;
                NotifyOfPropertyChange(() => FirstName);
                NotifyOfPropertyChange(() => CanDoSurvey);
            }
        }
        public string LastName
        {
            get
            {
                return CustomerVO.lastName;
            }
            set
            {
                CustomerVO.lastName = value;
                NotifyOfPropertyChange(() => LastName);
                NotifyOfPropertyChange(() => CanDoSurvey);
            }
        }
        /// <summary>
        /// Sex, DateOfBirth, PersonalID, Region, Loyalty and CustomerGroup are held only in fields
        /// of this object and are not written into CustomerVO here.
        /// </summary>
        public string Sex
        {
            get
            {
                return _sex;
            }
            set
            {
                _sex = value;
            }
        }
        public string DateOfBirth
        {
            get
            {
                return _dateOfBirth;
            }
            set
            {
                _dateOfBirth = value;
                NotifyOfPropertyChange(() => DateOfBirth);
            }
        }
        public string PersonalID
        {
            get
            {
                return personalID;
            }
            set
            {
                personalID = value;
                NotifyOfPropertyChange(() => PersonalID);
            }
        }
        public string Email
        {
            get
            {
                return CustomerVO.email;
            }
            set
            {
                CustomerVO.email = value;
                NotifyOfPropertyChange(() => Email);

            }
        }
        public string Telephone
        {
            get
            {
                var str = this.CustomerVO.tel2;
                // Trimmed before CanDoSurvey and the length check see the value.
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.tel2 = value;
                NotifyOfPropertyChange(() => Telephone);
                NotifyOfPropertyChange(() => CanDoSurvey);

            }
        }
        public string AltTelephone
        {
            get
            {
                var str = this.CustomerVO.tel3;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.tel3 = value;
                NotifyOfPropertyChange(() => AltTelephone);
            }
        }
        public string Address
        {
            get
            {
                var str = this.CustomerVO.address1;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.address1 = value;
                NotifyOfPropertyChange(() => Address);
            }
        }
        public string Note
        {
            get
            {
                var str = this.CustomerVO.note;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.note = value;
                NotifyOfPropertyChange(() => Note);
            }
        }

        /// <summary>
        /// Setting the date also sets joinDateSpecified. Generated XML service proxies leave out a
        /// value-type member whose Specified flag is false, so without this the date would not be
        /// sent; UpdateDate works the same way.
        /// </summary>
        public DateTime JoinDate
        {
            get
            {
                return CustomerVO.joinDate;
            }
            set
            {
                CustomerVO.joinDate = value;
                CustomerVO.joinDateSpecified = true;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return CustomerVO.updateDate;
            }
            set
            {
                CustomerVO.updateDate = value;
                CustomerVO.updateDateSpecified = true;
            }
        }

        public string Region
        {
            get
            {
                return this._region;
            }
            set
            {
                this._region = value;
                NotifyOfPropertyChange(() => Region);
            }
        }
        public string Country
        {
            get
            {
                var str = CustomerVO.country;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.country = value;
                NotifyOfPropertyChange(() => Country);
            }
        }
        public string Province
        {
            get
            {
                var str = CustomerVO.province;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.province = value;
                NotifyOfPropertyChange(() => Province);
            }
        }
        public string District
        {
            get
            {
                var str = CustomerVO.district;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.district = value;
                NotifyOfPropertyChange(() => District);
                
            }
        }
        public string Ward
        {
            get
            {
                var str = CustomerVO.ward;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.ward = value;
                NotifyOfPropertyChange(() => Ward);
            }
        }
        public string Street
        {
            get
            {
                var str = CustomerVO.street;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.street = value;
                NotifyOfPropertyChange(() => Street);
            }
        }
        public string FacebookID
        {
            get
            {
                var str = CustomerVO.facebookId;
                return null == str ? null : str.Trim();
            }
            set
            {
                CustomerVO.facebookId = value;
                NotifyOfPropertyChange(() => FacebookID);
            }
        }
        public string BAResponsible
        {
            get
            {
                return CustomerVO.baCode;
            }
            set {
                CustomerVO.baCode = value;
                NotifyOfPropertyChange(() => BAResponsible);
            }
        }
        public string Loyalty
        {
            get
            {
                return this._loyalty;
            }
            set
            {
                this._loyalty = value;
                NotifyOfPropertyChange(() => Loyalty);
            }
        }
        public string CustomerGroup
        {
            get
            {
                return this.customerGroup;
            }
            set
            {
                this.customerGroup = value;
                NotifyOfPropertyChange(() => CustomerGroup);
            }
        }
        public customerExtraInfoVO ExtraInfo;

        #region IDataErrorInfo Members

        /// <summary>
        /// The object-level error is always null; errors are reported per property through the
        /// indexer only.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string result = null;
                // Until a caller sets validte, every property reports no error, so an untouched
                // form is not marked invalid.
                if (validte)
                {
                    result = GetValidationError(propertyName);
                }
                return result;
            }
        }

        #endregion

        #region Validation
        /// <summary>
        /// These are the names that IsDataValided checks. GetValidationError ignores any name not
        /// listed here, and among the listed ones only the six handled in its switch can yield an
        /// error.
        /// </summary>
        static readonly string[] ValidatedProperties = new[] {
        "FirstName",
        "LastName",
        "Telephone",
        "AltTelephone",
        "DateOfBirth",
        "PersonalID",
        "Address",
        "BAResponsible",
        "Country",
        "Province",
        "District",
        "Email",
        "Loyalty",
        "ListOrigin",
        "AllowContactedFlag ",
        "CustomerGroup"
        };
        string GetValidationError(string propertyName)
        {
            // Exits early for names outside the list, which covers every other property the form's
            // bindings query.
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;

            switch (propertyName)
            {
                case "FirstName":
                    // The pattern allows word characters, whitespace, the listed accented letters,
                    // ampersand and apostrophe, and because it ends in * it also matches an empty
                    // string. FirstName is checked whether or not _customer is set.
                    error = ValidateUtils.Validate("FirstName", FirstName, "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$", "[a-z, A-Z, 0-9, /, space]");
                    break;
                case "LastName":
                    // When _customer is false, LastName, DateOfBirth, Email and Telephone are
                    // skipped and yield no error.
                    if (!_customer)
                        break;
                    error = ValidateUtils.Validate("LastName", LastName, "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$", "[a-z, A-Z, 0-9, /, space]");
                    break;
                case "DateOfBirth":
                    if (!_customer)
                        break;
                    error = ValidateUtils.ValidateDateOfBirth(DateOfBirth, false);
                    break;
                case "Email":
                    if (!_customer)
                        break;
                    error = ValidateUtils.ValidateEmail(Email);
                    break;
                case "Telephone":
                    if (!_customer)
                        break;
                    // Checks the trimmed value against bounds 7 and 19, so " 123456 " is measured
                    // as six characters.
                    error = ValidateUtils.ValidateLengthOfString("Telephone", Telephone, 7, 19);
                    break;
                case "AltTelephone":
                        // AltTelephone is optional: an empty or null value is never an error. A
                        // filled value gets the same 7 to 19 length check as Telephone, but only
                        // when _customer is true.
                        if (_customer && !string.IsNullOrEmpty(AltTelephone))
                        {
                            error = ValidateUtils.ValidateLengthOfString("AltTelephone", AltTelephone, 7, 19);
                        }
                        break;
                default:
                    // Listed names without a rule, such as Address or CustomerGroup, pass.
                    error = null;
                    break;
            }

            return error;
        }
        #endregion
    }
}
