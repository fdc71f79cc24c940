/*
 * Checks how BillTotal and ItemWrapper combine manual discounts with promotion discounts on a bill
 * and on its lines. Each test sets a subtotal, or a sell price and quantity, applies promotions or
 * manual percent and amount values through the setters, and reads back the derived percent,
 * amount, discount price and line amount. Further tests cover resetting a bill, the sign and
 * rounding of return-line quantities, and how the change history keeps one discount entry.
 */
using System.Collections.Generic;
using BriviRen.Common.PoS;
using BriviRen.Services.LocalService.Models;
using Xunit;

namespace BriviRen.Common.Tests
{
    /// <summary>
    /// Bill and line totals of the point of sale: manual discounts against promotion discounts.
    /// </summary>
    public class PoSTotalsTests
    {
        [Fact]
        public void BillPromotionPercentsTurnIntoAnAmountWhenAPromotionCarriesAnAmount()
        {
            // One promotion gives 10 percent and the other an amount of 5. Once any promotion
            // carries an amount, the percent is turned into money on the subtotal: 10% of 200 is
            // 20, plus 5 gives 25, and the percent reads 0.
            var bill = new BillTotal
            {
                SubTotal = 200,
                BillPromotions = new List<BillPromotion> { new BillPromotion("P1", "B1", 0, 10), new BillPromotion("P2", "B2", 5, 0) }
            };

            Assert.Equal(0, bill.DiscountPercent);
            Assert.Equal(25, bill.DiscountAmount);
        }

        [Fact]
        public void BillPromotionPercentsAloneStayAPercent()
        {
            var bill = new BillTotal { SubTotal = 200, BillPromotions = new List<BillPromotion> { new BillPromotion("P1", "B1", 0, 10) } };

            // With no amount among the promotions, the 10 percent stays a percent and the amount
            // stays 0.
            Assert.Equal(10, bill.DiscountPercent);
            Assert.Equal(0, bill.DiscountAmount);
        }

        [Fact]
        public void AManualBillPercentAddsThePromotionPercentsAndAManualAmountReplacesIt()
        {
            var bill = new BillTotal { SubTotal = 200, BillPromotions = new List<BillPromotion> { new BillPromotion("P1", "B1", 0, 10) } };

            // A manual 5 percent is added to the promotion's 10 to read 15; a manual amount of 30
            // then replaces both, leaving percent 0.
            bill.DiscountPercent = 5;
            Assert.Equal(15, bill.DiscountPercent);
            Assert.Equal(0, bill.DiscountAmount);

            bill.DiscountAmount = 30;
            Assert.Equal(0, bill.DiscountPercent);
            Assert.Equal(30, bill.DiscountAmount);
        }

        [Fact]
        public void ResetBillClearsPromotionsAndTotals()
        {
            var bill = new BillTotal { SubTotal = 200, Total = 180, BillPromotions = new List<BillPromotion> { new BillPromotion("P1", "B1", 20, 0) } };
            bill.DiscountPercent = 5;

            // Everything set above is expected back at empty or zero, including the manual
            // percent.
            bill.ResetBill();

            Assert.Empty(bill.BillPromotions);
            Assert.Equal(0, bill.SubTotal);
            Assert.Equal(0, bill.Total);
            Assert.Equal(0, bill.DiscountPercent);
            Assert.Equal(0, bill.DiscountAmount);
        }

        [Fact]
        public void ALinePercentGivesTheDiscountPriceAndTheAmountOfTheQuantity()
        {
            var item = new ItemWrapper { SellPriceVND = 200000, Quantity = 2 };

            // 10% off 200000 gives a unit discount price of 180000; the amount is that price times
            // quantity 2, 360000.
            item.DiscountPercent = 10;

            Assert.Equal(180000, item.DiscountPrice);
            Assert.Equal(360000, item.Amount);
        }

        [Fact]
        public void ALineAmountClearsThePercentAndAPercentOutOfRangeIsIgnored()
        {
            var item = new ItemWrapper { SellPriceVND = 200000, Quantity = 2 };
            item.DiscountPercent = 10;

            // The amount of 5000 clears the 10 percent, and the later 150 percent is ignored, so
            // the price is 200000 - 5000 = 195000 and the amount for 2 units is 390000.
            item.DiscountAmount = 5000;
            item.DiscountPercent = 150;

            Assert.Equal(0, item.DiscountPercent);
            Assert.Equal(195000, item.DiscountPrice);
            Assert.Equal(390000, item.Amount);
        }

        [Fact]
        public void LinePromotionsWithAnAmountAddTheirPercentsAtTheSellPrice()
        {
            var item = new ItemWrapper { SellPriceVND = 200000 };

            // The 10000 promotion amount plus 5 percent of the 200000 sell price (10000) gives
            // 20000, so the discount price is 180000 and the percent reads 0.
            item.ItemPromotions = new List<ItemPromotion> { new ItemPromotion("P1", "B1", 10000), new ItemPromotion("P2", "B2", 0, 5) };

            Assert.Equal(0, item.DiscountPercent);
            Assert.Equal(20000, item.DiscountAmount);
            Assert.Equal(180000, item.DiscountPrice);

            // With hasPromotion set, the promotion amount is expected to read 0.
            item.hasPromotion = true;
            Assert.Equal(0, item.DiscountAmount);
        }

        [Fact]
        public void AReturnLineTakesOnlyNegativeQuantitiesAndQuantitiesAreWhole()
        {
            var item = new ItemWrapper { SellPriceVND = 1000, ForceAsReturnItem = true };

            // On a forced return line the positive 3 is expected to read 1. The value -2.7 is cut
            // to the whole number -2, so the amount at 1000 is -2000.
            item.Quantity = 3;
            Assert.Equal(1, item.Quantity);

            item.Quantity = -2.7m;
            Assert.Equal(-2, item.Quantity);
            Assert.Equal(-2000, item.Amount);
        }

        [Fact]
        public void HistoryKeepsOneDiscountKindAndTheFirstEntryOfEachKind()
        {
            var item = new ItemWrapper();

            // The percent entry gives way to the amount entry that follows it, and the second
            // amount entry is not kept. A single entry with note M2 remains, printed as its kind
            // followed by the approver.
            item.AddHistory(new ItemHistory { HistoryType = ChangeType.DiscountPercent, Note = "M1" });
            item.AddHistory(new ItemHistory { HistoryType = ChangeType.DiscountAmount, Note = "M2" });
            item.AddHistory(new ItemHistory { HistoryType = ChangeType.DiscountAmount, Note = "M3" });

            var entry = Assert.Single(item.History);
            Assert.Equal("Discount amount, approved by M2", entry.ToString());
        }
    }
}
