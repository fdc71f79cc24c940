/*
 * Builds one sheet per consent-form DTO from the template in the first worksheet, copied across to
 * column N. The date range goes into B4 and E4, and each consent record becomes a row from row 7
 * with a running number in column A. The block from heading row 6 to the last record is then
 * bordered and auto-fitted.
 */
using DevExpress.Spreadsheet;
using BriviRen.ServicesInterface;
using BriviRen.Transformer.Report.DTO;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    //BA
    public class ConsentFormReportVALVORIAProvider : AbsProvider<ConsentFormReportDTO>
    {
        public ConsentFormReportVALVORIAProvider() : base()
        {
        }

        public ConsentFormReportVALVORIAProvider(System.Collections.Generic.List<ConsentFormReportDTO> list) : base(list)
        {
        }


        public override IWorkbook ProvideReport(ReportDTO report, System.Collections.Generic.List<Common.Report.Template.AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, System.Collections.Generic.List<Common.Report.Template.AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored; CONSENT_FORM_REPORT_VALVORIA is always passed on.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CONSENT_FORM_REPORT_VALVORIA, counterSender, out code, out error, isTest, workbook, listFilter);
        }


        public override string CheckConditionError(Transformer.Report.SCO.AbsSCO sco, ref string code)
        {
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, ConsentFormReportDTO reportDTO, string sheetName)
        {
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            // The sheet is added and filled from the template before the null check, so a null DTO
            // still yields a sheet holding only the template copy.
            Common.Report.ReportUtils.CopyFrom(mainSheet, templateSheet, COLUNM_N);            

            if (reportDTO == null)
            {
                return true;
            }

            var list = reportDTO.ReportList;
            // B4 takes the start date and E4 the end date, both shown as dd/MM/yyyy.
            mainSheet.Cells[COLUNM_B + 4].SetValue(reportDTO.ConsentFormDate);
            mainSheet.Cells[COLUNM_B + 4].NumberFormat = "dd/MM/yyyy";

            mainSheet.Cells[COLUNM_E + 4].SetValue(reportDTO.ConsentToDate);
            mainSheet.Cells[COLUNM_E + 4].NumberFormat = "dd/MM/yyyy";

            mainSheet.Cells.BeginUpdate();
            int index = 7;
            // Running sequence number starting at 1, kept separate from the sheet row, which
            // starts at 7.
            int indexTransaction = 1;
            if (list != null)
            {
                foreach (var item in list)
                {
                    mainSheet.Cells[COLUNM_A + index.ToString()].SetValue(indexTransaction);
                    mainSheet.Cells[COLUNM_B + index.ToString()].SetValue(item.Brand);
                    mainSheet.Cells[COLUNM_C + index.ToString()].SetValue(item.Counter);
                    mainSheet.Cells[COLUNM_D + index.ToString()].SetValue(item.ConsentDate);
                    mainSheet.Cells[COLUNM_D + index.ToString()].NumberFormat = "dd/MM/yyyy";
                    mainSheet.Cells[COLUNM_E + index.ToString()].SetValue(item.CustomerId);
                    mainSheet.Cells[COLUNM_F + index.ToString()].SetValue(item.CustomerName);
                    mainSheet.Cells[COLUNM_G + index.ToString()].SetValue(item.Telephone);
                    mainSheet.Cells[COLUNM_H + index.ToString()].SetValue(item.Address);
                    mainSheet.Cells[COLUNM_I + index.ToString()].SetValue(item.Email);
                    mainSheet.Cells[COLUNM_J + index.ToString()].SetValue(item.PersonalId);
                    mainSheet.Cells[COLUNM_K + index.ToString()].SetValue(item.Birthday);
                    mainSheet.Cells[COLUNM_L + index.ToString()].SetValue(item.BA);
                    mainSheet.Cells[COLUNM_M + index.ToString()].SetValue(item.MembershipLevel);
                    mainSheet.Cells[COLUNM_N + index.ToString()].SetValue(item.ConsentForm);

                    index++;
                    indexTransaction++;
                }

                // The bordered block starts at row 6 so the template's column headings are framed
                // with the records; three records give A6:N9.
                range = mainSheet[string.Format("A6:N{0}", index - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            }

            // Also runs when the list is null, in which case it covers only row 6.
            range = mainSheet[string.Format("A6:N{0}", index - 1)];
            range.AutoFitColumns();
            mainSheet.Cells.EndUpdate();
            return true;
        }
    }
}
