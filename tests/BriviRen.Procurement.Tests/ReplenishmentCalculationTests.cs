using System;
using System.Collections.Generic;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using Xunit;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// The replenishment figures of a request: order value, stock in transit after the order and
    /// stock coverage days, and the final stock days of one request line. The division of the
    /// terminal decides whether the lead time is taken off, so these tests set it and put the
    /// terminal settings back afterwards.
    /// </summary>
    public class ReplenishmentCalculationTests : IDisposable
    {
        private static readonly DateTime Day16 = new DateTime(2026, 3, 16);

        public ReplenishmentCalculationTests()
        {
            Config.GetInstance.Reset();
        }

        public void Dispose()
        {
            Config.GetInstance.Reset();
        }

        private static void SetDivision(string division)
        {
            ((Config.TerminalInfo)Config.GetInstance.Terminal).Division = division;
        }

        private static List<Tuple<decimal, decimal, decimal>> Lines(params decimal[] values)
        {
            var lines = new List<Tuple<decimal, decimal, decimal>>();
            for (int i = 0; i < values.Length; i += 3)
            {
                lines.Add(Tuple.Create(values[i], values[i + 1], values[i + 2]));
            }
            return lines;
        }

        [Fact]
        public void ApprovedQuantitiesArePricedAndValvoriaKeepsTheLeadTimeOutOfTheCoverage()
        {
            SetDivision("VALVORIA");

            // (approved, requested, price): one approval is enough to price the approved column.
            var result = ProcurementUtils.CalculateParametter(Lines(10, 12, 5, 0, 4, 20), 5, 300, 600, Day16);

            Assert.Equal(50, result[ParametterType.ORDER_VALUE]);
            // 300 + 50 - 600 * (31 - 16) / 30
            Assert.Equal(50, result[ParametterType.FINAL_SIT_VALUE]);
            Assert.Equal(15, result[ParametterType.STOCK_COVERAGE_DAY]);
            Assert.Equal(2.5m, result[ParametterType.STOCK_COVERAGE_DAY_FINAL], 10);
        }

        [Fact]
        public void WithoutAnyApprovalTheRequestedQuantitiesArePricedAndOtherDivisionsTakeOffTheLeadTime()
        {
            SetDivision("qTp");

            var result = ProcurementUtils.CalculateParametter(Lines(0, 12, 5, 0, 4, 20), 5, 300, 600, Day16);

            Assert.Equal(140, result[ParametterType.ORDER_VALUE]);
            Assert.Equal(140, result[ParametterType.FINAL_SIT_VALUE]);
            Assert.Equal(15, result[ParametterType.STOCK_COVERAGE_DAY]);
            Assert.Equal(140m / 600 * 30 - 5, result[ParametterType.STOCK_COVERAGE_DAY_FINAL]);
        }

        [Fact]
        public void WithNoSalesAverageOnlyTheLeadTimeIsLeftAndWithNoLinesNothingIsComputed()
        {
            SetDivision("qTp");

            var noSales = ProcurementUtils.CalculateParametter(Lines(2, 2, 10), 7, 100, 0, Day16);
            var noLines = ProcurementUtils.CalculateParametter(new List<Tuple<decimal, decimal, decimal>>(), 7, 100, 600, Day16);

            Assert.Equal(0, noSales[ParametterType.STOCK_COVERAGE_DAY]);
            Assert.Equal(-7, noSales[ParametterType.STOCK_COVERAGE_DAY_FINAL]);
            Assert.Equal(0, noLines[ParametterType.ORDER_VALUE]);
            Assert.Equal(0, noLines[ParametterType.FINAL_SIT_VALUE]);
            Assert.Equal(0, noLines[ParametterType.STOCK_COVERAGE_DAY_FINAL]);
        }

        [Fact]
        public void ALineWithoutApprovalCountsItsRequestAndIsFlaggedOutsideItsStockDayRange()
        {
            // Average 2.1 is rounded up to 3 units a month, 30 at price 10; stock 6 is worth 60.
            var line = new PRItemDetailVO { price = 10, avgQty = 2.1m, realQty = 6, requestQty = 4, approvedQty = 0, rlt = 7, minDay = 0, maxDay = 60 };
            int day = DateTime.Now.Day;

            decimal requested = ProcurementUtils.CalculationFinalSitDay(line);
            bool outside = ProcurementUtils.CalculationViolation(line);
            line.maxDay = 100;
            bool inside = ProcurementUtils.CalculationViolation(line);
            line.approvedQty = 2;
            decimal approved = ProcurementUtils.CalculationFinalSitDay(line);

            // 60 + 40 - 30 * (31 - day) / 30, as days of a 30-day month, less the 7 days lead time.
            Assert.Equal(62 + day, requested, 10);
            Assert.True(outside);
            Assert.False(inside);
            Assert.Equal(42 + day, approved, 10);
        }

        [Fact]
        public void APlanLineCountsItsSalesAverageStockAndProposedQuantity()
        {
            var line = new PPItemDetailVO { price = 10, averageQty = 2.1m, realQty = 6, proposedQty = 4, rlt = 7 };

            // The same figures as the request line above: 60 + 40 - 30 * (31 - day) / 30, less 7.
            Assert.Equal(62 + DateTime.Now.Day, ProcurementUtils.CalculationFinalSitDay(line), 10);
        }
    }
}
