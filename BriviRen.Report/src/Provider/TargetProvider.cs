/*
 * Builds one worksheet of a monthly target-versus-achievement report in a DevExpress workbook.
 * PagingSheet adds a sheet, copies the first worksheet into it as a template, writes date and
 * brand headings, and lays out one 32-column header block per month, plus a trailing YTD block
 * unless the sheet name starts with YTD. It then walks the counters grouped by region:
 * FillTargetBA writes each BA row, FillTotalAllCounter writes each region's GRAND TOTAL row, and
 * FillGrantTotal and FillTotalAllRegion write the closing ALL REGION row. Totals are live SUM
 * formulas built from comma lists of cell references, and their column letters are shifted by
 * string replacement as the writers step across columns. Previous-period figures are summed in C#
 * and embedded as number literals. Header, data and formatting helpers share the block width and
 * the sheet-name rule, so all of them must change together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.WSProxy.WcfReportService;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Every sheet this class fills has the same grid: labels in columns A and B, then one
    /// TARGET_ITEM_SECTION-wide block per month starting at column C, optionally followed by one
    /// more block of the same width. The helpers below recompute every column name from
    /// BEGIN_COLUMN and these widths rather than reading the template, so a change to one width has
    /// to be made in each of them.
    /// </summary>
    public class TargetProvider : AbsProvider<TargetReportDTO>
    {
        /// <summary>
        /// Fill for the region heading cells in A:B and for the label cells of the ALL REGION row.
        /// </summary>
        private Color YELLOW_COLOR = Color.FromArgb(255, 255, 0);
        /// <summary>
        /// Fill for the counter heading cell in column A and for the TOTAL and GRAND TOTAL labels
        /// in column B.
        /// </summary>
        private Color COUNTER_TOTAL_COLOR = Color.FromArgb(178, 161, 199);
        private Color BA_COLOR = Color.FromArgb(229, 224, 236);
        /// <summary>
        /// Month header blocks after the first alternate between this fill and GRAY_COLOR. Even
        /// month indexes get green and odd ones get the other. Month 0 keeps the fill it has in the
        /// template.
        /// </summary>
        private Color GREEN_COLOR = Color.FromArgb(146, 208, 80);
        private Color GRAY_COLOR = Color.FromArgb(182, 221, 232);

        /// <summary>
        /// Region heading text. PagingSheet maps the codes N, C and S to a name, and any other code
        /// leaves the name empty, so the cell then reads "REGION " with nothing after it.
        /// </summary>
        private const string REGION_FORMAT = "REGION {0}";
        /// <summary>
        /// Written in column B of each counter's last BA row. That row is the one the region total
        /// formulas reference.
        /// </summary>
        private const string TOTAL = "TOTAL";
        /// <summary>
        /// Label of both the per-region total row and the ALL REGION row.
        /// </summary>
        private const string GRANT_TOTAL = "GRAND TOTAL";
        private const string ALL_COUNTER = "ALL COUNTERS";

        /// <summary>
        /// Columns per month block. There are eight measures (new customers, retail units, service
        /// units, retail transactions, retail value, service value, UPT, APT), each shown as
        /// target, achieved, achieved/target and change against the previous period. That gives 8 ×
        /// 4 = 32 columns, which span C to AH for the first month.
        /// </summary>
        private const int TARGET_ITEM_SECTION = 24 + 8;
        /// <summary>
        /// First data row, directly under the four header rows 7 to 10 that come from the template.
        /// </summary>
        private const int BEGIN_ROW = 11;
        /// <summary>
        /// First header row. PagingSheet addresses the header through the literal range C7:AH10 and
        /// the literal row 7.
        /// </summary>
        private const int BEGIN_HEAR_ROW = 7;
        /// <summary>
        /// Index of column C, the first figure column, as passed to
        /// ReportUtils.ConvertIndexToColunmName. Columns A and B carry only labels.
        /// </summary>
        private const int BEGIN_COLUMN = 3;
        /// <summary>
        /// Width of one four-column group: target, achieved, achieved/target and change.
        /// GetTotalColumn and GetPercentColumn step by this value to find the columns of every
        /// group.
        /// </summary>
        private const int NEW_CUSTOMER_SECTION = 4;
        /// <summary>
        /// Retail and service unit groups together. Adding NEW_CUSTOMER_SECTION, VALUE_SECTION and
        /// TRANSACTION_SECTION gives the 24-column offset GetUnitColumns uses to reach the UPT
        /// group: 3 + 24 = 27, column AA.
        /// </summary>
        private const int UNIT_SECTION = 4 + 4;
        private const int UNIT_RETAIL_SECTION = 4;
        private const int SERVICE_RETAIL_SECTION = 4;
        /// <summary>
        /// Retail value and service value groups together, eight columns.
        /// </summary>
        private const int VALUE_SECTION = 4 + 4;
        private const int RETAIL_VALUE_SECTION = 4;
        private const int SERVICE_VALUE_SECTION = 4;
        /// <summary>
        /// NEW_CUSTOMER 4 + UNIT 8 + VALUE 8 + TRANSACTION 4 + UPT 4 + APT 4 = 32, the value of
        /// TARGET_ITEM_SECTION, so the section constants and the block width agree.
        /// </summary>
        private const int TRANSACTION_SECTION = 4;
        private const int UPT_SECTION = 4;
        private const int APT_SECTION = 4;

        public TargetProvider()
        {
            // AH is the last column of the first 32-column month block that starts at C, and it
            // matches the right edge of the header range C7:AH10.
            _LAST_COLUNM_LABLE = "AH";
        }

        /// <summary>
        /// Forwards every argument unchanged except command, which is always replaced by
        /// requestCommand.GENERATE, so a caller's command value has no effect on this report.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.GENERATE, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        /// <summary>
        /// Fills one new sheet from top to bottom: headings, month header blocks, then region,
        /// counter and BA rows, region totals, the all-region total and finally number formats. The
        /// sheet name sets the layout. A name starting with YTD gets no trailing YTD header, no
        /// summary block in FillTargetBA and no extend block in the total writers. No path returns
        /// false.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, TargetReportDTO reportDTO, String sheetName)
        {
            // targetCounters may be null or empty. In that case the data part below is skipped,
            // but the headings are still written and the update batch is still closed.
            List<TargetReportCounterDTO> targetCounters = reportDTO.ReportList;
            var brand = reportDTO.brand;
            // Worksheet 0 is the template. Each call adds a new sheet and copies the template into
            // it, and this method writes only to the copy.
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet newSheet = null;
            newSheet = workbook.Worksheets.Add(sheetName);
            // The template is copied before any cell is written here, so every write below lands
            // on top of the copied layout and formats.
            ReportUtils.CopyFrom(newSheet, mainSheet, GetEndColLabel(), -1);


            // Both dates are written as text, day first, into the fixed heading cells D4 and F4.
            newSheet["D4"].Value = reportDTO.FromDate.ToString("dd/MM/yyyy");
            newSheet["F4"].Value = reportDTO.ToDate.ToString("dd/MM/yyyy");

            newSheet["D5"].Value = reportDTO.brand;

            // The heading area D4:F5 is made bold and larger, and its columns are auto-fitted
            // before the data goes in.
            var cells = newSheet["D4:F5"];
            cells.Font.Bold = true;
            cells.Font.Size = 14;
            cells.AutoFitColumns();
            // BeginUpdate here is paired with EndUpdate at the end of the method, so every cell
            // write in between is batched.
            newSheet.Cells.BeginUpdate();

            List<string> maxItemCount = new List<string>();
            // Header blocks are drawn only when month labels exist. With none, the header stays
            // exactly as copied from the template.
            if (reportDTO.monthLabels != null && reportDTO.monthLabels.Count > 0)
            {
                int beginColumn = 3;
                int beginRow = 7;
                string column;
                // C7:AH10 is the first month's four-row header in the template. It is the source
                // copied for every later month and for the YTD block, and cells is reused for each
                // copy's target range.
                var headerCells = cells = newSheet["C7:AH10"];
                int i = 0;
                for (; i < reportDTO.monthLabels.Count; i++)
                {
                    // column is the first column of month i's block, at index 3 + 32·i. Month 1
                    // therefore starts at index 35 (AI) and ends at 66 (BN).
                    column = ReportUtils.ConvertIndexToColunmName(beginColumn);

                    // Month 0 writes its label straight into the template header. Each later month
                    // first copies that header and then recolours the copy by the parity of i.
                    if (i > 0)
                    {
                        // endireColumn is the block's last column, beginColumn + 31, and rows 7 to
                        // 10 are used, so the copy target has the same 32 × 4 shape as C7:AH10.
                        var endireColumn = ReportUtils.ConvertIndexToColunmName(beginColumn + TARGET_ITEM_SECTION - 1);
                        cells = newSheet.Range[column + Convert.ToInt32(beginRow) + ":" + endireColumn + Convert.ToInt32(beginRow + 3)];
                        // The copy includes the month-0 label already written at C7. The write
                        // below then replaces it with this month's label.
                        cells.CopyFrom(headerCells, PasteSpecial.All);
                        if (i % 2 == 0)
                            cells.Fill.BackgroundColor = GREEN_COLOR;
                        else
                            cells.Fill.BackgroundColor = GRAY_COLOR;
                    }
                    // The month label goes in the first cell of the block's top header row, for
                    // example C7, AI7 and BO7 for the first three months.
                    newSheet[column + beginRow.ToString()].Value = reportDTO.monthLabels[i];
                    // Advancing by the block width puts the next month 32 columns to the right.
                    // After the loop, beginColumn points just past the last month.
                    beginColumn += TARGET_ITEM_SECTION;
                }

                // The trailing YTD block is added only for sheets whose name does not start with
                // YTD. It begins at the index just past the last month.
                if (!sheetName.StartsWith("YTD"))
                {
                    // With two months, for example, the YTD block starts at 3 + 64 = 67 (column
                    // BO) and ends at 98 (column CT).
                    column = ReportUtils.ConvertIndexToColunmName(beginColumn);
                    var endireColumn = ReportUtils.ConvertIndexToColunmName(beginColumn + TARGET_ITEM_SECTION - 1);
                    cells = newSheet.Range[column + Convert.ToInt32(beginRow) + ":" + endireColumn + Convert.ToInt32(beginRow + 3)];
                    cells.CopyFrom(headerCells, PasteSpecial.All);
                    // The block's top-left cell reads YTD in place of the month-0 label carried
                    // over by the copy.
                    newSheet[column + beginRow].Value = "YTD";
                    // i now equals the month count, so the YTD block continues the colour
                    // alternation. With three months (i = 3) it gets GRAY_COLOR, and with two it
                    // gets GREEN_COLOR.
                    if (i % 2 == 0)
                        cells.Fill.BackgroundColor = GREEN_COLOR;
                    else
                        cells.Fill.BackgroundColor = GRAY_COLOR;
                }
            }

            // Rows are written only when there is at least one counter, so at least one region
            // exists below and the region total lists are never empty.
            if (targetCounters != null && targetCounters.Count > 0)
            {
                // GroupBy keeps the order in which each regionCode first appears in ReportList, so
                // regions are written in data order, not sorted.
                var region = from r in targetCounters
                             group r by r.regionCode;
                // createRow is the running write position shared by every step below. Each group
                // of rows leaves it on the next row to use.
                int createRow = BEGIN_ROW;
                bool isYTD = false;
                // The flag is set when the sheet name does not start with YTD. It tells the column
                // helpers and total writers to add the trailing block, which matches the YTD
                // header drawn above.
                if (!sheetName.StartsWith("YTD"))
                {
                    isYTD = true;
                }
                // allColumns lists every figure column name: 32 per month, plus 32 more when the
                // flag is set. totalColumns keeps the target and achieved columns of each
                // four-column group, the ones FillGrantTotal sums. GetAllColumn reads
                // monthLabels.Count, so monthLabels must not be null once counters exist.
                var allColumns = GetAllColumn(reportDTO.monthLabels, isYTD);
                var totalColumns = GetTotalColumn(allColumns);
                List<string> allRegionTotals;
                // allRegionTotal gathers each region's GRAND TOTAL cell in column C for the ALL
                // REGION row. allRegionTotals, reset per region, gathers the counters' TOTAL
                // cells.
                var allRegionTotal = new List<string>();
                foreach (var item in region)
                {
                    string regionName = "";
                    // Only the codes N, C and S are given a name. Any other code keeps the empty
                    // name.
                    if (string.Equals("N", item.Key))
                    {
                        regionName = "North";
                    }
                    if (string.Equals("C", item.Key))
                    {
                        regionName = "Central";
                    }
                    if (string.Equals("S", item.Key))
                    {
                        regionName = "South";
                    }
                    // Region heading row: the name goes in A, in bold, and A:B is filled yellow.
                    // Counter headings start on the next row.
                    newSheet.Cells[string.Format("A{0}", createRow)].Value = string.Format(REGION_FORMAT, regionName);
                    newSheet.Cells[string.Format("A{0}", createRow)].Font.Bold = true;
                    newSheet[string.Format("A{0}:B{0}", createRow)].Fill.BackgroundColor = YELLOW_COLOR;
                    // Reset for every region so that the region total sums only this region's
                    // counter TOTAL rows.
                    allRegionTotals = new List<string>();
                    var counters = item.ToList();
                    // The first counter heading goes on the row directly under the region heading.
                    createRow++;
                    foreach (var itemCounter in counters)
                    {
                        // Counter heading row: code and name in column A. BA rows follow directly
                        // beneath it.
                        newSheet.Cells[string.Format("A{0}", createRow)].Value = itemCounter.counterCode + " - " + itemCounter.counterName;
                        newSheet.Cells[string.Format("A{0}", createRow)].Font.Bold = true;
                        newSheet.Cells[string.Format("A{0}", createRow)].Fill.BackgroundColor = COUNTER_TOTAL_COLOR;
                        // rowStart remembers the counter heading row, so the BA figures can be
                        // rewound onto the rows where the BA names were written.
                        int rowStart = createRow;
                        createRow++;
                        if (itemCounter.baList != null && itemCounter.baList.Count > 0)
                        {
                            // BA names go into column B, one per row, starting on the row under
                            // the counter heading.
                            foreach (string baName in itemCounter.baList)
                            {
                                newSheet.Cells[string.Format("B{0}", createRow)].Value = baName;
                                createRow++;
                            }
                        }
                        // Only counters with BA data get figures and a TOTAL row. A counter that
                        // has names but null or empty BA data leaves createRow just after its
                        // names and adds nothing to allRegionTotals.
                        if (itemCounter.targetReportBAVOs != null && itemCounter.targetReportBAVOs.Count > 0)
                        {
                            // Rewinds to the first BA row, so the nth entry of targetReportBAVOs
                            // is written on the same row as the nth name from baList.
                            createRow = rowStart;
                            createRow++;
                            if (itemCounter.targetReportBAVOs.Count > 0)
                            {
                                foreach (var itemBA in itemCounter.targetReportBAVOs)
                                {
                                    // Each entry fills one row. An entry whose item list is empty
                                    // writes no figures, but it still takes a row.
                                    FillTargetBA(newSheet, itemBA, createRow);
                                    createRow++;
                                }
                                // Steps back onto the last BA row. The last entry of
                                // targetReportBAVOs is labelled TOTAL in B, and its row is the one
                                // the region totals reference. Example: a heading on row 12 and
                                // three entries give rows 13 to 15, with row 15 labelled TOTAL and
                                // C15 added to allRegionTotals.
                                createRow--;
                                newSheet.Cells[string.Format("B{0}", createRow)].Value = TOTAL;
                                newSheet.Cells[string.Format("B{0}", createRow)].Font.Bold = true;
                                newSheet.Cells[string.Format("B{0}", createRow)].Fill.BackgroundColor = COUNTER_TOTAL_COLOR;
                            }
                            // FillTotalAllCounter shifts this column-C reference into every target
                            // and achieved column of the region total row.
                            allRegionTotals.Add("C" + createRow);
                        }
                        // Moves past the TOTAL row. The next counter heading follows with no blank
                        // row, so in the example a second counter starts on row 16.
                        createRow++;
                    }
                    // With no counters holding BA rows this string is 0, and the region total
                    // formulas become SUM(0).
                    var totalRegion = allRegionTotals.Count > 0 ? string.Join(",", allRegionTotals) : "0";
                    // Leaves one blank row after the last counter, then writes the region's GRAND
                    // TOTAL on the row after it. If a second counter's TOTAL row is 18, createRow
                    // is 19 here, the GRAND TOTAL goes on row 20, and totalRegion is "C15,C18".
                    createRow++;
                    newSheet.Cells[string.Format("B{0}", createRow)].Value = GRANT_TOTAL;
                    newSheet.Cells[string.Format("B{0}", createRow)].Font.Bold = true;
                    newSheet.Cells[string.Format("B{0}", createRow)].Fill.BackgroundColor = COUNTER_TOTAL_COLOR;
                    // totalRegion is a comma list of column-C references. FillTotalAllCounter
                    // shifts its column letter across every month's columns, and across the extend
                    // block when isYTD is set.
                    FillTotalAllCounter(newSheet, item, totalRegion, createRow, reportDTO.monthLabels, isYTD);
                    // The GRAND TOTAL row's C cell joins the list that the ALL REGION row sums.
                    allRegionTotal.Add("C" + createRow);
                    // The next region heading starts directly under this GRAND TOTAL row, with no
                    // blank row between.
                    createRow++;
                }
                // The ALL REGION row follows the last region's GRAND TOTAL directly.
                newSheet.Cells[string.Format("A{0}", createRow)].Value = ("ALL REGION");
                newSheet.Cells[string.Format("B{0}", createRow)].Value = GRANT_TOTAL;
                newSheet[string.Format("A{0}:B{0}", createRow)].Fill.BackgroundColor = YELLOW_COLOR;
                // A comma list of every region's GRAND TOTAL cell in column C, for example
                // "C20,C33" for two regions.
                var totalRegionCounter = string.Join(",", allRegionTotal);
                // Must run before FillTotalAllRegion. FillGrantTotal also writes SUMs into the UPT
                // and APT target and achieved columns (AA, AB, AE and AF in the first block), and
                // FillTotalAllRegion then overwrites those cells with ratios and writes the
                // remaining cells of the row.
                FillGrantTotal(totalRegionCounter, createRow, totalColumns, newSheet);
                // Takes every counter with BA rows from every region for the previous-period
                // figures.
                FillTotalAllRegion(newSheet, reportDTO.ReportList.Where(c => c.targetReportBAVOs != null).ToList(), totalRegionCounter, createRow, reportDTO.monthLabels, isYTD);
                // The last figure column bounds the ranges that get auto-fit, number formats and
                // borders. Those ranges run from BEGIN_ROW down to the ALL REGION row.
                var lastColumn = allColumns.LastOrDefault();
                var range = newSheet[string.Format("{0}{1}:{2}{3}", "A", BEGIN_ROW, lastColumn, createRow)];
                range.AutoFitColumns();

                range = newSheet[string.Format("{0}{1}:{2}{3}", "C", BEGIN_ROW, lastColumn, createRow)];
                // Whole numbers with thousands separators: negatives get a minus sign and zero
                // shows as a dash. The ratio and UPT columns are given other formats below.
                range.NumberFormat = "#,##0;-#,##0;-";
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                // Ratio and change columns, the third and fourth of each four-column group, show
                // as percentages with one decimal, so 0.254 appears as 25.4%.
                var allPercent = GetPercentColumn(allColumns);
                foreach (var percentColumn in allPercent)
                {
                    range = newSheet[string.Format("{0}{1}:{0}{2}", percentColumn, BEGIN_ROW, createRow)];
                    range.NumberFormat = "0.0%";
                }
                // UPT target and achieved columns, AA and AB in the first block and then every 32
                // columns, get one decimal place.
                var unitBA = GetUnitColumns(allColumns);
                foreach (var unitColumn in unitBA)
                {
                    range = newSheet[string.Format("{0}{1}:{0}{2}", unitColumn, BEGIN_ROW, createRow)];
                    range.NumberFormat = "#,##0.0";
                }
            }
            // Closes the batch opened by BeginUpdate after the headings, whether or not any
            // counter rows were written.
            newSheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Returns the UPT target and achieved column names of every block. numMonth is the number
        /// of whole 32-column blocks in totalColumns, so the YTD block is included when
        /// totalColumns holds it. In each block the index moves 24 columns to the UPT group (3 to
        /// 27, AA), takes that column and the next (AB), then moves on to the next block's start.
        /// </summary>
        private List<string> GetUnitColumns(List<string> totalColumns)
        {
            List<string> totalColumn = new List<string>();
            int numMonth = totalColumns.Count/ TARGET_ITEM_SECTION;
            int beginIndex = BEGIN_COLUMN;
            string columnName;
            for (int k = 0; k < numMonth; k++)
            {
                beginIndex += NEW_CUSTOMER_SECTION + UNIT_SECTION + VALUE_SECTION + TRANSACTION_SECTION;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex);
                totalColumn.Add(columnName);
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex + 1);
                totalColumn.Add(columnName);
                // SERVICE_RETAIL_SECTION * 2 is 8, which closes the block: 24 + 8 = 32, so the
                // index goes from 27 to 35 (AI), the next block's first column.
                beginIndex += SERVICE_RETAIL_SECTION * 2;
            }

            return totalColumn;
        }



        /// <summary>
        /// Writes the ALL REGION row. For each month it writes SUMs over the regions' GRAND TOTAL
        /// cells, achieved/target ratios, and change columns against previous-period sums taken
        /// from counters. When extendCol is set, one more block follows whose previous sums cover
        /// all months. counters must have non-null targetReportBAVOs, and each BA needs at least
        /// month.Count items, because month i reads baTargetItems[i].
        /// </summary>
        private void FillTotalAllRegion(Worksheet mainSheet, List<TargetReportCounterDTO> counters, string formula, int rowNum, List<string> month, bool extendCol)
        {
            // beginIndex advances once per cell, so month i covers indexes 3 + 32·i to 34 + 32·i,
            // and the extend block follows the last month directly.
            int beginIndex = BEGIN_COLUMN;
            string columnName;
            // prevColName tracks the column letter formula currently references. Replace swaps it
            // for the next SUM column, so "C20,C33" becomes "D20,D33" for D and "G20,G33" for G.
            // Row numbers are digits and never match a column letter.
            string prevColName = "C";
            for (int i = 0; i < month.Count; i++)
            {
                //new customer
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                // In the first month prevColName is already C, so this leaves the list unchanged.
                // In later months it moves the list from the last column replaced in the previous
                // block (AF) to this block's first column.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // SUM over the listed cells, for example SUM(C20,C33), which totals the
                // new-customer targets of all regions.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                // Cell names are kept so the ratio and change formulas can point at this row's own
                // target and achieved cells.
                var newCusTargetCol = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var newCusAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                // Achieved over target, with the IF returning 0 instead of a division error when
                // the target is 0. A target of 400 and an achieved value of 300 give 0.75.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0 , {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);//E
                // Previous-period new customers for month i, summed over every BA of every counter
                // in C#. The number is embedded in the F formula as a literal rather than
                // referenced.
                decimal newCusLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        // baTargetItems[i] must exist for every BA, because an index past the end
                        // of the list throws.
                        newCusLastPrevMonth += baItem.baTargetItems[i].lastNewCusAchieved;
                    }
                }

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                // InvariantCulture writes the embedded literal with '.' as the decimal separator,
                // whatever the thread culture. Change = (achieved − previous) / previous: a
                // previous value of 200 and an achieved value of 250 give 0.25, and a previous
                // value of 0 gives 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F

                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                // Retail units in G and H: the list is shifted again and summed in the same way.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                // I = H/G, and 0 when the retail-unit target in G is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);

                // Previous retail units for month i, over all BAs of all counters. Column J
                // compares H with this sum.
                decimal retailUnitLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailUnitLastPrevMonth += baItem.baTargetItems[i].lastRetailUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);

                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                // Service units in K and L come from the same shifted list.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                // M = L/K, and 0 when the service-unit target is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);

                // Previous service units for month i. Column N compares L with this sum.
                decimal serviceUnitLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        serviceUnitLastPrevMonth += baItem.baTargetItems[i].lastServiceUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                // Although the N cell takes no SUM, the list is still moved to N here, and the
                // next step moves it on from N to O.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);

                // The O to R group. On BA rows FillTargetBA writes retailTranTarget and
                // retailTranAchieved in these columns, and the previous-period sum below reads
                // lastRetailTranAchieved for the same group.
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                // Q = P/O, and 0 when O is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);

                // Summed lastRetailTranAchieved for month i. R compares the achieved total in P
                // against it.
                decimal retailValueLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailValueLastPrevMonth += baItem.baTargetItems[i].lastRetailTranAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                // The S to V group, which FillTargetBA fills with retail value figures. The
                // previous sum below reads lastRetailValueAchieved.
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                // U = T/S, and 0 when S is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);

                // Summed lastRetailValueAchieved for month i, used as the base of column V.
                decimal serviceValueLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        serviceValueLastPrevMonth += baItem.baTargetItems[i].lastRetailValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);



                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                // The W to Z group, which FillTargetBA fills with service value figures. Its
                // previous sum reads lastServiceValueAchieved.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                // Y = X/W, and 0 when W is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);

                // Summed lastServiceValueAchieved for month i, used as the base of column Z.
                decimal retailTranLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailTranLastPrevMonth += baItem.baTargetItems[i].lastServiceValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                // The list is moved to AA and AB as well, although these cells hold ratios, so the
                // AE step can move it on from AB.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // UPT target: IF(O=0, 0, G/O), the total retail-unit target over the total
                // retail-transaction target on this row, taken from totals rather than averaged
                // from BA ratios. G = 900 and O = 300 give 3.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailUnitTargetColName);

                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Achieved UPT: H/P, the summed achieved units over the summed achieved
                // transactions.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, retailUnitAchievedColName);

                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                // AC = AB/AA, achieved UPT against target UPT, and 0 when the target UPT is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // Previous UPT is previous retail units over previous retail transactions
                // (retailValueLastPrevMonth holds the lastRetailTranAchieved sum here). It stays 0
                // when there were no previous transactions, which makes the AD formula return 0.
                decimal upt = 0m;
                decimal uptLastPrevMonth = upt;
                if(retailValueLastPrevMonth != 0)
                {
                    uptLastPrevMonth = retailUnitLastPrevMonth / retailValueLastPrevMonth;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // APT target: IF(O=0, 0, S/O), the retail value target over the retail transaction
                // target. S = 45000 and O = 300 give 150.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, serviceValueTargetColName);

                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Achieved APT: T/P, retail value achieved over transactions achieved.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, serviceValueAchievedColName);

                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                // AG = AF/AE, and 0 when the target APT is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Previous APT is the lastRetailValueAchieved sum (held in
                // serviceValueLastPrevMonth) over the lastRetailTranAchieved sum, and 0 when the
                // latter is 0.
                decimal apt = 0m;
                decimal aptLastPrevMonth = apt;
                if (retailValueLastPrevMonth != 0)
                {
                    aptLastPrevMonth = serviceValueLastPrevMonth / retailValueLastPrevMonth;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                // AH compares the achieved APT in AF with the previous APT computed above.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
            // The trailing block after the last month, written only when extendCol is set.
            // beginIndex and prevColName carry on from the last month, so the list moves straight
            // into this block's columns. Its previous-period sums add every month item of every BA
            // instead of one month's.
            if (extendCol)
            {
                // After one month this first cell is AI, the 33rd figure column, and the list
                // moves from AF to AI.
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var newCusTargetCol = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var newCusAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Unlike the monthly blocks, the list is moved to E here too, and the next SUM
                // step moves it on from E to G.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0 , {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);
                // Previous new customers over all months: for one BA with 10, 12 and 8 in three
                // months this adds 30.
                decimal newCusLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            newCusLastPrevMonth += itemTarget.lastNewCusAchieved;
                        }
                    }
                }

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                // The change column of this block compares the achieved total in D's counterpart
                // with the all-month previous total.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0 , ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F
                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0 , {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);
                // Previous retail units over every month of every BA, used as the base of this
                // block's J column.
                decimal retailUnitLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailUnitLastPrevMonth += itemTarget.lastRetailUnitAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);
                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);
                decimal serviceUnitLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            serviceUnitLastPrevMonth += itemTarget.lastServiceUnitAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);
                // Adds lastRetailTranAchieved over every month, for the O to R group of this
                // block.
                decimal retailValueLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailValueLastPrevMonth += itemTarget.lastRetailTranAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);
                // Adds lastRetailValueAchieved over every month, for the S to V group.
                decimal serviceValueLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            serviceValueLastPrevMonth += itemTarget.lastRetailValueAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);



                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);
                // Adds lastServiceValueAchieved over every month, for the W to Z group.
                decimal retailTranLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailTranLastPrevMonth += itemTarget.lastServiceValueAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailUnitTargetColName);
                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, retailUnitAchievedColName);
                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // Previous UPT for the whole period: all-month previous units over all-month
                // previous transactions, 0 when the latter is 0.
                decimal upt = 0m;
                decimal uptLastPrevMonth = upt;
                if (retailValueLastPrevMonth != 0)
                {
                    uptLastPrevMonth = retailUnitLastPrevMonth / retailValueLastPrevMonth;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, serviceValueTargetColName);
                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, serviceValueAchievedColName);
                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Previous APT for the whole period: all-month previous retail value over
                // all-month previous transactions.
                decimal apt = 0m;
                decimal aptLastPrevMonth = apt;
                if (retailValueLastPrevMonth != 0)
                {
                    aptLastPrevMonth = serviceValueLastPrevMonth / retailValueLastPrevMonth;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
        }

        /// <summary>
        /// Writes a region's GRAND TOTAL row with the same columns and formula shapes as
        /// FillTotalAllRegion. Here formula lists the region's counter TOTAL cells in column C, for
        /// example "C15,C18", and previous-period sums come only from this region's counters. Month
        /// i reads baTargetItems[i] on every BA of those counters, so each needs at least
        /// month.Count items.
        /// </summary>
        private void FillTotalAllCounter(Worksheet mainSheet, IGrouping<string, TargetReportCounterDTO> region, string formula, int rowNum, List<string> month, bool extendCol)
        {
            // beginIndex and prevColName follow the same stepping as in FillTotalAllRegion: one
            // column per cell, with the list moved along as each SUM column is reached.
            int beginIndex = BEGIN_COLUMN;
            string columnName;
            string prevColName = "C";
            // The grouping is materialised once, so the nested loops below walk a list. Counters
            // without BA rows, which PagingSheet skips, add no previous-period figures.
            var counters = region.Where(c => c.targetReportBAVOs != null).ToList();
            for (int i = 0; i < month.Count; i++)
            {
                //new customer
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // SUM of the counters' TOTAL cells: with "C15,C18" this writes SUM(C15,C18) into C
                // on the GRAND TOTAL row.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var newCusTargetCol = columnName;

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var newCusAchievedColName = columnName;

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                // E = D/C, with 0 when the region's new-customer target is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);//E
                // Previous new customers for month i, summed over this region's BAs only.
                decimal newCusLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        newCusLastPrevMonth += baItem.baTargetItems[i].lastNewCusAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                // F embeds the previous sum as a literal. With a previous value of 120 and D = 150
                // it reads IF(120 = 0, 0, (D20 - 120) / 120), which gives 0.25.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F

                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Retail units: the list moves from D to G and is summed.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                // I = H/G for the region.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);
                // Previous retail units of the region for month i, used as the base of J.
                decimal retailUnitLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailUnitLastPrevMonth += baItem.baTargetItems[i].lastRetailUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);

                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Service units: the list moves from H to K.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);
                // Previous service units of the region for month i, used as the base of N.
                decimal serviceUnitLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        serviceUnitLastPrevMonth += baItem.baTargetItems[i].lastServiceUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                // The list is moved to N even though N holds a change formula, so the O step can
                // move it on from N.
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);
                //retail value

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // O and P sum the region's O and P cells, the retail transaction group on BA rows.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);
                // Summed lastRetailTranAchieved of the region for month i, the base of column R.
                decimal retailValueLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailValueLastPrevMonth += baItem.baTargetItems[i].lastRetailTranAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // S and T sum the retail value group.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);
                // Summed lastRetailValueAchieved of the region, the base of column V.
                decimal serviceValueLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        serviceValueLastPrevMonth += baItem.baTargetItems[i].lastRetailValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);



                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // W and X sum the service value group.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X

                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);

                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);
                // Summed lastServiceValueAchieved of the region, the base of column Z.
                decimal retailTranLastPrevMonth = 0;
                foreach (TargetReportCounterDTO counterItem in counters)
                {
                    foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                    {
                        retailTranLastPrevMonth += baItem.baTargetItems[i].lastServiceValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // UPT target as G/O on this row, units per transaction built from the region
                // totals, and 0 when O is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailUnitTargetColName);
                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Achieved UPT as H/P on this row.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, retailUnitAchievedColName);
                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                // AC compares achieved UPT with target UPT.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // Same zero guard in ternary form. Previous UPT = previous units / previous
                // transactions, for example 240 / 80 = 3, and AD then reads IF(3 = 0, 0, (AB20 -
                // 3) / 3).
                decimal uptLastPrevMonth = retailValueLastPrevMonth == decimal.Zero ? decimal.Zero : retailUnitLastPrevMonth / retailValueLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // APT target as S/O, and achieved APT as T/P in the next column.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, serviceValueTargetColName);
                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, serviceValueAchievedColName);
                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                // AG compares achieved APT with target APT.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Previous APT = previous retail value / previous transactions. For example 12000
                // / 80 = 150, and 0 when there were no previous transactions.
                decimal aptLastPrevMonth = retailValueLastPrevMonth == decimal.Zero ? decimal.Zero : serviceValueLastPrevMonth / retailValueLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
            // The region's trailing block, written only when extendCol is set. Its SUMs cover the
            // same counter TOTAL cells in this block's columns, and its previous sums run over
            // every month item.
            if (extendCol)
            {
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // After one month this SUM lands in AI, with the list moved from AF to AI.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var newCusTargetCol = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var newCusAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);
                // Previous new customers over all months of every BA in the region.
                decimal newCusLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            newCusLastPrevMonth += itemTarget.lastNewCusAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F
                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Retail units of the trailing block, summed from the shifted list.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);
                // All-month previous retail units of the region, the base of this block's J.
                decimal retailUnitLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailUnitLastPrevMonth += itemTarget.lastRetailUnitAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);
                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);
                decimal serviceUnitLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            serviceUnitLastPrevMonth += itemTarget.lastServiceUnitAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);
                //retail value

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Retail transaction group of the trailing block.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);
                // All-month lastRetailTranAchieved of the region.
                decimal retailValueLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailValueLastPrevMonth += itemTarget.lastRetailTranAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);
                // All-month lastRetailValueAchieved of the region.
                decimal serviceValueLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            serviceValueLastPrevMonth += itemTarget.lastRetailValueAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);



                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0})", formula);
                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);
                // All-month lastServiceValueAchieved of the region.
                decimal retailTranLastPrevMonth = 0;
                foreach (var counterItem in counters)
                {
                    foreach (var baItem in counterItem.targetReportBAVOs)
                    {
                        foreach (var itemTarget in baItem.baTargetItems)
                        {
                            retailTranLastPrevMonth += itemTarget.lastServiceValueAchieved;
                        }
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                // Trailing-block UPT target, O-based as in the monthly blocks.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailUnitTargetColName);
                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, retailUnitAchievedColName);
                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // If/else form of the same guard: previous UPT is the all-month units over the
                // all-month transactions, or 0.
                decimal uptLastPrevMonth;
                if (retailValueLastPrevMonth == decimal.Zero)
                    uptLastPrevMonth = decimal.Zero;
                else
                    uptLastPrevMonth = retailUnitLastPrevMonth / retailValueLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, serviceValueTargetColName);
                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                formula = formula.Replace(prevColName, columnName);
                prevColName = columnName;
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueAchievedColName, serviceValueAchievedColName);
                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Previous APT for the whole period, or 0 when there were no previous
                // transactions.
                decimal aptLastPrevMonth;
                if (retailValueLastPrevMonth == decimal.Zero)
                    aptLastPrevMonth = decimal.Zero;
                else
                    aptLastPrevMonth = serviceValueLastPrevMonth / retailValueLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                // Last cell of the trailing block, the APT change column.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
        }

        /// <summary>
        /// Writes one counter row from the counter's last BA entry using plain values rather than
        /// SUM formulas. For month i it takes that entry's baTargetItems[i], or a new empty item
        /// when missing, and writes targets and achieved values with ratio and change formulas
        /// beside them. counterSummary adds up each month so the extend block can write period
        /// totals.
        /// </summary>
        private void FillCounterPercentColum(Worksheet mainSheet, TargetReportCounterDTO counterItem, int beginRow, int rowNum, List<string> month, bool extend)
        {
            // Starts from a newly constructed item, and each month's values are added into it for
            // the extend block.
            TargetReportBAItemDTO counterSummary = new TargetReportBAItemDTO();
            int beginIndex = BEGIN_COLUMN;
            string columnName;
            // beginIndex moves one column per cell, as in the other writers, so month i covers 3 +
            // 32·i onward.
            for (int i = 0; i < month.Count; i++)
            {
                TargetReportBAItemDTO baTargetLast = null;
                if (counterItem.targetReportBAVOs != null && counterItem.targetReportBAVOs.Count > 0)
                {
                    // ElementAtOrDefault returns null when the last entry has fewer than i + 1
                    // items, and the next check then substitutes a new item so the row still gets
                    // its cells.
                    baTargetLast = counterItem.targetReportBAVOs.Last().baTargetItems.ElementAtOrDefault(i);
                }
                if (baTargetLast == null)
                    baTargetLast = new TargetReportBAItemDTO();
                //new customer
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                // Target and achieved are written as values taken from the last entry, not as
                // formulas over the BA rows.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.newCusTarget);
                counterSummary.newCusTarget += baTargetLast.newCusTarget;
                var newCusTargetCol = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.newCusAchieved);
                counterSummary.newCusAchieved += baTargetLast.newCusAchieved;
                var newCusAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                // E = D/C, and 0 when the target is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);
                // The previous-period loops walk every entry of targetReportBAVOs and index
                // baTargetItems[i], so unlike the lookup above they need a non-null list and
                // month.Count items per entry.
                decimal newCusLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    newCusLastPrevMonth += baItem.baTargetItems[i].lastNewCusAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                // Change against the summed previous new customers of all entries.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F

                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                // Retail units in G and H, with their values added into counterSummary.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailUnitTarget);
                counterSummary.retailUnitTarget += baTargetLast.retailUnitTarget;
                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailUnitAchieved);
                counterSummary.retailUnitAchieved += baTargetLast.retailUnitAchieved;
                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                // I = H/G, and 0 when G is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);
                decimal retailUnitLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    retailUnitLastPrevMonth += baItem.baTargetItems[i].lastRetailUnitAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);

                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                // Service units in K and L.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.serviceUnitTarget);
                counterSummary.serviceUnitTarget += baTargetLast.serviceUnitTarget;
                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.serviceUnitAchieved);
                counterSummary.serviceUnitAchieved += baTargetLast.serviceUnitAchieved;
                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);
                decimal serviceUnitLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    serviceUnitLastPrevMonth += baItem.baTargetItems[i].lastServiceUnitAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);

                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                // O and P carry retail transactions, the same columns FillTargetBA uses for them.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailTranTarget);
                counterSummary.retailTranTarget += baTargetLast.retailTranTarget;
                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailTranAchieved);
                counterSummary.retailTranAchieved += baTargetLast.retailTranAchieved;
                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);
                // Previous transactions for month i over all entries, the base of R and the
                // denominator of the previous UPT and APT.
                decimal retailTranLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    retailTranLastPrevMonth += baItem.baTargetItems[i].lastRetailTranAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);

                //retail value
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                // S and T carry retail value.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailValueTarget);
                counterSummary.retailValueTarget += baTargetLast.retailValueTarget;
                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.retailValueAchieved);
                counterSummary.retailValueAchieved += baTargetLast.retailValueAchieved;
                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);
                // Previous retail value for month i, the base of V and the numerator of the
                // previous APT.
                decimal retailValueLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    retailValueLastPrevMonth += baItem.baTargetItems[i].lastRetailValueAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                // W and X carry service value.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.serviceValueTarget);
                counterSummary.serviceValueTarget += baTargetLast.serviceValueTarget;
                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(baTargetLast.serviceValueAchieved);
                counterSummary.serviceValueAchieved += baTargetLast.serviceValueAchieved;
                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);
                // Previous service value for month i, the base of Z.
                decimal serviceValueLastPrevMonth = 0;
                foreach (TargetReportBADTO baItem in counterItem.targetReportBAVOs)
                {
                    serviceValueLastPrevMonth += baItem.baTargetItems[i].lastServiceValueAchieved;
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                // UPT target: G over O, retail units over retail transactions, and 0 when O is 0.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailUnitTargetColName);
                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                // Achieved UPT: H over P.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranAchievedColName, retailUnitAchievedColName);
                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // Previous UPT = previous units / previous transactions, for example 90 / 30 = 3,
                // and 0 with no previous transactions.
                decimal uptLastPrevMonth = retailTranLastPrevMonth == decimal.Zero ? decimal.Zero : retailUnitLastPrevMonth / retailTranLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                // APT target: S over O, retail value per transaction.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailValueTargetColName);
                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                // Achieved APT: T over P.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranAchievedColName, retailValueAchievedColName);
                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Previous APT = previous retail value / previous transactions, and 0 with no
                // previous transactions.
                decimal aptLastPrevMonth = retailTranLastPrevMonth == decimal.Zero ? decimal.Zero : retailValueLastPrevMonth / retailTranLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
            // The trailing block writes the period totals gathered in counterSummary as plain
            // values, after the last month.
            if (extend)
            {
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//C
                // With two months whose new-customer targets are 5 and 7, this writes 12.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.newCusTarget);
                var newCusTargetCol = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//D
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.newCusAchieved);
                var newCusAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//E
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, newCusTargetCol, newCusAchievedColName);
                // Previous new customers over every month of every entry.
                decimal newCusLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        newCusLastPrevMonth += itemTarget.lastNewCusAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//F
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusLastPrevMonth, rowNum, newCusAchievedColName); //F
                //retail unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//G
                // G first gets the summed retail-unit target as a value and is then overwritten by
                // a SUM over the same column from beginRow to the row above rowNum. After one
                // month this is column AM, so beginRow 13 and rowNum 16 give SUM(AM13:AM15). The
                // other cells in this block keep plain values.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailUnitTarget);
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("SUM({0}{1}:{0}{2})", columnName, beginRow, rowNum - 1);
                var retailUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//H
                // Achieved retail units for the period, written as a value.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailUnitAchieved);
                var retailUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//I
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailUnitTargetColName, retailUnitAchievedColName);
                // Previous retail units over all months, the base of this block's J column.
                decimal retailUnitLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        retailUnitLastPrevMonth += itemTarget.lastRetailUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//J
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitLastPrevMonth, rowNum, retailUnitAchievedColName);
                //service unit
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//K
                // Service unit target and achieved for the period.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.serviceUnitTarget);
                var serviceUnitTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//L
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.serviceUnitAchieved);
                var serviceUnitAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//M
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceUnitTargetColName, serviceUnitAchievedColName);
                decimal serviceUnitLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        serviceUnitLastPrevMonth += itemTarget.lastServiceUnitAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//N
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitLastPrevMonth, rowNum, serviceUnitAchievedColName);

                //retail trasaction
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//O
                // Period totals of retail transactions, the denominator of this block's UPT and
                // APT.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailTranTarget);
                var retailTranTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//P
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailTranAchieved);
                var retailTranAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Q
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailTranAchievedColName);
                // All-month previous transactions.
                decimal retailTranLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        retailTranLastPrevMonth += itemTarget.lastRetailTranAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//R
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranLastPrevMonth, rowNum, retailTranAchievedColName);

                //retail value
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//S
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailValueTarget);
                var retailValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//T
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.retailValueAchieved);
                var retailValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//U
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailValueTargetColName, retailValueAchievedColName);
                // All-month previous retail value.
                decimal retailValueLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        retailValueLastPrevMonth += itemTarget.lastRetailValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//V
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueLastPrevMonth, rowNum, retailValueAchievedColName);

                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//W
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.serviceValueTarget);
                var serviceValueTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//X
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].SetValue(counterSummary.serviceValueAchieved);
                var serviceValueAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Y
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, serviceValueTargetColName, serviceValueAchievedColName);
                // All-month previous service value.
                decimal serviceValueLastPrevMonth = 0;
                foreach (var baItem in counterItem.targetReportBAVOs)
                {
                    foreach (var itemTarget in baItem.baTargetItems)
                    {
                        serviceValueLastPrevMonth += itemTarget.lastServiceValueAchieved;
                    }
                }
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//Z
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueLastPrevMonth, rowNum, serviceValueAchievedColName);


                //upt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AA
                // Period UPT target and achieved as G/O and H/P of this block.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailUnitTargetColName);
                var uptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AB
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranAchievedColName, retailUnitAchievedColName);
                var uptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AC
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, uptTargetColName, uptAchievedColName);

                // Whole-period previous UPT from all-month sums, and 0 with no previous
                // transactions.
                decimal uptLastPrevMonth = retailTranLastPrevMonth == decimal.Zero ? decimal.Zero : retailUnitLastPrevMonth / retailTranLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AD
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastPrevMonth, rowNum, uptAchievedColName);


                //apt
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AE
                // Period APT target and achieved as S/O and T/P of this block.
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranTargetColName, retailValueTargetColName);
                var aptTargetColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AF
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, retailTranAchievedColName, retailValueAchievedColName);
                var aptAchievedColName = columnName;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AG
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, aptTargetColName, aptAchievedColName);

                // Whole-period previous APT from all-month sums.
                decimal aptLastPrevMonth = retailTranLastPrevMonth == decimal.Zero ? decimal.Zero : retailValueLastPrevMonth / retailTranLastPrevMonth;
                columnName = ReportUtils.ConvertIndexToColunmName(beginIndex++);//AH
                mainSheet.Cells[string.Format("{0}{1}", columnName, rowNum)].Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastPrevMonth, rowNum, aptAchievedColName);
            }
        }

        private List<string> GetPercentColumn(List<string> totalColumns)
        {
            List<string> totalColumn = new List<string>();
            string columnName;
            for (int k = 0; k < totalColumns.Count; k += NEW_CUSTOMER_SECTION)
            {
                var index = k + BEGIN_COLUMN + 2;
                columnName = ReportUtils.ConvertIndexToColunmName(index);
                totalColumn.Add(columnName);
                columnName = ReportUtils.ConvertIndexToColunmName(index + 1);
                totalColumn.Add(columnName);
            }
            return totalColumn;
        }

        /// <summary>
        /// Returns the first and second column of every four-column group, the target and achieved
        /// columns: C, D, G, H and so on up to AE and AF for one block. FillGrantTotal writes a SUM
        /// into each of them.
        /// </summary>
        private List<string> GetTotalColumn(List<string> totalColumns)
        {
            List<string> totalColumn = new List<string>();
            string columnName;
            for (int k = 0; k < totalColumns.Count; k += NEW_CUSTOMER_SECTION)
            {
                var index = k + BEGIN_COLUMN;
                columnName = ReportUtils.ConvertIndexToColunmName(index);
                totalColumn.Add(columnName);
                columnName = ReportUtils.ConvertIndexToColunmName(index + 1);
                totalColumn.Add(columnName);
            }
            return totalColumn;
        }

        /// <summary>
        /// Lists column names from C onward: 32 per month, plus one more block when extendCol is
        /// set. One month with extendCol gives 64 names, C through BN.
        /// </summary>
        private List<string> GetAllColumn(List<string> month, bool extendCol)
        {
            List<string> totalColumn = new List<string>();
            int beginIndex = BEGIN_COLUMN;
            string columnName;
            for (int k = 0; k < month.Count; k++)
            {
                for (int i = 0; i < TARGET_ITEM_SECTION; i++)
                {
                    columnName = ReportUtils.ConvertIndexToColunmName(beginIndex);
                    totalColumn.Add(columnName);
                    beginIndex++;
                }
            }
            if (extendCol)
            {
                for (int i = 0; i < TARGET_ITEM_SECTION; i++)
                {
                    columnName = ReportUtils.ConvertIndexToColunmName(beginIndex);
                    totalColumn.Add(columnName);
                    beginIndex++;
                }
            }
            return totalColumn;
        }

        /// <summary>
        /// Writes one BA row. For each month item it writes eight groups of four cells: target and
        /// achieved values, an achieved/target ratio and a change against that month's previous
        /// figure. It also collects cell references and running previous totals, which on sheets
        /// whose name does not start with YTD feed a 32-column summary block after the last month.
        /// baTargetItems must not be null, and with no items nothing is written.
        /// </summary>
        private void FillTargetBA(Worksheet mainSheet, TargetReportBADTO baTarget, int rowNum)
        {
            if (baTarget != null && baTarget.baTargetItems.Count > 0)
            {
                // index starts at column C and advances once per cell, so month n starts at 3 +
                // 32·n without separate block arithmetic, and the summary block follows the last
                // month.
                int index = BEGIN_COLUMN;
                string iChar = "";
                string iChar1;
                // Per-measure lists of cell references such as "C13" and "AI13". Joined with
                // commas they become the SUM arguments of the summary block.
                List<string> newCusTargetCol = new List<string>();
                List<string> newCusAchievedCol = new List<string>();
                List<string> retailUnitTargetCol = new List<string>();
                List<string> retailUnitAchievedCol = new List<string>();
                List<string> serviceUnitTargetCol = new List<string>();
                List<string> serviceUnitAchievedCol = new List<string>();
                List<string> retailValueTargetCol = new List<string>();
                List<string> retailValueAchievedCol = new List<string>();
                List<string> serviceValueTargetCol = new List<string>();
                List<string> serviceValueAchievedCol = new List<string>();
                List<string> retailTranTargetCol = new List<string>();
                List<string> retailTranAchievedCol = new List<string>();
                // UPT and APT lists keep raw numbers rather than references: targets are averaged,
                // and achieved figures are rebuilt as total units or value over total
                // transactions.
                List<decimal> uptTargets = new List<decimal>();
                List<string> uptTargetCol = new List<string>();
                List<decimal> upts = new List<decimal>();
                List<decimal> uptTransactions = new List<decimal>();
                List<string> uptCol = new List<string>();
                List<decimal> aptTargets = new List<decimal>();
                List<string> aptTargetCol = new List<string>();
                List<decimal> apts = new List<decimal>();
                List<decimal> aptTransactions = new List<decimal>();
                List<string> aptCol = new List<string>();
                // These hold previous-period totals across months for the summary block's change
                // columns. The upt and apt ones hold the ratio of the previous totals.
                decimal newCusVariant = 0;
                decimal retailUnitVariant = 0;
                decimal serviceUnitVariant = 0;
                decimal retailValueVariant = 0;
                decimal serviceValueVariant = 0;
                decimal uptVariant = 0;
                decimal aptVariant = 0;
                decimal retailTranVariant = 0;

                // Items are written in list order, so the nth item lands in the nth month block,
                // and months in the header must follow the same order.
                foreach (TargetReportBAItemDTO itemTargetItem in baTarget.baTargetItems)
                {
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    // New customer group: target, achieved, ratio and change, columns C to F in
                    // the first month.
                    var newCusTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    newCusTargetCell.SetValue(itemTargetItem.newCusTarget);
                    var columnTarget = iChar;
                    newCusTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    newCusAchievedCell.SetValue(itemTargetItem.newCusAchieved);
                    var columnAchieved = iChar;
                    newCusAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Ratio achieved/target on this row. A target of 20 and 15 achieved give 0.75,
                    // and a target of 0 gives 0.
                    newCusVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // The month's previous new-customer figure is embedded as an invariant-culture
                    // literal. Previous 10 and achieved 15 give (15 − 10) / 10 = 0.5.
                    newCusLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastNewCusAchieved, rowNum, columnAchieved); ;
                    // Running total of previous new customers across months, the base of the
                    // summary's change column.
                    newCusVariant += itemTargetItem.lastNewCusAchieved;

                    // Retail unit group, G to J in the first month.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitTargetCell.SetValue(itemTargetItem.retailUnitTarget);
                    columnTarget = iChar;
                    retailUnitTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitAchievedCell.SetValue(itemTargetItem.retailUnitAchieved);
                    columnAchieved = iChar;
                    retailUnitAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailUnitLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastRetailUnitAchieved, rowNum, columnAchieved); ;
                    // Running total of previous retail units, the numerator of the running
                    // previous UPT.
                    retailUnitVariant += itemTargetItem.lastRetailUnitAchieved;

                    // Service unit group, K to N in the first month.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitTargetCell.SetValue(itemTargetItem.serviceUnitTarget);
                    columnTarget = iChar;
                    serviceUnitTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitAchievedCell.SetValue(itemTargetItem.serviceUnitAchieved);
                    columnAchieved = iChar;
                    serviceUnitAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    serviceUnitLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastServiceUnitAchieved, rowNum, columnAchieved); ;
                    serviceUnitVariant += itemTargetItem.lastServiceUnitAchieved;


                    // Retail transaction group, O to R in the first month, ahead of retail value
                    // (S to V) and service value (W to Z).
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranTargetCell.SetValue(itemTargetItem.retailTranTarget);
                    columnTarget = iChar;
                    retailTranTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranAchievedCell.SetValue(itemTargetItem.retailTranAchieved);
                    columnAchieved = iChar;
                    retailTranAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailTranLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastRetailTranAchieved, rowNum, columnAchieved); ;
                    // Running total of previous transactions, the denominator of both running
                    // previous ratios below.
                    retailTranVariant += itemTargetItem.lastRetailTranAchieved;


                    // Retail value group, S to V in the first month.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueTargetCell.SetValue(itemTargetItem.retailValueTarget);
                    columnTarget = iChar;
                    retailValueTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueAchievedCell.SetValue(itemTargetItem.retailValueAchieved);
                    columnAchieved = iChar;
                    retailValueAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailValueLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastRetailValueAchieved, rowNum, columnAchieved); ;
                    // Running total of previous retail value, the numerator of the running
                    // previous APT.
                    retailValueVariant += itemTargetItem.lastRetailValueAchieved;


                    // Service value group, W to Z in the first month.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueTargetCell.SetValue(itemTargetItem.serviceValueTarget);
                    columnTarget = iChar;
                    serviceValueTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueAchievedCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueAchievedCell.SetValue(itemTargetItem.serviceValueAchieved);
                    columnAchieved = iChar;
                    serviceValueAchievedCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueLastPrevCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    serviceValueLastPrevCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", itemTargetItem.lastServiceValueAchieved, rowNum, columnAchieved); ;
                    serviceValueVariant += itemTargetItem.lastServiceValueAchieved;


                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    // UPT group, AA to AD in the first month. The target comes straight from the
                    // item.
                    var uptTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    uptTargetCell.SetValue(itemTargetItem.uptTarget);
                    // Two decimals on this cell. PagingSheet applies its column formats after all
                    // rows are written, and those later formats cover this cell too.
                    mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)].NumberFormat = "#,##0.00;-#,##0.00;-";
                    columnTarget = iChar;
                    uptTargets.Add(itemTargetItem.uptTarget);
                    uptTargetCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Achieved UPT is computed in C# as retail units over retail transactions for
                    // the month, and 0 with no transactions. 45 units over 15 transactions writes
                    // 3.
                    uptCell.SetValue(itemTargetItem.retailTranAchieved == decimal.Zero ? decimal.Zero : itemTargetItem.retailUnitAchieved / itemTargetItem.retailTranAchieved);
                    columnAchieved = iChar;
                    // Units and transactions are kept apart so the summary can divide totals
                    // instead of averaging monthly ratios.
                    upts.Add(itemTargetItem.retailUnitAchieved);
                    uptTransactions.Add(itemTargetItem.retailTranAchieved);
                    uptCol.Add(iChar + rowNum.ToString());
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // AC-style ratio of achieved UPT to target UPT, and 0 when the target is 0.
                    uptVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptLastEvalCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // Previous UPT for the month is previous units over previous transactions, and
                    // 0 when there were none, which makes the change 0.
                    var uptLastEval = itemTargetItem.lastRetailTranAchieved != decimal.Zero ? itemTargetItem.lastRetailUnitAchieved / itemTargetItem.lastRetailTranAchieved : decimal.Zero;
                    uptLastEvalCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptLastEval, rowNum, columnAchieved); ;
                    // Previous UPT over the months so far, from the summed previous units and
                    // transactions. The summary change column compares against it.
                    uptVariant = retailTranVariant != decimal.Zero ? retailUnitVariant / retailTranVariant : decimal.Zero;



                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptTargetCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // APT group, AE to AH in the first month. The target comes straight from the
                    // item.
                    aptTargetCell.SetValue(itemTargetItem.aptTarget);
                    columnTarget = iChar;
                    aptTargetCol.Add(iChar + rowNum.ToString());
                    aptTargets.Add(itemTargetItem.aptTarget);
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Achieved APT is retail value over retail transactions for the month, and 0
                    // with no transactions.
                    aptCell.SetValue(itemTargetItem.retailTranAchieved == decimal.Zero ? decimal.Zero : itemTargetItem.retailValueAchieved / itemTargetItem.retailTranAchieved);
                    columnAchieved = iChar;
                    aptCol.Add(iChar + rowNum.ToString());
                    // Value and transactions are kept for the summary's total-over-total APT.
                    apts.Add(itemTargetItem.retailValueAchieved);
                    aptTransactions.Add(itemTargetItem.retailTranAchieved);
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    aptVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptLastEvalCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // Previous APT for the month is previous retail value over previous
                    // transactions, and 0 when there were none.
                    var aptLastEval = itemTargetItem.lastRetailTranAchieved != decimal.Zero ? itemTargetItem.lastRetailValueAchieved / itemTargetItem.lastRetailTranAchieved : decimal.Zero;
                    aptLastEvalCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptLastEval, rowNum, columnAchieved); ;
                    // Same running form as uptVariant: total previous retail value over total
                    // previous transactions so far, so after the loop it covers every month.
                    aptVariant = retailTranVariant != decimal.Zero ? retailValueVariant / retailTranVariant : decimal.Zero;
                }
                // Same sheet-name rule PagingSheet uses to draw the YTD header, so the summary
                // block lines up under it. Sheets whose name starts with YTD end after the last
                // month.
                if (!mainSheet.Name.StartsWith("YTD"))
                {
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // SUM of the month cells for this row. With three months on row 13 it writes
                    // SUM(C13,AI13,BO13).
                    newCusTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", newCusTargetCol));
                    var columnTarget = iChar;

                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    newCusAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", newCusAchievedCol));
                    var columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Ratio of the period sums on this row, and 0 when the summed target is 0.
                    newCusVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var newCusLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // newCusVariant holds the previous new customers over all months, so this
                    // compares the period total with the previous-period total.
                    newCusLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", newCusVariant, rowNum, columnAchieved); ;

                    // Retail unit summary: sums of the month target and achieved cells, their
                    // ratio, and a change against the previous total.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailUnitTargetCol));
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailUnitAchievedCol));
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailUnitVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailUnitLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailUnitLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailUnitVariant, rowNum, columnAchieved); ;


                    // Service unit summary built the same way from its reference lists.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", serviceUnitTargetCol));
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", serviceUnitAchievedCol));
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceUnitVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceUnitLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    serviceUnitLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceUnitVariant, rowNum, columnAchieved); ;


                    // Retail transaction summary; the change uses the total of previous
                    // transactions.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailTranTargetCol));
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailTranAchievedCol));
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailTranVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailTranLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailTranLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailTranVariant, rowNum, columnAchieved); ;


                    // Retail value summary.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailValueTargetCol));
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", retailValueAchievedCol));
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    retailValueVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var retailValueLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    retailValueLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", retailValueVariant, rowNum, columnAchieved); ;


                    // Service value summary.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueTargetSumCell.Formula = string.Format("SUM({0})", string.Join(",", serviceValueTargetCol));
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueAchievedSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueAchievedSumCell.Formula = string.Format("SUM({0})", string.Join(",", serviceValueAchievedCol));
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    serviceValueVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var serviceValueLastEvalVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    serviceValueLastEvalVariantCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", serviceValueVariant, rowNum, columnAchieved); ;


                    // UPT summary, written as values rather than formulas, so it does not follow
                    // later edits to the month cells.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // The period target is the plain mean of the monthly UPT targets, so 2.5 and
                    // 3.0 give 2.75. The Count check guards Average, which throws on an empty
                    // sequence.
                    uptTargetSumCell.SetValue(uptTargets.Count > 0 ? uptTargets.Average() : decimal.Zero);
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Achieved UPT for the period is total units over total transactions. 30 units
                    // over 10 transactions and 50 over 20 give 80/30 ≈ 2.67, not the 2.75 mean of
                    // the monthly ratios. A zero or negative transaction total writes 0.
                    uptSumCell.SetValue(uptTransactions.Sum() > 0 ? upts.Sum() / uptTransactions.Sum() : decimal.Zero);
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Ratio of period UPT achieved to the averaged target.
                    uptVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var uptLastEvalTotalCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // The base here is total previous units over total previous transactions.
                    uptLastEvalTotalCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", uptVariant, rowNum, columnAchieved); ;

                    // APT summary, written as values like the UPT summary.
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptTargetSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // The period APT target is the mean of the monthly APT targets.
                    aptTargetSumCell.SetValue(aptTargets.Count > 0 ? aptTargets.Average() : decimal.Zero);
                    columnTarget = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptSumCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    // Achieved APT for the period is total retail value over total transactions,
                    // or 0 when that total is zero or negative.
                    aptSumCell.SetValue(aptTransactions.Sum() > 0 ? apts.Sum() / aptTransactions.Sum() : decimal.Zero);
                    columnAchieved = iChar;
                    iChar = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptVariantCell = mainSheet.Cells[string.Format("{0}{1}", iChar, rowNum)];
                    aptVariantCell.Formula = string.Format("IF({1}{0} = 0, 0, {2}{0}/{1}{0})", rowNum, columnTarget, columnAchieved);
                    iChar1 = ReportUtils.ConvertIndexToColunmName(index++);
                    var aptLastEvalTotalCell = mainSheet.Cells[string.Format("{0}{1}", iChar1, rowNum)];
                    // aptVariant is total previous retail value over total previous transactions,
                    // the base of the final change column.
                    aptLastEvalTotalCell.Formula = string.Format(CultureInfo.InvariantCulture, "IF({0} = 0, 0, ({2}{1} - {0}) / {0})", aptVariant, rowNum, columnAchieved); ;
                }
            }
        }

        /// <summary>
        /// Writes a SUM into each given column of the row, starting from a list that references
        /// column C, the first of totalColumns. Each step replaces the previous column letter with
        /// the current one, so "C20,C33" gives SUM(C20,C33) in C, SUM(D20,D33) in D and
        /// SUM(G20,G33) in G. totalColumns must not be empty, because First() throws on an empty
        /// list.
        /// </summary>
        private void FillGrantTotal(string formula, int row, List<string> totalColumns, Worksheet mainSheet)
        {
            // The starting letter must be the one used in formula. PagingSheet builds the list in
            // column C, and GetTotalColumn starts at C, so they match.
            string beginColumn = totalColumns.First();
            string real_Formula = "";
            foreach (string item in totalColumns)
            {
                // Replaces the letter most recently used with this column's letter. Row numbers
                // are digits and are left untouched.
                real_Formula = formula.Replace(beginColumn, item);
                mainSheet[string.Format("{0}{1}", item, row)].Formula = string.Format("SUM({0})", real_Formula);
                beginColumn = item;
                // The shifted list becomes the source for the next column, so each replacement
                // starts from the letter just written.
                formula = real_Formula;
            }
        }
    }
}
