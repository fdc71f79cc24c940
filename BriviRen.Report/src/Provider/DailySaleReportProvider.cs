/*
 * Builds a daily sales worksheet from a DSReportDTO with the DevExpress spreadsheet API.
 * PagingSheet clones the first worksheet into a new sheet. It then calls the fill helpers in a
 * fixed order: header labels from column Y, one row per day from row 7 with values and Excel
 * formulas, a totals row, an axis share row, target rows, and finally borders, number formats and
 * fills. Every helper derives its column positions from the same counts (BAs, services and axes),
 * so the arithmetic in FillDataHeader, FillContentData, GetEndColIndex, GetEndColIndexBA and
 * FillTotalRow must stay in step. Counter sheets give each BA a block of service count + 6 columns
 * and add a per-field total block, while total sheets (isTotal) give each BA two columns and skip
 * the remaining-target rows.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.DTO.DailySaleReport;
using BriviRen.Transformer.Report.SCO;
using WcfReportService = BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Drawing = System.Drawing;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Each data row is laid out as follows: A–G hold values and the running total, I–S hold
    /// revenue and counts, V–W hold per-transaction averages, BA blocks start at column Y and are
    /// followed by a BA total block on counter sheets, then two blank columns and the axis section.
    /// </summary>
    public class DailySaleReportProvider : AbsProvider<DSReportDTO>
    {

        /// <summary>
        /// 1-based sheet row of the first data line, used in A1-style references such as A7 and B7.
        /// </summary>
        private const int BEGIN_ROW = 7;
        private const int BEGIN_ROW_INDEX = 6;
        /// <summary>
        /// 0-based index of column Y, where the BA section starts in the header, data, totals and
        /// formatting.
        /// </summary>
        private const int BEGIN_COLUMN_INDEX = 24;
        /// <summary>
        /// 0-based index of the BA header row (sheet row 6); the counter and axis title row above
        /// it is index 4.
        /// </summary>
        private const int BEGIN_HEADER_ROW_IDX = 5;
        /// <summary>
        /// Used twice: as the 0-based row index where FillContentData writes the first day (sheet
        /// row 7), and as the 1-based header row 6 in FormatReport.
        /// </summary>
        private const int BEGIN_HEADER_ROW = 6;
        /// <summary>
        /// Column F holds the running total, so its totals cell copies the last data row instead of
        /// summing.
        /// </summary>
        private const int CUMULATIVE_COLUMN_IDX = 5;

        private const string UNIT = "Unit";
        private const string TRANS = "Trans";
        private const string NEW_CUSTOMER = "New Customer";
        private const string TOTAL = "Total";
        private const string NO_VAT = "No VAT";
        private const string VALUE = "Value";
        private const string DAILY_SALE_TITLE = "DAILY SALES {0}";
        /// <summary>
        /// Fill colours: light headers for BA services, the BA total block fill, alternating orange
        /// and blue for counter groups and axes (orange also marks the remaining-target rows), grey
        /// for target rows, and the BA amount columns.
        /// </summary>
        private Color SERVICE_COLOR = Color.FromArgb(240, 255, 255);
        private Color TOTAL_SERVICE_COLOR = Color.FromArgb(255, 228, 196);
        private Color ORANGE_COLOR = Color.FromArgb(255, 160, 122);
        private Color BLUE_COLOR = Color.FromArgb(32, 178, 170);
        private Color TARGET_COLOR = Color.FromArgb(211, 211, 211);
        private Color BA_COLOR = Color.FromArgb(176, 196, 222);

        /// <summary>
        /// Handed to the base class in the constructor as its last-column label.
        /// </summary>
        private const string UPT_COLUM = "V";
        /// <summary>
        /// Columns V and W, whose cell in the totals row uses AVERAGE rather than SUM.
        /// </summary>
        private const int APT_COLUMN_INDEX = 21;
        private const int UPT_COLUMN_INDEX = 22;
        /// <summary>
        /// Width of the fixed left section (A–W). It is also the 0-based index of column X, which
        /// stays blank in data and totals and serves as the label column of the first BA target
        /// section.
        /// </summary>
        private const int FIRST_SECTION_COUNT = 23;
        public DailySaleReportProvider() : base()
            {
            // Sets the inherited last-column label to UPT_COLUM.
            _LAST_COLUNM_LABLE = UPT_COLUM;
        }

        /// <summary>
        /// Forwards to the base implementation with the command always set to
        /// processTransformDailySale, whatever command the caller passed.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list,
              WcfReportService.requestCommand command, string counterSender, out string code, out string error,
              bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report: report
                                      , list: list
                                      ,command: WcfReportService.requestCommand.processTransformDailySale
                                      ,counterSender: counterSender
                                      ,code: out code
                                      ,error: out error
                                      ,isTest: isTest
                                      ,workbook: workbook);

        }

        /// <summary>
        /// Returns "MTD" when the month-to-date condition is missing, has year 0, or has a null or
        /// empty month list; otherwise returns an empty string. The code argument is left
        /// unchanged.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            var stRes = string.Empty;
            if (sco.mtd == null || sco.mtd.year == 0 || sco.mtd.Month == null || sco.mtd.Month.Count() == 0)
            {
                stRes = "MTD";
            }

            return stRes;
        }


        /// <summary>
        /// Builds one report sheet from reportDTO, and the call order matters. FillContentData
        /// returns the last data row, FillTotalRow places totals right after it and returns that
        /// row, and the axis percent row and the target rows go in the row below. With three days,
        /// data fills rows 7–9, totals go in row 10 and targets start at row 11.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, DSReportDTO reportDTO, string sheetName)
        {
            // Get main sheet
            var mainSheet = workbook.Worksheets[0];
            Worksheet createggSheet = null;
            // Add new sheet
            createggSheet = workbook.Worksheets.Add(sheetName);
            // Copy from master sheet to child sheet
            ReportUtils.CopyFrom(createggSheet, mainSheet, this.GetEndColLabel(), -1);
            // Fill report title
            createggSheet["A2"].Value = string.Format(DAILY_SALE_TITLE, reportDTO.Counter);
            createggSheet["A2"].Font.FontStyle = SpreadsheetFontStyle.Bold;
            createggSheet["A2"].Font.Size = 14;
            // Fill from ~ to date header
            createggSheet["B3"].Value = reportDTO.FromDate.ToString("dd/MM/yyyy");
            // Both dates are written as dd/MM/yyyy text, not as date values.
            createggSheet["D3"].Value = reportDTO.ToDate.ToString("dd/MM/yyyy");

            // BeginUpdate and EndUpdate bracket every cell write, so the sheet is updated in one
            // batch; EndUpdate is reached only if no helper throws.
            createggSheet.Cells.BeginUpdate();
            // Fill header data
            var isTotalSheet = reportDTO.isTotal;
            int posLeft = BEGIN_COLUMN_INDEX;

            // Header labels for the BA, BA total and axis columns start at column Y, the same
            // column where the data rows put their first BA value.
            FillDataHeader(createggSheet, reportDTO.baList, reportDTO.serviceList, reportDTO.axisList, posLeft, isTotalSheet);
            List<string> formulaList = null;
            // BA formaula total for Counter, null for total 
            if (!isTotalSheet && reportDTO.baList != null && reportDTO.serviceList != null)
            {
                // Per-field SUM templates across all BA blocks, built only for counter sheets that
                // have both a BA list and a service list.
                formulaList = BuildTotalFormula(createggSheet, reportDTO.baList, reportDTO.serviceList);
            }
            // Data from row 6
            int endDataRow = FillContentData(sheet: createggSheet, items: reportDTO.ReportList, rowIndex: BEGIN_HEADER_ROW, formulaList: formulaList, isTotalSheet: isTotalSheet);
            // Calculate end col for report
            int endColCode = this.GetEndColIndex(reportDTO);
            // The totals row follows the data. endDataRow is both the 0-based index of the next
            // free row and the 1-based number of the last data row.
            var endTargetRow = FillTotalRow(sheet: createggSheet, startContentRow: BEGIN_ROW, endContentRowIdx: endDataRow, endCodIdx: endColCode, dto: reportDTO);

            if (!reportDTO.isTotal)
            {
                // Only counter sheets get the axis share row. It shares row endTargetRow + 1 with
                // the Target labels, which sit in columns to the left of the axis section.
                FillPercentAxis(mainSheet: createggSheet, dto: reportDTO, row: endTargetRow + 1, endCodIdx: endColCode);

            }
            // End of the BA target sections: column X plus one block per BA, which bounds the
            // section loop in FillTargetRow.
            int endColCodeBA = this.GetEndColIndexBA(reportDTO);


            FillTargetRow(mainSheet: createggSheet, dto: reportDTO, row: endTargetRow + 1, endCodIdx: endColCodeBA);
            // Formatting runs last so borders and number formats also cover the totals row.
            FormatReport(createggSheet, startContentRow: BEGIN_ROW, endContentRowIdx: endDataRow, endCodIdx: endColCode, dto: reportDTO);
            createggSheet.Cells.EndUpdate();
            // Always returns true; exceptions from the helpers propagate, except those inside
            // FillTargetRow, which catches its own.
            return true;

        }

        /// <summary>
        /// In the row under the totals, writes each axis amount total as a share of the column at
        /// endCodIdx - 1, which holds the percent sum multiplied by D4. beginCodIdx is the first
        /// axis column. With two axes and endCodIdx 50, the axis amounts sit in columns 43 and 46,
        /// the percents go to 44 and 47, and column 49 is the divisor.
        /// </summary>
        private void FillPercentAxis(Worksheet mainSheet, DSReportDTO dto, int row, int endCodIdx)
        {
            var beginCodIdx = endCodIdx - (dto.axisList.Count * 3 + 1);
            var headerStart = mainSheet.Columns[beginCodIdx].Heading;
            int colIdx = beginCodIdx + 1;
            var amountCol = mainSheet.Columns[endCodIdx - 1].Heading;
            for (int i = 0; i < dto.axisList.Count; i++)
            {
                // Rows[row - 1] is the 0-based index of sheet row `row`, while the formula refers
                // to row - 1, which is the totals row.
                string percentCol = mainSheet.Columns[colIdx - 1].Heading;
                // Set percent formula
                mainSheet.Rows[row - 1][colIdx].Formula = string.Format("IFERROR({1}{0}/{2}{0}, 0)", (row-1)
                    , percentCol, amountCol);
                mainSheet.Rows[row - 1][colIdx].NumberFormat = "0%";
                colIdx = colIdx + 3;
            }
            // Looking a column up by its own heading gives that heading back. The border spans
            // from the first axis amount column to the last axis unit column of the percent row.
            var firstHeadValue = mainSheet.Columns[headerStart].Heading;
            var lastHeadValue = mainSheet.Columns[endCodIdx - 2].Heading;
            range = mainSheet[string.Format("{1}{0}:{2}{0}", row, firstHeadValue, lastHeadValue)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
        }

        /// <summary>
        /// Applies number formats, borders, centring and fills after all data is written. endRow is
        /// the totals row. Count, BA and axis ranges start at header row 6, while the date and
        /// amount columns start at row 7.
        /// </summary>
        private void FormatReport(Worksheet mainSheet, int startContentRow, int endContentRowIdx, int endCodIdx, DSReportDTO dto)
        {
            // Format cell
            string startCol, endCol;
            int endRow;
            //Format date
            range = mainSheet[string.Format("A{0}:A{1}", BEGIN_ROW, endContentRowIdx)];
            // Column A holds each day's date, shown as day and short month.
            range.NumberFormat = "d-mmm";

            // set border
            endRow = endContentRowIdx + 1;
            range = mainSheet[string.Format("A{0}:A{1}", BEGIN_ROW, endRow)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            // Columns B–G (amounts and the running total) get the accounting format without
            // decimals; column H is left untouched.
            int posCol = 6;
            endCol = mainSheet.Columns[posCol].Heading;
            range = mainSheet[string.Format("B{0}:{1}{2}", startContentRow, endCol, endRow)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";

            // Columns I–W, from the header row down to the totals row.
            posCol = 8;
            startCol = mainSheet.Columns[posCol].Heading;
            posCol = UPT_COLUMN_INDEX;
            endCol = mainSheet.Columns[posCol].Heading;
            range = mainSheet[string.Format("{3}{0}:{1}{2}", startContentRow - 1, endCol, endRow, startCol)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";

            // Column V gets two decimals, overriding the whole-number format just applied to it.
            startCol = "V";
            range = mainSheet[string.Format("{0}{1}:{0}{2}", startCol, BEGIN_ROW, endRow)];
            range.NumberFormat = @"#,##0.00;-#,##0.00;-";
            // Total column title
            if (dto.axisList != null)
            {
                // endCodIdx is the axis percent-sum column. Subtracting the axis width (3 per axis
                // + 1) and 3 more gives the last column before the two blank columns: the end of
                // the BA total block on counter sheets, or the last BA column on total sheets.
                posCol = endCodIdx - (2 + dto.axisList.Count * 3 + 2);
                startCol = mainSheet.Columns[BEGIN_COLUMN_INDEX].Heading;
                endCol = mainSheet.Columns[posCol].Heading;
                if (dto.isTotal)
                {
                    // Total sheets border the whole two-columns-per-BA section as one range.
                    range = mainSheet[string.Format("{3}{0}:{1}{2}", startContentRow - 1, endCol, endRow, startCol)];
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                }
                else
                {
                    // Start of the BA total block, which is service count + 5 columns wide.
                    var strartBaTotalPos = posCol - (dto.serviceList.Count + 4);
                    var baTotalStartCol = mainSheet.Columns[strartBaTotalPos].Heading;
                    range = mainSheet[string.Format("{3}{0}:{1}{2}", startContentRow - 1, endCol, endRow, baTotalStartCol)];
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                    // BA column
                    int baCounterPosIdx = BEGIN_COLUMN_INDEX;
                    // Each BA block is bordered from its amount column to its last service column,
                    // 4 + service count further on. The next block starts two columns after that
                    // end, skipping the blank column between blocks.
                    for (int i = 0; i < dto.baList.Count; i++)
                    {
                        int posBaCounterEnd = baCounterPosIdx + 4 + dto.serviceList.Count;
                        string baStartCol = mainSheet.Columns[baCounterPosIdx].Heading;
                        string baEndCol = mainSheet.Columns[posBaCounterEnd].Heading;
                        range = mainSheet[string.Format("{3}{0}:{1}{2}", startContentRow - 1, baEndCol, endRow, baStartCol)];
                        range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                        range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                        baCounterPosIdx = posBaCounterEnd + 2; // +2 mean ignore 2 cols avgTrans, avgPtkTrans
                    }
                }
                // The BA header row is centred, and its columns are fitted to their content.
                range = mainSheet[string.Format("{2}{0}:{1}{0}", startContentRow - 1, endCol, startCol)];
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                range.AutoFitColumns();
                // Axis section, from the first axis amount column through the unit-sum column at
                // endCodIdx + 1.
                var axisStartPos = endCodIdx - (dto.axisList.Count * 3 + 1);
                startCol = mainSheet.Columns[axisStartPos].Heading;
                endCol = mainSheet.Columns[endCodIdx + 1].Heading;
                range = mainSheet[string.Format("{3}{0}:{1}{2}", startContentRow - 1, endCol, endRow, startCol)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                range = mainSheet[string.Format("{2}{0}:{1}{0}", startContentRow - 1, endCol, startCol)];
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                range.AutoFitColumns();
            }


            // Fill BA color ba name & total sheet
            if (!dto.isTotal)
            {
                // Walks the BA blocks from column Y and colours each amount column; the step of
                // service count + 6 matches the block width that FillCounterBA writes.
                int tmp = BEGIN_COLUMN_INDEX;
                string colName = "";
                if (dto.baList != null && dto.serviceList != null)
                {
                    for (int i = 0; i < dto.baList.Count; i++)
                    {
                        colName = mainSheet.Columns[tmp].Heading;
                        range = mainSheet[string.Format("{0}{1}:{0}{2}", colName, startContentRow, endRow)];
                        range.Fill.BackgroundColor = BA_COLOR;
                        tmp += dto.serviceList.Count + 5;
                        //Ignore 2 cols;
                        tmp += 1;
                    }

                    //Total ba column
                    int baStartIdx = tmp;
                    // After the loop, tmp is the first total column. The block spans service count
                    // + 5 columns and is coloured from header row 6 down.
                    int baEndIdx = baStartIdx + 4 + dto.serviceList.Count;
                    startCol = mainSheet.Columns[baStartIdx].Heading;
                    endCol = mainSheet.Columns[baEndIdx].Heading;
                    range = mainSheet[string.Format("{0}{1}:{2}{3}", startCol, BEGIN_HEADER_ROW, endCol, endRow)];
                    range.Fill.BackgroundColor = TOTAL_SERVICE_COLOR;
                }
            }
        }

        /// <summary>
        /// Returns the end of the BA target sections used by FillTargetRow. It is 23 plus one per
        /// BA on total sheets, or 23 plus service count + 6 per BA on counter sheets; with 2 BAs
        /// and 3 services a counter sheet gives 23 + 2·9 = 41.
        /// </summary>
        private int GetEndColIndexBA(DSReportDTO reportDTO)
        {
            int endColCode;
            endColCode = FIRST_SECTION_COUNT;
            //Calc count for ba section
            if (reportDTO.baList != null)
            {
                for (int i = 0; i < reportDTO.baList.Count; i++)
                {
                    if (reportDTO.isTotal)
                    {
                        endColCode += 1;
                    }
                    else if (reportDTO.serviceList != null)
                    {
                        endColCode = endColCode + 5 + reportDTO.serviceList.Count + 1;
                    }
                }
            }
            return endColCode;
        }


        /// <summary>
        /// Writes the target block below the totals row, one section at a time. The fixed section
        /// starts at column A; on counter sheets, each BA adds a section whose label column is the
        /// blank column just before that BA's block. Each section has Target, % and Timing rows
        /// from `row`, and counter sheets add three remaining-target rows from row + 4. Any
        /// exception ends the method quietly and keeps the sections already written.
        /// </summary>
        private void FillTargetRow(Worksheet mainSheet, DSReportDTO dto, int row, int endCodIdx)
        {
            try
            {
                // Target title
                string beginTot = "";
                int beginTotIdx = 0;
                int baSaleListIdx = 0;
                decimal value = 0;
                // Sections start at 0, 23, 23 + (services + 6), and so on while below endCodIdx,
                // so n BAs give n + 1 sections; total sheets stop after the first.
                while (beginTotIdx < endCodIdx)
                {
                    beginTot = mainSheet.Columns[beginTotIdx].Heading;
                    mainSheet[beginTot + row.ToString()].Value = "Target";
                    mainSheet[beginTot + (row + 1).ToString()].Value = "%";
                    mainSheet[beginTot + (row + 2).ToString()].Value = "Timing";
                    // Value
                    int colVal = 0;
                    string tmpCol;
                    int percentCol = beginTotIdx + 1;
                    int avgCol = beginTotIdx + 2;
                    int amountColIdx;
                    int lastCol;
                    // The fixed section puts the target in B and target/D4 in D, and compares D
                    // with the running total in F of the totals row. BA sections use their amount
                    // column (start + 1) for the target and their amount/D4 column (start + 2) for
                    // the comparison.
                    if (beginTotIdx == 0)
                    {
                        avgCol = beginTotIdx + 4;
                        colVal = beginTotIdx + 1;
                        percentCol = beginTotIdx + 3;
                        lastCol = beginTotIdx + 5;
                        amountColIdx = percentCol;
                        value = dto.saleTarget;
                    }
                    else
                    {
                        colVal = beginTotIdx + 2;
                        lastCol = beginTotIdx + 2;
                        amountColIdx = percentCol + 1;
                        // BA sale targets are read by section number; without a list the target is
                        // 0.
                        value = dto.baSaleTargetList != null ? dto.baSaleTargetList[baSaleListIdx] : 0;
                    }
                    if (beginTotIdx == 0)
                    {
                        tmpCol = mainSheet.Columns[colVal].Heading;
                        mainSheet[tmpCol + row.ToString()].SetValue(value);
                        mainSheet[tmpCol + row.ToString()].NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                    }
                    else
                    {
                        tmpCol = mainSheet.Columns[colVal - 1].Heading;
                        mainSheet[tmpCol + row.ToString()].SetValue(value);
                        mainSheet[tmpCol + row.ToString()].NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                    }
                    // Unit, trans and new-customer targets, then each entry of baServiceTargetList
                    // for this BA, fill the BA's own columns after the amount/D4 column, in the
                    // order FillCounterBA writes them.
                    if (dto.baSaleTargetList != null && beginTotIdx != 0)
                    {
                        colVal = colVal + 1;

                        string baTargetCol = "";
                        decimal tmpTargetValue = 0;

                        tmpTargetValue = dto.baUnitTargetList[baSaleListIdx];
                        baTargetCol = mainSheet.Columns[colVal].Heading;
                        mainSheet[baTargetCol + row.ToString()].SetValue(tmpTargetValue);
                        colVal++;

                        tmpTargetValue = dto.baTransTargetList[baSaleListIdx];
                        baTargetCol = mainSheet.Columns[colVal].Heading;
                        mainSheet[baTargetCol + row.ToString()].SetValue(tmpTargetValue);
                        colVal++;

                        tmpTargetValue = dto.baNewCustomerTargetList[baSaleListIdx];
                        baTargetCol = mainSheet.Columns[colVal].Heading;
                        mainSheet[baTargetCol + row.ToString()].SetValue(tmpTargetValue);
                        colVal++;

                        foreach (var ser in dto.baServiceTargetList[baSaleListIdx])
                        {
                            baTargetCol = mainSheet.Columns[colVal].Heading;
                            mainSheet[baTargetCol + row.ToString()].SetValue(ser);
                            colVal++;
                        }

                    }

                    string amountCol = mainSheet.Columns[amountColIdx].Heading;
                    string percentColLabel;
                    if (beginTotIdx == 0)
                    {
                        percentColLabel = mainSheet.Columns[percentCol].Heading;
                        // Target divided by cell D4, the same divisor the data rows use for their
                        // percent columns.
                        mainSheet[percentColLabel + row.ToString()].Formula = string.Format("IFERROR({0}{1}/D4,0)", tmpCol, row);
                        mainSheet[percentColLabel + row.ToString()].NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                    }
                    else
                    {
                        percentColLabel = mainSheet.Columns[percentCol + 1].Heading;
                        mainSheet[percentColLabel + row.ToString()].Formula = string.Format("IFERROR({0}{1}/D4,0)", tmpCol, row);
                        mainSheet[percentColLabel + row.ToString()].NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                        // From here percentColLabel points at the BA amount column, which receives
                        // the %, Timing and remaining-target rows.
                        percentColLabel = mainSheet.Columns[percentCol].Heading;
                    }

                    string avgColLabel = mainSheet.Columns[lastCol].Heading;
                    // The % row divides the totals-row value in lastCol by this section's
                    // amountCol in the target row; for the fixed section with totals on row 10
                    // this is F10/D11.
                    mainSheet[percentColLabel + (row + 1).ToString()].Formula = string.Format("IFERROR({0}{1}/{2}{3},0)", avgColLabel, (row - 1), amountCol, row);
                    mainSheet[percentColLabel + (row + 1).ToString()].NumberFormat = @"0.00%";
                    if (beginTotIdx != 0)
                    {
                        // Each further BA target column gets its own ratio of totals row to target
                        // row. colVal is one past the last target written, so without BA target
                        // lists this loop runs zero times.
                        int firstBaCol = percentCol + 2;
                        int lastBaCOl = colVal;
                        string baPercentColLabel = "";
                        for (int i = firstBaCol; i < lastBaCOl; i++)
                        {
                            baPercentColLabel = mainSheet.Columns[i].Heading;
                            mainSheet[baPercentColLabel + (row + 1).ToString()].Formula = string.Format("IFERROR({0}{1}/{0}{2},0)", baPercentColLabel, (row - 1), row);
                            mainSheet[baPercentColLabel + (row + 1).ToString()].NumberFormat = @"0.00%";
                        }
                    }
                    // Timing
                    if (beginTotIdx == 0)
                    {
                        // Timing is the number of days with a value in B divided by the number of
                        // days with a date in A, from row 7 to the last data row (row - 2). For
                        // rows 7–9 with two amounts filled this gives 2/3, shown as 67%.
                        mainSheet[percentColLabel + (row + 2).ToString()].Formula = string.Format("COUNT(B{0}:B{1})/COUNTIF(A{0}:A{1},\"<>\")", BEGIN_ROW, row - 2);
                    }
                    else
                    {
                        // BA sections repeat the Timing cell of the fixed section in column D.
                        mainSheet[percentColLabel + (row + 2).ToString()].Formula = string.Format("{0}{1}", "D", (row + 2));
                    }
                    mainSheet[percentColLabel + (row + 2).ToString()].NumberFormat = @"0%";

                    // Total sheet
                    if (!dto.isTotal)
                    {
                        // The remaining-target rows start four rows below the target row, leaving
                        // one empty row after Timing.
                        int targetOfDiffRow = row + 4;
                        // Title
                        mainSheet[beginTot + targetOfDiffRow.ToString()].Value = "So con lai";
                        mainSheet[beginTot + (targetOfDiffRow + 1).ToString()].Value = "Thoi gian con lai";
                        // The values below are: remaining amount (target-row amountCol minus
                        // totals-row lastCol), remaining days (dated days without a value in B),
                        // and remaining amount divided by remaining days.
                        mainSheet[beginTot + (targetOfDiffRow + 2).ToString()].Value = "Doanh so trung binh moi ngay";

                        // Value
                        mainSheet[percentColLabel + targetOfDiffRow.ToString()].Formula = string.Format("{0}{1}-{2}{3}",
                                            amountCol, row, avgColLabel, row - 1);
                        mainSheet[percentColLabel + (targetOfDiffRow + 1).ToString()].Formula =
                            string.Format("COUNTIF(A{0}:A{1},\"<>\")-COUNT(B{0}:B{1})", BEGIN_ROW, row - 2);

                        mainSheet[percentColLabel + (targetOfDiffRow + 2).ToString()].Formula = string.Format("IFERROR({0}{1}/{0}{2},0)", percentColLabel, targetOfDiffRow, (targetOfDiffRow + 1));
                        // Percent
                        beginTot = mainSheet.Columns[avgCol].Heading;
                        mainSheet[beginTot + targetOfDiffRow.ToString()].Formula = string.Format("IFERROR({0}{1}/{0}{2},0)", percentColLabel, targetOfDiffRow, row);
                        mainSheet[beginTot + (targetOfDiffRow + 1).ToString()].Formula = string.Format("IFERROR({0}{1}/COUNTIF(A{2}:A{3},\"<>\"),0)",
                                                    percentColLabel, (targetOfDiffRow + 1), BEGIN_ROW, row - 2);
                        // Cell Format
                        range = mainSheet[string.Format("{0}{1}:{0}{2}", percentColLabel, targetOfDiffRow, (targetOfDiffRow + 2))];
                        range.NumberFormat = @"_(* #,##0_);_(* (#,##0);_(* "" - ""_);_(@_)";
                        range = mainSheet[string.Format("{0}{1}:{0}{2}", beginTot, targetOfDiffRow, (targetOfDiffRow + 1))];
                        range.NumberFormat = @"0.00%";


                    }
                    FormatTargetRow(mainSheet, row, beginTotIdx, dto);
                    if (dto.isTotal)
                    {
                        break;
                    }
                    else
                    {
                        if (beginTotIdx == 0)
                        {
                            // Jumps from the fixed section to column X, the label column before
                            // the first BA block.
                            beginTotIdx = beginTotIdx + FIRST_SECTION_COUNT;

                        }
                        else
                        {
                            // Steps over one BA block (service count + 5, plus the blank column)
                            // and moves on to that BA's targets.
                            beginTotIdx = beginTotIdx + 5 + dto.serviceList.Count;
                            beginTotIdx = beginTotIdx + 1; // For ignore 2 cols
                            baSaleListIdx = baSaleListIdx + 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the three target rows with grey and borders, from pos to pos + 5; BA sections are
        /// widened by the service count, and the fixed section covers A–F. Counter sheets also get
        /// an orange fill over rows row + 4 to row + 6, always six columns wide.
        /// </summary>
        private void FormatTargetRow(Worksheet mainSheet, int row, int pos, DSReportDTO dto)
        {
            int lastTitleTar = pos + 5;
            int lastTitlOrange = pos + 5;
            string titETarrCol = "";
            string titOrangeCol = "";
            string firstTitCol = "";
            if (pos != 0 && dto.serviceList != null)
            {
                lastTitleTar += dto.serviceList.Count;
            }
            firstTitCol = mainSheet.Columns[pos].Heading;
            titETarrCol = mainSheet.Columns[lastTitleTar].Heading;
            range = mainSheet[string.Format("{0}{1}:{2}{3}", firstTitCol, row, titETarrCol, row + 2)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.Fill.BackgroundColor = TARGET_COLOR;
            if (!dto.isTotal)
            {
                titOrangeCol = mainSheet.Columns[lastTitlOrange].Heading;
                range = mainSheet[string.Format("{0}{1}:{2}{3}", firstTitCol, row + 4, titOrangeCol, row + 6)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Fill.BackgroundColor = ORANGE_COLOR;
            }
        }

        /// <summary>
        /// Writes the totals row right after the data and returns its row number. Every column up
        /// to endCodIdx gets a SUM over the data rows, with these exceptions: column A gets the
        /// word Total, F copies its last value because it is already a running total, V and W use
        /// AVERAGE, and excluded columns stay blank. endCodIdx + 1 is summed separately. With data
        /// in rows 7–9 the totals row is 10, B10 = SUM(B7:B9) and F10 = F9.
        /// </summary>
        private int FillTotalRow(Worksheet sheet, int startContentRow, int endContentRowIdx, int endCodIdx, DSReportDTO dto)
        {
            string tmpCol;
            // Title formaula col E to endCol
            int startTotalRow = endContentRowIdx + 1;
            // Total row
            List<int> excludeCol = new List<int>();
            // Columns H and X are blank in every data row.
            excludeCol.Add(7);
            excludeCol.Add(FIRST_SECTION_COUNT);
            // total col ba avg
            if (!dto.isTotal)
            {
                // The blank column after each BA block, at 23 + k·(services + 6) for k = 1…n.
                if (dto.baList != null && dto.baList.Any())
                {
                    int startPos = FIRST_SECTION_COUNT;
                    foreach (var baItem in dto.baList)
                    {

                        startPos += dto.serviceList.Count + 5 + 1;
                        excludeCol.Add(startPos);
                    }
                }
            }

            if (dto.axisList != null)
            {
                // The two blank columns between the BA part and the axis section.
                int startPos = endCodIdx - (2 + dto.axisList.Count * 3 + 2);
                excludeCol.Add(startPos + 1);
                excludeCol.Add(startPos + 2);
            }
            for (int i = 0; i <= endCodIdx; i++)
            {
                tmpCol = sheet.Columns[i].Heading;
                if (i != 0)
                {
                    if (!excludeCol.Exists(x => x == i))
                    {
                        if (i == CUMULATIVE_COLUMN_IDX)
                        {
                            sheet[tmpCol + startTotalRow.ToString()].Formula = "F" + (startTotalRow - 1).ToString();
                        }
                        else if(i == APT_COLUMN_INDEX || i == UPT_COLUMN_INDEX)
                        {
                            sheet[tmpCol + startTotalRow.ToString()].Formula = string.Format("IFERROR(AVERAGE({0}{1}:{0}{2}), 0)", tmpCol, startContentRow, (startTotalRow - 1));
                        }
                        else
                        {
                            sheet[tmpCol + startTotalRow.ToString()].Formula = string.Format("SUM({0}{1}:{0}{2})", tmpCol, startContentRow, (startTotalRow - 1));
                        }
                    }
                }
                else
                {
                    sheet[tmpCol + startTotalRow.ToString()].Value = TOTAL;
                }
            }

            tmpCol = sheet.Columns[endCodIdx + 1].Heading;
            sheet[tmpCol + startTotalRow.ToString()].Formula = string.Format("SUM({0}{1}:{0}{2})", tmpCol, startContentRow, (startTotalRow - 1));
            return startTotalRow;
        }
        /// <summary>
        /// Returns the 0-based axis percent-sum column, the last column FillTotalRow loops to. A
        /// counter sheet gives 23 + n·(services + 5) + n + (services + 5) + 2 + 3·axes + 2, and a
        /// total sheet gives 23 + 2n + 2 + 3·axes + 2. With 2 BAs, 3 services and 2 axes, a counter
        /// sheet gives 23 + 16 + 2 + 8 + 2 + 6 + 2 = 59.
        /// </summary>
        private int GetEndColIndex(DSReportDTO reportDTO)
        {
            int endColCode;
            endColCode = FIRST_SECTION_COUNT;
            //Calc count for ba section
            if (reportDTO.baList != null)
            {
                for (int i = 0; i < reportDTO.baList.Count; i++)
                {
                    if (reportDTO.isTotal)
                    {
                        endColCode += 2;
                    }
                    else if (reportDTO.serviceList != null)
                    {
                        endColCode = endColCode + 5 + reportDTO.serviceList.Count;
                    }
                }
                if (!reportDTO.isTotal)
                {
                    endColCode += reportDTO.baList.Count;
                }
            }
            if (!reportDTO.isTotal && reportDTO.serviceList != null)
            {
                endColCode = endColCode + 4 + reportDTO.serviceList.Count + 1;
            }
            //Count for axis section
            endColCode = endColCode + 2;
            if (reportDTO.axisList != null)
            {
                foreach (var axis in reportDTO.axisList)
                {
                    endColCode += 3;
                }
            }
            endColCode = endColCode + 2;
            return endColCode;
        }

        /// <summary>
        /// Returns one comma-joined cell list per total column (five fixed fields plus one per
        /// service); each list names the same field in every BA block and leaves {1} for
        /// FillCounterBA to replace with the row number. The title strings only set how many lists
        /// are made. Field f of BA k sits at column 24 + f + k·(services + 6), so with 2 BAs and 3
        /// services field 0 gives "Y{1},AH{1}". With no BAs every list is empty.
        /// </summary>
        private List<string> BuildTotalFormula(Worksheet mainSheet, List<BAInfoDTO> bas, List<string> serList)
        {
            List<string> titleColList = new List<string>() { NO_VAT, TOTAL, UNIT, TRANS, NEW_CUSTOMER };
            // Merge without vat amount col for def value
            titleColList.AddRange(serList);
            List<string> formulaList = new List<string>();
            List<string> srvFormulaList;
            string label, formula; int colIdx = BEGIN_COLUMN_INDEX; int tmp = 0;
            foreach (var title in titleColList)
            {
                srvFormulaList = new List<string>();
                tmp = colIdx;
                foreach (var ba in bas)
                {
                    label = mainSheet.Columns[tmp].Heading;
                    srvFormulaList.Add(label + "{1}");
                    tmp = tmp + serList.Count + 5;
                    tmp++;   // For list 2 cols
                }
                colIdx++;
                formula = string.Join(",", srvFormulaList);
                formulaList.Add(formula);
            }
            // The returned list keeps the order of formulaList.
            var retList = new List<string>();
            retList.Add(formulaList[0]);
            retList.Add(formulaList[1]);
            retList.Add(formulaList[2]);
            retList.Add(formulaList[3]);
            retList.Add(formulaList[4]);
            for (int i = 5; i < formulaList.Count; i++)
            {
                retList.Add(formulaList[i]);
            }
            return retList;
        }
        /// <summary>
        /// Writes one sheet row per day, starting at 0-based index rowIndex, and returns the index
        /// after the last row, which as a 1-based number is the last data row. Cells are filled in
        /// column order, and formulas refer to startRow + 1, the 1-based row being written. A null
        /// or empty list returns rowIndex unchanged.
        /// </summary>
        private int FillContentData(Worksheet sheet, List<DSReportItemDTO> items, int rowIndex, List<string> formulaList, bool isTotalSheet)
        {
            int startRow = rowIndex;
            int colCounter = 0;
            string col = "";
            // Save axis col to cell formula
            List<string> colOfFormulaList = null;
            List<string> unitColOfFormulaList = null;
            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    var excelRow = sheet.Rows[startRow];
                    excelRow[colCounter++].SetValue(item.date);
                    // col cumulative
                    excelRow[colCounter++].SetValue(item.amount);
                    // col amount s
                    excelRow[colCounter++].SetValue(item.sAmount);
                    // Col amount not vat
                    excelRow[colCounter++].SetValue(item.amountWot);
                    // col amount s not vat
                    excelRow[colCounter++].SetValue(item.sAmountWot);
                    // Col vat amount row 1 
                    if (startRow == BEGIN_HEADER_ROW)
                    {
                        // The first row starts the running total in F, and later rows add the F
                        // value above, e.g. F8 = D8 + E8 + F7.
                        excelRow[colCounter++].Formula = string.Format("D{0} + E{0}", startRow + 1);
                    }
                    else
                    {
                        excelRow[colCounter++].Formula = string.Format("D{0}+ E{0} + F{1}", startRow + 1, startRow);

                    }
                    // Col avg spa  
                    excelRow[colCounter++].Formula = string.Format("ROUND(D{0}/E4/1000,0)", startRow + 1);
                    colCounter++; // Ignore col APK

                    // Col rev
                    excelRow[colCounter++].Formula = string.Format("D{0} + E{0}", startRow + 1);
                    // Total unit
                    excelRow[colCounter++].SetValue(item.units);
                    // Total trans
                    excelRow[colCounter++].SetValue(item.numTrans);
                    // sunit
                    excelRow[colCounter++].SetValue(item.sUnit);
                    // scard
                    excelRow[colCounter++].SetValue(item.scardUnit);
                    // vc
                    excelRow[colCounter++].SetValue(item.vcTrans);
                    // oc
                    excelRow[colCounter++].SetValue(item.ocTrans);
                    // nc
                    excelRow[colCounter++].SetValue(item.ncTrans);
                    // otc
                    excelRow[colCounter++].SetValue(item.otcTrans);
                    // fc
                    excelRow[colCounter++].SetValue(item.fcTrans);
                    // wc
                    excelRow[colCounter++].SetValue(item.wcTrans);

                    // Col APPT
                    colCounter++;
                    // Col UnPT
                    colCounter++;

                    // Col Avg trans total
                    excelRow[colCounter++].Formula = string.Format("IFERROR(I{0}/K{0},0)", startRow + 1);
                    // Col Avg perTrans
                    excelRow[colCounter++].Formula = string.Format("IFERROR((J{0} + L{0})/K{0},0)", startRow + 1);
                    // Ignore column
                    colCounter++;
                    // BA col
                    if (isTotalSheet)
                    {
                        // Total sheets write two columns per BA, while counter sheets write full
                        // blocks plus the total block; each call returns the next free column.
                        colCounter = FillTotalBA(mainSheet: sheet, baInfos: item.baInfoList, rowStartIdx: startRow, colIndex: colCounter);
                    }
                    else
                    {
                        colCounter = FillCounterBA(mainSheet: sheet, baInfos: item.baInfoList, rowStartIdx: startRow
                                                                      , colIndex: colCounter, formulaList: formulaList);
                    }
                    // Ignore 2 cols
                    colCounter = colCounter + 2;
                    // Axis col
                    if (item.axisInfoList != null && item.axisInfoList.Count > 0)
                    {
                        // Per-row lists of percent cells and unit cells, summed after the last
                        // axis.
                        colOfFormulaList = new List<string>();
                        unitColOfFormulaList = new List<string>();
                        foreach (var axis in item.axisInfoList)
                        {
                            // value
                            excelRow[colCounter].SetValue(axis.amount);
                            colCounter++;
                            // Percent
                            col = sheet.Columns[colCounter - 1].Heading;
                            // The axis share of the row's value: the axis amount divided by D4.
                            excelRow[colCounter].Formula = string.Format("IFERROR({0}{1}/D4,0)", col, (startRow + 1));
                            col = sheet.Columns[colCounter].Heading;
                            colOfFormulaList.Add(col + (startRow + 1).ToString());
                            colCounter++;
                            // Col unit
                            excelRow[colCounter].SetValue(axis.units);
                            col = sheet.Columns[colCounter].Heading;
                            unitColOfFormulaList.Add(col + (startRow + 1).ToString());
                            colCounter++;
                        }

                        // avg
                        var avgTransStr = string.Format("{0}{1}*D4", sheet.Columns[colCounter + 1].Heading, (startRow + 1));
                        // The first column after the axes multiplies the percent sum in the next
                        // column by D4; then come the SUM of the percent cells and the SUM of the
                        // unit cells.
                        excelRow[colCounter++].Formula = avgTransStr;
                        string formulaValueStr = string.Join(",", colOfFormulaList);
                        excelRow[colCounter++].Formula = string.Format("SUM({0})", formulaValueStr);
                        formulaValueStr = string.Join(",", unitColOfFormulaList);
                        excelRow[colCounter++].Formula = string.Format("SUM({0})", formulaValueStr);
                    }
                    // colCounter restarts at column A for the next row.
                    startRow++;
                    colCounter = 0;
                }
            }
            return startRow;
        }

        /// <summary>
        /// Writes this row's BA blocks from colIndex: amount, amount/D4, unit, trans, new customer,
        /// one column per service unit, then a blank column. It then writes one SUM per formulaList
        /// entry, with {1} replaced by the 1-based row. Empty entries leave their cell blank but
        /// still advance the column. Returns the column after the last total.
        /// </summary>
        private int FillCounterBA(Worksheet mainSheet, List<DSBADTO> baInfos, int rowStartIdx, int colIndex, List<string> formulaList)
        {
            var col = "";
            var excelRow = mainSheet.Rows[rowStartIdx];
            foreach (var baItem in baInfos)
            {
                excelRow[colIndex].SetValue(baItem.amount);
                // Amount
                colIndex++;
                col = mainSheet.Columns[colIndex - 1].Heading;
                excelRow[colIndex].Formula = string.Format("{0}{1}/D4", col, (rowStartIdx + 1));
                colIndex++;
                // Unit
                excelRow[colIndex].SetValue(baItem.unit);
                colIndex++;
                // trans
                excelRow[colIndex].SetValue(baItem.trans);
                colIndex++;
                // newCustomer
                excelRow[colIndex].SetValue(baItem.newCustomer);
                colIndex++;
                // Service
                if (baItem.srvUnits != null)
                {
                    foreach (var ser in baItem.srvUnits)
                    {
                        excelRow[colIndex].SetValue(ser);
                        colIndex++;
                    }
                }
                // Blank column between BA blocks, which matches the +1 steps in the header, totals
                // and formatting code.
                colIndex++;
            }
            //Write Total formula
            string formular;
            foreach (var formularPreFix in formulaList)
            {
                formular = formularPreFix;
                formular = formular.Replace("{1}", (rowStartIdx + 1).ToString() ?? "");
                if (!string.IsNullOrEmpty(formular))
                {
                    excelRow[colIndex].Formula = string.Format("SUM({0})", formular);
                }
                colIndex++;
            }
            return colIndex;
        }

        /// <summary>
        /// Total sheets use two columns per BA: the amount, and amount/D4 wrapped in IFERROR.
        /// Returns the next free column.
        /// </summary>
        private int FillTotalBA(Worksheet mainSheet, List<DSBADTO> baInfos, int rowStartIdx, int colIndex)
        {
            var excelRow = mainSheet.Rows[rowStartIdx];
            string colPer = "";
            foreach (var baItem in baInfos)
            {
                excelRow[colIndex++].SetValue(baItem.amount);
                colPer = mainSheet.Columns[colIndex - 1].Heading;
                excelRow[colIndex++].Formula = string.Format("IFERROR({0}{1}/D4,0)", colPer, (rowStartIdx + 1));
            }
            return colIndex;
        }

        /// <summary>
        /// Writes header labels in sheet rows 5 and 6 from colIndex and returns the column after
        /// the axis headers. BAs are grouped by counterInfo in first-seen order. On total sheets
        /// each group's key is merged over its BAs' columns in row 5, coloured orange and blue in
        /// turn. When baList is null or empty nothing is written, not even the axis headers.
        /// </summary>
        private int FillDataHeader(Worksheet mainSheet
            , List<BAInfoDTO> baList
            , List<string> serviceList
            , List<string> axistList
            , int colIndex
            , bool isTotalSheet)
        {

            int startPos = colIndex;

            if (baList != null && baList.Count > 0)
            {
                var ba1Row = mainSheet.Rows[BEGIN_HEADER_ROW_IDX];
                var ba2Row = mainSheet.Rows[BEGIN_HEADER_ROW_IDX - 1];
                // BA loop 
                var counters = baList.GroupBy(b => b.counterInfo);
                Range range;
                int startR, endR;
                int colCounter = 0;
                foreach (var counter in counters)
                {
                    startR = startPos;
                    foreach (var ba in counter.ToList())
                    {

                        endR = startPos;
                        ba1Row[startPos++].Value = ba.baName;
                        //Merge cells
                        if (!isTotalSheet)
                        {
                            // The BA name is merged over its amount and amount/D4 columns in row
                            // 6; FromLTRB takes 0-based column and row indices.
                            range = mainSheet.Range.FromLTRB(startPos - 1, 5, startPos, 5);
                            range.Merge();
                            startPos++;
                            ba1Row[startPos++].Value = UNIT;
                            ba1Row[startPos++].Value = TRANS;
                            ba1Row[startPos++].Value = NEW_CUSTOMER;
                            // Service
                            for (int j = 0; j < serviceList.Count; j++)
                            {
                                ba1Row[startPos++].Value = serviceList[j];
                            }
                            // Skips the blank column; the centred, tinted range ends at the last
                            // service column.
                            startPos++;
                            range = mainSheet.Range.FromLTRB(endR, 5, startPos - 2, 5);
                            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                            range.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
                            range.Fill.BackgroundColor = SERVICE_COLOR;

                        }
                        else
                        {
                            range = mainSheet.Range.FromLTRB(startPos - 1, 5, startPos, 5);
                            range.Merge();
                            startPos++;
                        }


                    }

                    if (isTotalSheet)
                    {
                        // Cell counter
                        ba2Row[startR].Value = counter.Key;
                        // Row 5, from the group's first column to its last BA column.
                        range = mainSheet.Range.FromLTRB(startR, 4, startPos - 1, 4);
                        range.Merge();
                        range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                        if (colCounter % 2 == 0)
                        {
                            range.Fill.BackgroundColor = ORANGE_COLOR;
                        }
                        else
                        {
                            range.Fill.BackgroundColor = BLUE_COLOR;
                        }
                    }
                    colCounter += 1;
                }

                // Counter sheets get one label per column of the BA total block, five fixed labels
                // and one per service.
                if (!isTotalSheet)
                {
                    startR = startPos;
                    ba1Row[startPos++].Value = TOTAL;
                    ba1Row[startPos++].Value = NO_VAT;
                    ba1Row[startPos++].Value = "Total Unit";
                    ba1Row[startPos++].Value = "Total Trans";
                    ba1Row[startPos++].Value = "Total New Customer";
                    for (int i = 0; i < serviceList.Count; i++)
                    {
                        ba1Row[startPos++].Value = "Total " + serviceList[i];
                    }
                }

                // Axis
                startPos += 2;
                // Two blank columns come before the axes. For axes the header rows swap: the axis
                // name goes in row 5, and Value and Unit go in row 6.
                ba1Row = mainSheet.Rows[BEGIN_HEADER_ROW_IDX - 1];
                ba2Row = mainSheet.Rows[BEGIN_HEADER_ROW_IDX];
                for (int i = 0; i < axistList.Count; i++)
                {
                    ba1Row[startPos].Value = axistList[i];
                    ba2Row[startPos].Value = VALUE;
                    ba2Row[startPos + 2].Value = UNIT;

                    // The axis name is merged over its three columns in row 5, and the fill covers
                    // both header rows.
                    range = mainSheet.Range.FromLTRB(startPos, 4, startPos + 2, 4);
                    range.Merge();
                    range = mainSheet.Range.FromLTRB(startPos, 4, startPos + 2, 5);
                    if (i % 2 == 0)
                    {
                        range.Fill.BackgroundColor = ORANGE_COLOR;
                    }
                    else
                    {
                        range.Fill.BackgroundColor = BLUE_COLOR;
                    }
                    startPos += 3;
                }



            }
            return startPos;
        }
    }

}
