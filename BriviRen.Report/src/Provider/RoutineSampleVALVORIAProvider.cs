/*
 * Builds each sheet of a routine sample spreadsheet: sample titles run across columns, and rows
 * are grouped into regions, counters and staff, each group closed by a total row of formulas.
 * PagingSheet copies the first worksheet as a template, fills header rows 5 to 7, then walks the
 * regions from row 8. FillRegion calls FillCounter, which calls FillStaff, and each returns the
 * next free row so blocks stack without gaps. Counter totals sum the staff rows above them, region
 * totals add the counter total rows, and a closing ALL REGION row adds the region total rows. The
 * lists passed down collect those total row numbers. ProvideReport hands the work to the base
 * provider with a fixed request command.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Infrastructure;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BriviRen.Transformer.Report.DTO.RoutineSampleReport;
using BriviRen.WSProxy.WcfReportService;
using ReportConstants = BriviRen.Report.Infrastructure.ReportConstants;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Routine sample report by Region/Counters/Staffs
    /// </summary>
    public class RoutineSampleVALVORIAProvider : AbsProvider<RoutineSplVO>
    {
        /// <summary>
        /// Accounting-style format: positives get thousands separators, negatives show in
        /// parentheses, zero shows as a dash and text passes through.
        /// </summary>
        private const string NUMBER_FORMAT = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";

        /// <summary>
        /// Provide
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list,
            requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is not used; the base call always receives
            // ROUTINE_SAMPLE_BEAUTY_SALON_ONLY, and every other argument passes through unchanged.
            return base.ProvideReport(report,
                list,
                BriviRen.WSProxy.WcfReportService.requestCommand.ROUTINE_SAMPLE_BEAUTY_SALON_ONLY,
                counterSender, out code, out error, isTest, workbook, listFilter);
        }
       

        /// <summary>
        /// Returns false when the DTO has no regions, after the new sheet has been added and its
        /// headers filled. Returns true once the grand total row is written.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, RoutineSplVO reportDTO, string sheetName)
        {
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet newsheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(newsheet, templateSheet, "E", -1);
            // Rows is zero-based, so index 1 is the sheet's second row.
            newsheet.Rows[1].Height = 150;
            // The template's label text in A3 and B3 stays, and the date is appended to it as
            // dd/MM/yyyy.
            newsheet.Cells["A3"].SetValue(newsheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            newsheet.Cells["B3"].SetValue(newsheet.Cells["B3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            // Titles start at column C, so the ith SKU, UPC and name share a column with the ith
            // service value that FillStaff writes.
            FillTitle(newsheet, reportDTO.Skus, 5);
            FillTitle(newsheet, reportDTO.Upcs, 6);
            FillTitle(newsheet, reportDTO.Names, 7);
            // Returning before BeginUpdate means no BeginUpdate is left without its EndUpdate.
            if (reportDTO.Regions == null)
                return false;
            newsheet.Cells.BeginUpdate();
            int beginRow = 8;
            List<int> traceRowList = new List<int>();
            // traceRowList gains one entry per region that has counters, holding the row of that
            // region's total.
            for (int i = 0; i < reportDTO.Regions.Length; i++)
            {
                beginRow = FillRegion(newsheet, reportDTO.Regions[i], beginRow, traceRowList);
            }

            // If the used range starts at row 1, RowCount is the last used row, and the two
            // additions leave one blank row after the last region total.
            int lastRow = newsheet.GetDataRange().RowCount + 1;
            int numberOfNormalStaff = newsheet.GetDataRange().ColumnCount;
            lastRow += 1;
            int lastCol = newsheet.GetDataRange().ColumnCount;
            
            ReportUtils.DecoratorRange(newsheet, new string[] { "A" + lastRow + ":" + ReportUtils.ConvertIndexToColunmName(lastCol) + lastRow }, ReportConstants.ORANGE, BorderLineStyle.Thin);
            for(int i = 3; i <= newsheet.GetDataRange().ColumnCount; i++)
            {
                string k = ReportUtils.ConvertIndexToColunmName(i);

                string formula = "";
                // With one region the total is a direct reference. With several it is
                // SUM(C20,C35,...), one argument per region total row. An empty trace list leaves
                // the cell without a formula.
                if (traceRowList.Count == 0)
                    continue;
                if (traceRowList.Count == 1)
                    formula = k + traceRowList.ElementAt(0);
                else
                {
                    formula = "SUM(" + k + traceRowList[0];
                    for (int j = 1; j < traceRowList.Count; j++)
                        formula += "," + k + traceRowList[j];
                    formula += ")";
                }
                newsheet.Cells[k + lastRow].Formula = formula;
            }
            newsheet.Cells.EndUpdate();
            newsheet.Cells["A" + lastRow].SetValue("ALL REGION");
            newsheet.Cells["A" + lastRow].Font.Bold = true;
            // The border starts at C6, so it covers header rows 6 and 7 as well as all data. The
            // column count is taken before the grand total formulas are written, and those stay
            // inside existing columns.
            string borderRange = "C6:" + ReportUtils.ConvertIndexToColunmName(numberOfNormalStaff) + lastRow;
            newsheet[borderRange].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            return true;
        }
        /// <summary>
        /// Fill title on header
        /// </summary>
        protected virtual void FillTitle(Worksheet worksheet, string[] names, int startRow)
        {
            // A null list leaves its header row empty and unstyled.
            if (names == null)
                return;
            int startCol = 3;
            for (int i = 0; i < names.Length; i++)
            {
                SetValue(worksheet, names[i], startRow, startCol);
                string colName = ReportUtils.ConvertIndexToColunmName(startCol);
                worksheet.Columns[colName].AutoFitColumns();
                startCol++;
            }
            string lastCol = ReportUtils.ConvertIndexToColunmName(startCol - 1);
            // The styled range is row 5 on every call, whatever startRow is, and it spans as many
            // columns as this call's names.
            Range titleRange = worksheet["C5:" + lastCol + "5"];
            ReportUtils.DecoratorRange(worksheet, new string[] { "C5:" + lastCol + "5" }, Color.FromArgb(204, 255, 255)
                , BorderLineStyle.Thin);
            titleRange.Font.Color = ReportConstants.GRAY_AQUA;
        }
        /// <summary>
        /// fill to spreadSheet
        /// </summary>
        protected virtual int FillRegion(Worksheet worksheet, RoutineSplRegionVO region, int row, List<int> trace)
        {
            // A region without counters writes nothing and adds no trace row, so the ALL REGION
            // formulas leave it out.
            if (region.Counters == null)
                return row;
            SetValue(worksheet, "REGION " + region.RegionName, row, 1);
            // The region header merges A and B on its row, in bold white on dark green.
            SetDecorate(worksheet, ReportConstants.DARK_GREEN, row, new int[] { 1, 2 }, true, Color.White, true);
            row += 1;
            List<int> trace1 = new List<int>();
            for (int i = 0; i < region.Counters.Length; i++)
            {
                row = FillCounter(worksheet, region.Counters[i], row, trace1);
            }
            // The region total sits directly below the last counter total. Example: header at 8,
            // counter header at 9, staff at 10 to 12 and counter total at 13 put the region total
            // at 14.
            trace.Add(row);
            // RegionName must be non-null here, because ToUpper is called on it.
            SetValue(worksheet, "TOTAL " + region.RegionName.ToUpper(), row, 2);
            // The width comes from the used range, so the total row reaches the widest title or
            // service row written so far.
            int numberOfNormalStaff = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new string[] { "B" + row + ":" + ReportUtils.ConvertIndexToColunmName(numberOfNormalStaff) + row }, ReportConstants.GRAY_ORANGE, BorderLineStyle.Thin);
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string k = ReportUtils.ConvertIndexToColunmName(i);

                string formula = "";
                // When a region has exactly one counter, the formula is a plain reference such as
                // C14 rather than a SUM call. If every counter in the region had a null StaffList,
                // trace1 is empty and the cell gets no formula.
                if (trace1.Count == 0)
                    continue;
                if (trace1.Count == 1)
                    formula = k + trace1.ElementAt(0);
                else
                {
                    formula = "SUM(" + k + trace1[0];
                    for (int j = 1; j < trace1.Count; j++)
                        formula += "," + k + trace1[j];
                    formula += ")";
                }
                worksheet.Cells[k + row].Formula = formula;
                worksheet.Cells[k + row].NumberFormat = NUMBER_FORMAT;
            }
            // The returned row is the first free row after the region total, where the next region
            // header goes.
            row += 1;
            return row;
        }
        /// <summary>
        /// fill to spreadSheet
        /// </summary>
        protected virtual int FillCounter(Worksheet worksheet, RoutineSplCounterVO counter, int row, List<int> trace)
        {
            // A counter with a null staff list writes nothing and adds no trace row, so its region
            // total skips it.
            if (counter.StaffList == null)
                return row;
            SetValue(worksheet, counter.CounterName, row, 1);
            SetDecorate(worksheet, ReportConstants.LIGHT_GRAY, row, new int[] { 1, 2 }, true, null, true);
            
            row += 1;
            int beginStaffRow = row;
            for (int i = 0; i < counter.StaffList.Length; i++)
            {
                // The post-increment writes each staff member at the current row and then moves
                // on. A staff member with null ServicesValue still uses up a row, which stays
                // blank inside the sum range.
                FillStaff(worksheet, counter.StaffList[i], row++);
            }
            // Column A is merged from the first staff row through the total row, for example
            // A10:A13. With no staff it covers only the total row's cell.
            worksheet["A" + (row - counter.StaffList.Length) + ":A" + row].Merge();
            trace.Add(row);
            SetValue(worksheet, "TOTAL", row, 2);
            int numberOfNormalStaff = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new string[] { "B" + row + ":" + ReportUtils.ConvertIndexToColunmName(numberOfNormalStaff) + row }, ReportConstants.GRAY, BorderLineStyle.Thin);
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string k = ReportUtils.ConvertIndexToColunmName(i);
                // The counter total sums the contiguous staff rows only. With staff at rows 11 to
                // 13 and the total at row 14, column C gets SUM(C11:C13). An empty staff list
                // leaves the cell without a formula.
                if (row > beginStaffRow)
                    worksheet.Cells[k + row].Formula = string.Format("SUM({0}{1}:{0}{2})", k, beginStaffRow, row - 1);
                // The number format is applied even when no formula is set, so an empty staff list
                // still leaves formatted total cells.
                worksheet.Cells[k + row].NumberFormat = NUMBER_FORMAT;
            }
            row += 1;
            return row;
        }
        /// <summary>
        /// fill to spreadSheet
        /// </summary>
        protected virtual void FillStaff(Worksheet worksheet, RoutineSplStaffVO staff, int row)
        {
            int beginStaffCol = 3;
            if (staff.ServicesValue == null)
                return;

            // The name goes in column B. Values start at column C and follow the order of
            // ServicesValue.
            SetValue(worksheet, staff.StaffName, row,2);
            SetDecorate(worksheet, Color.WhiteSmoke, row, 2, false);
            for(int i = 0; i < staff.ServicesValue.Length; i++)
            {
                SetValue(worksheet,staff.ServicesValue[i], row, beginStaffCol++,NUMBER_FORMAT);
            }
        }
        /// <summary>
        /// Set value with numberFormat
        /// </summary>
        protected virtual void SetValue(Worksheet worksheet, object obj, int row, int column, string numberFormat = null)
        {
            // A null worksheet is rejected before any cell lookup.
            if (worksheet == null)
                throw new NullReferenceException("Worksheet");
            string col = ReportUtils.ConvertIndexToColunmName(column);
            worksheet.Cells[col + row].SetValue(obj);
            // Without a format argument, the cell keeps the format it already had, such as one
            // copied from the template.
            if (numberFormat != null)
                worksheet.Cells[col + row].NumberFormat = numberFormat;
        }
        /// <summary>
        /// Set decorate
        /// </summary>
        protected virtual void SetDecorate(Worksheet worksheet, Color color, int row, int column, bool bold = false, Color? fontColor = null)
        {
            string col = ReportUtils.ConvertIndexToColunmName(column);
            ReportUtils.DecoratorRange(worksheet, new string[] { col + row }, color, BorderLineStyle.Thin);
            // Bold is always assigned, so passing false clears bold left by the template.
            worksheet[col + row].Font.Bold = bold;
            if (fontColor != null)
                worksheet[col + row].Font.Color = (Color)fontColor;
        }
        /// <summary>
        /// Set decorate
        /// </summary>
        protected virtual void SetDecorate(Worksheet worksheet, Color color, int row, int[] columns, bool bold = false, Color? fontColor = null, bool merge = false)
        {
            // For columns {1, 2} and row 8, Aggregate gives A8:B8. After the first step the
            // accumulator is a range string, so a third column would reach int.Parse with text
            // like A8:B8 and throw a FormatException; the callers here pass exactly two.
            string _range = columns.Select(x => x.ToString()).Aggregate((x, y) => ReportUtils.ConvertIndexToColunmName(int.Parse(x)) + row + ":" + ReportUtils.ConvertIndexToColunmName(int.Parse(y)) + row);
            // Splitting on the colon passes the two corner cells, A8 and B8, to DecoratorRange as
            // separate ranges.
            ReportUtils.DecoratorRange(worksheet, _range.Split(':'), color, BorderLineStyle.Thin);
            worksheet[_range].Font.Bold = bold;
            if (fontColor != null)
                worksheet[_range].Font.Color = (Color)fontColor;
            if (merge)
            {
                // The merged cell is left-aligned so the region or counter name starts at column
                // A.
                worksheet[_range].Merge();
                worksheet[_range].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
                
        }
    }
}
