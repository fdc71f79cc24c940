/*
 * Converts goods receipt lines and whole receipts to and from the purchase service's VO types and
 * checks the converted values. Line builds a line for SKU1 with delivered and received quantities
 * and a unit price placed under ItemVO.currentPrice, which is where the line's amount takes its
 * price from. The tests cover a priced line, a line with no price or inventory, loading a VO back
 * into a line, and a receipt that totals its lines and joins its document numbers.
 */
using System.Collections;
using System.Collections.Generic;
using BriviRen.Transformer.Procurement;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.WSProxy.WcfUserService;
using Caliburn.Micro;
using Xunit;
using itemDetailVO = BriviRen.WSProxy.WcfPurchaseService.itemDetailVO;
using priceVO = BriviRen.WSProxy.WcfPurchaseService.priceVO;

namespace BriviRen.Transformer.Tests
{
    public class GoodsReceiptTests
    {
        private static GoodsReceiptItemDTO Line(decimal delivered, decimal received, decimal price)
        {
            return new GoodsReceiptItemDTO
            {
                SKU = "SKU1",
                DeliveriedQty = delivered,
                ReceivedQty = received,
                ItemVO = new itemDetailVO { currentPrice = new priceVO { price = price } }
            };
        }

        [Fact]
        public void ItemVOPricesTheReceivedQuantityAndTakesTheChosenInventory()
        {
            // Delivered 10, received 7, price 2.5.
            var line = Line(10, 7, 2.5m);
            // Both a StoreCode and a chosen inventory are set; the inventory wins, as the INV1
            // storeCode shows.
            line.StoreCode = "PLAIN";
            line.GR_InventoryCodeName = new inventoryVO { inventoryCode = "INV1" };

            var vo = line.PutGoodsReceiptItemVO();

            Assert.Equal("SKU1", vo.sku);
            Assert.Equal(10m, vo.doQuantity);
            Assert.Equal(7m, vo.quantity);
            Assert.Equal(2.5m, vo.price);
            // The amount prices the received quantity, 7 × 2.5 = 17.5, not the delivered 10 × 2.5
            // = 25.
            Assert.Equal(17.5m, vo.amount);
            Assert.Equal("INV1", vo.storeCode);
            // No DeliveredDate was set, so its Specified flag stays false.
            Assert.False(vo.deliveredDateSpecified);
        }

        [Fact]
        public void ItemVOWithoutPriceGoesOutAtZeroAndUsesTheStoreCode()
        {
            // A line with no ItemVO and no chosen inventory.
            var line = new GoodsReceiptItemDTO { ReceivedQty = 3, StoreCode = "PLAIN" };

            var vo = line.PutGoodsReceiptItemVO();

            Assert.Equal(0m, vo.amount);
            // With no price the amount is 0, yet it is still flagged as specified.
            Assert.True(vo.amountSpecified);
            Assert.Equal("PLAIN", vo.storeCode);
        }

        [Fact]
        public void LoadingAnItemVOFillsTheLineAndItsGap()
        {
            var vo = new goodsReceiptItemVO { sku = "S", doQuantity = 5, quantity = 2, storeCode = "ST",
                itemVO = new itemDetailVO { upc = "U" } };
            var line = new GoodsReceiptItemDTO();

            line.LoadGoodsReceiptItemDTO(vo);

            Assert.Equal("U", line.UPC);
            // GapQty is delivered minus received: 5 − 2 = 3.
            Assert.Equal(3m, line.GapQty);
            // The VO's storeCode becomes the line's chosen inventory code.
            Assert.Equal("ST", line.GR_InventoryCodeName.inventoryCode);
            Assert.Null(line.DeliveredDate);
        }

        [Fact]
        public void ReceiptVOSumsTheLinesAndJoinsObjectListNumbers()
        {
            var receipt = new GoodsReceiptDTO
            {
                Receiver = new staffVO { staffCode = "ST01" },
                ItemList = new BindableCollection<GoodsReceiptItemDTO> { Line(2, 2, 1), Line(4, 3, 1) },
                ASNNumber = new List<object> { "A1", "B2" },
                DONumber = new List<string> { "D1" }
            };
            // Inventory is set after the initializer. The lines built by Line carry no inventory
            // of their own and pick up INV, as line index 1 shows.
            receipt.Inventory = new inventoryVO { inventoryCode = "INV", inventoryName = "Main" };

            var vo = receipt.PutGoodsReceipVO();

            Assert.Equal("ST01", vo.receiverCode);
            Assert.Equal("INV", vo.inventoryCode);
            // totalQty sums the received quantities, 2 + 3 = 5; totalDoQty sums the delivered
            // ones, 2 + 4 = 6.
            Assert.Equal(5m, vo.totalQty);
            Assert.Equal(6m, vo.totalDoQty);
            // ASNNumber is a list of object and DONumber a list of string. Both are joined with a
            // comma and no space.
            Assert.Equal("A1,B2", vo.asnNumbers);
            Assert.Equal("D1", vo.doNumbers);
            Assert.Equal(2, vo.goodsReceiptItems.Length);
            Assert.Equal("INV", vo.goodsReceiptItems[1].storeCode);
        }
    }
}
