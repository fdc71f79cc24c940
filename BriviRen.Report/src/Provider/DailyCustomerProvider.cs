/*
 * Builds one worksheet of the daily customer report. PagingSheet copies the first worksheet into a
 * new named sheet, sizes its day columns to the span between FromDate and ToDate, inserts rows for
 * visit and created customers, and writes per-day values and sum formulas. FillDataForBA writes
 * one staff row per item and advances a shared row cursor passed by ref, so each block starts
 * where the previous one ended. CheckConditionError rejects a filter without an MTD year and
 * months, and ProvideReport hands the work to the base class with this report's fixed command.
 * Cells takes zero-based row indices while formula strings use one-based row numbers, hence the
 * frequent +1 and +2.
 */
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Core;
using BriviRen.Transformer.Report;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Transformer.Report.SCO;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    public class DailyCustomerProvider : AbsProvider<DailyCustomerReportSheetDTO>
    {
        public DailyCustomerProvider() : base() { }

        public DailyCustomerProvider(List<DailyCustomerReportSheetDTO> list) : base(list) { }
        /// <summary>
        /// Kiem tra dieu kien filter
        /// </summary>
        /// <returns></returns>
        public override String CheckConditionError(AbsSCO sco, ref string code)
        {
            string _Error = string.Empty;

            // Returns "MTD" when the filter has no MTD part, a zero year, or no months, and an
            // empty string otherwise; code is left unchanged.
            if (sco.mtd == null || sco.mtd.year == 0 || sco.mtd.Month == null || sco.mtd.Month.Count() == 0)
            {
                _Error = "MTD";
            }

            return _Error;
        }


        /// <summary>
        /// chuan bi bao cao
        /// </summary>
        /// <param name="report"></param>
        /// <param name="list"></param>
        /// <param name="command"></param>
        /// <param name="counterSender"></param>
        /// <param name="code"></param>
        /// <param name="error"></param>
        /// <param name="isTest"></param>
        /// <param name="workbook"></param>
        /// <param name="listFilter"></param>
        /// <returns></returns>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest= false, 
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored: REPORT_DAILYCUSTOMER is always passed to the base
            // implementation, and every other argument is forwarded unchanged.
            return base.ProvideReport(report, list, requestCommand.REPORT_DAILYCUSTOMER, counterSender, out code, out error, isTest, 
                workbook, listFilter);
        }

        /// <summary>
        /// Tạo dữ liệu và lưu vào file đã copy
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="reportDTO"></param>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public override bool PagingSheet(IWorkbook workbook, DailyCustomerReportSheetDTO reportDTO, String sheetName)
        {
            Color defaultBackgroundColor = System.Drawing.Color.FromArgb(184, 204, 228);
            string sumTextPaging = "Tổng số khách hàng gọi sau ";

            // The first worksheet is the source layout; each call adds a new sheet named sheetName
            // and copies that layout into it through ReportUtils.CopyFrom with the "AH" argument.
            Worksheet Workbook1Sheet1 = workbook.Worksheets[0];
            Worksheet workbook1Sheet = null;
            workbook1Sheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(workbook1Sheet, Workbook1Sheet1, "AH");

            int dateStartColumn = 2;
            int startRow = 0;

            int month = reportDTO.Date.Year;
            int year = reportDTO.Date.Month;
            // B3 and B4 are appended to rather than replaced, so the layout's label text stays in
            // front of the added values; B39's existing text is used as a format string with
            // CounterBrand as its first argument.
            workbook1Sheet.Cells["B3"].SetValue(workbook1Sheet.Cells["B3"].Value?.ToString() + reportDTO.Counter);
            workbook1Sheet.Cells["B4"].SetValue(workbook1Sheet.Cells["B4"].Value?.ToString() + year.ToString() + " - " + month.ToString());
            workbook1Sheet.Cells["B39"].SetValue(string.Format(workbook1Sheet.Cells["B39"].Value.ToString(), reportDTO.CounterBrand));

            // BeginUpdate here is matched by EndUpdate just before returning, batching all cell
            // changes in between.
            workbook1Sheet.Cells.BeginUpdate();
            var dateSub = (reportDTO.ToDate.Subtract(reportDTO.FromDate));
            // The day count is the rounded difference, so ToDate itself gets no column: FromDate 1
            // Jan to ToDate 1 Feb gives 31 columns starting at 1 Jan.
            int numberDate = (int)Math.Round(dateSub.TotalDays, 0);
            DateTime tempDate = new DateTime();
            // The layout holds 31 day columns from index 2 (column C). Longer spans insert the
            // extra columns at index 32 and copy rows 5 to 48 of column C into each, so they carry
            // the same formats; shorter spans are trimmed further down.
            if (numberDate > 31)
            {
                Range copyRange = workbook1Sheet.Range["C5:C48"];
                workbook1Sheet.Columns.Insert(dateStartColumn + 30, numberDate - 31);
                for (int i = 0; i < numberDate - 31; i++)
                {
                    workbook1Sheet.Range[String.Format("{0}5:{0}48", workbook1Sheet.Columns[dateStartColumn + 30 + i].Heading)]
                        .CopyFrom(copyRange, PasteSpecial.All);
                }
            }

            // Zero-based row 47 is where the visit-customer block begins, and addCustomerStart
            // becomes the subtotal row of the created-customer block one row after the visit rows.
            // With 2 visit customers, rows 47-48 are inserted, addCustomerStart becomes 49 and
            // startRow 50.
            startRow = 47;
            int addCustomerStart = startRow;
            int visitCustomerStart = startRow;
            //Tạo số dòng để hiển thị khách hàng viếng thăm         
            if (reportDTO.VisitCustomers != null && reportDTO.VisitCustomers.Count() > 0)
            {
                workbook1Sheet.Rows.Insert(startRow, reportDTO.VisitCustomers.Count());
                startRow = startRow + reportDTO.VisitCustomers.Count();
                addCustomerStart = startRow;
            }
            startRow += 1;
            //tạo số dòng để hiển thị khách hàng trả về
            if (reportDTO.CreatedCustomers.Count() > 0)
            {
                workbook1Sheet.Rows.Insert(startRow, reportDTO.CreatedCustomers.Count());
                startRow = startRow + reportDTO.CreatedCustomers.Count();
            }

            // Each per-day list read below must hold at least numberDate entries, indexed by day
            // offset from FromDate. Rows 4 and 5 take the date and weekday name; the later rows
            // hold counts, amounts and units for each customer group, three rows per group.
            for (int i = 0; i < numberDate; i++)
            {
                int dateSet = dateStartColumn + i;
                tempDate = reportDTO.FromDate.AddDays(i);
                workbook1Sheet.Cells[4, dateSet].SetValue(tempDate);
                workbook1Sheet.Cells[4, dateSet].NumberFormat = "d-mmm";
                workbook1Sheet.Cells[5, dateSet].SetValue(tempDate.ToString("ddd"));
                // Row 7 adds the three visit counts in rows 8-10 and the customer total in row 11;
                // rows 11, 12 and 13 sum the five group blocks' customer, amount and units rows,
                // which begin at rows 14, 15 and 16 and repeat every three rows.
                workbook1Sheet.Cells[6, dateSet].Formula = string.Format("={0}8+{0}9+{0}10+{0}11", workbook1Sheet.Columns[dateSet].Heading);
                workbook1Sheet.Cells[7, dateSet].SetValue(reportDTO.ListTotalNumOldVisitCustomer[i]);
                workbook1Sheet.Cells[7, dateSet].NumberFormat = "#,##0;-#,##0;-";
                workbook1Sheet.Cells[8, dateSet].SetValue(reportDTO.ListTotalNumNewVisitCustomer[i]);
                workbook1Sheet.Cells[8, dateSet].NumberFormat = "#,##0;-#,##0;-";
                workbook1Sheet.Cells[9, dateSet].SetValue(reportDTO.ListTotalNumOtherVisitCustomer[i]);
                workbook1Sheet.Cells[9, dateSet].NumberFormat = "#,##0;-#,##0;-";
                workbook1Sheet.Cells[10, dateSet].Formula = string.Format("={0}14+{0}17+{0}20+{0}23+{0}26", workbook1Sheet.Columns[dateSet].Heading);
                workbook1Sheet.Cells[11, dateSet].Formula = string.Format("={0}15+{0}18+{0}21+{0}24+{0}27", workbook1Sheet.Columns[dateSet].Heading);
                workbook1Sheet.Cells[12, dateSet].Formula = string.Format("={0}16+{0}19+{0}22+{0}25+{0}28", workbook1Sheet.Columns[dateSet].Heading);

                workbook1Sheet.Cells[13, dateSet].SetValue(reportDTO.OldCustomer.ListTotalCustomer[i]);

                workbook1Sheet.Cells[14, dateSet].SetValue(reportDTO.OldCustomer.ListTotalAmount[i]);
                workbook1Sheet.Cells[14, dateSet].NumberFormat = "#,##0;-#,##0;-";
                workbook1Sheet.Cells[15, dateSet].SetValue(reportDTO.OldCustomer.ListTotalUnits[i]);

                workbook1Sheet.Cells[16, dateSet].SetValue(reportDTO.NewCustomer.ListTotalCustomer[i]);
                workbook1Sheet.Cells[17, dateSet].SetValue(reportDTO.NewCustomer.ListTotalAmount[i]);
                workbook1Sheet.Cells[18, dateSet].SetValue(reportDTO.NewCustomer.ListTotalUnits[i]);

                workbook1Sheet.Cells[19, dateSet].SetValue(reportDTO.OneTimeCustomer.ListTotalCustomer[i]);
                workbook1Sheet.Cells[20, dateSet].SetValue(reportDTO.OneTimeCustomer.ListTotalAmount[i]);
                workbook1Sheet.Cells[21, dateSet].SetValue(reportDTO.OneTimeCustomer.ListTotalUnits[i]);

                workbook1Sheet.Cells[22, dateSet].SetValue(reportDTO.ForeignCustomer.ListTotalCustomer[i]);
                workbook1Sheet.Cells[23, dateSet].SetValue(reportDTO.ForeignCustomer.ListTotalAmount[i]);
                workbook1Sheet.Cells[24, dateSet].SetValue(reportDTO.ForeignCustomer.ListTotalUnits[i]);

                workbook1Sheet.Cells[25, dateSet].SetValue(reportDTO.WholesSaleCustomer.ListTotalCustomer[i]);
                workbook1Sheet.Cells[26, dateSet].SetValue(reportDTO.WholesSaleCustomer.ListTotalAmount[i]);
                workbook1Sheet.Cells[27, dateSet].SetValue(reportDTO.WholesSaleCustomer.ListTotalUnits[i]);

                // The visit subtotal sits on the row above the inserted visit rows, zero-based 46,
                // and sums one-based rows 48 through 47 plus the visit count.
                if (reportDTO.VisitCustomers != null && reportDTO.VisitCustomers.Count() > 0)
                {
                    workbook1Sheet.Cells[visitCustomerStart - 1, dateSet].Formula = string.Format(@"=sum({0}{1}:{0}{2})"
                    , workbook1Sheet.Columns[dateSet].Heading, visitCustomerStart + 1, visitCustomerStart + reportDTO.VisitCustomers.Count());
                }

                // With no visit customers and 3 created customers, the subtotal lands on
                // zero-based row 47 (one-based 48) and sums rows 49 to 51, the three rows inserted
                // at zero-based 48 to 50.
                workbook1Sheet.Cells[addCustomerStart, dateSet].Formula = string.Format(@"=sum({0}{1}:{0}{2})"
                , workbook1Sheet.Columns[dateSet].Heading, addCustomerStart + 2, (addCustomerStart + reportDTO.CreatedCustomers.Count()) + 1);
            }
            // The cursor returns to the block start so the staff rows fill the space inserted
            // above; the extra step after the visit block skips the created-customer subtotal row.
            startRow = visitCustomerStart;

            //Hiển thị dữ liệu theo từng BA: START
            if (reportDTO.VisitCustomers != null && reportDTO.VisitCustomers.Count() > 0)
            {
                FillDataForBA(workbook1Sheet, ref startRow, dateStartColumn, reportDTO.VisitCustomers);
            }
            startRow += 1;
            //Hiển thị dữ liệu theo từng BA: END
            //hiển thị dữ liệu theo nhà phân phối
            FillDataForBA(workbook1Sheet, ref startRow, dateStartColumn, reportDTO.CreatedCustomers);

            // Calling-customer groups are numbered in column A from 7 upward; their header and
            // staff rows are written below the created-customer rows without inserting rows.
            int no = 7;//Gia su tong so tu dong: 1, 2, 3, 4, 5, ....            
            foreach (DailyCusCallingDTO cusProcess in reportDTO.CallingCustomers)
            {//Hiển thị số tượng khách hàng goi cho từng loại ngày
                workbook1Sheet.Cells[startRow, 0].SetValue(no);
                no++;
                workbook1Sheet.Cells[startRow, 1].SetValue(sumTextPaging + cusProcess.ProcessType);
                // When a group has staff rows, its header gets per-day sums over the rows that
                // follow and is shaded and bolded from column A through the total column; the
                // cursor then moves past the header before FillDataForBA writes the staff rows.
                if (cusProcess.CustomerDataList != null && cusProcess.CustomerDataList.Count > 0)
                {
                    for (int i = 0; i < numberDate; i++)
                    {
                        int colSet = dateStartColumn + i;
                        workbook1Sheet.Cells[startRow, colSet].Formula = string.Format("=sum({0}{2}:{0}{1})"
                        , workbook1Sheet.Columns[colSet].Heading, startRow + 1 + cusProcess.CustomerDataList.Count(), startRow + 2);
                    }
                    workbook1Sheet[String.Format("A{1}:{0}{1}", workbook1Sheet.Columns[dateStartColumn + numberDate].Heading, startRow + 1)].FillColor = defaultBackgroundColor;
                    workbook1Sheet[String.Format("A{1}:{0}{1}", workbook1Sheet.Columns[dateStartColumn + numberDate].Heading, startRow + 1)].Font.Bold = true;

                    startRow++;
                    //Hiển thị dữ liệu theo từng BA: START
                    FillDataForBA(workbook1Sheet, ref startRow, dateStartColumn, cusProcess.CustomerDataList);
                }
            }

            // For spans under 31 days the unused layout columns right after the last day are
            // removed, so the total column lands at index dateStartColumn + numberDate; with 28
            // days, three columns go from index 30 and totals land in column AE.
            if (31 - numberDate > 0)
            {
                workbook1Sheet.Columns.Remove(dateStartColumn + numberDate, 31 - numberDate);
            }

            // From zero-based row 6 down to the last written row, each row gets a bold total
            // summing column C through the last day column; with 28 days, row 7 gets =sum(C7:AD7).
            for (int i = 6; i < startRow; i++)
            {
                workbook1Sheet.Cells[i, dateStartColumn + numberDate].Formula = string.Format(@"=sum({0}{1}:{2}{1})",
                    workbook1Sheet.Columns[dateStartColumn].Heading, i + 1, workbook1Sheet.Columns[dateStartColumn + numberDate - 1].Heading);
                workbook1Sheet.Cells[i, dateStartColumn + numberDate].Font.Bold = true;
            }

            //Ke khung table
            Range printRange = workbook1Sheet[String.Format("A3:{0}{1}", workbook1Sheet.Columns[dateStartColumn + numberDate].Heading, startRow)];
            // Column widths fit everything from row 3 down, while thin black borders start at
            // one-based row 44.
            printRange.AutoFitColumns();
            printRange = workbook1Sheet[String.Format("A44:{0}{1}", workbook1Sheet.Columns[dateStartColumn + numberDate].Heading, startRow)];
            printRange.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

            workbook1Sheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Writes one row per item: StaffName in column B and the item's per-day counts from
        /// startColumn, for as many days as its own list holds. rowIndex is left on the row after
        /// the last item, which callers use to place the next block.
        /// </summary>
        private void FillDataForBA(Worksheet mainSheet, ref int rowIndex, int startColumn, List<DailyCreatedCustomerDTO> baList)
        {
            foreach (DailyCreatedCustomerDTO item in baList)
            {
                mainSheet.Cells[rowIndex, 1].SetValue(item.StaffName);
                for (int i = 0; i < item.ListTotalCustomer.Count(); i++)
                {
                    mainSheet.Cells[rowIndex, startColumn + i].SetValue(item.ListTotalCustomer[i]);
                }
                rowIndex += 1;
            }
        }
    }
}
