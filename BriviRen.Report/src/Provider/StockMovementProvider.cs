/*
 * Builds a stock-movement spreadsheet from report DTOs. PagingSheet copies the first worksheet
 * into a new sheet, adds the date range and brand to its header cells, and writes a nested set of
 * rows from row 7 down: region, counter, inventory, axis, franchise and item. Each Fill method
 * writes its header row, hands the child rows to the next level down and returns the next row to
 * use, so the row position is carried through the int index argument. Totals are built bottom-up:
 * each level collects the column-G address of every child total row, and FillTotalData turns that
 * list into SUM formulas across columns G to T. Once the rows are filled, the body range gets
 * borders, fonts, block fill colours and number formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using BriviRen.Common.Report;
using BriviRen.Common.Report.Template;
using BriviRen.Transformer.Report.DTO;
using DevExpress.Spreadsheet;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Report.Provider
{
    /// <summary>
    /// Report provider for the stock-movement report; the base class drives the report build and
    /// calls PagingSheet once per sheet with one StockMovementReportDTO.
    /// </summary>
    public class StockMovementProvider : AbsProvider<StockMovementReportDTO>
    {
        /// <summary>
        /// First body row. Data filling starts here, the body formatting ranges start here, and the
        /// frozen header is set from this value minus 2.
        /// </summary>
        static int BEGIN_BODY_ROW = 7;
        /// <summary>
        /// Per-row value formula: quantity times price. For example, ("G", 12) gives "=G12*F12".
        /// </summary>
        private string FORMULA_TOTAL_PRICE = "={0}{1}*F{1}";
        /// <summary>
        /// Vertical sum over one column. For example, ("H", 8, 15) gives "=SUM(H8:H15)".
        /// </summary>
        private string FORMULA_SUMMARY_VERTICAL = "=SUM({0}{1}:{0}{2})";
        /// <summary>
        /// Covers every column an item row writes: A to F for identity and price, and G to T for
        /// the seven quantity/value pairs.
        /// </summary>
        private string BODY_RANGE = "A{0}:T{1}";
        /// <summary>
        /// Each block range is a quantity column followed by its value column; the transferred
        /// block spans K to N because it holds both transfer-in and transfer-out pairs.
        /// </summary>
        private string OPEN_RANGE = "G{0}:H{1}";
        private string RECEIVED_RANGE = "I{0}:J{1}";
        private string TRANSFERRED_RANGE = "K{0}:N{1}";
        private string ISSUED_RANGE = "O{0}:P{1}";
        private string SOLD_RANGE = "Q{0}:R{1}";
        private string BALANCE_RANGE = "S{0}:T{1}";
        /// <summary>
        /// Fill colours for the column blocks and for the header rows of each grouping level;
        /// FRANCHISE_COLOR has the same RGB as OPEN_COLOR, and region headers also reuse
        /// OPEN_COLOR.
        /// </summary>
        private Color OPEN_COLOR = Color.FromArgb(252, 213, 180);
        private Color RECEIVED_COLOR = Color.FromArgb(217, 217, 217);
        private Color TRANSFERRED_COLOR = Color.FromArgb(183, 222, 232);
        private Color ISSUED_COLOR = Color.FromArgb(218, 238, 243);
        private Color SOLD_OUT_COLOR = Color.FromArgb(250, 192, 144);
        private Color BALANCE_COLOR = Color.FromArgb(255, 255, 204);
        private Color AXIS_COLOR = Color.FromArgb(255, 192, 0);
        private Color FRANCHISE_COLOR = Color.FromArgb(252, 213, 180);
        /// <summary>
        /// Both constructors set the base field _LAST_COLUNM_LABLE to "R"; the second also passes
        /// the data list to the base.
        /// </summary>
        public StockMovementProvider() : base()
        {
            _LAST_COLUNM_LABLE = "R";
        }
        public StockMovementProvider(List<StockMovementReportDTO> list) : base(list)
        {
            _LAST_COLUNM_LABLE = "R";
        }

        /// <summary>
        /// Ignores the command argument and always forwards SCM_RP_022_IT_RPT to the base
        /// implementation; all other arguments pass through unchanged.
        /// </summary>
        public override IWorkbook ProvideReport(ReportDTO report, 
            List<AbsConditionTemplate> list, 
            requestCommand command, 
            string counterSender, 
            out string code, 
            out string error,
            bool isTest = false,
            IWorkbook workbook = null,
            List<AbsFilterTemplate> listFilter = null)
        {
            return base.ProvideReport(report, list, requestCommand.SCM_RP_022_IT_RPT, counterSender, out code, out error, isTest, workbook, listFilter);
        }

        /// <summary>
        /// Adds a sheet named sheetName, copies the first worksheet into it, fills the body from
        /// reportDTO.ReportList, then formats the filled range. It always returns true.
        /// </summary>
        public override bool PagingSheet(IWorkbook workbook, StockMovementReportDTO reportDTO, String sheetName)
        {
            Worksheet mainSheet = workbook.Worksheets[0];
            Worksheet targetSheet = null;
            targetSheet = workbook.Worksheets.Add(sheetName);
            // The template copy must come first, because the header cells read below get their
            // existing text from the copied sheet.
            ReportUtils.CopyFrom(targetSheet, mainSheet, GetEndColLabel(), -1);

            // Appends the formatted dates and brand to the existing labels in A3, D3 and F3, so
            // those template cells must hold a non-null value.
            targetSheet.Cells["A3"].SetValue(targetSheet.Cells["A3"].Value.ToString() + reportDTO.FromDate.ToString("dd/MM/yyyy"));
            targetSheet.Cells["D3"].SetValue(targetSheet.Cells["D3"].Value.ToString() + reportDTO.ToDate.ToString("dd/MM/yyyy"));
            targetSheet.Cells["F3"].SetValue(targetSheet.Cells["F3"].Value.ToString() + reportDTO.brand);
            // All cell writes from here to EndUpdate are batched inside BeginUpdate/EndUpdate; the
            // pair must stay balanced.
            targetSheet.Cells.BeginUpdate();

            List<StkMoReportDTO> datas = reportDTO.ReportList;
            // endIndex is the row of the grand total line. With no data it stays at
            // BEGIN_BODY_ROW, so the ranges below then cover row 7 only.
            int endIndex = FillStkMoReportVO(targetSheet, BEGIN_BODY_ROW, datas);

            //--> Freeze header
            targetSheet.FreezeRows(BEGIN_BODY_ROW - 2);
            var bodyRg = targetSheet[String.Format(BODY_RANGE, BEGIN_BODY_ROW, endIndex)];
            bodyRg.Font.Size = 10;
            bodyRg.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            bodyRg.AutoFitColumns();

            // Each block gets its colour over the whole body height, including header and total
            // rows.
            var openRange = targetSheet[String.Format(OPEN_RANGE, BEGIN_BODY_ROW, endIndex)];
            openRange.Fill.BackgroundColor = OPEN_COLOR;
            var receivedRange = targetSheet[String.Format(RECEIVED_RANGE, BEGIN_BODY_ROW, endIndex)];
            receivedRange.Fill.BackgroundColor = RECEIVED_COLOR;
            var transferredRange = targetSheet[String.Format(TRANSFERRED_RANGE, BEGIN_BODY_ROW, endIndex)];
            transferredRange.Fill.BackgroundColor = TRANSFERRED_COLOR;
            var issuedRange = targetSheet[String.Format(ISSUED_RANGE, BEGIN_BODY_ROW, endIndex)];
            issuedRange.Fill.BackgroundColor = ISSUED_COLOR;
            var soldRange = targetSheet[String.Format(SOLD_RANGE, BEGIN_BODY_ROW, endIndex)];
            soldRange.Fill.BackgroundColor = SOLD_OUT_COLOR;
            var blcRange = targetSheet[String.Format(BALANCE_RANGE, BEGIN_BODY_ROW, endIndex)];
            blcRange.Fill.BackgroundColor = BALANCE_COLOR;

            // Price column F and every value column (H, J, L, N, P, R) get the integer accounting
            // format; quantity columns keep the formats set per cell while filling.
            string[] rangeFormat = new string[] { String.Format("F{0}:F{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("H{0}:H{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("J{0}:J{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("L{0}:L{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("N{0}:N{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("P{0}:P{1}", BEGIN_BODY_ROW, endIndex)
                                                    ,String.Format("R{0}:R{1}", BEGIN_BODY_ROW, endIndex)};
            ReportUtils.FormatRange(targetSheet, rangeFormat, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");

            targetSheet.Cells.EndUpdate();

            return true;
        }

        /// <summary>
        /// Writes the axis groups for one inventory. For each distinct axis value it writes a
        /// merged header row, the franchise and item rows, and a total row. It adds each total
        /// row's column-G address to extSum and returns the row after the last total.
        /// </summary>
        private int FillStkMoItemData(Worksheet mainSheet, int index, List<StkMoItemDTO> datas, List<string> extSum)
        {
            if (datas != null)
            {
                // GroupBy keeps the order in which each axis first appears, so the output order
                // follows the incoming list.
                var axisGroup = datas.GroupBy(a => a.axis);
                foreach (var axis in axisGroup)
                {
                    // startIndx is the axis header row, so the vertical sums below start at the
                    // header. Header rows only hold text in column A, so they add nothing to the
                    // totals.
                    int startIndx = index;
                    var axisRange = mainSheet[string.Format("A{0}:F{0}", index)];
                    axisRange.Merge();
                    axisRange.Fill.BackgroundColor = AXIS_COLOR;
                    axisRange.Font.Size = 14;
                    axisRange.Font.Bold = true;
                    mainSheet["A" + index].SetValue(axis.Key);
                    List<StkMoItemDTO> axisItem = axis.ToList<StkMoItemDTO>();
                    // index now points at the row just after the last item, which becomes the axis
                    // total row.
                    index = FillStkItemByAxis(mainSheet, index + 1, axisItem);

                    var totCol = GetTotalColumnLabel();
                    var lastCol = totCol.First();
                    foreach (var col in totCol)
                    {
                        var axisTotal = mainSheet[string.Format("A{0}:F{0}", index)];
                        axisTotal.Merge();
                        axisTotal.Fill.BackgroundColor = System.Drawing.Color.LightGreen;
                        axisTotal.Font.Size = 14;
                        axisTotal.Font.Bold = true;
                        mainSheet["A" + index].SetValue("TOTAL OF AXIS - " + axis.Key);
                        // Writes one SUM per column G to T over startIndx to index-1. For example,
                        // a header at row 10 with items ending at row 14 gives "=SUM(G10:G14)" in
                        // G15.
                        mainSheet[col + index].Formula = string.Format(FORMULA_SUMMARY_VERTICAL, col, startIndx, (index - 1));
                    }
                    var pVal = mainSheet["T" + index].Value;
                    mainSheet["T" + index].NumberFormat = "#,##0.00;-#,##0.00;-";
                    // lastCol is "G"; callers later shift this address to the other total columns
                    // by replacing the letter.
                    extSum.Add(lastCol + index);
                    index++;
                }
            }
            return index;
        }

        /// <summary>
        /// Groups one axis's items by franchise, writes a merged, coloured header row per
        /// franchise, and fills its items right below. It returns the row after the last item.
        /// </summary>
        private int FillStkItemByAxis(Worksheet mainSheet, int index, List<StkMoItemDTO> axisItem)
        {
            if (axisItem != null)
            {
                var franchiseGroup = axisItem.GroupBy(f => f.franchise);
                foreach (var franchise in franchiseGroup)
                {
                    var franchiseRange = mainSheet[string.Format("A{0}:F{0}", index)];
                    franchiseRange.Merge();
                    franchiseRange.Fill.BackgroundColor = FRANCHISE_COLOR;
                    franchiseRange.Font.Size = 14;
                    franchiseRange.Font.Bold = true;
                    mainSheet.Cells["A" + index].SetValue(franchise.Key);

                    List<StkMoItemDTO> franchiseValue = franchise.ToList<StkMoItemDTO>();
                    index = FillStkMoItemByFranchise(mainSheet, index + 1, franchiseValue);
                }
            } 
            return index;
        }

        /// <summary>
        /// Writes one row per item: identity fields and price in A to F, then six quantity/value
        /// pairs in G to R. S holds the balance and T its value. It returns the row after the last
        /// item.
        /// </summary>
        private int FillStkMoItemByFranchise(Worksheet mainSheet, int index, List<StkMoItemDTO> franchiseValue)
        {
            if (franchiseValue != null)
            {
                string counterCode;
                // Once a counterCode containing "/S" is seen, isDecimal stays true for every later
                // row in this call, because the flag is never reset inside the loop.
                bool isDecimal = false;
                foreach (var detail in franchiseValue)
                {
                    counterCode = detail.counterCode;
                    // Decimal rows show quantities with four decimals; otherwise the quantity
                    // cells use a whole-number accounting format.
                    if (counterCode != null && counterCode.Contains("/S")) {
                        isDecimal = true;
                    }
                    mainSheet.Cells["A" + index].SetValue(detail.sku);
                    mainSheet.Cells["B" + index].SetValue(detail.upc);
                    mainSheet.Cells["C" + index].SetValue(detail.elredexCode);
                    mainSheet.Cells["D" + index].SetValue(detail.nameEn);
                    mainSheet.Cells["E" + index].SetValue(detail.nameVn);
                    // Column F is the price that every value formula in H, J, L, N, P, R and T
                    // multiplies by.
                    mainSheet.Cells["F" + index].SetValue(detail.price);
                    mainSheet.Cells["G" + index].SetValue(detail.oQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["G" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    } else
                    {
                        mainSheet.Cells["G" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    // Each value column holds a formula on the quantity to its left, so the value
                    // follows the quantity and price if they are edited in the sheet.
                    mainSheet.Cells["H" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "G", index);

                    mainSheet.Cells["I" + index].SetValue(detail.rQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["I" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["I" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    mainSheet.Cells["J" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "I", index);

                    mainSheet.Cells["K" + index].SetValue(detail.iTrQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["K" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["K" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    mainSheet.Cells["L" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "K", index);

                    mainSheet.Cells["M" + index].SetValue(detail.oTrQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["M" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["M" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    mainSheet.Cells["N" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "M", index);

                    mainSheet.Cells["O" + index].SetValue(detail.isuQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["O" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["O" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    mainSheet.Cells["P" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "O", index);

                    mainSheet.Cells["Q" + index].SetValue(detail.soldQty);
                    if (isDecimal)
                    {
                        mainSheet.Cells["Q" + index].NumberFormat = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["Q" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    mainSheet.Cells["R" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "Q", index);

                    // Balance = opening + received + transferred in - transferred out - issued - sold.
                    // For example, G=10, I=5, K=2, M=3, O=4 and Q=0 give 10.
                    mainSheet.Cells["S" + index].Formula = string.Format("=G{0}+I{0}+K{0}-M{0}-O{0}-Q{0}", index);
                    // The balance cell's current value decides its format: negative non-decimal
                    // balances use "#,##0;-#,##0;-" instead of the accounting format.
                    var blc = mainSheet.Cells["S" + index].Value;
                    if (isDecimal)
                    {
                        mainSheet.Cells["S" + index].NumberFormat = "#,##0.0000";
                    }
                    else if (blc.NumericValue >= 0)
                    {
                        mainSheet.Cells["S" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }
                    else
                    {
                        mainSheet.Cells["S" + index].NumberFormat = "#,##0;-#,##0;-";
                    }

                    mainSheet.Cells["T" + index].Formula
                        = String.Format(FORMULA_TOTAL_PRICE, "S", index);
                    // The same sign test is applied to the balance value in T, so a negative value
                    // gets the plain minus-sign format.
                    if (mainSheet.Cells["T" + index].Value.NumericValue < 0)
                    {
                        mainSheet.Cells["T" + index].NumberFormat = "#,##0;-#,##0;-";
                    }
                    else
                    {
                        mainSheet.Cells["T" + index].NumberFormat = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
                    }

                    // Each item uses exactly one row; the returned index depends on this
                    // increment.
                    ++index;
                }
            }
            return index;
        }

        /// <summary>
        /// Writes each inventory of a counter: a merged header with the inventory name, its axis
        /// groups, and a total row that sums the axis total rows. It adds each inventory total
        /// row's column-G address to inventory.
        /// </summary>
        private int FillStkMoInventoryData(Worksheet mainSheet, int index, List<StkMoInDTO> datas, List<string> inventory)
        {
            if (datas != null)
            {
                var totCol = GetTotalColumnLabel();
                var lastCol = totCol.First();
                foreach (StkMoInDTO inDTO in datas)
                {
                    List<string> lstFormula = new List<string>();
                    var range = mainSheet[string.Format("A{0}:F{0}", index)];
                    range.Merge();
                    range.Fill.BackgroundColor = ISSUED_COLOR;
                    range.Font.Bold = true;
                    mainSheet.Cells["A" + index].SetValue(inDTO.name);
                    // lstFormula collects the column-G addresses of the axis total rows, which
                    // FillTotalData turns into the inventory sums.
                    index = FillStkMoItemData(mainSheet, index + 1, inDTO.items, lstFormula);
                    string total = "TOTAL OF INVENTORY - " + inDTO.name;
                    string formula = string.Join(",", lstFormula);
                    FillTotalData(mainSheet, index, total, Color.White, formula);
                    // The inventory total row address is handed up to the counter level.
                    inventory.Add(lastCol + index);
                    ++index;
                }

            }
            return index;
        }

        /// <summary>
        /// Writes each counter: a merged header, its inventories, and a counter total row that sums
        /// the inventory totals. It adds each counter total's column-G address to formula.
        /// </summary>
        private int FillStkMoCounterData(Worksheet mainSheet, int index, List<StkMoCounterDTO> datas, List<string> formula)
        {
            if (datas != null)
            {
                foreach (var counter in datas)
                {
                    var counterRange = mainSheet[string.Format("A{0}:F{0}", index)];
                    counterRange.Merge();
                    counterRange.Fill.BackgroundColor = TRANSFERRED_COLOR;
                    counterRange.Font.Size = 12;
                    counterRange.Font.Bold = true;
                    mainSheet["A" + index].SetValue(counter.counterName);
                    List<string> lstInData = new List<string>();
                    index = FillStkMoInventoryData(mainSheet, index + 1, counter.items, lstInData);
                    string total = "TOTAL OF COUNTER - " + counter.counterName;
                    string frm = string.Join(",", lstInData);
                    FillTotalData(mainSheet, index, total, Color.LightBlue, frm);
                    var endCol = GetTotalColumnLabel();
                    string endLabel = endCol.First();
                    // Same as lastCol elsewhere: the first total column, "G", plus the counter
                    // total row.
                    formula.Add(endLabel + index);
                    ++index;
                }

            }
            return index;
        }

        /// <summary>
        /// Writes a merged, bold, size-14 label in A to F of row index with the given fill. If
        /// formula is non-empty, each column G to T gets a SUM over the listed child total cells.
        /// With an empty formula only the label is written.
        /// </summary>
        private void FillTotalData(Worksheet mainSheet, int index, string total, Color color, string formula)
        {
            var range = mainSheet[string.Format("A{0}:F{0}", index)];
            range.Merge();
            range.Font.Size = 14;
            range.Font.Bold = true;
            range.Fill.BackgroundColor = color;
            mainSheet["A" + index].SetValue(total);
            if (!string.IsNullOrEmpty(formula))
            {
                string[] totCol = GetTotalColumnLabel();
                string lastCol = totCol.First();
                foreach (string col in totCol)
                {
                    // The address list holds column-G references. Each pass renames the previous
                    // column letter to the current one, so "G12,G30" becomes "H12,H30" for H, then
                    // "I12,I30" for I, and so on. This works only because every reference is a
                    // single letter followed by digits.
                    formula = formula.Replace(lastCol, col);
                    mainSheet[col + index].Formula = string.Format("SUM({0})", formula);

                    lastCol = col;
                }

                var pVal = mainSheet["T" + index].Value;
                // The total value column T is shown with two decimals, with "-" for zero.
                mainSheet["T" + index].NumberFormat = "#,##0.00;-#,##0.00;-";
            }
            
        }

        /// <summary>
        /// Writes each region: a merged header with regionName, its counters, and a region total
        /// row summing the counter totals. It adds each region total's column-G address to formula
        /// for the grand total.
        /// </summary>
        private int FillStkMoRegionData(Worksheet mainSheet, int index, List<StkMoReportDTO> datas, List<string> formula)
        {
            string[] totCol = GetTotalColumnLabel();
            string lastCol = totCol.First();

            foreach (StkMoReportDTO reportDTO in datas)
            {
                List<string> lstInData = new List<string>();
                var range = mainSheet[string.Format("A{0}:F{0}", index)];
                range.Merge();
                range.Fill.BackgroundColor = OPEN_COLOR;
                range.Font.Size = 14;
                range.Font.Bold = true;
                mainSheet.Cells["A" + index].SetValue(reportDTO.regionName);
                index = FillStkMoCounterData(mainSheet, index + 1, reportDTO.items, lstInData);
                string frml = string.Join(",", lstInData);
                string total = "TOTAL REGION - " + reportDTO.regionName;
                FillTotalData(mainSheet, index, total, Color.LightGray, frml);

                // Region total addresses feed the single grand total row written by
                // FillStkMoReportVO.
                formula.Add(lastCol + index);
                ++index;
            }

            return index;
        }

        /// <summary>
        /// Entry point for filling the body. It writes all regions starting at index, then a
        /// "TOTAL" row summing the region totals, and returns that total row's number.
        /// </summary>
        private int FillStkMoReportVO(Worksheet mainSheet, int index, List<StkMoReportDTO> datas)
        {
            // An empty or null list writes nothing and returns index unchanged.
            if (datas != null && datas.Count() > 0)
            {
                List<string> lstFormula = new List<string>();
                index = FillStkMoRegionData(mainSheet, index, datas, lstFormula);
                string frml = string.Join(",", lstFormula);
                string total = "TOTAL";
                // The returned index is not incremented past this row, so the caller's formatting
                // ranges end on the grand total row.
                FillTotalData(mainSheet, index, total, Color.DodgerBlue, frml);
            }

            return index;
        }

        /// <summary>
        /// The fourteen total columns G to T in left-to-right order. Callers rely on "G" being
        /// first, because all collected total addresses use it and FillTotalData renames from it in
        /// this order.
        /// </summary>
        private string[] GetTotalColumnLabel()
        {
            return new string[] { "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T" };
        }
    }
}
