/*
 * Builds the CRM gift stock report in a DevExpress spreadsheet workbook. ProvideReport routes
 * through the base provider with the CRM gift command, and CheckConditionError rejects requests
 * that lack a month-to-date period. PagingSheet adds a summary sheet and an information sheet for
 * one DTO and fills them. For ordinary DTOs both sheets are copied from the template worksheets at
 * positions 0 and 1, then filled with per-gift monthly quantities and per-customer redemption
 * rows. For total DTOs the summary is grouped by counter and the information sheet becomes a
 * month-by-counter customer matrix. A running row index is passed through the fill helpers because
 * every row insertion shifts the template rows below it.
 */
namespace BriviRen.Report.Provider
{
    #region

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

    #endregion

    /// <summary>
    /// Report provider for CRMGiftReportDTO. The fill helpers address cells in two ways: A1 strings
    /// with 1-based rows, and Cells[row, column] with 0-based indexes. A row number moved between
    /// the two styles shifts by one.
    /// </summary>
    public class CRMGiftProvider : AbsProvider<CRMGiftReportDTO>
    {
        /// <summary>
        /// Month numbers copied from the request's month-to-date filter when CheckConditionError
        /// accepts the request. A failed check leaves the field as it was.
        /// </summary>
        int[] months;
        
        #region Constructor

        public CRMGiftProvider()
            : base()
        {
            // Two default sheets, matching the summary and information templates that PagingSheet
            // reads at worksheet positions 0 and 1.
            this._NUMBER_DEFAULT_SHEET = 2;
        }

        public CRMGiftProvider(List<CRMGiftReportDTO> list)
            : base(list)
        {
            // Same sheet count as the parameterless constructor; the DTO list goes to the base
            // constructor.
            this._NUMBER_DEFAULT_SHEET = 2;
        }
        #endregion

        #region public method

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored and CRM_GIFT is passed in its place, so the caller's
            // value never reaches the base class. All other arguments and both out values pass
            // straight through.
            return base.ProvideReport(report, list, requestCommand.CRM_GIFT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        #endregion

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // An empty result means the request is usable. "MTD" marks a missing or incomplete
            // month-to-date filter. The code argument is never changed.
            string error = string.Empty;

            // The checks short-circuit left to right, so Month is never read when mtd is null. sco
            // itself is dereferenced, so a null sco throws. A year of 0 counts as missing even
            // when months are given.
            if (sco.mtd == null || sco.mtd.Month == null || sco.mtd.Month.Count() == 0 || sco.mtd.year == 0)
                error = "MTD";
            else
            {
                // Written only on success; a rejected request keeps the previous months.
                months = sco.mtd.Month.ToArray();
            }
            return error;
        }

