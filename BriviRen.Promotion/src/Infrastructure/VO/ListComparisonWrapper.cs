using System.Collections.Generic;
using BriviRen.Language;

namespace BriviRen.Promotion.Infrastructure.VO
{
    /// <summary>
    /// List comparison wrapper
    /// </summary>
    public class ListComparisonWrapper
    {
        #region VARIABLE

        /// <summary>
        /// Filled once on first call and then reused, so later language changes are not picked up.
        /// </summary>
        static private List<string> ListMethods;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get List of Comparison wrapper
        /// </summary>
        /// <returns></returns>
        static public List<string> GetListMethods() {

            if (ListMethods == null) {
                // Order is all, any, not. Callers may depend on the index, so keep it. There is no
                // lock on the first load.
                ListMethods = LanguageManager.GetResources(LanguageKeys.ALL_ITEM, LanguageKeys.ANY_ITEM, LanguageKeys.NOT_ITEM);
            }
            return ListMethods;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ListComparisonWrapper() {}

        #endregion
    }
}
