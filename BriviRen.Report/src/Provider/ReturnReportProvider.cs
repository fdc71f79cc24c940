/*
 * Builds the return report sheet. ProvideReport pins the request command to the return-report
 * layout and hands off to AbsProvider. CheckConditionError rejects a request without a usable MTD
 * period. PagingSheet builds one sheet per call: it copies the first worksheet as a template,
 * appends the period and counter to the header labels in row 4, then writes one row per return
 * item from row 7 across columns A to M.
 */
namespace BriviRen.Report.Provider
{
    using DevExpress.Spreadsheet;
    using BriviRen.Common.Report;
    using BriviRen.Common.Report.Template;
    using BriviRen.Transformer.Report;
    using BriviRen.Transformer.Report.DTO;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ReportUtils = BriviRen.Common.Report.ReportUtils;

    public class ReturnReportProvider : AbsProvider<ReturnReportDTO>
    {
        public ReturnReportProvider()
        {
            // Both constructors set _LAST_COLUNM_LABLE to "M", which matches the thirteen columns
            // A to M that PagingSheet writes for each item.
            this._LAST_COLUNM_LABLE = "M";
        }

        public ReturnReportProvider(List<ReturnReportDTO> list)
            : base(list)
        {
            this._LAST_COLUNM_LABLE = "M";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, BriviRen.WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored and Report_LayoutReturnReport is always forwarded,
            // so callers cannot switch this provider to another layout.
            return base.ProvideReport(report, list, BriviRen.WSProxy.WcfReportService.requestCommand.Report_LayoutReturnReport, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(BriviRen.Transformer.Report.SCO.AbsSCO sco, ref string code)
        {
            string errorKey = string.Empty;
            // Any missing piece of the MTD selection yields the key "MTD": no mtd object, year 0,
            // or a null or empty month list. An empty string means no error, and code is left
            // untouched.
            if ((sco.mtd == null) || ((sco.mtd.year == 0) || ((sco.mtd.Month == null) || (((IEnumerable<int>)sco.mtd.Month).Count<int>() == 0))))
            {
                errorKey = "MTD";
            }
            return errorKey;
        }

        public override bool PagingSheet(IWorkbook workbook, ReturnReportDTO reportDTO, string sheetName)
        {
            List<ReturnReportItemDTO> reportList = reportDTO.ReportList;
            // Worksheet 0 serves as the template; each call appends a new sheet and copies it, so
            // the template must stay first in the workbook.
            Worksheet templateSheet = workbook.Worksheets[0];
            string endColLabel = this.GetEndColLabel();
            Worksheet sheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(sheet, templateSheet, endColLabel, -1);
            // The template labels in A4, C4 and F4 keep their text and get a space plus the value
            // appended, with both dates in dd/MM/yyyy form.
            sheet.Cells["A4"].SetValue(sheet.Cells["A4"].Value + " " + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sheet.Cells["C4"].SetValue(sheet.Cells["C4"].Value + " " + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            sheet.Cells["F4"].SetValue(sheet.Cells["F4"].Value + " " + reportDTO.Counter);
            sheet["A4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            sheet["C4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            sheet["F4"].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            int rowIndex = 7;
            // Cell writes are batched between BeginUpdate and the EndUpdate at the end of the
            // method.
            sheet.Cells.BeginUpdate();
            if (reportList != null)
            {
                foreach (ReturnReportItemDTO item in reportList)
                {
                    sheet.Cells["A" + rowIndex.ToString()].SetValue(item.RequestedDate);
                    sheet.Cells["A" + rowIndex.ToString()].NumberFormat = "dd/MM/yyyy";
                    sheet.Cells["B" + rowIndex.ToString()].SetValue(item.RequestNo);
                    sheet.Cells["C" + rowIndex.ToString()].SetValue(item.Counter);
                    sheet.Cells["D" + rowIndex.ToString()].SetValue(item.RequestedBy);
                    sheet.Cells["E" + rowIndex.ToString()].SetValue(item.ConfirmedBy);
                    sheet.Cells["F" + rowIndex.ToString()].SetValue(item.MaterialCode);
                    sheet.Cells["G" + rowIndex.ToString()].SetValue(item.MaterialDescription);
                    sheet.Cells["H" + rowIndex.ToString()].SetValue(item.Quantity);
                    // This format shows whole numbers with thousands separators, negatives with a
                    // minus sign, and zero as a dash.
                    sheet.Cells["H" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    sheet.Cells["I" + rowIndex.ToString()].SetValue(item.ConfirmedQty);
                    sheet.Cells["I" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    sheet.Cells["J" + rowIndex.ToString()].SetValue(item.ActualQty);
                    sheet.Cells["J" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    // Only items with StatusCode 2 get a column K value: the absolute gap between
                    // confirmed and actual quantity. For example, row 7 with I7=10 and J7=8 shows
                    // 2. Other rows leave K blank.
                    if (item.StatusCode == 2)
                    {
                        sheet.Cells["K" + rowIndex.ToString()].Formula = $"=ABS(I{rowIndex}-J{rowIndex})";
                        sheet.Cells["K" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    }
                    sheet.Cells["L" + rowIndex.ToString()].SetValue(item.ReasonCode);
                    sheet.Cells["M" + rowIndex.ToString()].SetValue(item.Status);
                    rowIndex++;
                }
                // rowIndex has already moved past the last item, so rowIndex - 1 is the last
                // written row; three items give a range from A7 down to row 9.
                Range range = (sheet[$"A7:{this.GetEndColLabel()}{rowIndex - 1}"] as Range);
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }
            // Autofit starts at row 4 so the lengthened header labels also count toward the column
            // widths.
            Range fitRange = (sheet[$"A4:{this.GetEndColLabel()}{rowIndex - 1}"] as Range);
            fitRange.AutoFitColumns();
            sheet.Cells.EndUpdate();
            // Always reports success; a null item list still yields a sheet with only the header.
            return true;
        }
    }
}
