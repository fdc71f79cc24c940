namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class searchTextVO
    {
        /// <summary>
        /// Trimmed text, or null when the text is null, empty or only white space.
        /// </summary>
        internal static string TrimText(string text)
        {
            if (text == null)
            {
                return null;
            }
            text = text.Trim();
            return text.Length == 0 ? null : text;
        }

        /// <summary>
        /// Trims eq and like of the criterion. Returns null when nothing is left to search by
        /// (no eq, no like and no in list), otherwise the same criterion.
        /// </summary>
        internal static searchTextVO Trim(searchTextVO criterion)
        {
            if (criterion == null)
            {
                return null;
            }
            criterion.eq = TrimText(criterion.eq);
            criterion.like = TrimText(criterion.like);
            if (criterion.eq == null && criterion.like == null && (criterion.@in == null || criterion.@in.Length == 0))
            {
                return null;
            }
            return criterion;
        }
    }
}
