/*
 * Drives ItemPresenter, the editor model behind a variance rule condition, with the shared
 * MasterDataServer whose categories each test sets first. The stock cover days presenter is
 * checked for the category search it sends and for the values TransformBack produces from its
 * rows. The number and product class presenters are checked for when they report an error.
 */
using BriviRen.Tests.Shared;
using System.ComponentModel;
using System.Linq;
using BriviRen.Procurement.Condition;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using Xunit;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// The values behind the condition editors of a variance rule: the RCD and RLT number, and the
    /// stock cover days (SCD) per product class.
    /// </summary>
    public class ConditionTests
    {
        [Fact]
        public void TheStockCoverDaysConditionListsEachActiveProductClassAndSendsItsDays()
        {
            // The presenter is expected to list one row per returned category, PC1 then PC2.
            MasterDataServer.Categories = new[]
            {
                new categoryVO { categoryCode = "PC1" },
                new categoryVO { categoryCode = "PC2" }
            };

            // Only the second row gets 45 days, so the untouched first row is expected to be sent
            // as 0.
            var scd = new ItemPresenter("SCD");
            scd.ListItem[1].StockCoverageDays = 45;
            var sent = ObjectTransformManager<GenericTransformManager>.Instance.TransformBack(scd.ListItem.ToList());

            // The search asks only for product classes that are not deleted. deleteFlagSpecified
            // has to be true, or the XML serializer would leave the false flag out.
            Assert.Equal("PRODUCT_CLASS", MasterDataServer.LastCategorySearch.categoryClass);
            Assert.False(MasterDataServer.LastCategorySearch.deleteFlag);
            Assert.True(MasterDataServer.LastCategorySearch.deleteFlagSpecified);
            Assert.Equal(new[] { "PC1", "PC2" }, sent.Select(x => x.code));
            Assert.Equal(new[] { 0m, 45m }, sent.Select(x => x.value));
            // valueSpecified is set on every row so that a 0 is still serialized.
            Assert.All(sent, x => Assert.True(x.valueSpecified));
        }

        [Fact]
        public void ANewNumberConditionCountsAsWrongUntilAPositiveValueIsChecked()
        {
            MasterDataServer.Categories = new categoryVO[0];
            var rcd = new ItemPresenter("RCD");
            IDataErrorInfo info = rcd;

            // A new RCD condition counts as in error before any value has been checked.
            Assert.True(rcd.Error);

            // Value 7 is positive, and setting validate turns checking on, so the Value column has
            // no error message and Error clears.
            rcd.Value = 7;
            rcd.validate = true;
            Assert.Null(info["Value"]);
            Assert.False(rcd.Error);
        }

        [Fact]
        public void AProductClassConditionWithAChosenClassIsRightThoughItHoldsNoValue()
        {
            MasterDataServer.Categories = new[] { new categoryVO { categoryCode = "PC1" } };
            var classes = new ItemPresenter("Product Class");

            // Choosing every listed class and revalidating is enough to clear the error, though
            // Value is never set.
            classes.SelectedItem = classes.ListItem.ToList();
            classes.Revalidate();

            Assert.False(classes.Error);
        }
    }
}
