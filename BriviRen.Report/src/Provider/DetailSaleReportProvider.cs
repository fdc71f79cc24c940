/*
 * Fills a worksheet with a detail sales report, using a copy of the workbook's first sheet as the
 * template. PagingSheet writes a header with the date range and counter. For each category in the
 * report list, FilDataDetailSaleReportByAxis writes one row per sale item and hands back the next
 * free row through its ref parameter. PagingSheet uses that row as the category's subtotal row and
 * adds the subtotals into a final counter row. Borders, number formats and column widths are then
 * applied to the whole body.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BriviRen.Transformer.Report.SCO;
using DevExpress.Spreadsheet;
using System.Drawing;
using System.Text;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Services;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class DetailSaleReportProvider : AbsProvider<DetailSaleReportDTO>
    {
        /// <summary>
        /// Body rows start one below this value because each category pre-increments the row
        /// counter, so the first item lands in row 7.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;
        private static string TOTAL_AXIS_FORMAT = "TOTAL/TỔNG CỦA NGÀNH HÀNG {0}";
        private string TOTAL_COUNTER_FORMAT = "GRAND TOTAL/TỔNG CỘNG CHO COUNTER";
        /// <summary>
        /// Vertical sum over one column; for example "N" with rows 7 and 9 gives "=SUM(N7:N9)".
        /// </summary>
        private string FORMULA_SUMMARY_VERTICAL = "=SUM({0}{1}:{0}{2})";
        private Color AXIS_COLOR = Color.FromArgb(252, 213, 180);
        private Color COUNTER_COLOR = Color.FromArgb(0, 255, 0);
        public DetailSaleReportProvider()
            : base()
        {
            // Column T is the rightmost column written by the item, subtotal and grand-total rows.
            _LAST_COLUNM_LABLE = "T";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command and filter list are not passed on: the base call always
            // receives REPORT_DETAIL_SALE and a null filter list.
            return base.ProvideReport(report, list, requestCommand.REPORT_DETAIL_SALE, counterSender, out code, out error, isTest, workbook, null);
        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // No condition is rejected; null is returned for every search object.
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, DetailSaleReportDTO reportDTO, string sheetName)
        {
            // The first worksheet is the template whose layout is copied into the newly added
            // sheet.
            Worksheet firstSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(mainSheet, firstSheet, GetEndColLabel(), -1);

            StringBuilder sbr = new StringBuilder();
            // The header line is built from the template's label texts in A4, E4 and I4, each
            // followed by its value: from date, to date and counter. The labels are read before A4
            // is overwritten with the combined text.
            sbr.Append(mainSheet.Cells["A4"].Value.ToString().Trim());
            sbr.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["E4"].Value.ToString().Trim());
            sbr.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            sbr.Append("             ");
            sbr.Append(mainSheet.Cells["I4"].Value.ToString().Trim());
            sbr.Append(reportDTO.Counter);
            // A4:J4 is merged so the combined header spans the first ten columns.
            range = mainSheet.Range[string.Format("A{0}:J{0}", 4)];
            range.Merge();
            // Cell writes from here on are closed by the EndUpdate call at the end of the method.
            mainSheet.Cells.BeginUpdate();
            mainSheet.Cells["A4"].SetValue(sbr.ToString());
            List<DetailSaleAxisReportDTO> detailSaleAxisReportList = reportDTO.ReportList;
            // With a null report list only the header is written: no body, totals or formatting.
            if (detailSaleAxisReportList != null)
            {
                int desRow = BEGIN_BODY_ROW;
                // Running grand totals, fed from each category's subtotal row, for quantity (N),
                // amount (P), discount (Q) and real amount (R).
                double totalQty = 0;
                double totalAmount = 0;
                double totalDiscount = 0;
                double totalRealAmount = 0;
                foreach (DetailSaleAxisReportDTO item in detailSaleAxisReportList)
                {
                    desRow++;
                    // startRowAxis keeps this category's first item row as the start of its
                    // subtotal formulas.
                    int startRowAxis = desRow;
                    //Begin Fill data of axis
                    FilDataDetailSaleReportByAxis(mainSheet, ref desRow, item);

                    //Begin Fill data axis completed
                    //Begin Draw Summary Row of Axis
                    range = mainSheet.Range[string.Format("A{0}:J{0}", desRow)];
                    // After the fill, desRow points one past the last item row, and that row
                    // becomes the category subtotal row. With 3 items in rows 7 to 9, the subtotal
                    // is row 10 and the next category starts at row 11.
                    range.Merge();
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                    
                    range = mainSheet.Range[string.Format("A{0}:T{0}", desRow)];
                    // Fill colour, bold and size 14 cover the full width A:T so the subtotal
                    // stands apart from item rows.
                    range.Fill.BackgroundColor = AXIS_COLOR;
                    range.Font.Bold = true;
                    range.Font.Size = 14;
                    string axis = string.Format(TOTAL_AXIS_FORMAT, item.axis);
                    mainSheet.Cells["A"+desRow.ToString()].SetValue(axis);
                    // A category with no items gets zero totals.
                    if (desRow > startRowAxis)
                    {
                        // Each subtotal sums its column from the category's first item row to the
                        // row just above; for rows 7 to 9, N10 gets "=SUM(N7:N9)".
                        mainSheet.Cells["N" + desRow.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "N", startRowAxis, desRow - 1);
                        mainSheet.Cells["P" + desRow.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "P", startRowAxis, desRow - 1);
                        mainSheet.Cells["Q" + desRow.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "Q", startRowAxis, desRow - 1);
                        mainSheet.Cells["R" + desRow.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "R", startRowAxis, desRow - 1);
                    }
                    else
                    {
                        // Here desRow still equals startRowAxis. A SUM from startRowAxis to
                        // startRowAxis - 1 would reach back into the row above, so literal zeros
                        // are written instead.
                        mainSheet.Cells["N" + desRow.ToString()].SetValue(0);
                        mainSheet.Cells["P" + desRow.ToString()].SetValue(0);
                        mainSheet.Cells["Q" + desRow.ToString()].SetValue(0);
                        mainSheet.Cells["R" + desRow.ToString()].SetValue(0);
                    }
                    // The grand totals add the numeric value held by each subtotal cell, whether
                    // it holds a formula or a literal zero.
                    totalQty += mainSheet.Cells["N" + desRow.ToString()].Value.NumericValue;
                    totalAmount += mainSheet.Cells["P" + desRow.ToString()].Value.NumericValue;
                    totalDiscount += mainSheet.Cells["Q" + desRow.ToString()].Value.NumericValue;
                    totalRealAmount += mainSheet.Cells["R" + desRow.ToString()].Value.NumericValue;
                    //End Draw Summary Row of Axis
                }
                //Draw Summary Counter
                desRow++;
                // The grand-total row comes directly after the last category's subtotal row and
                // uses the same merged, centred A:J label area.
                range = mainSheet.Range[string.Format("A{0}:J{0}", desRow)];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                range = mainSheet.Range[string.Format("A{0}:T{0}", desRow)];
                // COUNTER_COLOR sets this row apart from the category subtotals.
                range.Fill.BackgroundColor = COUNTER_COLOR;
                range.Font.Bold = true;
                range.Font.Size = 14;
                mainSheet.Cells["A" + desRow.ToString()].SetValue(TOTAL_COUNTER_FORMAT);
                // Grand totals are written as fixed numbers, not formulas.
                mainSheet.Cells["N" + desRow.ToString()].SetValue(totalQty);
                mainSheet.Cells["P" + desRow.ToString()].SetValue(totalAmount);
                mainSheet.Cells["Q" + desRow.ToString()].SetValue(totalDiscount);
                mainSheet.Cells["R" + desRow.ToString()].SetValue(totalRealAmount);
                //End Draw Summary Counter

                //Print Table's Border
                range = mainSheet.Range[string.Format("A{0}:T{1}", BEGIN_BODY_ROW+1, desRow)];
                // Thin black borders cover every row from the first item row to the grand-total
                // row, across A:T.
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
                string[] numberFormatRange = new string[] { string.Format("O{0}:O{1}", BEGIN_BODY_ROW+1, desRow), string.Format("P{0}:P{1}", BEGIN_BODY_ROW+1, desRow), string.Format("Q{0}:Q{1}", BEGIN_BODY_ROW+1, desRow), string.Format("R{0}:R{1}", BEGIN_BODY_ROW+1, desRow) };
                // Columns O to R get a thousands-separated format with no decimals, a minus sign
                // for negatives and a dash for zero. Quantity in N is not included.
                ReportUtils.FormatRange(mainSheet, numberFormatRange, "#,##0;-#,##0;-");
                // Column widths are fitted to the bordered body range.
                range.AutoFitColumns();
            }
           
            mainSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Writes one row per item in columns A to T, starting at row and moving row down by one
        /// per item. When items is null or empty, row comes back unchanged, which the caller reads
        /// as an empty category.
        /// </summary>
        private void FilDataDetailSaleReportByAxis(Worksheet mainSheet, ref int row, DetailSaleAxisReportDTO axisDTO)
        {
            if (axisDTO.items != null)
                foreach (DetailSaleItemDTO item in axisDTO.items)
                {
                    // The sale date is written as text in day/month/year form with 24-hour time,
                    // not as a date value.
                    mainSheet.Cells["A" + row.ToString()].SetValue(item.saleDate.ToString("dd/MM/yyyy HH:mm:ss"));
                    mainSheet.Cells["B" + row.ToString()].SetValue(item.receiptNumber);
                    mainSheet.Cells["C" + row.ToString()].SetValue(item.customerCode);
                    mainSheet.Cells["D" + row.ToString()].SetValue(item.customerName);
                    mainSheet.Cells["E" + row.ToString()].SetValue(item.address);
                    // tel2 goes to column F and tel1 to column G.
                    mainSheet.Cells["F" + row.ToString()].SetValue(item.tel2);
                    mainSheet.Cells["G" + row.ToString()].SetValue(item.tel1);
                    mainSheet.Cells["H" + row.ToString()].SetValue(item.district);
                    mainSheet.Cells["I" + row.ToString()].SetValue(item.province);

                    mainSheet.Cells["J" + row.ToString()].SetValue(item.axis);
                    mainSheet.Cells["K" + row.ToString()].SetValue(item.category);
                    mainSheet.Cells["L" + row.ToString()].SetValue(item.sku);
                    mainSheet.Cells["M" + row.ToString()].SetValue(item.itemName);
                    mainSheet.Cells["N" + row.ToString()].SetValue(item.qty);
                    mainSheet.Cells["O" + row.ToString()].SetValue(item.price);
                    // P is quantity times price, and Q is discount times that amount, so discount
                    // acts as a fraction: qty 2, price 50,000 and discount 0.1 give P 100,000 and
                    // Q 10,000. R takes realAmount as supplied; it is not computed from P and Q.
                    mainSheet.Cells["P" + row.ToString()].SetValue(item.qty*item.price);
                    mainSheet.Cells["Q" + row.ToString()].SetValue(item.discount*item.qty*item.price);
                    mainSheet.Cells["R" + row.ToString()].SetValue(item.realAmount);
                    mainSheet.Cells["S" + row.ToString()].SetValue(item.baCodeName);
                    mainSheet.Cells["T" + row.ToString()].SetValue(item.baName);
                    row = row + 1;
                }
        }

    }
}
