/*
 * Builds the stock movement report sheet. ProvideReport forwards to the base provider under a
 * fixed request command, PagingSheet creates and styles one sheet, and FillStkMoReportVO writes
 * its body and total row. PagingSheet copies the first worksheet's layout into a new sheet,
 * appends the date range and brand to the labels in row 3, and then lets FillStkMoReportVO walk
 * the nested region, counter, inner and item lists. The row that FillStkMoReportVO returns bounds
 * the ranges PagingSheet borders and colours by column block, so the fill has to run before that
 * styling.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BriviRen.Common.Report.Template;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    public class StockMovementNProvider : AbsProvider<StockMovementReportDTO>
    {
        /// <summary>
        /// Zero-based row index of the first item row (Excel row 7); when it is put into the
        /// string.Format ranges below, the same 6 is read as Excel row 6.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;
        /// <summary>
        /// Each pattern takes the start row as {0} and the end row as {1}; the lettered spans cover
        /// the quantity and value column pairs written by FillStkMoReportVO, e.g. M:N holds oQty
        /// and its value.
        /// </summary>
        private string BODY_RANGE = "A{0}:AB{1}";
        private string OPEN_RANGE = "M{0}:N{1}";
        private string IN_RANGE = "O{0}:R{1}";
        private string OUT_RANGE = "S{0}:V{1}";
        private string TRANS_RANGE = "W{0}:Z{1}";
        private string BALANCE_RANGE = "AA{0}:AB{1}";

        /// <summary>
        /// Background colours for the matching column blocks above; TOTAL_COLOR fills the total row
        /// instead.
        /// </summary>
        private Color OPEN_COLOR = Color.FromArgb(252, 213, 180);
        private Color IN_COLOR = Color.FromArgb(141, 180, 227);
        private Color OUT_COLOR = Color.FromArgb(217, 151, 149);
        private Color TRANS_COLOR = Color.FromArgb(197, 190, 151);
        private Color BALANCE_COLOR = Color.FromArgb(146, 208, 80);
        private Color TOTAL_COLOR = Color.Yellow;

        public StockMovementNProvider() : base()
        {
            // Sets the last column label to AB, the right edge of every body range in this class.
            _LAST_COLUNM_LABLE = "AB";
        }

        public StockMovementNProvider(List<StockMovementReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "AB";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The caller's command is ignored in favour of RPT_STOCK_MOVEMENT_NEW.
            return base.ProvideReport(report, list, requestCommand.RPT_STOCK_MOVEMENT_NEW, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        public override bool PagingSheet(IWorkbook workbook, StockMovementReportDTO reportDTO, string sheetName)
        {
            Worksheet sheet = workbook.Worksheets[0];
            Worksheet dataSheet = null;

            dataSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(dataSheet, sheet, GetEndColLabel());

            // Each header value is appended to the text already in the template cell, with the
            // dates written as dd/MM/yyyy.
            dataSheet.Cells["A3"].SetValue(dataSheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            dataSheet.Cells["D3"].SetValue(dataSheet.Cells["D3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            dataSheet.Cells["F3"].SetValue(dataSheet.Cells["F3"].Value.ToString() + reportDTO.brand);

            // Formatting changes are batched from here until EndUpdateFormatting after the last
            // fill colour.
            dataSheet.Cells.BeginUpdateFormatting();
            List<StkMoReportDTO> ItemList = reportDTO.ReportList; ;
            // lastRow is the Excel number of the last item row, or 6 when the list is null or
            // empty.
            int lastRow = FillStkMoReportVO(dataSheet, BEGIN_BODY_ROW, ItemList);

            // With 3 items lastRow is 9 and the body range is A6:AB9; the total row at Excel row
            // 10 is styled inside FillStkMoReportVO instead.
            range = dataSheet.Range[string.Format(BODY_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();

            // The block colours are applied after the borders and auto-fit, over the same rows as
            // the body range.
            range = dataSheet.Range[string.Format(OPEN_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Fill.BackgroundColor = OPEN_COLOR;

            range = dataSheet.Range[string.Format(IN_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Fill.BackgroundColor = IN_COLOR;

            range = dataSheet.Range[string.Format(OUT_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Fill.BackgroundColor = OUT_COLOR;

            range = dataSheet.Range[string.Format(TRANS_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Fill.BackgroundColor = TRANS_COLOR;

            range = dataSheet.Range[string.Format(BALANCE_RANGE, BEGIN_BODY_ROW, lastRow)];
            range.Fill.BackgroundColor = BALANCE_COLOR;
            dataSheet.Cells.EndUpdateFormatting(range);

            return true;
        }

        /// <summary>
        /// Điền dữ liệu xuất nhập tồn vào sheet, kèm dòng tổng
        /// </summary>
        /// <param name="mainSheet">Sheet cần fill</param>
        /// <param name="index">Row bắt đầu fill</param>
        /// <param name="data">Dữ liệu nguồn</param>
        /// <returns>Hàng cuối cùng đã fill</returns>
        private int FillStkMoReportVO(Worksheet mainSheet, int index, List<StkMoReportDTO> data)
        {
            // col walks across the row as each value is written; row is zero-based, and row + 1
            // gives the Excel row number used in formulas.
            int col = 0, row = index;
            // Zero-based index of column AB, the last column summed in the total row.
            int totalCol = 27;

            // The loops skip any level whose list is null or empty, so only leaf items produce
            // rows, each repeating its parents' region, counter and name values in columns A to D.
            if (data != null && data.Count() > 0)
            {
                foreach (StkMoReportDTO stkMoReReport in data)
                {
                    if (stkMoReReport.items != null && stkMoReReport.items.Count > 0)
                    {

                        foreach (StkMoCounterDTO stkMoCounterDTO in stkMoReReport.items)
                        {
                            if (stkMoCounterDTO.items != null && stkMoCounterDTO.items.Count > 0)
                            {
                                foreach (StkMoInDTO stkMoinDTO in stkMoCounterDTO.items)
                                {
                                    if (stkMoinDTO.items != null && stkMoinDTO.items.Count > 0)
                                    {
                                        foreach (StkMoItemDTO stkMoItemDTO in stkMoinDTO.items)
                                        {

                                            // Columns A to K take text fields, and L takes the
                                            // price that every value formula multiplies by.
                                            col = 0;

                                            mainSheet[row, col++].SetValue(stkMoReReport.regionName);
                                            mainSheet[row, col++].SetValue(stkMoCounterDTO.counterName);
                                            mainSheet[row, col++].SetValue(stkMoCounterDTO.sapCode);
                                            mainSheet[row, col++].SetValue(stkMoinDTO.name);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.axis);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.franchise);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.sku);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.upc);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.elredexCode);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.nameEn);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.nameVn);
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.price);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.oQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // The indexer's col++ runs before string.Format, so
                                            // col - 2 is the quantity column just written: for the
                                            // first pair oQty goes to M (12), this formula lands
                                            // in N and reads =L7*M7 on Excel row 7.
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.rQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.returnQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.soldQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.adjustQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.iTrQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].SetValue(stkMoItemDTO.oTrQty);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // Column AA adds the seven quantity columns M, O, Q,
                                            // S, U, W and Y as stored, and the next cell, AB,
                                            // prices that sum with L.
                                            mainSheet[row, col++].Formula = string.Format("=SUM(M{0},O{0},Q{0},S{0},U{0},W{0},Y{0})", (row + 1));
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[row, col++].Formula = string.Format("L{0}*{1}{0}", (row + 1), mainSheet.Columns[col - 2].Heading);
                                            mainSheet[row, col - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // Each item takes exactly one row; after the loops,
                                            // row is the zero-based index just past the last item,
                                            // which equals that item's Excel row number.
                                            row++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The total row is written even when every nested list was empty; it then sits at
                // Excel row 7.
                string totalCell = string.Format("A{0}", (row + 1));
                mainSheet.Cells[totalCell].SetValue("TOTAL");


                // Columns A to L are merged into one cell for the label, aligned right.
                range = mainSheet.Range[string.Format("A{0}:L{0}", (row + 1))];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;

                // Every column from M (12) to AB (27) gets a sum, the value columns included; with
                // index 6 and 3 items, row is 9 and M10 holds =SUM(M6:M9).
                col = 12;
                while (col <= totalCol)
                {
                    mainSheet[row, col].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[col].Heading, index, row);
                    mainSheet[row, col].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    col++;
                }


                // The total row gets its own styling because the body ranges in PagingSheet stop
                // at the last item row.
                range = mainSheet.Range[string.Format("A{0}:{1}{0}", (row + 1), GetEndColLabel())];
                range.Font.Size = 10;
                range.Font.Bold = true;
                range.Fill.BackgroundColor = TOTAL_COLOR;
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            }

            // The returned row is the Excel number of the last item row, one above the total row.
            return (row);
        }

    }
}
