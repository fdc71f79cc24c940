using BriviRen.Common.PoS;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.VO;
using Xunit;

namespace BriviRen.Common.Tests
{
    /// <summary>
    /// The promotion allocation check and the parsing of report conditions into the search object.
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

        [Fact]
        public void AConditionStringSetsTheFieldOfItsKeyAndAnEmptyValueLeavesItAlone()
        {
            var sco = new AbsSCO();

            ReportUtils.ParseReportSCO("bd:A;B", sco);
            ReportUtils.ParseReportSCO("bd:", sco);
            ReportUtils.ParseReportSCO("bo:12", sco);
            ReportUtils.ParseReportSCO("vc:1;x;3", sco);

            Assert.Equal(new[] { "A", "B" }, sco.brand);
            Assert.Equal(12, sco.baOperatingDays);
            Assert.Equal(new[] { 1, 3 }, sco.vStatus);
        }

        [Fact]
        public void AMonthToDateValueAfterTheDayOffsetsKeepsTheOffsets()
        {
            var sco = new AbsSCO();

            ReportUtils.ParseReportSCO(new FormatMonthVO { DaysOfLastMonth = 2, DaysOfNextMonth = 3 }, sco);
            ReportUtils.ParseReportSCO(new MtdVO { Month = new[] { 4 }, year = 2026 }, sco);

            Assert.Equal(new[] { 4 }, sco.mtd.Month);
            Assert.Equal(2026, sco.mtd.year);
            Assert.Equal(2, sco.mtd.DaysOfLastMonth);
            Assert.Equal(3, sco.ytd.DaysOfNextMonth);
        }
    }
}
