/*
 * Fills the consent-form report, one new worksheet per ConsentFormReportDTO. Each sheet copies the
 * first worksheet's template through column N, takes the consent date range in row 4, and lists
 * one record per row from row 7. A running sequence number goes into column A, with the other
 * record fields in B–N. The filled rows and the template header in row 6 then get thin borders and
 * left alignment, and the columns are auto-fitted.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Report.Provider;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    public class ConsentFormReportBRIDATOProvider : AbsProvider<ConsentFormReportDTO>
    {
        public ConsentFormReportBRIDATOProvider() : base() { }
        public ConsentFormReportBRIDATOProvider(List<ConsentFormReportDTO> list) : base(list) { }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command is replaced with saveReportBRIDATOConsentForm on every request.
            return base.ProvideReport(report, list, requestCommand.saveReportBRIDATOConsentForm, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override String CheckConditionError(AbsSCO sco, ref string code)
        {
            // Null is returned for every condition, so no search condition is rejected here.
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, ConsentFormReportDTO reportDTO, String sheetName)
        {

            Worksheet originSheet = workbook.Worksheets[0];
            Worksheet currentSheet = null;

            // The sheet is always added under sheetName, never looked up and reused.
            currentSheet = workbook.Worksheets.Add(sheetName);
            var endColumn = "N";
            ReportUtils.CopyFrom(currentSheet, originSheet, endColumn);
            // A null DTO still leaves a sheet that holds only the copied template.
            if (reportDTO == null) { return true; }
            var reportList = reportDTO.ReportList;
            currentSheet.Cells["B4"].SetValue(reportDTO.ConsentFormDate);
            currentSheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
            currentSheet.Cells["E4"].SetValue(reportDTO.ConsentToDate);
            currentSheet.Cells["E4"].NumberFormat = "dd/MM/yyyy";
            currentSheet.Cells.BeginUpdate();
            var index = 7;
            // Sequence number for column A. It starts at 1, independent of the starting row 7.
            var counter = 1;
            if (reportList != null)
            {
                foreach (var l in reportList)
                {
                    currentSheet.Cells["A" + index.ToString()].SetValue(counter);
                    currentSheet.Cells["B" + index.ToString()].SetValue(l.Brand);
                    currentSheet.Cells["C" + index.ToString()].SetValue(l.Counter);
                    currentSheet.Cells["D" + index.ToString()].SetValue(l.ConsentDate);
                    currentSheet.Cells["D" + index.ToString()].NumberFormat = "dd/MM/yyyy";
                    currentSheet.Cells["E" + index.ToString()].SetValue(l.CustomerId);
                    currentSheet.Cells["F" + index.ToString()].SetValue(l.CustomerName);
                    currentSheet.Cells["G" + index.ToString()].SetValue(l.Telephone);
                    currentSheet.Cells["H" + index.ToString()].SetValue(l.Address);
                    currentSheet.Cells["I" + index.ToString()].SetValue(l.Email);
                    currentSheet.Cells["J" + index.ToString()].SetValue(l.PersonalId);
                    currentSheet.Cells["K" + index.ToString()].SetValue(l.Birthday);
                    currentSheet.Cells["L" + index.ToString()].SetValue(l.BA);
                    currentSheet.Cells["M" + index.ToString()].SetValue(l.MembershipLevel);
                    currentSheet.Cells["N" + index.ToString()].SetValue(l.ConsentForm);
                    index++;
                    counter++;
                }

                // index - 1 is the last written row, so two records (rows 7 and 8) give A6:N8. An
                // empty list shrinks the range to the header row A6:N6.
                var tempRange = currentSheet[String.Format("A6:N{0}", index-1)];
                tempRange.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                tempRange.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;

            }

            // Also runs when ReportList is null. In that case index is still 7, so the column
            // widths are fitted to row 6 alone.
            var tempRange1 = currentSheet[String.Format("A6:N{0}", index - 1)];
            tempRange1.AutoFitColumns();
            currentSheet.Cells.EndUpdate();
            return true;
        }
    }
}
