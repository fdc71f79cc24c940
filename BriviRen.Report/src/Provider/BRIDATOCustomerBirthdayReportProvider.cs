/*
 * Builds the customer birthday spreadsheet report. ProvideReport hands the base provider a fixed
 * report command. PagingSheet fills one named worksheet in two steps. FillHeader gets or creates
 * the sheet, copies the first worksheet's layout up to column I, and writes the month, counter and
 * distinct-customer count. FillReportContent then writes one row per customer across columns A to
 * I, starting at row 8, and borders the block. Each step wraps its cell writes in BeginUpdate and
 * EndUpdate pairs.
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
using BriviRen.Transformer.Report.DTO.BRIDATOAddFriendGetFriendReport;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Renders BRIDATOCusBirthdaySheetDTO data into DevExpress worksheets through the AbsProvider
    /// report flow.
    /// </summary>
    public class BRIDATOCustomerBirthdayReportProvider : AbsProvider<BRIDATOCusBirthdaySheetDTO>
    {
        private bool isRetail = true;
        private Dictionary<int, List<BirthdayCustomerDTO>> listCutomDic = new Dictionary<int, List<BirthdayCustomerDTO>>();

        public BRIDATOCustomerBirthdayReportProvider() : base()
        {
            // Both constructors set the last column label to H for the base provider.
            _LAST_COLUNM_LABLE = "H";
        }

        public BRIDATOCustomerBirthdayReportProvider(List<BRIDATOCusBirthdaySheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "H";
        }

        /// <summary>
        /// The command argument is ignored, and Cmd_68_BRIDATOCustomerBirthdayReport is passed to
        /// the base instead.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false,
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list,
                WSProxy.WcfReportService.requestCommand.Cmd_68_BRIDATOCustomerBirthdayReport, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns null for any criteria object and leaves code unchanged.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, BRIDATOCusBirthdaySheetDTO reportDTO, string sheetName)
        {
            // The header runs first, so the template layout is copied onto the sheet before any
            // data rows are written.
            Worksheet mainSheet = FillHeader(workbook, reportDTO, sheetName);
            mainSheet.Cells.BeginUpdate();
            FillReportContent(mainSheet, reportDTO);
            mainSheet.Cells.EndUpdate();
            return true;
        }

        private Worksheet FillHeader(IWorkbook workbook, BRIDATOCusBirthdaySheetDTO dto, String sheetName)
        {
            // The first worksheet acts as the template whose layout every report sheet copies.
            Worksheet templateSheet = workbook.Worksheets[0];
            var lastColumn = "I";
            Worksheet mainSheet;
            // Reuses a sheet that already has this name rather than adding a duplicate, since
            // sheet names must be unique in a workbook.
            if (workbook.Worksheets.Contains(sheetName))
            {
                mainSheet = workbook.Worksheets[sheetName];
            }
            else
            {
                mainSheet = workbook.Worksheets.Add(sheetName);
            }
            mainSheet.Cells.BeginUpdate();
            int totalCustomer = 0;
            // With a null or empty list the total stays 0, and the header shows that 0.
            if (dto.ReportList != null && dto.ReportList.Count > 0)
            {
                // Counts distinct customer codes, so a customer listed twice is counted once, e.g.
                // codes A, B, A give 2.
                totalCustomer = dto.ReportList.Select(x => x.CustomerCode).Distinct().Count();
            }
            mainSheet.CopyFrom(templateSheet, lastColumn);
            string MONTH = "MONTH/THÁNG: ";
            string COUNTER = "COUNTER/CỬA HÀNG: ";
            string TOTAL = "TOTAL CUSTOMER/TỔNG KHÁCH HÀNG: ";

            // For example, BirthdayMonth 3 gives "MONTH/THÁNG: 3" in A4.
            mainSheet.Cells["A4"].SetValue(MONTH + dto.BirthdayMonth.ToString());
            mainSheet.Cells["A5"].SetValue(TOTAL + " " + totalCustomer.ToString());
            mainSheet.Cells["D4"].SetValue(COUNTER + " " + dto.Counter);
            mainSheet.Cells.EndUpdate();
            return mainSheet;
        }

        private static int BEGIN_ROW = 5;
        /// <summary>
        /// Returns the row after the last written one; for example, three customers fill rows 8 to
        /// 10, and the method returns 11.
        /// </summary>
        private int FillReportContent(Worksheet mainSheet, BRIDATOCusBirthdaySheetDTO dto)
        {
            // Data rows start at row 8, below the template header. Row 7 falls inside the bordered
            // range as well.
            int index = 8;
            String begin = "A";
            String end = "I";
            var reportList = dto.ReportList;
            mainSheet.Cells.BeginUpdate();
            if (reportList != null && reportList.Count > 0)
            {
                foreach (var item in reportList)
                {
                    mainSheet.Cells["A" + index.ToString()].SetValue(item.CustomerCode);
                    mainSheet.Cells["B" + index.ToString()].SetValue(item.Fullname);
                    mainSheet.Cells["C" + index.ToString()].SetValue(item.Phone);
                    mainSheet.Cells["D" + index.ToString()].SetValue(item.Birthday);
                    mainSheet.Cells["E" + index.ToString()].SetValue(item.Address);
                    mainSheet.Cells["F" + index.ToString()].SetValue(item.Email);
                    mainSheet.Cells["G" + index.ToString()].SetValue(item.MembershipLevel);
                    mainSheet.Cells["H" + index.ToString()].SetValue(item.VoucherGiftCode);
                    mainSheet.Cells["I" + index.ToString()].SetValue(item.VoucherGiftName);
                    index++;
                }
                // index is already one past the last data row, so index - 1 makes the border range
                // end on the last written row.
                range = mainSheet[string.Format("{2}7:{1}{0}", index - 1, end, begin)];
                // Thin black borders are drawn over the whole range, and the columns are then
                // fitted to their content.
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.AutoFitColumns();
            }
            // With an empty or null list nothing is written, and the returned row is 8.
            mainSheet.Cells.EndUpdate();
            return index;
        }

       

        /// <summary>
        /// Makes the given row bold at size 14 across columns A to H, then borders and auto-fits
        /// the block from A8 down to that row.
        /// </summary>
        private void DecorateFooter(int index, Worksheet mainSheet)
        {
            var range = mainSheet["A" + index.ToString() + ":" + "H" + index.ToString()];
            range.Font.Size = 14;
            range.Font.Bold = true;
            range = mainSheet[String.Format("A8:{0}{1}", "H", index)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();
        }
    }
}
