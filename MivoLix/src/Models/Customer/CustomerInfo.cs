/*
 * Holds a customer's details along with several From/To date ranges, and checks a fixed set of
 * those fields through IDataErrorInfo for data binding. Properties are plain stored values and
 * raise no change notification. A binding asks the explicit indexer about a property name, and the
 * indexer passes that name to GetValidationError. IsValid runs the same check over every name in
 * ValidatedProperties. Each check calls a ValidateUtils routine and returns its message, or null
 * when the value passes or the name is not checked.
 */
using BriviRen.Common.Utils;
using System;
using System.ComponentModel;
using MivoLix.Views.Common;

namespace MivoLix.Models.Customer
{
    public class CustomerInfo: IDataErrorInfo
    {
        private ModelConstant constant = new ModelConstant();
        public CustomerInfo()
        {
        }
        private string companyName;

        /// <summary>
        /// Setters only store the value and raise nothing on change. A bound view therefore
        /// re-reads a property, and re-runs its check, only when the binding itself asks again.
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        private string firstName;

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        private string dateOfBirth;

        public string DateOfBirth
        {
            get { return dateOfBirth; }
            set { dateOfBirth = value; }
        }
        private string personalID;

        public string PersonalID
        {
            get { return personalID; }
            set { personalID = value; }
        }
        private string passportNumber;

        public string PassportNumber
        {
            get { return passportNumber; }
            set { passportNumber = value; }
        }
        private string customerGroup;

        public string CustomerGroup
        {
            get { return customerGroup; }
            set { customerGroup = value; }
        }
        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string tel;

        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        private string altTel;

        public string AltTel
        {
            get { return altTel; }
            set { altTel = value; }
        }
        private string addTel;

        public string AddTel
        {
            get { return addTel; }
            set { addTel = value; }
        }
        private string fax;

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        private string facebook;

        public string Facebook
        {
            get { return facebook; }
            set { facebook = value; }
        }
        private string sex;

        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private string _baResponsible;

        public string BAResponsible
        {
            get { return _baResponsible; }
            set { _baResponsible = value; }
        }
        private string country;

        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        private string province;

        public string Province
        {
            get { return province; }
            set { province = value; }
        }
        private string district;

        public string District
        {
            get { return district; }
            set { district = value; }
        }
        private string ward;

        public string Ward
        {
            get { return ward; }
            set { ward = value; }
        }
        private string street;

        public string Street
        {
            get { return street; }
            set { street = value; }
        }
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string region;
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        /// <summary>
        /// The date criteria come as nullable From/To pairs. None of them are in
        /// ValidatedProperties, so none are checked here.
        /// </summary>
        private DateTime? creationDateFrom;

        public DateTime? CreationDateFrom
        {
            get { return creationDateFrom; }
            set { creationDateFrom = value; }
        }
        private DateTime? creationDateTo;

        public DateTime? CreationDateTo
        {
            get { return creationDateTo; }
            set { creationDateTo = value; }
        }
        private DateTime? calculationDateFrom;

        public DateTime? CalculationDateFrom
        {
            get { return calculationDateFrom; }
            set { calculationDateFrom = value; }
        }
        private DateTime? calculationDateTo;

        public DateTime? CalculationDateTo
        {
            get { return calculationDateTo; }
            set { calculationDateTo = value; }
        }
        private DateTime? expirationDateFrom;

        public DateTime? ExpirationDateFrom
        {
            get { return expirationDateFrom; }
            set { expirationDateFrom = value; }
        }
        private DateTime? expirationDateTo;

        public DateTime? ExpirationDateTo
        {
            get { return expirationDateTo; }
            set { expirationDateTo = value; }
        }
        private DateTime? lastTransactionDateFrom;

        public DateTime? LastTransactionDateFrom
        {
            get { return lastTransactionDateFrom; }
            set { lastTransactionDateFrom = value; }
        }
        private DateTime? lastTransactionDateTo;

        public DateTime? LastTransactionDateTo
        {
            get { return lastTransactionDateTo; }
            set { lastTransactionDateTo = value; }
        }
        private string note;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        private string chooseLoyalty;

        public string ChooseLoyalty
        {
            get { return chooseLoyalty; }
            set { chooseLoyalty = value; }
        }
        private string allergiesInfo;

