/*
 * Exercises the shared memory cache through its ICache interface: replacing and reading single
 * entries, lists stored per index, clearing by key suffix, and expiry. Most tests use the instance
 * returned by GetCacheInstance and pick distinct keys so their entries stay apart. The expiry test
 * builds its own instance after changing the process-wide expire time setting, and puts that
 * setting back in a finally block.
 */
using System.Collections.Generic;
using System.Threading;
using BriviRen.Cache.MemCache;
using Xunit;

namespace BriviRen.Cache.Tests
{
    public class BriviRenCacheTests
    {
        private readonly ICache cache = BriviRenCache.GetCacheInstance();

        [Fact]
        public void PushThenPopReturnsTheObjectAndAPushOnTheSameKeyReplacesIt()
        {
            cache.Push("pushpop", "first");
            cache.Push("pushpop", "second");

            Assert.Equal("second", cache.Pop("pushpop"));
            // A key that was never pushed gives null rather than an exception.
            Assert.Null(cache.Pop("pushpop-missing"));
        }

        [Fact]
        public void AListIsStoredUnderTheKeyAndIndexAndFoundAgainByPops()
        {
            // The list is expected to be stored element by element under the key followed by the
            // index, so "listrow1" finds the second element, "b", and Pops with the bare key
            // gathers all three.
            cache.Push("listrow", new List<object> { "a", "b", "c" });

            Assert.Equal("b", cache.Pop("listrow1"));
            var all = cache.Pops("listrow");
            Assert.Equal(3, all.Count);
            Assert.Contains("c", all);
        }

        [Fact]
        public void ClearRemovesOnlyKeysEndingWithTheSuffix()
        {
            cache.Push("x" + CacheConstant.CACHE_ITEM_SUBFFIX, 1);
            cache.Push("clear-kept", 2);

            // Clear reports true when it removed at least one key with the suffix; the second call
            // finds none left and reports false.
            Assert.True(cache.Clear(CacheConstant.CACHE_ITEM_SUBFFIX));
            Assert.False(cache.Clear(CacheConstant.CACHE_ITEM_SUBFFIX));
            Assert.Null(cache.Pop("x" + CacheConstant.CACHE_ITEM_SUBFFIX));
            Assert.Equal(2, cache.Pop("clear-kept"));
        }

        [Fact]
        public void ClearAllRemovesVoucherAndTempEntriesOnly()
        {
            cache.Push("v" + CacheConstant.CACHE_VOUCHER_SUFFIX, 1);
            cache.Push("t" + CacheConstant.CACHE_TEMP_SUBFFIX, 2);
            cache.Push("p" + CacheConstant.CACHE_PROMOTION_RUMTINE_SUFFIX, 3);

            // ClearAll is expected to drop the voucher and temp entries but keep the promotion
            // routine entry, so that key still gives 3.
            cache.ClearAll();

            Assert.Null(cache.Pop("v" + CacheConstant.CACHE_VOUCHER_SUFFIX));
            Assert.Null(cache.Pop("t" + CacheConstant.CACHE_TEMP_SUBFFIX));
            Assert.Equal(3, cache.Pop("p" + CacheConstant.CACHE_PROMOTION_RUMTINE_SUFFIX));
        }

        [Fact]
        public void AnExpireTimeOtherThanMinusOneMakesEntriesExpire()
        {
            var saved = CacheConstant.CACHE_EXPIRE_TIME;
            try
            {
                // Any value other than "-1" gives entries a lifetime; the new instance is built
                // only after the setting changes, and the 50 ms sleep lets the entry lapse before
                // Pop.
                CacheConstant.CACHE_EXPIRE_TIME = "0";
                ICache expiring = new BriviRenCache();
                expiring.Push("expiring", 1);
                Thread.Sleep(50);

                Assert.Null(expiring.Pop("expiring"));
            }
            finally
            {
                // Restored even when an assertion fails, so later tests see the original setting.
                CacheConstant.CACHE_EXPIRE_TIME = saved;
            }
        }
    }
}
