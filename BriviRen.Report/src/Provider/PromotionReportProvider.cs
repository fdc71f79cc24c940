/*
 * Builds promotion and CRM redemption Excel reports with the DevExpress spreadsheet API.
 * ProvideReport maps the request's report code to a layout and stores it in fields: a
 * PromotionReportSupportEnum value and endCol, the last detail column. It then hands off to the
 * base provider. PagingSheet renders one sheet per PromotionReportDTO. A total sheet lays out
 * counters as column groups with one row per summary item; a detail sheet, copied from the
 * workbook's first sheet, lists the promotions, a header row and one row per applied promotion.
 * Because the layout lives in instance fields, the paging methods use whichever layout
 * ProvideReport last selected.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Column letters in the detail row fillers are fixed, A to K (A to H for CRM); endCol only
    /// bounds the header and data ranges that get formatted.
    /// </summary>
    public class PromotionReportProvider : AbsProvider<PromotionReportDTO>
    {
        /// <summary>
        /// One-based sheet row where the detail sheet's promotion list starts, below the rows
        /// copied from the first worksheet.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;
        /// <summary>
        /// Layout chosen in ProvideReport. It decides the labels, the width of each counter group
        /// on the total sheet and which header and row filler the detail sheet uses. PROMOTION_GIFT
        /// shares Retail_Promotion with PROMOTION.
        /// </summary>
        private PromotionReportSupportEnum supportReport;
        /// <summary>
        /// Last column letter of the bordered detail header and data ranges: K, N or H depending on
        /// the report code.
        /// </summary>
        private string endCol;

        private Color COUNTER_COLOR = Color.FromArgb(0, 255, 0);
        /// <summary>
        /// Signature column of the standard detail layout. FillHeader and
        /// FillDataPromotionAppliedList write it, and PagingDetailSheet deletes it for
        /// Pharmacy_Promotion.
        /// </summary>
        private String COLUMN_SIGN_NAME = "J";

        public PromotionReportProvider()
        {
            this._LAST_COLUNM_LABLE = "I";
        }

        /// <summary>
        /// Returns the marker MTD when the filter lacks a usable month-to-date period: no mtd, a
        /// null or empty Month list, or year 0. Null means the condition passes, and the code
        /// argument is left unchanged.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            if (sco.mtd == null || sco.mtd.Month == null ||
                (sco.mtd.Month.Count() == 0) || sco.mtd.year == 0)
            {
                return "MTD";
            }

            return null;
        }

        public override DevExpress.Spreadsheet.IWorkbook ProvideReport(BriviRen.Transformer.Report.DTO.ReportDTO report,
           List<BriviRen.Common.Report.Template.AbsConditionTemplate> list,
           WSProxy.WcfReportService.requestCommand command, string counterSender, out string code, out string error,
               bool isTest = false, DevExpress.Spreadsheet.IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The incoming command is not forwarded; the command given to the base is derived from
            // report.ReportCode. Any code other than the three promotion codes falls through to
            // the CRM layout.
            if (WSProxy.WcfReportService.requestCommand.PROMOTION.ToString().Equals(report.ReportCode))
            {
                this.endCol = "K";
                supportReport = PromotionReportSupportEnum.Retail_Promotion;
                return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.PROMOTION, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            else if (WSProxy.WcfReportService.requestCommand.PROMOTION_PHARMACY.ToString().Equals(report.ReportCode))
            {
                this.endCol = "K";
                supportReport = PromotionReportSupportEnum.Pharmacy_Promotion;
                return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.PROMOTION_PHARMACY, counterSender, out code, out error, isTest, workbook, listFilter);
            }
            else if (WSProxy.WcfReportService.requestCommand.PROMOTION_GIFT.ToString().Equals(report.ReportCode))
            {
                // Gift reports reuse the retail layout but widen the bordered detail range to
                // column N.
                this.endCol = "N";
                supportReport = PromotionReportSupportEnum.Retail_Promotion;
                return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.PROMOTION_GIFT, counterSender, out code, out error, isTest, workbook, listFilter);
            }

            // The fallback's H matches the eight columns written by FillHeader4PharmacyCRMReport
            // and FillData4CRMAppliedList.
            this.endCol = "H";
            supportReport = PromotionReportSupportEnum.Pharmacy_CRMRedeem;
            return base.ProvideReport(report, list, WSProxy.WcfReportService.requestCommand.CRM, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, PromotionReportDTO reportDTO, string sheetName)
        {
            // The DTO's IsTotalSheet flag alone picks the renderer, and the method returns true
            // either way.
            if (reportDTO.IsTotalSheet)
            {
                PagingTotalSheet(workbook, reportDTO, sheetName);
            }
            else
            {
                PagingDetailSheet(workbook, reportDTO, sheetName);
            }

            return true;
        }

        /// <summary>
        /// Adds a new sheet with a title in A1 and a program label in A3. Counter names go across
        /// row 2, with Units/Amount sub-headers on row 3, and one row per summary item from row 4.
        /// </summary>
        private void PagingTotalSheet(IWorkbook workbook, PromotionReportDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = null;
            mainSheet = workbook.Worksheets.Add(sheetName);

            List<string> counterNames = reportDTO.CounterNames;
            List<PromotionSumDTO> lsPromotionSamDTO = reportDTO.SumDTOs;

            mainSheet.Cells["A1"].SetValue("TOTAL (TỔNG HỢP)");
            mainSheet.Cells["A1"].Font.Size = 18.0;
            mainSheet.Cells["A1"].Font.Bold = true;

            if (supportReport == PromotionReportSupportEnum.Pharmacy_CRMRedeem)
            {
                mainSheet.Cells["A3"].SetValue("CRM Program Name (Tên Chương Trình CRM)");
                mainSheet.Cells["A3"].Font.Bold = true;
            }
            else
            {
                mainSheet.Cells["A3"].SetValue("Promotion Program Name (Tên Chương Trình Khuyến Mãi)");
                mainSheet.Cells["A3"].Font.Bold = true;
            }

            // Cells[row, col] is zero-based, so currentRow 1 and currentCol 1 address B2, the
            // first counter name cell; column A is kept for item names.
            int currentRow = 1;
            int currentCol = 1;
            int colMerge = 2;

            // colMerge is how many columns each counter occupies: Units and Amount for the retail
            // layout, Units only for pharmacy and CRM.
            if (supportReport == PromotionReportSupportEnum.Pharmacy_Promotion || supportReport == PromotionReportSupportEnum.Pharmacy_CRMRedeem)
            {
                colMerge = 1;
            }

            foreach (string name in counterNames)
            {
                mainSheet.Cells[currentRow, currentCol].SetValue(name);
                mainSheet.Cells[currentRow, currentCol].Font.Bold = true;
                mainSheet.Cells[currentRow, currentCol].Font.Size = 12;

                string scol = ReportUtils.ConvertIndexToColunmName(currentCol + 1);
                string ecol = ReportUtils.ConvertIndexToColunmName(currentCol + colMerge);
                // The merge range is written in A1 notation, so row currentRow + 1 is the same
                // sheet row that zero-based Cells[currentRow, ...] writes to.
                string mergeRange = string.Format("{0}{1}:{2}{1}", scol, currentRow + 1, ecol);
                mainSheet[mergeRange].Merge();
                mainSheet[mergeRange].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;

                ReportUtils.DecoratorRange(mainSheet, new string[] { mergeRange }, Color.WhiteSmoke, BorderLineStyle.Thin);

                // Sub-headers sit one row lower, on row 3 beside the A3 label. With two retail
                // counters, counter one takes B2, with Units in B3 and Amount in C3, and counter
                // two starts at D2.
                mainSheet.Cells[currentRow + 1, currentCol].SetValue("Units");

                if (supportReport == PromotionReportSupportEnum.Retail_Promotion)
                {
                    mainSheet.Cells[currentRow + 1, currentCol + 1].SetValue("Amount");
                }

                currentCol += colMerge;
            }

            mainSheet.Cells.BeginUpdate();

            // Zero-based row 3 is sheet row 4, just below the sub-headers.
            currentRow += 2;

            if (lsPromotionSamDTO != null)
            {
                foreach (PromotionSumDTO item in lsPromotionSamDTO)
                {
                    // Each item writes its name in column A. Then, for each counter value, it
                    // writes a unit cell and, for retail, an amount cell, so the column order
                    // follows the header groups.
                    currentCol = 0;
                    mainSheet.Cells[currentRow, currentCol].SetValue(item.Name);
                    currentCol++;

                    // The loop runs over CounterValues, not counterNames, so an item fills as many
                    // column groups as it has values. ElementAtOrDefault on Amounts yields 0 when
                    // amounts run short.
                    for (int i = 0; i < item.CounterValues.Count; i++)
                    {
                        int counterValue = item.CounterValues.ElementAtOrDefault(i);
                        mainSheet.Cells[currentRow, currentCol].SetValue(counterValue);
                        // The format shows thousands separators, a minus sign for negatives and a
                        // dash for zero.
                        mainSheet.Cells[currentRow, currentCol].NumberFormat = "#,##0;-#,##0;-";
                        currentCol++;

                        if (supportReport == PromotionReportSupportEnum.Retail_Promotion)
                        {
                            decimal amount = item.Amounts.ElementAtOrDefault(i);
                            mainSheet.Cells[currentRow, currentCol].SetValue(amount);
                            mainSheet.Cells[currentRow, currentCol].NumberFormat = "#,##0;-#,##0;-";
                            currentCol++;
                        }
                    }

                    currentRow++;
                }
            }

            // currentCol ends one past the last written column, so Columns[currentCol - 1].Heading
            // is the last used column letter. It comes from the last summary item, or from the
            // header loop when there are no items.
            mainSheet.Range[string.Format("A3:{0}{1}", mainSheet.Columns[currentCol - 1].Heading, 3)].Font.Size = 11;
            // After the loop, currentRow is the zero-based index after the last data row, which as
            // an A1 number is that last row. With two items it is 5, giving A4 to row 5.
            mainSheet.Range[string.Format("A4:{0}{1}", mainSheet.Columns[currentCol - 1].Heading, currentRow)].Font.Size = 10;


            // Borders start at row 3, leaving the title and the counter name row outside the grid.
            Range range = mainSheet.Range[string.Format("A3:{0}{1}", mainSheet.Columns[currentCol - 1].Heading, currentRow)];
            range.AutoFitColumns();
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);

            mainSheet.Cells.EndUpdate();
        }

        /// <summary>
        /// Copies the first worksheet up to the base's end column label, then stacks from row 6:
        /// the promotion list, a blank row, one header row and the applied rows. With two
        /// promotions, the list fills rows 6 and 7, the header lands on row 9 and data starts on
        /// row 10.
        /// </summary>
        public void PagingDetailSheet(IWorkbook workbook, PromotionReportDTO reportDTO, string sheetName)
        {
            Worksheet fistSheet = workbook.Worksheets[0];
            Worksheet mainSheet = null;

            mainSheet = workbook.Worksheets.Add(sheetName);

            ReportUtils.CopyFrom(mainSheet, fistSheet, this.GetEndColLabel(), -1);

            List<PromotionAppliedDTO> lsPromtionApplied = reportDTO.ReportList;
            var initRow = BEGIN_BODY_ROW;

            // Rows[] is zero-based: index 3 is sheet row 4, the title row that the CRM branch
            // overwrites through A4, and initRow - 1 is sheet row 6.
            mainSheet.Rows[3].Height = 200;
            mainSheet.Rows[initRow - 1].Font.Size = 10;

            if (supportReport == PromotionReportSupportEnum.Pharmacy_Promotion)
            {
                mainSheet.Cells["A" + 2].SetValue("Pharmacy/Nhà Thuốc:");
            }

            if (supportReport == PromotionReportSupportEnum.Pharmacy_CRMRedeem)
            {
                mainSheet.Cells["A2"].SetValue("Pharmacy/Nhà Thuốc:");
                mainSheet.Cells["A4"].SetValue("CRM PROGRAM REPORT\nBÁO CÁO CHƯƠNG TRÌNH CRM");
                mainSheet.Cells["A5"].SetValue("CRM Program/Nội dung chương trình:");
            }

            // B2 holds the counter name beside the A2 label; FillDateTime puts the period in B3.
            mainSheet.Cells["B" + 2].SetValue(reportDTO.Counter);

            FillDateTime(mainSheet, reportDTO);

            FillDataPromotionList(mainSheet, ref initRow, reportDTO.lsPromtion);

            // Leaves one empty row between the promotion list and the header.
            initRow += 1;

            int startRow = 0;

            mainSheet.Cells.BeginUpdate();

            if (supportReport == PromotionReportSupportEnum.Pharmacy_CRMRedeem)
            {
                //CRM
                FillHeader4PharmacyCRMReport(mainSheet, ref initRow);
                // The header filler advances initRow past the header, so startRow is the first
                // data row and startRow - 1 is the header row formatted below.
                startRow = initRow;
                FillData4CRMAppliedList(mainSheet, ref initRow, lsPromtionApplied);
            }
            else
            {
                //Original
                FillHeader(mainSheet, ref initRow);
                startRow = initRow;
                FillDataPromotionAppliedList(mainSheet, ref initRow, lsPromtionApplied);
            }

            // The header row gets medium borders, bold centered text and height 200 across A to
            // endCol.
            Range range3 = mainSheet.Range[string.Format("A{0}:{1}{0}", startRow - 1, this.endCol)];
            range3.Borders.SetAllBorders(Color.Black, BorderLineStyle.Medium);
            range3.AutoFitColumns();

            range3.Font.Bold = true;
            range3.Font.Size = 10;
            range3.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            range3.Alignment.Vertical = SpreadsheetVerticalAlignment.Top;

            range3.RowHeight = 200;


            // Thin borders cover the applied rows, from startRow to the last written row, initRow
            // - 1.
            var range = mainSheet.Range[string.Format("A{0}:{2}{1}", startRow, initRow - 1, this.endCol)];
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.Alignment.Vertical = SpreadsheetVerticalAlignment.Top;

            if (supportReport == PromotionReportSupportEnum.Pharmacy_Promotion)
            {
                // Deleting J after formatting removes the signature column and shifts the salesman
                // column from K to J, together with its borders.
                mainSheet.Columns[COLUMN_SIGN_NAME].Delete();
            }

            mainSheet.Cells.EndUpdate();
        }

        /// <summary>
        /// Writes one row per applied promotion in columns A to K, starting at row, and leaves row
        /// one past the last written row. A null list writes nothing and leaves row unchanged.
        /// </summary>
        public virtual void FillDataPromotionAppliedList(Worksheet mainSheet, ref int row, List<PromotionAppliedDTO> listPromotionApplied)
        {

            if (listPromotionApplied != null)
            {
                foreach (PromotionAppliedDTO item in listPromotionApplied)
                {
                    StringBuilder strBuilder = new StringBuilder();

                    // The reward text is built line by line: an optional discount line, then one
                    // line per ';'-separated promotion. For total 100000, disOnBill 5000 and
                    // promotion "A;B", it is a Tổng Tiền 100,000 (DISCOUNT - 5,000) line followed
                    // by A and B. Each line ends in a newline, and the separators follow the
                    // current culture.
                    if (item.disOnBill > 0)
                        strBuilder.Append(string.Format("Tổng Tiền {0} (DISCOUNT - {1}) \n", item.total.ToString("#,##0;-#,##0;-"), item.disOnBill.ToString("#,##0;-#,##0;-")));

                    if (!string.IsNullOrWhiteSpace(item.promotion))
                    {
                        string[] rs = item.promotion.Split(new[] { ';' });

                        foreach (string r in rs)
                        {
                            strBuilder.Append(r + "\n");
                        }
                    }

                    StringBuilder strTypeBuilder = new StringBuilder();

                    // Promotion types become one line each for column I.
                    if (!String.IsNullOrEmpty(item.promotionType))
                    {
                        var types = item.promotionType.Split(new[] { ';' });

                        foreach (string t in types)
                        {
                            strTypeBuilder.Append(t + "\n");
                        }
                    }

                    // Rows[] is zero-based, so index row - 1 is the same sheet row that the A1
                    // addresses below use.
                    mainSheet.Rows[row - 1].Font.Size = 10;

                    mainSheet.Cells["A" + row].SetValue(Convert.ToDateTime(item.appliedDate).ToString("dd/MM/yyyy"));
                    mainSheet.Cells["B" + row].SetValue(item.customerName);
                    mainSheet.Cells["C" + row].SetValue(item.birthDay);
                    mainSheet.Cells["D" + row].SetValue(item.address);
                    mainSheet.Cells["E" + row].SetValue(item.tel);
                    mainSheet.Cells["F" + row].SetValue(item.total);

                    mainSheet.Cells["F" + row].NumberFormat = "#,##0;-#,##0;-";

                    mainSheet.Cells["G" + row].SetValue(item.dueAmount);

                    mainSheet["G" + row].NumberFormat = "#,##0;-#,##0;-";

                    mainSheet.Cells["H" + row].SetValue(strBuilder.ToString());
                    mainSheet.Cells["H" + row].Alignment.WrapText = true;
                    mainSheet.Cells["H" + row].ColumnWidth = 2000;

                    mainSheet.Cells["I" + row].Value = strTypeBuilder.ToString();
                    mainSheet.Cells["I" + row].Alignment.WrapText = true;
                    mainSheet.Cells["I" + row].ColumnWidth = 1000;

                    // The signature goes to column J through COLUMN_SIGN_NAME, and the salesman to
                    // K.
                    mainSheet.Cells[COLUMN_SIGN_NAME + row].SetValue(item.signature);
                    mainSheet.Cells["K" + row].Value = item.saleMan;

                    row++;
                }
            }
        }

        /// <summary>
        /// CRM variant of the row filler. It builds the same reward and type text but has no total,
        /// due amount or signature columns, so reward lands in F, type in G and salesman in H,
        /// matching FillHeader4PharmacyCRMReport.
        /// </summary>
        private void FillData4CRMAppliedList(Worksheet mainSheet, ref int row, List<PromotionAppliedDTO> listPromotionApplied)
        {
            if (listPromotionApplied != null)
            {
                foreach (PromotionAppliedDTO item in listPromotionApplied)
                {
                    StringBuilder strBuilder = new StringBuilder();

                    if (item.disOnBill > 0)
                        strBuilder.Append(string.Format("Tổng Tiền {0} (DISCOUNT - {1}) \n", item.total.ToString("#,##0;-#,##0;-"), item.disOnBill.ToString("#,##0;-#,##0;-")));

                    if (!string.IsNullOrWhiteSpace(item.promotion))
                    {
                        string[] rs = item.promotion.Split(new[] { ';' });

                        foreach (string r in rs)
                        {
                            strBuilder.Append(r + "\n");
                        }
                    }

                    StringBuilder strTypeBuilder = new StringBuilder();

                    if (!String.IsNullOrEmpty(item.promotionType))
                    {
                        var types = item.promotionType.Split(new[] { ';' });

                        foreach (string t in types)
                        {
                            strTypeBuilder.Append(t + "\n");
                        }
                    }

                    mainSheet.Rows[row - 1].Font.Size = 10;

                    mainSheet.Cells["A" + row].SetValue(Convert.ToDateTime(item.appliedDate).ToString("dd/MM/yyyy"));
                    mainSheet.Cells["B" + row].SetValue(item.customerName);
                    mainSheet.Cells["C" + row].SetValue(item.birthDay);
                    mainSheet.Cells["D" + row].SetValue(item.address);
                    mainSheet.Cells["E" + row].SetValue(item.tel);
                    mainSheet.Cells["F" + row].SetValue(strBuilder.ToString());
                    mainSheet.Cells["F" + row].Alignment.WrapText = true;
                    mainSheet.Cells["F" + row].ColumnWidth = 2000;

                    mainSheet.Cells["G" + row].Value = strTypeBuilder.ToString();
                    mainSheet.Cells["G" + row].Alignment.WrapText = true;
                    mainSheet.Cells["G" + row].ColumnWidth = 1000;

                    mainSheet.Cells["H" + row].Value = item.saleMan;
                    row++;
                }
            }
        }

        /// <summary>
        /// Writes bilingual headers A to K on row and moves row to the first data row. The column
        /// order must stay aligned with FillDataPromotionAppliedList.
        /// </summary>
        public virtual void FillHeader(Worksheet mainSheet, ref int row)
        {
            mainSheet.Cells["A" + row].SetValue("DATE\nNGÀY");
            mainSheet.Cells["B" + row].SetValue("CUSTOMER NAME\nHỌ TÊN KH");
            mainSheet.Cells["C" + row].SetValue("DATE OF BIRTH\nNGÀY SINH");
            mainSheet.Cells["D" + row].SetValue("ADDRESS\nĐỊA CHỈ");
            mainSheet.Cells["E" + row].SetValue("PHONE NUMBER\nĐIỆN THOẠI");
            mainSheet.Cells["F" + row].SetValue("TOTAL AMOUNT\nTỔNG TIỀN");
            mainSheet.Cells["G" + row].SetValue("DUE AMOUNT\nTHỰC THU");
            mainSheet.Cells["H" + row].SetValue("REWARD\nPHẦN QUÀ");
            mainSheet.Cells["I" + row].Value = "PROMOTION TYPE\nLOẠI KHUYẾN MÃI";
            mainSheet.Cells[COLUMN_SIGN_NAME + row].SetValue("CUSTOMER SIGN\nKH KÝ NHẬN");
            mainSheet.Cells["K" + row].SetValue("BA\nNVBH");

            row += 1;
        }

        /// <summary>
        /// CRM header with eight columns, A to H, matching endCol H and FillData4CRMAppliedList.
        /// </summary>
        private void FillHeader4PharmacyCRMReport(Worksheet mainSheet, ref int row)
        {
            mainSheet.Cells["A" + row].SetValue("DATE\nNGÀY");
            mainSheet.Cells["B" + row].SetValue("CUSTOMER NAME\nHỌ TÊN KH");
            mainSheet.Cells["C" + row].SetValue("DATE OF BIRTH\nNGÀY SINH");
            mainSheet.Cells["D" + row].SetValue("ADDRESS\nĐỊA CHỈ");
            mainSheet.Cells["E" + row].SetValue("PHONE NUMBER\nĐIỆN THOẠI");
            mainSheet.Cells["F" + row].SetValue("REWARD\nPHẦN QUÀ");
            mainSheet.Cells["G" + row].Value = "PROMOTION TYPE\nLOẠI KHUYẾN MÃI";
            mainSheet.Cells["H" + row].SetValue("BA\nNVBH");

            row += 1;
        }

        /// <summary>
        /// Lists promotion programs one per row, starting at row and labelled Loại1, Loại2 and so
        /// on. The name goes in B and the validity period in E; row ends one past the last
        /// promotion.
        /// </summary>
        public virtual void FillDataPromotionList(Worksheet mainSheet, ref int row, List<PromotionDTO> promotionList)
        {
            int beginRow = row;
            if (promotionList != null)
            {
                int count = 0;
                foreach (PromotionDTO item in promotionList)
                {
                    count++;
                    mainSheet.Rows[row - 1].Height = 80;
                    mainSheet.Rows[row - 1].Font.Size = 10;
                    mainSheet.Cells["A" + row].SetValue("Loại" + count);
                    mainSheet.Cells["B" + row].SetValue(item.name);
                    mainSheet.Cells["E" + row].SetValue("Từ " + Convert.ToDateTime(item.startDate).ToString("dd/MM/yyyy") + " đến " + Convert.ToDateTime(item.endDate).ToString("dd/MM/yyyy"));

                    row++;
                }
            }

            // Because Rows[] is zero-based, this sets the height of the row right after the list.
            // With two promotions starting at row 6, that is row 8.
            mainSheet.Rows[row - 1].Height = 80;
            mainSheet.Range[String.Format("A{0}:I{1}", beginRow, (row - 1))].Alignment.Vertical = SpreadsheetVerticalAlignment.Top;
        }

        public virtual void FillDateTime(Worksheet mainSheet, PromotionReportDTO reportDTO)
        {
            // The period is the DTO's month and year joined by a slash, left-aligned in B3.
            mainSheet.Cells["B" + 3].SetValue(reportDTO.month + "/" + reportDTO.year);
            mainSheet.Cells["B" + 3].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
        }
    }
}
