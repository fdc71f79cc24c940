/*
 * Builds a CRM gift report workbook by adding a summary sheet and an information sheet for each
 * CRMGiftReportDTO. Most of these sheets start as copies of the first two template worksheets. A
 * regular DTO gets a five-section summary (OpeningReports, ImportReports, ExportReports,
 * ExportAdjustReports, StoreReports), with one row per gift and one column per month, plus a
 * customer detail list. A total DTO gets the same sections, but with the gifts grouped under a
 * heading row for each counter. Its information sheet is built without a template, as a
 * month-by-program matrix with one column per counter. Rows are inserted into the copied template
 * as data is written, so each fill method takes a 1-based row cursor and returns where the caller
 * continues; totals are spreadsheet SUM formulas rather than computed values.
 */
using System.Collections.Generic;
using BriviRen.Common;
using BriviRen.Common.Report;
using System.Linq;
using System;
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.OutstandingReport;
using BriviRen.WSProxy.WcfReportService;
using System.Globalization;

namespace BriviRen.Report.Provider
{
    public class CRMGiftVALVORIAProvider : AbsProvider<CRMGiftReportDTO>
    {
        /// <summary>
        /// Holds the requested months, filled by CheckConditionError when the month/year condition
        /// holds; left unset otherwise.
        /// </summary>
        private int[] months;

        /// <summary>
        /// Both constructors set the base class's default sheet count to 2, matching the two
        /// template worksheets (indexes 0 and 1) that PagingSheet copies from.
        /// </summary>
        public CRMGiftVALVORIAProvider()
        {
            _NUMBER_DEFAULT_SHEET = 2;
        }

        public CRMGiftVALVORIAProvider(List<CRMGiftReportDTO> list)
            : base(list)
        {
            _NUMBER_DEFAULT_SHEET = 2;
        }

        /// <summary>
        /// Whatever command the caller passes is replaced by requestCommand.ReportMonthly before
        /// delegating to the base implementation; every other argument, including the out code and
        /// error, is forwarded unchanged.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<BriviRen.Common.Report.Template.AbsConditionTemplate> list, requestCommand command,
            string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<BriviRen.Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.ReportMonthly, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns "MTD" when the MTD condition is missing, has a null or empty month list, or has
        /// a year of 0; otherwise returns an empty string and stores the months. The ref code
        /// parameter is never written here.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            string fileName = string.Empty;
            if (sco.mtd == null || sco.mtd.Month == null || sco.mtd.Month.Count() == 0 || sco.mtd.year == 0)
            {
                fileName = "MTD";
            }
            else
            {
                // ToArray takes a snapshot, so later changes to the SCO's month collection do not
                // reach this field.
                months = sco.mtd.Month.ToArray();
            }
            return fileName;
        }

