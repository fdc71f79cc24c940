/*
 * Tests of the procurement helpers that compare, pick and fill the items chosen on screen.
 * Conditions are built anew for each use, so every match shown here comes from equal values, not
 * shared references. The last test replaces Caliburn.Micro's static IoC.GetInstance, a
 * process-wide setting left in place afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Cache.MemCache;
using BriviRen.Common.Procurement;
using BriviRen.Common.Promotion;
using BriviRen.WSProxy.WcfCatalogService;
using Xunit;

namespace BriviRen.Common.Tests
{
    /// <summary>
    /// Selection comparisons of the procurement screens: objects are matched by their Code.
    /// </summary>
    public class ProcurementTests
    {
        /// <summary>
        /// Name is derived from the code so that a read of Name can be told apart from a read of
        /// Code.
        /// </summary>
        private static ConditionWrapper Condition(string code)
        {
            return new ConditionWrapper { Code = code, Name = "name of " + code };
        }

        [Fact]
        public void GenericCompareMatchesByCodeSoExceptFindsOnlyCodesMissingOnTheOtherSide()
        {
            var selected = new List<ConditionWrapper> { Condition("A"), Condition("B") };
            var reloaded = new List<ConditionWrapper> { Condition("B"), Condition("A") };
            var comparer = new GenericCompare<ConditionWrapper>();

            // Separate instances with the same Code are equal, so reordering does not matter to
            // Except and only the added C is left over.
            Assert.True(comparer.Equals(Condition("A"), Condition("A")));
            Assert.False(comparer.Equals(Condition("A"), Condition("C")));
            Assert.Empty(selected.Except(reloaded, comparer));
            Assert.Equal("C", Assert.Single(selected.Concat(new[] { Condition("C") }).Except(reloaded, comparer)).Code);
        }

        [Fact]
        public void CompareCollectionTellsListsApartByLengthAndByPairsAtTheSameIndex()
        {
            var source = new List<string> { "A", "B" };

            // True means the lists differ, by length (two items against one) or by a pair at the
            // same index ({A, B} against {B, A}); empty and equal lists give false.
            Assert.True(ProcurementUtils.CompareCollection(source, new List<string> { "A" }, ProcurementUtils.StringComparator));
            Assert.False(ProcurementUtils.CompareCollection(new List<string>(), new List<string>(), ProcurementUtils.StringComparator));
            Assert.False(ProcurementUtils.CompareCollection(source, new List<string> { "A", "B" }, ProcurementUtils.StringComparator));
            Assert.True(ProcurementUtils.CompareCollection(source, new List<string> { "B", "A" }, ProcurementUtils.StringComparator));
        }

        [Fact]
        public void GetGenericItemReadsTheNamedPropertyOfItemsOfTheGivenTypeOnly()
        {
            // The string in the middle is skipped, and with no property name Code is read.
            IList list = new ArrayList { Condition("A"), "not a condition", Condition("B") };

            Assert.Equal(new[] { "A", "B" }, ProcurementUtils.GetGenericItem<ConditionWrapper>(list));
            Assert.Equal(new[] { "name of A", "name of B" }, ProcurementUtils.GetGenericItem<ConditionWrapper>(list, "Name"));
        }

        [Fact]
        public void AbsGetSelectItemAppendsTheMatchesOfEachKey()
        {
            var sources = new[] { Condition("A"), Condition("B"), Condition("C") };

            // Results follow the order of the keys, C before A; X matches nothing and adds
            // nothing.
            var result = ProcurementUtils.AbsGetSelectItem(sources, new[] { "C", "A", "X" }, (items, key) => items.Where(x => x.Code == key));

            Assert.Equal(new[] { "C", "A" }, result.Cast<ConditionWrapper>().Select(x => x.Code));
        }

        [Fact]
        public void GetDetailIsTrueForAnItemTheCatalogFindsAndFills()
        {
            var cache = BriviRenCache.GetCacheInstance();
            // Every service and key now resolve to the cache, which holds the detail under the
            // item's code; GetDetail must copy itemNameEn into ItemName.
            Caliburn.Micro.IoC.GetInstance = (service, key) => cache;
            cache.Push("SKU71", new itemDetailVO { sku = "SKU71", upc = "8930071", itemNameEn = "Hand cream", currentPrice = new priceVO { price = 12m } });
            var item = new Item { ItemCode = "SKU71" };

            Assert.True(ProcurementUtils.GetDetail(item));
            Assert.Equal("Hand cream", item.ItemName);
        }
    }
}
