/*
 * Declares the cache contract returned by GetCacheInstance: store objects or object lists under
 * string keys, optionally with a priority, then read them back or clear entries.
 */
using System.Collections.Generic;
using System.Runtime.Caching;

namespace BriviRen.Cache.MemCache
{
    public interface ICache
    {
        bool Push(string key, object obj);

        bool Push(string key, object obj, CacheItemPriority priority);

        bool Push(string key, List<object> listObj);

        bool Push(string key, List<object> listObj, CacheItemPriority priority);

        object Pop(string key);

        List<object> Pops(string key);

        bool Clear(string key);

        void ClearAll();
    }
}
