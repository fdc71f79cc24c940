/*
 * Builds a detailed sales spreadsheet from a DevExpress workbook template. Each call to
 * PagingSheet adds a sheet copied from the first worksheet, writes a header with the date range
 * and counter, then lists sale items grouped by axis. For each group,
 * FilDataDetailSaleReportByAxis writes one row per item and advances a shared row index by
 * reference. The caller then writes a subtotal row directly beneath those items. Subtotal values
 * are read back to build a grand total row, after which borders and number formats cover the whole
 * body.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class PharmacyDetailSaleReportProvider : AbsProvider<DetailSaleReportDTO>
    {
        /// <summary>
        /// The body starts one row below this, because the loop pre-increments before writing, so
        /// the first item lands on row 7.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;
        /// <summary>
        /// {0} receives the group's axis value.
        /// </summary>
        private static string TOTAL_AXIS_FORMAT = "TOTAL/TỔNG CỦA NGÀNH HÀNG {0}";
        private string TOTAL_COUNTER_FORMAT = "GRAND TOTAL/TỔNG CỘNG CHO PHARMACY";


        /// <summary>
        /// {0} is the column letter, and {1} and {2} are the first and last item rows; for example,
        /// column M over rows 7–9 gives =SUM(M7:M9).
        /// </summary>
        private string FORMULA_SUMMARY_VERTICAL = "=SUM({0}{1}:{0}{2})";
        private Color AXIS_COLOR = Color.FromArgb(252, 213, 180);
        private Color COUNTER_COLOR = Color.FromArgb(0, 255, 0);

        public PharmacyDetailSaleReportProvider()
        {
            // Sets the inherited last-column label to Q, the last column that
            // FilDataDetailSaleReportByAxis writes.
            _LAST_COLUNM_LABLE = "Q";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // Ignores the caller's command and filter list and always passes
            // provideDetailSaleReportCommand and null filters to the base implementation.
            return base.ProvideReport(report, list, requestCommand.provideDetailSaleReportCommand, counterSender, out code, out error, isTest, workbook, null);

        }

        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            // Returns null for every condition object and leaves code untouched.
            return null;
        }

        public override bool PagingSheet(IWorkbook workbook, DetailSaleReportDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet sheet = null;
            sheet = workbook.Worksheets.Add(sheetName);
            // Template content is copied before anything is read, so the labels in A4, E4 and I4
            // below are taken from the new sheet.
            ReportUtils.CopyFrom(sheet, mainSheet, GetEndColLabel(), -1);
            StringBuilder builder = new StringBuilder();
            // The header joins each template label with its value (from date, to date, then
            // counter), separated by runs of spaces, and the whole string is written into A4 after
            // A4:J4 is merged.
            builder.Append(sheet.Cells["A4"].Value.ToString().Trim());
            builder.Append(reportDTO.FromDate.ToString("dd/MM/yyyy"));
            builder.Append("             ");

            builder.Append(sheet.Cells["E4"].Value.ToString().Trim());
            builder.Append(reportDTO.ToDate.ToString("dd/MM/yyyy"));
            builder.Append("             ");

            builder.Append(sheet.Cells["I4"].Value.ToString().Trim());
            builder.Append(reportDTO.Counter);


            Range range = sheet[String.Format("A{0}:J{0}", 4)];
            range.Merge();

            sheet.Cells["A4"].SetValue(builder.ToString());
            List<DetailSaleAxisReportDTO> dataList = reportDTO.ReportList;
            Formatting f = sheet.Cells.BeginUpdate();
            // When ReportList is null, only the header is written and the method still returns
            // true.
            if (dataList != null)
            {

                int recordIndex = BEGIN_BODY_ROW;
                int beginRowByAxis;
                double totalQty = 0;
                double totalSale = 0;
                double totalRealAmountSale = 0;
                foreach (DetailSaleAxisReportDTO axisDTO in dataList)
                {

                    // Moves to the group's first row; after the call below, recordIndex points one
                    // past the last item, and that row becomes the subtotal row. Example: a first
                    // group with three items puts items on rows 7, 8 and 9 and the subtotal on 10,
                    // so the next group starts at 11.
                    ++recordIndex;
                    beginRowByAxis = recordIndex;
                    FilDataDetailSaleReportByAxis(sheet, ref recordIndex, axisDTO);
                    range = sheet[String.Format("A{0}:J{0}", recordIndex)];
                    range.Merge();
                    range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                    // The subtotal row's fill and font span columns A through T, while the grand
                    // total row below spans A through Q.
                    range = sheet[String.Format("A{0}:T{0}", recordIndex)];
                    range.Fill.BackgroundColor = AXIS_COLOR;
                    range.Font.Bold = true;
                    range.Font.Size = 14;

                    string message = String.Format(TOTAL_AXIS_FORMAT, axisDTO.axis);
                    sheet.Cells["A" + recordIndex.ToString()].SetValue(message);
                    // Equal indexes mean the group wrote no items (empty or null items), so the
                    // subtotal sits on the group's first row and gets literal zeros instead of a
                    // SUM over an empty range.
                    if (recordIndex > beginRowByAxis)
                    {
                        sheet.Cells["M" + recordIndex.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "M",
                          beginRowByAxis, recordIndex - 1);

                        sheet.Cells["O" + recordIndex.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "O",
                         beginRowByAxis, recordIndex - 1);

                        sheet.Cells["P" + recordIndex.ToString()].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, "P",
                        beginRowByAxis, recordIndex - 1);
                    }
                    else
                    {
                        sheet.Cells["M" + recordIndex.ToString()].SetValue(0);
                        sheet.Cells["O" + recordIndex.ToString()].SetValue(0);
                        sheet.Cells["P" + recordIndex.ToString()].SetValue(0);
                    }

                    // Grand totals are accumulated from the subtotal cells' numeric values rather
                    // than from the DTOs, so they reflect whatever those cells hold when read.
                    totalQty = totalQty + sheet.Cells["M" + recordIndex.ToString()].Value.NumericValue;
                    totalSale = totalSale + sheet.Cells["O" + recordIndex.ToString()].Value.NumericValue;
                    totalRealAmountSale = totalRealAmountSale + sheet.Cells["P" + recordIndex.ToString()].Value.NumericValue;
                }

                // The grand total row goes one below the last subtotal row, and its totals are
                // written as plain values, not formulas.
                ++recordIndex;
                range = sheet[String.Format("A{0}:J{0}", recordIndex)];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
                range = sheet[String.Format("A{0}:Q{0}", recordIndex)];
                range.Fill.BackgroundColor = COUNTER_COLOR;
                range.Font.Bold = true;
                range.Font.Size = 14;
                sheet.Cells["A" + recordIndex.ToString()].SetValue(TOTAL_COUNTER_FORMAT);
                sheet.Cells["M" + recordIndex.ToString()].SetValue(totalQty);
                sheet.Cells["O" + recordIndex.ToString()].SetValue(totalSale);
                sheet.Cells["P" + recordIndex.ToString()].SetValue(totalRealAmountSale);

                // Borders cover every body row from 7 through the grand total row, in columns A to
                // Q.
                range = sheet[String.Format("A{0}:Q{1}", BEGIN_BODY_ROW + 1, recordIndex)];

                range.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

                string[] columns = new string[3]{String.Format("O{0}:O{1}", BEGIN_BODY_ROW + 1, recordIndex),
                 String.Format("P{0}:P{1}", BEGIN_BODY_ROW + 1, recordIndex),
                 String.Format("N{0}:N{1}", BEGIN_BODY_ROW + 1, recordIndex)
                 };

                // The three-section format shows thousands separators for positives, a minus sign
                // for negatives and a dash for zero, applied to the price, amount and real amount
                // columns.
                ReportUtils.FormatRange(sheet, columns, "#,##0;-#,##0;-");

                range.AutoFitColumns();
                f = sheet.Cells.BeginUpdate();
            }
            return true;
        }

        /// <summary>
        /// Writes one row per item in columns A to Q starting at row and leaves row one past the
        /// last written item; with null items, row is unchanged.
        /// </summary>
        private void FilDataDetailSaleReportByAxis(Worksheet mainSheet, ref int row, DetailSaleAxisReportDTO axisDTO)
        {
            if (axisDTO.items != null)
            {
                foreach (DetailSaleItemDTO dataDTO in axisDTO.items)
                {
                    mainSheet.Cells["A" + row.ToString()].SetValue(dataDTO.saleDate.ToString("dd/MM/yyyy HH:mm:ss"));
                    mainSheet.Cells["B" + row.ToString()].SetValue(dataDTO.receiptNumber);
                    mainSheet.Cells["C" + row.ToString()].SetValue(dataDTO.customerCode);
                    mainSheet.Cells["D" + row.ToString()].SetValue(dataDTO.customerName);
                    mainSheet.Cells["E" + row.ToString()].SetValue(dataDTO.address);
                    mainSheet.Cells["F" + row.ToString()].SetValue(dataDTO.tel2);
                    mainSheet.Cells["G" + row.ToString()].SetValue(dataDTO.district);
                    mainSheet.Cells["H" + row.ToString()].SetValue(dataDTO.province);
                    mainSheet.Cells["I" + row.ToString()].SetValue(dataDTO.axis);
                    mainSheet.Cells["J" + row.ToString()].SetValue(dataDTO.category);
                    mainSheet.Cells["K" + row.ToString()].SetValue(dataDTO.sku);
                    mainSheet.Cells["L" + row.ToString()].SetValue(dataDTO.itemName);
                    mainSheet.Cells["M" + row.ToString()].SetValue(dataDTO.qty);
                    mainSheet.Cells["N" + row.ToString()].SetValue(dataDTO.price);
                    // Column O is computed here as qty times price, whereas column P takes
                    // realAmount from the DTO as given.
                    mainSheet.Cells["O" + row.ToString()].SetValue(dataDTO.qty * dataDTO.price);
                    mainSheet.Cells["P" + row.ToString()].SetValue(dataDTO.realAmount);
                    mainSheet.Cells["Q" + row.ToString()].SetValue(dataDTO.baCodeName);



                    row++;
                }
            }
        }
    }
}
