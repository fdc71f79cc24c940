/*
 * Builds the accumulation loyalty point report: ProvideReport hands the work to the base provider
 * under a fixed request command, and PagingSheet fills one worksheet per report DTO. Each call to
 * PagingSheet adds a sheet named sheetName and copies the layout of the first worksheet into it up
 * to column L. It then writes the customer total in B4 and one row per customer from Excel row 7,
 * and finally borders and auto-fits the filled area.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System.Collections.Generic;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    public class AccumulationReportProvider : AbsProvider<AccumulationReportDTO>
    {
        public AccumulationReportProvider() : base() { }
        public AccumulationReportProvider(List<AccumulationReportDTO> list) : base(list) { }

        /// <summary>
        /// Whatever command the caller passes is replaced by RPT_ACCUMULATION_LOYALTY_POINT_NEW;
        /// every other argument goes to the base implementation unchanged.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.RPT_ACCUMULATION_LOYALTY_POINT_NEW, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns an empty string for any search object and leaves code as it was given.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return string.Empty;
        }

        public override bool PagingSheet(IWorkbook workbook, AccumulationReportDTO reportDTO, string sheetName)
        {
            const string BEGIN_COLUM = "A";
            const string END_COLUM = "L";
            List<CustomerPointDTO> ItemList = reportDTO.ItemList;
            // Worksheet 0 serves as the template whose content is copied into each new sheet.
            Worksheet sheet = workbook.Worksheets[0];
            Worksheet dataSheet = null;

            dataSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(dataSheet, sheet, END_COLUM);

            dataSheet.Cells["B4"].SetValue(reportDTO.TotalNumberCustomer);
            // The format shows thousands separators, a leading minus for negatives and a dash for
            // zero, e.g. 12345 as 12,345 and 0 as -.
            dataSheet.Cells["B4"].NumberFormat = "#,##0;-#,##0;-";

            // Cell writes for the whole body are batched until EndUpdate at the end of the method.
            dataSheet.Cells.BeginUpdate();
           
            // Row indexes here are zero-based, so 6 is Excel row 7, the first customer row.
            int beginRow = 6;
            if (ItemList != null && ItemList.Count > 0)
            {
                foreach (CustomerPointDTO dto in ItemList)
                {
                    dataSheet.Cells[beginRow, 0].SetValue(dto.CustomerCode);
                    dataSheet.Cells[beginRow, 1].SetValue(dto.LastName);
                    dataSheet.Cells[beginRow, 2].SetValue(dto.FirstName);
                    dataSheet.Cells[beginRow, 3].SetValue(dto.Tel);
                    dataSheet.Cells[beginRow, 4].SetValue(dto.LoyaltyLevel);                    
                    dataSheet.Cells[beginRow, 5].SetValue(dto.CreatedCounter);
                    dataSheet.Cells[beginRow, 6].SetValue(dto.BaName);
                    dataSheet.Cells[beginRow, 7].SetValue(dto.TotalAccumulationPts);
                    dataSheet.Cells[beginRow, 7].NumberFormat = "#,##0.00;-#,##0.00;-";

                    dataSheet.Cells[beginRow, 8].SetValue(dto.AccumulationPtsInYear);
                    dataSheet.Cells[beginRow, 8].NumberFormat = "#,##0.00;-#,##0.00;-";

                    dataSheet.Cells[beginRow, 9].SetValue(dto.RedeemPts);
                    dataSheet.Cells[beginRow, 9].NumberFormat = "#,##0.00;-#,##0.00;-";
                    
                    dataSheet.Cells[beginRow, 10].SetValue(dto.ActualPts);
                    dataSheet.Cells[beginRow, 10].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // The date cell in column L stays empty when the customer has no
                    // CRMExpiredDate.
                    if (dto.CRMExpiredDate.HasValue)
                    {
                        dataSheet.Cells[beginRow, 11].SetValue(dto.CRMExpiredDate.Value);
                        dataSheet.Cells[beginRow, 11].NumberFormat = "dd/MM/yyyy";
                    }
                    beginRow++;
                }

                // beginRow now equals 6 plus the item count, which is also the Excel number of the
                // last written row: with 3 customers it is 9 and the bordered range is A7:L9.
                range = dataSheet[string.Format("{2}7:{1}{0}", beginRow, END_COLUM, BEGIN_COLUM)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.Font.Size = 11;
            }

            // Auto-fit also takes in Excel row 6 and runs even with no customers, when the range
            // shrinks to A6:L6.
            range = dataSheet[string.Format("{2}6:{1}{0}", beginRow, END_COLUM, BEGIN_COLUM)];
            range.AutoFitColumns();

            dataSheet.Cells.EndUpdate();
            return true;
        }


    }
}