        /// <summary>
        /// Định nghĩa việc tạo sheet phân trang dữ liệu
        /// </summary>
        /// <param name="workbook">Đối tượng workbook</param>
        /// <param name="reportDTO">Đối tượng chứa dữ liệu của sheet</param>
        /// <param name="sheetName">Tên sheet</param>
        public override bool PagingSheet(IWorkbook workbook, CRMGiftReportDTO reportDTO, string sheetName)
        {
            //Nếu không phải là sheet tổng kết
            if (!reportDTO.IsTotalSheet)
            {
                // Detail branch: both new sheets are cloned from templates, then filled only for
                // the parts of the DTO that are present, so a null ReportSum or GiftDetail leaves
                // that sheet as a bare template copy.
                CRMGiftDetailDTO giftDetail = reportDTO.GiftDetail;
                CRMGiftReportSumDTO sum = reportDTO.ReportSum;

                // The two column constants are passed to the two template copies below, one for
                // each sheet.
                string columnFrom = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P;
                string columnTo = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L;

                // Templates are read by position, so the first two worksheets must stay the
                // summary template and the information template; the new sheets are appended after
                // them.
                Worksheet sheet_tmp = workbook.Worksheets[0];
                Worksheet sheet_tmp2 = workbook.Worksheets[1];
                Worksheet sheet = null;
                Worksheet sheetInformation = null;

                // Each DTO's pair of sheets is told apart by the sheetName suffix supplied by the
                // caller.
                sheet = workbook.Worksheets.Add("Tổng Kết - " + sheetName);
                sheetInformation = workbook.Worksheets.Add("Thông Tin - " + sheetName);
                ReportUtils.CopyFrom(sheet, sheet_tmp, columnFrom, -1);
                ReportUtils.CopyFrom(sheetInformation, sheet_tmp2, columnTo, -1);

                if (sum != null)
                {
                    // BeginUpdate and EndUpdate bracket the fill so that the many cell writes and
                    // row inserts are batched.
                    sheet.Cells.BeginUpdate();
                    FillSummarySheet(sheet, sum);
                    sheet.Cells.EndUpdate();
                }

                if (giftDetail != null)
                {
                    sheetInformation.Cells.BeginUpdate();
                    FillInformationSheet(sheetInformation, giftDetail);
                    sheetInformation.Cells.EndUpdate();
                }
            }
            else
            {
                // Total branch: the summary sheet still comes from template 0, but the information
                // sheet is added empty, and FillInformationTotalSheet writes its headers, layout
                // and borders itself, with counter columns taken from CounterHeaders.
                List<CRMGiftTotalDTO> giftTotals = reportDTO.GiftTotals;
                CRMGiftReportSumDTO sum = reportDTO.ReportSum;

                string columnFrom = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P;

                Worksheet sheet_tmp = workbook.Worksheets[0];
                Worksheet sheet = null;
                Worksheet sheetInformation = null;

                sheet = workbook.Worksheets.Add("Tổng Kết - " + sheetName);
                sheetInformation = workbook.Worksheets.Add("Thông Tin - " + sheetName);
                ReportUtils.CopyFrom(sheet, sheet_tmp, columnFrom, -1);

                if (sum != null)
                {
                    sheet.Cells.BeginUpdate();
                    FillSummaryTotalSheet(sheet, sum);
                    sheet.Cells.EndUpdate();
                }

                // A null GiftTotals leaves the information sheet completely blank.
                if (giftTotals != null)
                {
                    sheetInformation.Cells.BeginUpdate();
                    FillInformationTotalSheet(sheetInformation, giftTotals, reportDTO.CounterHeaders);
                    sheetInformation.Cells.EndUpdate();
                }
            }
            
            // Returns true on every path that reaches the end.
            return true;
        }

