/*
 * Holds the fixed texts and numeric codes used by the staff screens. These are lookup category
 * keys, status, marital and gender labels with their integer codes, an export template path and a
 * set of column captions. Every member is a public, writable instance field, so callers need an
 * instance to read them, and any holder can change the values that instance hands out.
 */
using System;

namespace MivoLix.Views
{
    public class StaffConstant
    {
        
        /// <summary>
        /// These three fields have no initializer, so they start at 0. That pairs them with
        /// ActiveInt, MarriedInt and WomenInt, which are 1.
        /// </summary>
        public int DeactiveInt;
        public int SingleInt;
        public int MenInt;

        public string Manager = "Manager";
        public string Merchandise = "Merchandise";
        public string Operation = "Operation";
        public string Marketing = "Marketing";
        public string Warehouse = "Warehouse";
        public string Cashier = "Cashier";
        /// <summary>
        /// These values are category keys, not display text. The same word used as a caption lives
        /// in MaritalStatusColumn and StatusColumn, because a class cannot have two fields with the
        /// same name.
        /// </summary>
        public string ClassPosition = "STAFF_POSITION";
        public string StaffType = "STAFF_TYPE";
        public string Status = "STATUS";
        public string CustomerSex = "CUSTOMER_SEX";
        public string MaritalStatus = "MARITAL_STATUS";
        public string StaffTitle = "STAFF_TITLE";
        /// <summary>
        /// Active is 1 against DeactiveInt's 0.
        /// </summary>
        public int ActiveInt = 1;

        public string Active = "Active";
        public string Deactive = "Deactive";
        public string ManagerCode = "0";
        public string Single = "Single";
        public string Married = "Married";
        public string Devorced = "Devorced";
        public int MarriedInt = 1;
        public int WomenInt = 1;
        public string Men = "Men";
        public string Women = "Women";
        public string Confirm = "Confirm";
        /// <summary>
        /// Inside this regular string the slashes are not escapes, so the value really ends in two
        /// forward slashes.
        /// </summary>
        public string staffPath = "staff//";
        public string STAFF_DOC_TYPE = "STAFF_DOC_TYPE";
        public string Exporting = "Exporting...";

        public int DefaultYearInt = 1900;
        /// <summary>
        /// In this regular literal each doubled backslash becomes one, so the stored path is
        /// \FormatFiles\TemplateExportStaff.xlsx, with a leading separator.
        /// </summary>
        public string formatExport = "\\FormatFiles\\TemplateExportStaff.xlsx";
        /// <summary>
        /// From here on the fields are caption texts. They are plain strings, so changing one
        /// changes every place that reads it from this instance.
        /// </summary>
        public string StaffID = "Staff ID";
        public string LastName = "Last Name";
        public string FirstName = "First Name";
        public string EnglishName = "English Name";
        public string DateOfBirth = "Date Of Birth";
        public string Gender = "Gender";
        public string Nationality = "Nationality";
        public string MaritalStatusColumn = "Marital Status";
        public string PersonalID = "Personal ID";
        public string PlaceOfIssued = "Place Of Issued";
        public string PermanentAddress = "Permanent Address";
        public string TemporaryAddress = "Temporary Address";
        public string HomeTelephone = "Home Telephone";
        public string Mobile = "Mobile";
        public string PersonalEmail = "Personal Email";
        public string OfficeEmail = "Office Email";
        public string Title = "Title";
        public string CurrentCounters = "Current Counter(s)";
        public string LineManager = "Line Manager";
        public string JointDate = "Joint Date";
        public string StatusColumn = "Status";
        public string UserName = "User Name Of Retail Account";
        public string UserRole = "User Role Of Retail Account";



    }
}
