/*
 * Builds one worksheet of a cash report from a list of daily per-store cash rows. PagingSheet adds
 * a sheet named after the report, copies the first (template) sheet into it, and then writes the
 * data. FillCashReportDTO writes one spreadsheet row per record, starting at row 8. It returns the
 * row after the last one it wrote, and PagingSheet uses that row to size the totals in row 7 and
 * the styled range. CheckConditionError rejects search criteria whose month-to-date part has no
 * months or no year.
 */
using DevExpress.Spreadsheet;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Linq;
using BriviRen.WSProxy.WcfReportService;
using BriviRen.Common.Report.Template;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    public class CashReportProvider : AbsProvider<CashReportSheetDTO>
    {
        /// <summary>
        /// These are 1-based sheet row numbers. The summary row 7 sits directly above the first
        /// body row 8, and its totals are formulas over the body rows.
        /// </summary>
        private static int BEGIN_BODY_ROW = 8;
        private static int SUMMARY_ROW = 7;
        /// <summary>
        /// The two placeholders take the first and last row numbers. PagingSheet uses this to style
        /// everything from the summary row down to the last filled row.
        /// </summary>
        private string BODY_RANGE = "A{0}:L{1}";
        private string SUMMARY_RANGE = "A7:L7";

        /// <summary>
        /// {0} is the previous row and {1} the current row, so column K becomes a running balance:
        /// the previous K, plus I, minus J.
        /// </summary>
        private string FORMULA_REMAINING = "=K{0}+I{1}-J{1}";
        private string FORMULA_SUMMARY_VERTICAL = "=SUM({0}{1}:{0}{2})";
        /// <summary>
        /// {0} is the row number, giving a row total of columns E through I.
        /// </summary>
        private string FORMULA_TOTAL = "=SUM(E{0}:I{0})";

        public CashReportProvider() : base()
        {
            _LAST_COLUNM_LABLE = "L";
        }

        public CashReportProvider(List<CashReportSheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "L";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list,
            requestCommand command, string counterSender, out string code, out string error, bool isTest = false,
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Forwards to the base implementation. It always passes doAccountReceivableReport in
            // place of the supplied command.
            return base.ProvideReport(report, list, requestCommand.doAccountReceivableReport, counterSender,
                out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // The criteria fail when there is no month-to-date block, the month list is null or
            // empty, or the year is 0. The returned "MTD" marks the failing part; null means the
            // criteria pass.
            if (sco.mtd == null || sco.mtd.Month == null
                                || sco.mtd.Month.Count() == 0
                                || sco.mtd.year == 0)
            {
                return "MTD";
            }
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, CashReportSheetDTO reportDTO, string sheetName)
        {
            // Worksheet 0 is the template. Each call appends a new sheet and copies the template
            // into it before writing any data.
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, templateSheet, GetEndColLabel());

            //Mở module tối ưu
            mainSheet.Cells.BeginUpdate();
            List<CashReportDTO> datas =reportDTO.ReportList;
            // The returned row is one past the last row written. For example, 3 records fill rows
            // 8, 9 and 10 and return 11.
            int index = FillCashReportDTO(mainSheet, BEGIN_BODY_ROW, datas);
            // The totals span row 8 through the returned row. With 3 records that gives
            // =SUM(D8:D11).
            FillSummary(mainSheet, BEGIN_BODY_ROW, index);
            mainSheet.FreezeRows(5);
            // Applies font, borders and column widths from the summary row to the returned row.
            // With 3 records that is A7:L11.
            range = mainSheet[string.Format(BODY_RANGE,SUMMARY_ROW, index)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();

            // Only the summary row is bold.
            range = mainSheet[SUMMARY_RANGE];
            range.Font.Bold = true;

            //Đóng module tối ưu
            mainSheet.Cells.EndUpdate();

            return true;
        }

        private int FillCashReportDTO(Worksheet mainSheet, int index, List<CashReportDTO> datas)
        {
            // With a null list nothing is written and the starting row 8 is returned. The summary
            // and styling then cover just A7:L8.
            if (datas != null)
            {
                // This is the serial number in column A, counting from 1 independently of the
                // sheet row.
                int stt = 1;
                foreach (CashReportDTO d in datas)
                {
                    mainSheet["A" + index].SetValue(stt);
                    mainSheet["B" + index].SetValue(d.dayMonth);
                    mainSheet["C" + index].SetValue(d.storeName);
                    // Row total formula; on row 8 this is =SUM(E8:I8).
                    mainSheet["D" + index].Formula = string.Format(FORMULA_TOTAL, index);
                    // This format shows thousands separators, a leading minus for negatives and a
                    // dash for zero.
                    mainSheet["D" + index].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet["E" + index].SetValue(Convert.ToDecimal(d.vichyKM));
                    mainSheet["E" + index].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet["F" + index].SetValue(d.voucherSale);
                    mainSheet["F" + index].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet["G" + index].SetValue(d.voucherService);
                    mainSheet["G" + index].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet["H" + index].SetValue(d.getByCard);
                    mainSheet["H" + index].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet["I" + index].SetValue(d.getByCash);
                    mainSheet["I" + index].NumberFormat = "#,##0;-#,##0;-";
                    // On row 9 this gives =K8+I9-J9. On the first body row it reads K7, which is
                    // in the summary row and is not written by FillSummary.
                    mainSheet["K" + index].Formula = string.Format(FORMULA_REMAINING, index - 1, index);
                    mainSheet["K" + index].NumberFormat = "#,##0;-#,##0;-";

                    stt++;
                    index++;
                }
            }

            return index;
        }

        private void FillSummary(Worksheet mainSheet, int begin, int end)
        {
            // Column totals are written for D and for F through J; columns E and K get no total
            // here.
            mainSheet["D" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "D", begin, end);
            mainSheet["D" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
            mainSheet["F" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "F", begin, end);
            mainSheet["F" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
            mainSheet["G" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "G", begin, end);
            mainSheet["G" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
            mainSheet["H" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "H", begin, end);
            mainSheet["H" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
            mainSheet["I" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "I", begin, end);
            mainSheet["I" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
            mainSheet["J" + SUMMARY_ROW].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "J", begin, end);
            mainSheet["J" + SUMMARY_ROW].NumberFormat = "#,##0;-#,##0;-";
        }
    }
}
