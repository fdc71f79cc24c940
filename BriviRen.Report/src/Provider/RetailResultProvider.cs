/*
 * Builds one retail result worksheet per call by laying out nine-column month blocks and writing
 * store rows, region totals, group totals and retail-wide region totals. PagingSheet drives
 * everything: it fills in the header text, then runs FillDetail for the counter and boutique
 * groups. FillDetail writes store rows through FillItem and region rows through FillRegionTotal.
 * Group, grand and per-region retail rows come from FillGroupTotal. Last-year totals pass upward
 * through shared decimal lists that the callee adds into. Each block holds target, actual,
 * achievement and growth columns, so the lower-level fillers use the same offsets.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Report provider for RetailResultReportDTO: produces an export sheet whose month blocks begin
    /// at column E, each nine columns apart, with a YTD block after the last month.
    /// </summary>
    public class RetailResultProvider : AbsProvider<RetailResultReportDTO>
    {
        public RetailResultProvider() : base() { }
        public RetailResultProvider(List<RetailResultReportDTO> list) : base(list) { }

        /// <summary>
        /// Ignores the command passed in and always forwards requestCommand.ExportRetailResult to
        /// the base implementation; all other arguments pass through unchanged.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.ExportRetailResult, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Adds a sheet named sheetName and fills it from reportDTO; always returns true. Which
        /// months appear depends only on the sheet name and reportDTO.Day.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, RetailResultReportDTO reportDTO, string sheetName)
        {
            // The first worksheet is the source passed to ReportUtils.CopyFrom; the header
            // formatting below reads text from the new sheet's cells, so the copy must happen
            // before it.
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet exportSheet = null;
            exportSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(exportSheet, mainSheet, "DP", -1);
            int specificMonth = 0;
            // A sheet whose name contains "YTD" keeps specificMonth at 0, so only block 0 is
            // written and it gets the "YTD" header; otherwise blocks 0 to month-1 hold January
            // onward and block "month" holds YTD.
            if (sheetName.Contains("YTD") == false)
            {
                specificMonth = reportDTO.Day.Month;
            }

            int startYear = reportDTO.Day.Year;

            int startDetailIndexCol = 4;
            int startDetailIndexRow = 5;
            // Both branches write reportDTO.Day.Month into B4, because a non-zero specificMonth
            // equals that month.
            if (specificMonth != 0)
            {
                exportSheet.Cells["B4"].SetValue(specificMonth);
            }
            else
            {
                exportSheet.Cells["B4"].SetValue(reportDTO.Day.Month);
            }

            //setup total number and header text
            for (int i = 1; i <= specificMonth; i++)
            {
                // The header cells hold format strings, and {0} is replaced with the culture's
                // short month name. Offsets 0 and 3 are on row 6, and offset 7 on row 7 gets the
                // month plus the previous year. For month 3 the blocks start at columns 4, 13 and
                // 22 (E, N, W).
                exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 9 * (i - 1)].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 9 * (i - 1)].Value.ToString(), GetShortMonthByNumber(i)));
                exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 3 + 9 * (i - 1)].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 3 + 9 * (i - 1)].Value.ToString(), GetShortMonthByNumber(i)));
                exportSheet.Cells[startDetailIndexRow + 1, startDetailIndexCol + 7 + 9 * (i - 1)].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow + 1, startDetailIndexCol + 7 + 9 * (i - 1)].Value.ToString(), GetShortMonthByNumber(i) + " " + (startYear - 1).ToString()));
            }

            // The block right after the last month gets the "YTD" label. Its last-year header
            // receives only the previous year number.
            exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 9 * specificMonth].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow, (startDetailIndexCol + 9 * specificMonth)].Value.ToString(), "YTD"));
            exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 3 + 9 * specificMonth].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow, startDetailIndexCol + 3 + 9 * specificMonth].Value.ToString(), "YTD"));
            exportSheet.Cells[startDetailIndexRow + 1, startDetailIndexCol + 7 + 9 * specificMonth].SetValue(string.Format(exportSheet.Cells[startDetailIndexRow + 1, startDetailIndexCol + 7 + 9 * specificMonth].Value.ToString(), (startYear - 1).ToString()));

            // When fewer than twelve months are shown, header rows 6–7 are deleted from the
            // block's spare ninth column through DP. For month 3 that column is 4+8+27=39, so the
            // range is AN6:DP7.
            if(specificMonth < 12)
            {
                var rangeToDelete = exportSheet[string.Format("{0}{1}:DP{2}", exportSheet.Columns[startDetailIndexCol + 8 + 9*specificMonth].Heading, startDetailIndexRow + 1, startDetailIndexRow + 2)];
                exportSheet.DeleteCells(rangeToDelete);
            }

            // regionMap collects, per region name, every region-total row across both groups;
            // regionValueMap collects that region's summed last-year values per block. Both feed
            // the "Retail <region>" rows at the end.
            var regionMap = new Dictionary<string, List<int>>();
            var regionValueMap = new Dictionary<string, List<decimal>>();
            var groupRowIndex = new List<int>();

            // Detail rows start at index 7, which is spreadsheet row 8. That is why the counter
            // label merge below starts at A8.
            var startDetailRowIndex = startDetailIndexRow + 2;
            var reportHaveData = false;

            // Cell writes are batched between BeginUpdate and EndUpdate; every path through the
            // method reaches the EndUpdate at the end.
            exportSheet.Cells.BeginUpdate();

            if (reportDTO.CounterTP != null && reportDTO.CounterTP.RegionList != null && reportDTO.CounterTP.RegionList.Any())
            {
                reportHaveData = true;

                exportSheet.Cells[startDetailRowIndex, 0].SetValue("Counter");
                exportSheet.Cells[startDetailRowIndex, 0].Font.Bold = true;

                // Zero-filled with one entry per block (months plus YTD). FillDetail, via
                // FillRegionTotal, adds each region's last-year totals into it before
                // FillGroupTotal reads it.
                reportDTO.CounterTP.GroupTotal = new decimal[specificMonth + 1].ToList();
                // On return startDetailRowIndex is the row after the last region total. The
                // counter total is written there, and rows lists the region-total rows it sums.
                var rows = FillDetail(reportDTO.CounterTP.RegionList, exportSheet, ref startDetailRowIndex, startDetailIndexCol, specificMonth,
                                                regionMap, reportDTO.CounterTP.GroupTotal, regionValueMap);

                // Merges the "Counter" label cell down column A through the counter total row;
                // A1-style row numbers are the 0-based index plus one.
                var foo = exportSheet[string.Format("A8:A{0}", startDetailRowIndex + 1)];
                foo.Merge();

                FillGroupTotal(reportDTO.CounterTP.GroupTotal, rows, exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth);

                exportSheet.Cells[startDetailRowIndex, 2].SetValue("Counter Total");
                groupRowIndex.Add(startDetailRowIndex);
                var counterTotalRange = exportSheet[string.Format("B{0}:{1}{0}", startDetailRowIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9*specificMonth].Heading)];
                counterTotalRange.FillColor = Color.Green;
                counterTotalRange.Font.Bold = true;

                // The L4L row is filled as a plain item row with a null accumulator, so its values
                // are not added to any total and its row is not in groupRowIndex.
                startDetailRowIndex++;
                exportSheet.Cells[startDetailRowIndex, 2].SetValue("Counter L4L");
                FillItem(reportDTO.CounterTP.L4L, exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth, null);
                counterTotalRange = exportSheet[string.Format("B{0}:{1}{0}", startDetailRowIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9 * specificMonth].Heading)];
                counterTotalRange.FillColor = Color.Green;
                counterTotalRange.Font.Bold = true;
                startDetailRowIndex++;
            }

            if (reportDTO.BoutiqueTP != null && reportDTO.BoutiqueTP.RegionList != null && reportDTO.BoutiqueTP.RegionList.Any())
            {
                reportHaveData = true;
                // Remembered so the "Boutique" label merge covers exactly this group's rows, which
                // start right after the counter L4L row or at row 8 when no counter data exists.
                var startBouti = startDetailRowIndex;
                exportSheet.Cells[startDetailRowIndex, 0].SetValue("Boutique");
                exportSheet.Cells[startDetailRowIndex, 0].Font.Bold = true;

                reportDTO.BoutiqueTP.GroupTotal = new decimal[specificMonth + 1].ToList();
                var rows = FillDetail(reportDTO.BoutiqueTP.RegionList, exportSheet, ref startDetailRowIndex, startDetailIndexCol,
                            specificMonth, regionMap, reportDTO.BoutiqueTP.GroupTotal, regionValueMap);

                var foo = exportSheet[string.Format("A{0}:A{1}", startBouti + 1, startDetailRowIndex + 1)];
                foo.Merge();

                exportSheet.Cells[startDetailRowIndex, 2].SetValue("Boutique Total");
                FillGroupTotal(reportDTO.BoutiqueTP.GroupTotal, rows, exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth);
                groupRowIndex.Add(startDetailRowIndex);
                var boutiTotalRange = exportSheet[string.Format("B{0}:{1}{0}", startDetailRowIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9 * specificMonth].Heading)];
                boutiTotalRange.FillColor = Color.Green;
                boutiTotalRange.Font.Bold = true;

                startDetailRowIndex++;
                exportSheet.Cells[startDetailRowIndex, 2].SetValue("Boutique L4L");
                FillItem(reportDTO.BoutiqueTP.L4L, exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth, null);
                boutiTotalRange = exportSheet[string.Format("B{0}:{1}{0}", startDetailRowIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9 * specificMonth].Heading)];
                boutiTotalRange.FillColor = Color.Green;
                boutiTotalRange.Font.Bold = true;
                startDetailRowIndex++;
            }

            if (reportHaveData)
            {
                // The grand total is written only when at least one group had regions. It sums
                // only the two group-total rows in groupRowIndex, so the L4L rows are excluded.
                exportSheet.Cells[startDetailRowIndex, 2].SetValue("Retail Grand Total");
                // The last-year growth divisor here comes from reportDTO.GrandTotal, not from the
                // group lists built above, so it must have at least specificMonth+1 entries.
                FillGroupTotal(reportDTO.GrandTotal, groupRowIndex, exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth);
                var grandTotalRange = exportSheet[string.Format("B{0}:{1}{0}", startDetailRowIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9 * specificMonth].Heading)];
                grandTotalRange.FillColor = Color.MediumPurple;
                grandTotalRange.Font.Bold = true;
                startDetailRowIndex++;
                var startRegionIndex = startDetailRowIndex;
                // One "Retail <region>" row per distinct region name, summing that region's total
                // rows from both the counter and boutique groups. Dictionary order sets the row
                // order.
                foreach (var x in regionValueMap)
                {
                    exportSheet.Cells[startDetailRowIndex, 2].SetValue("Retail " + x.Key);
                    if (regionMap.ContainsKey(x.Key))
                    {
                        FillGroupTotal(x.Value, regionMap[x.Key], exportSheet, startDetailRowIndex, startDetailIndexCol, specificMonth);
                    }
                    startDetailRowIndex++;
                }

                // startDetailRowIndex is now one past the last region row, which, read as a
                // 1-based row number, is that last row itself.
                grandTotalRange = exportSheet[string.Format("B{0}:{1}{2}", startRegionIndex + 1, exportSheet.Columns[startDetailIndexCol + 7 + 9 * specificMonth].Heading, startDetailRowIndex)];
                grandTotalRange.FillColor = Color.Orange;
                grandTotalRange.Font.Bold = true;
            }

            // Auto-fits from A1 through the YTD block's spare ninth column, down to the last
            // written row.
            var ReportRange = exportSheet[string.Format("A1:{0}{1}", exportSheet.Columns[startDetailIndexCol + 8 + 9 * specificMonth].Heading, startDetailRowIndex)];
            ReportRange.AutoFitColumns();

            // Borders cover the data area only: from row 8 down, and out to the YTD block's growth
            // column (offset 7).
            var reportPart = exportSheet[string.Format("A8:{0}{1}", exportSheet.Columns[startDetailIndexCol + 8 + (9 * specificMonth) -1].Heading, startDetailRowIndex)];
            reportPart.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);

            exportSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Writes one total row that adds up the given rows cell by cell for offsets 0–5 in each
        /// block, then adds the ratio and growth formulas. Does nothing when rows is null or empty.
        /// itemTotals needs month+1 entries.
        /// </summary>
        private void FillGroupTotal(List<decimal> itemTotals, List<int> rows, Worksheet mainSheet, int rowIndex,
                                     int startDetailIndexCol, int month)
        {
            if (rows == null || !rows.Any()) { return; }
            for (int i = 0; i <= month; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    var cells = new List<string>();
                    foreach (var x in rows)
                    {
                        cells.Add(GetCellName(mainSheet, startDetailIndexCol + j + 9 * i, x));
                    }
                    // Builds a "+" chain rather than SUM because the rows need not be adjacent,
                    // e.g. region totals at rows 12 and 20 give "=E12+E20".
                    mainSheet.Cells[rowIndex, startDetailIndexCol + j + 9 * i].Formula = string.Format("={0}", string.Join("+", cells));
                    mainSheet.Cells[rowIndex, startDetailIndexCol + j + 9 * i].NumberFormat = "#,##0;-#,##0;-";
                }

                // Offset 6 is actual total (offset 5) over target total (offset 2); IFERROR with
                // an empty fallback turns a division by zero into 0 instead of #DIV/0!.
                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1},)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    GetCellName(mainSheet, startDetailIndexCol + 2 + 9 * i, rowIndex));

                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].NumberFormat = "0%";

                // Offset 7 is growth against last year, with the decimal embedded as a literal.
                // Actual 1100 against 1000 gives 1100/1000-1 = 10%, and a zero last-year value
                // falls back through IFERROR.
                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1}-1,)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    itemTotals[i]);
                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].NumberFormat = "0%";
            }
        }

        /// <summary>
        /// Writes a region total row with contiguous SUM ranges over its store rows, and adds the
        /// region's last-year totals into the group's totalLastY.
        /// </summary>
        private void FillRegionTotal(int startRow, int endRow, List<decimal> itemTotals, Worksheet mainSheet, int rowIndex,
                                        int startDetailIndexCol, int month, List<decimal> totalLastY)
        {
            // A region with no stores gives startRow > endRow, so the row keeps only its label and
            // nothing is added to the group's last-year totals.
            if (startRow > endRow)
                return;

            for (int i = 0; i <= month; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    mainSheet.Cells[rowIndex, startDetailIndexCol + j + 9 * i].Formula =
                        string.Format("=SUM({0}:{1})",
                        GetCellName(mainSheet, startDetailIndexCol + j + 9 * i, startRow),
                        GetCellName(mainSheet, startDetailIndexCol + j + 9 * i, endRow));
                    mainSheet.Cells[rowIndex, startDetailIndexCol + j + 9 * i].NumberFormat = "#,##0;-#,##0;-";
                }

                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1},)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    GetCellName(mainSheet, startDetailIndexCol + 2 + 9 * i, rowIndex));
                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].NumberFormat = "0%";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1}-1,)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    itemTotals[i]);

                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].NumberFormat = "0%";

                // This is how a group's GroupTotal gets filled: each region adds its last-year
                // values, block by block.
                totalLastY[i] += itemTotals[i];
            }
        }

        /// <summary>
        /// Writes one store or L4L row: raw target and actual values for retail and service,
        /// formula subtotals, achievement and growth for every block. items must have at least
        /// month+1 entries, and item i maps to block i.
        /// </summary>
        private void FillItem(List<RRReportItemDTO> items, Worksheet mainSheet, int rowIndex, int startDetailIndexCol, int month, List<decimal> totalLastY)
        {
            for (int i = 0; i <= month; i++)
            {
                mainSheet.Cells[rowIndex, startDetailIndexCol + 9 * i].SetValue(items[i].TGRetail);
                // This number format uses thousands separators for positives, a leading minus for
                // negatives, and shows zero as "-".
                mainSheet.Cells[rowIndex, startDetailIndexCol + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 1 + 9 * i].SetValue(items[i].TGService);
                mainSheet.Cells[rowIndex, startDetailIndexCol + 1 + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                // Offset 2 is target retail plus target service; offset 5 below is the matching
                // actual total, and both feed the ratio formulas.
                mainSheet.Cells[rowIndex, startDetailIndexCol + 2 + 9 * i].Formula = string.Format("= {0}+{1}",
                    GetCellName(mainSheet, startDetailIndexCol + 9 * i, rowIndex), GetCellName(mainSheet, startDetailIndexCol + 1 + 9 * i, rowIndex));

                mainSheet.Cells[rowIndex, startDetailIndexCol + 2 + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 3 + 9 * i].SetValue(items[i].RSRetail);
                mainSheet.Cells[rowIndex, startDetailIndexCol + 3 + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 4 + 9 * i].SetValue(items[i].RSService);
                mainSheet.Cells[rowIndex, startDetailIndexCol + 4 + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 5 + 9 * i].Formula = string.Format("= {0}+{1}",
                    GetCellName(mainSheet, startDetailIndexCol + 3 + 9 * i, rowIndex), GetCellName(mainSheet, startDetailIndexCol + 4 + 9 * i, rowIndex));
                mainSheet.Cells[rowIndex, startDetailIndexCol + 5 + 9 * i].NumberFormat = "#,##0;-#,##0;-";

                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1},)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    GetCellName(mainSheet, startDetailIndexCol + 2 + 9 * i, rowIndex));
                mainSheet.Cells[rowIndex, startDetailIndexCol + 6 + 9 * i].NumberFormat = "0%";

                // Growth compares the actual total with this item's RSTotalLY, embedded as a
                // literal number rather than a cell reference.
                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].Formula =
                    string.Format("=IFERROR({0}/{1}-1,)",
                    GetCellName(mainSheet, startDetailIndexCol + 5 + 9 * i, rowIndex),
                    items[i].RSTotalLY);
                mainSheet.Cells[rowIndex, startDetailIndexCol + 7 + 9 * i].NumberFormat = "0%";
                // Only store rows pass an accumulator; L4L rows pass null so their last-year
                // figure is not counted twice.
                if (totalLastY != null)
                    totalLastY[i] += items[i].RSTotalLY;
            }
        }

        /// <summary>
        /// Writes every region of one group: store rows, then a light-blue region total row.
        /// Advances rowIndex past all of them and returns the region-total rows for the group
        /// total.
        /// </summary>
        private List<int> FillDetail(List<RRReportRegionDTO> regionList, Worksheet mainSheet, ref int rowIndex,
                                        int startDetailIndexCol, int month, Dictionary<string, List<int>> regionMap,
                                        List<decimal> totalLastY, Dictionary<string, List<decimal>> regionValueMap)
        {
            var rowsNeedToSum = new List<int>();
            foreach (var x in regionList)
            {
                var startCompartmentIndex = rowIndex;
                int endCompartmentIndex = 0;
                // Reset to zeros for this sheet's block count, so repeated calls do not carry sums
                // over from another sheet.
                x.Total = new decimal[month + 1].ToList();
                foreach (var y in x.StoreList)
                {
                    mainSheet.Cells[rowIndex, 1].SetValue(y.StoreManager);
                    mainSheet.Cells[rowIndex, 2].SetValue(y.Name);
                    FillItem(y.ItemList, mainSheet, rowIndex, startDetailIndexCol, month, x.Total);
                    rowIndex++;
                }
                mainSheet.Cells[rowIndex, 2].SetValue("Total " + x.Name);
                // The store rows just written run from startCompartmentIndex to rowIndex-1, and
                // the total row sits directly below them.
                endCompartmentIndex = rowIndex - 1;
                FillRegionTotal(startCompartmentIndex, endCompartmentIndex, x.Total, mainSheet, rowIndex, startDetailIndexCol, month, totalLastY);
                var regionTotalRange = mainSheet[string.Format("B{0}:{1}{0}", rowIndex + 1, mainSheet.Columns[startDetailIndexCol + 7 + 9 * month].Heading)];
                regionTotalRange.Font.Bold = true;
                regionTotalRange.FillColor = Color.LightBlue;
                rowsNeedToSum.Add(rowIndex);
                // The same region name can appear in both groups, so its total rows are appended
                // under one key for the final "Retail <region>" sum.
                if (regionMap.ContainsKey(x.Name))
                {
                    regionMap[x.Name].Add(rowIndex);
                }
                else
                {
                    regionMap.Add(x.Name, new List<int> { rowIndex });
                }

                // Last-year values are summed per block across every occurrence of the region
                // name; the first occurrence creates the list with month+1 entries.
                if (regionValueMap.ContainsKey(x.Name))
                {
                    for (int i = 0; i <= month; i++)
                    {
                        regionValueMap[x.Name][i] += x.Total[i];
                    }
                }
                else
                {
                    regionValueMap.Add(x.Name, new List<decimal>());
                    for (int i = 0; i <= month; i++)
                    {
                        regionValueMap[x.Name].Add(x.Total[i]);
                    }
                }
                // Moves past the region total row, so the next region, or the caller's group
                // total, starts below it.
                rowIndex++;
            }
            return rowsNeedToSum;
        }

        /// <summary>
        /// Returns the current culture's abbreviated name for month 1–12, e.g. 3 gives "Mar" under
        /// an English culture.
        /// </summary>
        private string GetShortMonthByNumber(int number)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(number);
        }

        /// <summary>
        /// Builds an A1 reference from 0-based indexes, with "$" on the column and/or row: column
        /// 4, row 7 gives "$E$8" by default.
        /// </summary>
        private string ApplyFixCell(Worksheet sheet, int columnIndex, int rowIndex, bool fixColumn = true, bool fixRow = true)
        {
            return (fixColumn ? "$" : "") + sheet.Columns[columnIndex].Heading + (fixRow ? "$" : "") + (rowIndex + 1).ToString();
        }

        /// <summary>
        /// Converts 0-based column and row indexes to a relative A1 reference: column 4, row 7
        /// gives "E8".
        /// </summary>
        private string GetCellName(Worksheet sheet, int columnIndex, int rowIndex)
        {
            return sheet.Columns[columnIndex].Heading + (rowIndex + 1).ToString();
        }
    }
}
