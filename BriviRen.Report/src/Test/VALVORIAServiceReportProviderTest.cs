/*
 * Lays out a service report on a sheet copied from the template sheet at index 0. Service names
 * run across row 5 from column C. For each region, the sheet holds its counters, each counter's
 * staff rows with one value per service, a TOTAL row per counter, a TOTAL row per region and a
 * final ALL REGION row. Fill methods take the next free row and return the row after what they
 * wrote, and they append their total rows to a list passed down by the caller. Counter totals sum
 * a contiguous staff range, while region and overall totals sum only the recorded total rows, so
 * each value is counted once per level.
 */
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Common.Report;
using Color = System.Drawing.Color;

namespace BriviRen.Report.Test
{
    public class VALVORIAServiceReportProviderTest
    {
        #region Const
        /// <summary>
        /// RGB colours for header fills, total row fills and title font.
        /// </summary>
        System.Drawing.Color LIGHT_GRAY = System.Drawing.Color.FromArgb(192, 192, 192);
        System.Drawing.Color GRAY = System.Drawing.Color.FromArgb(128, 128, 128);
        System.Drawing.Color GRAY_ORANGE = System.Drawing.Color.FromArgb(252, 213, 180);
        System.Drawing.Color ORANGE = System.Drawing.Color.FromArgb(226, 107, 10);
        System.Drawing.Color GRAY_AQUA = System.Drawing.Color.FromArgb(168, 54, 52);
        System.Drawing.Color DARK_GREEN = System.Drawing.Color.FromArgb(118, 147, 60);
        #endregion

        public bool PagingSheet(IWorkbook workbook, VALVORIAServiceDTO reportDTO, string sheetName)
        {

            Worksheet template = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, template, "E", -1);

