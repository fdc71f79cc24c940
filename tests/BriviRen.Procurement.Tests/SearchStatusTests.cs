/*
 * Checks the search criteria that the purchase order and replenishment program search headers pass
 * to BeginSearch. Each test keeps the criteria object handed to the event, then changes the
 * header's counter, status or name and searches again, so every assertion reads the criteria of
 * the latest search.
 */
using BriviRen.Procurement.Views.PurchasingOrder;
using BriviRen.Procurement.Views.Replenishment;
using BriviRen.WSProxy.WcfPurchaseService;
using Caliburn.Micro;
using Xunit;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// Status and scope filters that the order and program lists send to the server.
    /// </summary>
    public class SearchStatusTests
    {
        [Fact]
        public void AnOrderStatusIsSentAsItsNumberAndAChosenCounterNarrowsTheCounterList()
        {
            // With no counter chosen, every listed counter goes into the in list. Status "2" is
            // sent as the number 2 with its Specified flag set, and deleted orders are excluded.
            var header = new SearchPOPresenter();
            header.CounterList = new BindableCollection<inventoryVO>
            {
                new inventoryVO { inventoryCode = "C1" },
                new inventoryVO { inventoryCode = "C2" }
            };
            purchaseOrderSCO sent = null;
            header.BeginSearch += sco => sent = (purchaseOrderSCO)sco;

            header.Status = new typeVO { code = "2" };
            header.Search();
            Assert.Equal(new[] { "C1", "C2" }, sent.counterCodes.@in);
            Assert.Equal(2, sent.status.eq);
            Assert.True(sent.status.eqSpecified);
            Assert.False(sent.deleteFlag);

            // Choosing C2 turns the counter filter into an equality and leaves the in list null; a
            // status code that is not a number is sent as 0.
            header.SelectedCounter = header.CounterList[1];
            header.Status = new typeVO { code = "closed" };
            header.Search();
            Assert.Equal("C2", sent.counterCodes.eq);
            Assert.Null(sent.counterCodes.@in);
            Assert.Equal(0, sent.status.eq);
        }

        [Fact]
        public void OnlyAnActiveProgramStatusSearchesForStatusOne()
        {
            var header = new SearchProgramPresenter();
            replenishmentProgramSCO sent = null;
            header.BeginSearch += sco => sent = (replenishmentProgramSCO)sco;

            // Before a name or status is chosen, both filters are left null.
            header.Search();
            Assert.Null(sent.status);
            Assert.Null(sent.programName);

            header.Name = "Spring";
            // "Active" maps to status 1 and the name becomes a like filter; "Deactive" maps to 0.
            header.SelectedStatus = "Active";
            header.Search();
            Assert.Equal(1, sent.status.eq);
            Assert.Equal("Spring", sent.programName.like);

            header.SelectedStatus = "Deactive";
            header.Search();
            Assert.Equal(0, sent.status.eq);
        }
    }
}
