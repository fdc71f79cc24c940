/*
 * Fills a copy of a template worksheet with one row per record in the DTO's ItemList, holding
 * contact, profile, loyalty-point and date fields in columns A to AK. ProvideReport always sends
 * REPORT_CUSTOMER_EXPIRATION whatever command it receives, and CheckConditionError accepts every
 * request. PagingSheet adds a new named sheet, passes it and the first worksheet to
 * ReportUtils.CopyFrom, writes rows from sheet row 4, then borders the data and auto-fits the
 * columns.
 */
using System;
using System.Collections.Generic;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using WcfReportService = BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class CustomerExpirationReportProvider : AbsProvider<CustomerExpirationReportDTO>
    {
        public CustomerExpirationReportProvider()
            : base()
        {
        }

        public CustomerExpirationReportProvider(List<CustomerExpirationReportDTO> list)
            : base(list)
        {
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, WcfReportService.requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, WcfReportService.requestCommand.REPORT_CUSTOMER_EXPIRATION, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Returns an empty string, meaning no condition error, for every request.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return string.Empty;
        }

        #region PagedSheet
        /// <summary>
        /// Paged sheet
        /// </summary>
        /// <param name="workbook">workbook</param>
        /// <param name="reportDTO">CustomerExpirationReport DTO</param>
        /// <param name="sheetName">sheetName</param>
        /// <returns>Paging sheet success</returns>
        public override Boolean PagingSheet(IWorkbook workbook, CustomerExpirationReportDTO reportDTO, string sheetName)
        {
            string columnBodyfirst = "A";
            // AK is zero-based column 36, the last column written for each row.
            string columnBodylast = "AK";
            List<PointExpiredCustomerDTO> bcList = reportDTO.ItemList;

            // The first worksheet is the template; CopyFrom receives it along with the new sheet
            // and the last column letter.
            Worksheet resultSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(mainSheet, resultSheet, columnBodylast);

            mainSheet.Cells.BeginUpdate();

            // Zero-based row 3 is sheet row 4, the first data row.
            int rownumber = 3;
            if (bcList != null && bcList.Count > 0)
            {
                foreach (PointExpiredCustomerDTO item in bcList)
                {
                    mainSheet.Cells[rownumber, 0].SetValue(item.LoyaltyCard);
                    mainSheet.Cells[rownumber, 1].SetValue(item.CustomerCode);
                    mainSheet.Cells[rownumber, 2].SetValue(item.LastName);
                    mainSheet.Cells[rownumber, 3].SetValue(item.FirstName);
                    mainSheet.Cells[rownumber, 4].SetValue(item.Tel);
                    mainSheet.Cells[rownumber, 5].SetValue(item.Tel2);
                    mainSheet.Cells[rownumber, 6].SetValue(item.BirthDate);
                    mainSheet.Cells[rownumber, 7].SetValue(item.Region);
                    mainSheet.Cells[rownumber, 8].SetValue(item.Country);
                    mainSheet.Cells[rownumber, 9].SetValue(item.Province);
                    mainSheet.Cells[rownumber, 10].SetValue(item.District);
                    mainSheet.Cells[rownumber, 11].SetValue(item.Ward);
                    mainSheet.Cells[rownumber, 12].SetValue(item.Street);
                    mainSheet.Cells[rownumber, 13].SetValue(item.AddNo);
                    mainSheet.Cells[rownumber, 14].SetValue(item.Address);
                    mainSheet.Cells[rownumber, 15].SetValue(item.Email);
                    mainSheet.Cells[rownumber, 16].SetValue(item.Facebook);
                    mainSheet.Cells[rownumber, 17].SetValue(item.Sex);
                    mainSheet.Cells[rownumber, 18].SetValue(item.CustomerGroup);
                    mainSheet.Cells[rownumber, 19].SetValue(item.Note);
                    mainSheet.Cells[rownumber, 20].SetValue(item.SkinType);
                    mainSheet.Cells[rownumber, 21].SetValue(item.SkinConcern);
                    mainSheet.Cells[rownumber, 22].SetValue(item.Allergies);
                    mainSheet.Cells[rownumber, 23].SetValue(item.CrmProgram);
                    mainSheet.Cells[rownumber, 24].SetValue(item.LoyaltyLevel);
                    // Point columns show two decimals with thousands separators and a dash for
                    // zero.
                    mainSheet.Cells[rownumber, 25].SetValue(item.TotalAccumulationPts);
                    mainSheet.Cells[rownumber, 25].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet.Cells[rownumber, 26].SetValue(item.AccumulationPtsInYear);
                    mainSheet.Cells[rownumber, 26].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet.Cells[rownumber, 27].SetValue(item.RedeemPts);
                    mainSheet.Cells[rownumber, 27].NumberFormat = "#,##0.00;-#,##0.00;-";
                    mainSheet.Cells[rownumber, 28].SetValue(item.ActualPts);
                    mainSheet.Cells[rownumber, 28].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // Null dates are skipped, so no value is written to that cell.
                    if (item.CRMExpiredDate != null)
                    {
                        mainSheet.Cells[rownumber, 29].SetValue(item.CRMExpiredDate.Value);
                        mainSheet.Cells[rownumber, 29].NumberFormat = "dd/MM/yyyy";
                    }
                    if (item.CRMJoinDate != null)
                    {
                        mainSheet.Cells[rownumber, 30].SetValue(item.CRMJoinDate.Value);
                        mainSheet.Cells[rownumber, 30].NumberFormat = "dd/MM/yyyy";
                    }
                    mainSheet.Cells[rownumber, 31].SetValue(item.CreatedCounter);
                    mainSheet.Cells[rownumber, 32].SetValue(item.SourceOrigin);
                    mainSheet.Cells[rownumber, 33].SetValue(item.ReferrerBy);
                    if (item.JoinDate != null)
                    {
                        mainSheet.Cells[rownumber, 34].SetValue(item.JoinDate.Value);
                        mainSheet.Cells[rownumber, 34].NumberFormat = "dd/MM/yyyy";
                    }
                    if (item.LastDayVisited != null)
                    {
                        mainSheet.Cells[rownumber, 35].SetValue(item.LastDayVisited.Value);
                        mainSheet.Cells[rownumber, 35].NumberFormat = "dd/MM/yyyy";
                    }
                    mainSheet.Cells[rownumber, 36].SetValue(item.BaName);

                    rownumber++;
                }

                // To mau Border
                range = mainSheet[String.Format("{2}4:{1}{0}", rownumber, columnBodylast, columnBodyfirst)];
                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                range.Font.Size = 11;
            }
            // Tu dong fit size theo data
            range = mainSheet[String.Format("{2}3:{1}{0}", rownumber, columnBodylast, columnBodyfirst)];
            range.AutoFitColumns();
            mainSheet.Cells.EndUpdate();

            return true;
        }
        #endregion
    }
}
