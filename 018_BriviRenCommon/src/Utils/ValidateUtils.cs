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
    }
}