        public string AllergiesInfo
        {
            get { return allergiesInfo; }
            set { allergiesInfo = value; }
        }

        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// This is implemented explicitly, so it can be reached only through an IDataErrorInfo
        /// reference, such as the one a binding engine uses. Code holding a CustomerInfo directly
        /// calls IsValid instead.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                return this.GetValidationError(propertyName);
            }
        }

        /// <summary>
        /// This array gates GetValidationError: a switch case runs only if its name is also listed
        /// here, so a new check needs both an entry and a case. SelectedDistrictString is not a
        /// property of this class; it is listed so a binding under that name gets District's
        /// result. Because that name and District run the same check, IsValid evaluates District
        /// twice.
        /// </summary>
        static readonly string[] ValidatedProperties =
            {
                "FirstName",
                "LastName",
                "DateOfBirth",
                "CustomerGroup",
                "Tel",
                "AltTel",
                "Status",
                "BAResponsible",
                "Country",
                "Province",
                "District",
                "Email",
                "ChooseLoyalty",
                "SelectedDistrictString",
            };

        /// <summary>
        /// Recomputed on every read with no caching. It returns false at the first listed name
        /// whose check gives a message, so the names after it are not checked.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                    if (GetValidationError(property) != null)
                        return false;
                return true;
            }
        }

        string GetValidationError(string propertyName)
        {
            // Names outside the array, such as CompanyName, Sex, Address or the date ranges,
            // return null without reaching the switch.
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;

            switch (propertyName)
            {
                // Unlike AltTel, Email has no local empty check, so whether a blank value is
                // accepted depends entirely on ValidateUtils.ValidateEmail.
                case @"Email":
                    error = ValidateUtils.ValidateEmail(Email);
                    break;
                // The pattern is anchored at both ends and accepts any mix of word characters,
                // whitespace, the listed accented letters, '&' and the apostrophe. Because of '*',
                // an empty string matches the pattern itself. Example: "O'Neil & Co" matches, but
                // "Ann-Marie" fails on the hyphen. The last argument is a fixed text passed to
                // ValidateUtils.Validate along with the pattern.
                case @"FirstName":
                    error = ValidateUtils.Validate("FirstName", FirstName,
                        @"^[\w\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$",
                        @"[a-z, A-Z, 0-9, space]");
                    break;
             
                // LastName uses the same pattern and text as FirstName, so any change to the
                // allowed characters has to be made in both places.
                case @"LastName":
                    error = ValidateUtils.Validate("LastName", LastName,
                       @"^[\w\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$",
                       @"[a-z, A-Z, 0-9, space]");
                    break;
                case @"DateOfBirth":
                    // DateOfBirth is handed over as raw text, so any parsing of its format happens
                    // inside ValidateDateOfBirth.
                    error=ValidateUtils.ValidateDateOfBirth(DateOfBirth,false);
                    break;
                // CustomerGroup, Status, BAResponsible, Country, Province, District and
                // ChooseLoyalty only have to pass ValidateNotEmpty; their content is not otherwise
                // checked here.
                case @"CustomerGroup":
                    error = ValidateUtils.ValidateNotEmpty("CustomerGroup", CustomerGroup);
                    break;
                // Tel is always checked, so an empty value still goes to the length check. The
                // check uses the bounds 7 and 19 and the label "Telephone" rather than the
                // property name.
                case @"Tel":
                    error = ValidateUtils.ValidateLengthOfString("Telephone", Tel, 7, 19);
                    break;
                case @"AltTel":
                    // AltTel is optional: null or empty leaves error as null, and only a filled-in
                    // value is held to the same 7 and 19 bounds as Tel.
                    if (string.IsNullOrEmpty(AltTel))
                        break;
                    error = ValidateUtils.ValidateLengthOfString("AltTelephone", AltTel, 7, 19);
                    break;
                case @"Status":
                    error = ValidateUtils.ValidateNotEmpty("Status", Status);
                    break;
                case @"BAResponsible":
                    error = ValidateUtils.ValidateNotEmpty("BAResponsible", BAResponsible);
                    break;
                case @"Country":
                    error = ValidateUtils.ValidateNotEmpty("Country", Country);
                    break;
                case @"Province":
                    error = ValidateUtils.ValidateNotEmpty("Province", Province);
                    break;
                // This falls through to District, so both names return District's result under the
                // label "District".
                case @"SelectedDistrictString":
                case @"District":
                    error = ValidateUtils.ValidateNotEmpty("District", District);
                    break;
                case @"ChooseLoyalty":
                    // The label passed here, JoinLoyaltyProgram, differs from the property name,
                    // and like the other labels it is only the first argument given to
                    // ValidateUtils.
                    error = ValidateUtils.ValidateNotEmpty("JoinLoyaltyProgram", ChooseLoyalty);
                    break;
            }

            // A name listed in the array but given no case in the switch also ends here, with
            // null.
            return error;
        }

    }
}
