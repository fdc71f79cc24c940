/*
 * Builds a daily sell-out tracking worksheet with DevExpress Spreadsheet from a
 * DailySellOutTrackingReportDTO. ProvideReport hands the request to the base provider under the
 * DAILY_SELL_OUT_TRACKING command, PagingSheet lays out one sheet, and CheckConditionError rejects
 * requests without a usable mtd selection. PagingSheet copies the first worksheet as a template,
 * inserts one column per day, then writes three sections in order: a five-row block per counter
 * (Value, Units, Transaction, APT, UPT) under its brand header, a five-row summary per brand, and
 * two-row Value/Units totals per brand and region. The counter pass records row indices in the
 * brands and regions dictionaries, and the two summary sections build their formulas only from
 * those indices, so that pass must run first. Apart from the raw ActLastYear, TarCurrYear, APT,
 * UPT and daily figures, the cells hold formulas, and GetCellName and ApplyFixCell turn zero-based
 * indices into the A1 references inside them.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Provider for the daily sell-out tracking report; the generic argument fixes the DTO type
    /// that PagingSheet receives for each sheet.
    /// </summary>
    public class DailySellOutTrackingProvider : AbsProvider<DailySellOutTrackingReportDTO>
    {        
        public DailySellOutTrackingProvider() { }

        /// <summary>
        /// Passes the list straight to the base provider; nothing in this class reads it
        /// afterwards.
        /// </summary>
        public DailySellOutTrackingProvider(List<DailySellOutTrackingReportDTO> list)
            : base(list) { }

        /// <summary>
        /// The command argument is not forwarded: the base ProvideReport always receives
        /// requestCommand.DAILY_SELL_OUT_TRACKING, so whatever command a caller passes, this
        /// provider requests its own report type. All other arguments, including the out code and
        /// error values, go through unchanged.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.DAILY_SELL_OUT_TRACKING, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Writes one report sheet and always returns true. Preconditions taken from the code: the
        /// workbook's first worksheet is the template, ReportList and each brand's Counters are
        /// enumerable, every non-null DayValues list holds at least totalDays entries, and brand
        /// names are unique, because each is a dictionary key. Row and column positions below are
        /// zero-based indices unless a string is being built in A1 form, where one is added.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, DailySellOutTrackingReportDTO reportDTO, string sheetName)
        {
            // These five labels go into column B of every block, and the brand summary SUMIFs
            // match on column B text, so the counter and summary labels must stay identical and
            // the five must differ from one another.
            string valueTitle = "Value";
            string unitTitle = "Units";
            string transTitle = "Transaction";
            string aptTitle = "APT";
            string uptTitle = "UPT";
            // The template sheet stays in the workbook; each call only reads it and adds a new
            // sheet after it.
            Worksheet defaultSheet = workbook.Worksheets[0];
            Worksheet dataSheet = null;
            dataSheet = workbook.Worksheets.Add(sheetName);
            // The new sheet receives the template's content first, so the cells read back below
            // (C8, D8, E8) hold the template's header text.
            ReportUtils.CopyFrom(dataSheet, defaultSheet, "X", -1);
            dataSheet.Cells["C3"].SetValue(reportDTO.FromDate);
            dataSheet.Cells["D3"].SetValue(reportDTO.ToDate);
            // totalDays is the rounded whole-day gap between the two dates. For example, FromDate
            // at midnight on the 1st and ToDate at midnight on the 1st of the next 31-day month
            // give 31; the loop below then creates columns for FromDate plus 0 to 30 days, so the
            // ToDate day itself has no column.
            TimeSpan diff = reportDTO.ToDate.Subtract(reportDTO.FromDate);
            int totalDays = (int)Math.Round(diff.TotalDays, 0);
            dataSheet.Cells["C4"].SetValue(totalDays);
            // The C8, D8 and E8 template texts are format strings whose {0} is filled here. With
            // Year Y and Month 3 under an English culture, C8 gets "Y-1 Mar", D8 "Y Mar", and E8
            // "Y-1 vs Y" with the years written out as numbers.
            dataSheet.Cells["C8"].SetValue(string.Format(dataSheet.Cells["C8"].Value.ToString(), (reportDTO.Year - 1).ToString() + " " + GetShortMonthByNumber(reportDTO.Month)));
            dataSheet.Cells["D8"].SetValue(string.Format(dataSheet.Cells["D8"].Value.ToString(), reportDTO.Year.ToString() + " " + GetShortMonthByNumber(reportDTO.Month)));
            dataSheet.Cells["E8"].SetValue(string.Format(dataSheet.Cells["E8"].Value.ToString(), (reportDTO.Year - 1).ToString() + " vs " + reportDTO.Year.ToString()));
            // F10 is the cell every "$F$10" formula divides by (refAPT), so column F of each data
            // row is the D figure spread over totalDays.
            dataSheet.Cells["F10"].SetValue(totalDays);
            dataSheet.Cells["G10"].SetValue(totalDays);
            // Inserting totalDays columns at index 11 keeps template columns A to K in place and
            // pushes everything from L rightwards; the shifted template columns then sit at
            // firstColumn + totalDays and beyond, where the weekly blocks are written.
            dataSheet.Columns.Insert(11, totalDays);
            // Index 7 is spreadsheet row 8 and index 11 is column L, which is why the header range
            // string below starts with a literal "L".
            int headerTitle = 7;
            int firstColumn = 11;
            for (int i = 0; i < totalDays; i++)
            {
                // One column per day: column firstColumn + i is FromDate plus i days, so day
                // values, daily formulas and the weekly SUM ranges all rely on this fixed mapping.
                DateTime tmpDate = reportDTO.FromDate.AddDays(i);
                dataSheet[headerTitle, firstColumn + i].SetValue(tmpDate);
                dataSheet[headerTitle, firstColumn + i].NumberFormat = "d-mmm";
                // DayOfWeek.ToString returns the English enum name, so the three-letter day names
                // stay English even when month names from GetShortMonthByNumber follow the current
                // culture.
                dataSheet[headerTitle + 1, firstColumn + i].SetValue(tmpDate.DayOfWeek.ToString().Substring(0, 3));
            }
            // headerTitle + 1 and headerTitle + 3 are used as one-based row numbers, so the
            // yellow, bordered, bold block covers rows 8 to 10 of the day columns only, from L to
            // the last day column.
            range = dataSheet[string.Format("L{0}:{1}{2}", headerTitle + 1, dataSheet.Columns[firstColumn + totalDays - 1].Heading, headerTitle + 3)];
            range.FillColor = Color.Yellow;
            range.Borders.SetAllBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            range.Font.Bold = true;
            range.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
            range.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center;
            // Maps each brand name to two row indices: the first counter row and the last counter
            // row of that brand. The brand summary uses the pair as the bounds of its SUMIF
            // ranges.
            Dictionary<string, List<int>> brands = new Dictionary<string, List<int>>();
            // Maps brand name to region name to the list of Value-row indices of that brand's
            // counters in the region; the region summary reads each index as the Value row and
            // index + 1 as the Units row.
            Dictionary<string, Dictionary<string, List<int>>> regions = new Dictionary<string, Dictionary<string, List<int>>>();
            // Despite its name, refAPT is an absolute reference to F10, which holds totalDays;
            // every column F formula divides by it.
            string refAPT = "$F$10";
            // Data starts at index 10, spreadsheet row 11, directly under the three header rows 8
            // to 10.
            int rowIndex = headerTitle + 3;
            // Cell updates are batched from here until EndUpdate at the end of the method, so both
            // calls must stay paired around all the writing below.
            dataSheet.Cells.BeginUpdate();
            foreach (DSOTrackingBrandDTO brand in reportDTO.ReportList)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so two brands with
                // the same BrandName stop the sheet at this point.
                brands.Add(brand.BrandName, new List<int>());
                regions.Add(brand.BrandName, new Dictionary<string, List<int>>());
                dataSheet[rowIndex, 0].SetValue(brand.BrandName.ToUpper());
                dataSheet[rowIndex, 0].Font.Bold = true;
                // With totalDays 31 the day columns are L to AP; index 42 (AQ) is left as a gap,
                // the weekly sums are AR to AW and the weekly shares AY to BC. The three fills
                // paint the header row over A to AP, AR to AW and AY to BC, skipping the two gap
                // columns.
                range = dataSheet[string.Format("A{0}:{1}{2}", rowIndex + 1, dataSheet.Columns[firstColumn + totalDays - 1].Heading, rowIndex + 1)];
                range.FillColor = Color.Blue;
                range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                range = dataSheet[string.Format("{3}{0}:{1}{2}", rowIndex + 1, dataSheet.Columns[firstColumn + totalDays + 6].Heading, rowIndex + 1, dataSheet.Columns[firstColumn + totalDays + 1].Heading)];
                range.FillColor = Color.Blue;
                range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                range = dataSheet[string.Format("{3}{0}:{1}{2}", rowIndex + 1, dataSheet.Columns[firstColumn + totalDays + 12].Heading, rowIndex + 1, dataSheet.Columns[firstColumn + totalDays + 8].Heading)];
                range.FillColor = Color.Blue;
                range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                rowIndex++;
                // rowIndex now points at the first counter row, which becomes the lower bound of
                // the brand's SUMIF ranges.
                brands[brand.BrandName].Add(rowIndex);
                // Used only for the column borders drawn after each counter, which span from this
                // row down to the end of the latest counter.
                int firstBrandRow = rowIndex;
                foreach (DSOTrackingCounterDTO counter in brand.Counters)
                {
                    // Counters of the same brand and region share one list, whatever order they
                    // arrive in; the region summary later sums all rows in the list.
                    if (regions[brand.BrandName].ContainsKey(counter.RegionName))
                    {
                        regions[brand.BrandName][counter.RegionName].Add(rowIndex);
                    }
                    else
                    {
                        regions[brand.BrandName].Add(counter.RegionName, new List<int>() { rowIndex });
                    }
                    dataSheet[rowIndex, 0].SetValue(counter.CounterName);
                    dataSheet[rowIndex, 0].Font.Color = Color.Red;
                    dataSheet[rowIndex, 0].Font.Bold = true;
                    // The one-based rows rowIndex + 1 to rowIndex + 5 are this counter's five
                    // rows, so column A shows the name once across the whole block.
                    range = dataSheet[string.Format("A{0}:A{1}", rowIndex + 1, rowIndex + 5)];
                    range.Merge();
                    range.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Top;
                    // The label is written even when Value is null, so the brand SUMIFs still find
                    // this row and add its empty cells as nothing.
                    dataSheet[rowIndex, 1].SetValue(valueTitle);
                    // A null Value leaves columns C to K, the day columns and the weekly cells of
                    // this row empty; the APT row below still divides by them and then shows zero
                    // through IFERROR.
                    if (counter.Value != null)
                    {
                        dataSheet[rowIndex, 2].SetValue(counter.Value.ActLastYear);
                        dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 3].SetValue(counter.Value.TarCurrYear);
                        dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                        // Column E is D over C minus one. For example, TarCurrYear 110,000 against
                        // ActLastYear 100,000 gives 10%; a zero or empty C makes the division
                        // fail, and IFERROR with an omitted fallback shows 0.
                        dataSheet[rowIndex, 4].Formula = string.Format("=IFERROR({0}/{1}-1,)", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 2, rowIndex));
                        dataSheet[rowIndex, 4].NumberFormat = "0%";
                        // Column F is D divided by the day count in F10: 31,000 over 31 days gives
                        // 1,000 per day.
                        dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                        dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                        // Column G sums the day columns from the first to the last day, and H (D
                        // minus G) is what remains against D.
                        dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                        dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                        dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, 8].NumberFormat = "0%";
                        // Time-gone ratio: whole days from C3 to now, or to D3 once the period is
                        // over (rounded up), over C4. It is the same for every row, and column K
                        // compares achievement with it.
                        dataSheet[rowIndex, 9].Formula = "=ROUNDUP(MIN(NOW(),$D$3)-$C$3,0)/$C$4";
                        dataSheet[rowIndex, 9].NumberFormat = "0%";
                        dataSheet[rowIndex, 10].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 8, rowIndex), GetCellName(dataSheet, 9, rowIndex));
                        dataSheet[rowIndex, 10].NumberFormat = "0%";
                        for (int i = 0; i < totalDays; i++)
                        {
                            // DayValues[i] is read for every day column, so a list shorter than
                            // totalDays throws here.
                            dataSheet[rowIndex, firstColumn + i].SetValue(counter.Value.DayValues[i]);
                            dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                        }
                        // Formula Weekly Value Accumulation
                        dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                        // The fifth block runs from day 29 to the last day. With totalDays 31,
                        // Math.Max(30, 28) is 30, so it sums the three columns firstColumn + 28 to
                        // + 30; with exactly 28 days Math.Max gives 28, a range of one column that
                        // is the empty gap column.
                        dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                        // Column firstColumn + totalDays + 6 adds the five weekly cells, giving
                        // the same total as column G when the blocks line up with the days.
                        dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                        // Columns + 8 to + 12 divide each weekly sum by $D on this row, fixed on
                        // both axes by ApplyFixCell, giving each week's share of D; only the Value
                        // rows carry these shares.
                        dataSheet[rowIndex, firstColumn + totalDays + 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 8].NumberFormat = "0%";
                        dataSheet[rowIndex, firstColumn + totalDays + 9].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 9].NumberFormat = "0%";
                        dataSheet[rowIndex, firstColumn + totalDays + 10].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 10].NumberFormat = "0%";
                        dataSheet[rowIndex, firstColumn + totalDays + 11].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 11].NumberFormat = "0%";
                        dataSheet[rowIndex, firstColumn + totalDays + 12].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 12].NumberFormat = "0%";
                    }
                    rowIndex++;
                    dataSheet[rowIndex, 1].SetValue(unitTitle);
                    if (counter.Unit != null)
                    {
                        dataSheet[rowIndex, 2].SetValue(counter.Unit.ActLastYear);
                        dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                        // The Units D cell is derived: the Transaction D (rowIndex + 1) times the
                        // UPT D (rowIndex + 3). For example, 400 transactions times 1.5 gives 600.
                        // The UPT cell is filled later in this block, which a formula reference
                        // allows.
                        dataSheet[rowIndex, 3].Formula = string.Format("={0}*{1}", GetCellName(dataSheet, 3, rowIndex + 1), GetCellName(dataSheet, 3, rowIndex + 3));
                        dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                        dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                        dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                        dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, 8].NumberFormat = "0%";
                        for (int i = 0; i < totalDays; i++)
                        {
                            dataSheet[rowIndex, firstColumn + i].SetValue(counter.Unit.DayValues[i]);
                            dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                        }
                        // Formula Weekly SoldUnits Accumulation
                        dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                    }
                    rowIndex++;
                    dataSheet[rowIndex, 1].SetValue(transTitle);
                    // Unlike Units, the Transaction D is the raw TarCurrYear value from the DTO.
                    if (counter.Transaction != null)
                    {
                        dataSheet[rowIndex, 2].SetValue(counter.Transaction.ActLastYear);
                        dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 3].SetValue(counter.Transaction.TarCurrYear);
                        dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                        dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                        dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                        dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                        dataSheet[rowIndex, 8].NumberFormat = "0%";
                        for (int i = 0; i < totalDays; i++)
                        {
                            dataSheet[rowIndex, firstColumn + i].SetValue(counter.Transaction.DayValues[i]);
                            dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                        }
                        // Formula Weekly SoldTransaction Accumulation
                        dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                        dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                    }
                    rowIndex++;
                    // The APT row is written whether or not the rows above had data, and every
                    // cell in it is a ratio of the Value row (rowIndex - 3) to the Transaction row
                    // (rowIndex - 1).
                    dataSheet[rowIndex, 1].SetValue(aptTitle);
                    // APT LY
                    dataSheet[rowIndex, 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 2, rowIndex - 3), GetCellName(dataSheet, 2, rowIndex - 1));
                    dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                    // D takes the APT value straight from the DTO rather than dividing the Value D
                    // by the Transaction D.
                    dataSheet[rowIndex, 3].SetValue(counter.APT);
                    dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                    // F, G and H are each the Value figure over the Transaction figure in the same
                    // column, so the APT row's G is actual value per actual transaction.
                    dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 5, rowIndex - 3), GetCellName(dataSheet, 5, rowIndex - 1));
                    dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex - 3), GetCellName(dataSheet, 6, rowIndex - 1));
                    dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 7].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 7, rowIndex - 3), GetCellName(dataSheet, 7, rowIndex - 1));
                    dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, 8].NumberFormat = "0%";
                    for (int i = 0; i < totalDays; i++)
                    {
                        // Each daily APT divides that day's value by that day's transactions.
                        dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + i, rowIndex - 3), GetCellName(dataSheet, firstColumn + i, rowIndex - 1));
                        dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                    }
                    // Weekly APT calculate
                    dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                    rowIndex++;
                    // The UPT row divides the Units row (rowIndex - 3) by the Transaction row
                    // (rowIndex - 2) in every column and shows two decimals.
                    dataSheet[rowIndex, 1].SetValue(uptTitle);
                    // For example, 600 units over 400 transactions gives 1.50.
                    dataSheet[rowIndex, 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 2, rowIndex - 3), GetCellName(dataSheet, 2, rowIndex - 2));
                    dataSheet[rowIndex, 2].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // This given UPT is the second factor of the Units D formula above, so
                    // changing it changes that formula's result.
                    dataSheet[rowIndex, 3].SetValue(counter.UPT);
                    dataSheet[rowIndex, 3].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 5, rowIndex - 3), GetCellName(dataSheet, 5, rowIndex - 2));
                    dataSheet[rowIndex, 5].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex - 3), GetCellName(dataSheet, 6, rowIndex - 2));
                    dataSheet[rowIndex, 6].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, 7].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 7, rowIndex - 3), GetCellName(dataSheet, 7, rowIndex - 2));
                    dataSheet[rowIndex, 7].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, 8].NumberFormat = "0%";
                    for (int i = 0; i < totalDays; i++)
                    {
                        dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + i, rowIndex - 3), GetCellName(dataSheet, firstColumn + i, rowIndex - 2));
                        dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0.00;-#,##0.00;-";
                    }
                    // Weekly UPT calculate
                    dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // rowIndex now sits on the row after this counter's UPT row, which as a
                    // one-based number is the UPT row itself.
                    rowIndex++;
                    // Runs over every column from A to the last weekly share column, skipping the
                    // two gap columns at firstColumn + totalDays and firstColumn + totalDays + 7.
                    for (int i = 0; i <= firstColumn + totalDays + 12; i++)
                    {
                        if (i != firstColumn + totalDays && i != firstColumn + totalDays + 7)
                        {
                            // Each column strip spans from the first counter row of the brand to
                            // the end of the current counter, so it is redrawn larger after each
                            // counter and its outside border finally encloses all of the brand's
                            // counters.
                            range = dataSheet[string.Format("{0}{1}:{0}{2}", dataSheet.Columns[i].Heading, firstBrandRow + 1, rowIndex)];
                            range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                        }
                    }
                }
                // Records the last counter row of the brand. For a brand with no counters, the
                // pair becomes the row after the header and the header row itself.
                brands[brand.BrandName].Add(rowIndex - 1);
            }
            // Leaves one empty row between the counter section and the brand summary.
            rowIndex++;
            // Brand Summary
            foreach (KeyValuePair<string, List<int>> brand in brands)
            {
                int brandHeaderRow = rowIndex;
                // The summary shows the brand name as given, while the header row above used upper
                // case.
                dataSheet[rowIndex, 0].SetValue(brand.Key);
                range = dataSheet[string.Format("A{0}:A{1}", rowIndex + 1, rowIndex + 5)];
                range.Merge();
                range.Alignment.Vertical = DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Top;
                dataSheet[rowIndex, 1].SetValue(valueTitle);
                // SUMIF over the brand's column B adds the C cells of rows whose label matches
                // this row's B. For rows 12 to 21 holding two counters, it becomes
                // =SUMIF($B$12:$B$21,$B24,C$12:C$21), which adds C12 and C17. The criterion fixes
                // only the column and the sum range only the rows.
                dataSheet[rowIndex, 2].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 2, brand.Value[0], false, true), ApplyFixCell(dataSheet, 2, brand.Value[1], false, true));
                dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                // Column D is summed the same way, so for the Units row it adds the counters'
                // derived Units D results.
                dataSheet[rowIndex, 3].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 3, brand.Value[0], false, true), ApplyFixCell(dataSheet, 3, brand.Value[1], false, true));
                dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 4].Formula = string.Format("=IFERROR({0}/{1}-1,)", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 2, rowIndex));
                dataSheet[rowIndex, 4].NumberFormat = "0%";
                dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, 8].NumberFormat = "0%";
                dataSheet[rowIndex, 9].Formula = "=ROUNDUP(MIN(NOW(),$D$3)-$C$3,0)/$C$4";
                dataSheet[rowIndex, 9].NumberFormat = "0%";
                dataSheet[rowIndex, 10].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 8, rowIndex), GetCellName(dataSheet, 9, rowIndex));
                dataSheet[rowIndex, 10].NumberFormat = "0%";
                for (int i = 0; i < totalDays; i++)
                {
                    // Each day cell applies the same SUMIF to its own column, picking the matching
                    // rows of all the brand's counters.
                    dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[0], false, true), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[1], false, true));
                    dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                }
                // Formula Weekly Value Accumulation
                dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                // The weekly shares divide by this summary row's own D, fixed with ApplyFixCell.
                dataSheet[rowIndex, firstColumn + totalDays + 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 8].NumberFormat = "0%";
                dataSheet[rowIndex, firstColumn + totalDays + 9].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 9].NumberFormat = "0%";
                dataSheet[rowIndex, firstColumn + totalDays + 10].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 10].NumberFormat = "0%";
                dataSheet[rowIndex, firstColumn + totalDays + 11].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 11].NumberFormat = "0%";
                dataSheet[rowIndex, firstColumn + totalDays + 12].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 12].NumberFormat = "0%";
                rowIndex++;
                dataSheet[rowIndex, 1].SetValue(unitTitle);
                // Units and Transaction summary rows are built like the Value row but, as in the
                // counter blocks, have no E, J, K or weekly share cells.
                dataSheet[rowIndex, 2].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 2, brand.Value[0], false, true), ApplyFixCell(dataSheet, 2, brand.Value[1], false, true));
                dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 3].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 3, brand.Value[0], false, true), ApplyFixCell(dataSheet, 3, brand.Value[1], false, true));
                dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, 8].NumberFormat = "0%";
                for (int i = 0; i < totalDays; i++)
                {
                    dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[0], false, true), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[1], false, true));
                    dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                }
                // Formula Weekly SoldUnits Accumulation
                dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                rowIndex++;
                dataSheet[rowIndex, 1].SetValue(transTitle);
                dataSheet[rowIndex, 2].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 2, brand.Value[0], false, true), ApplyFixCell(dataSheet, 2, brand.Value[1], false, true));
                dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 3].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, 3, brand.Value[0], false, true), ApplyFixCell(dataSheet, 3, brand.Value[1], false, true));
                dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, 8].NumberFormat = "0%";
                for (int i = 0; i < totalDays; i++)
                {
                    dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=SUMIF({0}:{1},{2},{3}:{4})", ApplyFixCell(dataSheet, 1, brand.Value[0]), ApplyFixCell(dataSheet, 1, brand.Value[1]), ApplyFixCell(dataSheet, 1, rowIndex, true, false), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[0], false, true), ApplyFixCell(dataSheet, firstColumn + i, brand.Value[1], false, true));
                    dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                }
                // Formula Weekly SoldTransaction Accumulation
                dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                rowIndex++;
                dataSheet[rowIndex, 1].SetValue(aptTitle);
                // APT LY
                dataSheet[rowIndex, 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 2, rowIndex - 3), GetCellName(dataSheet, 2, rowIndex - 1));
                dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                // D is recomputed from the sums rather than taken from the DTO: counters at
                // 100,000 over 400 and 50,000 over 100 give 150,000 over 500, which is 300, where
                // averaging their APTs of 250 and 500 would give 375.
                dataSheet[rowIndex, 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex - 3), GetCellName(dataSheet, 3, rowIndex - 1));
                dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                // The summary APT and UPT rows leave column F empty, unlike the counter APT and
                // UPT rows.
                dataSheet[rowIndex, 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex - 3), GetCellName(dataSheet, 6, rowIndex - 1));
                dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 7].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 7, rowIndex - 3), GetCellName(dataSheet, 7, rowIndex - 1));
                dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, 8].NumberFormat = "0%";
                for (int i = 0; i < totalDays; i++)
                {
                    // The daily and weekly cells in this row divide the summed Value row by the
                    // summed Transaction row, like the counter rows.
                    dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + i, rowIndex - 3), GetCellName(dataSheet, firstColumn + i, rowIndex - 1));
                    dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                }
                // Weekly APT calculate
                dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 1));
                dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                rowIndex++;
                dataSheet[rowIndex, 1].SetValue(uptTitle);
                // The summary UPT row divides summed Units (rowIndex - 3) by summed Transactions
                // (rowIndex - 2), again with two decimals.
                dataSheet[rowIndex, 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 2, rowIndex - 3), GetCellName(dataSheet, 2, rowIndex - 2));
                dataSheet[rowIndex, 2].NumberFormat = "#,##0.00;-#,##0.00;-";
                // As with APT, this D comes from the summed D cells: summed Units D over summed
                // Transaction D.
                dataSheet[rowIndex, 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex - 3), GetCellName(dataSheet, 3, rowIndex - 2));
                dataSheet[rowIndex, 3].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex - 3), GetCellName(dataSheet, 6, rowIndex - 2));
                dataSheet[rowIndex, 6].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, 7].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 7, rowIndex - 3), GetCellName(dataSheet, 7, rowIndex - 2));
                dataSheet[rowIndex, 7].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                dataSheet[rowIndex, 8].NumberFormat = "0%";
                for (int i = 0; i < totalDays; i++)
                {
                    dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + i, rowIndex - 3), GetCellName(dataSheet, firstColumn + i, rowIndex - 2));
                    dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0.00;-#,##0.00;-";
                }
                // Weekly UPT calculate
                dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0.00;-#,##0.00;-";
                dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 3), GetCellName(dataSheet, firstColumn + totalDays + 6, rowIndex - 2));
                dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0.00;-#,##0.00;-";
                rowIndex++;
                // Same column loop as for the counters, but each strip covers only this brand's
                // five summary rows and is also filled blue and set bold.
                for (int i = 0; i <= firstColumn + totalDays + 12; i++)
                {
                    if (i != firstColumn + totalDays && i != firstColumn + totalDays + 7)
                    {
                        // brandHeaderRow + 1 is the one-based number of the block's first row and
                        // rowIndex, after the last increment, the one-based number of its last
                        // row.
                        range = dataSheet[string.Format("{0}{1}:{0}{2}", dataSheet.Columns[i].Heading, brandHeaderRow + 1, rowIndex)];
                        range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                        range.FillColor = Color.Blue;
                        range.Font.Bold = true;
                    }
                }
            }
            // Leaves one empty row before the region summary.
            rowIndex++;
            // Region Summary
            foreach (KeyValuePair<string, Dictionary<string, List<int>>> brand in regions)
            {
                // Marks where this brand's region rows start; region blocks follow one another
                // with no blank rows, across brands too.
                int firstBrandRow = rowIndex;
                foreach (KeyValuePair<string, List<int>> region in brand.Value)
                {
                    // Column A holds the brand and region joined by one space, and the block has
                    // only a Value row and a Units row.
                    dataSheet[rowIndex, 0].SetValue(brand.Key + " " + region.Key);
                    dataSheet[rowIndex, 1].SetValue(valueTitle);
                    dataSheet[rowIndex + 1, 1].SetValue(unitTitle);
                    // Reference lists for one region; each counter in the region adds one cell
                    // reference per column.
                    List<string> tmpLY = new List<string>();
                    List<string> tmpCY = new List<string>();
                    List<string> tmpLYUnit = new List<string>();
                    List<string> tmpCYUnit = new List<string>();
                    foreach (int idx in region.Value)
                    {
                        // idx is a counter's Value row and idx + 1 its Units row, matching the
                        // order in which the counter blocks were written.
                        tmpLY.Add(GetCellName(dataSheet, 2, idx));
                        tmpCY.Add(GetCellName(dataSheet, 3, idx));
                        tmpLYUnit.Add(GetCellName(dataSheet, 2, idx + 1));
                        tmpCYUnit.Add(GetCellName(dataSheet, 3, idx + 1));
                    }
                    // Region totals are SUMs of explicit cell lists rather than SUMIF, because a
                    // region's counters need not sit next to each other: two counters whose Value
                    // rows are 12 and 17 give =SUM(C12,C17).
                    dataSheet[rowIndex, 2].Formula = string.Format("=SUM({0})", string.Join(",", tmpLY));
                    dataSheet[rowIndex, 2].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 3].Formula = string.Format("=SUM({0})", string.Join(",", tmpCY));
                    dataSheet[rowIndex, 3].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, 2].Formula = string.Format("=SUM({0})", string.Join(",", tmpLYUnit));
                    dataSheet[rowIndex + 1, 2].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, 3].Formula = string.Format("=SUM({0})", string.Join(",", tmpCYUnit));
                    dataSheet[rowIndex + 1, 3].NumberFormat = "#,##0;-#,##0;-";
                    // Column E is computed for both rows here, whereas the counter and brand Units
                    // rows leave E empty.
                    dataSheet[rowIndex, 4].Formula = string.Format("=IFERROR({0}/{1}-1,)", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 2, rowIndex));
                    dataSheet[rowIndex, 4].NumberFormat = "0%";
                    dataSheet[rowIndex + 1, 4].Formula = string.Format("=IFERROR({0}/{1}-1,)", GetCellName(dataSheet, 3, rowIndex + 1), GetCellName(dataSheet, 2, rowIndex + 1));
                    dataSheet[rowIndex + 1, 4].NumberFormat = "0%";
                    dataSheet[rowIndex, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex), refAPT);
                    dataSheet[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                    // The Units F cell is Units D over the day count, shown with two decimals
                    // while the Value F uses whole numbers.
                    dataSheet[rowIndex + 1, 5].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 3, rowIndex + 1), refAPT);
                    dataSheet[rowIndex + 1, 5].NumberFormat = "#,##0.00;-#,##0.00;-";
                    dataSheet[rowIndex, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex));
                    dataSheet[rowIndex, 6].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex + 1), GetCellName(dataSheet, firstColumn + totalDays - 1, rowIndex + 1));
                    dataSheet[rowIndex + 1, 6].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex), GetCellName(dataSheet, 6, rowIndex));
                    dataSheet[rowIndex, 7].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, 7].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 3, rowIndex + 1), GetCellName(dataSheet, 6, rowIndex + 1));
                    dataSheet[rowIndex + 1, 7].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex), GetCellName(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, 8].NumberFormat = "0%";
                    dataSheet[rowIndex + 1, 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, 6, rowIndex + 1), GetCellName(dataSheet, 3, rowIndex + 1));
                    dataSheet[rowIndex + 1, 8].NumberFormat = "0%";
                    // Columns J and K are written only on the Value row of each region.
                    dataSheet[rowIndex, 9].Formula = "=ROUNDUP(MIN(NOW(),$D$3)-$C$3,0)/$C$4";
                    dataSheet[rowIndex, 9].NumberFormat = "0%";
                    dataSheet[rowIndex, 10].Formula = string.Format("={0}-{1}", GetCellName(dataSheet, 8, rowIndex), GetCellName(dataSheet, 9, rowIndex));
                    dataSheet[rowIndex, 10].NumberFormat = "0%";
                    for (int i = 0; i < totalDays; i++)
                    {
                        // Despite their names, the two lists are reused per day: tmpLY collects
                        // the Value-row day cells and tmpCY the Units-row day cells.
                        tmpLY.Clear();
                        tmpCY.Clear();
                        foreach (int idx in region.Value)
                        {
                            tmpLY.Add(GetCellName(dataSheet, firstColumn + i, idx));
                            tmpCY.Add(GetCellName(dataSheet, firstColumn + i, idx + 1));
                        }
                        dataSheet[rowIndex, firstColumn + i].Formula = string.Format("=SUM({0})", string.Join(",", tmpLY));
                        dataSheet[rowIndex, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                        dataSheet[rowIndex + 1, firstColumn + i].Formula = string.Format("=SUM({0})", string.Join(",", tmpCY));
                        dataSheet[rowIndex + 1, firstColumn + i].NumberFormat = "#,##0;-#,##0;-";
                    }
                    // Formula Weekly Value / Units Accumulation
                    dataSheet[rowIndex, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex), GetCellName(dataSheet, firstColumn + 6, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 1].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn, rowIndex + 1), GetCellName(dataSheet, firstColumn + 6, rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 1].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex), GetCellName(dataSheet, firstColumn + 13, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 2].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 7, rowIndex + 1), GetCellName(dataSheet, firstColumn + 13, rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 2].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex), GetCellName(dataSheet, firstColumn + 20, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 3].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 14, rowIndex + 1), GetCellName(dataSheet, firstColumn + 20, rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 3].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex), GetCellName(dataSheet, firstColumn + 27, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 4].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 21, rowIndex + 1), GetCellName(dataSheet, firstColumn + 27, rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 4].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 5].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + 28, rowIndex + 1), GetCellName(dataSheet, firstColumn + Math.Max(totalDays - 1, 28), rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 5].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 6].Formula = string.Format("=SUM({0}:{1})", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex + 1), GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex + 1));
                    dataSheet[rowIndex + 1, firstColumn + totalDays + 6].NumberFormat = "#,##0;-#,##0;-";
                    // Weekly shares of D exist only on the Value row, divided by that row's own D.
                    dataSheet[rowIndex, firstColumn + totalDays + 8].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 1, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 8].NumberFormat = "0%";
                    dataSheet[rowIndex, firstColumn + totalDays + 9].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 2, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 9].NumberFormat = "0%";
                    dataSheet[rowIndex, firstColumn + totalDays + 10].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 3, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 10].NumberFormat = "0%";
                    dataSheet[rowIndex, firstColumn + totalDays + 11].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 4, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 11].NumberFormat = "0%";
                    dataSheet[rowIndex, firstColumn + totalDays + 12].Formula = string.Format("=IFERROR({0}/{1},)", GetCellName(dataSheet, firstColumn + totalDays + 5, rowIndex), ApplyFixCell(dataSheet, 3, rowIndex));
                    dataSheet[rowIndex, firstColumn + totalDays + 12].NumberFormat = "0%";
                    // Moves past the two rows just written, so rowIndex is the one-based number of
                    // the Units row.
                    rowIndex += 2;
                    for (int i = 0; i <= firstColumn + totalDays + 12; i++)
                    {
                        if (i != firstColumn + totalDays && i != firstColumn + totalDays + 7)
                        {
                            // The strip starts at the first region row of the brand and is redrawn
                            // after each region, so the border, blue fill and bold finally cover
                            // all of the brand's region rows together.
                            range = dataSheet[string.Format("{0}{1}:{0}{2}", dataSheet.Columns[i].Heading, firstBrandRow + 1, rowIndex)];
                            range.Borders.SetOutsideBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                            range.FillColor = Color.Blue;
                            range.Font.Bold = true;
                        }
                    }
                }
            }
            // AutoFit Column size
            range = dataSheet[string.Format("A1:{0}{1}", dataSheet.Columns[firstColumn + totalDays + 11].Heading, rowIndex + 1)];
            range.AutoFitColumns();
            // Closes the batch opened before the counter loop; the method then reports success
            // unconditionally.
            dataSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Accepts a request only when sco.mtd exists, has a positive year and a non-empty Month
        /// list, returning the text "MTD" otherwise and an empty string on success. The code
        /// argument is never assigned here.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            bool mtdIncomplete = true;
            // Each check guards the next one, so a null mtd or a null Month list fails the
            // condition instead of throwing.
            if (sco.mtd != null && sco.mtd.year > 0 && sco.mtd.Month != null && sco.mtd.Month.Any())
            {
                mtdIncomplete = false;
            }
            if (mtdIncomplete)
            {
                return "MTD";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the current culture's abbreviated month name, so the C8 and D8 headers change
        /// language with the server culture; a number outside 1 to 13 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetShortMonthByNumber(int number)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(number);
        }

        /// <summary>
        /// Builds an A1 reference from zero-based indices, adding "$" before the column letter and
        /// the row number as requested. For column 3 and row 11, the defaults give "$D$12",
        /// fixColumn only gives "$D12", and fixRow only gives "D$12".
        /// </summary>
        private string ApplyFixCell(Worksheet sheet, int columnIndex, int rowIndex, bool fixColumn = true, bool fixRow = true)
        {
            return (fixColumn ? "$" : "") + sheet.Columns[columnIndex].Heading + (fixRow ? "$" : "") + (rowIndex + 1).ToString();
        }

        /// <summary>
        /// The relative form of ApplyFixCell: column 3 and row 11 give "D12", so the reference
        /// moves if the formula is copied.
        /// </summary>
        private string GetCellName(Worksheet sheet, int columnIndex, int rowIndex)
        {
            return sheet.Columns[columnIndex].Heading + (rowIndex + 1).ToString();
        }
    }
}
