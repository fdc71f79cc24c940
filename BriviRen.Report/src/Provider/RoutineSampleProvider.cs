/*
 * Builds the routine sample sheet as a tree of regions, counters and staff, with one row per staff
 * member and one value column per service starting at C. PagingSheet copies the template, writes
 * two heading rows, then walks the regions; FillRegion walks its counters and FillCounter its
 * staff through FillStaff. Each level passes its row cursor down and gets back the next free row.
 * Regions and counters also record the row of each child's total line in a list, so the level
 * above can sum exactly those rows, and a final row sums all region totals.
 */
namespace BriviRen.Report.Provider
{
    using DevExpress.Spreadsheet;
    using BriviRen.Common.Report;
    using BriviRen.Report.Infrastructure;
    using BriviRen.Transformer.Report;
    using BriviRen.Transformer.Report.DTO;
    using BriviRen.Transformer.Report.DTO.RoutineSampleReport;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using ReportUtils = BriviRen.Common.Report.ReportUtils;
    using ReportConstants = BriviRen.Report.Infrastructure.ReportConstants;

    public class RoutineSampleProvider : AbsProvider<RoutineSplVO>
    {
        public override IWorkbook ProvideReport(ReportDTO report, List<BriviRen.Common.Report.Template.AbsConditionTemplate> list, BriviRen.WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<BriviRen.Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored and Report_LayoutRoutineSampleReport is always
            // forwarded.
            return base.ProvideReport(report, list, BriviRen.WSProxy.WcfReportService.requestCommand.Report_LayoutRoutineSampleReport, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, RoutineSplVO reportDTO, string sheetName)
        {
            Range range;
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet sheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(sheet, templateSheet, "E", -1);
            // Rows is zero-based, so this sets the height of the second sheet row.
            sheet.Rows[1].Height = 150.0;
            // The dates are appended straight onto the template labels in A3 and B3, with no
            // separating space.
            sheet.Cells["A3"].SetValue(sheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sheet.Cells["B3"].SetValue(sheet.Cells["B3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            // Skus go in row 5 and Names in row 6, both from column C, so the n-th service value
            // of every staff row sits under the n-th heading.
            this.FillTitle(sheet, reportDTO.Skus, 5);
            this.FillTitle(sheet, reportDTO.Names, 6);
            // With no regions, the sheet has already been added with its titles, and false is
            // returned without any data or total row.
            if (reportDTO.Regions == null)
            {
                return false;
            }
            sheet.Cells.BeginUpdate();
            int startRow = 7;
            // FillRegion fills this with the row of each region's total line, in region order; a
            // region with null counters adds nothing.
            List<int> regionTotals = new List<int>();
            for (int i = 0; i < reportDTO.Regions.Length; i++)
            {
                startRow = this.FillRegion(sheet, reportDTO.Regions[i], startRow, regionTotals);
            }
            // The grand total row is placed two rows past the data range's row count, measured
            // after all region rows are written.
            int totalRow = sheet.GetDataRange().RowCount + 1;
            int lastColumn = sheet.GetDataRange().ColumnCount;
            totalRow++;
            int columnCount = sheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(sheet, new string[] { $"A{totalRow}:{ReportUtils.ConvertIndexToColunmName(columnCount)}{totalRow}" }, ReportConstants.ORANGE, BorderLineStyle.Thin);
            // Each column from C to the last used column gets a formula over the region total
            // rows.
            for (int j = 3; j <= sheet.GetDataRange().ColumnCount; j++)
            {
                string columnName = ReportUtils.ConvertIndexToColunmName(j);
                string formula = "";
                // With one region the cell just references that total row, e.g. C12; otherwise it
                // gives SUM(C12,C30), one entry per region. No regions means regionTotals is empty
                // and the cell is left blank.
                if (regionTotals.Count == 0)
                {
                    continue;
                }
                if (regionTotals.Count == 1)
                {
                    formula = columnName + regionTotals.ElementAt<int>(0);
                }
                else
                {
                    formula = "SUM(" + columnName + regionTotals[0].ToString();
                    for (int k = 1; k < regionTotals.Count; k++)
                    {
                        formula = formula + "," + columnName + regionTotals[k].ToString();
                    }
                    formula = formula + ")";
                }
                sheet.Cells[columnName + totalRow.ToString()].Formula = formula;
            }
            sheet.Cells.EndUpdate();
            sheet.Cells["A" + totalRow.ToString()].SetValue("ALL REGION");
            sheet.Cells["A" + totalRow.ToString()].Font.Bold = true;
            // Borders cover the service block from the row-6 headings through the grand total row,
            // using the column count read before the totals were written.
            range = sheet["C6:" + ReportUtils.ConvertIndexToColunmName(lastColumn) + totalRow.ToString()];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            return true;
        }

        /// <summary>
        /// Writes one heading per name across row startRow from column C, autofitting each column
        /// as it goes. The fill and font colour are then applied to row 5, from C to the last
        /// heading's column, whatever startRow is, so the Names call restyles row 5 to the width of
        /// the Names array. A null array writes nothing.
        /// </summary>
        protected virtual void FillTitle(Worksheet worksheet, string[] names, int startRow)
        {
            if (names != null)
            {
                int column = 3;
                for (int i = 0; i < names.Length; i++)
                {
                    this.SetValue(worksheet, names[i], startRow, column, null);
                    string columnName = ReportUtils.ConvertIndexToColunmName(column);
                    worksheet.Columns[columnName].AutoFitColumns();
                    column++;
                }
                string lastColumnName = ReportUtils.ConvertIndexToColunmName(column - 1);
                Range range = worksheet["C5:" + lastColumnName + "5"];
                ReportUtils.DecoratorRange(worksheet, new string[] { "C5:" + lastColumnName + "5" }, Color.FromArgb(0xcc, 0xff, 0xff), BorderLineStyle.Thin);
                range.Font.Color = ReportConstants.GRAY_AQUA;
            }
        }

        /// <summary>
        /// Returns the next free row. A region with null counters writes nothing, returns row
        /// unchanged and adds no entry to trace. Otherwise it writes a merged header in A:B, then
        /// the counters, then a total row whose number goes into trace. For example, a header at
        /// row 7, one counter with staff in rows 9 to 11 (total in 12) and a second with staff in
        /// rows 14 and 15 (total in 16) make row 17 SUM(C12,C16), and 18 is returned.
        /// </summary>
        protected virtual int FillRegion(Worksheet worksheet, RoutineSplRegionVO region, int row, List<int> trace)
        {
            if (region.Counters == null)
            {
                return row;
            }
            this.SetValue(worksheet, "REGION " + region.RegionName, row, 1, null);
            this.SetDecorate(worksheet, ReportConstants.DARK_GREEN, row, new int[] { 1, 2 }, true, Color.White, true);
            row++;
            List<int> counterTotals = new List<int>();
            for (int i = 0; i < region.Counters.Length; i++)
            {
                row = this.FillCounter(worksheet, region.Counters[i], row, counterTotals);
            }
            trace.Add(row);
            this.SetValue(worksheet, "TOTAL " + region.RegionName.ToUpper(), row, 2, null);
            // The decoration and the formula loop reach the widest column used anywhere on the
            // sheet so far, not just this region's services.
            int lastColumn = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new string[] { $"B{row}:{ReportUtils.ConvertIndexToColunmName(lastColumn)}{row}" }, ReportConstants.GRAY_ORANGE, BorderLineStyle.Thin);
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string columnName = ReportUtils.ConvertIndexToColunmName(i);
                string formula = "";
                // Adds the counter total rows, e.g. SUM(C9,C15); a region whose counters all had
                // null staff lists has no entries and its cells are left blank.
                if (counterTotals.Count == 0)
                {
                    continue;
                }
                if (counterTotals.Count == 1)
                {
                    formula = columnName + counterTotals.ElementAt<int>(0);
                }
                else
                {
                    formula = "SUM(" + columnName + counterTotals[0].ToString();
                    for (int k = 1; k < counterTotals.Count; k++)
                    {
                        formula = formula + "," + columnName + counterTotals[k].ToString();
                    }
                    formula = formula + ")";
                }
                worksheet.Cells[columnName + row.ToString()].Formula = formula;
                worksheet.Cells[columnName + row.ToString()].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
            }
            row++;
            return row;
        }

        /// <summary>
        /// Writes the counter name as a merged A:B header, one row per staff entry, then a TOTAL
        /// row whose number goes into trace for the region sum, and returns the row after it. A
        /// null staff list skips the counter entirely. The total loop always sets the number
        /// format, but adds the SUM only when at least one staff row was written.
        /// </summary>
        protected virtual int FillCounter(Worksheet worksheet, RoutineSplCounterVO counter, int row, List<int> trace)
        {
            if (counter.StaffList == null)
            {
                return row;
            }
            this.SetValue(worksheet, counter.CounterName, row, 1, null);
            this.SetDecorate(worksheet, ReportConstants.LIGHT_GRAY, row, new int[] { 1, 2 }, true, null, true);
            row++;
            int firstStaffRow = row;
            for (int i = 0; i < counter.StaffList.Length; i++)
            {
                // Each staff entry takes a row even when FillStaff writes nothing for it, so the
                // SUM range still spans that row.
                this.FillStaff(worksheet, counter.StaffList[i], row++);
            }
            // row - StaffList.Length equals firstStaffRow, so column A is merged from the first
            // staff row through the total row; three staff starting at row 9 give A9:A12.
            Range range = worksheet["A" + (row - counter.StaffList.Length).ToString() + ":A" + row.ToString()];
            range.Merge();
            trace.Add(row);
            this.SetValue(worksheet, "TOTAL", row, 2, null);
            int lastColumn = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new string[] { $"B{row}:{ReportUtils.ConvertIndexToColunmName(lastColumn)}{row}" }, ReportConstants.GRAY, BorderLineStyle.Thin);
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string columnName = ReportUtils.ConvertIndexToColunmName(i);
                // Sums the contiguous staff rows, e.g. staff in rows 9 to 11 give SUM(C9:C11) in
                // row 12; an empty staff list leaves the total cells blank.
                if (row > firstStaffRow)
                {
                    worksheet.Cells[columnName + row.ToString()].Formula = $"SUM({columnName}{firstStaffRow}:{columnName}{row - 1})";
                }
                worksheet.Cells[columnName + row.ToString()].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
            }
            row++;
            return row;
        }

