/*
 * Builds one worksheet of a CRM customer report grouped by product. The base provider calls
 * PagingSheet once per data set, and PagingSheet copies the template on the first sheet into a new
 * sheet. It writes the period and brand into the header and then fills the body through three
 * nested fill methods: axis, then franchise, then category. Each fill method takes the next free
 * row and returns the next free row after what it wrote, so the row counter threads through the
 * whole hierarchy.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Spreadsheet;
using BriviRen.WSProxy.WcfReportService;
using System.Drawing;
using BriviRen.Transformer.Report;
using BriviRen.Common.Report.Template;
using ReportUtils = BriviRen.Common.Report.ReportUtils;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Report provider whose data sets are CRMByProductDTO objects; one worksheet is produced for
    /// each of them through PagingSheet.
    /// </summary>
    public class CRMProductProvider : AbsProvider<CRMByProductDTO>
    {

        /// <summary>
        /// First template row that receives the 10-point font and column auto-fit, so the column
        /// headers are sized together with the body.
        /// </summary>
        private static int BEGIN_HEADER_ROW = 7;
        /// <summary>
        /// Row where the first axis row of data is written; the rows above it come from the copied
        /// template.
        /// </summary>
        private static int BEGIN_BODY_ROW = 9;

        /// <summary>
        /// Format pattern for the sized block from column A to column S, where {0} is the first row
        /// and {1} is the last row.
        /// </summary>
        private static String BODY_RANGE = "A{0}:S{1}";
        /// <summary>
        /// Format pattern for the bordered block, which starts at column C so the label columns A
        /// and B get no grid.
        /// </summary>
        private static String BORDER_RANGE = "C{0}:S{1}";
      


        /// <summary>
        /// Fill colours that mark the three levels of the hierarchy: axis rows, franchise rows and
        /// category rows.
        /// </summary>
        private Color AXIS_BACKGROUND = Color.FromArgb(255, 255, 0);
        private Color FRANCHISE_BACKGROUND = Color.FromArgb(204, 192, 218);
        private Color CATEGORY_BACKGROUND = Color.FromArgb(228, 223, 236);

        public CRMProductProvider()
        {
            // The last column is S, which matches the width of the ranges above and is passed to
            // the template copy through GetEndColLabel.
            _LAST_COLUNM_LABLE = "S";
        }

        public CRMProductProvider(List<CRMByProductDTO> list)
            : base(list)
        {
            _LAST_COLUNM_LABLE = "S";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, WSProxy.WcfReportService.requestCommand command, String counterSender, out String code, out String error, bool isTest = false,
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Always sends CRM_PRODUCT_REPORT whatever command was passed in; listFilter is not
            // forwarded, so the base call gets its default for that parameter.
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CRM_PRODUCT_REPORT, counterSender, out code, out error, isTest, workbook);
        }

        public override bool PagingSheet(IWorkbook workbook, CRMByProductDTO reportDTO, string sheetName)
        {
            Worksheet template = workbook.Worksheets[0];
            Worksheet worksheet = null;

            worksheet = workbook.Worksheets.Add(sheetName);
            // Copies the template's layout into the new sheet as far as column S, so that header
            // text and styles exist before values are written over them.
            ReportUtils.CopyFrom(worksheet, template, GetEndColLabel(), -1);

            // Dates are written as dd/MM/yyyy strings, so the cells hold text rather than date
            // values.
            worksheet.Cells["D" + (4 + 0)].SetValue(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            worksheet.Cells["F" + (4 + 0)].SetValue(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            worksheet.Cells["D" + (5 + 0)].SetValue(reportDTO.brandName);

            // Batches every cell change until EndUpdate; the two calls must stay paired or the
            // sheet stays in update mode.
            worksheet.Cells.BeginUpdate();

            var list = reportDTO.ReportList;

            // The fill returns the next free row, so subtracting 1 gives the last row written. For
            // example, one axis with one franchise and two categories uses rows 9, 10, 11 and 12,
            // the fill returns 13, and lastRow is 12.
            int lastRow = FillCRMbyProductReport(worksheet, BEGIN_BODY_ROW, list) - 1;
            worksheet.FreezeColumns(1);

            // The assignment goes to the inherited range member, which is reused for the border
            // step below.
            range = worksheet[String.Format(BODY_RANGE, BEGIN_HEADER_ROW, lastRow)];
            range.Font.Size = 10;
            range.AutoFitColumns();

            range = worksheet[String.Format(BORDER_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);

            worksheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Writes one row per category: the name goes in B with a tinted bold fill, the total goes
        /// in C to D, and the recruitment, repeat, retention, abandon and active figures go in E to
        /// S as count, rate and evolution triples. A null list writes nothing and returns index
        /// unchanged.
        /// </summary>
        public int FillCRMbyProductCategoryItem(Worksheet mainSheet, int index, List<CRMByProductCategoryItemDTO> datas)
        {
            if (datas != null)
            {
                foreach (CRMByProductCategoryItemDTO data in datas)
                {
                    mainSheet.Cells["B" + (index)].Font.Bold = true;
                    mainSheet.Cells["B" + (index)].Fill.BackgroundColor = CATEGORY_BACKGROUND;
                    mainSheet.Cells["B" + (index)].SetValue(data.categoryName);
                    mainSheet.Cells["C" + (index)].SetValue(data.totalCustomerNoCustomer);
                    mainSheet.Cells["D" + (index)].SetValue(data.totalCustomerPercentEvol);
                    mainSheet.Cells["E" + (index)].SetValue(data.recruitment.noCustomer);
                    mainSheet.Cells["F" + (index)].SetValue(data.recruitment.percentRate);
                    mainSheet.Cells["G" + (index)].SetValue(data.recruitment.percentEvol);
                    mainSheet.Cells["H" + (index)].SetValue(data.repeat.noCustomer);
                    mainSheet.Cells["I" + (index)].SetValue(data.repeat.percentRate);
                    mainSheet.Cells["J" + (index)].SetValue(data.repeat.percentEvol);
                    mainSheet.Cells["K" + (index)].SetValue(data.retention.noCustomer);
                    mainSheet.Cells["L" + (index)].SetValue(data.retention.percentRate);
                    mainSheet.Cells["M" + (index)].SetValue(data.retention.percentEvol);
                    mainSheet.Cells["N" + (index)].SetValue(data.abandon.noCustomer);
                    mainSheet.Cells["O" + (index)].SetValue(data.abandon.percentRate);
                    mainSheet.Cells["P" + (index)].SetValue(data.abandon.percentEvol);
                    mainSheet.Cells["Q" + (index)].SetValue(data.active.noCustomer);
                    mainSheet.Cells["R" + (index)].SetValue(data.active.percentRate);
                    mainSheet.Cells["S" + (index)].SetValue(data.active.percentEvol);
                    index++;
                }
            }
            return index;
        }
        /// <summary>
        /// Writes each franchise name as a bold tinted label in column A and places its categories
        /// on the rows directly below it.
        /// </summary>
        public int FillCRMbyProductFranchise(Worksheet mainSheet, int index, List<CRMByProductFranchiseDTO> datas)
        {
            if (datas != null)
            {
                foreach (CRMByProductFranchiseDTO data in datas)
                {
                    mainSheet.Cells["A" + (index)].Font.Bold = true;
                    mainSheet.Cells["A" + (index)].Fill.BackgroundColor = FRANCHISE_BACKGROUND;
                    mainSheet.Cells["A" + (index)].SetValue(data.franchiseName);
                    // index + 1 skips past the franchise row. The returned value becomes the start
                    // row for the next franchise, which keeps the blocks contiguous.
                    index = FillCRMbyProductCategoryItem(mainSheet, index + 1, data.CRMByProductCategoryItemDTOs);
                }
            }
            return index;
        }
        /// <summary>
        /// Top level of the hierarchy: one highlighted axis row, then its franchises and
        /// categories. It returns the row after the last one written, or index unchanged for a null
        /// list.
        /// </summary>
        public int FillCRMbyProductReport(Worksheet mainSheet, int index, List<CRMByProductReportDTO> datas)
        {
            if (datas != null)
            {
                foreach (CRMByProductReportDTO data in datas)
                {
                    // Columns A and B are merged so the axis label spans both label columns; the
                    // value is then set through A, the top-left cell of the merge.
                    mainSheet[String.Format("A{0}:B{0}", index)].Merge();
                    mainSheet[String.Format("A{0}:B{0}", index)].Font.Bold = true;
                    mainSheet[String.Format("A{0}:B{0}", index)].Fill.BackgroundColor = AXIS_BACKGROUND;
                    mainSheet["A" + (index)].SetValue(data.axis);
                    index = FillCRMbyProductFranchise(mainSheet, index + 1, data.CRMByProductFranchiseDTOs);
                }
            }
            return index;
        }

    }
}
