/*
 * Turns an on-shelf availability report into a DevExpress worksheet with one row per product, one
 * quantity column per counter and a per-row total, followed by availability percentages.
 * ProvideReport always sends the OnShelfAvVALVORIA command, and CheckConditionError rejects a
 * request that has no month-to-date selection. PagingSheet adds a new sheet on each call, pastes
 * the first sheet's used range at row 3 as its header and writes product rows from row 4. It then
 * calls FillDataHeader, FillDataClass, FillCategoryPercent and FillCategoryLabel, which all share
 * its row-4 start, last product row, inclusive day count and total column index. Percentages are
 * written as formulas of the form 1 − summed quantity / (products × days).
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Provider;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.UserCtrls;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using requestCommand = BriviRen.WSProxy.WcfReportService.requestCommand;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Provider whose fixed product columns run from A to H; counter columns start at I (index 9)
    /// in every method below.
    /// </summary>
    public class OnShelfAvailabilityVALVORIAProvider: AbsProvider<OnSheftAvSheetReportDTO>
    {
        public OnShelfAvailabilityVALVORIAProvider(): base()
        {
            // Column H holds Status, the last of the fixed columns A–H that PagingSheet writes for
            // each product; both constructors set the same label.
            _LAST_COLUNM_LABLE = "H";
        }

        public OnShelfAvailabilityVALVORIAProvider(List<OnSheftAvSheetReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "H";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Always forces the OnShelfAvVALVORIA command and drops any filters, whatever the caller
            // passed.
            return base.ProvideReport(report, list, requestCommand.OnShelfAvVALVORIA, counterSender, out code, out error, isTest, workbook, null);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            string error = string.Empty;

            // Returns "MTD" when there is no month-to-date selection: a null mtd, a null or empty
            // month list, or a year of zero. An empty string means the conditions pass, and code
            // is never changed here.
            if(sco.mtd == null || sco.mtd.Month == null || sco.mtd.Month.Count() == 0 || sco.mtd.year == 0)
            {
                error = "MTD";
            }
            return error;
        }

        public override bool PagingSheet(IWorkbook workbook, OnSheftAvSheetReportDTO reportDTO, string sheetName)
        {          
            // Each product is expected to carry its counters in the same order and count, because
            // lstData[0].Items alone supplies the counter list for the percentage formulas and
            // label rows.
            List<OnShelfAvailabilityReportDTO> lstData = reportDTO.ReportList;
            Worksheet curSheet = workbook.Worksheets[0];
            Worksheet sheet = null;

            // A new sheet is added on each call; the used range of the first sheet acts as a
            // template and is pasted, values and formats, from A3.
            sheet = workbook.Worksheets.Add(sheetName);
            Range range = curSheet.GetDataRange();
            Range dataRang2 = sheet[string.Format("A3:{0}{1}", GetEndColLabel(), 3)];
            dataRang2.CopyFrom(range, PasteSpecial.All);
            // Row 3 holds the headers and product rows start at 4; index 9 is column I, the first
            // counter column.
            int curRow = 3;
            int curIndex = 9;
            string colLabel = null;
            string sumFormula;
            int distance;

            #region Header rows
            // Counter brief names go across row 3 from column I, and they line up with the
            // quantity columns only if listed in the same order as each product's Items. When the
            // list is null or empty, "Total" lands in I3.
            if (reportDTO.counterBriefNames != null && reportDTO.counterBriefNames.Count > 0)
            {
                foreach (string counter in reportDTO.counterBriefNames)
                {
                    colLabel = BriviRen.Common.Report.ReportUtils.ConvertIndexToColunmName(curIndex);
                    sheet.Cells[string.Concat(colLabel, curRow)].SetValue(counter);
                    curIndex++;
                }
            }
            #endregion

            #region Summarize product group
            // OrderBy is stable, so products in the same category keep their input order.
            var gClassProd = lstData.OrderBy(c => c.Catergory);
            colLabel = BriviRen.Common.Report.ReportUtils.ConvertIndexToColunmName(curIndex);
            sheet.Cells[string.Concat(colLabel, curRow)].SetValue("Total");
            curRow++;

            // Cell writes from here up to EndUpdate are batched in one update block.
            sheet.Cells.BeginUpdate();
            foreach (var item in gClassProd)
            {

                    sheet.Cells[string.Format("A{0}", curRow)].SetValue(item.UPC);
                    sheet.Cells[string.Format("B{0}", curRow)].SetValue(item.SAPCode);
                    sheet.Cells[string.Format("C{0}", curRow)].SetValue(item.MaterialDescription);
                    sheet.Cells[string.Format("D{0}", curRow)].SetValue(item.Catergory);
                    sheet.Cells[string.Format("E{0}", curRow)].SetValue(item.Price);
                    sheet.Cells[string.Format("E{0}", curRow)].NumberFormat = "#,##0;-#,##0;-";
                    sheet.Cells[string.Format("F{0}", curRow)].SetValue(item.ItemClass);
                    sheet.Cells[string.Format("G{0}", curRow)].SetValue(item.DescriptionStatus);
                sheet.Cells[string.Format("H{0}", curRow)].SetValue(item.Status);

                // Each row restarts at column I, so its total column sits right after its own last
                // counter.
                curIndex = 9;

                    foreach (OnShelfCounterDTO itemCounter in item.Items)
                    {                        
                        int? count = itemCounter.Quantity;
                        colLabel = BriviRen.Common.Report.ReportUtils.ConvertIndexToColunmName(curIndex);
                        sheet.Cells[string.Concat(colLabel, curRow)].SetValue(count);
                        curIndex++;
                    }

                    // Example: three counters fill I, J and K, so row 4 gets "Sum(I4:K4)" in L4;
                    // colLabel still names the last counter column when the formula is built, and
                    // curIndex then points at the total column.
                    sumFormula = string.Format("Sum(I{0}:{1}{2})", curRow, colLabel, curRow);
                    colLabel = BriviRen.Common.Report.ReportUtils.ConvertIndexToColunmName(curIndex);
                    var addr = string.Format("{0}{1}", colLabel, curRow);

                    sheet.Cells[addr].Formula = sumFormula;

                curRow++;
            }

            // colLabel now names the last product row's total column, so the number format covers
            // every counter and total cell of the product rows.
            range = sheet[string.Format("I4:{0}{1}", colLabel, curRow - 1)];
            range.NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";

            // Leaves curRow on the last product row, e.g. rows 4 and 5 give 5, which the helpers
            // take as endRow.
            curRow--;
            #endregion

            #region Pater calculation
            if (lstData.Count != 0)
            {
                // Inclusive day count: from the 1st to the 31st of a month Days is 30, plus one
                // gives 31.
                distance = reportDTO.ToDate.Subtract(reportDTO.FromDate).Days;
                distance = distance + 1;
                FillDataHeader(sheet, lstData[0].Items, distance, 4, curRow);

                // GroupBy keeps the order in which each class or category first appears in
                // lstData, the unsorted list, so the blocks follow that order rather than the
                // sorted rows.
                var group = lstData.GroupBy(x => x.ItemClass);

                List<string> lstClass = group.Select(x => x.Key).ToList();
                FillDataClass(sheet, lstClass, lstData[0].Items, distance, 4, curRow, curIndex);

                var grCategory = lstData.GroupBy(x => x.Catergory);
                List<string> lstCategory = grCategory.Select(c => c.Key).ToList();
                // The category block is laid out from this raised row; see FillCategoryPercent for
                // where it lands.
                curRow++;
                FillCategoryPercent(sheet, lstCategory, lstData[0].Items, distance, 4, curRow, curIndex);
                // Category names go in the column four to the right of the total column, from row
                // 4 down; with the total in L they land in P.
                FillCategoryLabel(sheet, lstCategory, 4, curIndex + 4);
            }
            int index = 3;
            // Copies the format of the row-3 cell in the end column across row 3 up to the total
            // column, so counter headers and "Total" take that template cell's look, then forces
            // black text.
            Range range2 = sheet.Cells[string.Concat(GetEndColLabel(), index)];
            Range range1 = sheet[string.Format("{0}{1}:{2}{3}", GetEndColLabel(), 3, colLabel, 3)];
            range1.CopyFrom(range2, PasteSpecial.Formats);
            range1.Font.Color = System.Drawing.Color.Black;

            // curRow is one past the last product row here, so this range covers exactly the
            // product rows from A to the total column.
            range = sheet[string.Format("A4:{0}{1}", colLabel, curRow - 1)];
            range.Borders.InsideVerticalBorders.Color = System.Drawing.Color.Black;
            range.Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thick;
            range.Borders.SetOutsideBorders(System.Drawing.Color.Black, BorderLineStyle.Thick);

            range.AutoFitColumns();
            // Format monney
            BriviRen.Common.Report.ReportUtils.FormatRange(sheet, new string[] { string.Format("E4:E{0}", curRow) }, "#,##0;-#,##0;-");

            // Set alignment
            var tempRange = sheet[string.Format("F4:F{0}", curRow - 1)];
            // Centers column F, the item class, for the product rows.
            tempRange.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;

            sheet.Cells.EndUpdate();

            #endregion
            // Returns true in every path that completes.
            return true;
        }

        /// <summary>
        /// Writes the class block right below the products: a "Class"/"OSA" label row with counter
        /// codes from column I, one row per class, then a Total row. numberOfDay is the inclusive
        /// day count, startRow and endRow bound the product rows and totalIndex is the per-row
        /// total column.
        /// </summary>
        private void FillDataClass(Worksheet mainSheet, List<string> lsClass, List<OnShelfCounterDTO> list, int numberOfDay, int startRow, int endRow, int totalIndex)
        {
            // fill first row & class & OSA
            int rowIndex = endRow + 1;
            mainSheet.Cells[string.Format("B{0}", rowIndex)].Value = "Class";
            mainSheet.Cells[string.Format("C{0}", rowIndex)].Value = "OSA";

            rowIndex++;

            // Placeholders are class, total column, counter count and days, so OSA is 1 − summed
            // totals / (products in class × counters × days); e.g. 2 products, 3 counters, 31 days
            // and totals summing 18 give 1 − 18/186 ≈ 90%.
            string sumFormula = "1-SUMIF(F:F,\"{0}\",{1}:{1})/(COUNTIF(F:F,\"{0}\")*{2}*{3})";
            // Per-counter variant limited to rows startRow..endRow with absolute row references;
            // e.g. 2 products, 31 days and 6 in the column give 1 − 6/62 ≈ 90%.
            string sumFormula1 = "1-SUMIF($F${0}:$F${1},\"{2}\",{3}${0}:{3}${1})/(COUNTIF($F${0}:$F${1},\"{2}\")*{4})";
            string sumColLabel = ReportUtils.ConvertIndexToColunmName(totalIndex);

            int colIndex = 9;
            string sumColCounterLabel = "";

            FillHeaderCounter(mainSheet, list, rowIndex - 1, colIndex);
            foreach (string str in lsClass)
            {
                mainSheet.Cells[string.Format("B{0}", rowIndex)].Value = str;
                mainSheet.Cells[string.Format("C{0}", rowIndex)].Formula = string.Format(sumFormula, str, sumColLabel, list.Count, numberOfDay);
                mainSheet.Cells[string.Format("C{0}", rowIndex)].NumberFormat = "0%";

                colIndex = 9;
                foreach (OnShelfCounterDTO counter in list)
                {
                    sumColCounterLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
                    mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].Formula = string.Format(sumFormula1, startRow, endRow, str, sumColCounterLabel, numberOfDay);
                    mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].NumberFormat = "0%";
                    colIndex++;
                }
                rowIndex++;
            }

            // Fill Total
            mainSheet.Cells[string.Format("B{0}", rowIndex)].Value = "Total";
            // Copies the current value of row 2 in the total column, not its formula, so the Total
            // row holds no reference back to row 2.
            mainSheet.Cells[string.Format("C{0}", rowIndex)].Value = mainSheet.Cells[string.Format("{0}2", sumColLabel)].Value;
            mainSheet.Cells[string.Format("C{0}", rowIndex)].NumberFormat = "0%";

            colIndex = 9;
            foreach (OnShelfCounterDTO counter in list)
            {
                sumColCounterLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
                // Each counter column likewise gets the value of its row-2 overall percentage.
                mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].Value = mainSheet[string.Format("{0}2", sumColCounterLabel)].Value;
                mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].NumberFormat = "0%";
                colIndex++;
            }
        }

        /// <summary>
        /// Same layout as the class block but grouped by category in column D and with no Total
        /// row; the whole-column formula uses the counter count and day like FillDataClass.
        /// </summary>
        private void FillCategoryPercent(Worksheet mainSheet, List<string> lstCategory, List<OnShelfCounterDTO> listCounter, int day, int startRow, int endRow, int totalIndex)
        {
            // Category block starts 8 rows below endRow. This call receives curRow already raised
            // by one, so the block lands 9 rows after the last product, or lower when the class
            // block above reaches further down, so the header row sits just below the last used row.
            int rowIndex = Math.Max(endRow + 8, mainSheet.GetDataRange().BottomRowIndex + 3);
            // Same shape as the class formulas, with column D (category) in place of F.
            string sumFormula = "1-SUMIF(D:D,\"{0}\",{1}:{1})/(COUNTIF(D:D,\"{0}\")*{2}*{3})";
            string sumFormula1 = "1-SUMIF($D${0}:$D${1},\"{2}\",{3}${0}:{3}${1})/(COUNTIF($D${0}:$D${1},\"{2}\")*{4})";
            string sumColLabel = ReportUtils.ConvertIndexToColunmName(totalIndex);

            int colIndex = 9;
            string sumColCounterLabel = "";

            FillHeaderCounter(mainSheet, listCounter, rowIndex - 1, colIndex);
            foreach (string str in lstCategory)
            {
                mainSheet[string.Format("B{0}", rowIndex)].Value = str;
                mainSheet[string.Format("C{0}", rowIndex)].Formula = string.Format(sumFormula, str, sumColLabel, listCounter.Count, day);
                mainSheet[string.Format("C{0}", rowIndex)].NumberFormat = "0%";

                colIndex = 9;
                foreach (OnShelfCounterDTO counter in listCounter)
                {
                    sumColCounterLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
                    mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].Formula = string.Format(sumFormula1, startRow, endRow, str, sumColCounterLabel, day);
                    mainSheet.Cells[string.Concat(sumColCounterLabel, rowIndex)].NumberFormat = "0%";
                    colIndex++;
                }
                rowIndex++;
            }
        }

        private void FillDataHeader(Worksheet mainSheet, List<OnShelfCounterDTO> listCounter, int day, int startRow, int endRow)
        {
            mainSheet.Cells["H2"].Formula = string.Format("SUM(H{0}:H{1})", startRow, endRow);

            int colIndex = 9;
            string colLabel = "";
            string sumFormula = "1-SUM({0}{1}:{0}{2})/(H2*{3})";
            string sumFormula1;
            string previousColLabel;

            foreach (OnShelfCounterDTO counter in listCounter)
            {
                colLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
                mainSheet.Cells[string.Format("{0}2", colLabel)].Formula = string.Format(sumFormula, colLabel, startRow, endRow, day);
                mainSheet.Cells[string.Format("{0}2", colLabel)].NumberFormat = "0%";
                colIndex += 1;
            }

            sumFormula1 = "1-SUM({0}{1}:{0}{2})/(H2*{3}*COUNTA(I3:{4}3))";
            colLabel = ReportUtils.ConvertIndexToColunmName(colIndex); //index of total column
            previousColLabel = ReportUtils.ConvertIndexToColunmName(colIndex - 1);
            mainSheet.Cells[string.Format("{0}2", colLabel)].Formula = string.Format(sumFormula1, colLabel, startRow, endRow, day, previousColLabel);
            mainSheet.Cells[string.Format("{0}2", colLabel)].NumberFormat = "0%";
        }

        /// <summary>
        /// Writes each counter's CounterCode across rowIndex from colIndex, forming the label row
        /// for the class and category blocks.
        /// </summary>
        private void FillHeaderCounter(Worksheet mainSheet, List<OnShelfCounterDTO> listCounter, int rowIndex, int colIndex)
        {
            string colLabel = "";

            foreach (OnShelfCounterDTO counter in listCounter)
            {
                colLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
                mainSheet.Cells[string.Concat(colLabel, rowIndex)].SetValue(counter.CounterCode);
                colIndex++;
            }
        }

        /// <summary>
        /// Lists the categories down one column from rowIndex, one per row, in the order given.
        /// </summary>
        private void FillCategoryLabel(Worksheet mainSheet, List<string> lstCategory, int rowIndex, int colIndex)
        {
            string colLabel = "";

            colLabel = ReportUtils.ConvertIndexToColunmName(colIndex);
            int curIndex = rowIndex;
            foreach (string str in lstCategory)
            {
                mainSheet.Cells[string.Concat(colLabel, curIndex)].SetValue(str);
                curIndex++;
            }
        }
    }
}
