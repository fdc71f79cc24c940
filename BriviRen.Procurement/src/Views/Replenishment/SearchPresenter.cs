using Caliburn.Micro;
using BriviRen.WSProxy.WcfPurchaseService;

namespace BriviRen.Procurement.Views.Replenishment
{
    /// <summary>
    /// Search header of the variance list. The variance search object carries only the paging
    /// fields, so Search asks for every variance of the given page and hands the object to
    /// BeginSearch subscribers.
    /// </summary>
    public class SearchPresenter : PropertyChangedBase
    {
        public event SearchEvent BeginSearch;

        /// <summary>
        /// Called each time the list opens: it drops the handlers of the previous opening, which
        /// subscribes again right after.
        /// </summary>
        public void ReloadData()
        {
            BeginSearch = null;
        }

        /// <summary>
        /// Without a subscriber no search object is built.
        /// </summary>
        public void Search()
        {
            if (BeginSearch != null)
            {
                BeginSearch(new varianceSCO());
            }
        }
    }
}
