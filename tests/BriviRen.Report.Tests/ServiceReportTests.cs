using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BriviRen.Report.Test;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Xunit;

namespace BriviRen.Report.Tests
{
    /// <summary>
    /// The service report (regions, counters, staff and their service counts) from the server's
    /// reply to a saved workbook. The providers that derive from AbsProvider cannot be loaded
    /// under Mono, whose runtime has no WPF: ProvideReport takes the WPF condition templates. The
    /// report's fill is run through the provider's WPF-free twin that the project keeps,
    /// VALVORIAServiceReportProviderTest, on the template that ships with the report library.
    /// </summary>
    public class ServiceReportTests
    {
        /// <summary>
        /// requestData's answer for the service report: one sheet, two services, a region of two
        /// counters and a region of one counter. Dates come as the providers parse them,
        /// "yyyyMMdd HH:mm:ss".
        /// </summary>
        private const string ServerReply = @"[{
            ""sheetName"": ""Services 06-2026"",
            ""fromDate"": ""20260601 00:00:00"",
            ""toDate"": ""20260630 23:59:59"",
            ""counter"": ""ALL"",
            ""svCodes"": [""FC"", ""MS""],
            ""svNames"": [""Facial"", ""Massage""],
            ""rgVOs"": [
                { ""rgName"": ""North"", ""counterVOs"": [
                    { ""ctnName"": ""Diamond"", ""staffVOs"": [
                        { ""stName"": ""Lan"", ""svValues"": [3, 2] },
                        { ""stName"": ""Mai"", ""svValues"": [1, 0] } ] },
                    { ""ctnName"": ""Vincom"", ""staffVOs"": [
                        { ""stName"": ""Hoa"", ""svValues"": [4, 1] } ] } ] },
                { ""rgName"": ""South"", ""counterVOs"": [
                    { ""ctnName"": ""Crescent"", ""staffVOs"": [
                        { ""stName"": ""Binh"", ""svValues"": [2, 5] } ] } ] }
            ]
        }]";

        [Fact]
        public void TheReplyFillsACopyOfTheTemplateWithStaffRowsAndTheTotalsOfCountersRegionsAndAll()
        {
            List<VALVORIAServiceDTO> sheets = JsonConvert.DeserializeObject<List<VALVORIAServiceDTO>>(ServerReply,
                new IsoDateTimeConverter { DateTimeFormat = "yyyyMMdd HH:mm:ss" });
            string output = Path.Combine(Directory.GetCurrentDirectory(), "temp", "service-report.xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(output));

            using (IWorkbook workbook = new Workbook())
            {
                workbook.Options.Culture = CultureInfo.InvariantCulture;
                workbook.LoadDocument(Path.Combine(Directory.GetCurrentDirectory(), "ReportTemplate/VALVORIAServiceReport.xlsx"));
                foreach (VALVORIAServiceDTO sheet in sheets)
                {
                    Assert.True(new VALVORIAServiceReportProviderTest().PagingSheet(workbook, sheet, sheet.SheetName));
                }
                workbook.SaveDocument(output);
            }

            using (IWorkbook saved = new Workbook())
            {
                saved.LoadDocument(output);
                Worksheet report = saved.Worksheets["Services 06-2026"];

                // The template comes one row down: its title is the tall row 2, its labels take
                // the dates, its headings lead the service titles on row 5.
                Assert.Equal("SERVICE REPORT", report.Cells["A2"].Value.TextValue);
                Assert.Equal(150, report.Rows[1].Height);
                Assert.Equal("From: 01/06/2026", report.Cells["A3"].Value.TextValue);
                Assert.Equal("To: 30/06/2026", report.Cells["B3"].Value.TextValue);
                Assert.Equal(new[] { "Counter", "Staff", "Facial", "Massage" }, Texts(report, "A5", "B5", "C5", "D5"));

                Assert.Equal(new[] { "REGION North", "Diamond", "", "", "", "Vincom", "", "", "", "REGION South", "Crescent", "" },
                    Texts(report, Enumerable.Range(6, 12).Select(r => "A" + r).ToArray()));
                Assert.Equal(new[] { "Lan", "Mai", "TOTAL", "", "Hoa", "TOTAL", "TOTAL NORTH", "", "", "Binh", "TOTAL", "TOTAL SOUTH" },
                    Texts(report, Enumerable.Range(8, 12).Select(r => "B" + r).ToArray()));
                Assert.Equal(new double[] { 3, 2, 1, 0, 4, 1, 2, 5 },
                    new[] { "C8", "D8", "C9", "D9", "C12", "D12", "C17", "D17" }.Select(c => report.Cells[c].Value.NumericValue));

                // A counter sums its staff rows; a region sums its counter totals; the last row
                // sums the region totals.
                Assert.Equal("=SUM(C8:C9)", report.Cells["C10"].Formula);
                Assert.Equal("=SUM(D12:D12)", report.Cells["D13"].Formula);
                Assert.Equal("=SUM(C10,C13)", report.Cells["C14"].Formula);
                Assert.Equal("=SUM(D18)", report.Cells["D19"].Formula);
                Assert.Equal("ALL REGION", report.Cells["A21"].Value.TextValue);
                Assert.Equal("=SUM(C14,C19)", report.Cells["C21"].Formula);
                Assert.Equal("=SUM(D14,D19)", report.Cells["D21"].Formula);

                // Each counter's name spans its staff and TOTAL rows.
                Assert.True(report["A8:A10"].IsMerged);
                Assert.True(report["A17:A18"].IsMerged);
                Assert.True(report["A6:B6"].IsMerged);
            }
        }

        private static string[] Texts(Worksheet sheet, params string[] cells)
        {
            return cells.Select(c => sheet.Cells[c].Value.IsEmpty ? string.Empty : sheet.Cells[c].Value.ToString()).ToArray();
        }
    }
}