        /// <summary>
        /// Both new sheet names are built from sheetName behind fixed prefixes, and IsTotalSheet
        /// picks which fill path runs. A null section DTO leaves its new sheet without data. The
        /// method always returns true, and exceptions from the spreadsheet calls propagate to the
        /// caller.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, CRMGiftReportDTO reportDTO, string sheetName)
        {
            if (!reportDTO.IsTotalSheet)
            {
                var data = reportDTO.GiftDetail;
                var summary = reportDTO.ReportSum;

                // Column letters passed to ReportUtils.CopyFrom for each template. O is the
                // row-total column that the summary fill writes, and K is the right edge that the
                // information fill autofits to.
                string SUMMARY_FIRST_COLUMN_NAME = "O";
                string INFORMATION_FIRST_COLUMN_NAME = "K";
                var defaultSumSheet = workbook.Worksheets[0];
                var defaultInforSheet = workbook.Worksheets[1];
                Worksheet informationSheet = null;
                Worksheet summarySheet = null;
                summarySheet = workbook.Worksheets.Add("Tổng Kết - " + sheetName);
                informationSheet = workbook.Worksheets.Add("Thông Tin - " + sheetName);
                ReportUtils.CopyFrom(summarySheet, defaultSumSheet, SUMMARY_FIRST_COLUMN_NAME, -1);
                ReportUtils.CopyFrom(informationSheet, defaultInforSheet, INFORMATION_FIRST_COLUMN_NAME, -1);
                if (summary != null)
                {
                    // BeginUpdate and EndUpdate bracket each fill so the cell changes are batched.
                    // No try/finally is used, so EndUpdate is not reached if the fill throws.
                    summarySheet.Cells.BeginUpdate();
                    FillSummarySheet(summarySheet, summary);
                    summarySheet.Cells.EndUpdate();
                }

                if (data != null)
                {
                    informationSheet.Cells.BeginUpdate();
                    FillInformationSheet(informationSheet, data);
                    informationSheet.Cells.EndUpdate();
                }
            }
            else
            {
                // Total branch: only the summary sheet is copied from a template. The information
                // sheet stays blank until FillInformationTotalSheet writes its own headers, and
                // stays blank if GiftTotals is null.
                var lstGiftTotal = reportDTO.GiftTotals;
                var reportSum = reportDTO.ReportSum;

                string SUMMARY_FIRST_COLUMN_NAME = "O";
                var defaultSumSheet = workbook.Worksheets[0];
                Worksheet informationSheet = null;
                Worksheet summarySheet = null;
                summarySheet = workbook.Worksheets.Add("Tổng Kết - " + sheetName);
                informationSheet = workbook.Worksheets.Add("Thông Tin - " + sheetName);
                ReportUtils.CopyFrom(summarySheet, defaultSumSheet, SUMMARY_FIRST_COLUMN_NAME, -1);
                if (reportSum != null)
                {
                    summarySheet.Cells.BeginUpdate();
                    FillSummaryTotalSheet(summarySheet, reportSum);
                    summarySheet.Cells.EndUpdate();
                }

                if (lstGiftTotal != null)
                {
                    informationSheet.Cells.BeginUpdate();
                    // CounterHeaders decides which counter columns exist and in what order. Gift
                    // values for counters not in this list are dropped.
                    FillInformationTotalSheet(informationSheet, lstGiftTotal, reportDTO.CounterHeaders);
                    informationSheet.Cells.EndUpdate();
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the combined summary. Each of the five stock sections (opening, import, export,
        /// export adjust, store) is grouped by counter, and each group gets a label row before its
        /// gift rows. A section that is null or empty gets no rows and no total, but the six-row
        /// step past its template rows is still taken.
        /// </summary>
        private void FillSummaryTotalSheet(Worksheet sheet, CRMGiftReportSumDTO data)
        {
            // Row 8 (1-based) is the first data row of the opening section, directly under its
            // year cell A7.
            int firstIndex = 8;

            //Year
            var year = data.Year;
            // The year cells are written before any row is inserted, at the template's fixed
            // six-row spacing. Later insertions push each year cell down together with its
            // section.
            sheet.Cells["A7"].SetValue(year);
            sheet.Cells["A13"].SetValue(year);
            sheet.Cells["A19"].SetValue(year);
            sheet.Cells["A25"].SetValue(year);
            sheet.Cells["A31"].SetValue(year);
            int begin;

            //Opening
            if (data.OpeningReports != null && data.OpeningReports.Any())
            {

                // GroupBy keeps counters in order of first appearance and keeps rows within a
                // group in input order, so the sheet follows the order of OpeningReports.
                var groupOpeningCounters = data.OpeningReports.GroupBy(x => x.CounterCode);
                begin = firstIndex;
                foreach (var childCount in groupOpeningCounters)
                {
                    if (childCount.ToList() != null && childCount.ToList().Any())
                    {
                        // Rows.Insert takes a 0-based index, so firstIndex - 1 adds a row at
                        // 1-based row firstIndex and pushes the template row there downward. The
                        // label "CounterCode - CounterName" goes in column A, using the first
                        // gift's counter name, and then A:B are merged.
                        sheet.Rows.Insert(firstIndex - 1);
                        sheet.Cells[firstIndex - 1, 0].SetValue(childCount.Key + " - " + childCount.ToList()[0].CounterName);

                        sheet[$"A{firstIndex}:B{firstIndex}"].Merge();
                        // Step past the label row. FillDataTotal then inserts the gift rows below
                        // it and returns the row after the last gift.
                        firstIndex++;
                        firstIndex = FillDataTotal(sheet, childCount.ToList(), firstIndex);
                    }

                }

                // The section total lands on the template row that the insertions pushed down to
                // firstIndex. Trace: begin is 8; counter X has 2 gifts and Y has 1. That gives
                // label 8, gifts 9-10, label 11 and gift 12, so the totals go in row 13 as
                // =Sum(C8:C12). Label rows hold text only in column A, so including them leaves
                // the sums unchanged.
                SetSumFormula(sheet, "C", firstIndex, begin);
                SetSumFormula(sheet, "D", firstIndex, begin);
                SetSumFormula(sheet, "E", firstIndex, begin);
                SetSumFormula(sheet, "F", firstIndex, begin);
                SetSumFormula(sheet, "G", firstIndex, begin);
                SetSumFormula(sheet, "H", firstIndex, begin);
                SetSumFormula(sheet, "I", firstIndex, begin);
                SetSumFormula(sheet, "J", firstIndex, begin);
                SetSumFormula(sheet, "K", firstIndex, begin);
                SetSumFormula(sheet, "L", firstIndex, begin);
                SetSumFormula(sheet, "M", firstIndex, begin);
                SetSumFormula(sheet, "N", firstIndex, begin);
                SetSumFormula(sheet, "O", firstIndex, begin);

            }

            //Import
            // The six-row step skips from the previous section's total row to where this
            // section's data starts in the template. It matches the 6-row spacing of the year
            // cells A7, A13, A19, A25 and A31, so it is taken even when a section is empty.
            firstIndex = firstIndex + 6;
            // Continuing the trace, the import section starts at row 19 (13 + 6). With an empty
            // opening section it starts at row 14, directly under the year cell A13.
            if (data.ImportReports != null && data.ImportReports.Any())
            {

                var groupImportCounters = data.ImportReports.GroupBy(x => x.CounterCode);
                // begin marks the first label row of this section, so its total spans every
                // counter group in the section.
                begin = firstIndex;
                foreach (var childCount in groupImportCounters)
                {
                    if (childCount.ToList() != null && childCount.ToList().Any())
                    {
                        sheet.Rows.Insert(firstIndex - 1);
                        sheet.Cells[firstIndex - 1, 0].SetValue(childCount.Key + " - " + childCount.ToList()[0].CounterName);

                        sheet[$"A{firstIndex}:B{firstIndex}"].Merge();
                        firstIndex++;
                        firstIndex = FillDataTotal(sheet, childCount.ToList(), firstIndex); ;
                    }

                }

                SetSumFormula(sheet, "C", firstIndex, begin);
                SetSumFormula(sheet, "D", firstIndex, begin);
                SetSumFormula(sheet, "E", firstIndex, begin);
                SetSumFormula(sheet, "F", firstIndex, begin);
                SetSumFormula(sheet, "G", firstIndex, begin);
                SetSumFormula(sheet, "H", firstIndex, begin);
                SetSumFormula(sheet, "I", firstIndex, begin);
                SetSumFormula(sheet, "J", firstIndex, begin);
                SetSumFormula(sheet, "K", firstIndex, begin);
                SetSumFormula(sheet, "L", firstIndex, begin);
                SetSumFormula(sheet, "M", firstIndex, begin);
                SetSumFormula(sheet, "N", firstIndex, begin);
                SetSumFormula(sheet, "O", firstIndex, begin);

            }

            //Export
            firstIndex = firstIndex + 6;
            if (data.ExportReports != null && data.ExportReports.Any())
            {

                // Export rows follow the same per-counter layout and totals as the import section.
                var groupExportCounters = data.ExportReports.GroupBy(x => x.CounterCode);
                begin = firstIndex;
                foreach (var childCount in groupExportCounters)
                {
                    if (childCount.ToList() != null && childCount.ToList().Any())
                    {
                        sheet.Rows.Insert(firstIndex - 1);
                        sheet.Cells[firstIndex - 1, 0].SetValue(childCount.Key + " - " + childCount.ToList()[0].CounterName);

                        sheet[$"A{firstIndex}:B{firstIndex}"].Merge();
                        firstIndex++;
                        firstIndex = FillDataTotal(sheet, childCount.ToList(), firstIndex); ;
                    }

                }

                SetSumFormula(sheet, "C", firstIndex, begin);
                SetSumFormula(sheet, "D", firstIndex, begin);
                SetSumFormula(sheet, "E", firstIndex, begin);
                SetSumFormula(sheet, "F", firstIndex, begin);
                SetSumFormula(sheet, "G", firstIndex, begin);
                SetSumFormula(sheet, "H", firstIndex, begin);
                SetSumFormula(sheet, "I", firstIndex, begin);
                SetSumFormula(sheet, "J", firstIndex, begin);
                SetSumFormula(sheet, "K", firstIndex, begin);
                SetSumFormula(sheet, "L", firstIndex, begin);
                SetSumFormula(sheet, "M", firstIndex, begin);
                SetSumFormula(sheet, "N", firstIndex, begin);
                SetSumFormula(sheet, "O", firstIndex, begin);

            }

            //ExportAdjust
            firstIndex = firstIndex + 6;
            if (data.ExportAdjustReports != null && data.ExportAdjustReports.Any())
            {

                // Export-adjust rows follow the same layout, starting six rows past the export
                // total.
                var groupExportAdjustCounters = data.ExportAdjustReports.GroupBy(x => x.CounterCode);
                begin = firstIndex;
                foreach (var childCount in groupExportAdjustCounters)
                {
                    if (childCount.ToList() != null && childCount.ToList().Any())
                    {
                        sheet.Rows.Insert(firstIndex - 1);
                        sheet.Cells[firstIndex - 1, 0].SetValue(childCount.Key + " - " + childCount.ToList()[0].CounterName);

                        sheet[$"A{firstIndex}:B{firstIndex}"].Merge();
                        firstIndex++;
                        firstIndex = FillDataTotal(sheet, childCount.ToList(), firstIndex); ;
                    }

                }

                SetSumFormula(sheet, "C", firstIndex, begin);
                SetSumFormula(sheet, "D", firstIndex, begin);
                SetSumFormula(sheet, "E", firstIndex, begin);
                SetSumFormula(sheet, "F", firstIndex, begin);
                SetSumFormula(sheet, "G", firstIndex, begin);
                SetSumFormula(sheet, "H", firstIndex, begin);
                SetSumFormula(sheet, "I", firstIndex, begin);
                SetSumFormula(sheet, "J", firstIndex, begin);
                SetSumFormula(sheet, "K", firstIndex, begin);
                SetSumFormula(sheet, "L", firstIndex, begin);
                SetSumFormula(sheet, "M", firstIndex, begin);
                SetSumFormula(sheet, "N", firstIndex, begin);
                SetSumFormula(sheet, "O", firstIndex, begin);

            }

            //Store
            if (data.StoreReports != null && data.StoreReports.Any())
            {

                var groupStoreCounters = data.StoreReports.GroupBy(x => x.CounterCode);
                // Here the six-row step sits inside the check. When StoreReports is null or empty,
                // firstIndex stays at the end of the export-adjust section, and that end bounds
                // the autofit below.
                firstIndex = firstIndex + 6;
                begin = firstIndex;
                foreach (var childCount in groupStoreCounters)
                {
                    if (childCount.ToList() != null && childCount.ToList().Any())
                    {
                        sheet.Rows.Insert(firstIndex - 1);
                        sheet.Cells[firstIndex - 1, 0].SetValue(childCount.Key + " - " + childCount.ToList()[0].CounterName);

                        sheet[$"A{firstIndex}:B{firstIndex}"].Merge();
                        firstIndex++;
                        firstIndex = FillDataTotal(sheet, childCount.ToList(), firstIndex); ;
                    }

                }

                SetSumFormula(sheet, "C", firstIndex, begin);
                SetSumFormula(sheet, "D", firstIndex, begin);
                SetSumFormula(sheet, "E", firstIndex, begin);
                SetSumFormula(sheet, "F", firstIndex, begin);
                SetSumFormula(sheet, "G", firstIndex, begin);
                SetSumFormula(sheet, "H", firstIndex, begin);
                SetSumFormula(sheet, "I", firstIndex, begin);
                SetSumFormula(sheet, "J", firstIndex, begin);
                SetSumFormula(sheet, "K", firstIndex, begin);
                SetSumFormula(sheet, "L", firstIndex, begin);
                SetSumFormula(sheet, "M", firstIndex, begin);
                SetSumFormula(sheet, "N", firstIndex, begin);
                SetSumFormula(sheet, "O", firstIndex, begin);

            }

            // The autofit runs over columns A to O, from row 1 down to the row before firstIndex.
            range = sheet[string.Format("{0}{1}:{2}{3}", "A", 1, "O", firstIndex - 1)];
            range.AutoFitColumns();
        }


        /// <summary>
        /// Builds the month-by-counter matrix from scratch. It writes a title, two fixed header
        /// columns, one column per counter name from column C, and a row-total column. Each
        /// CRMGiftTotalDTO becomes one row. Rows are grouped by month in order of first appearance
        /// and are not sorted.
        /// </summary>
        private void FillInformationTotalSheet(Worksheet sheet, List<CRMGiftTotalDTO> data, List<string> counterList)
        {
            sheet.Cells["A2"].SetValue("MONTHLY DETAIL (CHI TIẾT THÁNG)");
            sheet.Cells["A2"].Font.Size = 20f;
            sheet.Cells["A2"].Font.Bold = true;
            sheet.Cells["A2"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            sheet.Cells["A4"].SetValue("MONTH (THÁNG)");
            sheet["A4:A5"].Merge();
            sheet.Cells["A4"].Font.Bold = true;
            sheet["A4:A5"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            sheet["A4:A5"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;

            sheet.Cells["B4"].SetValue("CRM PROGRAM (TÊN CHƯƠNG TRÌNH CRM)");
            sheet["B4:B5"].Merge();
            sheet.Cells["B4"].Font.Bold = true;
            sheet["B4:B5"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            sheet["B4:B5"].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;

            Dictionary<string, int> dictionaryCounter = new Dictionary<string, int>();
            // Index 2 is column C (0-based). The dictionary maps each counter name to its column
            // so values can be placed by name.
            int tempIndex = 2;
            foreach (string counterName in counterList)
            {
                // Dictionary.Add throws ArgumentException if counterList repeats a name, so the
                // header names must be unique.
                dictionaryCounter.Add(counterName, tempIndex);
                // Row index 4 is sheet row 5, under the merged group header on row 4.
                sheet.Cells[4, tempIndex].SetValue(counterName);
                sheet.Cells[4, tempIndex].Font.Bold = true;
                sheet.Cells[4, tempIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                tempIndex++;
            }

            // After the loop, tempIndex is the column right of the last counter, and it holds the
            // row total. With counters X and Y, they take C and D and the total goes in E (index
            // 4).
            sheet.Cells[4, tempIndex].SetValue("TOTAL (TỔNG CỘNG)");
            sheet.Cells[4, tempIndex].Font.Bold = true;
            sheet.Cells[4, tempIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            sheet.Cells["C4"].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");
            // Columns[tempIndex].Heading turns the 0-based index back into a letter, so the group
            // header spans C4 to the total column, for example C4:E4.
            sheet[$"C4:{sheet.Columns[tempIndex].Heading}4"].Merge();
            sheet[$"C4:{sheet.Columns[tempIndex].Heading}4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            sheet[$"C4:{sheet.Columns[tempIndex].Heading}4"].Font.Bold = true;

            // Index 5 is sheet row 6, the first data row under the counter headers.
            int rowIndex = 5;
            foreach (var dataGroupByMonth in data.GroupBy(x => x.month))
            {

                foreach (CRMGiftTotalDTO item in dataGroupByMonth)
                {
                    // The month label is repeated on every row of the group rather than merged.
                    // Its text comes from the current culture.
                    sheet.Cells[rowIndex, 0].SetValue(GetShortMonthByNumber(dataGroupByMonth.Key).ToUpper());
                    sheet.Cells[rowIndex, 1].SetValue(item.giftName);
                    foreach (CRMGiftCounterDTO counterItem in item.counterGifts)
                    {
                        // Counter names missing from the header are skipped, and a header counter
                        // missing from an item leaves its cell empty.
                        if (dictionaryCounter != null && dictionaryCounter.ContainsKey(counterItem.Name))
                        {
                            sheet.Cells[rowIndex, dictionaryCounter[counterItem.Name]].SetValue(counterItem.Value);
                        }
                    }
                    // rowIndex + 1 converts the 0-based row to its A1 row number. Trace with two
                    // counters: row index 5 gets =SUM(C6:D6) in E6.
                    sheet.Cells[rowIndex, tempIndex].Formula = $"=SUM({sheet.Columns[2].Heading}{rowIndex + 1}:{sheet.Columns[tempIndex - 1].Heading}{rowIndex + 1})";
                    rowIndex++;

                }
            }
            // After the loop, rowIndex is one past the last 0-based row, and read as a 1-based
            // number it is the last data row. With one item and two counters the range is A4:E6.
            range = sheet[string.Format("{0}{1}:{2}{3}", "A", 4, sheet.Columns[tempIndex].Heading, rowIndex)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
        }



        /// <summary>
        /// Writes one row per customer redemption, from 1-based row 5, into columns A to J under
        /// the copied template header. When ListItems is null nothing is written, but the autofit
        /// still runs over rows 1 to 4.
        /// </summary>
        private void FillInformationSheet(Worksheet sheet, CRMGiftDetailDTO data)
        {
            int rowIndex = 5;
            int beginIndex = rowIndex;
            var listItems = data.ListItems;

            if (listItems != null)
            {
                foreach (var item in listItems)
                {
                    sheet.Cells["A" + rowIndex.ToString()].SetValue(item.CustomerCode);
                    sheet.Cells["B" + rowIndex.ToString()].SetValue(item.CustomerName);
                    sheet.Cells["C" + rowIndex.ToString()].SetValue(item.GiftName);
                    sheet.Cells["D" + rowIndex.ToString()].SetValue(item.Description);

                    sheet.Cells["E" + rowIndex.ToString()].SetValue(item.Quantity);
                    // The format sections are positive;negative;zero, so a zero quantity shows as
                    // a dash.
                    sheet.Cells["E" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    sheet.Cells["F" + rowIndex.ToString()].SetValue(item.PointBefore);
                    // Points keep two decimals, and zero again shows as a dash.
                    sheet.Cells["F" + rowIndex.ToString()].NumberFormat = "#,##0.00;-#,##0.00;-";
                    sheet.Cells["G" + rowIndex.ToString()].SetValue(item.PointAfter);
                    sheet.Cells["G" + rowIndex.ToString()].NumberFormat = "#,##0.00;-#,##0.00;-";
                    sheet.Cells["H" + rowIndex.ToString()].SetValue(item.UseDate);
                    // A fixed custom format, so the date is shown day first whatever the culture.
                    sheet.Cells["H" + rowIndex.ToString()].NumberFormat = "dd/MM/yyyy";
                    sheet.Cells["I" + rowIndex.ToString()].SetValue(item.BAName);
                    sheet.Cells["J" + rowIndex.ToString()].SetValue(item.PersonalId);
                    rowIndex++;
                }
                // Borders and left alignment cover only the written rows, in columns A to J.
                range = sheet[string.Format("{0}{1}:{2}{3}", "A", beginIndex, "J", rowIndex - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
            // The autofit reaches column K, the same letter PagingSheet passes when copying the
            // information template.
            range = sheet[string.Format("{0}{1}:{2}{3}", "A", 1, "K", rowIndex - 1)];
            range.AutoFitColumns();
        }

        /// <summary>
        /// Fills the per-sheet summary. FillData fills the five sections in sequence, each with its
        /// gift rows and its own total row, and a six-row step separates the sections. Unlike the
        /// total version there are no counter label rows, and the store step is taken even when
        /// that list is null.
        /// </summary>
        private void FillSummarySheet(Worksheet sheet, CRMGiftReportSumDTO data)
        {
            int firstIndex = 8;

            //Year
            var year = data.Year;
            sheet.Cells["A7"].SetValue(year);
            sheet.Cells["A13"].SetValue(year);
            sheet.Cells["A19"].SetValue(year);
            sheet.Cells["A25"].SetValue(year);
            sheet.Cells["A31"].SetValue(year);

            //Opening
            List<CRMGiftReportInvDTO> openings = data.OpeningReports;
            // Trace: three openings fill rows 8-10 and their total lands in row 11, so imports
            // start at row 17. A null list writes nothing and returns 8, so imports start at row
            // 14.
            firstIndex = FillData(sheet, openings, firstIndex);

            //Import
            List<CRMGiftReportInvDTO> imports = data.ImportReports;
            firstIndex = firstIndex + 6;
            firstIndex = FillData(sheet, imports, firstIndex);

            //Export
            List<CRMGiftReportInvDTO> exports = data.ExportReports;
            firstIndex = firstIndex + 6;
            firstIndex = FillData(sheet, exports, firstIndex);

            //ExportAdjust
            List<CRMGiftReportInvDTO> exportAdjust = data.ExportAdjustReports;
            firstIndex = firstIndex + 6;
            firstIndex = FillData(sheet, exportAdjust, firstIndex);

            //Store
            List<CRMGiftReportInvDTO> stores = data.StoreReports;
            firstIndex = firstIndex + 6;
            firstIndex = FillData(sheet, stores, firstIndex);

            range = sheet[string.Format("{0}{1}:{2}{3}", "A", 1, "O", firstIndex - 1)];
            range.AutoFitColumns();
        }

        /// <summary>
        /// Inserts one sheet row per gift at the 1-based row index and writes each gift's code,
        /// name and monthly quantities. It returns the row after the last gift. It writes no total
        /// row, because FillSummaryTotalSheet places one total after all counter groups of a
        /// section. A null list inserts nothing and returns index unchanged.
        /// </summary>
        private int FillDataTotal(Worksheet sheet, List<CRMGiftReportInvDTO> data, int index)
        {
            string tempColName = String.Empty;
            int rowIndex = index;
            int beginIndex = rowIndex;
            if (data != null)
            {
                // Inserting all rows before writing keeps the template rows below, such as the
                // section total row and the next year cell, underneath the new data.
                sheet.Rows.Insert(rowIndex - 1, data.Count());
                foreach (var item in data)
                {
                    sheet.Cells["A" + rowIndex.ToString()].SetValue(item.GiftCode);

                    sheet.Cells["B" + rowIndex.ToString()].SetValue(item.GiftName);

                    if (item.MonthItems != null)
                    {
                        foreach (var monthItem in item.MonthItems)
                        {
                            // Months 1 to 12 map to columns C to N. Any other month gives an empty
                            // name, and its quantity is dropped. A month repeated in MonthItems
                            // overwrites the earlier value.
                            tempColName = this.GetColumnName(monthItem.Month);
                            if (!String.IsNullOrEmpty(tempColName))
                            {
                                sheet.Cells[tempColName + rowIndex.ToString()].SetValue(monthItem.Quantity);
                                sheet.Cells[tempColName + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                            }
                        }
                    }
                    // Row total over the twelve month columns; for example, row 9 gets
                    // =Sum(C9:N9).
                    sheet.Cells["O" + rowIndex.ToString()].Formula = string.Format("=Sum(C{0}:N{0})", rowIndex);
                    sheet.Cells["O" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    rowIndex++;
                }
                range = sheet[string.Format("{0}{1}:{2}{3}", "A", beginIndex, "O", rowIndex - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            }
            return rowIndex;
        }

        /// <summary>
        /// Writes rows exactly like FillDataTotal, then adds a total row directly below the data
        /// covering columns C to O. It returns that total row's index, and the caller steps six
        /// rows on from there. A null list writes nothing and returns index.
        /// </summary>
        private int FillData(Worksheet sheet, List<CRMGiftReportInvDTO> data, int index)
        {
            string tempColName = String.Empty;
            int rowIndex = index;
            int beginIndex = rowIndex;
            if (data != null)
            {
                sheet.Rows.Insert(rowIndex - 1, data.Count());
                foreach (var item in data)
                {
                    sheet.Cells["A" + rowIndex.ToString()].SetValue(item.GiftCode);

                    sheet.Cells["B" + rowIndex.ToString()].SetValue(item.GiftName);

                    if (item.MonthItems != null)
                    {
                        foreach (var monthItem in item.MonthItems)
                        {
                            tempColName = this.GetColumnName(monthItem.Month);
                            if (!String.IsNullOrEmpty(tempColName))
                            {
                                sheet.Cells[tempColName + rowIndex.ToString()].SetValue(monthItem.Quantity);
                                sheet.Cells[tempColName + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                            }
                        }
                    }
                    sheet.Cells["O" + rowIndex.ToString()].Formula = string.Format("=Sum(C{0}:N{0})", rowIndex);
                    sheet.Cells["O" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    rowIndex++;
                }
                range = sheet[string.Format("{0}{1}:{2}{3}", "A", beginIndex, "O", rowIndex - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                // With rows 8-10 written, rowIndex is 11, so each column gets a sum over rows 8 to
                // 10 placed in row 11.
                this.SetSumFormula(sheet, "C", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "D", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "E", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "F", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "G", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "H", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "I", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "J", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "K", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "L", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "M", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "N", rowIndex, beginIndex);
                this.SetSumFormula(sheet, "O", rowIndex, beginIndex);
            }
            return rowIndex;
        }

        /// <summary>
        /// Puts into cell column+rowIndex a sum over the same column from startIndex to rowIndex -
        /// 1, so the total row itself is excluded. For example, ("C", 13, 8) writes =Sum(C8:C12)
        /// into C13. The format shows zero totals as a dash.
        /// </summary>
        private void SetSumFormula(Worksheet sheet, string column, int rowIndex, int startIndex)
        {
            sheet.Cells[column + rowIndex.ToString()].Formula = string.Format("=Sum({2}{0}:{2}{1})", startIndex, rowIndex - 1, column);
            sheet.Cells[column + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
        }

        /// <summary>
        /// Maps a month number to its summary column: January is C and December is N. This leaves A
        /// and B for the gift code and name, and O for the row total. Anything outside 1 to 12
        /// returns the empty string, which callers treat as "skip".
        /// </summary>
        private string GetColumnName(int month)
        {
            string columnName = string.Empty;
            switch (month)
            {
                case 1:
                    columnName = "C";
                    break;
                case 2:
                    columnName = "D";
                    break;
                case 3:
                    columnName = "E";
                    break;
                case 4:
                    columnName = "F";
                    break;
                case 5:
                    columnName = "G";
                    break;
                case 6:
                    columnName = "H";
                    break;
                case 7:
                    columnName = "I";
                    break;
                case 8:
                    columnName = "J";
                    break;
                case 9:
                    columnName = "K";
                    break;
                case 10:
                    columnName = "L";
                    break;
                case 11:
                    columnName = "M";
                    break;
                case 12:
                    columnName = "N";
                    break;
                default:
                    columnName = string.Empty;
                    break;
            }
            return columnName;
        }

        string GetShortMonthByNumber(int number)
        {
            string shortNameMonth = string.Empty;
            // GetAbbreviatedMonthName accepts 1 to 13 and throws ArgumentOutOfRangeException for
            // anything else. Under a twelve-month calendar, 13 gives an empty string. The name
            // follows the culture of the thread building the report.
            shortNameMonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(number);

            return shortNameMonth;
        }
    }
}
