/*
 * Builds a cash balance sheet. It copies the first sheet, writes one row per cash record with net
 * and difference formulas, adds column totals above the body, and borders the totals and body
 * together. ProvideReport always runs the base report with CashBalanceRpt, and CheckConditionError
 * returns null, so no search condition is rejected here.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    public class CashBalanceReportProvider : AbsProvider<CashBalanceReportSheetDTO>
    {
        /// <summary>
        /// 1-based range from the totals row to the last data row; with BEGIN_BODY_ROW 5 and three
        /// records it becomes A5:M8.
        /// </summary>
        private string BODY_RANGE = "A{0}:M{1}";

        public CashBalanceReportProvider()
            : base()
        {
            _LAST_COLUNM_LABLE = "M";
        }

        public CashBalanceReportProvider(List<CashBalanceReportSheetDTO> list)
            : base(list)
        {
            _LAST_COLUNM_LABLE = "M";
        }

        public override DevExpress.Spreadsheet.IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, DevExpress.Spreadsheet.IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The incoming command is ignored; CashBalanceRpt is always passed on.
            return base.ProvideReport(report, list, requestCommand.CashBalanceRpt, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }

        public override bool PagingSheet(DevExpress.Spreadsheet.IWorkbook workbook, CashBalanceReportSheetDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet currentSheet = null;
            currentSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(currentSheet, mainSheet, GetEndColLabel());

            currentSheet.Cells.BeginUpdate();

            List<CashBalanceReportDTO> data = reportDTO.RecordList;

            // Returns the zero-based row after the last record, which as a 1-based number is the
            // last record row, so it closes BODY_RANGE.
            int startRow = FillCashBalanceReportDTO(currentSheet, BEGIN_BODY_ROW, data);

            range = currentSheet[string.Format(BODY_RANGE, BEGIN_BODY_ROW, startRow)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

            currentSheet.Cells.EndUpdate();
            return true;
        }

        private int FillCashBalanceReportDTO(Worksheet mainSheet, int index, List<CashBalanceReportDTO> data)
        {
            int col = 0;
            int startRow = index;
            // Totals run from column index 5 to 10, F through K: the three amounts, the two
            // formula columns and the cash amount.
            int endCol = 10;
            // With null data nothing is written and index comes back unchanged, so the bordered
            // range is the single row A5:M5.
            if (data != null)
            {
                foreach (var r in data)
                {
                    col = 0;
                    // Running number from the record's list position, starting at 1.
                    mainSheet[startRow, col++].SetValue(data.IndexOf(r) + 1);
                    mainSheet[startRow, col++].SetValue(r.date);
                    mainSheet[startRow, col - 1].NumberFormat = "dd/MM/yyyy";
                    mainSheet[startRow, col++].SetValue(r.time);
                    mainSheet[startRow, col++].SetValue(r.counterName);
                    mainSheet[startRow, col++].SetValue(r.billNo);
                    mainSheet[startRow, col++].SetValue(r.grossSales);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet[startRow, col++].SetValue(r.promotionDiscount);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet[startRow, col++].SetValue(r.voucherAmt);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet[startRow, col++].Formula = string.Format("=(F{0} - G{0} - H{0})", startRow + 1);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // Column J subtracts the cash amount in K from the net value in I; K is filled
                    // on the next write.
                    mainSheet[startRow, col++].Formula = string.Format("=I{0} - K{0}", startRow + 1);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet[startRow, col++].SetValue(r.cashAmt);
                    mainSheet[startRow, col - 1].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet[startRow, col++].SetValue(r.staffName);
                    mainSheet[startRow, col++].SetValue(r.note);
                    startRow++;
                }

                //Formula Total
                col = 5;
                while (col <= endCol)
                {
                    // Totals go on zero-based row BEGIN_BODY_ROW - 1, which is 1-based row 5 just
                    // above the data. Each sums from row index + 1 (6) to startRow, the last
                    // record row.
                    mainSheet[BEGIN_BODY_ROW - 1, col].Formula = string.Format("=SUM({0}{1}:{0}{2})",
                    mainSheet.Columns[col].Heading, index + 1, startRow);
                    mainSheet[BEGIN_BODY_ROW - 1, col].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    col++;
                }
            }
            return startRow;
        }

        /// <summary>
        /// Zero-based index of the first record row (1-based row 6); the totals use the row above
        /// it.
        /// </summary>
        private static int BEGIN_BODY_ROW = 5;
    }
}
