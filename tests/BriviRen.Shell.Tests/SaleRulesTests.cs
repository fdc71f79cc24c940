/*
 * Checks the totals that PaymentViewModel works out when it opens for a bill: percent and money
 * discounts on the bill, the rounding of a small remainder, and how a returned line counts. Line
 * builds an ItemWrapper from a sequence, SKU, price and quantity. Pay opens the view model on
 * those lines with no applied promotions.
 */
using BriviRen.Common.PoS;
using BriviRen.Services.LocalService.Models;
using Caliburn.Micro;
using MivoLix.Views;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Point of sale: what the payment screen asks for once the bill discounts are spread over the
    /// lines of the bill.
    /// </summary>
    public class SaleRulesTests
    {
        private static ItemWrapper Line(long sequence, string sku, decimal price, decimal quantity)
        {
            var item = new ItemWrapper { Sequence = sequence, SKU = sku };
            item.SellPriceVND = price;
            item.Quantity = quantity;
            return item;
        }

        /// <summary>
        /// The true argument and the empty promotion list are the same in every test here.
        /// </summary>
        private static PaymentViewModel Pay(BillTotal bill, params ItemWrapper[] lines)
        {
            return new PaymentViewModel(bill, true, new BindableCollection<ItemWrapper>(lines), new BindableCollection<PromotionAppliedWrapper>());
        }

        [Fact]
        public void ABillPercentDiscountIsTakenOffEveryLineOfTheBill()
        {
            // The lines total 100000 + 2 × 50000 = 200000; 10% off leaves 180000, and each line's
            // due amount drops from 100000 to 90000.
            var model = Pay(new BillTotal { DiscountPercent = 10 }, Line(1, "A", 100000, 1), Line(2, "B", 50000, 2));

            Assert.Equal(180000m, model.AmountRemaining);
            Assert.Equal(90000m, model.PaymentItems[1].DueAmount);
            Assert.Equal(90000m, model.PaymentItems[2].DueAmount);
        }

        [Fact]
        public void AMoneyDiscountOnTheBillLowersTheTotalByThatAmount()
        {
            // 200000 less the 50000 taken off the bill leaves 150000.
            var model = Pay(new BillTotal { DiscountAmount = 50000 }, Line(1, "A", 100000, 1), Line(2, "B", 50000, 2));

            Assert.Equal(150000m, model.AmountRemaining);
        }

        [Fact]
        public void ARemainderUnderOneHundredCountsAsPaid()
        {
            // A remainder of 99 reads as 0, while 100 stays owed in full.
            Assert.Equal(0m, Pay(new BillTotal(), Line(1, "A", 99, 1)).AmountRemaining);
            Assert.Equal(100m, Pay(new BillTotal(), Line(1, "A", 100, 1)).AmountRemaining);
        }

        [Fact]
        public void AReturnedLineLowersTheTotalButTakesNoShareOfTheBillDiscount()
        {
            // The return flag and a quantity of -1 are set after construction, which makes this a
            // line worth -30000.
            var returned = Line(2, "B", 30000, 0);
            returned.ForceAsReturnItem = true;
            returned.Quantity = -1;

            var model = Pay(new BillTotal { DiscountPercent = 10 }, Line(1, "A", 100000, 1), returned);

            Assert.Equal(-30000m, model.PaymentItems[2].DueAmount);
            // The 10% applies only to line A, leaving 90000; taking away the 30000 returned gives
            // 60000.
            Assert.Equal(60000m, model.AmountRemaining);
        }

        [Fact]
        public void ACustomerWithAllergiesAfterAClearedSaleChecksOutWithNoAllergyAlert()
        {
            var alerts = new MivoLix.Views.Sale.PoS.PoSHelper.AlertHelper();
            // Clear(true) resets the helper before the customer's allergies are set; with only the
            // map filled in, CheckAllergy gives null.
            alerts.Clear(true);
            alerts.AllergiesMap = new System.Collections.Generic.Dictionary<string, string> { { "milk", "Milk" } };

            Assert.Null(alerts.CheckAllergy());
        }
    }
}
