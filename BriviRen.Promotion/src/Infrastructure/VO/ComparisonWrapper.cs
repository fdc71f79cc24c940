/*
 * Supplies the six comparison-operator labels, fetched once from LanguageManager resources and
 * cached in a static list that later calls return.
 */
using System.Collections.Generic;
using BriviRen.Language;

namespace BriviRen.Promotion.Infrastructure.VO
{
    /// <summary>
    /// Comparison Wrapper (=, <, <=, >, >=, !=)
    /// </summary>
    public class ComparisonWrapper
    {
        #region VARIABLE

        static private List<string> ComparisonMethod;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get Comparison Methods (=, <, <=, >, >=, !=)
        /// </summary>
        /// <returns></returns>
        static public List<string> GetComparisonMethod() {
            
            if (ComparisonMethod == null) {
                // The key order fixes the list order, so index 2 is the LESS_EQUALS label and
                // index 5 the NOT_EQUALS label.
                ComparisonMethod = LanguageManager.GetResources(LanguageKeys.EQUALS, LanguageKeys.LESS, LanguageKeys.LESS_EQUALS, LanguageKeys.GREATER_THAN, LanguageKeys.EQUALS_GREATER_THAN, LanguageKeys.NOT_EQUALS);
            }
            // Every caller gets the same list instance, so a change made through one reference is
            // seen by every later caller.
            return ComparisonMethod;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ComparisonWrapper() {}

        #endregion
    }
}
