/*
 * Writes a sheet with descriptive headers in B to H, one counter column per item in data labelled
 * by its counter abbreviation, and a total column, then one row per distinct SKU found across all
 * items' details. ExportData pools and groups the details by SKU, fills the descriptive cells from
 * each group's first detail, and calls FillCounter to put every item's summed quantity for that
 * SKU in the item's column plus a Sum formula. Counter columns are placed from the inherited
 * startCol field. All data is read by reflection through fixed property names.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Procurement.Infrastructure.Utils;

namespace BriviRen.Procurement.Services.Impl
{
    /// <summary>
    /// The IDS distributor export, also exported under the planning contract name; it rebuilds
    /// the sheet with a fixed column layout instead of the base class's layout that depends on how
    /// many stores there are. It raises the base class's OnError and OnSuccess.
    /// </summary>
    [Export("IDS")]
    [Export("PPExportIDSValidationService")]
    public class ExportIDSServicesImpl : ExportIDSValidationServicesImpl
    {
        /// <summary>
        /// A null or empty list does nothing: no file is written and neither handler is called.
        /// Otherwise the sheet is filled and callBack runs before the save, so callBack runs even
        /// when saving fails.
        /// </summary>
        public override void ExportData(IList data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
        {
            if (data != null && data.Count > 0)
            {
                Workbook workbook = new Workbook();
                workbook.CreateNewDocument();
                Worksheet sheet = workbook.Worksheets.ElementAtOrDefault(0);

                if (sheet != null)
                {
                    // Row 3 is the header row and each row from 4 on holds one SKU; column H gets
                    // a header but no data row writes a value under it.
                    sheet.Cells["B3"].SetValue(parsonCode);
                    sheet.Cells["C3"].SetValue(sapCode);
                    sheet.Cells["D3"].SetValue(materialDesciption);
                    sheet.Cells["E3"].SetValue(barcode);
                    sheet.Cells["F3"].SetValue(origin);
                    sheet.Cells["G3"].SetValue(price);
                    sheet.Cells["H3"].SetValue(status);
                    sheet.Columns["D"].Width = 800;
                    ImportUtils.Operator(new string[] { "B", "C", "E", "F", "G", "H" }, x => { sheet.Columns[x].Width = 400; });
                    // Counter columns sit at startCol plus the item's index in data, using the
                    // field's value at call time; the inherited worksheet overload of ExportData
                    // reassigns startCol, so on an instance that ran it first these columns move.
                    FillCounterHeader(data, sheet);

                    // The total column follows the last counter column: with startCol 9 and three
                    // items the counters use indexes 9, 10 and 11 and the total uses 12.
                    string fisrtOfTotal = ImportUtils.ConvertIndexToColunmName(startCol + data.Count);
                    string totalCell = string.Format("{0}3", fisrtOfTotal);
                    sheet.Cells[totalCell].SetValue(total);
                    sheet.Columns[fisrtOfTotal].Width = 400;

                    ImportUtils.DecoratorRange(sheet, new string[] { "B3:" + totalCell }, Color.WhiteSmoke, BorderLineStyle.Thin);
                    // Details of every item are pooled so that a SKU ordered by several items gets
                    // a single row.
                    List<object> listAll = new List<object>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        object item = data[i];
                        IList details = item.GetType().GetProperty("details").GetValue(item, null) as IList;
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
                        if(sortOrder == FieldSortOrder.Ascending)
                        {
                            // GroupBy yields keys in order of first appearance, so sorting before
                            // grouping puts the groups, and thus the rows, in SKU order.
                            filterData = listAll.OrderBy(x => x.GetType().GetProperty("sku").GetValue(x, null) as string).GroupBy(x => x.GetType().GetProperty("sku").GetValue(x, null) as string);
                        }
                        else
                        {
                            filterData = listAll.OrderByDescending(x => x.GetType().GetProperty("sku").GetValue(x, null) as string).GroupBy(x => x.GetType().GetProperty("sku").GetValue(x, null) as string);
                        }                        

                        // filterData is a deferred query, so Count() and ElementAtOrDefault rerun
                        // the sort and grouping on each call.
                        for (int index = 0; index < filterData.Count(); index++)
                        {
                            // Group index 0 goes to row 4, just under the header; the fifth SKU
                            // goes to row 8.
                            int r = index + 4;
                            // Descriptive cells come from the group's first detail only; the other
                            // details with this SKU count only through their quantities in
                            // FillCounter.
                            object item = filterData.ElementAtOrDefault(index).ElementAtOrDefault(0);
                            if (item != null)
                            {
                                string sku = item.GetType().GetProperty("sku").GetValue(item, null) as string;
                                string parsoncode = item.GetType().GetProperty("elredexCode").GetValue(item, null) as string;
                                string goodName = item.GetType().GetProperty("itemNameEn").GetValue(item, null) as string;
                                decimal? price = item.GetType().GetProperty("price").GetValue(item, null) as decimal?;
                                string barcode = item.GetType().GetProperty("barcode").GetValue(item, null) as string;
                                string countryorg = item.GetType().GetProperty("countryOrg").GetValue(item, null) as string;
                                sheet.Cells[string.Format("B{0}", r)].SetValue(parsoncode);
                                sheet.Cells[string.Format("C{0}", r)].SetValue(sku);
                                sheet.Cells[string.Format("D{0}", r)].SetValue(goodName);
                                sheet.Cells[string.Format("E{0}", r)].SetValue(barcode);
                                sheet.Cells[string.Format("F{0}", r)].SetValue(countryorg);
                                sheet.Cells[string.Format("G{0}", r)].SetValue(price);
                                ImportUtils.DecoratorRange(sheet, new string[] { string.Format("B{0}:H{0}", r) }, Color.WhiteSmoke, BorderLineStyle.Thin);
                                FillCounter(data, sku, sheet, r);
                            }
                        }
                    }
                }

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
        /// Fills one SKU row with per-item quantities and a total. Item i always writes to column
        /// startCol + i, the same column FillCounterHeader labelled, so a null item leaves its
        /// column empty instead of shifting later ones.
        /// </summary>
        private void FillCounter(IList list, string sku, Worksheet sheet, int row)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                object item = list[i];
                if (item != null)
                {
                    IList details = item.GetType().GetProperty("details").GetValue(item, null) as IList;
                    
                    List<object> filterDetail = new List<object>();
                    // An item without a details list gets 0, as the flattening loop skips it.
                    // Every detail is assumed to have a non-null SKU, or this throws.
                    for (int p = 0; details != null && p < details.Count; p++)
                    {
                        object detail = details[p];
                        if ((detail.GetType().GetProperty("sku").GetValue(detail, null) as string).Equals(sku))
                        {
                            filterDetail.Add(detail);
                        }
                    }

                    string column = ImportUtils.ConvertIndexToColunmName(startCol + i);
                    string cell = string.Format("{0}{1}", column, row);
                    if (filterDetail != null && filterDetail.Count > 0)
                    {
                        // Sum skips null quantities, so matching details with 3 and 4 give 7, and
                        // 3 and null give 3.
                        sheet.Cells[cell].SetValue(filterDetail.Sum(x => x.GetType().GetProperty("quantity").GetValue(x, null) as decimal?));
                    }
                    else
                    {
                        sheet.Cells[cell].SetValue(0);
                    }
                    ImportUtils.DecoratorRange(sheet, new string[] { cell }, Color.WhiteSmoke, BorderLineStyle.Thin);
                }
            }
            // The total is a live formula over the counter cells, so later edits to them change
            // it; with startCol 9, two items and row 5 it sums indexes 9 to 10 into the cell at
            // index 11.
            string firstcell = ImportUtils.ConvertIndexToColunmName(startCol);
            string lastcell = ImportUtils.ConvertIndexToColunmName(startCol + list.Count - 1);
            string totalcolumn = ImportUtils.ConvertIndexToColunmName(startCol + list.Count);
            
            string formula = string.Format("{0}{1}", totalcolumn, row);
            sheet.Cells[formula].Formula = string.Format("=Sum({0}{1}:{2}{1})", firstcell, row, lastcell);
            ImportUtils.DecoratorRange(sheet, new string[] { formula }, Color.WhiteSmoke, BorderLineStyle.Thin);
            List<string> areas = new List<string>();
            areas.Add(string.Format("I{0}:{1}{0}", row, totalcolumn));
            areas.Add(string.Format("G{0}", row));
            ImportUtils.FormatRange(sheet, areas.ToArray(), "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
        }

        /// <summary>
        /// Writes each non-null item's counterAbb, turned to text with ToString, in row 3 at column
        /// startCol + i and widens that column.
        /// </summary>
        private void FillCounterHeader(IList list, Worksheet sheet)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                object item = list[i];
                if (item != null)
                {
                    string column = ImportUtils.ConvertIndexToColunmName(startCol + i);
                    string cell = string.Format("{0}{1}", column, 3);
                    sheet.Columns[column].Width = 400;
                    string counterNameAbb = string.Empty;
                    counterNameAbb += item.GetType().GetProperty("counterAbb").GetValue(item, null).ToString();
                    sheet.Cells[cell].SetValue(counterNameAbb);
                }
            }
        }
    }
}
