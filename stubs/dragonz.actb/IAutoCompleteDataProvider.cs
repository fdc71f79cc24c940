// Stand-in for dragonz.actb, namespace dragonz.actb.provider: the data provider contract that an
// AutoCompleteManager asks for the suggestions of the text typed so far.
using System.Collections.Generic;

namespace dragonz.actb.provider
{
    public interface IAutoCompleteDataProvider
    {
        /// <summary>
        /// Returns the suggestions that match the text typed so far.
        /// </summary>
        IEnumerable<string> GetItems(string textPattern);
    }
}
