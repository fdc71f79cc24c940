/*
 * Builds a purchase-request workbook with DevExpress Spreadsheet. Each SKU across all request
 * items gets one row, with store-code columns, six product columns, a five-column quantity block
 * per request item and a Total column. The file overload creates a workbook, fills its first sheet
 * through the worksheet overload, runs the callback and saves, reporting through OnError and
 * OnSuccess. The worksheet overload lays out headers first and stores in startCol where the
 * quantity blocks begin. FillCounter then reads startCol for each SKU row, so the header pass must
 * come first.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Common.Report;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BriviRen.Procurement.Services.Impl
{
    public class ExportSplitMultiPRImpl
    {
        /// <summary>
        /// Header captions for row 3; the six product columns are laid out in the order sapCode,
        /// materialDesciption, barcode, origin, price, status.
        /// </summary>
        protected string parsonCode = "DEPARTMENT STORE CODE";
        protected string sapCode = "SAP code";
        protected string materialDesciption = "Material Description";
        protected string price = "Price (RSP) w VAT";
        protected string status = "Tinh trang hang";
        protected string total = "Total";
        protected string barcode = "Barcode";
        protected string origin = "Origin";
        private const string Select = "Mark x for select item";
        /// <summary>
        /// First column index of the quantity blocks. ExportData replaces it before either private
        /// fill method reads it, so the initial 9 is never used by them.
        /// </summary>
        protected int startCol = 9;


        /// <summary>
        /// Captions for each request item's five block columns, in sheet order: Proposed,
        /// Requested, Approved, Ordered, then OrderPOQty over the remaining-quantity column.
        /// </summary>
        private const string OrderQty = "Ordered Qty";
        private const string OrderPOQty = "Order Qty for this PO";
        private const string ApprovedQty = "Approved Qty";
        private const string RequestedQty = "Requested Qty";
        private const string ProposedQty = "Proposed Qty";

        /// <summary>
        /// Raised when saving throws IOException; with a handler attached the exception goes no
        /// further than the handler.
        /// </summary>
        public EventHandler<ExportIOViolation> OnError { get; set; }
        /// <summary>
        /// Raised only after the file was saved.
        /// </summary>
        public EventHandler<EventArgs> OnSuccess { get; set; }

        /// <summary>
        /// Null or empty data does nothing: no workbook, no file and no event. The callback runs
        /// after the sheet is filled and before the save, so it runs even when saving then fails.
        /// </summary>
        public virtual void ExportData(List<PRItemVO> data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
        {
            if (data != null && data.Count > 0)
            {
                Workbook workbook = new Workbook();
                workbook.CreateNewDocument();

                Worksheet sheet = workbook.Worksheets.ElementAtOrDefault(0);

                // No callback is passed here, so the sheet overload skips it and the callback runs
                // once, below.
                ExportData(data, sheet, sortOrder);

                if (callBack != null)
                {
                    callBack();
                }

                try
                {
                    workbook.SaveDocument(fileName);
                }
                catch (IOException e)
                {
                    if (OnError != null)
                    {
                        OnError(this, new ExportIOViolation()
                        {
                            Exception = e
                        });
                        // The return only happens when a handler is attached. With no handler the
                        // IOException is passed on to the caller.
                        return;
                    }
                    throw;
                }

                if (OnSuccess != null)
                {
                    OnSuccess(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Fills one SKU row's quantity blocks. For each non-null request item, in the same order
        /// FillCounterHeader used, it sums that item's details whose sku matches. It writes
        /// proposed (suggestedQty), requested, approved, ordered and remaining (approved minus
        /// ordered) into five columns starting at startCol. Null items get no block, matching the
        /// header pass. It then writes the Total formula one column past the last block and
        /// number-formats the row.
        /// </summary>
        private void FillCounter(List<PRItemVO> list, string sku, Worksheet sheet, int row)
        {
            int counter = startCol;

            // Gathers each block's remaining cell; for remaining cells N4 and S4 it grows to
            // "=Sum(N4,S4," before the final trim.
            string totalFormula = "=Sum(";
            for (int i = 0; i < list.Count; i++)
            {
                PRItemVO PRItemVO = list[i];
                if (PRItemVO != null)
                {
                    List<PRItemDetailVO> temps = PRItemVO.details;
                    List<PRItemDetailVO> data = new List<PRItemDetailVO>();
                    // A null details list counts as empty, so that item's block gets zeros.
                    foreach (PRItemDetailVO detailsDto in temps ?? new List<PRItemDetailVO>())
                    {
                        if (detailsDto.sku.Equals(sku))
                        {
                            data.Add(detailsDto);
                        }
                    }

                    string proposedCol = ImportUtils.ConvertIndexToColunmName(counter++);
                    string requestedCol = ImportUtils.ConvertIndexToColunmName(counter++);
                    string approveCol = ImportUtils.ConvertIndexToColunmName(counter++);
                    string orderCol = ImportUtils.ConvertIndexToColunmName(counter++);
                    string remainQtyCol = ImportUtils.ConvertIndexToColunmName(counter++);
                    if (data != null && data.Count > 0)
                    {
                        // Example: details approved 10/ordered 4 and approved 5/ordered 5 give
                        // remainQty 6 + 0 = 6.
                        decimal remainQty = data.Sum(x => x.approvedQty - x.orderedQty);
                        sheet.Cells[proposedCol + row.ToString()].SetValue(data.Sum(x => x.suggestedQty));
                        sheet.Cells[requestedCol + row.ToString()].SetValue(data.Sum(x => x.requestQty));
                        sheet.Cells[approveCol + row.ToString()].SetValue(data.Sum(x => x.approvedQty));
                        sheet.Cells[orderCol + row.ToString()].SetValue(data.Sum(x => x.orderedQty));
                        sheet.Cells[remainQtyCol + row.ToString()].SetValue(remainQty);
                        // A nonzero remainder makes the cell light yellow and adds two red/white
                        // rules. One fires when the value goes above the written remainder, the
                        // other when it is zero or negative. With remainQty 6, entering 7 or 0
                        // turns the cell red, while 1 to 6 stays yellow.
                        if (remainQty != 0)
                        {

                            DevExpress.Spreadsheet.ConditionalFormattingCollection conditional = sheet.ConditionalFormattings;
                            DevExpress.Spreadsheet.FormulaExpressionConditionalFormatting first = conditional.AddFormulaExpressionConditionalFormatting(sheet[remainQtyCol + row.ToString()], remainQtyCol + row.ToString() + " > " + remainQty.ToString());
                            first.Formatting.Fill.BackgroundColor = System.Drawing.Color.Red;
                            first.Formatting.Font.Color = System.Drawing.Color.White;

                            DevExpress.Spreadsheet.FormulaExpressionConditionalFormatting second = conditional.AddFormulaExpressionConditionalFormatting(sheet[remainQtyCol + row.ToString()], "0 >= " + remainQtyCol + row.ToString());
                            second.Formatting.Fill.BackgroundColor = System.Drawing.Color.Red;
                            second.Formatting.Font.Color = System.Drawing.Color.White;


                            ImportUtils.DecoratorRange(sheet, new string[] { remainQtyCol + row.ToString() }, System.Drawing.Color.LightYellow);
                        }
                        else
                        {
                            // A zero remainder gets only the plain fill, without rules.
                            ImportUtils.DecoratorRange(sheet, new string[] { remainQtyCol + row.ToString() }, System.Drawing.Color.WhiteSmoke);

                        }
                    }
                    else
                    {
                        // No matching details: the block shows zeros, yet its remaining cell still
                        // joins the Total formula.
                        sheet.Cells[proposedCol + row.ToString()].SetValue(0);
                        sheet.Cells[requestedCol + row.ToString()].SetValue(0);
                        sheet.Cells[approveCol + row.ToString()].SetValue(0);
                        sheet.Cells[orderCol + row.ToString()].SetValue(0);
                        sheet.Cells[remainQtyCol + row.ToString()].SetValue(0);
                        ImportUtils.DecoratorRange(sheet, new string[] { remainQtyCol + row.ToString() }, System.Drawing.Color.WhiteSmoke);
                    } 

                    totalFormula += remainQtyCol + row.ToString() + ",";
                    // The first four block columns get the plain fill; the remaining column was
                    // colored above.
                    ImportUtils.DecoratorRange(sheet, new string[] { proposedCol + row.ToString() + ":" + orderCol + row.ToString() }, System.Drawing.Color.WhiteSmoke);
                }

            }
            // Drops the trailing comma and closes the sum.
            totalFormula = totalFormula.Substring(0, totalFormula.Length - 1) + ")";
            // counter is now one past the last block, the same column ExportData captioned Total.
            string tempCol = ImportUtils.ConvertIndexToColunmName(counter);
            string orderedRemainColls = String.Format("{0}{1}", tempCol, row);
            sheet.Cells[orderedRemainColls].Formula = totalFormula;
            ImportUtils.DecoratorRange(sheet, new string[] { orderedRemainColls }, System.Drawing.Color.WhiteSmoke);

            List<string> currenntMoneyCols = new List<string>();
            // startCol minus 2 is the price column, because price is the fifth of the six product
            // columns ending at startCol minus 1. The number format spans price through Total,
            // plus column G.
            string beginCurrentMoney = ImportUtils.ConvertIndexToColunmName(startCol - 2);
            currenntMoneyCols.Add(string.Format(beginCurrentMoney + "{0}:{1}{0}", row, tempCol));
            currenntMoneyCols.Add(string.Format("G{0}", row));
            ImportUtils.FormatRange(sheet, currenntMoneyCols.ToArray(), "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
            ImportUtils.DecoratorRange(sheet, new string[] { tempCol + row.ToString() }, System.Drawing.Color.WhiteSmoke);
        }

        /// <summary>
        /// Writes the block headers. For each non-null item, five columns start from startCol, with
        /// row 2 merged across the block and holding counterAbb, and row 3 holding the five
        /// captions. It returns the index right after the last block, for example 20 for startCol
        /// 10 and two items.
        /// </summary>
        private int FillCounterHeader(List<PRItemVO> list, Worksheet sheet)
        {
            int row = 3;
            int counter = startCol;
            for (int i = 0; i < list.Count; i++)
            {
                PRItemVO PRItemVO = list[i];
                if (PRItemVO != null)
                {
                    string columnProposedQty = ImportUtils.ConvertIndexToColunmName(counter++);
                    string columnRequestedQty = ImportUtils.ConvertIndexToColunmName(counter++);
                    string columnColApproved = ImportUtils.ConvertIndexToColunmName(counter++);
                    string columnOrderedQty = ImportUtils.ConvertIndexToColunmName(counter++);
                    string columnRemainedQty = ImportUtils.ConvertIndexToColunmName(counter++);
                    string mergedCell = columnProposedQty + (row - 1).ToString() + ":" + columnRemainedQty + (row - 1).ToString();
                    sheet[mergedCell].Merge();
                    sheet[mergedCell].Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
                    ReportUtils.DecoratorRange(sheet, new string[] { mergedCell }, System.Drawing.Color.LightGray);

                    string strHeader = string.Empty;
                    strHeader += (PRItemVO).counterAbb.ToString();

                    sheet.Cells[columnProposedQty + (row - 1).ToString()].SetValue(strHeader);
                    sheet.Cells[columnProposedQty + row.ToString()].SetValue(ProposedQty);
                    sheet.Columns[columnProposedQty].AutoFitColumns();

                    sheet.Cells[columnRequestedQty + row.ToString()].SetValue(RequestedQty);
                    sheet.Columns[columnRequestedQty].AutoFitColumns();

                    sheet.Cells[columnColApproved + row.ToString()].SetValue(ApprovedQty);
                    sheet.Columns[columnColApproved].AutoFitColumns();

                    sheet.Cells[columnOrderedQty + row.ToString()].SetValue(OrderQty);
                    sheet.Columns[columnOrderedQty].AutoFitColumns();

                    sheet.Cells[columnRemainedQty + row.ToString()].SetValue(OrderPOQty);
                    sheet.Columns[columnRemainedQty].AutoFitColumns();
                }
            }

            return counter;
        }

        /// <summary>
        /// Does nothing unless data is non-empty and sheet is non-null. Row 2 holds the selection
        /// hint and block captions, row 3 the column headers, and SKU rows start at row 4.
        /// </summary>
        public void ExportData(List<PRItemVO> data, Worksheet sheet, FieldSortOrder sortOrder = FieldSortOrder.Ascending, Action callBack = null)
        {
            if (data != null && data.Count > 0 && sheet != null)
            {
                List<string> colls = new List<string>();
                Dictionary<string, string> maps = new Dictionary<string, string>();

                int initRow = 3;
                // Store columns come first; maps receives each store's column name for the SKU
                // rows, and counter is the next free index.
                int counter = SetDepartmentStoreHeader(sheet, data, maps, initRow);
                string[] genCol = { sapCode, materialDesciption, barcode, origin, price, status };
                string tempCol = string.Empty;
                foreach (string str in genCol)
                {
                    tempCol = ReportUtils.ConvertIndexToColunmName(counter++);
                    sheet.Cells[tempCol + initRow.ToString()].SetValue(str);
                    colls.Add(tempCol);

                    // Description gets the widest column; barcode, price and status get a medium
                    // width; the rest keep the default.
                    if (str.Equals(materialDesciption))
                    {
                        sheet.Columns[tempCol].Width = 800;
                    }
                    else if (str.Equals(barcode) || str.Equals(price) || str.Equals(status))
                    {
                        sheet.Columns[tempCol].Width = 400;
                    }
                }

                // Publishes the first block index for both fill methods. For example, with two
                // stores the header returns 4, the six product columns take 4 to 9, and startCol
                // becomes 10.
                startCol = counter;
                counter = FillCounterHeader(data, sheet);
                tempCol = ImportUtils.ConvertIndexToColunmName(counter);
                sheet.Cells[tempCol + initRow.ToString()].SetValue(total);
                sheet.Columns[tempCol].AutoFitColumns();

                ImportUtils.DecoratorRange(sheet, new string[] { "A" + initRow.ToString() + ":" + tempCol + initRow.ToString() }, System.Drawing.Color.WhiteSmoke);

                // Flattens every item's details so SKU rows cover all request items.
                List<PRItemDetailVO> lst = new List<PRItemDetailVO>();

                for (int i = 0; i < data.Count; i++)
                {
                    List<PRItemDetailVO> details = data[i].details;

                    if (details != null)
                    {
                        for (int j = 0; j < details.Count; j++)
                        {
                            PRItemDetailVO detail = details[j];
                            lst.Add(detail);
                        }
                    }
                }
                if (lst.Count > 0)
                {
                    IEnumerable<IGrouping<string, PRItemDetailVO>> list = null;

                    // GroupBy keeps the order in which keys first appear, so sorting before
                    // grouping orders the rows by SKU.
                    if (sortOrder == FieldSortOrder.Ascending)
                    {
                        list = lst.OrderBy(x => x.sku).GroupBy(x => x.sku, x => x);

                    }
                    else
                    {
                        list = lst.OrderByDescending(x => x.sku).GroupBy(x => x.sku, x => x);

                    }

                    // Each group becomes one row, and the group's first detail supplies the
                    // product values.
                    for (int i = 0; i < list.Count(); i++)
                    {
                        initRow++;

                        int index = 0;

                        PRItemDetailVO PRItemDetailVO = list.ElementAtOrDefault(i).ElementAtOrDefault(index);

                        if (PRItemDetailVO != null)
                        {
                            String parsonCode = PRItemDetailVO.departmentStore;
                            String sku = PRItemDetailVO.sku;
                            String divisionCode = PRItemDetailVO.elredexCode;
                            String productName = PRItemDetailVO.itemNameEn;
                            Decimal orginalPrice = PRItemDetailVO.price;
                            String barCode = PRItemDetailVO.barcode;
                            String origin = PRItemDetailVO.countryOrg;

                            // Each detail writes its elredexCode into its store's column, and a
                            // later detail for the same store overwrites an earlier one. A
                            // detail's departmentStore must be among the item-level stores mapped
                            // in the header, or the dictionary lookup throws KeyNotFoundException.
                            foreach (PRItemDetailVO item in list.ElementAtOrDefault(i))
                            {
                                parsonCode = item.departmentStore;
                                divisionCode = item.elredexCode;

                                if (parsonCode != null)
                                {
                                    sheet.Cells[maps[parsonCode] + initRow.ToString()].SetValue(divisionCode);
                                }
                            }

                            // Five values fill the first five product columns in order; the status
                            // column stays empty.
                            object[] genContent = { sku, productName, barCode, origin, orginalPrice };
                            for (int j = 0; j < genContent.Length; j++)
                            {
                                sheet.Cells[colls[j] + initRow.ToString()].SetValue(genContent[j]);
                            }

                            // All request items are passed, so the row gets every block, with
                            // zeros where an item lacks this SKU.
                            FillCounter(data, sku, sheet, initRow);
                        }
                    }

                    // Decorates header and SKU rows from column A through the status column; block
                    // cells were colored in FillCounter.
                    ImportUtils.DecoratorRange(sheet, new string[] { "A3:" + colls.Last() + initRow.ToString() }, System.Drawing.Color.WhiteSmoke);

                }

                // Runs only when a callback is passed here directly; the file overload passes
                // none.
                if (callBack != null)
                {
                    callBack();
                }
            }
        }

        /// <summary>
        /// Writes the red selection hint in A2 and one column per distinct non-null
        /// departmentStore, in first-seen order, starting at index 2. It returns the index after
        /// the last store column: 4 for two stores, 2 for none.
        /// </summary>
        private int SetDepartmentStoreHeader(Worksheet sheet, List<PRItemVO> data, Dictionary<string, string> maps, int row)
        {
            sheet.Cells["A2"].SetValue(Select);
            sheet.Cells["A2"].Font.Color = System.Drawing.Color.Red;
            int counter = 1;

            List<string> list = new List<string>();
            foreach (PRItemVO PRItemVO in data)
            {
                string parson = PRItemVO.departmentStore;
                // Skipping repeats keeps maps.Add below from meeting the same key twice.
                if (parson != null && !list.Contains(parson))
                {
                    list.Add(parson);
                }
            }

            string tempCol = string.Empty;
            foreach (string str in list)
            {
                counter++;
                tempCol = ReportUtils.ConvertIndexToColunmName(counter);
                sheet.Cells[tempCol + row.ToString()].SetValue(str);
                sheet.Columns[tempCol].ColumnWidth = 400;
                maps.Add(str, tempCol);
            }

            counter++;

            return counter;
        }
    }
}
