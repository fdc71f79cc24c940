/*
 * Builds one worksheet of a service report as a hierarchy of regions, counters and staff, with
 * subtotal formulas at each level. ProvideReport hands the work to the base provider, and
 * PagingSheet is the per-sheet entry point. PagingSheet clones the first worksheet's layout,
 * writes service headers in row 5, then walks the regions from row 6. FillRegion calls FillCounter
 * for each counter, which calls FillStaff for each staff member; each returns the next free row,
 * so rows are laid out in call order. Total-row numbers flow upward through the trace lists:
 * counter totals feed region totals, which feed the ALL REGION row.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Common.Report.Template;

namespace BriviRen.Report.Provider
{
    public class VALVORIAServiceReportProvider : AbsProvider<VALVORIAServiceDTO>
    {
        /// <summary>
        /// Fill and font colors per level: light gray for counter headers, gray for counter totals,
        /// gray-orange for region totals, orange for the grand total, dark green for region
        /// headers; GRAY_AQUA is the service header font color.
        /// </summary>
        private Color LIGHT_GRAY = Color.FromArgb(192,192,192);
        private Color GRAY = Color.FromArgb(128,128,128);
        private Color GRAY_ORANGE = Color.FromArgb(252,213,180) ;
        private Color ORANGE = Color.FromArgb(226,107,10) ;
        private Color GRAY_AQUA = Color.FromArgb(168, 54, 52);
        private Color DARK_GREEN = Color.FromArgb(118, 147, 60);

        public override IWorkbook ProvideReport(ReportDTO report,
            List<AbsConditionTemplate> list,
            WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error,
            bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            
            // The command argument is ignored; the base provider always receives REPORT_4.
            return base.ProvideReport(report,
            list, 
            WSProxy.WcfReportService.requestCommand.REPORT_4, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        public override bool PagingSheet(IWorkbook workbook, VALVORIAServiceDTO reportDTO,
          string sheetName)
        {
            // The first worksheet is the layout template; every call adds a new sheet after
            // copying its format.
            Worksheet worksheetFormat = workbook.Worksheets[0];
            Worksheet worksheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(worksheet, worksheetFormat, "E", -1);
            // Rows is zero-based, so index 1 is the second sheet row.
            worksheet.Rows[1].Height = 150;
            // The template's A3 and B3 text is kept and the date range is appended to it.
            worksheet.Cells["A3"].SetValue(worksheet.Cells["A3"].Value.ToString()
             + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            worksheet.Cells["B3"].SetValue(worksheet.Cells["B3"].Value.ToString()
             + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            worksheet.Cells.BeginUpdate();
            FillServiceTitle(worksheet, reportDTO.ServicesCodes, reportDTO.ServicesNames);
            // With no regions the method returns false after the headers are written, so the new
            // sheet stays in the workbook with only its header rows.
            if (reportDTO.Regions == null)
            {
               return false;
            }
            int row = 6;
            // Collects the row of each region's TOTAL row, which the ALL REGION formulas below
            // refer to.
            List<int> trace = new List<int>();
            for (int i = 0; i < reportDTO.Regions.Length; i++)
            {
               row = FillRegion(worksheet, reportDTO.Regions[i], row, trace);
            }
            // The grand total goes two rows past the used range's row count, so a count of 30 puts
            // ALL REGION on row 32.
            int lastRow = worksheet.GetDataRange().RowCount + 1;
            int lastCol = worksheet.GetDataRange().ColumnCount;
            lastRow++;
            string substr = string.Format("A{0}:{1}{0}", lastRow, ReportUtils.ConvertIndexToColunmName(worksheet.GetDataRange().ColumnCount));
            ReportUtils.DecoratorRange(worksheet, new string[] { substr },
            ORANGE, BorderLineStyle.Thin);
            // Columns start at C, the first service column. With region totals at rows 15 and 30,
            // column C gets SUM(C15,C30). A single region gives a plain C15 reference, and an
            // empty trace leaves the cell without a formula.
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
              string colName = ReportUtils.ConvertIndexToColunmName(i);
              string formula = "";
              if (trace.Count == 0) { continue; }
              if (trace.Count == 1) { formula= colName+ trace.ElementAt(0).ToString(); }
              else
              {
                formula = "SUM(" + colName + trace[0].ToString();
                for (int j = 1; j < trace.Count; j++)
                {
                   formula = formula + "," + colName + trace[j].ToString();
                }
                formula += ")";
               }
               worksheet.Cells[colName + lastRow.ToString()].Formula = formula;
            }
            worksheet.Cells["A" + lastRow.ToString()].SetValue("ALL REGION");
            worksheet.Cells["A" + lastRow.ToString()].Font.Bold =true;
            // Outlines every value cell from the first data row through the ALL REGION row.
            string lastrange= "C6:" + ReportUtils.ConvertIndexToColunmName(lastCol) + lastRow.ToString();
            
            worksheet[lastrange].Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            worksheet.Cells.EndUpdate();
            return true;
        }
        /// <summary>
        /// Writes one "code - name" header per service in row 5 from column C. It reads codes by
        /// the index of names, so codes must be at least as long as names.
        /// </summary>
        private void FillServiceTitle(Worksheet worksheet, string[] codes, string[] names)
        {
            if (names == null)
            { return; }
            int col = 3;
            int row = 5;
            for (int i = 0; i < names.Length; i++)
            {
                SetValue(worksheet, codes[i] + " - " + names[i], row, col);
                string colName = ReportUtils.ConvertIndexToColunmName(col);
                worksheet.Columns[colName].AutoFitColumns();
                col++;
            }
            string colName1 = ReportUtils.ConvertIndexToColunmName(col - 1);
            Range range = worksheet["C5:" + colName1 + "5"];
            // Fills the whole header strip from C5 to the last service column, then colors its
            // text.
            ReportUtils.DecoratorRange(worksheet, new string[] { ("C5:" + colName1 + "5") }, Color.FromArgb(204, 255, 255), BorderLineStyle.Thin);
            range.Font.Color = GRAY_AQUA;
        }

        /// <summary>
        /// Writes a region header, its counters and a TOTAL row, and returns the row after the
        /// total. A region with null Counters writes nothing and adds no trace entry.
        /// </summary>
        private int FillRegion(Worksheet worksheet, VALVORIAServiceRegionDTO region, int row, List<int> trace)
        {
            if (region.Counters == null) { return row; }
            SetValue(worksheet, "REGION " + region.RegionName, row, 1);
            // Merges A:B for the header, bold white text on dark green.
            SetDecorate(worksheet, DARK_GREEN, row, new int[] { 1, 2 }, true, Color.White, true);
            row++;
            List<int> traceRegion = new List<int>();
            for (int i = 0; i < region.Counters.Length; i++)
            {
                row = FillCounter(worksheet, region.Counters[i], row, traceRegion);
            }
            // The region's TOTAL row is recorded even when no counter wrote rows; in that case the
            // row gets a label but no formulas.
            trace.Add(row);
            SetValue(worksheet, "TOTAL " + region.RegionName.ToUpper(), row, 2);
            int lastIndexColumn = worksheet.GetDataRange().ColumnCount;
            string substr = string.Format("B{0}:{1}{0}", row, ReportUtils.ConvertIndexToColunmName(lastIndexColumn));
            ReportUtils.DecoratorRange(worksheet, new string[] { substr },
            GRAY_ORANGE, BorderLineStyle.Thin);
            // Adds up the counters' TOTAL rows. With counter totals at 11 and 14, column C gets
            // SUM(C11,C14).
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string colName = ReportUtils.ConvertIndexToColunmName(i);
                string formula = "";
                if (traceRegion.Count == 0) { continue; }
                if (traceRegion.Count == 1) { formula = colName + traceRegion.ElementAt(0).ToString(); }
                else
                {
                    formula = "SUM(" + colName + traceRegion[0].ToString();
                    for (int j = 1; j < traceRegion.Count; j++)
                    {
                        formula = formula + "," + colName + traceRegion[j].ToString();
                    }
                    formula += ")";
                }
                worksheet.Cells[colName + row.ToString()].Formula = formula;
                worksheet.Cells[colName + row.ToString()].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
            }
            row++;
            return row;

        }
        /// <summary>
        /// Writes a counter header, one row per staff member and a TOTAL row, and returns the row
        /// after the total. A null StaffList writes nothing.
        /// </summary>
        private int FillCounter(Worksheet worksheet, VALVORIAServiceCounterDTO counter, int row, List<int> trace)
        {
            if (counter.StaffList == null) { return row; }
            SetValue(worksheet, counter.CounterName, row, 1);
            SetDecorate(worksheet, LIGHT_GRAY, row, new int[] { 1, 2 }, true, null, true);
            row++;
            int start = row;
            for (int i = 0; i < counter.StaffList.Length; i++)
            {
                // The row advances for every staff entry, even one that FillStaff skips for null
                // values, leaving a blank row.
                FillStaff(worksheet, counter.StaffList[i], row++);
            }
            // Merges column A from the first staff row through the TOTAL row; header at 7 with
            // three staff gives A8:A11.
            worksheet["A" + (row - counter.StaffList.Length).ToString()
             + ":A" + row.ToString()].Merge();
            trace.Add(row);
            SetValue(worksheet, "TOTAL", row, 2);
            int lastIndexColumn = worksheet.GetDataRange().ColumnCount;
            string substr = string.Format("B{0}:{1}{0}", row, ReportUtils.ConvertIndexToColunmName(lastIndexColumn));
            ReportUtils.DecoratorRange(worksheet, new string[] { substr },
            GRAY, BorderLineStyle.Thin);
            for (int i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                string colName = ReportUtils.ConvertIndexToColunmName(i);
                // The counter total sums the staff rows directly above it. With start 8 and the
                // TOTAL row at 11, column C gets SUM(C8:C10). An empty staff list leaves the cell
                // without a formula.
                if (row > start) { worksheet.Cells[colName + row.ToString()].Formula = string.Format("SUM({0}{1}:{0}{2})", colName, start, row - 1); }
                worksheet.Cells[colName + row.ToString()].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
            }
            row++;
            return row;
        }
        /// <summary>
        /// Staff values are placed by index from column C, so the i-th value lands under the i-th
        /// service header.
        /// </summary>
        private void FillStaff(Worksheet worksheet, VALVORIAServiceCounterStaffDTO staff, int row)
        {
            int col = 3;
            if (staff.ServicesValue == null) { return; }
            SetValue(worksheet, staff.StaffName, row, 2);
            SetDecorate(worksheet, Color.WhiteSmoke, row, 2, false);

            for (int i = 0; i < staff.ServicesValue.Length; i++)
            {
                SetValue(worksheet, staff.ServicesValue[i], row, col++, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
            }
        }
        /// <summary>
        /// Columns are 1-based (3 is C). The number format is applied only when one is passed.
        /// </summary>
        private void SetValue(Worksheet worksheet, object obj, int row, int column, string numberFormat = null)
        {
            if (worksheet == null) { throw new NullReferenceException("Worksheet"); }
            string col = ReportUtils.ConvertIndexToColunmName(column);
            worksheet.Cells[col + row.ToString()].SetValue(obj);
            if (numberFormat != null)
            {
                worksheet.Cells[col + row.ToString()].NumberFormat = numberFormat;
            }
        }
        /// <summary>
        /// Decorates a single cell with a fill and thin border, then sets bold and, if given, the
        /// font color.
        /// </summary>
        private void SetDecorate(Worksheet worksheet, Color color, int row, int column, bool bold = false, Color? fontColor = null)
        {
            string cell = ReportUtils.ConvertIndexToColunmName(column);
            ReportUtils.DecoratorRange(worksheet, new string[] { cell + row.ToString() },
                       color, BorderLineStyle.Thin);
            worksheet[cell + row.ToString()].Font.Bold = bold;
            if (fontColor != null)
            {
                worksheet[cell + row.ToString()].Font.Color = (Color)fontColor;
            }

        }
        private void SetDecorate(Worksheet worksheet, Color color, int row, int[] columns, bool bold = false, Color? fontColor = null, bool merge = false)
        {
            // Joins the column numbers into a range on the given row; columns {1, 2} at row 6 give
            // "A6:B6".
            string substr = columns.Select(x => x.ToString())
                .Aggregate((x, y) => ReportUtils.ConvertIndexToColunmName(int.Parse(x)) + row.ToString() + ":"
                 + ReportUtils.ConvertIndexToColunmName(int.Parse(y)) + row.ToString());
            // Splitting on ':' passes the two end cells as separate addresses to DecoratorRange.
            ReportUtils.DecoratorRange(worksheet, substr.Split(':'), color, BorderLineStyle.Thin);
            worksheet[substr].Font.Bold = bold;
            if(fontColor != null)
            {
                worksheet[substr].Font.Color =(Color)fontColor;
            }
            // Merged headers are left-aligned so the label starts in column A.
            if (merge)
            {
                worksheet[substr].Merge();
                worksheet[substr].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }

        }
    }
}
