/*
 * Collects label text, flags and codes for the customer screens and their export. Every member is
 * a public instance field rather than a constant, so callers need an instance to read a value and
 * can reassign it on that instance. Some labels pair English with Vietnamese text.
 */
using System;

namespace MivoLix.Views.Customer
{
    public class CustomerConstant
    {
        /// <summary>
        /// Customer status is coded as 0 for deactive and 1 for active.
        /// </summary>
        public int DeactiveInt = 0;
        public int ActiveInt = 1;
        /// <summary>
        /// Sex is a boolean here: true stands for men and false for women.
        /// </summary>
        public bool men = true;
        public bool women = false;
        public int FirstLoad = 0;
        public string Men = "Men";
        public string MenVN = "Nam";
        public string Women = "Women";
        public string Active = "Active";
        public string Deactive = "Deactive";
        public string Confirm = "Confirm";
        /// <summary>
        /// Integer codes that tell a first generation (1) from a regeneration (2).
        /// </summary>
        public int Generate = 1;
        public int Regenerate = 2;
        public string CustomerID = "Customer ID";
        public string CompanyName = "Company Name";
        public string LastName = "Last Name";
        public string FirstName = "First Name";
        public string Sex = "Sex";
        public string Status = "Status";
        public string DateOfBirth = "Dat eOf Birth";
        public string PersonalID = "Personal ID";
        public string PassportNumber = "Passport Number";
        public string CustomerGroup = "Customer Group";
        public string Email = "Email";
        public string Telelphone = "Telephone";
        public string AtlTelephone = "Alt Telephone";
        public string CreatedDate = "Create Date";
        public string Country = "Country";
        public string Province = "Province";
        public string City = "City";
        public string District = "District";
        public string Ward = "Ward";
        public string Street = "Street";
        public string AddressNo = "Address No";
        public string Address = "Address";
        /// <summary>
        /// Has the same text as Telelphone, so both fields yield the label Telephone.
        /// </summary>
        public string AddressTel = "Telephone";
        public string Fax = "Fax";
        public string AllergiesInfo = "Allergies info";
        public string Note = "Note";
        public string Exporting = "Exporting...";

        // Default
        public int DefaultYearInt = 1900;
        /// <summary>
        /// Holds the same year as DefaultYearInt in text form, so the two must be changed together.
        /// </summary>
        public string DefaultYear = "1900";

        /// <summary>
        /// Same text as LoyaltyCard.
        /// </summary>
        public string MemberCard = "Loyalty Card/Thẻ KH Thân Thiết";


        public string LoyaltyCard = "Loyalty Card/Thẻ KH Thân Thiết";
        public string Membership = "Membership";
        public string MembershipLevel = "Membership Level";
        public string CaculationDate = "Caculation Date";
        public string Point = "Point";
        /// <summary>
        /// Starts with a backslash: appended to a folder path by concatenation it gives one
        /// separator, while Path.Combine would treat it as rooted and return it alone.
        /// </summary>
        public string formatExport = "\\FormatFiles\\TemplateExportCustomer.xlsx";
        public string FullName = "Full Name";
        public string Facebook = "Facebook";
        public string TypeOfSkin = "Type Of Skin";
        public string SkinConcern = "Skin Concern";
        public string Allergies = "Allergies";
        public string ActualPts = "Actual Pts";
        public string AccumulationPts = "Accumulation Pts";
        public string ExpirationDate = "Expiration Date";
        public string CreateAtCounter = "Created At Counter";
        public string SourceOfOrigin = "Source Of Origin";
        public string ReferredBy = "Referred By";
        public string JoinDate = "Join Date";
        public string LastDayVisited = "Last Day Visited";
        public string BAResponsible = "BA Responsible";
        public string Region = "Region";
        public string CRMJoinDate = "CRM Join Date/Ngày Tham Gia CRM";
    }
}
