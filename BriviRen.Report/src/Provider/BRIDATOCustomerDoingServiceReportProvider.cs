/*
 * Builds a spreadsheet report of customers and the services they had done, using DevExpress
 * worksheets. Each sheet starts from the first worksheet, brought in through CopyFrom up to column
 * K, with the period and counter written in row 4. Each customer then gets a row with contact
 * details in columns A to E, and its services are listed one per row in columns F to H, starting
 * on that same row. PagingSheet fills one sheet per DTO. FillTotalData instead stacks every DTO
 * onto one TOTAL sheet and ends it with a grand-total row whose formula adds up the rows recorded
 * while filling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using DevExpress.Spreadsheet;
using System.Drawing;
using DevExpress.XtraSpreadsheet;
using System.Diagnostics;
using BriviRen.Transformer.Report.DTO.BRIDATOCustomerDoingServiceReport;
namespace BriviRen.Report.Provider
{
    public class BRIDATOCustomerDoingServiceReportProvider : AbsProvider<BRIDATOCustomerDoingServiceReportDTO>
    {
        private static int BEGIN_BODY_ROW = 7;
        private String BODY_RANGE = "A{0}:R{1}";
        /// <summary>
        /// The {0} placeholder appears twice, so index 8 gives the single-row range A8:L8, which is
        /// bordered for each customer.
        /// </summary>
        private String CUSTOMER_INFO_HEADER_RANGE = "A{0}:L{0}";
        private Color ITEMS_COLOR = Color.FromArgb(196, 215, 155);
        private String ITEMS_HEADER_RANGE = "C{0}:R{0}";

        public BRIDATOCustomerDoingServiceReportProvider()
        {
        }

        public BRIDATOCustomerDoingServiceReportProvider(List<BRIDATOCustomerDoingServiceReportDTO> list) : base(list)
        {
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, 
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored, and the base call always receives
            // Cmd_69_BRIDATOCustomerDoingServiceReport.
            return base.ProvideReport(report, list,
                WSProxy.WcfReportService.requestCommand.Cmd_69_BRIDATOCustomerDoingServiceReport, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // No condition is rejected here: an empty string is returned and code is left as
            // passed in.
            return string.Empty;
        }

        public override bool FillData(IWorkbook workbook, List<BRIDATOCustomerDoingServiceReportDTO> list)
        {
            Stopwatch clock = new Stopwatch();
            clock.Start();
            // The base fill is timed, and the elapsed time goes to both the log and the console;
            // true is returned whatever base.FillData returned.
            base.FillData(workbook, list);
            clock.Stop();
            LogUtil.WriteLog("End fill data :" + clock.Elapsed.ToString(), LogCategory.General, TraceEventType.Information);
            Console.WriteLine("Elapsed={0}",
                        clock.Elapsed);
            return true;
        }

        private void FillTotalData(IWorkbook workbook, List<BRIDATOCustomerDoingServiceReportDTO> list)
        {
            // An empty list writes nothing, not even the TOTAL sheet. A non-empty list also puts
            // at least one row into listTraceColumn, which the unseeded Aggregate calls below
            // need, since Aggregate throws on an empty sequence.
            if (list.Any())
            {

                BRIDATOCustomerDoingServiceReportDTO first = list.First();
                string sttCounter = first.Counter;
                // The first DTO's Counter is replaced by all counters joined with ';' (for example
                // "C1;C2") only while the header is written. It is restored right after
                // FillHeader, so that DTO's own block is unaffected.
                first.Counter = list.Select(x => x.Counter).Aggregate((x, y) => x + ";" + y);
                // Content on the TOTAL sheet starts at row 7, one row above the default start row
                // of FillReportContent.
                int rowIndex = 7;
                List<int> listTraceColumn = new List<int>();
                Worksheet mainSheet = FillHeader(workbook, first, "TOTAL", true);

                first.Counter = sttCounter;
                var friendList = first.BRIDATOAddFriendList;
                foreach (var item in list)
                {
                    // Each call returns the closing row of that DTO's block and adds it to
                    // listTraceColumn; the increment leaves one more empty row before the next
                    // block.
                    rowIndex = FillReportContent(mainSheet, item, rowIndex, FillCounterTotal, listTraceColumn);
                    rowIndex++; // add Space
                }

                var range = mainSheet[string.Format("A{0}:L{0}", rowIndex)];
                range.FillColor = Color.FromArgb(208, 206, 206);
                range.Font.Bold = true;
                var grandTotalRange = mainSheet[string.Format("A{0}:E{0}", rowIndex)];
                grandTotalRange.SetValue("GRAND TOTAL/TỔNG CỘNG");
                grandTotalRange.Font.Size = 16;
                grandTotalRange.Merge();
                grandTotalRange.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;

                // The column named for index 6 is summed across every traced row. For example,
                // traced rows 10 and 15 give "=X10+X15", where X is that column name.
                string colLable = ReportUtils.ConvertIndexToColunmName(6);
                string cell = string.Format("{0}{1}", colLable, rowIndex);
                string formula = "=" + listTraceColumn.Select(x => colLable + x.ToString()).Aggregate((x, y) => x + "+" + y);

                mainSheet.Cells[cell].Formula = formula;

                grandTotalRange.Merge();
                grandTotalRange.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;

                DecorateFooter(rowIndex, mainSheet);
            }
        }

        private String FillCounterTotal(BRIDATOCustomerDoingServiceReportDTO dto)
        {
            // For counter C1 this yields "C1 GRAND TOTAL/TỔNG CỘNG C1".
            return string.Format("{0} GRAND TOTAL/TỔNG CỘNG {0}", dto.Counter);
        }

        private Worksheet FillHeader(IWorkbook workbook, BRIDATOCustomerDoingServiceReportDTO dto, String sheetName, Boolean appendTotal = false)
        {
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;

            // An existing sheet with this name is reused rather than added again, so repeated
            // calls write over the same sheet.
            if (workbook.Worksheets.Contains(sheetName))
            {
                mainSheet = workbook.Worksheets[sheetName];
            }
            else
            {
                mainSheet = workbook.Worksheets.Add(sheetName);
            }

            mainSheet.Cells.BeginUpdate();

            var endColumn = "K";
            // The first worksheet is the source of the layout, copied here with end column K.
            mainSheet.CopyFrom(templateSheet, endColumn);
            string FROM = "FROM / TỪ NGÀY: ";
            string TO = "TO / ĐẾN NGÀY: ";
            string COUNTER = "COUNTER/CỬA HÀNG: ";
            // Row 4 carries the bilingual period and counter labels, with dates written as
            // day/month/year.
            mainSheet.Cells["A4"].SetValue(FROM + dto.FromDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["C4"].SetValue(TO + dto.ToDate.ToString("dd/MM/yyyy"));
            mainSheet.Cells["E4"].SetValue(COUNTER + dto.Counter);
            mainSheet.Cells.EndUpdate();
            return mainSheet;
        }
        private int FillReportContent(Worksheet mainSheet, BRIDATOCustomerDoingServiceReportDTO dto, int index = 8, Func<BRIDATOCustomerDoingServiceReportDTO, String> fillTotalCallback = null, List<int> listTraceColumn = null)
        {

            // begin_body_row keeps the starting row, because index advances as customers are
            // written.
            int begin_body_row = index;
            String beginBodyCol = "A";
            String endBodyCol = "H";
            var customerList = dto.BRIDATOAddFriendList;
            mainSheet.Cells.BeginUpdate();

            // A null or empty customer list writes no rows, so index stays at the starting row and
            // that row becomes the returned closing row.
            if (customerList != null && customerList.Count > 0)
            {
                foreach (var item in customerList)
                {
                    range = mainSheet[string.Format(CUSTOMER_INFO_HEADER_RANGE, index)];
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                    mainSheet.Cells["A" + index.ToString()].SetValue(item.CustomerCode);
                    mainSheet.Cells["B" + index.ToString()].SetValue(item.FullName);
                    mainSheet.Cells["C" + index.ToString()].SetValue(item.Tel);
                    mainSheet.Cells["D" + index.ToString()].SetValue(item.Address);
                    mainSheet.Cells["E" + index.ToString()].SetValue(item.Email);
                    // FillSellOutItemDetail returns the row after its last service. The minus
                    // one followed by the increment leaves index on that row, so the next customer
                    // starts below the details.
                    index = Math.Max(FillSellOutItemDetail(mainSheet, index, item.WeekNumberDetailList), index + 1) - 1;
                    // Example: a customer on row 8 with three services gets them on rows 8 to 10.
                    // FillSellOutItemDetail returns 11, Math.Max gives 11, and index ends at 11.
                    // With no services, Math.Max keeps index+1, so the customer still takes one
                    // row.
                    index++;
                }
                // The placeholders are filled out of order: {2} is beginBodyCol and {1} is
                // endBodyCol, so a block starting at row 8 gives "A7:H8".
                range = mainSheet[string.Format("{2}7:{1}{0}", begin_body_row, endBodyCol, beginBodyCol)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Font.Size = 11;

            }

            // The row after the last customer is cleared across A to L and right-aligned in A to
            // E, which makes it the block's closing row.
            mainSheet[String.Format("A{0}:L{0}", index)].Clear();
            range = mainSheet[string.Format("A{0}:E{0}", index)];
            if (listTraceColumn == null)
            {
                // A fresh list is created when the caller passes none, so the Add below cannot
                // fail; the caller never sees that list.
                listTraceColumn = new List<int>();
            }

            // The recorded closing row is what FillTotalData later references in its grand-total
            // formula.
            listTraceColumn.Add(index);
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
            mainSheet.Cells.EndUpdate();
            return index;
        }

        private void DecorateFooter(int index, Worksheet mainSheet)
        {
            var range = mainSheet[String.Format("A{0}:L{0}", index)];
           
           // Split wraps the single range string in a one-element array. The number format shows
           // thousands separators, a minus sign for negatives and a dash for zero.
           ReportUtils.FormatRange(mainSheet, string.Format("F7:F{0}", index).Split(','), "#,##0;-#,##0;-");
             // Borders and column auto-fit cover everything from row 7 down to the closing row.
             range = mainSheet[String.Format("A7:L{0}", index)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
        }

        public override bool PagingSheet(IWorkbook workbook, BRIDATOCustomerDoingServiceReportDTO reportDTO, string sheetName)
        {
            // Each paged sheet gets the header and then content from the default start row 8.
            // FillReportContent opens its own update batch inside this one.
            Worksheet mainSheet = FillHeader(workbook, reportDTO, sheetName);
            mainSheet.Cells.BeginUpdate();
            FillReportContent(mainSheet, reportDTO);
            mainSheet.Cells.EndUpdate();
            return true;
        }
        /// <summary>
        /// Each service of each detail group gets its own row, and the row after the last one is
        /// returned.
        /// </summary>
        private int FillSellOutItemDetail(Worksheet mainSheet, int index, List<BRIDATOCustomerDoingServiceDetailDTO> datas)
        {
            range = mainSheet[String.Format(ITEMS_HEADER_RANGE, index)];
            // A null list returns index unchanged, and the caller's Math.Max then turns that into
            // a single row for the customer.
            if (datas != null)
            {
                foreach (var item in datas)
                {
                    foreach (var weekItem in item.WeekNumberDetailItemList)
                    {
                        // Each service takes one row, with code, name and date in columns F, G and
                        // H, and the counter moves down after each.
                        mainSheet.Cells["F" + index.ToString()].SetValue(weekItem.ServiceCode);
                        mainSheet.Cells["G" + index.ToString()].SetValue(weekItem.ServiceName);
                        mainSheet.Cells["H" + index.ToString()].SetValue(weekItem.DateDoingService);



                        index++;
                    }
                }
            }
            return index;
        }
    }
}
