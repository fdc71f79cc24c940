/*
 * Helpers for reading and styling DevExpress worksheets during import: they find a header column
 * by its text, turn 1-based column numbers into letter names, copy and decorate cell ranges, and
 * regroup detail rows into one PRItemVO per counter. The column search and copy both depend on
 * ConvertIndexToColunmName to build A1-style addresses. A MEF-exported value converter turns
 * purchase-order status codes into display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DevExpress.Spreadsheet;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using System.ComponentModel.Composition;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Procurement.Infrastructure.Utils
{
    public class ImportUtils
    {
        /// <summary>
        /// The 26 column letters, indexed from zero, used as the digits of a base-26 column name.
        /// </summary>
        readonly static char[] chars = new[]{'A','B','C','D','E','F','G','H',
        'I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z'};
        /// <summary>
        /// Returns the 1-based column number whose cell in the given row contains colText, or -1 if
        /// either argument is null or nothing matches.
        /// </summary>
        public static int FindColunmIndex(Worksheet sheet, int rowIndex, string colText)
        {
            int location = -1;
            if (colText != null && sheet != null)
            {
                // Only the first 500 columns (A through SR) are scanned.
                int lenextTable = 500;
                for (int index = 1; index <= lenextTable; index++)
                {
                    var columnName = ConvertIndexToColunmName(index);
                    // The match is a case-insensitive substring test on the trimmed cell text, so
                    // "qty" also matches a "Approved Qty" header.
                    var value = sheet.Cells[string.Format("{0}{1}", columnName, rowIndex)].Value.ToString().Trim().ToLower();
                    if (value.Contains(colText.ToLower()))
                    {
                        // The loop does not stop at a match, so when several headers contain the
                        // text the rightmost one wins.
                        location = index;
                    }
                }
            }
            
            return location;
        }

        /// <summary>
        /// Same search as FindColunmIndex, but returns the letter name, or null when no column
        /// matches.
        /// </summary>
        public static string FindColunmName(Worksheet sheet, int rowIndex, string colText)
        {
            string colName = null;
            int index = FindColunmIndex(sheet, rowIndex, colText);
            if (index != -1)
            {
                colName = ConvertIndexToColunmName(index);
            }
            return colName;
        }

        /// <summary>
        /// Expects a 1-based column number. Example: 28 becomes 27, 27 / 26 = 1 gives the prefix
        /// "A" and 27 % 26 = 1 gives "B", so the result is "AB"; 26 becomes 25, the prefix is 0 and
        /// the result is "Z".
        /// </summary>
        public static string ConvertIndexToColunmName(int index)
        {
            index--;
            int firstIndex = index / 26;
            if (firstIndex > 0)
            {
                return ConvertIndexToColunmName(firstIndex) + chars[index % 26];
            }
            else
            {
                return chars[index % 26].ToString();
            }
        }

        /// <summary>
        /// The source's data range is pasted with all content and formatting into the target
        /// starting at A2, leaving row 1 of the target free.
        /// </summary>
        public static void CopyFrom(Worksheet targetSheet, Worksheet sourceSheet)
        {
            var range = sourceSheet.GetDataRange();
            var lastRowIndex = range.RowCount;
            // The target address is built from the range sizes: a data range of 10 rows and 3
            // columns gives "A2:C10".
            var lastColumnIndex = ConvertIndexToColunmName(range.ColumnCount);
            targetSheet[string.Format("A2:{0}{1}", lastColumnIndex, lastRowIndex)].CopyFrom(range, PasteSpecial.All);
        }

        /// <summary>
        /// Runs the action once for each item, in enumeration order.
        /// </summary>
        public static void Operator(IEnumerable<string> range, Action<string> action)
        {
            foreach (string item in range)
            {
                action(item);
            }
        }

        /// <summary>
        /// Each address in ranges gets black borders on all sides in the given line style (thin
        /// unless stated) and the given fill color.
        /// </summary>
        public static void DecoratorRange(Worksheet worksheet, string[] ranges, Color backgroundColor, BorderLineStyle style = BorderLineStyle.Thin)
        {
            foreach (string rang in ranges)
            {
                var range = worksheet[rang];
                range.Borders.SetAllBorders(Color.Black, style);
                range.Fill.BackgroundColor = backgroundColor;
            }
        }

        /// <summary>
        /// Applies the same number format string to every listed range.
        /// </summary>
        public static void FormatRange(Worksheet worksheet, string[] ranges, string format)
        {
            foreach (string rang in ranges)
            {
                var range = worksheet[rang];
                range.NumberFormat = format;
            }
        }

        /// <summary>
        /// Groups planning rows by counterCode in order of first appearance, giving one PRItemVO
        /// per counter with a detail for each row.
        /// </summary>
        public static List<PRItemVO> Build(List<PPItemDetailVO> list)
        {
            var targetList = new List<PRItemVO>();
            var resultList = list.GroupBy(x => x.counterCode);
            for (int i = 0; i < resultList.Count(); i++)
            {
                var o = resultList.ElementAt(i);

                PRItemVO itemVO = new PRItemVO();
                // Counter abbreviation and brand come from the first row of the group only.
                itemVO.counterAbb = o.First().counterAbb;
                itemVO.counterBrand = o.First().counterBrand;
                List<PRItemDetailVO> newDetails = new List<PRItemDetailVO>();
                for (int j = 0; j < o.Count(); j++)
                {
                    var p = o.ElementAt(j);
                    PRItemDetailVO detailVO = new PRItemDetailVO();
                    // The ordered quantity of the planning row becomes the approved quantity of
                    // the request detail.
                    detailVO.approvedQty = p.orderedQty;
                    detailVO.barcode = p.barcode;
                    detailVO.sku = p.sku;
                    // The Vietnamese item name is stored in the itemNameEn field.
                    detailVO.itemNameEn = p.itemNameVn;
                    detailVO.countryOrg = p.countryOrg;
                    detailVO.elredexCode = p.elredexCode;
                    detailVO.elredexPrice = p.elredexPrice;
                    detailVO.price = p.price;
                    newDetails.Add(detailVO);
                }
                itemVO.details = new List<PRItemDetailVO>(newDetails);
                targetList.Add(itemVO);
            }

            return targetList;
        }

        /// <summary>
        /// Same grouping for request details, but the groups are sorted by counterCode first and
        /// more fields are carried over.
        /// </summary>
        public static List<PRItemVO> Build(List<PRItemDetailVO> list)
        {
            var targetList = new List<PRItemVO>();
            //***************Sorting items by counter designation***************
            var resultList = list.OrderBy(x => x.counterCode).GroupBy(x => x.counterCode);
            for (int i = 0; i < resultList.Count(); i++)
            {
                var o = resultList.ElementAt(i);
                PRItemVO itemVO = new PRItemVO();
                itemVO.counterAbb = o.First().counterAbb;
                itemVO.counterBrand = o.First().counterBrand;
                List<PRItemDetailVO> newDetails = new List<PRItemDetailVO>();
                for (int j = 0; j < o.Count(); j++)
                {
                    var p = o.ElementAt(j);
                    var detailVO = new PRItemDetailVO();
                    detailVO.approvedQty = p.approvedQty;
                    // The detail's upc value becomes the barcode.
                    detailVO.barcode = p.upc;
                    detailVO.sku = p.sku;
                    detailVO.itemNameEn = p.itemNameEn;
                    detailVO.countryOrg = p.countryOrg;
                    detailVO.elredexCode = p.elredexCode;
                    detailVO.elredexPrice = p.elredexPrice;
                    detailVO.price = p.price;
                    detailVO.suggestedQty = p.suggestedQty;
                    detailVO.requestQty = p.requestQty;
                    detailVO.approveComment = p.approveComment;
                    detailVO.departmentStore = p.departmentStore;
                    // The item takes the departmentStore of the first detail in the group whose
                    // value is not null.
                    if (itemVO.departmentStore == null)
                    {
                        itemVO.departmentStore = p.departmentStore;
                    }
                    newDetails.Add(detailVO);
                }
                itemVO.details = new List<PRItemDetailVO>(newDetails);
                targetList.Add(itemVO);

            }

            return targetList;

        }
    }

    /// <summary>
    /// Exported to MEF under the contract name "poStatusConverter" so that views can import it by
    /// that name.
    /// </summary>
    [Export("poStatusConverter")]
    public class POStatusConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType,
             object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            try
            {
                // A value that is not a boxed int, including null, throws here; the exception is
                // logged under the "Procurement" category and an empty string is returned.
                var status = (int)value;
                if (status == 0)
                {
                    result = "Open";
                }
                else if (status == 1)
                {
                    result = "Partial";
                }
                else if (status == 2)
                {
                    result = "Received";
                }
                else
                {
                    // Any status other than 0, 1 or 2 is shown as "Closed".
                    result = "Closed";
                }
            }
            catch (Exception ex)
            {

                Logger.Write(ex, "Procurement");
            }

            return result;
        }

        /// <summary>
        /// The conversion is one-way: whatever the input, a new empty object is returned.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType,
           object parameter, System.Globalization.CultureInfo culture)
        {
            return new object();
        }
    }

}
