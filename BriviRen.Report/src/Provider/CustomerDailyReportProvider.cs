/*
 * Builds a spreadsheet report of customer purchases, one sheet per counter plus a combined TOTAL
 * sheet, for three report commands that share one column layout. ProvideReport records which
 * command was requested in the reportID and isRetail fields before handing off to the base
 * provider, so it must run before FillData or PagingSheet, which read those fields. PagingSheet
 * copies the template header onto a sheet and calls FillReportContent, which writes rows grouped
 * by GroupValue, with a subtotal row per group and a grand-total row. FillData then adds the TOTAL
 * sheet through FillTotalData and removes the columns the chosen command never fills.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using WcfReportService = BriviRen.WSProxy.WcfReportService;
using DevExpress.Spreadsheet;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    public class CustomerDailyReportProvider : AbsProvider<DRByCustomerDTO>
    {
        /// <summary>
        /// Composite format string for group subtotal labels; argument 0 is the English part and
        /// argument 1 the Vietnamese part. When reportID equals 35 the word CUSTOMER is dropped
        /// from the label.
        /// </summary>
        public string newline
        {
            get
            {

                if (reportID != 35) { 
                return "{0} CUSTOMER - TOTAL/TỔNG CỦA KHÁCH HÀNG {1}";
                }
                return "{0} - TOTAL/TỔNG CỦA {1}";
            }
        }
        public CustomerDailyReportProvider()
        {
            // Last template column; FillHeader copies the template up to it and FillTotalData
            // clears the template body up to it.
            this._LAST_COLUNM_LABLE = "P";
        }

        public CustomerDailyReportProvider(List<DRByCustomerDTO> list)
            : base(list)
        {
            this._LAST_COLUNM_LABLE = "P";
        }

        /// <summary>
        /// date type and RetailStore type thi bat o UI nen ko validate o day
        /// </summary>
        /// <returns></returns>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // Always returns null and never assigns code.
            return null;
        }

        /// <summary>
        /// Shared with every fill method, and read while each sheet is built; it holds the
        /// salesPerformance value until ProvideReport assigns it.
        /// </summary>
        int reportID = (int)WcfReportService.requestCommand.salesPerformance;
        /// <summary>
        /// Passed to ReportUtils when customer type names are looked up; only salesPerformance sets
        /// it to true.
        /// </summary>
        bool isRetail = true;
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The report code is matched against the command names. Any code other than
            // salesPerformance or customerDailyReport is treated as customerInActiveReport.
            if (WcfReportService.requestCommand.salesPerformance.ToString().Equals(report.ReportCode))
            {
                this.reportID = (int)WcfReportService.requestCommand.salesPerformance;
                this.isRetail = true;
                return base.ProvideReport(report, list, WcfReportService.requestCommand.salesPerformance, counterSender, out code, out error, isTest, workbook, null);
            }
            else if(WcfReportService.requestCommand.customerDailyReport.ToString().Equals(report.ReportCode))
            {
                this.reportID = (int)WcfReportService.requestCommand.customerDailyReport;
                this.isRetail = false;
                return base.ProvideReport(report, list, WcfReportService.requestCommand.customerDailyReport, counterSender, out code, out error, isTest, workbook, null);
            }else
            {
                this.reportID = (int)WcfReportService.requestCommand.customerInActiveReport;
                this.isRetail = false;
                return base.ProvideReport(report, list, WcfReportService.requestCommand.customerInActiveReport, counterSender, out code, out error, isTest, workbook, null);
            }
        }
        public override bool FillData(IWorkbook workbook, List<DRByCustomerDTO> _objectDTOs)
        {
            // Stamps the current command onto every detail item before the base fill runs, so each
            // item carries the same ReportID as this provider.
            foreach (DRByCustomerDTO item in _objectDTOs)
            {
                foreach (CustomerDailyReportDTO reportDTO in item.ReportList)
                {
                    reportDTO.ReportID = this.reportID;
                }
            }
            base.FillData(workbook, _objectDTOs);
            // The TOTAL sheet is built after the base fill, so it is added after the sheets the
            // base fill produces.
            FillTotalData(workbook, _objectDTOs);

            // Column N holds service units, which only salesPerformance writes, so other commands
            // remove it from every sheet.
            if (this.reportID != (int)WcfReportService.requestCommand.salesPerformance && workbook.Worksheets.Any())
            {
                foreach (var worksheet in workbook.Worksheets)
                {
                    // N is deleted before K on purpose: deleting K first would shift the old O
                    // into N, and the second delete would then remove the wrong column.
                    worksheet.Columns["n"].Delete();

                    if(this.reportID == (int)WcfReportService.requestCommand.customerInActiveReport)
                    {
                        // The inactive report never writes customer type into K, so that column is
                        // removed as well.
                        worksheet.Columns["k"].Delete();
                    }

                    var useRange = worksheet.GetUsedRange();
                    useRange.AutoFitColumns();
                    useRange.AutoFitRows();
                }
            }
            // Always returns true.
            return true;
        }
        private void FillTotalData(IWorkbook workbook, List<DRByCustomerDTO> list)
        {
            // An empty list adds no TOTAL sheet.
            if (list.Any())
            {
                var refRptDateItem = list.First();
                var oritCounter = refRptDateItem.Counter;
                // Joins every counter with ";" (for example A;B;C) so the TOTAL header in E4 names
                // them all. The first item's own Counter is restored once the header has been
                // written.
                refRptDateItem.Counter = list.Select(x => x.Counter).Aggregate((x, y) => x + ";" + y);
                // appendDate is false, so the TOTAL header does not get the date range added to A4
                // and C4.
                var destSheet = FillHeader(workbook, refRptDateItem, "TOTAL", false);
                // Removes the copied template body from row 7 down to one row past the data range,
                // so the counter blocks start on an empty area.
                destSheet.Range["A7:" + _LAST_COLUNM_LABLE + (destSheet.GetDataRange().RowCount + 1).ToString()].Clear();
                refRptDateItem.Counter = oritCounter;
                // Row 7 is the first body row, the same start FillReportContent uses for a single
                // counter sheet.
                int lastIndex = 7;// reset to default
                // Collects entries of the form groupValue_subtotalRow from every counter block.
                // The per-group totals below are built from it.
                List<string> listTraceColumn = new List<string>();
                foreach (var dto in list)
                {
                    // Each counter block opens with a title row holding the counter, merged across
                    // A to D.
                    destSheet.Cells["A" + lastIndex.ToString()].SetValue(dto.Counter);
                    var range1 = destSheet[string.Format("A{0}:D{0}", lastIndex)];
                    range1.Merge();
                    range1.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                    range1.Font.Size = 14;
                    range1.Font.Bold = true;
                    lastIndex++;
                    // fill customer type detail
                    lastIndex = FillReportContent(destSheet, dto, lastIndex, FillTotalOfCounter, listTraceColumn);
                    // FillReportContent returns the row of the counter's grand total. Stepping one
                    // row past it puts the next counter's title directly underneath.
                    lastIndex++;// introduce new row
                }
                // First row of the per-group totals that follow all the counter blocks.
                int EndMerger = lastIndex;
                var totalList = new List<String>();
                // Every GroupValue of every item, duplicates included. Grouping it below gives
                // each distinct group once, in first-appearance order.
                list.Apply(x => x.ReportList.Apply(y => totalList.Add(y.GroupValue)));

                foreach (var groupValue in totalList.GroupBy(x => x))
                {
                    // Finds the subtotal rows of this group in every counter block. The list is
                    // never empty, because each group here came from a block that traced it, so
                    // the Aggregate calls below always have input.
                    var refGVs = listTraceColumn.Where(x => x.StartsWith(groupValue.ElementAt(0) + "_")).Select(x => x.Split('_')[1]);
                    //Custom handing for total
                    destSheet.Cells["M" + lastIndex.ToString()].Clear();
                    // Adds the group's subtotal cells across the blocks, for example =M12+M30 when
                    // the group's subtotals sit in rows 12 and 30.
                    destSheet.Cells["M" + lastIndex.ToString()].Formula = "=" + refGVs.Select(x => "M" + x).Aggregate((x, y) => x + "+" + y);
                    destSheet.Cells["M" + lastIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";

                    destSheet.Cells["N" + lastIndex.ToString()].Clear();
                    destSheet.Cells["N" + lastIndex.ToString()].Formula = "=" + refGVs.Select(x => "N" + x).Aggregate((x, y) => x + "+" + y);
                    destSheet.Cells["N" + lastIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";

                    destSheet.Cells["O" + lastIndex.ToString()].Clear();
                    destSheet.Cells["O" + lastIndex.ToString()].Formula = "=" + refGVs.Select(x => "O" + x).Aggregate((x, y) => x + "+" + y);
                    destSheet.Cells["O" + lastIndex.ToString()].NumberFormat = "#,##0 \"VND\"";

                    destSheet.Cells["P" + lastIndex.ToString()].Clear();
                    destSheet.Cells["P" + lastIndex.ToString()].Formula = "=" + refGVs.Select(x => "P" + x).Aggregate((x, y) => x + "+" + y);
                    destSheet.Cells["P" + lastIndex.ToString()].NumberFormat = "#,##0 \"VND\"";

                    string value = string.Empty;

                    // The group value is converted to a number to look up the English and
                    // Vietnamese customer type names. The inactive report puts the raw group value
                    // into both slots instead.
                    if(this.reportID != (int)WcfReportService.requestCommand.customerInActiveReport) { 
                    value = string.Format(newline,
                        ReportUtils.GetCustomerTypeEN(Convert.ToInt16(groupValue.ElementAt(0)), isRetail),
                        ReportUtils.GetCustomerTypeVN(Convert.ToInt16(groupValue.ElementAt(0)), isRetail));
                    } else
                    {
                        value = string.Format(newline,groupValue.ElementAt(0),groupValue.ElementAt(0));
                    }
                    SetValue(lastIndex, value,
                        destSheet);
                    // next item
                    lastIndex++;
                }
                // Styles every per-group total row written above, from EndMerger to the last one.
                var range = destSheet[string.Format("A{0}:P{1}", EndMerger, lastIndex - 1)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                range.Fill.BackgroundColor = Color.Bisque;
                range.Font.Bold = true;
                range.Font.Size = 12;

                var text = "GRAND TOTAL/TỔNG CỦA TẤT CẢ KHÁCH HÀNG";

                // The grand total row sits directly below the per-group totals.
                SetValue(lastIndex, text, destSheet, 14);
                destSheet.Cells["M" + lastIndex.ToString()].Clear();
                // Sums the per-group total rows. With group totals in rows 40 and 41 and this row
                // at 42, the formula is =SUM(M40:M41).
                destSheet.Cells["M" + lastIndex.ToString()].Formula = string.Format("=SUM(M{0}:M{1})", EndMerger, lastIndex - 1);
                destSheet.Cells["M" + lastIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";

                destSheet.Cells["N" + lastIndex.ToString()].Clear();
                destSheet.Cells["N" + lastIndex.ToString()].Formula = string.Format("=SUM(N{0}:N{1})", EndMerger, lastIndex - 1);
                destSheet.Cells["N" + lastIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";

                destSheet.Cells["O" + lastIndex.ToString()].Clear();
                destSheet.Cells["O" + lastIndex.ToString()].Formula = string.Format("=SUM(O{0}:O{1})", EndMerger, lastIndex - 1);
                destSheet.Cells["O" + lastIndex.ToString()].NumberFormat = "#,##0 \"VND\"";

                destSheet.Cells["P" + lastIndex.ToString()].Clear();
                destSheet.Cells["P" + lastIndex.ToString()].Formula = string.Format("=SUM(P{0}:P{1})", EndMerger, lastIndex - 1);
                destSheet.Cells["P" + lastIndex.ToString()].NumberFormat = "#,##0 \"VND\"";

                range = destSheet[string.Format("A{0}:P{0}", lastIndex)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                range.Fill.BackgroundColor = Color.Bisque;
                range.Font.Size = 14;
                range.Font.Bold = true;
            }
        }
        /// <summary>
        /// Writes a label merged across A to C and gives A to M a fill, borders and a bold font of
        /// the given size. Columns N to P are left for the caller's own styling.
        /// </summary>
        private void SetValue(int index, string value, Worksheet sheet, int fontSize = 12)
        {
            var range1 = sheet[string.Format("A{0}:C{0}", index)];
            range1.SetValue(value);
            range1.Merge();
            range1.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            var range = sheet[string.Format("A{0}:M{0}", index)];
            range.Fill.BackgroundColor = Color.Bisque;
            range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            range.Font.Size = fontSize;
            range.Font.Bold = true;
        }
        /// <summary>
        /// Passed to FillReportContent as the label callback, so each counter block's grand total
        /// names its counter.
        /// </summary>
        private string FillTotalOfCounter(DRByCustomerDTO dto)
        {
            return string.Format("{0} GRAND TOTAL/TỔNG CỦA TẤT CẢ KHÁCH HÀNG {0}", dto.Counter);
        }
        #region excel
        private Worksheet FillHeader(IWorkbook workbook, DRByCustomerDTO dto, string sheetName, bool appendDate = true)
        {
            // The first worksheet acts as the template; every other sheet copies its layout from
            // it.
            var mainSheet = workbook.Worksheets[0];
            Worksheet regSheet = null;
            // An existing sheet with the same name is reused rather than added again.
            if (!workbook.Worksheets.Contains(sheetName))
                regSheet = workbook.Worksheets.Add(sheetName);
            else
                regSheet = workbook.Worksheets[sheetName];
            regSheet.CopyFrom(mainSheet, _LAST_COLUNM_LABLE);
            // Appends the from and to dates to the template text already in A4 and C4.
            if (appendDate)
                regSheet.Cells["A4"].SetValue(regSheet.Cells["A4"].Value.ToString() + " " + dto.FromDate.ToString("dd/MM/yyyy"));
            if (appendDate)
                regSheet.Cells["C4"].SetValue(regSheet.Cells["C4"].Value.ToString() + " " + dto.ToDate.ToString("dd/MM/yyyy"));
            // Label prefix for E4: only salesPerformance uses the counter wording.
            var range = this.reportID != (int)WcfReportService.requestCommand.salesPerformance ? "PHARMACY/NHÀ THUỐC: " : "COUNTER/CỬA HÀNG: ";
            regSheet.Cells["E4"].SetValue(range + dto.Counter);
            return regSheet;
        }
        private int FillReportContent(Worksheet mainSheet, DRByCustomerDTO dto, int index = 7,
            Func<DRByCustomerDTO, string> fillTotalCallback = null, List<string> listTraceColumn = null)
        {
            // Row numbers of each group's subtotal row, which the grand-total formulas add up.
            List<int> sumAll = new List<int>();
            int startMergeCellIndex;
            int tempIndex;
            startMergeCellIndex = tempIndex = index;
            // Groups follow the first appearance of each GroupValue in ReportList. Each group gets
            // its detail rows and then one subtotal row.
            foreach (var item in dto.ReportList.GroupBy(x => x.GroupValue))
            {
                item.ToArray().Apply(reportDTO =>
                {
                    // Clears A to M of the row before writing, so text left from the template or
                    // an earlier fill on this row is removed.
                    mainSheet[string.Format("A{0}:M{0}", (object)index)].Clear();

                    mainSheet.Cells["A" + index.ToString()].SetValue(reportDTO.Code);
                    mainSheet.Cells["B" + index.ToString()].SetValue(reportDTO.Name);
                    mainSheet.Cells["C" + index.ToString()].SetValue(reportDTO.Tel);
                    mainSheet.Cells["D" + index.ToString()].SetValue(reportDTO.Address);
                    mainSheet.Cells["E" + index.ToString()].SetValue(reportDTO.Email);
                    mainSheet.Cells["F" + index.ToString()].SetValue(reportDTO.PersonalID);
                    mainSheet.Cells["G" + index.ToString()].SetValue(reportDTO.DateOfBirth);
                    mainSheet.Cells["H" + index.ToString()].SetValue(reportDTO.BA);
                    mainSheet.Cells["I" + index.ToString()].SetValue(reportDTO.BuyerTime);
                    mainSheet.Cells["J" + index.ToString()].SetValue(reportDTO.TotalBuyerTime);
                    // The inactive report leaves K empty, and FillData later deletes that column.
                    if (this.reportID != (int)WcfReportService.requestCommand.customerInActiveReport)
                    {
                        mainSheet.Cells["K" + index.ToString()].SetValue(ReportUtils.GetCustomerTypeVN(reportDTO.Type, this.isRetail));
                    }
                    mainSheet.Cells["L" + index.ToString()].SetValue(reportDTO.membershipLevel);
                    mainSheet.Cells["M" + index.ToString()].SetValue(reportDTO.Units);
                    mainSheet.Cells["O" + index.ToString()].SetValue(reportDTO.Amount);
                    mainSheet.Cells["P" + index.ToString()].SetValue(reportDTO.TotalAmount);

                    // Service units are written only for salesPerformance; the other commands lose
                    // column N in FillData.
                    if (this.reportID == (int)WcfReportService.requestCommand.salesPerformance)
                    {
                        mainSheet.Cells["N" + index.ToString()].SetValue(reportDTO.ServiceUnits);
                    }
                    index++;
                });

                // Last detail row of this group. For example, items in rows 7 to 9 give tempIndex
                // 9 and a subtotal at row 10.
                tempIndex = index - 1;

                sumAll.Add(index);
                // track column index
                if (listTraceColumn == null)
                    listTraceColumn = new List<string>();
                // Key and subtotal row joined by "_", such as 1_10. FillTotalData splits this on
                // "_" to find the row.
                listTraceColumn.Add(item.Key + "_" + index.ToString());
                var typeCell = mainSheet[string.Format("A{0}:C{0}", index)];
                var groupValue = item.ElementAt(0).GroupValue;
                // Same label rule as in FillTotalData: raw group value for the inactive report,
                // customer type names otherwise.
                if (this.reportID == (int)WcfReportService.requestCommand.customerInActiveReport)
                {
                    typeCell.SetValue(string.Format(newline, groupValue, groupValue));
                }else
                typeCell.SetValue(string.Format(newline, 
                    ReportUtils.GetCustomerTypeEN(Convert.ToInt16(groupValue),this.isRetail),
                    ReportUtils.GetCustomerTypeVN(Convert.ToInt16(groupValue), this.isRetail)));
                typeCell.Merge();
                typeCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                // Adds up this group's detail rows, for example =Sum(M7:M9) for rows 7 to 9.
                mainSheet.Cells["M" + index.ToString()].Formula = string.Format("=Sum(M{0}:M{1})", startMergeCellIndex, tempIndex);
                mainSheet.Cells["N" + index.ToString()].Formula = string.Format("=Sum(N{0}:N{1})", startMergeCellIndex, tempIndex);
                mainSheet.Cells["O" + index.ToString()].Formula = string.Format("=Sum(O{0}:O{1})", startMergeCellIndex, tempIndex);
                mainSheet.Cells["P" + index.ToString()].Formula = string.Format("=Sum(P{0}:P{1})", startMergeCellIndex, tempIndex);
                var range = mainSheet[string.Format("A{0}:P{0}", index)];
                range.Fill.BackgroundColor = Color.LightGray;
                index++;
                // The next group's detail rows start right after this subtotal row.
                startMergeCellIndex = index;
            }
            // Grand-total row of this block, placed right after the last subtotal row. It is
            // written even when ReportList is empty.
            var sumCell = mainSheet[string.Format("A{0}:C{0}", index)];
            if (fillTotalCallback != null)
                sumCell.SetValue(fillTotalCallback.Invoke(dto));
            else sumCell.SetValue("GRAND TOTAL/TỔNG CỦA TẤT CẢ KHÁCH HÀNG");
            sumCell.Merge();
            sumCell.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

            // Adds up only the subtotal rows, not the detail rows, so no value is counted twice.
            setFormulaSumAll(mainSheet, "M", sumAll, "#,##0;-#,##0;-", index);
            setFormulaSumAll(mainSheet, "N", sumAll, "#,##0;-#,##0;-", index);
            setFormulaSumAll(mainSheet, "O", sumAll, "#,##0 \"VND\"", index);
            setFormulaSumAll(mainSheet, "P", sumAll, "#,##0 \"VND\"", index);

            range = mainSheet[string.Format("A{0}:P{0}", index)];
            range.Fill.BackgroundColor = Color.LightGray;

            // Borders always start at row 7, whatever start index was passed. On the TOTAL sheet
            // this covers every block written so far.
            range = mainSheet[string.Format("A7:P{0}", index)];
            range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);

            // set bold line for total report
            range = mainSheet[string.Format("A{0}:P{0}", index)];
            range.Font.Size = 14;
            range.Font.Bold = true;

            // format for number columns
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("M7:M{0}", index) }, "#,##0;-#,##0;-");
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("N7:N{0}", index) }, "#,##0;-#,##0;-");
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("O7:O{0}", index) }, "#,##0 \"VND\"");
            ReportUtils.FormatRange(mainSheet, new string[] { string.Format("P7:P{0}", index) }, "#,##0 \"VND\"");

            // for align sheet column content
            range = mainSheet[string.Format("A4:O{0}", index)];
            range.AutoFitColumns();
            // Returns the grand-total row, so the caller can continue below it.
            return index;
        }
        private void setFormulaSumAll(Worksheet mainSheet, string sumColumn, List<int> sumAll, string formatPattern, int index)
        {
            // Builds a comma-separated list such as M10,M15. With no subtotal rows the list is
            // empty and no formula or format is written.
            string res = string.Empty;
            sumAll.Apply(x => res += sumColumn + x.ToString() + ",");
            if (!string.IsNullOrEmpty(res))
            {
                // Drops the trailing comma left by the loop above.
                res = res.Substring(0, res.Length - 1);
                mainSheet.Cells[sumColumn + index.ToString()].Formula = string.Format("=Sum({0})", res);
                mainSheet.Cells[sumColumn + index.ToString()].NumberFormat = formatPattern;
            }
        }

        public override bool PagingSheet(IWorkbook workbook, DRByCustomerDTO reportDTO, string sheetName)
        {
            var regSheet = FillHeader(workbook, reportDTO, sheetName);
            // BeginUpdate and EndUpdate wrap the fill so the cell changes are applied as one
            // batch.
            regSheet.Cells.BeginUpdate();
            // The content starts at the default row 7 and no callback is passed, so the grand
            // total gets the generic label.
            FillReportContent(regSheet, reportDTO);
            regSheet.Cells.EndUpdate();
            return true;
        }

        #endregion
    }
}
