using BriviRen.Language;

namespace BriviRen.Common.Utils
{
    /// <summary>
    /// Field checks for IDataErrorInfo indexers and import rows: each returns the error text to
    /// show, or null when the value passes.
    /// </summary>
    public class ValidateUtils
    {
        /// <summary>
        /// True when both flags are the same, e.g. a screen's mode matches the one asked for.
        /// </summary>
        public static bool CheckBoolean(bool first, bool second)
        {
            return first == second;
        }

        /// <summary>
        /// A null or empty value gives "Please enter {fieldName}." (MSG_INP_001); any other value
        /// passes.
        /// </summary>
        public static string ValidateNotEmpty(string fieldName, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), fieldName);
            }
            return null;
        }

        /// <summary>
        /// A null value gives "Please enter {fieldName}." (MSG_INP_001); any other value passes.
        /// </summary>
        public static string ValidateNotNull(string fieldName, object value)
        {
            if (value == null)
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), fieldName);
            }
            return null;
        }

        /// <summary>
        /// A missing value, zero or less gives "{fieldName} must be greater than 0."
        /// (MSG_INP_006); a positive value passes.
        /// </summary>
        public static string ValidateGreaterThanZero(string fieldName, decimal? value)
        {
            if (!value.HasValue || value.Value <= 0)
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_006"), fieldName, "greater than 0");
            }
            return null;
        }

        /// <summary>
        /// A null or empty collection gives "Please enter {fieldName}." (MSG_INP_001); a collection
        /// with at least one item passes.
        /// </summary>
        public static string ValidateCollectionNotNullOrEmpty(string fieldName, System.Collections.IList value)
        {
            if (value == null || value.Count == 0)
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), fieldName);
            }
            return null;
        }

        /// <summary>
        /// A null or empty value gives "Please enter {fieldName}." (MSG_INP_001); a value that
        /// does not match the pattern gives "{fieldName} must be {allowed}." (MSG_INP_006), where
        /// allowed describes the characters the pattern lets through.
        /// </summary>
        public static string Validate(string fieldName, string value, string pattern, string allowed)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), fieldName);
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, pattern))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_006"), fieldName, allowed);
            }
            return null;
        }

        /// <summary>
        /// A selection that is not made (null) gives "Please enter {fieldName}." (MSG_INP_001).
        /// </summary>
        public static string Validate(string fieldName, object value)
        {
            return ValidateNotNull(fieldName, value);
        }

        /// <summary>
        /// A staff date (join date) is required: a missing one gives "Please enter {fieldName}."
        /// (MSG_INP_001).
        /// </summary>
        public static string ValidateStaffDate(string fieldName, System.DateTime? value)
        {
            return ValidateNotNull(fieldName, value);
        }

        /// <summary>
        /// An account text (user name, password): required (MSG_INP_001), from minLength to
        /// maxLength characters long (MSG_INP_006), and matching the pattern (MSG_INP_006 naming
        /// the pattern).
        /// </summary>
        public static string ValidateAccountText(string fieldName, string value, string pattern, int minLength, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_001"), fieldName);
            }
            if (value.Length < minLength || value.Length > maxLength)
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_006"), fieldName,
                    string.Format("{0} to {1} characters long", minLength, maxLength));
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, pattern))
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_006"), fieldName, pattern);
            }
            return null;
        }

        /// <summary>
        /// A value shorter than minLength or longer than maxLength gives "{fieldName} must be
        /// {min} to {max} characters long." (MSG_INP_006); a null value counts as empty.
        /// </summary>
        public static string ValidateLengthOfString(string fieldName, string value, int minLength, int maxLength)
        {
            int length = value == null ? 0 : value.Length;
            if (length < minLength || length > maxLength)
            {
                return string.Format(LanguageManager.GetResource("MSG_INP_006"), fieldName,
                    string.Format("{0} to {1} characters long", minLength, maxLength));
            }
            return null;
        }

        /// <summary>
        /// Checks the file picked for an Excel import: 0 when it does not exist, 1 when it is not
        /// an Excel workbook (.xls or .xlsx), 2 when the import may go on.
        /// </summary>
        public static int ValidateExcelFileImport(Microsoft.Win32.FileDialog fileDialog)
        {
            if (fileDialog == null || string.IsNullOrEmpty(fileDialog.FileName) || !System.IO.File.Exists(fileDialog.FileName))
            {
                return 0;
            }
            string extension = System.IO.Path.GetExtension(fileDialog.FileName).ToLowerInvariant();
            if (extension != ".xls" && extension != ".xlsx")
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// True when the worksheet has the layout an import format describes, so that reading it
        /// finds every cell it looks for: each fixed field's label (searched as its SearchMode
        /// says), each header name (as part of a cell) and each mapped column title (the whole
        /// cell, as ImportUtils.GetImportData finds it). A missing sheet or format gives false.
        /// </summary>
        public static bool ValidateFormatExcelFile(SpreadsheetGear.IWorksheet worksheet, BriviRen.Common.Model.ExcelValidate.ExcelValidateModel format)
        {
            if (worksheet == null || format == null)
            {
                return false;
            }
            if (format.ListFormat != null)
            {
                foreach (var field in format.ListFormat)
                {
                    if (worksheet.Cells.Find(field.Value, null, SpreadsheetGear.FindLookIn.Values, field.SearchMode,
                            SpreadsheetGear.SearchOrder.ByRows, SpreadsheetGear.SearchDirection.Next, false) == null)
                    {
                        return false;
                    }
                }
            }
            if (format.HeaderFormat != null)
            {
                foreach (var header in format.HeaderFormat)
                {
                    if (ImportUtils.FindInWorksheet(worksheet, header, SpreadsheetGear.LookAt.Part, false) == null)
                    {
                        return false;
                    }
                }
            }
            if (format.ColumnFormat != null)
            {
                foreach (var column in format.ColumnFormat)
                {
                    if (ImportUtils.FindInWorksheet(worksheet, column.ColumnName, SpreadsheetGear.LookAt.Whole, false) == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Puts an error text and its kind on a grid row's error info (IDXDataErrorInfo).
        /// </summary>
        public static void SetErrorInfo(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            if (info == null)
            {
                return;
            }
            info.ErrorText = errorText;
            info.ErrorType = errorType;
        }

        /// <summary>
        /// A voucher code already taken into the current sale, as a promotion's free voucher
        /// (CACHE_VOUCHER_SUFFIX) or typed in by hand (CACHE_MANUAL_VOUCHER_SUFFIX), is not valid
        /// again; any other code passes to the database check.
        /// </summary>
        public static bool CheckValidVoucher(string voucherCode)
        {
            var cache = Caliburn.Micro.IoC.Get<BriviRen.Cache.MemCache.ICache>();
            return cache.Pop(voucherCode + BriviRen.Cache.MemCache.CacheConstant.CACHE_VOUCHER_SUFFIX) == null
                && cache.Pop(voucherCode + BriviRen.Cache.MemCache.CacheConstant.CACHE_MANUAL_VOUCHER_SUFFIX) == null;
        }

        /// <summary>
        /// An e-mail address is optional: an empty one passes; one that is not of the form
        /// name@domain.tld gives "The value is invalid." (MSG_INP_003).
        /// </summary>
        public static string ValidateEmail(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(value.Trim(),
                @"^[-a-z0-9!#$%&'*+/=?^_`{|}~]+(\.[-a-z0-9!#$%&'*+/=?^_`{|}~]+)*@[a-z0-9]([-a-z0-9]*[a-z0-9])?(\.[a-z0-9]([-a-z0-9]*[a-z0-9])?)*\.[a-z]{2,}$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return LanguageManager.GetResource("MSG_INP_003");
            }
            return null;
        }

        /// <summary>
        /// A date of birth typed in the dd/MM/yyyy mask, where an unknown part stays "__" or "____"
        /// (e.g. "05/11/____" when the year is not known). An empty mask gives "Please enter date
        /// of birth." (MSG_INP_001) when required, else passes. A day outside 1-31, a month
        /// outside 1-12, a year before 1900, a day the month does not have, or a date after today
        /// gives "The date is invalid." (MSG_INP_005).
        /// </summary>
        public static string ValidateDateOfBirth(string value, bool required)
        {
            string digits = value == null ? string.Empty : value.Replace("_", string.Empty).Replace("/", string.Empty).Trim();
            if (digits.Length == 0)
            {
                return required ? string.Format(LanguageManager.GetResource("MSG_INP_001"), "date of birth") : null;
            }
            string[] parts = value.Split('/');
            if (parts.Length != 3)
            {
                return LanguageManager.GetResource("MSG_INP_005");
            }
            int? day = ParseDatePart(parts[0]);
            int? month = ParseDatePart(parts[1]);
            int? year = ParseDatePart(parts[2]);
            if (day == -1 || month == -1 || year == -1)
            {
                return LanguageManager.GetResource("MSG_INP_005");
            }
            if ((day.HasValue && (day < 1 || day > 31)) || (month.HasValue && (month < 1 || month > 12)))
            {
                return LanguageManager.GetResource("MSG_INP_005");
            }
            if (year.HasValue && (year < 1900 || year > System.DateTime.Today.Year))
            {
                return LanguageManager.GetResource("MSG_INP_005");
            }
            if (day.HasValue && month.HasValue)
            {
                // Without a year, 29 February is allowed (a leap year is assumed).
                int daysInMonth = System.DateTime.DaysInMonth(year ?? 2000, month.Value);
                if (day > daysInMonth)
                {
                    return LanguageManager.GetResource("MSG_INP_005");
                }
                if (year.HasValue && new System.DateTime(year.Value, month.Value, day.Value) > System.DateTime.Today)
                {
                    return LanguageManager.GetResource("MSG_INP_005");
                }
            }
            return null;
        }

        /// <summary>
        /// A part of the date mask: null when left blank ("__"), -1 when it is not a number.
        /// </summary>
        private static int? ParseDatePart(string part)
        {
            string text = part.Replace("_", string.Empty).Trim();
            if (text.Length == 0)
            {
                return null;
            }
            int number;
            return int.TryParse(text, out number) ? number : -1;
        }
    }
}