        /// <summary>
        /// Writes the staff name in column B and each service value from column C onward in array
        /// order, using the accounting format that shows zero as a dash. When ServicesValue is
        /// null, the row is left empty.
        /// </summary>
        protected virtual void FillStaff(Worksheet worksheet, RoutineSplStaffVO staff, int row)
        {
            int column = 3;
            if (staff.ServicesValue != null)
            {
                this.SetValue(worksheet, staff.StaffName, row, 2, null);
                this.SetDecorate(worksheet, Color.WhiteSmoke, row, 2, false, null);
                for (int i = 0; i < staff.ServicesValue.Length; i++)
                {
                    this.SetValue(worksheet, staff.ServicesValue[i], row, column, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
                    column++;
                }
            }
        }

        /// <summary>
        /// Column is 1-based, so 1 is A and 3 is C, matching the ranges built elsewhere. A null
        /// worksheet throws, and the number format is applied only when one is given.
        /// </summary>
        protected virtual void SetValue(Worksheet worksheet, object obj, int row, int column, string numberFormat = null)
        {
            if (worksheet == null)
            {
                throw new NullReferenceException("Worksheet");
            }
            string columnName = ReportUtils.ConvertIndexToColunmName(column);
            worksheet.Cells[columnName + row.ToString()].SetValue(obj);
            if (numberFormat != null)
            {
                worksheet.Cells[columnName + row.ToString()].NumberFormat = numberFormat;
            }
        }

        protected virtual void SetDecorate(Worksheet worksheet, Color color, int row, int column, bool bold = false, Color? fontColor = new Color?())
        {
            string columnName = ReportUtils.ConvertIndexToColunmName(column);
            ReportUtils.DecoratorRange(worksheet, new string[] { columnName + row.ToString() }, color, BorderLineStyle.Thin);
            worksheet[columnName + row.ToString()].Font.Bold = bold;
            if (fontColor != null)
            {
                worksheet[columnName + row.ToString()].Font.Color = fontColor.Value;
            }
        }

        /// <summary>
        /// The column list is folded pairwise into a range address: {1,2} on row 7 gives A7:B7, and
        /// every caller passes two columns. That address is split back into its two corner cells
        /// for DecoratorRange, while bold, font colour and merge act on the whole range; merged
        /// cells are left-aligned.
        /// </summary>
        protected virtual void SetDecorate(Worksheet worksheet, Color color, int row, int[] columns, bool bold = false, Color? fontColor = new Color?(), bool merge = false)
        {
            string address = columns.Select<int, string>(x => x.ToString()).Aggregate<string>((x, y) => (ReportUtils.ConvertIndexToColunmName(int.Parse(x)) + row.ToString()) + ":" + ReportUtils.ConvertIndexToColunmName(int.Parse(y)) + row.ToString());
            ReportUtils.DecoratorRange(worksheet, address.Split(new char[] { ':' }), color, BorderLineStyle.Thin);
            worksheet[address].Font.Bold = bold;
            if (fontColor != null)
            {
                worksheet[address].Font.Color = fontColor.Value;
            }
            if (merge)
            {
                worksheet[address].Merge();
                worksheet[address].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
        }
    }
}
