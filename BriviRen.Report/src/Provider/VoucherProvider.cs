/*
 * Builds voucher report worksheets from a template on the first worksheet, using one of two
 * layouts. A sheet whose name contains "Total" becomes a summary: counters across row 6, five
 * total rows beneath, and a SUM column at the end. Any other sheet gets that sheet's five totals
 * in F6:F10 and one detail row per voucher serial from row 13. MergeVoucher runs first and
 * collapses the several status rows of a serial into one item. Every layout change sits between
 * BeginUpdate and EndUpdate.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class VoucherProvider : AbsProvider<VoucherReportSheetDTO>
    {
        public VoucherProvider()
        {
            // T is the last detail column; GetEndColLabel returns it to size the template copy and
            // the detail border range.
            _LAST_COLUNM_LABLE = "T";
        }

        public VoucherProvider(List<VoucherReportSheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "T";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<Common.Report.Template.AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The incoming command is always replaced with RECEIVING_CARD; the filter list is
            // passed on unchanged.
            return base.ProvideReport(report, list, requestCommand.RECEIVING_CARD, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, VoucherReportSheetDTO reportDTO, string sheetName)
        {
            // reportDTO is dereferenced here and again below, so it must not be null.
            List<VoucherReportItemDTO> list = reportDTO.ReportList;

            Worksheet sheet = workbook.Worksheets[0];
            Worksheet pageSheet = null;
            pageSheet = workbook.Worksheets.Add(sheetName);
            // The new sheet starts as a copy of the template on the first worksheet, up to column
            // T, and the cells below overwrite parts of that copy.
            ReportUtils.CopyFrom(pageSheet, sheet, this.GetEndColLabel());

            // The dates are stored as date values with a display format rather than as text, so
            // they stay sortable in the sheet.
            pageSheet.Cells["B4"].SetValue((reportDTO.FromDate));
            pageSheet.Cells["B4"].NumberFormat = "dd/MM/yyyy";
            pageSheet.Cells["D4"].SetValue((reportDTO.ToDate));
            pageSheet.Cells["D4"].NumberFormat = "dd/MM/yyyy";
            pageSheet.Cells["F4"].SetValue((reportDTO.Counter));
            // Rows is zero-based, so index 1 is the second row of the sheet.
            pageSheet.Rows[1].RowHeight = 200;

            // Batches cell changes until the EndUpdate call at the end; both branches must reach
            // that call.
            pageSheet.Cells.BeginUpdate();

            // The sheet name alone picks the layout, so any name containing "Total" gets the
            // summary.
            if (sheetName.Contains("Total"))
            {
                // Whole rows 5 to 12 of the template are deleted, which shifts the lower rows up
                // before the summary is written from row 6.
                Range range = pageSheet["A5:K12"];
                range.Delete(DeleteMode.EntireRow);

                // Column 2 maps to B, so with three counters their names go to B6, C6 and D6.
                int column = 2, row = 6;

                if (reportDTO.counterList != null && reportDTO.counterList.Count > 0)
                {
                    foreach (string cterName in reportDTO.counterList)
                    {
                        string col = ReportUtils.ConvertIndexToColunmName(column);
                        pageSheet[col + row.ToString()].Value = cterName;
                        column++;
                    }

                    // The post-increment returns the column after the last counter, so in that
                    // example E6 gets "Total" and B6:E6 is highlighted.
                    string letter = ReportUtils.ConvertIndexToColunmName(column++);
                    pageSheet[letter + row.ToString()].Value = "Total";
                    range = pageSheet[string.Format("B{0}:{1}{0}", row, letter)];
                    range.Fill.BackgroundColor = Color.Yellow;
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                }

                // Rows 7 to 11 hold the five total labels in column A, and each counter's totals
                // fill the same rows in its column.
                pageSheet["A" + 7.ToString()].Value = "TOTAL ISSUED VOUCHERS/TỔNG PQT PHÁT HÀNH";
                pageSheet["A" + 8.ToString()].Value = "TOTAL OPEN VOUCHERS/TỔNG PQT MỞ";
                pageSheet["A" + 9.ToString()].Value = "TOTAL REDEEM VOUCHERS/TỔNG PQT SỬ DỤNG";
                pageSheet["A" + 10.ToString()].Value = "TOTAL REDEEM VOUCHERS FROM ANOTHER COUNTERS/TỔNG PQT SỬ DỤNG ĐẾN TỪ CỬA HÀNG KHÁC";
                pageSheet["A" + 11.ToString()].Value = "TOTAL DISMISSED VOUCHERS/TỔNG PQT HẾT HẠN";

                // Each item becomes one column starting at B, so values line up under the counter
                // names only if allItemsList has the same order and count as counterList.
                if (reportDTO.allItemsList != null && reportDTO.allItemsList.Count > 0)
                {
                    column = 2;
                    foreach (VoucherReportSheetDTO item in reportDTO.allItemsList)
                    {
                        string letter = ReportUtils.ConvertIndexToColunmName(column);
                        pageSheet[letter + 7.ToString()].Value = item.TotalIssued;
                        pageSheet[letter + 8.ToString()].Value = item.TotalOpen;
                        pageSheet[letter + 9.ToString()].Value = item.TotalRedeem;
                        pageSheet[letter + 10.ToString()].Value = item.TotalRedeemAtOtherCounter;
                        pageSheet[letter + 11.ToString()].Value = item.TotalDismissed;

                        column++;
                    }

                    // With three items the loop ends at column 5, so the data runs B to D and each
                    // sum in E reads SUM(B7:D7) and so on down to row 11.
                    string lastLetter = ReportUtils.ConvertIndexToColunmName(column - 1);
                    string sumLetter = ReportUtils.ConvertIndexToColunmName(column);
                    pageSheet[sumLetter + 7.ToString()].Formula = string.Format("SUM(B7:{0}7)", lastLetter);
                    pageSheet[sumLetter + 8.ToString()].Formula = string.Format("SUM(B8:{0}8)", lastLetter);
                    pageSheet[sumLetter + 9.ToString()].Formula = string.Format("SUM(B9:{0}9)", lastLetter);
                    pageSheet[sumLetter + 10.ToString()].Formula = string.Format("SUM(B10:{0}10)", lastLetter);
                    pageSheet[sumLetter + 11.ToString()].Formula = string.Format("SUM(B11:{0}11)", lastLetter);
                    // set bold
                    range = pageSheet["A7:A11"];
                    range.Font.FontStyle = SpreadsheetFontStyle.Bold;
                    // Bold labels and borders are applied only when allItemsList has entries;
                    // otherwise the summary rows stay unstyled.
                    range = pageSheet[string.Format("A6:{0}11", sumLetter)];
                    range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                }

            }
            else
            {
                // On a per-counter sheet, the sheet's own five totals go into F6:F10 of the
                // template.
                pageSheet.Cells["F6"].Value = reportDTO.TotalIssued;
                pageSheet.Cells["F7"].Value = reportDTO.TotalOpen;
                pageSheet.Cells["F8"].Value = reportDTO.TotalRedeem;
                pageSheet.Cells["F9"].Value = reportDTO.TotalRedeemAtOtherCounter;
                pageSheet.Cells["F10"].Value = reportDTO.TotalDismissed;

                int row = 13;
                if (list != null)
                {
                    // The list is replaced by the merged one, so each serial number yields exactly
                    // one detail row.
                    list = this.MergeVoucher(list);
                    foreach (VoucherReportItemDTO item in list)
                    {
                        pageSheet.Cells["A" + row.ToString()].SetValue(item.SerialNo);
                        pageSheet.Cells["B" + row.ToString()].SetValue(item.VoucherName);
                        pageSheet.Cells["C" + row.ToString()].SetValue(item.VoucherType);
                        pageSheet.Cells["D" + row.ToString()].SetValue(item.VoucherValue);
                        // Empty dates leave their cells blank; present ones are written as
                        // dd/MM/yyyy text, not as date values.
                        if (item.IssuedDate != null)
                        {
                            pageSheet.Cells["E" + row.ToString()].SetValue(((DateTime)item.IssuedDate).ToString("dd/MM/yyyy"));
                        }
                        if (item.OpenDate != null)
                        {
                            pageSheet.Cells["F" + row.ToString()].SetValue(((DateTime)item.OpenDate).ToString("dd/MM/yyyy"));
                        }
                        if (item.RedeemDate != null)
                        {
                            pageSheet.Cells["G" + row.ToString()].SetValue(((DateTime)item.RedeemDate).ToString("dd/MM/yyyy"));
                        }
                        if (item.ExperiedDate != null)
                        {
                            pageSheet.Cells["H" + row.ToString()].SetValue(((DateTime)item.ExperiedDate).ToString("dd/MM/yyyy"));
                        }

                        pageSheet.Cells["I" + row.ToString()].SetValue(item.CustomerId);
                        pageSheet.Cells["J" + row.ToString()].SetValue(item.CustomerName);
                        pageSheet.Cells["K" + row.ToString()].SetValue(item.Telephone);
                        pageSheet.Cells["L" + row.ToString()].SetValue(item.UsedCustomerId);
                        pageSheet.Cells["M" + row.ToString()].SetValue(item.UsedCustomerName);
                        pageSheet.Cells["N" + row.ToString()].SetValue(item.UsedCustomerTelephone);
                        pageSheet.Cells["O" + row.ToString()].Value = item.ServiceCode;
                        pageSheet.Cells["P" + row.ToString()].Value = item.ServiceName;
                        pageSheet.Cells["Q" + row.ToString()].Value = item.Status;
                        pageSheet.Cells["R" + row.ToString()].Value = item.CterIssued;
                        pageSheet.Cells["S" + row.ToString()].Value = item.CterRedeem;
                        pageSheet.Cells["T" + row.ToString()].Value = item.BaRedeem;
                        row++;
                    }
                }

                // The border and auto-fit range runs from A13 down to the last written row (row -
                // 1).
                Range range = pageSheet[string.Format("{0}:{1}{2}", "A13", this.GetEndColLabel(), row - 1)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                range.AutoFitColumns();

                // add number format for value
                range = pageSheet[string.Format("{0}:D{1}", "D13", row - 1)];
                range.NumberFormat = "#,##0;-#,##0;-";
                // These widths are set after AutoFitColumns, so they override its sizing for P and
                // Q.
                pageSheet.Columns["P"].Width = 700;
                pageSheet.Columns["Q"].Width = 700;
            }

            pageSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Groups the rows by SerialNo and reuses the first row of each group as the merged item,
        /// so the input objects are changed in place. Each group's rows are applied in ascending
        /// statusCode order. The issued row sets IssuedDate, the open row sets OpenDate and
        /// CterIssued, and the redeem row sets the redeem date, counter, BA and service fields.
        /// Status is overwritten by every row, so it ends as the status of the highest code.
        /// Serials keep the order of their first appearance in the input.
        /// </summary>
        private List<VoucherReportItemDTO> MergeVoucher(List<VoucherReportItemDTO> dtoObjects)
        {
            List<VoucherReportItemDTO> list = new List<VoucherReportItemDTO>();
            IEnumerable<IGrouping<string, VoucherReportItemDTO>> query = dtoObjects.GroupBy(v => v.SerialNo);
            int statusCode;
            VoucherReportItemDTO item = null;
            foreach (IGrouping<string, VoucherReportItemDTO> group in query)
            {
                item = group.First();

                // OrderBy is stable, so rows with the same code keep their input order and the
                // later one wins.
                foreach (VoucherReportItemDTO statusRow in group.ToList().OrderBy(t => t.statusCode).ToList())
                {
                    statusCode = statusRow.statusCode;

                    if (statusCode == Framework.Constants.VOUCHER_STATUS_ISSUED) // status is ISSUED
                    {
                        item.IssuedDate = statusRow.Date;
                    }
                    if (Framework.Constants.VOUCHER_STATUS_OPEN == statusCode) // status is OPEN
                    {
                        item.OpenDate = statusRow.Date;
                        item.CterIssued = statusRow.CterIssued;
                    }
                    if (Framework.Constants.VOUCHER_STATUS_REDEEM == statusCode) // status is USED/REDEEM
                    {
                        item.RedeemDate = statusRow.Date;
                        item.CterRedeem = statusRow.CterRedeem;
                        item.BaRedeem = statusRow.BaRedeem;
                        item.ServiceCode = statusRow.ServiceCode;
                        item.ServiceName = statusRow.ServiceName;
                    }
                    item.Status = statusRow.Status;
                }

                list.Add(item);
            }

            return list;
        }
    }
}
