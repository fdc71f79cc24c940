using BriviRen.Common.PoS;
using Xunit;

namespace BriviRen.Common.Tests
{
    /// <summary>
    /// The promotion allocation check.
    /// </summary>
    public class CatalogAndReportTests
    {
        [Fact]
        public void CalculatorNeedsFreeUnitsBelowTheAllocationAndTheQuantityInStock()
        {
            var item = new ItemWrapper { SKU = "SKU1", Store = "S01" };

            Assert.True(CatalogUtils.Calculator(2, item, "PROMO", 1, 5, 3));
            Assert.False(CatalogUtils.Calculator(1, item, "PROMO", 3, 5, 3));
            Assert.False(CatalogUtils.Calculator(6, item, "PROMO", 1, 5, 3));
        }
    }
}
