/*
 * Builds an Excel sales report grouped by franchise: one sheet per counter DTO, plus a "Total"
 * sheet that merges the rows of every DTO. FillData first copies the workbook's first worksheet
 * into a separate workbook. It then runs the base fill and finally adds the Total sheet from that
 * saved copy. PagingSheet and PagingTotalSheet both copy the template layout and append dates and
 * counters to the header cells in row 4. Both then hand their rows to FillDetailData.
 * FillDetailData writes the rows grouped by franchise code, with a SUM subtotal per franchise and
 * a grand total that adds up the subtotal cells.
 */
#region

using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace BriviRen.Report.Provider
{
    public class PharmacySalesReportByFranchiseProvider : AbsProvider<SRByFranchiseSheetDTO>
    {

        public PharmacySalesReportByFranchiseProvider() { }

        public PharmacySalesReportByFranchiseProvider(List<SRByFranchiseSheetDTO> list) : base(list) { }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Whatever command the caller passes is replaced by
            // GetHostProvincePharmacySalesReportByFranchise before delegating to the base class.
            return base.ProvideReport(report, list, requestCommand.GetHostProvincePharmacySalesReportByFranchise, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // No condition is ever rejected: every sco yields an empty error and code is left
            // untouched.
            return string.Empty;
        }

        public override bool FillData(IWorkbook workbook, List<SRByFranchiseSheetDTO> _objectDTOs)
        {
            // The template is copied into a separate workbook before base.FillData runs, so the
            // Total sheet is built from the first sheet as it was at this point.
            Worksheet templateSheet = new Workbook().Worksheets.Add();
            templateSheet.CopyFrom(workbook.Worksheets[0]);

            var re = base.FillData(workbook, _objectDTOs);

            PagingTotalSheet(workbook, _objectDTOs, templateSheet);

            return re;
        }

        public override bool PagingSheet(IWorkbook workbook, SRByFranchiseSheetDTO reportDTO, string sheetName)
        {
            Worksheet templateSheet = workbook.Worksheets[0];
            Worksheet sheet = null;

            sheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(sheet, templateSheet, "F", -1);

            // Cells A4, C4 and E4 already hold label text from the template, and the period dates
            // (formatted dd/MM/yyyy) and the counter are appended to it.
            sheet.Cells["A4"].SetValue(sheet.Cells["A4"].Value + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sheet.Cells["C4"].SetValue(sheet.Cells["C4"].Value + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            sheet.Cells["E4"].SetValue(sheet.Cells["E4"].Value + reportDTO.Counter);

            var row = reportDTO.ReportList;
            // Cell indices are zero-based, so 6 is Excel row 7, the first data row that
            // FillDetailData borders from A7.
            int rowIndex = 6;

            // The detail writes are wrapped in BeginUpdate/EndUpdate so the many cell changes are
            // applied as one batch.
            sheet.Cells.BeginUpdate();
            FillDetailData(row, sheet, ref rowIndex);
            sheet.Cells.EndUpdate();

            // After FillDetailData, rowIndex is the zero-based grand-total row, so rowIndex + 1 is
            // its Excel row number; an empty list leaves it at 6, giving A2:F7.
            sheet[string.Format("A2:F{0}", rowIndex + 1)].AutoFitColumns();

            return true;
        }

        #region Supporting Method
        private void PagingTotalSheet(IWorkbook workbook, List<SRByFranchiseSheetDTO> _objectDTOs, Worksheet template)
        {
            // A null or empty list produces no Total sheet at all.
            if (_objectDTOs != null && _objectDTOs.Count > 0)
            {
                Worksheet templateSheet = null;

                templateSheet = workbook.Worksheets.Add("Total");

                ReportUtils.CopyFrom(templateSheet, template, "F", -1);

                // The period is taken from the first DTO only, while E4 lists the counters of all
                // DTOs joined by commas.
                templateSheet.Cells["A4"].SetValue(templateSheet.Cells["A4"].Value + _objectDTOs[0].FromDate.ToString("dd/MM/yyyy"));
                templateSheet.Cells["C4"].SetValue(templateSheet.Cells["C4"].Value + _objectDTOs[0].ToDate.ToString("dd/MM/yyyy"));

                var counters = _objectDTOs.Select(x => x.Counter).ToList();
                templateSheet.Cells["E4"].SetValue(templateSheet.Cells["E4"].Value + string.Join<string>(",", counters));

                var detailItems = _objectDTOs.SelectMany(x => x.ReportList).ToList();
                // Rows are combined by Sku across all counters, for example Units 3 and 5 for the
                // same Sku become one row with 8. Names and franchise fields come from the first
                // row in each group.
                var details = detailItems.GroupBy(x => x.Sku).Select(y => new SRByFranchiseDetailDTO
                {
                    Sku = y.Key,
                    ItemNameEn = y.Select(x => x.ItemNameEn).FirstOrDefault(),
                    ItemNameVn = y.Select(x => x.ItemNameVn).FirstOrDefault(),
                    FranchiseCode = y.Select(x => x.FranchiseCode).FirstOrDefault(),
                    FranchiseName = y.Select(x => x.FranchiseName).FirstOrDefault(),
                    Units = y.Sum(x => x.Units),
                    TotalAmount = y.Sum(x => x.TotalAmount)
                }).ToList();

                int rowIndex = 6;

                FillDetailData(details, templateSheet, ref rowIndex);

                templateSheet[string.Format("A2:F{0}", rowIndex + 1)].AutoFitColumns();
            }
        }

        private void FillDetailData(List<SRByFranchiseDetailDTO> dtoObjects, Worksheet mainSheet, ref int rowIndex)
        {
            // tmpIndex marks the first row of the current franchise block for its subtotal
            // formula.
            int tmpIndex = rowIndex;

            if (dtoObjects != null && dtoObjects.Count > 0)
            {
                var idframechises = dtoObjects.GroupBy(x => x.FranchiseCode).ToDictionary(y => y.Key, y => y.ToList());
                List<string> totalColumnSquantity = new List<string>();
                List<string> totalColumnAftax = new List<string>();
                foreach (var column in idframechises)
                {
                    tmpIndex = rowIndex;
                    foreach (var item in column.Value)
                    {
                        mainSheet.Cells[rowIndex, 0].SetValue(item.Sku);
                        mainSheet.Cells[rowIndex, 1].SetValue(item.ItemNameVn);
                        mainSheet.Cells[rowIndex, 2].SetValue(item.ItemNameEn);
                        mainSheet.Cells[rowIndex, 3].SetValue(item.FranchiseName);
                        mainSheet.Cells[rowIndex, 4].SetValue(item.Units);
                        mainSheet.Cells[rowIndex, 4].NumberFormat = "#,##0;-#,##0;-";
                        mainSheet.Cells[rowIndex, 5].SetValue(item.TotalAmount);
                        mainSheet.Cells[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                        rowIndex++;
                    }
                    mainSheet.Cells[rowIndex, 0].SetValue("TOTAL/TỔNG " + column.Value[0].FranchiseName);
                    // For example, a block starting at index 6 with three items writes indices 6–8
                    // and leaves rowIndex at 9. This gives =SUM(E7:E9) on Excel row 10.
                    mainSheet.Cells[rowIndex, 4].Formula = string.Format("=SUM(E{0}:E{1})", tmpIndex + 1, rowIndex);
                    mainSheet.Cells[rowIndex, 4].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet.Cells[rowIndex, 5].Formula = string.Format("=SUM(F{0}:F{1})", tmpIndex + 1, rowIndex);
                    mainSheet.Cells[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";
                    // Only the Excel addresses of subtotal cells are collected, so the grand total
                    // adds the subtotals without counting the detail rows twice.
                    totalColumnSquantity.Add(string.Format("E{0}", rowIndex + 1));
                    totalColumnAftax.Add(string.Format("F{0}", rowIndex + 1));

                    // The subtotal label spans columns A to C, and the whole subtotal row A:F is
                    // shaded light gray.
                    var rangeHeaderRowSubTotal = mainSheet[string.Format("A{0}:C{0}", rowIndex + 1)];
                    rangeHeaderRowSubTotal.Merge();
                    rangeHeaderRowSubTotal.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                    var rangeRowSubTotal = mainSheet[string.Format("A{0}:F{0}", rowIndex + 1)];
                    rangeRowSubTotal.FillColor = System.Drawing.Color.LightGray;

                    rowIndex++;
                }

                mainSheet.Cells[rowIndex, 0].SetValue("GRAND TOTAL/TỔNG CỦA TẤT CẢ DÒNG SẢN PHẨM");
                // The result is, for example, =SUM(E10,E14) when there are two franchise blocks.
                mainSheet.Cells[rowIndex, 4].Formula = string.Format("=SUM({0})", string.Join(",", totalColumnSquantity));
                mainSheet.Cells[rowIndex, 4].NumberFormat = "#,##0;-#,##0;-";
                mainSheet.Cells[rowIndex, 5].Formula = string.Format("=SUM({0})", string.Join(",", totalColumnAftax));
                mainSheet.Cells[rowIndex, 5].NumberFormat = "#,##0;-#,##0;-";

                // Borders and font size cover everything from the first data row through the
                // grand-total row.
                var rangeRowDetail = mainSheet[string.Format("A7:F{0}", rowIndex + 1)];
                rangeRowDetail.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
                rangeRowDetail.Font.Size = 10;

                var rangeHeaderRowTotal = mainSheet[string.Format("A{0}:C{0}", rowIndex + 1)];
                rangeHeaderRowTotal.Merge();
                rangeHeaderRowTotal.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                var rangeRowTotal = mainSheet[string.Format("A{0}:F{0}", rowIndex + 1)];
                rangeRowTotal.FillColor = System.Drawing.Color.LightGray;
                rangeRowTotal.Font.Size = 11;
                rangeRowTotal.Font.Bold = true;
            }
        }
        #endregion
    }
}
