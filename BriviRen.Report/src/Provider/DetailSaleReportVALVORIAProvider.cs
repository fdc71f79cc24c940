/*
 * Builds one detail-sales sheet per DTO by copying the first worksheet into a new sheet, then
 * writing item rows grouped by axis. PagingSheet writes the period and counter into the merged A4
 * header. For each axis, FilDataDetailSaleReportByAxis writes one row per item and advances a
 * shared row counter, and PagingSheet puts a subtotal row under the group. Subtotals are SUM
 * formulas over the group; their cell values are added into a grand total row written as plain
 * numbers. Borders, number formats and column widths are applied over the body last.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Framework;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class DetailSaleReportVALVORIAProvider : AbsProvider<DetailSaleReportDTO>
    {
        /// <summary>
        /// Last template row above the body. The first axis starts at row 7 because row is
        /// incremented before each axis.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;

        private String TOTAL_COUNTER_FORMAT = "GRAND TOTAL/TỔNG CỘNG CHO COUNTER";
        /// <summary>
        /// {0} is replaced with the axis value of the group.
        /// </summary>
        private static String TOTAL_AXIS_FORMAT = "TOTAL/TỔNG CỦA NGÀNH HÀNG {0}";

        /// <summary>
        /// {0} is the column letter and {1}, {2} the first and last rows; for example, O, 7, 9
        /// gives =SUM(O7:O9).
        /// </summary>
        private String FORMULA_SUMMARY_VERTICAL = "=SUM({0}{1}:{0}{2})";

        private Color AXIS_COLOR = Color.FromArgb(0xFC, 0xD5, 0xB4);
        private Color COUNTER_COLOR = Color.FromArgb(0x00, 0xFF, 0x00);


        public DetailSaleReportVALVORIAProvider()
        {
            // Inherited last-column label; U is the last column the item rows fill.
            _LAST_COLUNM_LABLE = "U";
        }

        /// <summary>
        /// Procide report request
        /// </summary>
        /// <param name="report"></param>
        /// <param name="workbook"></param>
        /// <returns></returns>
        public override IWorkbook ProvideReport(ReportDTO report,
            List<AbsConditionTemplate> list,
            requestCommand command,
            string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null,
            List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is replaced with DETAIL_SALE_REPORT_VALVORIA, and the caller's
            // listFilter is dropped: the base gets null.
            return base.ProvideReport(report, list, requestCommand.DETAIL_SALE_REPORT_VALVORIA, counterSender, out code,
                out error, isTest, workbook, null);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // No condition is checked, so every condition set passes.
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, DetailSaleReportDTO reportDTO, string sheetName)
        {
            Worksheet templateSheet = null, mainSheet = null;

            // Worksheet 0 is the template. Each call adds a sheet named sheetName and copies the
            // template into it up to the end column.
            templateSheet = workbook.Worksheets[0];

            mainSheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(mainSheet, templateSheet, GetEndColLabel());

            StringBuilder header = new StringBuilder();
            // A4, E4 and I4 hold labels from the template. Each label is trimmed and followed by
            // its value: the from date, the to date, then the counter, with fixed spaces between
            // the parts.
            header.Append(mainSheet.Cells["A4"].Value.ToString().Trim());
            header.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            header.Append("             ");
            header.Append(mainSheet.Cells["E4"].Value.ToString().Trim());
            header.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            header.Append("             ");
            header.Append(mainSheet.Cells["I4"].Value.ToString().Trim());
            header.Append(reportDTO.Counter);

            // A4:J4 is merged before the combined header is written into A4, so the text fills one
            // wide cell.
            range = mainSheet[String.Format("A{0}:J{0}", 4)];
            range.Merge();

            //// Get DTO
            List<DetailSaleAxisReportDTO> listAxisReportDTOs = reportDTO.ReportList;
            //// Set header
            mainSheet.Cells.BeginUpdate();

            mainSheet.Cells["A4"].SetValue(header.ToString());

            if (listAxisReportDTOs != null)
            {
                int row = BEGIN_BODY_ROW;
                int rowStartBodyByAxis;

                // Running sums of each axis subtotal, written into the grand total row at the end.
                double totalQty = 0, totalPrice = 0, totalDis = 0, totalRealAmount = 0;

                foreach (DetailSaleAxisReportDTO axisDTO in listAxisReportDTOs)
                {
                    // row is incremented before each axis. The first group starts at row 7, and
                    // each later group follows the previous subtotal row directly.
                    row++;

                    rowStartBodyByAxis = row;
                    FilDataDetailSaleReportByAxis(mainSheet, ref row, axisDTO);

                    // Format header axis name
                    range = mainSheet[String.Format("A{0}:J{0}", row)];
                    // After filling, row points one past the last item; that row becomes the
                    // subtotal row, with A:J merged and all of A:U coloured.
                    range.Merge();
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                    range = mainSheet[String.Format("A{0}:U{0}", row)];
                    range.Fill.BackgroundColor = AXIS_COLOR;
                    range.Font.Bold = true;
                    range.Font.Size = 14;

                    String totalText = String.Format(TOTAL_AXIS_FORMAT, axisDTO.axis);
                    mainSheet.Cells["A" + row.ToString()].SetValue(totalText);

                    // Each subtotal sums only this axis's item rows. An axis with no items gets
                    // zero subtotals.
                    if (row > rowStartBodyByAxis)
                    {
                        // For example, items in rows 7 to 9 give O10 = SUM(O7:O9), and the same
                        // for Q, R and S.
                        mainSheet.Cells["O" + row.ToString()].Formula = String.Format(FORMULA_SUMMARY_VERTICAL, "O", rowStartBodyByAxis, row - 1);
                        mainSheet.Cells["Q" + row.ToString()].Formula = String.Format(FORMULA_SUMMARY_VERTICAL, "Q", rowStartBodyByAxis, row - 1);
                        mainSheet.Cells["R" + row.ToString()].Formula = String.Format(FORMULA_SUMMARY_VERTICAL, "R", rowStartBodyByAxis, row - 1);
                        mainSheet.Cells["S" + row.ToString()].Formula = String.Format(FORMULA_SUMMARY_VERTICAL, "S", rowStartBodyByAxis, row - 1);
                    }
                    else
                    {
                        mainSheet.Cells["O" + row.ToString()].SetValue(0d);
                        mainSheet.Cells["Q" + row.ToString()].SetValue(0d);
                        mainSheet.Cells["R" + row.ToString()].SetValue(0d);
                        mainSheet.Cells["S" + row.ToString()].SetValue(0d);
                    }


                    // The subtotal cells are read back through Value.NumericValue and added to the
                    // running sums.
                    totalQty += mainSheet.Cells["O" + row.ToString()].Value.NumericValue;
                    totalPrice += mainSheet.Cells["Q" + row.ToString()].Value.NumericValue;
                    totalDis += mainSheet.Cells["R" + row.ToString()].Value.NumericValue;
                    totalRealAmount += mainSheet.Cells["S" + row.ToString()].Value.NumericValue;
                }

                // The grand total row sits directly under the last subtotal row.
                row++;
                // Format 
                range = mainSheet[String.Format("A{0}:J{0}", row)];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                range = mainSheet[String.Format("A{0}:U{0}", row)];
                range.Fill.BackgroundColor = COUNTER_COLOR;
                range.Font.Bold = true;
                range.Font.Size = 14;

                mainSheet.Cells["A" + row.ToString()].SetValue(TOTAL_COUNTER_FORMAT);
                // Grand totals are literal values, not formulas over the subtotal rows.
                mainSheet.Cells["O" + row.ToString()].SetValue(totalQty);
                mainSheet.Cells["Q" + row.ToString()].SetValue(totalPrice);
                mainSheet.Cells["R" + row.ToString()].SetValue(totalDis);
                mainSheet.Cells["S" + row.ToString()].SetValue(totalRealAmount);

                // file date
                range = mainSheet[String.Format("A{0}:U{1}", BEGIN_BODY_ROW + 1, row)];
                // Borders span A to U from row 7 down to the grand total row.
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                // Set formart Number
                String[] listRange =
                {
                    String.Format("P{0}:P{1}", BEGIN_BODY_ROW + 1, row),
                    String.Format("Q{0}:Q{1}", BEGIN_BODY_ROW + 1, row),
                    String.Format("R{0}:R{1}", BEGIN_BODY_ROW + 1, row),
                    String.Format("S{0}:S{1}", BEGIN_BODY_ROW + 1, row),
                };

                // P to S get the dash-for-zero number format; O is not given this format here.
                ReportUtils.FormatRange(mainSheet, listRange, "#,##0;-#,##0;-");

                // range still holds the bordered A:U body, so columns are fitted to that block.
                range.AutoFitColumns();
            }

            mainSheet.Cells.EndUpdate();

            return true;
        }
        #region Fill Data

        /// <summary>
        /// Fill data to record receipt
        /// </summary>
        /// <param name="mainSheet"></param>
        /// <param name="row"></param>
        /// <param name="axisDTO"></param>
        private void FilDataDetailSaleReportByAxis(Worksheet mainSheet, ref int row, DetailSaleAxisReportDTO axisDTO)
        {
            // Writes one row per item starting at row and leaves row one past the last item. A
            // null items list writes nothing and leaves row unchanged, so the caller writes zero
            // subtotals.
            if (axisDTO.items != null)
            {
                foreach (DetailSaleItemDTO item in axisDTO.items)
                {
                    // saleDate is written as formatted text with date and time, not as a date
                    // value.
                    mainSheet.Cells["A" + row.ToString()].SetValue(item.saleDate.ToString("dd/MM/yyyy HH:mm:ss"));
                    mainSheet.Cells["B" + row.ToString()].SetValue(item.receiptNumber);
                    mainSheet.Cells["C" + row.ToString()].SetValue(item.customerCode);
                    mainSheet.Cells["D" + row.ToString()].SetValue(item.customerName);

                    mainSheet.Cells["E" + row.ToString()].SetValue(item.address);
                    mainSheet.Cells["F" + row.ToString()].SetValue(item.tel2);
                    mainSheet.Cells["G" + row.ToString()].SetValue(item.tel1);
                    mainSheet.Cells["H" + row.ToString()].SetValue(item.district);
                    mainSheet.Cells["I" + row.ToString()].SetValue(item.province);

                    mainSheet.Cells["J" + row.ToString()].SetValue(item.axis);
                    mainSheet.Cells["K" + row.ToString()].SetValue(item.category);
                    mainSheet.Cells["L" + row.ToString()].SetValue(item.upc);
                    mainSheet.Cells["M" + row.ToString()].SetValue(item.sku);
                    mainSheet.Cells["N" + row.ToString()].SetValue(item.itemName);

                    mainSheet.Cells["O" + row.ToString()].SetValue(item.qty);
                    mainSheet.Cells["P" + row.ToString()].SetValue(item.price);
                    // Gross amount is qty × price and the discount column is discount × qty ×
                    // price; for example, qty 2, price 100 and discount 0.1 give 200 and 20.
                    // realAmount in S is written as given, not derived from these.
                    mainSheet.Cells["Q" + row.ToString()].SetValue(item.qty * item.price);
                    mainSheet.Cells["R" + row.ToString()].SetValue(item.discount * item.qty * item.price);
                    mainSheet.Cells["S" + row.ToString()].SetValue(item.realAmount);

                    mainSheet.Cells["T" + row.ToString()].SetValue(item.baCodeName);
                    mainSheet.Cells["U" + row.ToString()].SetValue(item.baName);

                    row++;
                }
            }
        }
        #endregion
    }
}