            mainSheet.Rows[1].Height = 150;
            // Appends the dates to the label text already in template cells A3 and B3.
            mainSheet.Cells["A3"].SetValue(mainSheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["B3"].SetValue(mainSheet.Cells["B3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));

            mainSheet.FreezePanes(4, 1);

            FillServiceTitle(mainSheet, reportDTO.ServicesNames);

            // Returns false only after the header is built, so the added sheet stays in the
            // workbook either way.
            if (reportDTO.Regions == null)
            {
                return false;
            }

            int indexRow = 6;

            List<int> lstTotalRow = new List<int>();
            // Each region starts where the previous one ended; lstTotalRow gathers every region's
            // TOTAL row.
            for (int i = 0; i < reportDTO.Regions.Length; i++)
            {
                indexRow = FillRegion(mainSheet, reportDTO.Regions[i], indexRow, lstTotalRow);
            }

            // The ALL REGION row sits two rows past the data range's row count; lastrow holds the
            // column count and sets the right edge of the bordered block.
            int row_total = mainSheet.GetDataRange().RowCount + 1;
            var lastrow = mainSheet.GetDataRange().ColumnCount;

            row_total++;
            int lastcolumn = mainSheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(mainSheet, new[] { string.Format("A{0}:{1}{0}", row_total, ReportUtils.ConvertIndexToColunmName(lastcolumn)) }, ORANGE, BorderLineStyle.Thin);

            // From column C on, each column gets SUM over the region TOTAL rows, e.g.
            // SUM(C15,C30); with no recorded region totals, Aggregate throws
            // InvalidOperationException.
            for (var i = 3; i <= mainSheet.GetDataRange().ColumnCount; i++)
            {
                var columnHeader = ReportUtils.ConvertIndexToColunmName(i);
                mainSheet.Cells[columnHeader + row_total.ToString()].Formula = string.Format("SUM({0})",
                    lstTotalRow.Select(x => columnHeader + x).Aggregate((x, y) => x + "," + y));
            }

            mainSheet.Cells["A" + row_total.ToString()].SetValue("ALL REGION");
            mainSheet.Cells["A" + row_total.ToString()].Font.Bold = true;

            string range = "C6:" + ReportUtils.ConvertIndexToColunmName(lastrow) + row_total.ToString();
            mainSheet[range].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

            return true;
        }

        /// <summary>
        /// SetValue takes row then column, so the constant 5 is the row while the variable named
        /// row steps through columns from 3; three names fill C5, D5 and E5 and the title range
        /// becomes C5:E5.
        /// </summary>
        private void FillServiceTitle(Worksheet worksheet, string[] names)
        {
            if (names == null)
            {
                return;
            }

            int row = 3;
            int column = 5;

            for (int i = 0; i < names.Length; i++)
            {
                SetValue(worksheet, names[i], column, row);

                var col = ReportUtils.ConvertIndexToColunmName(row);

                worksheet.Columns[col].AutoFitColumns();
                row++;
            }
            var lastcolumn = ReportUtils.ConvertIndexToColunmName(row-1);

            var titleRange = worksheet["C5:" + lastcolumn + "5"];
            ReportUtils.DecoratorRange(worksheet, new[] { "C5:" + lastcolumn + "5" }, System.Drawing.Color.FromArgb(204, 255, 255), BorderLineStyle.Thin);

            titleRange.Font.Color = GRAY_AQUA;
        }

        /// <summary>
        /// Writes the REGION heading merged over the first two columns, the counters, then a TOTAL
        /// row labelled in column B whose cells from C on sum the counters' TOTAL rows. That row
        /// goes into trace for the grand total. Null Counters writes nothing and returns row
        /// unchanged.
        /// </summary>
        private int FillRegion(Worksheet worksheet, VALVORIAServiceRegionDTO region, int row, List<int> trace)
        {
            if (region.Counters == null)
            {
                return row;
            }
            SetValue(worksheet, "REGION " + region.RegionName, row, 1);
            SetDecorate(worksheet, DARK_GREEN, row, new[] { 1, 2 }, true, Color.White, true);
            row++;

            List<int> lstTotalRow = new List<int>();
            for (var i = 0; i < region.Counters.Length; i++)
            {
                row = FillCounter(worksheet, region.Counters[i], row, lstTotalRow);
            }

            trace.Add(row);
            SetValue(worksheet, "TOTAL " + region.RegionName.ToUpper(), row, 2);
            var lastcolumn = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new[] { string.Format("B{0}:{1}{0}", row, ReportUtils.ConvertIndexToColunmName(lastcolumn)) }, GRAY_ORANGE, BorderLineStyle.Thin);

            for (var i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                var columnHeader = ReportUtils.ConvertIndexToColunmName(i);
                worksheet.Cells[columnHeader + row.ToString()].Formula = string.Format("SUM({0})",
                    lstTotalRow.Select(x => columnHeader + x).Aggregate((x, y) => x + "," + y));
            }

            row++;
            return row;
        }

        /// <summary>
        /// Example: heading in row 7, three staff in rows 8-10, TOTAL in row 11 holding SUM(C8:C10)
        /// per value column; column A is merged over A8:A11, 11 goes into trace and 12 is returned.
        /// </summary>
        private int FillCounter(Worksheet worksheet, VALVORIAServiceCounterDTO counter, int row, List<int> trace)
        {
            if (counter.StaffList == null)
            {
                return row;
            }
            SetValue(worksheet, counter.CounterName, row, 1);
            SetDecorate(worksheet, LIGHT_GRAY, row, new[] { 1, 2 }, true, null, true);
            row++;

            var firstRow = row;
            for (int i = 0; i < counter.StaffList.Length; i++)
            {
                // row++ gives each staff a row even when FillStaff returns early for null
                // ServicesValue, leaving that row blank inside the summed range.
                FillStaff(worksheet, counter.StaffList[i], row++);
            }
            worksheet.Range["A" + (row - counter.StaffList.Length).ToString() + ":A" + (row).ToString()].Merge();
            trace.Add(row);
            SetValue(worksheet, "TOTAL", row, 2);
            var lastcolumn = worksheet.GetDataRange().ColumnCount;
            ReportUtils.DecoratorRange(worksheet, new[] { string.Format("B{0}:{1}{0}", row, ReportUtils.ConvertIndexToColunmName(lastcolumn)) }, GRAY, BorderLineStyle.Thin);

            // Columns run to the data range's column count, so every service column written so far
            // gets a formula.
            for (var i = 3; i <= worksheet.GetDataRange().ColumnCount; i++)
            {
                var columnHeader = ReportUtils.ConvertIndexToColunmName(i);
                worksheet.Cells[columnHeader + row.ToString()].Formula = string.Format("SUM({0}{1}:{0}{2})",
                    columnHeader, firstRow, row-1);
            }


            row++;
            return row;
        }

        /// <summary>
        /// Staff name goes in column B and service values from column C on, in ServicesValue order,
        /// lining up with the titles placed from C5.
        /// </summary>
        private void FillStaff(Worksheet worksheet, VALVORIAServiceCounterStaffDTO staff, int row)
        {
            int col = 3;
            if (staff.ServicesValue == null)
            {
                return;
            }

            SetValue(worksheet, staff.StaffName, row, 2);
            SetDecorate(worksheet, Color.WhiteSmoke, row, 2);
            for (int i = 0; i < staff.ServicesValue.Length; i++)
            {
                SetValue(worksheet, staff.ServicesValue[i], row, col++);
            }
        }

        /// <summary>
        /// Converts the column number to its letter through ReportUtils and writes p into that
        /// cell; a null worksheet throws.
        /// </summary>
        private void SetValue(Worksheet worksheet, object p, int row, int column)
        {
            if(worksheet == null)
            {
                throw new NullReferenceException("Worksheet");
            }
            string cell = ReportUtils.ConvertIndexToColunmName(column);
            worksheet.Cells[cell + row].SetValue(p);
        }

        private void SetDecorate(Worksheet worksheet, Color color, int row, int column, bool bold = false, Color? fontColor = null)
        {
            string cell = ReportUtils.ConvertIndexToColunmName(column);
            ReportUtils.DecoratorRange(worksheet, new[] { cell + row }, color, BorderLineStyle.Thin);
            worksheet[cell + row].Font.Bold = bold;
            if (fontColor != null)
            {
                worksheet[cell + row].Font.Color = fontColor.Value;
            }
        }

        /// <summary>
        /// Aggregate turns the column numbers into a one-row range between the two columns'
        /// letters, e.g. columns {1, 2} on row 7 give A7:B7. Each accumulated value is parsed as a
        /// number, so callers pass exactly two columns.
        /// </summary>
        private void SetDecorate(Worksheet worksheet, Color color, int row, int[] columns, bool bold = false, Color? fontColor = null, bool merge = false)
        {
            string range = columns.Select(x => x.ToString()).Aggregate((x, y) =>
            {
                return ReportUtils.ConvertIndexToColunmName(int.Parse(x)) + row + ":" + ReportUtils.ConvertIndexToColunmName(int.Parse(y)) + row;
            }); 

            // Splitting on ':' hands DecoratorRange the two corner cells as separate entries.
            ReportUtils.DecoratorRange(worksheet, range.Split(':'), color, BorderLineStyle.Thin);
            worksheet[range].Font.Bold = bold;
            if (fontColor != null)
            {
                worksheet[range].Font.Color = fontColor.Value;
            }

            if(merge)
            {
                worksheet[range].Merge();
                worksheet[range].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
        }
    }


    
}