        /// <summary>
        /// Uses the same five-section layout as FillSummarySheet, but within each section the rows
        /// are grouped by CounterCode. Each counter gets a merged "code - name" heading row
        /// followed by its gift rows, and one totals row closes the section. Each section starts 6
        /// rows after the previous section's totals row.
        /// </summary>
        private void FillSummaryTotalSheet(Worksheet sheet, CRMGiftReportSumDTO data)
        {
            // Row 8 is the first data row of the opening section; index is a 1-based row number
            // throughout, while Rows.Insert and Cells[row, col] take 0-based indexes, hence every
            // "index - 1".
            int index = 8;
            string year = data.Year;

            // The year goes into the five section header cells before any insert; later inserts
            // push these cells down with the template rows they sit in, so these fixed addresses
            // are only correct at this point.
            sheet.Cells["A7"].SetValue(year);
            sheet.Cells["A13"].SetValue(year);
            sheet.Cells["A19"].SetValue(year);
            sheet.Cells["A25"].SetValue(year);
            sheet.Cells["A31"].SetValue(year);

            //Tồn đầu
            if (data.OpeningReports != null && data.OpeningReports.Any())
            {
                // GroupBy keeps groups in the order each CounterCode first appears, so counters
                // print in input order, and entries of one counter need not be adjacent in the
                // list.
                IEnumerable<IGrouping<string, CRMGiftReportInvDTO>> openingCounter = data.OpeningReports.GroupBy(x => { return x.CounterCode; });
                // beginSum spans the whole section, heading rows included; headings hold text only
                // in A:B, so they add nothing to the D..P sums.
                int beginSum = index;
                foreach (var item in openingCounter)
                {
                    if (item.ToList() != null && item.ToList().Any())
                    {
                        // A blank row is inserted for the heading so the template row now at index
                        // (the section's totals row) moves down instead of being overwritten.
                        sheet.Rows.Insert(index - 1);
                        // The counter name is taken from the group's first entry.
                        sheet.Cells[index - 1, 0].SetValue(item.Key + " - " + item.ToList()[0].CounterName);

                        sheet[string.Format("A{0}:B{0}", index)].Merge();
                        index++;

                        // FillDataTotal inserts one row per gift and returns the row just below
                        // them, which becomes the next heading row or, after the last counter, the
                        // totals row. Trace: index 8, one counter with 2 gifts → heading on 8,
                        // gifts on 9 and 10, index becomes 11.
                        index = this.FillDataTotal(sheet, item.ToList(), index);
                    }
                }

                // Totals for the month columns and the row total P go on row index over
                // beginSum..index-1, e.g. D11 = Sum(D8:D10). They are skipped entirely when the
                // section is empty, leaving the template's totals row as it was.
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index, beginSum);
            }

