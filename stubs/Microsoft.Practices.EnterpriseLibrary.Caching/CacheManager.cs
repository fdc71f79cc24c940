// Stand-in for Enterprise Library 5 Caching Application Block: the in-memory store behind ICacheManager.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// Thread-safe in-memory store; items stay until removed or the program ends.
    /// </summary>
    internal sealed class CacheManager : ICacheManager
    {
        private readonly Dictionary<string, object> m_items = new Dictionary<string, object>(StringComparer.Ordinal);

        public void Add(string key, object value)
        {
            CheckKey(key);
            lock (m_items)
            {
                // Items here are never evicted; the library's cache scavenges items beyond its
                // configured maximum count.
                m_items[key] = value;
            }
        }

        public object GetData(string key)
        {
            CheckKey(key);
            lock (m_items)
            {
                object value;
                return m_items.TryGetValue(key, out value) ? value : null;
            }
        }

        public bool Contains(string key)
        {
            CheckKey(key);
            lock (m_items)
            {
                return m_items.ContainsKey(key);
            }
        }

        public void Remove(string key)
        {
            CheckKey(key);
            lock (m_items)
            {
                m_items.Remove(key);
            }
        }

        private static void CheckKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("A cache key is required.", "key");
            }
        }
    }
}
