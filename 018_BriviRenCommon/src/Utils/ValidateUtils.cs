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
    }
}
