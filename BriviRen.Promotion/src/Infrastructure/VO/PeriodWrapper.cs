using System.Collections.Generic;
using BriviRen.Language;

namespace BriviRen.Promotion.Infrastructure.VO
{
    /// <summary>
    /// List of Period wrapper
    /// </summary>
    public class PeriodWrapper
    {
        #region VARIABLE

        /// <summary>
        /// Cached on first call. Later language changes are not reflected.
        /// </summary>
        static private List<string> PeriodMethods;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get List of Periods
        /// </summary>
        /// <returns></returns>
        static public List<string> GetPeriods() {

            if (PeriodMethods == null) {
                // Order is day, week, month, year, all. Callers may depend on the index, so keep
                // it. There is no lock on the first load.
                PeriodMethods = LanguageManager.GetResources(LanguageKeys.DAY, LanguageKeys.WEEK, LanguageKeys.MONTH, LanguageKeys.YEAR, LanguageKeys.ALL);
            }

            return PeriodMethods;
            
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PeriodWrapper() {}

        #endregion
    }
}
