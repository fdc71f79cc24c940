/*
 * Builds a per-SKU validation sheet: a column per distinct department store holding store codes,
 * six descriptive columns, one column per non-null item in data with summed approved quantities,
 * then a total and an approved comment. The worksheet overload of ExportData drives the layout:
 * SetDepartmentStoreHeader decides where the descriptive columns begin, and the positions found
 * after them are stored in startCol and priceColumn, which FillCounterHeader and FillCounter read,
 * so that call must set them before the helpers run. Rows 1 and 2 above each counter column get
 * Value and Unit formulas over the data rows. The file overload wraps this in a new workbook,
 * saves it and reports through OnError or OnSuccess.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Common.Report;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BriviRen.Procurement.Services.Impl
{
    [Export("PRExportIDSValidationService")]
    public class ExportIDSValidationServicesImpl : IExportService
    {

        protected string parsonCode = "DEPARTMENT STORE CODE";

        protected string sapCode = "SAP code";

        protected string materialDesciption = "Material Description";

        protected string price = "Price (RSP) w VAT";

        protected string status = "Tinh trang hang";

        protected string total = "Total";
        /// <summary>
        /// {0} is a counter column and {1} the current row, giving that column's sum from row 4,
        /// the first data row, down to the row.
        /// </summary>
        const string unitFormular = "=SUM({0}4:{0}{1})";
        const string unit = "Unit";
        /// <summary>
        /// {0} is priceColumn, {1} the current row and {2} the counter column; the sum of price
        /// times quantity over rows 4 to that row is divided by 10^6 and then by 1.1 as written.
        /// </summary>
        const string valueFormular = "=SUMPRODUCT(${0}$4:${0}${1},{2}$4:{2}${1})/10^6/1.1";
        const string value = "Value";
        const string approvedComment = "Approved Comment";
        const string RequestedQty = "Requested Qty";
        protected string barcode = "Barcode";

        protected string origin = "Origin";

        private string priceColumn = "I";

        private string propertyDepartmentStore = "departmentStore";

        private string propertyDetail = "details";

        private string propertySKU = "sku";

        private string propertyDepartmentStoreCode = "elredexCode";

        private string propertyMaterialDescription = "itemNameEn";

        private string propertyPrice = "price";

        private string propertyBarcode = "barcode";
        private string propertyCountryOrg = "countryOrg";

        private string propertyRequestQuantity = "requestQty";

        private string propertySuggestedQuantity = "suggestedQty";

        private string propertyApprovedQuantity = "approvedQty";

        private string propertyApprovedComment = "approveComment";

        private string propertyCounterAbb = "counterAbb";

        /// <summary>
        /// Index of the first counter column; the worksheet overload overwrites it with the column
        /// after the six descriptive ones, and the instance keeps that value afterwards.
        /// </summary>
        protected int startCol = 9;

        private int delta = 3;

        public EventHandler<ExportIOViolation> OnError { get; set; }

        public EventHandler<EventArgs> OnSuccess { get; set; }

        /// <summary>
        /// Builds the sheet through the worksheet overload without a callback, then runs callBack
        /// before saving. If no worksheet is found the overload does nothing and the empty workbook
        /// is still saved.
        /// </summary>
        public virtual void ExportData(IList data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
        {
            if (data != null && data.Count > 0)
            {
                Workbook workbook = new Workbook();
                workbook.CreateNewDocument();
                Worksheet sheet = workbook.Worksheets.ElementAtOrDefault(0);
                ExportData(data, sheet, sortOrder, null);

                if (callBack != null)
                {
                    callBack();
                }
                try
                {
                    workbook.SaveDocument(fileName);
                }
                catch (IOException ex)
                {
                    if (OnError != null)
                    {
                        OnError(this, new ExportIOViolation() { Exception = ex });
                        // The return only happens when a handler is attached. With no handler the
                        // IOException is passed on to the caller and OnSuccess is not raised.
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
        /// Fills one SKU row: for each non-null item, its summed approvedQty for this SKU goes in
        /// the next counter column, then the total formula and the comment go after the last
        /// counter. Columns advance only for non-null items, as in FillCounterHeader, so the values
        /// line up with the headers.
        /// </summary>
        private void FillCounter(IList list, string sku, Worksheet sheet, int row)
        {
            decimal sumApproved = 0;
            int colStart = startCol;
            string formula = "=Sum(";
            object approvedComment = null;
            for (int i = 0; i < list.Count; ++i)
            {
                object item = list[i];
                if (item != null)
                {
                    IList details = item.GetType().GetProperty(propertyDetail).GetValue(item, null) as IList;

                    List<object> filterDetail = new List<object>();
                    for (int p = 0; details != null && p < details.Count; p++)
                    {
                        object detail = details[p];
                        if ((detail.GetType().GetProperty(propertySKU).GetValue(detail, null) as string).Equals(sku))
                        {
                            filterDetail.Add(detail);
                        }
                    }

                    string column = ImportUtils.ConvertIndexToColunmName(colStart++);
                    
                    if (filterDetail != null && filterDetail.Count > 0)
                    {
                        // Sum skips nulls, so matching details with 3 and null give 3.
                        var quantity = filterDetail.Sum(x => x.GetType().GetProperty(propertyApprovedQuantity).GetValue(x, null) as decimal?);
                        sheet.Cells[column + row.ToString()].SetValue(quantity);
                        if (quantity.HasValue)
                        {
                            sumApproved += quantity.Value;
                            // The comment comes from the item's first matching detail; each later
                            // item with a match overwrites it, so the row shows the comment of the
                            // last such item in list order.
                            var approvedCommentFilter = filterDetail.ElementAtOrDefault(0);
                            if (approvedCommentFilter != null)
                            {
                                approvedComment = approvedCommentFilter.GetType().GetProperty(propertyApprovedComment).GetValue(approvedCommentFilter, null);
                            }
                        }
                    }
                    else
                    {
                        sheet.Cells[column + row.ToString()].SetValue(0);
                    }
                    formula += column + row.ToString() + ",";
                    ImportUtils.DecoratorRange(sheet, new string[] { column + row.ToString() }, Color.WhiteSmoke, BorderLineStyle.Thin);
                    // Rows 2 and 1 of this column are rewritten on every SKU row with the current
                    // row as the end, so after the last SKU they cover row 4 through the last data
                    // row.
                    sheet.Cells[column + 2.ToString()].Formula = string.Format(unitFormular, column, row);
                    sheet.Cells[column + 1.ToString()].Formula = string.Format(valueFormular, priceColumn, row,column);
                    ImportUtils.FormatRange(sheet, new string[] { column + 2.ToString(), column + 1.ToString() }, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
                }
            }
            
            // Each counter cell was appended with a trailing comma; replacing the last comma with
            // a closing parenthesis leaves a comma-separated list of this row's counter cells
            // inside Sum.
            formula = formula.Substring(0, formula.Length - 1) + ")";
            // colStart is now one past the last counter column written, the same Total column that
            // FillCounterHeader returned to the worksheet overload.
            string firstcell = ImportUtils.ConvertIndexToColunmName(colStart);
            string formulaCell = string.Format("{0}{1}", firstcell, row);
            sheet.Cells[formulaCell].Formula = formula;
            
            
            ImportUtils.DecoratorRange(sheet, new string[] { formulaCell }, Color.WhiteSmoke, BorderLineStyle.Thin);
            string divider = ImportUtils.ConvertIndexToColunmName(colStart + 1);
            sheet.Cells[divider + row.ToString()].SetValue(approvedComment);
            // The comment cell turns red with white text when the live total no longer equals the
            // approved sum computed here; with approved 10 and 5 the rule is the Sum formula
            // followed by <> 15, so an edit that changes the total triggers it.
            var condition = sheet.ConditionalFormattings.AddFormulaExpressionConditionalFormatting(sheet[string.Format("{0}{1}", divider, row)], formula + " <> " + sumApproved);
            condition.Formatting.Fill.BackgroundColor = Color.Red;
            condition.Formatting.Font.Color = Color.White;
            List<string> areas = new List<string>();
            // startCol - 2 is the price column, since the descriptive columns end with price and
            // status just before the first counter; the format runs from price through the comment
            // column, plus the fixed cell G.
            string before = ImportUtils.ConvertIndexToColunmName(startCol - 2);
            areas.Add(string.Format(before + "{0}:{1}{0}", row, divider));
            areas.Add(string.Format("G{0}", row));
            ImportUtils.FormatRange(sheet, areas.ToArray(), "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
            ImportUtils.DecoratorRange(sheet, new string[] { firstcell + row.ToString(),divider + row.ToString() }, Color.WhiteSmoke, BorderLineStyle.Thin);
        }

        /// <summary>
        /// Writes each non-null item's counterAbb in row 3 from startCol onward, with null items
        /// taking no column, and returns the index after the last one, where the Total header goes.
        /// </summary>
        private int FillCounterHeader(IList list, Worksheet sheet)
        {
            int colStart = startCol;
            for (int i = 0; i < list.Count; ++i)
            {
                object item = list[i];
                if (item != null)
                {
                    string column = ImportUtils.ConvertIndexToColunmName(colStart++);

                    string counterNameAbb = string.Empty;
                    counterNameAbb = item.GetType().GetProperty(propertyCounterAbb).GetValue(item, null).ToString();
                    sheet.Cells[column + 3.ToString()].SetValue(counterNameAbb);
                    sheet.Columns[column].AutoFitColumns();
                }
            }
            return colStart;
        }

        /// <summary>
        /// Does nothing when data is empty or sheet is null, and runs callBack only after the sheet
        /// is filled. It also sets startCol and priceColumn for FillCounterHeader and FillCounter.
        /// </summary>
        public void ExportData(IList data, Worksheet sheet, FieldSortOrder sortOrder = FieldSortOrder.Ascending, Action callBack = null)
        {
            if(data != null && data.Count > 0 && sheet != null)
            {
                List<string> textData = new List<string>();
                Dictionary<string, string> maps = new Dictionary<string, string>();
                int rowStart = 3;
                // Store columns come first, from index 2; the descriptive headers start at the
                // returned index, so their position depends on how many distinct stores there are.
                int colStart = SetDepartmentStoreHeader(sheet, data, maps, rowStart);

                // textData keeps these six columns in this order; the row loop fills only the
                // first five, leaving status blank, and the last entry ends the border range.
                string[] changeBefore = { sapCode, materialDesciption, barcode, origin, price, status };
                string cellPosition = string.Empty;

                foreach (var i in changeBefore)
                {
                    cellPosition = ReportUtils.ConvertIndexToColunmName(colStart++);
                    sheet.Cells[cellPosition + rowStart.ToString()].SetValue(i);
                    textData.Add(cellPosition);
                    if (i.Equals(materialDesciption))
                    {
                        sheet.Columns[cellPosition].Width = 800;
                    }
                    else
                    {
                        sheet.Columns[cellPosition].Width = 400;
                    }
                    if (i.Equals(price))
                    {
                        priceColumn = cellPosition;
                    }
                }
                // The Unit and Value labels go in rows 2 and 1 of the status column, just left of
                // the first counter column where those formulas begin.
                cellPosition = ReportUtils.ConvertIndexToColunmName(colStart - 1);
                sheet.Cells[cellPosition + 2.ToString()].SetValue(unit);
                sheet.Cells[cellPosition + 1.ToString()].SetValue(value);
                // From here on startCol marks the first counter column, and it must be set before
                // FillCounterHeader and FillCounter read it.
                startCol = colStart;
                colStart = FillCounterHeader(data, sheet);
                
                cellPosition = ImportUtils.ConvertIndexToColunmName(colStart);
                sheet.Cells[cellPosition + rowStart.ToString()].SetValue(total);
                sheet.Columns[cellPosition].AutoFitColumns();


                cellPosition = ImportUtils.ConvertIndexToColunmName(colStart + 1);
                sheet.Cells[cellPosition + rowStart.ToString()].SetValue(approvedComment);
                sheet.Columns[cellPosition].AutoFitColumns();

                ImportUtils.DecoratorRange(sheet, new string[] { "B" + rowStart.ToString() + ":" + cellPosition + rowStart.ToString() }, Color.WhiteSmoke, BorderLineStyle.Thin);


                List<object> listAll = new List<object>();
                for (int i = 0; i < data.Count; i++)
                {
                    object item = data[i];
                    IList details = item.GetType().GetProperty(propertyDetail).GetValue(item, null) as IList;
                    if (details != null)
                    {
                        for (int p = 0; p < details.Count; p++)
                        {
                            object detail = details[p];
                            listAll.Add(detail);
                        }
                    }
                }

                if (listAll.Count > 0)
                {

                    IEnumerable<IGrouping<string, object>> filterData = null;
                    if (sortOrder == FieldSortOrder.Ascending)
                    {
                        // Sorting before GroupBy keeps the groups in SKU order, since GroupBy
                        // yields keys in order of first appearance.
                        filterData = listAll.OrderBy(x => x.GetType().GetProperty(propertySKU).GetValue(x, null) as string).GroupBy(x => x.GetType().GetProperty("sku").GetValue(x, null) as string);
                    }
                    else
                    {
                        filterData = listAll.OrderByDescending(x => x.GetType().GetProperty(propertySKU).GetValue(x, null) as string).GroupBy(x => x.GetType().GetProperty("sku").GetValue(x, null) as string);
                    }

                    for (int index = 0; index < filterData.Count(); index++)
                    {
                        rowStart++;
                        object item = filterData.ElementAtOrDefault(index).ElementAtOrDefault(0);
                        if (item != null)
                        {
                            string departmentstore = item.GetType().GetProperty(propertyDepartmentStore).GetValue(item, null) as string;
                            string sku = item.GetType().GetProperty(propertySKU).GetValue(item, null) as string;
                            string departmentstoreCode = item.GetType().GetProperty(propertyDepartmentStoreCode).GetValue(item, null) as string;
                            string materialDescription = item.GetType().GetProperty(propertyMaterialDescription).GetValue(item, null) as string;
                            decimal? price = item.GetType().GetProperty(propertyPrice).GetValue(item, null) as decimal?;
                            string barcode = item.GetType().GetProperty(propertyBarcode).GetValue(item, null) as string;
                            string countryorg = item.GetType().GetProperty(propertyCountryOrg).GetValue(item, null) as string;

                            // Each detail writes its store code in its store's column on this row;
                            // a store named by a detail but by no item in data has no entry in
                            // maps, and the lookup throws. When several details share a store, the
                            // last one's code remains.
                            foreach (var x in filterData.ElementAtOrDefault(index))
                            {
                                departmentstore = x.GetType().GetProperty(propertyDepartmentStore).GetValue(x, null) as string;
                                departmentstoreCode = x.GetType().GetProperty(propertyDepartmentStoreCode).GetValue(x, null) as string;
                                if (departmentstore != null)
                                {
                                    sheet.Cells[maps[departmentstore] + rowStart.ToString()].SetValue(departmentstoreCode);
                                }
                                
                            }
                            
                            object[] orderedBefore = {sku, materialDescription, barcode, countryorg, price};

                            for (int j = 0; j < orderedBefore.Length; j++)
                            {
                                sheet.Cells[textData[j] + rowStart.ToString()].SetValue(orderedBefore[j]);
                            }
                            FillCounter(data, sku, sheet, rowStart);
                        }
                    }
                    
                    // The border runs from B3 to the status column on the last data row; counter,
                    // total and comment cells get their borders in FillCounter.
                    ImportUtils.DecoratorRange(sheet, new string[] { "B3:" + textData.Last() + rowStart.ToString() }, Color.WhiteSmoke, BorderLineStyle.Thin);
                }
                if (callBack != null)
                {
                    callBack();
                }
            }
        }

        /// <summary>
        /// Collects the distinct non-null departmentStore names of the items in first-seen order,
        /// writes them in the given row at column indexes 2, 3 and so on, and records each name's
        /// column in maps. Stores A, B, A use indexes 2 and 3 and return 4; with no stores it
        /// returns 2.
        /// </summary>
        private int SetDepartmentStoreHeader(Worksheet sheet, IList data, Dictionary<string, string> maps, int row)
        {
            int startColumn = 1;
            string firstcell = string.Empty;
            List<string> listAll = new List<string>();
            foreach (var item in data)
            {
                string departmentstore = item.GetType().GetProperty(propertyDepartmentStore).GetValue(item, null) as string;
                if (departmentstore != null && !listAll.Contains(departmentstore))
                {
                    listAll.Add(departmentstore);
                }

            }
            
            foreach (var x in listAll)
            {
                startColumn++;
                firstcell = ReportUtils.ConvertIndexToColunmName(startColumn);
                sheet.Cells[firstcell + row.ToString()].SetValue(x);
                maps.Add(x, firstcell);
            }
            startColumn++;
            return startColumn;
        }
    }
}
