/*
 * Builds one worksheet of a return report from a list of return items. PagingSheet copies the
 * workbook's first worksheet into a new sheet with the given name. It appends the from date, the
 * to date and the counter to the labels in row 4, then writes one row per item from row 7, with
 * borders and auto-fitted columns. ProvideReport forwards to the base with REPORT_9 in place of
 * the command it receives. CheckConditionError reports "MTD" when the month-to-date condition has
 * no year or no months.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class ReturnReportVALVORIAProvider : AbsProvider<ReturnReportDTO>
    {
        /// <summary>
        /// Both constructors set the last column label to "N", matching the columns A to N that
        /// PagingSheet fills; the list constructor also passes the items to the base.
        /// </summary>
        public ReturnReportVALVORIAProvider()
        {
            this._LAST_COLUNM_LABLE = "N";
        }
        public ReturnReportVALVORIAProvider(List<ReturnReportDTO> list) : base(list)
        {
            this._LAST_COLUNM_LABLE = "N";
        }
        public override IWorkbook ProvideReport(ReportDTO report, List<BriviRen.Common.Report.Template.AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<BriviRen.Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command parameter is ignored and this override always passes REPORT_9.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.REPORT_9, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            string outF = string.Empty;
            // The null checks come first so that Month.Count() is never reached on a null list.
            // "MTD" is returned for a null mtd, a year of 0, or a null or empty Month; otherwise
            // the result is the empty string and code is left unchanged.
            if (sco.mtd == null || sco.mtd.year == 0 || sco.mtd.Month == null || sco.mtd.Month.Count() == 0)
                outF = "MTD";
            return outF;
        }
        public override bool PagingSheet(IWorkbook workbook, ReturnReportDTO reportDTO, string sheetName)
        {
            #region Paging
            List<ReturnReportItemDTO> listUnit = reportDTO.ReportList;
            Worksheet templateSheet = workbook.Worksheets[0];

            Worksheet newSheet = null;

            newSheet = workbook.Worksheets.Add(sheetName);
            newSheet.CopyFrom(templateSheet, GetEndColLabel(), -1);

            // The template's label text is kept and the value is appended after a space; an empty
            // label cell gives a result that starts with the space.
            newSheet.Cells["A4"].SetValue(newSheet.Cells["A4"].Value?.ToString() + " " + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            newSheet.Cells["C4"].SetValue(newSheet.Cells["C4"].Value?.ToString() + " " + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            newSheet.Cells["F4"].SetValue(newSheet.Cells["F4"].Value?.ToString() + " " + reportDTO.Counter);

            newSheet["A4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            newSheet["C4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            newSheet["F4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;

            // Rows 1 to 6 come from the template header, so item rows start at 7.
            int currentRow = 7;
            // Cell writes are batched between BeginUpdate and EndUpdate, so EndUpdate must still
            // be reached after any new code added in between.
            newSheet.Cells.BeginUpdate();
            if (listUnit != null)
            {
                foreach (ReturnReportItemDTO assignment in listUnit)
                {
                    newSheet.Cells["A" + currentRow.ToString()].SetValue(assignment.RequestedDate);
                    newSheet.Cells["A" + currentRow.ToString()].NumberFormat = "dd/MM/yyyy";
                    newSheet.Cells["B" + currentRow.ToString()].SetValue(assignment.RequestNo);
                    newSheet.Cells["C" + currentRow.ToString()].SetValue(assignment.Counter);
                    newSheet.Cells["D" + currentRow.ToString()].SetValue(assignment.RequestedBy);
                    newSheet.Cells["E" + currentRow.ToString()].SetValue(assignment.ConfirmedBy);
                    newSheet.Cells["F" + currentRow.ToString()].SetValue(assignment.Upc);
                    newSheet.Cells["G" + currentRow.ToString()].SetValue(assignment.MaterialCode);
                    newSheet.Cells["H" + currentRow.ToString()].SetValue(assignment.MaterialDescription);
                    newSheet.Cells["I" + currentRow.ToString()].SetValue(assignment.Quantity);
                    // This format shows thousands separators and a dash for zero: 1234 shows as
                    // 1,234 and 0 as -.
                    newSheet.Cells["I" + currentRow.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    newSheet.Cells["J" + currentRow.ToString()].SetValue(assignment.ConfirmedQty);
                    newSheet.Cells["J" + currentRow.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    newSheet.Cells["K" + currentRow.ToString()].SetValue(assignment.ActualQty);
                    newSheet.Cells["K" + currentRow.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    // Only items with StatusCode 2 get a difference formula in column L. For
                    // example, confirmed 10 and actual 7 give 3; because of ABS, actual 12 gives
                    // 2.
                    if (assignment.StatusCode == 2)
                    {
                        newSheet.Cells["L" + currentRow.ToString()].Formula = string.Format("=ABS(J{0}-K{0})", currentRow);
                        newSheet.Cells["L" + currentRow.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    }
                    newSheet.Cells["M" + currentRow.ToString()].SetValue(assignment.ReasonCode);
                    newSheet.Cells["N" + currentRow.ToString()].SetValue(assignment.Status);
                    currentRow++;
                }
                range = newSheet[string.Format("A7:{0}{1}", GetEndColLabel(), currentRow - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
            // Auto-fit starts at row 4 so that the widened header labels are measured along with
            // the data rows.
            range = newSheet[string.Format("A4:{0}{1}", GetEndColLabel(), currentRow - 1)];
            range.AutoFitColumns();
            newSheet.Cells.EndUpdate();
            #endregion

            return true;
        }
    }
}
