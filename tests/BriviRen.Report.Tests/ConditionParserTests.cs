using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.VO;
using Xunit;

namespace BriviRen.Report.Tests
{
    /// <summary>
    /// The parser that the providers run over every condition and then every filter of the report
    /// screen, into the one search object they send to the server.
    /// </summary>
    public class ConditionParserTests
    {
        [Fact]
        public void TheTopFilterSetsHowManyRowsAndAFilterAfterAConditionReplacesItsValue()
        {
            var sco = new AbsSCO();

            ReportUtils.ParseReportSCO("ct:C01;C02", sco);
            ReportUtils.ParseReportSCO("ft:10", sco);
            ReportUtils.ParseReportSCO("ct:C03", sco);
            // An empty value leaves the field alone; a number list skips what is no number.
            ReportUtils.ParseReportSCO("ct:", sco);
            ReportUtils.ParseReportSCO("vc:1;x;3", sco);

            Assert.Equal(10, sco.filter);
            Assert.Equal(new[] { "C03" }, sco.counter);
            Assert.Equal(new[] { 1, 3 }, sco.vStatus);
        }

        [Fact]
        public void ACRMPeriodGoesToMonthOrYearToDateAndALaterOneChangesOnlyItsMonthAndYears()
        {
            var sco = new AbsSCO();
            var first = new CRMTimeVO { isMTD = true, month = 3, year = new[] { 2025 } };

            ReportUtils.ParseReportSCO(first, sco);
            ReportUtils.ParseReportSCO(new CRMTimeVO { isMTD = true, month = 4, year = new[] { 2025, 2026 } }, sco);
            ReportUtils.ParseReportSCO(new CRMTimeVO { isMTD = false, month = 12, year = new[] { 2026 } }, sco);

            Assert.Same(first, sco.CRMMtd);
            Assert.Equal(4, sco.CRMMtd.month);
            Assert.Equal(new[] { 2025, 2026 }, sco.CRMMtd.year);
            Assert.Equal(12, sco.CRMYtd.month);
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
