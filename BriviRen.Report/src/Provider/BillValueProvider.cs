/*
 * Builds a bill-value report sheet. For each region and counter it lists monthly customer counts
 * per bill-value band, then adds counter, region and all-region totals with latest-month and
 * year-to-date shares, all written as spreadsheet formulas. ProvideReport picks the request
 * command from the report code and stores it in reportID, which PagingSheet reads to label each
 * region summary. CheckConditionError checks that the MTD and bill-value range conditions are
 * present. PagingSheet copies the first sheet into a new one, writes the headers, then walks
 * regions, counters and months, collecting formula fragments in StringBuilders that the summary
 * rows consume.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class BillValueProvider : AbsProvider<BillValueReportDTO>
    {
        /// <summary>
        /// Defaults to the bill-value command. ProvideReport overwrites it on every call, and
        /// PagingSheet compares it with CounterBillValueRpt to choose the region summary label, so
        /// a reused instance keeps the value from its last ProvideReport call.
        /// </summary>
        private int reportID = (int)requestCommand.BillValueRpt;

        public BillValueProvider()
            : base()
        {
        }

        public BillValueProvider(List<BillValueReportDTO> list)
            : base(list)
        {
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Only a report code spelled exactly like the BillValueRpt enum name (case-sensitive
            // Equals) selects the plain bill-value report; any other code, including null, falls
            // to the counter variant.
            if (requestCommand.BillValueRpt.ToString().Equals(report.ReportCode))
            {
                reportID = (int)requestCommand.BillValueRpt;
                return base.ProvideReport(report, list, requestCommand.BillValueRpt, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            else
            {
                reportID = (int)requestCommand.CounterBillValueRpt;
                return base.ProvideReport(report, list, requestCommand.CounterBillValueRpt, counterSender, out code, out error, isTest, workbook, listFilter);
            }
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // Collects the names of missing conditions, comma-joined: with both missing the result
            // is "MTD, Bill Value". An empty return means every check passed.
            string conditionName = string.Empty;
            // MTD counts as missing when it is absent, when its year is zero or negative, or when
            // it has no months.
            if (sco.mtd == null || sco.mtd.year <= 0 || sco.mtd.Month == null || !sco.mtd.Month.Any())
            {
                conditionName = "MTD";
            }
            if (sco.BillValueRange == null || sco.BillValueRange.Count() == 0)
            {
                conditionName = (string.IsNullOrEmpty(conditionName) ? "" : conditionName + ", ") + "Bill Value";
            }
            // Missing conditions are reported before the range entries are inspected, so the "e"
            // check below only runs on a non-empty range.
            if (!string.IsNullOrWhiteSpace(conditionName))
            {
                return conditionName;
            }
            // Any entry equal to "e" replaces the result with the To/From ordering message and
            // sets code to "{0}". Later matching entries only repeat the same assignment.
            foreach (string o in sco.BillValueRange)
            {
                if (o.Equals("e"))
                {
                    conditionName = "Bill Value : To Value must be larger than From Value.";
                    code = "{0}";
                }
            }

            return conditionName;
        }

        public override bool PagingSheet(IWorkbook workbook, BillValueReportDTO reportDTO, string sheetName)
        {
            List<BillValueReportRgDTO> regions = reportDTO.ReportList;
            // Month rows whose month equals ToDate's month are treated as the latest month for the
            // "Percentage latest month" rows.
            int firstMonth = reportDTO.ToDate.Month;
            // These builders hold fragments like "{0}10+", where {0} is later filled with a column
            // letter. sbCustomers and sbPercentage collect a region's latest-month rows and
            // counter Total rows. sbRegCustomers and sbAllPercentage collect latest-month rows and
            // region GRAND TOTAL rows across all regions.
            StringBuilder sbCustomers = new StringBuilder();
            StringBuilder sbRegCustomers = new StringBuilder();
            StringBuilder sbPercentage = new StringBuilder();
            StringBuilder sbAllPercentage = new StringBuilder();
            Color countryColor = Color.Yellow;
            Color percentageColor = Color.FromArgb(146, 208, 80);
            Color rowCountryColor = Color.FromArgb(178, 161, 199);

            // Each call adds a new sheet and copies the first sheet into it up to column E before
            // filling it.
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet currentSheet = null;
            currentSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(currentSheet, mainSheet, "E");

            // Appends the brand name to the existing C4 text; a blank C4 yields a leading space.
            currentSheet.Cells["C4"].SetValue(currentSheet.Cells["C4"].Value?.ToString() + " " + reportDTO.BrandName);

            // Indexed access is zero-based, so row 5 and column 2 are cell C6, while string
            // addresses like "A8" are 1-based. Because the code mixes both, later zero-based
            // writes use index - 1 to reach 1-based row index.
            int beginRow = 5;
            int beginCol = 2;
            int index = 0;
            int countBillRange = reportDTO.BillFromTo.Count();
            // Writes one header column per bill band starting at C, then a TOTAL column right
            // after. With three bands the headers fill C6:E6, the total sits in F6, and row 7
            // holds the customer labels.
            for (int col = 0; col < countBillRange; col++)
            {
                currentSheet.Cells[beginRow, beginCol + col].SetValue(reportDTO.BillFromTo[col]);
                currentSheet.Cells[beginRow + 1, beginCol + col].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");
            }

            currentSheet.Cells[beginRow, beginCol + reportDTO.BillFromTo.Count()].SetValue("TOTAL BILLS (TỔNG SỐ HÓA ĐƠN)");
            currentSheet.Cells[beginRow + 1, beginCol + reportDTO.BillFromTo.Count()].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");

            // Shades the two header rows from C through the TOTAL column, for example C6:F7 for
            // three bands.
            range = currentSheet[string.Format("C{0}:{2}{1}", beginRow + 1, beginRow + 2, currentSheet.Columns[beginCol + countBillRange].Heading)];
            range.FillColor = percentageColor;

            currentSheet.Cells.BeginUpdate();
            // Data starts at 1-based row 8, one row below the header block.
            index = 8;
            if (regions != null)
            {
                foreach (BillValueReportRgDTO region in regions)
                {
                    // Each region opens with a yellow name row across A:B, followed by its
                    // counters.
                    currentSheet.Cells["A" + index].SetValue(region.RegionName);
                    range = currentSheet[string.Format("A{0}:B{0}", index)];
                    range.FillColor = countryColor;
                    index++;

                    foreach (BillValueCounterDTO counter in region.CounterDTOs)
                    {
                        // Counter name row. Its month rows follow directly, so with the name in
                        // row 9 the first month is row 10.
                        currentSheet.Cells["A" + index].SetValue(counter.CounterName);
                        currentSheet.Cells["A" + index].FillColor = rowCountryColor;
                        index++;

                        int latestRow = 0;
                        foreach (BillValueMonthDTO monthDTO in counter.MonthDTOs)
                        {
                            // Records the latest-month row in both the region and all-region
                            // fragments, and in latestRow, which the counter's latest-month
                            // percentage uses. A counter without that month leaves latestRow at 0.
                            if (monthDTO.Month == firstMonth)
                            {
                                sbCustomers.Append("{0}" + index + "+");
                                sbRegCustomers.Append("{0}" + index + "+");
                                latestRow = index;
                            }

                            currentSheet.Cells["B" + index].SetValue(GetShortMonthByNumber(monthDTO.Month));
                            currentSheet.Cells["B" + index].Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                            if (monthDTO.NoCusts != null)
                            {
                                for (int i = 0; i < monthDTO.NoCusts.Count(); i++)
                                {
                                    // Zero-based index - 1 is 1-based row index, so the counts
                                    // land in columns C onward of the month row whose B cell was
                                    // just written. A null NoCusts leaves those cells empty, and
                                    // only the row total is written.
                                    currentSheet.Cells[index - 1, beginCol + i].SetValue(monthDTO.NoCusts[i]);
                                    currentSheet.Cells[index - 1, beginCol + i].NumberFormat = "#,##0;-#,##0;-";
                                }
                            }

                            // Row total across all bands, for example =Sum(C10:E10) written into
                            // F10 for three bands.
                            currentSheet.Cells[index - 1, beginCol + countBillRange].Formula = string.Format("=Sum({0}{2}:{1}{2})", currentSheet.Columns[beginCol].Heading, currentSheet.Columns[beginCol + countBillRange - 1].Heading, index);
                            currentSheet.Cells[index - 1, beginCol + countBillRange].NumberFormat = "#,##0;-#,##0;-";
                            index++;
                        }

                        // After the month loop, index points at the row just below the last month.
                        // That row becomes Total, followed by the two percentage rows.
                        currentSheet.Cells[string.Format("B{0}", index)].SetValue("Total");
                        currentSheet.Cells[string.Format("B{0}", index + 1)].SetValue("Percentage latest month");
                        currentSheet.Cells[string.Format("B{0}", index + 2)].SetValue("Percentage YTD");
                        range = currentSheet[string.Format("B{0}:B{1}", index, index + 2)];
                        range.FillColor = rowCountryColor;
                        range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                        // Adds this counter's Total row to the region fragment used by the region
                        // GRAND TOTAL.
                        sbPercentage.Append("{0}" + index + "+");
                        for (int col = 0; col < countBillRange; col++)
                        {
                            // Sums the counter's month rows in this column: with three months in
                            // rows 10 to 12 and index 13, the formula is =Sum(C10:C12), written to
                            // C13.
                            currentSheet.Cells[index - 1, beginCol + col].Formula = string.Format("=Sum({0}{1}:{0}{2})", currentSheet.Columns[beginCol + col].Heading, index - counter.MonthDTOs.Count(), index - 1);
                            currentSheet.Cells[index - 1, beginCol + col].NumberFormat = "#,##0;-#,##0;-";

                            // Uses the row recorded for the latest month. IFERROR gives 0 when the
                            // total is 0, and a counter without that month gets 0.
                            currentSheet.Cells[index, beginCol + col].Formula = latestRow > 0 ? string.Format("=IFERROR({0}{2}/{1}{2},)", currentSheet.Columns[beginCol + col].Heading, currentSheet.Columns[beginCol + countBillRange].Heading, latestRow) : "=0";
                            currentSheet.Cells[index, beginCol + col].NumberFormat = "0%";
                            // Writes the band's year-to-date share from the counter's Total row,
                            // for example =IFERROR(C13/F13,) in row 15.
                            currentSheet.Cells[index + 1, beginCol + col].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", currentSheet.Columns[beginCol + col].Heading, currentSheet.Columns[beginCol + countBillRange].Heading, index);
                            currentSheet.Cells[index + 1, beginCol + col].NumberFormat = "0%";
                        }

                        currentSheet.Cells[index - 1, beginCol + countBillRange].Formula = string.Format("=Sum({0}{2}:{1}{2})", currentSheet.Columns[beginCol].Heading, currentSheet.Columns[beginCol + countBillRange - 1].Heading, index);
                        currentSheet.Cells[index - 1, beginCol + countBillRange].NumberFormat = "#,##0;-#,##0;-";
                        // Skips the Total row and the two percentage rows, so the next counter
                        // name lands directly below: index goes from 13 to 16.
                        index += 3;
                    }

                    // Leaves one empty row before the region summary block.
                    index += 1;
                    string MergeSetor = "ALL COUNTERS";
                    // The label depends on the reportID set by ProvideReport: the counter variant
                    // calls the summary ALL PHARMACIES.
                    if (reportID == (int)requestCommand.CounterBillValueRpt) MergeSetor = "ALL PHARMACIES";
                    currentSheet.Cells["A" + index].SetValue(MergeSetor);
                    currentSheet.Cells["A" + index].FillColor = rowCountryColor;
                    currentSheet.Cells[string.Format("B{0}", index)].SetValue("GRAND TOTAL");
                    currentSheet.Cells[string.Format("B{0}", index + 1)].SetValue("Percentage latest month");
                    currentSheet.Cells[string.Format("B{0}", index + 2)].SetValue("Percentage YTD");
                    range = currentSheet[string.Format("B{0}:B{1}", index, index + 2)];
                    range.FillColor = rowCountryColor;
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    // Records this region's GRAND TOTAL row for the ALL REGIONS block.
                    sbAllPercentage.Append("{0}" + index + "+");
                    for (int col = 0; col < countBillRange; col++)
                    {
                        // Sums every counter Total row in this region. TrimSum drops the trailing
                        // "+", and a region without counters gets 0.
                        currentSheet.Cells[index - 1, beginCol + col].Formula = string.Format("=" + TrimSum(sbPercentage), currentSheet.Columns[beginCol + col].Heading);
                        currentSheet.Cells[index - 1, beginCol + col].NumberFormat = "#,##0;-#,##0;-";
                        // The region's latest-month share adds up the latest-month rows of the
                        // region's counters, both for the band and for the TOTAL column. For
                        // example: =IFERROR((C10+C16)/(F10+F16),).
                        string formulaAll = "=IFERROR((" + string.Format(TrimSum(sbCustomers), currentSheet.Columns[beginCol + col].Heading) + ")/(" + string.Format(TrimSum(sbCustomers), currentSheet.Columns[beginCol + countBillRange].Heading) + "),)";
                        currentSheet.Cells[index, beginCol + col].Formula = formulaAll;
                        currentSheet.Cells[index, beginCol + col].NumberFormat = "0%";
                        currentSheet.Cells[index + 1, beginCol + col].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", currentSheet.Columns[beginCol + col].Heading, currentSheet.Columns[beginCol + countBillRange].Heading, index);
                        currentSheet.Cells[index + 1, beginCol + col].NumberFormat = "0%";
                    }
                    // Clearing here keeps the next region's summary from including this region's
                    // rows.
                    sbCustomers.Clear();
                    sbPercentage.Clear();
                    currentSheet.Cells[index - 1, beginCol + countBillRange].Formula = string.Format("=Sum({0}{2}:{1}{2})", currentSheet.Columns[beginCol].Heading, currentSheet.Columns[beginCol + countBillRange - 1].Heading, index);
                    currentSheet.Cells[index - 1, beginCol + countBillRange].NumberFormat = "#,##0;-#,##0;-";
                    index += 3;
                }

                // The ALL REGIONS block follows the last region after one empty row. Its total row
                // sums every region GRAND TOTAL row, and its latest-month share uses every
                // latest-month row across all regions.
                index++;
                currentSheet.Cells["A" + index].SetValue("ALL REGIONS");
                currentSheet.Cells["A" + index].FillColor = rowCountryColor;
                currentSheet.Cells[string.Format("B{0}", index)].SetValue("GRAND TOTAL");
                currentSheet.Cells[string.Format("B{0}", index + 1)].SetValue("Percentage latest month");
                currentSheet.Cells[string.Format("B{0}", index + 2)].SetValue("Percentage YTD");
                range = currentSheet[string.Format("B{0}:B{1}", index, index + 2)];
                range.FillColor = rowCountryColor;
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);

                for (int col = 0; col < countBillRange; col++)
                {
                    currentSheet.Cells[index - 1, beginCol + col].Formula = string.Format("=" + TrimSum(sbAllPercentage), currentSheet.Columns[beginCol + col].Heading);
                    currentSheet.Cells[index - 1, beginCol + col].NumberFormat = "#,##0;-#,##0;-";
                    string formulaReg = "=IFERROR((" + string.Format(TrimSum(sbRegCustomers), currentSheet.Columns[beginCol + col].Heading) + ")/(" + string.Format(TrimSum(sbRegCustomers), currentSheet.Columns[beginCol + countBillRange].Heading) + "),)";
                    currentSheet.Cells[index, beginCol + col].Formula = formulaReg;
                    currentSheet.Cells[index, beginCol + col].NumberFormat = "0%";
                    currentSheet.Cells[index + 1, beginCol + col].Formula = string.Format("=IFERROR({0}{2}/{1}{2},)", currentSheet.Columns[beginCol + col].Heading, currentSheet.Columns[beginCol + countBillRange].Heading, index);
                    currentSheet.Cells[index + 1, beginCol + col].NumberFormat = "0%";
                }

                currentSheet.Cells[index - 1, beginCol + countBillRange].Formula = string.Format("=Sum({0}{2}:{1}{2})", currentSheet.Columns[beginCol].Heading, currentSheet.Columns[beginCol + countBillRange - 1].Heading, index);
                currentSheet.Cells[index - 1, beginCol + countBillRange].NumberFormat = "#,##0;-#,##0;-";
                index += 3;
                // After the skip, index - 1 is the ALL REGIONS year-to-date row, so the border
                // runs from C6 down to it, through the TOTAL column.
                range = currentSheet[string.Format("C6:{0}{1}", currentSheet.Columns[beginCol + countBillRange].Heading, index - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            }

            // Autofits from row 4 to the last written row. With no regions, index stays at 8, so
            // the range ends at row 7.
            range = currentSheet[string.Format("A4:{0}{1}", currentSheet.Columns[beginCol + countBillRange].Heading, index - 1)];
            RangeExtensions.AutoFitColumns(range);

            currentSheet.Cells.EndUpdate();
            return true;
        }

        private string GetShortMonthByNumber(int number)
        {
            // Uses the current culture, so an English culture gives "Jan" for 1. Values outside 1
            // to 13 throw ArgumentOutOfRangeException, and 13 gives an empty name in 12-month
            // calendars.
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(number);
        }
    }
}
