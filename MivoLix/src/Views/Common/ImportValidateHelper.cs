using BriviRen.Common.Utils;
using BriviRen.UserCtrls.DialogHelper;
using SpreadsheetGear;

namespace MivoLix.Views.Common
{
    /// <summary>
    /// The check every Excel import runs on the file picked in its open-file dialog, with the
    /// message the user sees when the file cannot be imported.
    /// </summary>
    public static class ImportValidateHelper
    {
        /// <summary>
        /// True when the import may go on. A missing file shows FileNotFound and a file that is not
        /// an .xls or .xlsx workbook shows MSG_IMP_003; both give false.
        /// </summary>
        public static bool ValidateExcelFileImport(Microsoft.Win32.FileDialog fileDialog)
        {
            int result = ValidateUtils.ValidateExcelFileImport(fileDialog);
            if (result == 0)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.FileNotFound);
                return false;
            }
            if (result == 1)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.MSG_IMP_003);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The text of one cell with surrounding blanks removed; an empty or missing cell gives "".
        /// </summary>
        public static string GetSingleRangeValue(IRange range)
        {
            if (range == null || range.Value == null)
            {
                return string.Empty;
            }
            return range.Value.ToString().Trim();
        }

        /// <summary>
        /// The date in one cell as "yyyy/MM/dd" text: a date cell, a serial date number or a text
        /// that reads as a date. An empty cell, or one holding anything else, gives "".
        /// </summary>
        public static string GetDateTimeFromRange(IRange range)
        {
            if (range == null || range.Value == null)
            {
                return string.Empty;
            }
            object value = range.Value;
            System.DateTime date;
            if (value is System.DateTime)
            {
                date = (System.DateTime)value;
            }
            else if (value is double)
            {
                date = System.DateTime.FromOADate((double)value);
            }
            else if (!System.DateTime.TryParse(value.ToString().Trim(), out date))
            {
                return string.Empty;
            }
            return date.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
