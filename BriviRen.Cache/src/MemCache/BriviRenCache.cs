/*
 * Wraps the process-wide MemoryCache.Default behind ICache, with GetCacheInstance handing out one
 * shared BriviRenCache. Each Push stores through one CacheItemPolicy built on the first Push. Pop,
 * Pops, Clear and ClearAll read or remove entries by exact key, key substring or key suffix, and
 * list pushes spread items over numbered keys.
 */
using System;
using System.Runtime.Caching;

using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Cache.MemCache
{
    /// <summary>
    /// Key suffixes mark groups of entries so that Clear and ClearAll can remove them by suffix;
    /// CACHE_EXPIRE_TIME is minutes as text, and -1 means no expiry.
    /// </summary>
    public class CacheConstant
    {   
        //缓存定义
        public const string CACHE_TEMP_SUBFFIX = "__.__temp";
        public const string CACHE_ITEM_SUBFFIX = "__.__item_temp";
        public const string CACHE_PROMOTION_RUMTINE_SUFFIX = "promotion_runtime__suffix";
        public const string CACHE_VOUCHER_SUFFIX = "_voucher_.____suffix";
        public const string CACHE_MANUAL_VOUCHER_SUFFIX = "manual__voucher__suffix";
        //过期时间
        public static string CACHE_EXPIRE_TIME = "-1";
    }

    public class BriviRenCache : ICache
    {
        private static BriviRenCache objCache = null;

        /// <summary>
        /// Static, so every instance reads and writes the same default cache.
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        private CacheItemPolicy policy;

        private CacheEntryRemovedCallback callback;
        #region push
        public bool Push(string key, object obj)
        {
            return Push(key, obj, CacheItemPriority.Default);
        }

        protected virtual CacheItemPolicy initPolicy()
        {
            return initPolicy(CacheItemPriority.Default);
        }

        /// <summary>
        /// The policy is built once per instance, so the priority and expiration of the first Push
        /// apply to every later entry; with an expiry of 30, all entries share one deadline 30
        /// minutes after that first Push.
        /// </summary>
        protected virtual CacheItemPolicy initPolicy(CacheItemPriority mode)
        {
            if (policy == null)
            {
                policy = new CacheItemPolicy();
                policy.Priority = mode;
                int expire = -1;
                // If the text doesn't parse, TryParse sets expire to 0, so the deadline becomes
                // the moment the policy is created.
                Int32.TryParse(CacheConstant.CACHE_EXPIRE_TIME, out expire);
                if (expire != -1)
                {
                    policy.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(expire);
                }
            }

            return policy;
        }

        public bool Push(string key, List<object> listObj)
        {
            return Push(key, listObj, CacheItemPriority.Default);
        }

        public bool Push(string key, List<object> listObj, CacheItemPriority priority)
        {
            int count = listObj.Count;

            for (int i = 0; i < count; i++)
            {
                // Each item gets the key plus its index, so key "v" with three items stores "v0",
                // "v1" and "v2".
                Push(key + i, listObj[i], priority);
            }

            return true;
        }
        #endregion

        #region 实例化
        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards.
        /// </summary>
        public static ICache GetCacheInstance()
        {
            if (objCache == null)
            {
                objCache = new BriviRenCache();
            }

            return objCache;
        }
        #endregion
        #region push
        public bool Push(string key, object obj, CacheItemPriority priority)
        {
            callback = BriviRenCacheRemovedCallback;

            initPolicy(priority)
                .RemovedCallback = callback;

            //重复key，先删再加
            if (cache.Contains(key))
            {
                cache.Remove(key);
            }
            cache.Set(key, obj, policy);

            return true;
        }

        #endregion

        public Object Pop(string key)
        {
            // Returns null when the key is absent or has expired.
            return cache[key];
        }

        List<object> ICache.Pops(string key)
        {
            // Matches any key containing the text, so "v" also returns entries stored as "v0" or
            // "voucher".
            return cache.Where(x => x.Key.Contains(key)).Select(t => t.Value).ToList();
        }
        #region 相关缓存失效策略已经失败事件
        private void BriviRenCacheRemovedCallback(CacheEntryRemovedArguments arguments)
        {
        }

        #endregion


        /// <summary>
        /// 移除以key结尾的缓存
        /// </summary>
        public bool Clear(string key)
        {
            var keys = cache.Where(x => x.Key.EndsWith(key)).Select(x => x.Key);
            // Returns true only when at least one key ended with the given text.
            if (keys.Count() > 0)
            {
                // The query is lazy, so ToArray takes the matching keys before any removal changes
                // the cache.
                Array.ForEach(keys.ToArray(), x =>
                {
                    cache.Remove(x);
                }
                    );
                return true;
            }

            return false;
        }

        public void ClearAll()
        {
            // Only these two suffixes are removed; item, promotion and manual voucher entries stay
            // cached.
            string[] cacheSuffixList = new string[] { CacheConstant.CACHE_VOUCHER_SUFFIX, CacheConstant.CACHE_TEMP_SUBFFIX };

            foreach (string cacheKeySuffix in cacheSuffixList)
            {
                var keys = cache.Where(x => x.Key.EndsWith(cacheKeySuffix)).Select(x => x.Key);
                if (keys.Any())
                {
                    Array.ForEach(keys.ToArray(), x =>
                    {
                        cache.Remove(x);
                    }
                    );
                }
            }
        }
    }
}
