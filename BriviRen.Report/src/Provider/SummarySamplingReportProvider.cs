/*
 * Builds a summary sampling sheet from a template sheet. PagingSheet renames the template, adds a
 * new sheet under the template's old name, fills it and then removes the template. The fill copies
 * the header block and date range, then places each report group side by side as an 11-column
 * block starting at column B, with a title, a column header and one row per counter. Groups share
 * counter rows through a dictionary keyed by counter code, and empty cells in the final grid get
 * the template's detail-cell borders.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Services;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.WSProxy.WcfReportService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Provider
{
    public class SummarySamplingReportProvider : AbsProvider<SummarySamplingReportSheetDTO>
    {
        public SummarySamplingReportProvider() : base()
        {
            _LAST_COLUNM_LABLE = "T";
            _NUMBER_DEFAULT_SHEET = 2;
        }
        public SummarySamplingReportProvider(List<SummarySamplingReportSheetDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "T";
            _NUMBER_DEFAULT_SHEET = 2;
        }
        /// <summary>
        /// The template is renamed first so the new sheet can take its name, and it stays available
        /// as a copy source until the final Remove. BeginUpdate and EndUpdate wrap the whole fill
        /// so the cell edits are batched.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, SummarySamplingReportSheetDTO reportDTO, string sheetName)
        {
            Worksheet template = null;
            if (sheetName != null)
            {
                template = workbook.Worksheets[sheetName];
                template.Name = TMP_SHEET_NAME;
            }
            Worksheet mainSheet = workbook.Worksheets.Add(sheetName);
            mainSheet.Cells.BeginUpdate();
            FillSummarySamplingReport(mainSheet, reportDTO.reportGroups, template, reportDTO.fromDateString, reportDTO.toDateString);
            mainSheet.Cells.EndUpdate();
            workbook.Worksheets.Remove(template);
            return true;
        }
        /// <summary>
        /// Cells[row, col] and FromLTRB take zero-based indices, while the template ranges are A1
        /// strings, so row index 7 with column index 1 is cell B8. If the group list is null, the
        /// new sheet stays empty.
        /// </summary>
        private void FillSummarySamplingReport(Worksheet mainSheet, List<SummarySamplingReportGroupDTO> objectDTO, Worksheet template, string fromDate, string toDate)
        {
            if (objectDTO != null)
            {
                mainSheet.Clear(mainSheet.Cells);
                mainSheet[RANGE_HEADER].CopyFrom(template[RANGE_HEADER]);
                mainSheet[FROM_DATE_FILL_CELL].SetValue(fromDate);
                mainSheet[TO_DATE_FILL_CELL].SetValue(toDate);
                mainSheet[RANGE_TO_DATE_DATE_TIME_FORMAT].NumberFormat = DATE_FORMAT;
                Range TITLE_GROUP_TBALE = template[RANGE_TEMPLATE_TITLE_GROUP];
                Range HEADER_TBALE = template[RANGE_TEMPLATE_HEADER_TABLE];
                // Maps a counter code, as a string, to the zero-based row that holds that counter,
                // so every group block writes its figures for one counter on the same row.
                Dictionary<String, int> dictCounterRow = new Dictionary<String, int>();
                // Index 7 is the header row, sheet row 8, so the group title goes one row above it
                // on sheet row 7. Detail rows start at index 8, sheet row 9, and column index 0
                // puts counter names in column A.
                int mergeRowIndex = ROW_TITLE_GROUP_BEGIN_INDEX;
                int columeIndex = COLUMN_TABLE;
                int indexRowFill = ROW_BEGIN_DETAIL_FILL;
                // 11 matches the columns B through L of each template range. firstCol moves on by
                // this width for each group, so group 0 spans B:L and group 1 spans M:W.
                int TABLE_WIDTH = 11;
                int firstCol = FIRST_COLUMN;
                foreach (var reportGroup in objectDTO)
                {
                    String groupName = reportGroup.groupName;
                    List<SummarySamplingReportDetailDTO> reportDetail = reportGroup.reportDetail;
                    if (!String.IsNullOrWhiteSpace(groupName))
                    {
                        mainSheet.Cells[mergeRowIndex - 1, firstCol].CopyFrom(TITLE_GROUP_TBALE);
                        mainSheet.Cells[mergeRowIndex - 1, firstCol].SetValue(groupName);
                    }
                    mainSheet.Cells[mergeRowIndex, firstCol].CopyFrom(HEADER_TBALE, PasteSpecial.All);

                    if (reportDetail != null)
                    {
                        foreach (var detail in reportDetail)
                        {
                            int indexRowFillDetail = indexRowFill;
                            int forIndex;
                            // The first time a counter appears, in any group, it gets a new row
                            // with its name in column A and indexRowFill moves down. A repeated
                            // code, including a duplicate within the same group, reuses the stored
                            // row and overwrites that group's cells on it.
                            if (!dictCounterRow.TryGetValue(detail.counterCode.ToString(), out forIndex))
                            {
                                dictCounterRow.Add(detail.counterCode.ToString(), indexRowFill);
                                mainSheet.Cells[indexRowFill, columeIndex].CopyFrom(template[RANGE_TEMPLATE_COUNTER_DETAIL], PasteSpecial.All);
                                mainSheet.Cells[indexRowFill, columeIndex].SetValue(detail.counterName);
                                indexRowFill++;
                            }
                            else
                            {
                                indexRowFillDetail = forIndex;
                            }
                            //Paste template
                            mainSheet.Range.FromLTRB(firstCol, indexRowFillDetail, firstCol + TABLE_WIDTH - 1, indexRowFillDetail).CopyFrom(template[RANGE_TEMPLATE_TABLE]);
                            // Clearing the contents after pasting B9:L9 keeps the template's
                            // formatting but drops its values, so only the figures written below
                            // remain.
                            mainSheet.Range.FromLTRB(firstCol, indexRowFillDetail, firstCol + TABLE_WIDTH - 1, indexRowFillDetail).ClearContents();

                            int firstFillCol = firstCol;
                            mainSheet.Range.FromLTRB(firstFillCol, indexRowFillDetail, firstFillCol + 5, indexRowFillDetail);
                            // Columns in a group block are offsets from firstFillCol: 0 is opening
                            // stock through 5 transfer, 6 is the stock total, 7 sales, 8 EBQ, 9
                            // new customers and 10 NCQ.
                            var cellOpeningStock = mainSheet.Cells[indexRowFillDetail, firstFillCol];
                            cellOpeningStock.SetValue(detail.openingStock);
                            var cellSellIn = mainSheet.Cells[indexRowFillDetail, firstFillCol + 1];
                            cellSellIn.SetValue(detail.sellIn);
                            var cellGift = mainSheet.Cells[indexRowFillDetail, firstFillCol + 2];
                            cellGift.SetValue(detail.gift);
                            var cellStockInTransit = mainSheet.Cells[indexRowFillDetail, firstFillCol + 3];
                            cellStockInTransit.SetValue(detail.stockInTransit);
                            var cellAdjustment = mainSheet.Cells[indexRowFillDetail, firstFillCol + 4];
                            cellAdjustment.SetValue(detail.adjustment);
                            var cellTransfer = mainSheet.Cells[indexRowFillDetail, firstFillCol + 5];
                            cellTransfer.SetValue(detail.transfer);
                            var cellSumStock = mainSheet.Cells[indexRowFillDetail, firstFillCol + 6];
                            // The stock total adds every input column except gift, which it
                            // subtracts; for example 100 + 50 - 10 + 5 + 0 + 0 gives 145.
                            string formulaCalSumStock = String.Format("{0} + {1} - {2} + {3} + {4} + {5}",
                                cellOpeningStock.GetReferenceA1(),
                                cellSellIn.GetReferenceA1(),
                                cellGift.GetReferenceA1(),
                                cellStockInTransit.GetReferenceA1(),
                                cellAdjustment.GetReferenceA1(),
                                cellTransfer.GetReferenceA1());
                            cellSumStock.ArrayFormula = formulaCalSumStock;
                            var cellSales = mainSheet.Cells[indexRowFillDetail, firstFillCol + 7];
                            cellSales.SetValue(detail.transaction);
                            var cellEBQ = mainSheet.Cells[indexRowFillDetail, firstFillCol + 8];
                            // Sales are divided by gift, and IFERROR turns a zero gift into 0; for
                            // example 40 sales over 8 gifts gives 5. NCQ below follows the same
                            // pattern with new customers.
                            string formulaCalEBQ = string.Format("IFERROR({0}/{1},0)",
                                cellSales.GetReferenceA1(),
                                cellGift.GetReferenceA1());
                            cellEBQ.ArrayFormula = formulaCalEBQ;

                            var cellNewcust = mainSheet.Cells[indexRowFillDetail, firstFillCol + 9];
                            cellNewcust.SetValue(detail.newCust);
                            var cellNCQ = mainSheet.Cells[indexRowFillDetail, firstFillCol + 10];
                            string formulaCalNCQ = string.Format("IFERROR({0}/{1},0)",
                                cellNewcust.GetReferenceA1(),
                                cellGift.GetReferenceA1());
                            cellNCQ.ArrayFormula = formulaCalNCQ;

                        }
                    }

                    // The column position moves on even when a group has no detail list, so the
                    // blocks stay in the same order as the groups.
                    firstCol += TABLE_WIDTH;

                }
                if (dictCounterRow.Count() > 0)
                {
                    // The scan runs from column B to column objectDTO.Count*11, the last column of
                    // the final block, and from row index 8 to 7 plus the counter count, which is
                    // exactly the allocated counter rows. With 2 groups and 3 counters that is
                    // B9:W11. A cell a group never filled, such as a counter that group did not
                    // list, gets only B9's borders.
                    foreach (var cell in mainSheet.Range.FromLTRB(FIRST_COLUMN, ROW_BEGIN_DETAIL_FILL, objectDTO.Count() * TABLE_WIDTH, mergeRowIndex + dictCounterRow.Count()))
                    {
                        if(String.IsNullOrWhiteSpace(cell.Value.ToString()))
                        {
                            cell.CopyFrom(template.Cells[RANGE_TEMPLATE_EMPTY_CELL], PasteSpecial.Borders);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Whatever command is passed in, SUMMARY_SAMPLING is what reaches the base implementation.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, List<AbsConditionTemplate> list, requestCommand command, string counterSender, out string code, out string error, bool isTest = false, IWorkbook workbook = null, List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.SUMMARY_SAMPLING, counterSender, out code, out error, isTest, workbook, listFilter);
        }
        /// <summary>
        /// Returns null and leaves code unchanged for every search object.
        /// </summary>
        public override string CheckConditionError(AbsSCO sco, ref string code)
        {
            return null;
        }
        private const string TMP_SHEET_NAME = "tmpSheet";
        private const string DATE_FORMAT = "d/M/yyyy";
        private const string RANGE_HEADER = "A1:B5";
        private const string FROM_DATE_FILL_CELL = "B4";
        private const string TO_DATE_FILL_CELL = "B5";
        /// <summary>
        /// The integer constants are zero-based row and column indices; the string constants are A1
        /// addresses in the template sheet.
        /// </summary>
        private const int ROW_TITLE_GROUP_BEGIN_INDEX = 7;
        private const int COLUMN_TABLE = 0;
        private const int ROW_BEGIN_DETAIL_FILL = 8;
        private const int FIRST_COLUMN = 1;
        private const string RANGE_TEMPLATE_TITLE_GROUP = "B7:L7";
        private const string RANGE_TEMPLATE_HEADER_TABLE = "B8:L8";
        private const string RANGE_TEMPLATE_TABLE = "B9:L9";
        private const string RANGE_TEMPLATE_COUNTER_DETAIL = "A9";
        private const string RANGE_TEMPLATE_EMPTY_CELL = "B9";
        private const string RANGE_TO_DATE_DATE_TIME_FORMAT = "B4:B5";
    }
}
