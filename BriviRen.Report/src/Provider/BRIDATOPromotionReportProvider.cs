/*
 * Fills a promotion report workbook whose template already holds fixed worksheets. ProvideReport
 * sets the end column and report kind in fields, then hands off to the base provider, which calls
 * PagingSheet with each sheet DTO. PagingSheet routes each DTO by its IsTotalSheet flag and sheet
 * name to one of three writers. Each writer renames and fills the template worksheet at a fixed
 * index (1, 2 or 3) instead of adding a sheet. The detail writer grows the table from a template
 * row, the total writer gives each counter two columns, and the CTKM writer lists promotion types
 * from row 7.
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
using System.Linq;
using System.Text;

namespace BriviRen.Report.Provider
{
    public class BRIDATOPromotionReportProvider : AbsProvider<BRIDATOPromotionSheetDTO>
    {
        /// <summary>
        /// Set by ProvideReport. When it is Retail_Promotion, the total sheet writes an Amount
        /// value after each Units value.
        /// </summary>
        private PromotionReportSupportEnum supportReport;
        /// <summary>
        /// Last column of the detail sheet's styled header and bordered body. ProvideReport sets it
        /// to J, so it must run before any paging method.
        /// </summary>
        private String endCol;
        private Color COUNTER_COLOR = Color.FromArgb(0x00, 0xFF, 0x00);
        /// <summary>
        /// One-based A1 row where detail data starts; the row above it is styled as the header.
        /// </summary>
        private static int BEGIN_BODY_ROW = 3;
        public BRIDATOPromotionReportProvider()
        {
            // Inherited last-column label, used by PagingDetailSheet when copying the template row
            // across A to K.
            _LAST_COLUNM_LABLE = "K";
        }

        /// <summary>
        /// Rejects a condition set that has no day by returning the key DAY; null means the
        /// conditions pass. The code argument is never changed.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            if (sco.day == null)
            {
                return "DAY";
            }

            return null;
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list,
            requestCommand command, string counterSender, out string code, out string error, bool isTest = false,
            IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            endCol = "J";
            supportReport = PromotionReportSupportEnum.Retail_Promotion;
            // The caller's command is not forwarded: the base always receives
            // BRIDATO_PROMOTION_REPORT.
            return base.ProvideReport(report, list, requestCommand.BRIDATO_PROMOTION_REPORT, counterSender, out code,
                out error, isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, BRIDATOPromotionSheetDTO reportDTO, string sheetName)
        {
            // Non-total DTOs go to the detail sheet. Total DTOs go to the total sheet unless the
            // sheet name equals Constants.CTKM, which selects the promotion-list sheet.
            if (!reportDTO.IsTotalSheet)
            {
                PagingDetailSheet(workbook, reportDTO, sheetName);
            }
            else if (reportDTO.IsTotalSheet && sheetName != Constants.CTKM)
            {
                PagingTotalSheet(workbook, reportDTO, sheetName);
            }
            else
            {
                PagingCTKMSheet(workbook, reportDTO, sheetName);
            }


            // Returns true on every path.
            return true;
        }

        private void PagingCTKMSheet(IWorkbook workbook, BRIDATOPromotionSheetDTO reportDTO, string sheetName)
        {
            //// set worksheet main
            Worksheet mainSheet = workbook.Worksheets[3];
            mainSheet.Name = sheetName;
            StringBuilder header = new StringBuilder();
            //// set list report axis
            List<PromotionAppliedDTO> promoList = reportDTO.ReportList;
            // Promotion types start at one-based row 7 of the worksheet at index 3.
            int row = 7;
            //// start update cell value
            mainSheet.Cells.BeginUpdate();
            //// promotion type list
            FillDataPromotionList(mainSheet, ref row, reportDTO.lsPromtion);
            //// EndUpdate
            mainSheet.Cells.EndUpdate();
        }

        private void PagingTotalSheet(IWorkbook workbook, BRIDATOPromotionSheetDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = null;
            // The template's worksheet at index 2 is renamed in place, not copied.
            mainSheet = workbook.Worksheets[2];
            mainSheet.Name = sheetName;

            List<String> names = reportDTO.CounterNames;
            List<PromotionSumDTO> sumDTOs = reportDTO.SumDTOs;

            mainSheet.Cells["A1"].SetValue("TOTAL (TỔNG HỢP)");
            mainSheet.Cells["A1"].Font.Size = 18;
            mainSheet.Cells["A1"].Font.Bold = true;

            mainSheet.Cells["A3"].SetValue("Promotion Program Name (Tên Chương Trình Khuyến Mãi)");
            mainSheet.Cells["A3"].Font.Bold = true;

            // Cells[row, col] takes zero-based indexes, so (1, 1) is B2, while the "A1" and "A3"
            // strings above are one-based addresses.
            int row = 1;
            int col = 1;
            // Each counter takes two columns, Units then Amount.
            const int COLLECTION_COL = 2;

            //Header
            foreach (String name in names)
            {
                mainSheet.Cells[row, col].SetValue(name);
                mainSheet.Cells[row, col].Font.Bold = true;
                mainSheet.Cells[row, col].Font.Size = 12;

                // The merge spans the columns named for col+1 to col+2 on A1 row row+1, which is
                // the zero-based row of the name cell.
                String begin = ReportUtils.ConvertIndexToColunmName(col + 1);
                String end = ReportUtils.ConvertIndexToColunmName(col + COLLECTION_COL);
                String cell = String.Format("{0}{1}:{2}{1}", begin, row + 1, end);

                mainSheet[cell].Merge();
                mainSheet[cell].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                ReportUtils.DecoratorRange(mainSheet, new String[] { cell }, Color.WhiteSmoke, BorderLineStyle.Thin);

                // Sub-headers go one row lower, in zero-based columns col and col+1; for the first
                // counter that is B3 and C3.
                mainSheet.Cells[row + 1, col].SetValue("Units");
                mainSheet.Cells[row + 1, col+1].SetValue("Amount");

                // After the loop col is 1 + 2 × counter count, e.g. 7 for three counters.
                col += COLLECTION_COL;
            }


            mainSheet.Cells.BeginUpdate();
            // Body
            row += 2;
            if (sumDTOs != null)
            {
                foreach (PromotionSumDTO sumDTO in sumDTOs)
                {
                    // Column A (index 0) holds the program name, and counter i fills the next pair
                    // of columns.
                    col = 0;
                    mainSheet.Cells[row, col].SetValue(sumDTO.Name);
                    col++;
                    for (int i = 0; i < sumDTO.CounterValues.Count; i++)
                    {
                        int amount = sumDTO.CounterValues.ElementAtOrDefault(i);
                        mainSheet.Cells[row, col].SetValue(amount);
                        // The format shows thousands separators, a leading minus for negatives and
                        // a dash for zero: 1234567 shows as 1,234,567 and 0 as -.
                        mainSheet.Cells[row, col].NumberFormat = "#,##0;-#,##0;-";
                        col++;

                        if (supportReport == PromotionReportSupportEnum.Retail_Promotion)
                        {
                            // ElementAtOrDefault gives 0 when Amounts is shorter than
                            // CounterValues, so a missing amount prints as a dash.
                            decimal total = sumDTO.Amounts.ElementAtOrDefault(i);
                            mainSheet.Cells[row, col].SetValue(total);
                            mainSheet.Cells[row, col].NumberFormat = "#,##0;-#,##0;-";
                            col++;
                        }
                    }
                    row++;
                }
            }

            // col - 1 is the last column written, and its Heading letter ends each range. With
            // three counters col is 7, so the ranges end at column G.
            Range range = mainSheet.Range[String.Format("A3:{0}{1}", mainSheet.Columns[col-1].Heading, 3)];
            range.Font.Size = 11;

            // After the body loop the zero-based row points one past the last program. Read as a
            // one-based A1 number, that is exactly the last program row.
            range = mainSheet.Range[String.Format("A4:{0}{1}", mainSheet.Columns[col - 1].Heading, row)];
            range.Font.Size = 10;

            range = mainSheet.Range[String.Format("A3:{0}{1}", mainSheet.Columns[col - 1].Heading, row)];
            range.AutoFitColumns();
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);

            mainSheet.Cells.EndUpdate();
        }

        public void PagingDetailSheet(IWorkbook workbook, BRIDATOPromotionSheetDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = null;
            // The detail template worksheet at index 1 is renamed in place.
            mainSheet = workbook.Worksheets[1];
            mainSheet.Name = sheetName;
            StringBuilder header = new StringBuilder();
            //// set list report axis
            List<PromotionAppliedDTO> promoList = reportDTO.ReportList;
            int row = BEGIN_BODY_ROW;
            
            // With more than three entries, Count - 2 rows are inserted at index 3 and template
            // row A3:K3 is copied below it. For example, 5 entries insert 3 rows and fill A4:K8
            // with the template's formatting.
            if(promoList.Count() > 3)
            {
                mainSheet.Rows.Insert(row, promoList.Count() - 2);

                Range templateRow = mainSheet[String.Format("A{0}:{1}{0}", row, _LAST_COLUNM_LABLE)];
                mainSheet[String.Format("A{0}:{1}{2}", row + 1, _LAST_COLUNM_LABLE, row + promoList.Count())].CopyFrom(templateRow, PasteSpecial.All);
            }


            int headerRow = 0;
            //// start update cell value
            mainSheet.Cells.BeginUpdate();
            // headerRow keeps the first data row, because FillDataPromotionAppliedList advances
            // row past the last entry.
            headerRow = row;
            FillDataPromotionAppliedList(mainSheet, ref row, promoList);
            // The row above the data, A2:J2 for a start row of 3, is styled as the header, centred
            // and with height 200.
            range = mainSheet.Range[String.Format("A{0}:{1}{0}", headerRow-1, endCol)];
            range.Font.Bold = true;
            range.Font.Size = 10;
            range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            range.Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            range.RowHeight = 200;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            // file date
            range = mainSheet.Range[String.Format("A{0}:{2}{1}", headerRow, row - 1, endCol)];
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            // set auto fit
                 mainSheet.Cells.AutoFitRows();
                 mainSheet.Cells.AutoFitColumns();
            //// EndUpdate
            mainSheet.Cells.EndUpdate();
        }

        /// <summary>
        /// Filling the data in report 
        /// </summary>
        /// <param name="mainSheet"></param>
        /// <param name="row"></param>
        /// <param name="listPromotionApplied"></param>
        public virtual void FillDataPromotionAppliedList(Worksheet mainSheet, ref int row, List<PromotionAppliedDTO> listPromotionApplied)
        {
            // row is a one-based A1 row, and Rows[row - 1] reaches the same row by zero-based
            // index. Each entry fills A to J on one row and advances row, so row ends at the first
            // unused row. A null list writes nothing.
            if (listPromotionApplied != null)
            {
                foreach (PromotionAppliedDTO item in listPromotionApplied)
                {
                    var promotionText = new StringBuilder();
                    // A bill discount adds a first line with the total and the discount, both in
                    // the dash-for-zero format.
                    if (item.disOnBill > 0)
                        promotionText.Append(string.Format(
                            "Tổng Tiền {0} (DISCOUNT - {1}) \n",
                            item.total.ToString("#,##0;-#,##0;-"), item.disOnBill.ToString("#,##0;-#,##0;-")));
                    if (!string.IsNullOrWhiteSpace(item.promotion))
                    {
                        // Each semicolon-separated part goes on its own line in the cell; for
                        // example, A;B becomes A and B, each followed by a newline.
                        foreach (string s in item.promotion.Split(Convert.ToChar(";")))
                        {
                            promotionText.Append(s + "\n");
                        }
                    }
                    var promotionTypeText = new StringBuilder();
                    // Unlike promotion, a whitespace-only promotionType is still split and
                    // written.
                    if (!string.IsNullOrEmpty(item.promotionType))
                    {
                        foreach (string s in item.promotionType.Split(Convert.ToChar(";")))
                        {
                            promotionTypeText.Append(s + "\n");
                        }
                    }
                    mainSheet.Rows[row - 1].Font.Size = 10;
                    mainSheet.Cells["A" + row.ToString()].SetValue(item.customerCode);
                    mainSheet.Cells["B" + row.ToString()].SetValue(item.storeName);
                    // Only the date part is written, as dd/MM/yyyy text.
                    mainSheet.Cells["C" + row.ToString()].SetValue(Convert.ToDateTime(item.appliedDate).ToString("dd/MM/yyyy"));
                    mainSheet.Cells["D" + row.ToString()].SetValue(item.customerName);
                    mainSheet.Cells["E" + row.ToString()].SetValue(item.birthDay);
                    mainSheet.Cells["F" + row.ToString()].SetValue(item.total);
                    mainSheet.Cells["F" + row.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet.Cells["G" + row.ToString()].SetValue(item.dueAmount);
                    mainSheet["G" + row.ToString()].NumberFormat = "#,##0;-#,##0;-";
                    mainSheet.Cells["H" + row.ToString()].SetValue(promotionText.ToString());
                    mainSheet.Cells["H" + row.ToString()].Alignment.WrapText = true;
                    mainSheet.Cells["H" + row.ToString()].ColumnWidth = 2000;
                    mainSheet.Cells["I" + row.ToString()].Value = promotionTypeText.ToString();
                    mainSheet.Cells["I" + row.ToString()].Alignment.WrapText = true;
                    mainSheet.Cells["I" + row.ToString()].ColumnWidth = 1000;
                    mainSheet.Cells["J" + row.ToString()].Value = item.saleMan;
                    row++;
                }
            }
        }



        /// <summary>
        /// Filling the data in report 
        /// </summary>
        /// <param name="mainSheet"></param>
        /// <param name="row"></param>
        /// <param name="promotionList"></param>
        public virtual void FillDataPromotionList(Worksheet mainSheet, ref int row, List<PromotionDTO> promotionList)
        {
            // oldRow keeps the first row so the whole block can be vertically centred after the
            // loop.
            int oldRow = row;
            if (promotionList != null)
            {
                int count = 0;
                foreach (PromotionDTO item in promotionList)
                {
                    count++;
                    mainSheet.Rows[row - 1].Height = 80;
                    mainSheet.Rows[row - 1].Font.Size = 10;
                    // Labels count from 1, giving Loại1, Loại2 and so on down column A.
                    mainSheet.Cells["A" + row.ToString()].SetValue("Loại" + count.ToString());
                    mainSheet.Cells["B" + row.ToString()].SetValue(item.name);
                    mainSheet.Cells["G" + row.ToString()].Fill.BackgroundColor = Color.Yellow;
                    mainSheet.Cells["M" + row.ToString()].SetValue("Từ " + Convert.ToDateTime(item.startDate).ToString("dd/MM/yyyy") + " đến " + Convert.ToDateTime(item.endDate).ToString("dd/MM/yyyy"));
                        row++;
                }
            }
            // After the loop row is the first unused row, so the row just below the last entry
            // also gets height 80.
            mainSheet.Rows[row - 1].Height = 80;
            // alig center text in cell
            mainSheet.Range[String.Format("A{0}:I{1}", oldRow, row - 1)].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
        }

    }
}
