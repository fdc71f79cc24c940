/*
 * Provides shared helpers for building report spreadsheets with the DevExpress Worksheet API.
 * These cover formatting, borders, fills, fonts, alignment and widths over lists of range strings,
 * plus header lookup, range copying and column-letter conversion. Text helpers handle months,
 * weekdays, customer types, counter codes and SUM formulas. The static constructor fills the
 * lookup tables once, on first use: months and repeat-report customer types are fixed, while
 * counter brands and report customer types come from services resolved through
 * CALDAVIOUnityContainer. That container must be configured before any member is touched, and an
 * exception while loading leaves the class failing with TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using BriviRen.Services.MasterDataServices;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using DevExpress.Spreadsheet;
using System.Windows.Controls;


using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Drawing;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;

namespace BriviRen.Common.Report
{
    public static class ReportUtils
    {
        /// <summary>
        /// Dictionary khách hàng cho Repeat Report
        /// </summary>
        static Dictionary<int, string> customerTypeEN = new Dictionary<int, string>();

        // Dictionary khách hàng cho Repeat Report
        static Dictionary<int, string> customerTypeVN = new Dictionary<int, string>();

        static Dictionary<string, string> counterBrand = new Dictionary<string, string>();

        /// <summary>
        /// ConvertIndexToColunmName checks this before computing a name.
        /// </summary>
        static Dictionary<int, string> cacheCharacter = new Dictionary<int, string>();

        /// <summary>
        /// Column letters at indexes 0 to 25, used by ConvertIndexToColunmName.
        /// </summary>
        static char[] chars = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

        static Dictionary<int, string> months = new Dictionary<int, string>();

        static Dictionary<string, string> reportCustomerTypeEN = new Dictionary<string, string>();
        static Dictionary<string, string> reportCustomerTypeVN = new Dictionary<string, string>();



        /// <summary>
        /// Static field initializers run before the static constructor body, so both services are
        /// resolved before the load methods call masterServices.
        /// </summary>
        private static ISSMMasterDataService masterServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
        private static ISSMInventoryService inventoryServices = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

        static ReportUtils()
        {
            // Init months
            loadDicMonth();

            // Init customer type 
            loadDicCustomerTypeRepeatPurchaseReport();

            // Init Counter Brand dictionary
            loadDicCounterBrand();

            // Init customer type
            loadDicReportCustomerType();
        }

        private static void loadDicMonth()
        {
            months.Add(1, "Jan");
            months.Add(2, "Feb");
            months.Add(3, "Mar");
            months.Add(4, "Apr");
            months.Add(5, "May");
            months.Add(6, "Jun");
            months.Add(7, "Jul");
            months.Add(8, "Aug");
            months.Add(9, "Sep");
            months.Add(10, "Oct");
            months.Add(11, "Nov");
            months.Add(12, "Dec");
        }

        private static void loadDicCustomerTypeRepeatPurchaseReport()
        {
            customerTypeEN.Add(0, "OLD");
            customerTypeEN.Add(1, "NEW");
            customerTypeEN.Add(2, "ONE TIME");
            customerTypeEN.Add(3, "FOREIGNER");
            customerTypeEN.Add(4, "WHOLESALE");

            customerTypeVN.Add(0, "CŨ");
            customerTypeVN.Add(1, "MỚI");
            customerTypeVN.Add(2, "VÃNG LAI");
            customerTypeVN.Add(3, "NƯỚC NGOÀI");
            customerTypeVN.Add(4, "SỈ"); 
        }

        private static void loadDicCounterBrand()
        {
            // Matches inventories whose inventoryType equals 1 and whose delete flag is false. The
            // Specified flags make those value-type fields count as present in the service
            // request.
            searchNumberVO searchInventoryObj = new searchNumberVO();
            searchInventoryObj.eq = ((double)(1));
            searchInventoryObj.eqSpecified = true;
            ISSMInventoryService _inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            var inventorySearch = new inventorySCO() { inventoryType = searchInventoryObj, deleteFlag = false, deleteFlagSpecified = true };
            var invetories = _inventoryService.searchInventory(inventorySearch).ToList();

            var brands = masterServices.GetCounterBrands().ToList();

            // Inner join on brand code: inventories without a matching counter brand are dropped,
            // and each match maps an inventory code to a brand name.
            var result = invetories.Join
                (
                  brands,
                  x => x.brandCode,
                  y => y.counterBrandCode,
                  (x, y) => new { InventoryCode = x.inventoryCode, BrandName = y.counterBrandName }
                );

            if (result != null)
            {
                foreach (var item in result)
                {
                    // Add throws on a repeated inventory code. Inside the static constructor this
                    // surfaces as a TypeInitializationException on every later use of ReportUtils.
                    counterBrand.Add(item.InventoryCode, item.BrandName);
                }
            }
        }

        private static void loadDicReportCustomerType()
        {
            // Keys are the type codes and names are upper-cased. A repeated code makes
            // ToDictionary throw, and a null name makes ToUpper throw. GetCustomerTypeEN and
            // GetCustomerTypeVN look up int.ToString() here when isRepeatReport is false.
            typeVO[] types = masterServices.GetTypeByClass(TypeClass.REPORT_CUSTOMER_TYPE);
            reportCustomerTypeEN = types.ToDictionary(x => x.code, y => y.enName.ToUpper());
            reportCustomerTypeVN = types.ToDictionary(x => x.code, y => y.name.ToUpper()); 
        }

        public static void FormatRange(Worksheet worksheet, String[] ranges, String format)
        {
            foreach (String range in ranges)
            {
                worksheet[range].NumberFormat = format;
            }
        }

        public static String FindColumnName(Worksheet worksheet, String columnText)
        {
            String found = String.Empty;

            // Scans from column index 1 to the last used column and compares the row-1 text
            // case-insensitively. The column at index 0 is never compared, and an empty result
            // means no match.
            for (int index = 1; index <= worksheet.Columns.LastUsedIndex; index++)
            {
                String columnName = worksheet.Columns[index].Heading;

                if (worksheet.Cells[columnName + "1"].Value.ToString().ToLower().Equals(columnText.ToLower()))
                {
                    found = columnName;
                    break;
                }
            }

            return found;
        }

        public static int FindColumnIndex(Worksheet worksheet, String columnText, int row = 1)
        {
            int found = -1;

            // Same scan as FindColumnName, but on the given row. It returns the matching index as
            // used by worksheet.Columns, or -1 when nothing matches.
            for (int index = 1; index <= worksheet.Columns.LastUsedIndex; index++)
            {
                String columnName = worksheet.Columns[index].Heading;

                if (worksheet.Cells[columnName + row].Value.ToString().ToLower().Equals(columnText.ToLower()))
                {
                    found = index;
                    break;
                }
            }

            return found;
        }

        public static void FomularRange(Worksheet worksheet, String[] ranges, String formular)
        {
            foreach (String range in ranges)
            {
                worksheet[range].Formula = formular;
            }
        }

        /// <summary>
        /// Extension that pastes the source's used data range, with all content and formatting,
        /// into the target starting at A2. With row left at -1, the end row is the source row
        /// count, so 10 used rows and EndColLable "F" give A2:F10.
        /// </summary>
        public static void CopyFrom(this Worksheet targetSheet, Worksheet sourceSheet, String EndColLable, int row = -1)
        {
            Range range = sourceSheet.GetDataRange();
            if (row == -1)
                row = range.RowCount;
            targetSheet[String.Format("A2:{0}{1}", EndColLable, row)].CopyFrom(range, PasteSpecial.All);
        }

        /// <summary>
        /// Each range gets black borders, thin by default, and the given fill colour.
        /// </summary>
        public static void DecoratorRange(Worksheet worksheet, String[] ranges, Color backgroundColor, BorderLineStyle style = BorderLineStyle.Thin)
        {
            foreach (String range in ranges)
            {
                Range SheetRange = worksheet[range];
                SheetRange.Borders.SetAllBorders(System.Drawing.Color.Black, style);
                SheetRange.Fill.BackgroundColor = backgroundColor;

            }
        }

        public static void DecoratorFontRange(Worksheet worksheet, String[] ranges, Color fontColor, double fontSize = 12)
        {

            foreach (String range in ranges)
            {
                Range SheetRange = worksheet[range];
                SheetRange.Font.Color = fontColor;
                SheetRange.Font.Size = fontSize;
            }
        }


        /// <summary>
        /// Unlike the overload above, this one sets the fill background colour, not the font.
        /// </summary>
        public static void DecoratorFontRange(Worksheet worksheet, String[] ranges, Color fontColor)
        {
            foreach (String range in ranges)
            {
                Range SheetRange = worksheet[range];
                SheetRange.Fill.BackgroundColor = fontColor;
            }
        }

        /// <summary>
        /// Converts a 1-based column number to letters recursively: 1 gives A and 26 gives Z. For
        /// 28, the decrement leaves 27; quotient 1 recurses to A and remainder 1 gives B, so the
        /// result is AB. Numbers below 1 lead to a negative array index and throw.
        /// </summary>
        public static String ConvertIndexToColunmName(int index)
        {
            if (cacheCharacter.ContainsKey(index))
                return cacheCharacter[index];
            index--;
            int quotient = index / 26;
            if (quotient > 0)
            {
                return ConvertIndexToColunmName(quotient) + chars[(index % 26)];
            }
            else
                return "" + chars[(index % 26)];
        }

        public static void SetColumnWidth(Worksheet worksheet, String[] columnNames, double width = 400)
        {
            foreach (String columnName in columnNames)
                worksheet.Columns[columnName].Width = width;
        }

        public static void SetColumnWidth(Worksheet worksheet, String endColunm, double width = 400)
        {
            worksheet.Columns[endColunm].Width = width;
        }

        /// <summary>
        /// Căn lề cho range 
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="ranges"></param>
        /// <param name="spreadsheetVerticalAlignment"></param>
        /// <param name="spreadsheetHorizontalAlignment"></param>
        public static void FormatAlignment(Worksheet worksheet, String[] ranges, SpreadsheetVerticalAlignment spreadsheetVerticalAlignment, SpreadsheetHorizontalAlignment spreadsheetHorizontalAlignment)
        {
            foreach (String range in ranges)
            {
                Range SheetRange = worksheet[range];
                SheetRange.Alignment.Vertical = spreadsheetVerticalAlignment;
                SheetRange.Alignment.Horizontal = spreadsheetHorizontalAlignment;
            }

        }

        /// <summary>
        /// Values below 10 get a leading zero, so 5 gives "05" and 12 gives "12".
        /// </summary>
        public static string FormatNumber(int p)
        {
            string Time = string.Empty;
            if (p < 10)
            {
                Time = "0" + p;
            }
            else
            {
                Time = p + "";
            }
            return Time;
        }

        public static String GetDateStringWithDayOfWeek(DateTime date)
        {
            // The weekday label fills {0} afterwards, so a Monday gives "Thứ 2, " followed by its
            // dd/MM text, and a Sunday uses "CN".
            String template = "{0}, " + date.ToString("dd/MM");
            String day = string.Empty;
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    day = "Thứ 2";
                    break;
                case DayOfWeek.Tuesday:
                    day = "Thứ 3";
                    break;
                case DayOfWeek.Wednesday:
                    day = "Thứ 4";
                    break;
                case DayOfWeek.Thursday:
                    day = "Thứ 5";
                    break;
                case DayOfWeek.Friday:
                    day = "Thứ 6";
                    break;
                case DayOfWeek.Saturday:
                    day = "Thứ 7";
                    break;
                case DayOfWeek.Sunday:
                    day = "CN";
                    break;

            }
            template = string.Format(template, day);
            return template;
        }

        /// <summary>
        /// Keys are 1 to 12; any other value throws KeyNotFoundException.
        /// </summary>
        public static string GetMonth(int month)
        {
            return months[month];
        }

        /// <summary>
        /// Lấy giá trị của loại khách hàng EN
        /// </summary>
        /// <param name="type">key(1,2,3,4)</param>
        /// <returns></returns>
        public static string GetCustomerTypeEN(int type, bool isRepeatReport = true)
        {
            // When isRepeatReport is true, the fixed table for keys 0 to 4 is used; otherwise the
            // master-data table keyed by the type as a string. A missing key goes to the Report
            // exception policy, and unless that policy throws, an empty string is returned.
            try
            {
                if (!isRepeatReport)
                {
                    return reportCustomerTypeEN[type.ToString()];
                }
                return customerTypeEN[type];
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Report");
            }
            return string.Empty;
        }

        /// <summary>
        /// Lấy giá tri loại khách hàng VN
        /// </summary>
        /// <param name="type">key(1,2,3,4)</param>
        /// <returns></returns>
        public static string GetCustomerTypeVN(int type, bool isRepeatReport = true)
        {
            // Same lookup and failure handling as GetCustomerTypeEN, but against the Vietnamese
            // tables.
            try
            {
                if (!isRepeatReport)
                {
                    return reportCustomerTypeVN[type.ToString()];
                }
                return customerTypeVN[type];
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Report");
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the text before the first separator, so "C01-Main" gives "C01"; without a
        /// separator the whole string comes back. A null counter throws.
        /// </summary>
        public static string GetCounterCode(string counter, char splitChar = '-')
        {
            String counterCode = String.Empty;
            if (counter.Contains(splitChar))
            {
                counterCode = counter.Split(splitChar)[0];
            }
            else
            {
                counterCode = counter;
            }

            return counterCode;
        }

        /// <summary>
        /// Looks up the inventory-code to brand-name map loaded by the static constructor; unknown
        /// codes give an empty string.
        /// </summary>
        public static string GetCounterBrand(string CounterCode)
        {
            String counterBrand2 = String.Empty;
            if (counterBrand.ContainsKey(CounterCode))
            {
                counterBrand2 = counterBrand[CounterCode];
            }
            return counterBrand2;
        }

        /// <summary>
        /// Builds a single SUM from row references. Column "D" with rows "3" and "7" builds
        /// "D3,D7,", the trailing comma is removed, and the result is "SUM(D3,D7)". A null or empty
        /// list gives an empty string.
        /// </summary>
        public static string GetFormulaSum(string colName, List<string> indexList)
        {
            string formulaSUM = string.Empty;
            if (indexList != null && indexList.Any())
            {
                formulaSUM = "SUM({0})";
                StringBuilder SUM_Range = new StringBuilder(string.Empty);
                foreach (string item in indexList)
                {
                    SUM_Range.Append(colName + item + ",");
                }
                SUM_Range.Replace(",", string.Empty, SUM_Range.Length - ",".Length, ",".Length);
                formulaSUM = string.Format(formulaSUM, SUM_Range.ToString());
            }
            return formulaSUM;
        }
    }
}
