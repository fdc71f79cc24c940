// Stand-in for Enterprise Library 5 Caching Application Block: only the members this code base calls.
// The code base only declares ICacheManager fields and gets the instance from
// EnterpriseLibraryContainer; the four members below are the smallest useful cache.
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// The program's in-memory cache, shared by every caller of
    /// EnterpriseLibraryContainer.Current.GetInstance&lt;ICacheManager&gt;().
    /// </summary>
    [DefaultImplementation(typeof(CacheManager))]
    public interface ICacheManager
    {
        /// <summary>Stores the value under the key, replacing any earlier one.</summary>
        void Add(string key, object value);

        /// <summary>The value stored under the key, or null.</summary>
        object GetData(string key);

        bool Contains(string key);

        void Remove(string key);
    }
}
