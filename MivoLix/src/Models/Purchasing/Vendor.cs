/*
 * Plain vendor record whose setters raise no notifications, validated through IDataErrorInfo. The
 * explicit indexer routes a property name to GetValidationError, which dispatches to one check per
 * listed property, and IsValid runs the same checks over the whole list. Code, name, title,
 * status, first address, first phone and first fax are required. Email, website, second phone and
 * second fax are checked only when filled in. The name parts, second address and note are never
 * validated. Phone and fax lengths are bounded by the minTel and maxTel values of the instance's
 * ModelConstant.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using MivoLix.Views.Common;

namespace MivoLix.Models.Purchasing
{
    public class Vendor:IDataErrorInfo
    {
        #region Constructor
        /// <summary>
        /// Each vendor builds its own ModelConstant and reads only its minTel and maxTel bounds, in
        /// the phone and fax checks.
        /// </summary>
        ModelConstant constant=new ModelConstant();
        public Vendor():base()
        {
        }
        #endregion
        #region Members
        private string vendorCode;

        public string VendorCode
        {
            get { return vendorCode; }
            set { vendorCode = value; }
        }

        private string firstName;

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        private string middleName;

        public string MiddleName
        {
            get { return middleName; }
            set { middleName = value; }
        }
        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        private string vendorName;

        public string VendorName
        {
            get { return vendorName; }
            set { vendorName = value; }
        }
        private string website;

        public string Website
        {
            get { return website; }
            set { website = value; }
        }
        private string address1;

        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }
        private string address2;

        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        private string phone1;

        public string Phone1
        {
            get { return phone1; }
            set { phone1 = value; }
        }

        private string phone2;

        public string Phone2
        {
            get { return phone2; }
            set { phone2 = value; }
        }

        private string fax1;

        public string Fax1
        {
            get { return fax1; }
            set { fax1 = value; }
        }

        private string fax2;

        public string Fax2
        {
            get { return fax2; }
            set { fax2 = value; }
        }

        private string note;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Always null, so no object-level message is given and every error comes per property from
        /// the indexer.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit implementation, so this indexer is reachable only through an IDataErrorInfo
        /// reference, which is how data binding queries it.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }



        #endregion

        #region Validation
        /// <summary>
        /// Check data valid
        /// </summary>
        public bool IsValid
        {
            // Stops at the first listed property that has an error, in array order. The order
            // changes only how many checks run, not the result.
            get
            {
                foreach (var property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// These names must match both the bound property names and the cases in
        /// GetValidationError. All eleven have a case there.
        /// </summary>
        static readonly string[] ValidatedProperties = { 
           "Email","Title","Status",
		   "VendorCode","VendorName","Website","Address1",
           "Phone1","Fax1","Phone2","Fax2"            
        };

        string GetValidationError(string propertyName)
        {
            // Unlisted names such as FirstName, MiddleName, LastName, Address2 or Note return null
            // before the switch.
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;
            switch (propertyName)
            {              
                case "Email":
                    error = ValidateEmail();
                    break;

                case "VendorName":
                    error = ValidateVendorName();
                    break;
                case "VendorCode":
                    error = ValidateVendorCode();
                    break;
                case "Title":
                    error = ValidateTitile();
                    break;
                case "Status":
                    error = ValidateStatus();
                    break;
                case "Website":
                    error = ValidateWebsite();
                    break;
                case "Address1":
                    error = ValidateAddress1();
                    break;
                case "Phone1":
                    error = ValidatePhone1();
                    break;
                case "Fax1":
                    error = ValidateFax1();
                    break;
                case "Phone2":
                    error = ValidatePhone2();
                    break;
                case "Fax2":
                    error = ValidateFax2();
                    break;                
            }

            return error;
        }

        /// <summary>
        /// A blank email is accepted. Only a filled-in value must match the address pattern, and a
        /// mismatch returns the localized invalid-email text.
        /// </summary>
        private string ValidateEmail()
        {
            if (IsStringMissing(Email))
            {
                return null;
            }
            else
                if (!IsValidEmailAddress(Email))
                {
                    return LanguageResource.InvalidEmail;
                }
            return null;
        }
        /// <summary>
        /// Works like the email check: blank passes, and a filled-in value must match the website
        /// pattern.
        /// </summary>
        private string ValidateWebsite()
        {
            if (IsStringMissing(Website))
            {
                return null;
            }
            else
                if (!IsValidWebsiteAddress(Website))
                {
                    return LanguageResource.InvalidWebsite;
                }
            return null;
        }

        /// <summary>
        /// This and the other required-field checks fail with their own localized message when the
        /// value is null, empty or whitespace only. A field of spaces counts as missing.
        /// </summary>
        private string ValidateAddress1()
        {
            if (IsStringMissing(Address1))
            {
                return LanguageResource.MustInputAddress;                
            }

            return null;
        }

        private string ValidateVendorName()
        {
            if (IsStringMissing(VendorName))
            {
                return LanguageResource.MustInputVendorName; 
            }

            return null;
        }
        private string ValidateVendorCode()
        {
            if (IsStringMissing(VendorCode))
            {
                return LanguageResource.MustInputVendorCode; 
            }
            return null;
        }

        /// <summary>
        /// Validate combo status
        /// </summary>
        private string ValidateStatus()
        {
            if (IsStringMissing(Status))
            {
                return LanguageResource.MustChooseStatus;                
            }

            return null;
        }
        private string ValidateTitile()
        {
            if (IsStringMissing(Title))
            {
                return LanguageResource.MustChooseTitle;                
            }

            return null;
        }

        /// <summary>
        /// True for null, empty or whitespace-only text. The Trim comparison catches strings of
        /// spaces or tabs that IsNullOrEmpty lets through.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return (String.IsNullOrEmpty(value) || (value.Trim() == String.Empty));
        }

        /// <summary>
        /// A value counts as numeric when double.TryParse succeeds under the current culture, so
        /// text with a sign, decimal separator, surrounding whitespace or an exponent passes as
        /// well as plain digits. The parsed value is discarded.
        /// </summary>
        private static bool IsNumberic(string value)
        {
            double val;
            return double.TryParse(value,out val);
        }

        /// <summary>
        /// Required. Blank gives the must-input message. Otherwise the text must parse as a number,
        /// and its raw length, counted before any trimming, must lie within minTel and maxTel
        /// inclusive.
        /// </summary>
        private string ValidatePhone1()
        {
            if (IsStringMissing(Phone1))
            {
                return LanguageResource.MustInputPhone;
            }
            if (!IsNumberic(Phone1)||(Phone1.Length<constant.minTel) || (Phone1.Length > constant.maxTel))
            {
                return LanguageResource.InvalidPhone;
            }
            return null;
        }

        /// <summary>
        /// Optional. Blank passes, and a filled-in value gets the same numeric and length test as
        /// Phone1.
        /// </summary>
        private string ValidatePhone2()
        {
            if (IsStringMissing(Phone2))
            {
                return null;
            }
            if (!IsNumberic(Phone2) || (Phone2.Length < constant.minTel) || (Phone2.Length > constant.maxTel))
            {
                return LanguageResource.InvalidPhone;
            }
            return null;

        }

        /// <summary>
        /// Required fax with the same numeric and length rules as the phones, but with fax-specific
        /// messages.
        /// </summary>
        private string ValidateFax1()
        {
            if (IsStringMissing(Fax1))
            {
                return LanguageResource.MustInputFax;
            }
            if (!IsNumberic(Fax1) || (Fax1.Length < constant.minTel) || (Fax1.Length > constant.maxTel))
            {
                return LanguageResource.InvalidFax;
            }
            return null;
        }

        /// <summary>
        /// Optional counterpart of Fax1: blank passes.
        /// </summary>
        private string ValidateFax2()
        {
            if (IsStringMissing(Fax2))
            {
                return null;
            }
            if (!IsNumberic(Fax2) || (Fax2.Length < constant.minTel) || (Fax2.Length > constant.maxTel))
            {
                return LanguageResource.InvalidFax;
            }
            return null;
        }



        /// <summary>
        /// Missing text fails before the pattern runs. The local part is either quoted, or built
        /// from letters, digits and the listed symbols, with no dot directly after another dot and
        /// no leading or trailing dot. After the @, the domain must start and end with a letter or
        /// digit, then have a dot and an alphabetic suffix of at least two letters. Case is
        /// ignored.
        /// </summary>
        static bool IsValidEmailAddress(string email)
        {
            if (IsStringMissing(email))
                return false;

            string pattern = @"^(?!\.)" +  // do not allow leading dot 
                             @"(""([^""\r\\]|\\[""\r\\])*""" +
                             @"|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)" +
                              @"(?<!\.)" +  // do not allow trailing dot 
                             @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$"; 

            return Regex.IsMatch(email, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Missing text also fails here. The pattern allows an optional scheme ending in "://" and
        /// an optional stretch following the email local-part rules. It then needs a host shaped
        /// like the email domain, followed by an optional colon with port digits and an optional
        /// path, query or fragment that starts with /, ? or # and contains no whitespace.
        /// </summary>
        static bool IsValidWebsiteAddress(string website)
        {
            if (IsStringMissing(website))
                return false;

            string pattern = @"^([a-z][a-z0-9+.-]*://)?(?!\.)" +  // optional scheme; do not allow leading dot 
                             @"(""([^""\r\\]|\\[""\r\\])*""" +
                             @"|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)" +
                              @"(?<!\.)" +  // do not allow trailing dot  
                             @"[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z](:\d+)?([/?#]\S*)?$"; ;

            return Regex.IsMatch(website, pattern, RegexOptions.IgnoreCase);
        }
        #endregion

    }
}