            //Imports
            // Skips the 5 template rows between the previous section's total row and this
            // section's first data row. Example: opening totals on row 11, so imports start at
            // 17. The jump is taken even when a section is empty, because its template rows stay.
            index += 6;
            if (data.ImportReports != null && data.ImportReports.Any())
            {
                // Same heading, gift rows and totals as the opening section, applied to
                // ImportReports.
                IEnumerable<IGrouping<string, CRMGiftReportInvDTO>> returnsCounters = data.ImportReports.GroupBy(x => { return x.CounterCode; });
                int beginSum = index;
                foreach (var item in returnsCounters)
                {
                    if (item.ToList() != null && item.ToList().Any())
                    {
                        sheet.Rows.Insert(index - 1);
                        sheet.Cells[index - 1, 0].SetValue(item.Key + " - " + item.ToList()[0].CounterName);

                        sheet[string.Format("A{0}:B{0}", index)].Merge();
                        index++;

                        index = this.FillDataTotal(sheet, item.ToList(), index);
                    }
                }

                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index, beginSum);
            }

            //Exports
            index += 6;
            // The 6-row jump above runs even when ExportReports is empty; the grouping below
            // matches the opening section.
            if (data.ExportReports != null && data.ExportReports.Any())
            {
                IEnumerable<IGrouping<string, CRMGiftReportInvDTO>> exportCounters = data.ExportReports.GroupBy(x => { return x.CounterCode; });
                int beginSum = index;
                foreach (var item in exportCounters)
                {
                    if (item.ToList() != null && item.ToList().Any())
                    {
                        sheet.Rows.Insert(index - 1);
                        sheet.Cells[index - 1, 0].SetValue(item.Key + " - " + item.ToList()[0].CounterName);

                        sheet[string.Format("A{0}:B{0}", index)].Merge();
                        index++;

                        index = this.FillDataTotal(sheet, item.ToList(), index);
                    }
                }

                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index, beginSum);
            }

            //Exports Adjust
            index += 6;
            // Same handling for ExportAdjustReports, again after an unconditional 6-row jump.
            if (data.ExportAdjustReports != null && data.ExportAdjustReports.Any())
            {
                IEnumerable<IGrouping<string, CRMGiftReportInvDTO>> exportAdjustCounters = data.ExportAdjustReports.GroupBy(x => { return x.CounterCode; });
                int beginSum = index;
                foreach (var item in exportAdjustCounters)
                {
                    if (item.ToList() != null && item.ToList().Any())
                    {
                        sheet.Rows.Insert(index - 1);
                        sheet.Cells[index - 1, 0].SetValue(item.Key + " - " + item.ToList()[0].CounterName);

                        sheet[string.Format("A{0}:B{0}", index)].Merge();
                        index++;

                        index = this.FillDataTotal(sheet, item.ToList(), index);
                    }
                }

                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index, beginSum);
            }

            //Stores
            if (data.StoreReports != null && data.StoreReports.Any())
            {
                IEnumerable<IGrouping<string, CRMGiftReportInvDTO>> storeCounters = data.StoreReports.GroupBy(x => { return x.CounterCode; });
                // Unlike the sections before it, the 6-row jump for StoreReports happens only
                // inside this block, so with no store data index stays where the export-adjust
                // section ended when the autofit range is built.
                index += 6;
                int beginSum = index;
                foreach (var item in storeCounters)
                {
                    if (item.ToList() != null && item.ToList().Any())
                    {
                        sheet.Rows.Insert(index - 1);
                        sheet.Cells[index - 1, 0].SetValue(item.Key + " - " + item.ToList()[0].CounterName);

                        sheet[string.Format("A{0}:B{0}", index)].Merge();
                        index++;

                        index = this.FillDataTotal(sheet, item.ToList(), index);
                    }
                }

                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, index, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index, beginSum);
            }

            // Autofit covers A..P down to the last row written. When every section is empty, index
            // - 1 is 25.
            Range cell = sheet[string.Format("{0}1:{1}{2}", ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_A,
                ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index - 1)];
            cell.AutoFitColumns();
        }

        /// <summary>
        /// Builds the information sheet of a total DTO from scratch: a title, MONTH and CRM PROGRAM
        /// header columns A and B, one column per counterList entry starting at C, a TOTAL column
        /// after those, then one row per gift entry.
        /// </summary>
        private void FillInformationTotalSheet(Worksheet sheet, List<CRMGiftTotalDTO> data, List<string> counterList)
        {
            sheet.Cells["A2"].SetValue("MONTHLY DETAIL (CHI TIẾT THÁNG)");
            sheet.Cells["A2"].Font.Size = 20;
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

            // Maps each counter name to its 0-based column so values can be placed by name;
            // Dictionary.Add throws if counterList holds the same name twice.
            Dictionary<string, int> counter = new Dictionary<string, int>();

            int columnIndex = 2;
            foreach (var col in counterList)
            {
                counter.Add(col, columnIndex);
                sheet.Cells[4, columnIndex].SetValue(col);
                sheet.Cells[4, columnIndex].Font.Bold = true;
                sheet.Cells[4, columnIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                columnIndex++;
            }

            // After the loop, columnIndex is one past the last counter column, so TOTAL sits right
            // after it; with 3 counters, the counters use C, D and E and TOTAL goes in F (index
            // 5).
            sheet.Cells[4, columnIndex].SetValue("TOTAL (TỔNG CỘNG)");
            sheet.Cells[4, columnIndex].Font.Bold = true;
            sheet.Cells[4, columnIndex].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            sheet.Cells["C4"].SetValue("# CUSTOMERS (SL KHÁCH HÀNG)");
            // The customer-count caption spans from C to the TOTAL column on row 4, above the
            // counter names written on row 5 (0-based row 4).
            sheet[string.Format("C4:{0}4", sheet.Columns[columnIndex].Heading)].Merge();
            sheet[string.Format("C4:{0}4", sheet.Columns[columnIndex].Heading)].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            sheet[string.Format("C4:{0}4", sheet.Columns[columnIndex].Heading)].Font.Bold = true;
            
            // Data starts at 0-based row 5, i.e. spreadsheet row 6, just below the counter header
            // row.
            int rowIndex = 5;
            // Grouping by month only orders the rows, so entries of one month come together in
            // order of first appearance; each row still repeats its own month label.
            var giftMonths = data.GroupBy(x => { return x.month; });
            foreach (var item in giftMonths)
            {
                foreach (var itemGift in item)
                {
                    // Month numbers are turned into current-culture abbreviations and upper-cased.
                    sheet.Cells[rowIndex, 0].SetValue(GetShortMonthByNumber(item.Key).ToUpper());

                    sheet.Cells[rowIndex, 1].SetValue(itemGift.giftName);

                    foreach (var subItem in itemGift.counterGifts)
                    {
                        // Counter names not in counterList are dropped, and counter columns with
                        // no matching value stay blank.
                        if (counter != null && counter.ContainsKey(subItem.Name))
                        {
                            sheet.Cells[rowIndex, counter[subItem.Name]].SetValue(subItem.Value);
                        }
                    }

                    // Sums this row's counter columns; Heading gives the column letter and
                    // rowIndex + 1 turns the 0-based row into a 1-based address, e.g. rowIndex 5
                    // with TOTAL in F gives =SUM(C6:E6).
                    sheet.Cells[rowIndex, columnIndex].Formula = string.Format("=SUM({0}{1}:{2}{1})",
                        sheet.Columns[2].Heading, rowIndex + 1, sheet.Columns[columnIndex - 1].Heading);

                    rowIndex++;
                }
            }

            // rowIndex is now the 0-based index of the next free row, which read as a 1-based
            // number is the last row written; with two data rows and TOTAL in F, the bordered
            // range is A4:F7.
            Range cell = sheet[string.Format("A4:{0}{1}", sheet.Columns[columnIndex].Heading, rowIndex)];
           
            cell.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            cell.AutoFitColumns();
        }

        /// <summary>
        /// Fills the detail template copy with one row per ListItems entry from row 5 in columns A
        /// to J, then borders the written rows and autofits A..K.
        /// </summary>
        private void FillInformationSheet(Worksheet sheet, CRMGiftDetailDTO data)
        {
            // rowIndex is 1-based here because cells are addressed with strings such as "A5".
            int rowIndex = 5;
            int beginSumRow = rowIndex;
            if (data.ListItems != null)
            {
                foreach (var item in data.ListItems)
                {
                    sheet.Cells["A" + rowIndex].SetValue(item.CustomerCode);
                    sheet.Cells["B" + rowIndex].SetValue(item.CustomerName);
                    sheet.Cells["C" + rowIndex].SetValue(item.GiftName);
                    sheet.Cells["D" + rowIndex].SetValue(item.Description);
                    sheet.Cells["E" + rowIndex].SetValue(item.Quantity);
                    // These three-section number formats show positives and negatives with
                    // thousands separators and show zero as "-"; the point columns keep two
                    // decimals.
                    sheet.Cells["E" + rowIndex].NumberFormat = "#,##0;-#,##0;-";
                    sheet.Cells["F" + rowIndex].SetValue(item.PointBefore);
                    sheet.Cells["F" + rowIndex].NumberFormat = "#,##0.00;-#,##0.00;-";
                    sheet.Cells["G" + rowIndex].SetValue(item.PointAfter);
                    sheet.Cells["G" + rowIndex].NumberFormat = "#,##0.00;-#,##0.00;-";
                    sheet.Cells["H" + rowIndex].SetValue(item.UseDate);
                    sheet.Cells["H" + rowIndex].NumberFormat = "dd/MM/yyyy";
                    sheet.Cells["I" + rowIndex].SetValue(item.BAName);
                    sheet.Cells["J" + rowIndex].SetValue(item.PersonalId);
                    rowIndex++;
                }

                // Borders cover only the rows just written, from row 5 to the last item.
                Range cell = sheet[string.Format("A{0}:{1}{2}", beginSumRow, ReportConstant.COLUMN_NAME_SHEET_CRM_INFORMATION_J, rowIndex - 1)];
                cell.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                cell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }

            // With ListItems null, rowIndex stays 5, so the autofit covers only rows 1 to 4 of the
            // template.
            Range rangeFinal = sheet[string.Format("A{0}:{1}{2}", 1, ReportConstant.COLUMN_NAME_SHEET_CRM_INFORMATION_K, rowIndex - 1)];
            rangeFinal.AutoFitColumns();
        }

        /// <summary>
        /// Builds the per-gift summary without counter grouping. FillData writes each of the five
        /// sections together with its totals row, and the next section starts 6 rows further down.
        /// </summary>
        private void FillSummarySheet(Worksheet sheet, CRMGiftReportSumDTO data)
        {
            int index = 8;
            string year = data.Year;

            sheet.Cells["A7"].SetValue(year);
            sheet.Cells["A13"].SetValue(year);
            sheet.Cells["A19"].SetValue(year);
            sheet.Cells["A25"].SetValue(year);
            sheet.Cells["A31"].SetValue(year);
            //Truyen du lieu vao tong ton dau

            var openingReports = data.OpeningReports;
            // FillData returns the totals row of the section it wrote, or the start row unchanged
            // when the list is null; adding 6 lands on the next section's first data row, e.g.
            // totals on 11 → imports start on 17.
            index = FillData(sheet, openingReports, index);
            //Truyen du lieu vao tong ton nhap 
            var importReports = data.ImportReports;
            index += 6;
            index = FillData(sheet, importReports, index);
            //Truyen du lieu vao tong ton xuat
            var exportReports = data.ExportReports;
            index += 6;
            index = FillData(sheet, exportReports, index);

            //Truyen du lieu vao tong  Adjust
            var exportAdjustReports = data.ExportAdjustReports;
            index += 6;
            index = FillData(sheet, exportAdjustReports, index);

            //Truyen du lieu vao tong ton cuoi 
            var storeReports = data.StoreReports;
            // Here the jump is unconditional for every later section, stores included.
            index += 6;
            index = FillData(sheet, storeReports, index);

            Range cell = sheet[string.Format("{0}1:{1}{2}", ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_A,
                ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, index - 1)];
            cell.AutoFitColumns();
        }

        #region FillData
        /// <summary>
        /// Writes one gift per row from row index, inserting all the rows first so template content
        /// below moves down. Returns the row right after the last gift; unlike FillData it writes
        /// no totals row, which the caller adds once all counters are done.
        /// </summary>
        private int FillDataTotal(Worksheet sheet, List<CRMGiftReportInvDTO> data, int index)
        {
            string column = string.Empty;
            int rowIndex = index;
            int beginSum = rowIndex;
            if (data != null)
            {
                // A single Insert with the count pushes the rows at and below the 1-based row
                // index down by data.Count, and the new blank rows then receive the gifts.
                sheet.Rows.Insert(rowIndex - 1, data.Count());
                foreach (var item in data)
                {
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_A + rowIndex].SetValue(item.Upc);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_B + rowIndex].SetValue(item.GiftCode);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_C + rowIndex].SetValue(item.GiftName);

                    if (item.MonthItems != null)
                    {
                        foreach (var subItem in item.MonthItems)
                        {
                            // Months outside 1..12 map to an empty column name and are skipped, so
                            // their quantity is neither shown nor counted in P.
                            column = GetColumnName(subItem.Month);
                            if (!string.IsNullOrEmpty(column))
                            {
                                sheet.Cells[column + rowIndex].SetValue(subItem.Quantity);
                                sheet.Cells[column + rowIndex].NumberFormat = "#,##0;-#,##0;-";
                            }
                        }
                    }

                    // Row total across the month columns D to O, e.g. row 9 gets =Sum(D9:O9).
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P + rowIndex].Formula = string.Format("=Sum(D{0}:O{0})", rowIndex);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P + rowIndex].NumberFormat = "#,##0;-#,##0;-";
                    rowIndex++;
                }

                // The format arguments are ordered {0} column, {1} last row and {2} first row,
                // giving A{first}:P{last}.
                Range cell = sheet[string.Format("A{2}:{0}{1}", ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, rowIndex - 1, beginSum)];
                cell.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            }

            // The returned row is where the caller places the next counter heading or the section
            // totals.
            return rowIndex;
        }

        /// <summary>
        /// Writes rows the same way as FillDataTotal, then closes the block with a totals row
        /// directly below the gifts; the returned value is that totals row, not the row after it.
        /// </summary>
        private int FillData(Worksheet sheet, List<CRMGiftReportInvDTO> data, int index)
        {
            string column = string.Empty;
            int rowIndex = index;
            int beginSum = rowIndex;
            if (data != null)
            {
                sheet.Rows.Insert(rowIndex - 1, data.Count());
                foreach (var item in data)
                {
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_A + rowIndex].SetValue(item.Upc);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_B + rowIndex].SetValue(item.GiftCode);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_C + rowIndex].SetValue(item.GiftName);

                    if (item.MonthItems != null)
                    {
                        foreach (var subItem in item.MonthItems)
                        {
                            column = GetColumnName(subItem.Month);
                            if (!string.IsNullOrEmpty(column))
                            {
                                sheet.Cells[column + rowIndex].SetValue(subItem.Quantity);
                                sheet.Cells[column + rowIndex].NumberFormat = "#,##0;-#,##0;-";
                            }
                        }
                    }

                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P + rowIndex].Formula = string.Format("=Sum(D{0}:O{0})", rowIndex);
                    sheet.Cells[ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P + rowIndex].NumberFormat = "#,##0;-#,##0;-";
                    rowIndex++;
                }

                Range cell = sheet[string.Format("A{2}:{0}{1}", ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, rowIndex - 1, beginSum)];
                cell.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                // The totals row is rowIndex, the first row after the gifts, summing
                // beginSum..rowIndex-1; gifts on rows 8-10 give D11 = Sum(D8:D10).
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O, rowIndex, beginSum);
                SetSumFormula(sheet, ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_P, rowIndex, beginSum);
            }

            return rowIndex;
        }

        /// <summary>
        /// Writes a vertical SUM into column at rowIndex covering startIndex through rowIndex - 1
        /// of the same column; SetSumFormula(sheet, "D", 11, 8) puts =Sum(D8:D10) in D11, shown
        /// with zero as "-".
        /// </summary>
        private void SetSumFormula(Worksheet sheet, string column, int rowIndex, int startIndex)
        {
            sheet.Cells[column + rowIndex].Formula = string.Format("=Sum({2}{0}:{2}{1})", startIndex, rowIndex - 1, column);
            sheet.Cells[column + rowIndex].NumberFormat = "#,##0;-#,##0;-";
        }
        #endregion FillData

        #region MonthColumn
        /// <summary>
        /// Maps month 1 to the _SUM_D column constant and each following month to the next
        /// constant, through 12 → _SUM_O; anything else gives an empty string, which both fill
        /// methods treat as "skip this quantity".
        /// </summary>
        private string GetColumnName(int month)
        {
            string column = string.Empty;
            switch (month)
            {
                case 1:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_D;
                    break;
                case 2:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_E;
                    break;
                case 3:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_F;
                    break;
                case 4:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_G;
                    break;
                case 5:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_H;
                    break;
                case 6:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_I;
                    break;
                case 7:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_J;
                    break;
                case 8:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_K;
                    break;
                case 9:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_L;
                    break;
                case 10:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_M;
                    break;
                case 11:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_N;
                    break;
                case 12:
                    column = ReportConstant.COLUMN_NAME_SHEET_CRM_SUM_O;
                    break;
                default:
                    column = string.Empty;
                    break;
            }

            return column;
        }

        private string GetShortMonthByNumber(int number)
        {
            string monthString = string.Empty;

            // The label depends on the current culture; GetAbbreviatedMonthName throws
            // ArgumentOutOfRangeException for numbers outside 1 to 13.
            monthString = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(number);
            return monthString;
        }
        #endregion
    }
}
