/*
 * Builds one worksheet per data set for the CRM point-redemption report, with one flat row per
 * customer transaction. CheckConditionError rejects criteria that lack a month-to-date period.
 * PagingSheet copies the template sheet and writes records from row 5 onward. It then sizes the
 * font, borders the block and auto-fits the columns A to I.
 */
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using DevExpress.Spreadsheet;
using System;
using System.Linq;
using System.Collections.Generic;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    public class CRMRedeemProvider : AbsProvider<CRMRedeemReportSheetDTO>
    {

        /// <summary>
        /// Row where the first record is written; earlier rows come from the copied template.
        /// </summary>
        private static int BEGIN_BODY_ROW = 5;

        /// <summary>
        /// Format pattern for the styled block from column A to column I, where {0} is the first
        /// row and {1} is the end row.
        /// </summary>
        private string BODY_RANGE = "A{0}:I{1}";

        public CRMRedeemProvider()
        {
            _LAST_COLUNM_LABLE = "I";
        }

        public CRMRedeemProvider(List<CRMRedeemReportSheetDTO> list)
            : base(list)
        {
            _LAST_COLUNM_LABLE = "I";
        }


        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, String counterSender, out String code, out String error, bool isTest = false,
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Always sends CRM_REDEEM_REPORT, and it forwards listFilter to the base call.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CRM_REDEEM_REPORT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns "MTD" when the criteria have no mtd, a null or empty Month list, or a year of 0,
        /// and returns null otherwise; code is left untouched.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            if (sco.mtd == null || sco.mtd.Month == null || sco.mtd.Month.Count() == 0 || sco.mtd.year == 0)
            {
                 return "MTD";
            }

            return null;
        }


        public override bool PagingSheet(IWorkbook workbook,CRMRedeemReportSheetDTO reportDTO, string sheetName)
        {
            Worksheet template = workbook.Worksheets[0];
            Worksheet worksheet = null;

            worksheet = workbook.Worksheets.Add(sheetName);
            // Copies the template up to column I, the value set in _LAST_COLUNM_LABLE.
            ReportUtils.CopyFrom(worksheet, template, GetEndColLabel(),-1);

            worksheet.Cells.BeginUpdate();

            var list = reportDTO.ReportList;

            // The value returned is the row after the last record, and it is used as the end of
            // the styled range.
            int lastRow = FillCRMRedeemReportDTO(worksheet, BEGIN_BODY_ROW, list);
            worksheet.FreezeRows(3);
            

            // The range is rebuilt from BEGIN_BODY_ROW, so the font, border and auto-fit steps
            // cover only the body rows.
            range = worksheet[String.Format(BODY_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            range.AutoFitColumns();

            worksheet.Cells.EndUpdate();
            return true;
        }

        private int FillCRMRedeemReportDTO(Worksheet mainSheet, int index, List<CRMRedeemReportDTO> datas)
        {
            if (datas != null)
            {
                foreach (CRMRedeemReportDTO data in datas)
                {
                    // The date is written as dd/MM/yyyy text, not as a spreadsheet date value.
                    mainSheet["A" + (index)].SetValue(data.date.ToString("dd/MM/yyyy"));
                    mainSheet["B" + (index)].SetValue(data.customerCode);
                    mainSheet["C" + (index)].SetValue(data.customerName);
                    mainSheet["D" + (index)].SetValue(data.address);
                    mainSheet["E" + (index)].SetValue(data.tel);
                    mainSheet["F" + (index)].SetValue(data.earningPoint);
                    mainSheet["G" + (index)].SetValue(data.redeemPoint);
                    mainSheet["H" + (index)].SetValue(data.remainPoint);
                    mainSheet["I" + (index)].SetValue(data.counter);
                    index++;
                }
            }
            return index;
        }


    }
}
