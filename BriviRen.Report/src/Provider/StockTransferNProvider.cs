/*
 * Builds one stock-movement worksheet per report: it copies the first worksheet as a template,
 * appends the date range and brand to the header cells, and writes one row per item. The item data
 * is nested four levels deep: report, counter, a named group, then item. Each row holds
 * descriptive columns A to L and paired quantity/value columns M to AB, where each value is a
 * formula multiplying the quantity by the price in column L. A yellow TOTAL row follows the last
 * item, and column bands get fixed colours. FillStkMoReportVO returns the last row it wrote, and
 * PagingSheet uses it to size every formatted range.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Common.Report;
using System.Drawing;

namespace BriviRen.Report.Provider
{
    public class StockTransferNProvider : AbsProvider<StockMovementReportDTO>
    {
        /// <summary>
        /// Templates for A1-style ranges: {0} is the first row and {1} the last row, both filled
        /// from BEGIN_BODY_ROW and the value returned by FillStkMoReportVO. The bands follow the
        /// column pairs written per row. M:N holds the oQty pair. O:R holds the rQty and returnQty
        /// pairs. S:V holds the soldQty and adjustQty pairs. W:Z holds the iTrQty and oTrQty pairs.
        /// AA:AB holds the balance pair.
        /// </summary>
        private string BODY_RANGE = "A{0}:AB{1}";
        private string OPEN_RANGE = "M{0}:N{1}";
        private string IN_RANGE = "O{0}:R{1}";
        private string OUT_RANGE = "S{0}:V{1}";
        private string TRANS_RANGE = "W{0}:Z{1}";
        private string BALANCE_RANGE = "AA{0}:AB{1}";

        /// <summary>
        /// Each colour fills the band of the matching *_RANGE string above. TOTAL_COLOR is used
        /// only on the total row written by FillStkMoReportVO.
        /// </summary>
        private Color OPEN_COLOR = Color.FromArgb(252, 213, 180);
        private Color IN_COLOR = Color.FromArgb(141, 180, 227);
        private Color OUT_COLOR = Color.FromArgb(217, 151, 149);
        private Color TRANS_COLOR = Color.FromArgb(197, 190, 151);
        private Color BALANCE_COLOR = Color.FromArgb(146, 208, 80);
        private Color TOTAL_COLOR = Color.Yellow;

        public StockTransferNProvider() : base()
        {
            // AB is zero-based column 27, the last cell written in each data row and in the total
            // row (LAST_INDEX in FillStkMoReportVO).
            _LAST_COLUNM_LABLE = "AB";
        }

        public StockTransferNProvider(List<StockMovementReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "AB";
        }

        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            // The command argument is ignored; the base call always receives STOCK_MOVEMENT.
            return base.ProvideReport(report, list, requestCommand.STOCK_MOVEMENT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Used as a zero-based row index when writing cells, so the first item lands on A1 row 7.
        /// Inside the A1 range strings the same number names row 6, one row above the data.
        /// </summary>
        private static int BEGIN_BODY_ROW = 6;

        public override bool PagingSheet(IWorkbook workbook, StockMovementReportDTO reportDTO, string sheetName)
        {
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet subSheet = null;
            subSheet = workbook.Worksheets.Add(sheetName);
            ReportUtils.CopyFrom(subSheet, mainSheet, GetEndColLabel());
            // The date and brand text is appended to whatever text the copied template already
            // holds in A3, D3 and F3, so these cells must contain a label, not be empty.
            subSheet.Cells["A3"].SetValue(subSheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            subSheet.Cells["D3"].SetValue(subSheet.Cells["D3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            subSheet.Cells["F3"].SetValue(subSheet.Cells["F3"].Value.ToString() + reportDTO.brand);
            // Batches the cell edits up to the EndUpdate call before returning. Both calls must
            // stay paired around all writes.
            subSheet.Cells.BeginUpdate();

            List<StkMoReportDTO> dataHolderVO = reportDTO.ReportList;
            // The returned number is the zero-based index of the total row, which is also the A1
            // number of the last item row.
            int lastRowIndex = FillStkMoReportVO(subSheet, BEGIN_BODY_ROW, dataHolderVO);

            // Example: two items are written to zero-based rows 6 and 7 (A1 rows 7 and 8), and the
            // method returns 8, so this becomes A6:AB8. The total row at A1 row 9 is left out and
            // keeps its own styling. With no data the method returns 6, and the range is just
            // A6:AB6.
            range = subSheet[string.Format(BODY_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Font.Size = 10;
            range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            range.AutoFitColumns();

            range = subSheet[string.Format(OPEN_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Fill.BackgroundColor = OPEN_COLOR;

            range = subSheet[string.Format(IN_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Fill.BackgroundColor = IN_COLOR;

            range = subSheet[string.Format(OUT_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Fill.BackgroundColor = OUT_COLOR;

            range = subSheet[string.Format(TRANS_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Fill.BackgroundColor = TRANS_COLOR;

            range = subSheet[string.Format(BALANCE_RANGE, BEGIN_BODY_ROW, lastRowIndex)];
            range.Fill.BackgroundColor = BALANCE_COLOR;

            subSheet.Cells.EndUpdate();
            return true;
        }

        /// <summary>
        /// Walks regions, counters, groups and items in nested order. A level whose items list is
        /// null or empty is skipped, so only leaf items produce rows. The index argument is
        /// zero-based and also reused as the first A1 row in the total SUMs.
        /// </summary>
        private int FillStkMoReportVO(Worksheet mainSheet, int index, List<StkMoReportDTO> data)
        {
            int itemIndex = 0;
            int result = index;
            // Zero-based column of AB, the last column that gets a total.
            int LAST_INDEX = 27;
            // The total row is written whenever the top-level list has entries, even if every
            // nested list turns out empty.
            if (data != null && data.Count() > 0)
            {
                foreach (StkMoReportDTO stkMoReport in data)
                {
                    if (stkMoReport.items != null && stkMoReport.items.Count > 0)
                    {
                        foreach (StkMoCounterDTO stkMoCounter in stkMoReport.items)
                        {
                            if (stkMoCounter.items != null && stkMoCounter.items.Count > 0)
                            {
                                foreach (StkMoInDTO stkMoInDTO in stkMoCounter.items)
                                {
                                    if (stkMoInDTO.items != null && stkMoInDTO.items.Count > 0)
                                    {
                                        foreach (StkMoItemDTO stkMoItem in stkMoInDTO.items)
                                        {
                                            // Resets to column A for each new row. itemIndex is
                                            // post-incremented after every write, so each line
                                            // moves one column to the right.
                                            itemIndex = 0;
                                            mainSheet[result, itemIndex++].SetValue(stkMoReport.regionName);
                                            mainSheet[result, itemIndex++].SetValue(stkMoCounter.counterName);
                                            mainSheet[result, itemIndex++].SetValue(stkMoCounter.sapCode);
                                            mainSheet[result, itemIndex++].SetValue(stkMoInDTO.name);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.axis);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.franchise);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.sku);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.upc);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.elredexCode);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.nameEn);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.nameVn);
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.price);
                                            // Accounting-style format: thousands separators,
                                            // negatives in parentheses, zero shown as a dash, text
                                            // left as is. It is applied to the cell just written
                                            // (itemIndex - 1).
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.oQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // The indexer argument is evaluated before the
                                            // right-hand side, so itemIndex is already advanced by
                                            // two past the quantity column. itemIndex - 2
                                            // therefore names the quantity column. Example: on
                                            // zero-based row 6 this writes L7*M7 into column N.
                                            // Each later pair repeats the same pattern: O/P, Q/R,
                                            // S/T, U/V, W/X and Y/Z.
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.rQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // Return
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.returnQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // Sold
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.soldQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // AJ
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.adjustQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // iTR
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.iTrQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // oTR
                                            mainSheet[result, itemIndex++].SetValue(stkMoItem.oTrQty);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            // Balance
                                            mainSheet[result, itemIndex++].Formula = string.Format("=SUM(M{0},O{0},Q{0},S{0},U{0},W{0},Y{0})", result + 1);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            mainSheet[result, itemIndex++].Formula = string.Format("L{0}*{1}{0}", result + 1, mainSheet.Columns[itemIndex - 2].Heading);
                                            mainSheet[result, itemIndex - 1].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                                            
                                            // Moves to the next row, so after the loops result
                                            // points one past the last item row.
                                            result++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // result + 1 converts the zero-based total row index to A1 notation for the merged
                // label range A:L.
                mainSheet.Cells[string.Format("A{0}", result + 1)].SetValue("TOTAL");
                range = mainSheet.Range[string.Format("A{0}:L{0}", result + 1)];
                range.Merge();
                range.Alignment.Horizontal = SpreadsheetHorizontalAlignment.Right;
                // Columns 12 to 27 are M to AB. The SUM range runs from A1 row index to A1 row
                // result. Example: with two items this gives =SUM(M6:M8) for column M.
                for ( itemIndex=12;itemIndex<=LAST_INDEX; itemIndex++)
                {
                    mainSheet[result, itemIndex].Formula = string.Format("=SUM({0}{1}:{0}{2})", mainSheet.Columns[itemIndex].Heading, index, result);
                    mainSheet[result, itemIndex].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                }
                range = mainSheet.Range[string.Format("A{0}:{1}{0}", result + 1, GetEndColLabel())];
                range.Font.Size = 10;
                range.Font.Bold = true;
                range.Fill.BackgroundColor = TOTAL_COLOR;
                range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
            }
            // Unchanged at index when no rows or total were written.
            return result;
        }

    }
}
