/*
 * Reads Excel files for import. GetItems loads the first sheet with DevExpress and turns each row
 * from 3 down into a promotion item, filling the name through a catalog search. GetImportData
 * reads a SpreadsheetGear worksheet instead. It locates each header's column by its title text,
 * then reads rows from beginRow until it reaches a blank row, fills a new model object through
 * reflection and appends validation errors to listError. The validators return null or an error
 * carrying a 1-based row, and GetExcelColumnName maps column numbers to letters.
 */
using BriviRen.Common.Model;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.WSProxy.WcfCatalogService;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;


namespace BriviRen.Common.Utils
{
    public class ImportUtils
    {
        /// <summary>
        /// The row number is inserted to give the first cell of a row, so row 5 gives "A5".
        /// </summary>
        public static string BEGIN_COLUMN_FORMAT = "A{0}";       
        
        public static List<Promotion.Item> GetItems(string filePath)
        {
            // isSku is true only when the terminal's client type is Counter, and it is passed on
            // to the catalog search.
            var isSku = (int)BriviRen.Framework.Config.GetInstance.Terminal.ClientType == (int)BriviRen.Framework.ClientType.Counter;
            // Stays null when the file does not exist or its extension fails the check below,
            // rather than becoming an empty list.
            List<Promotion.Item> result = null;

            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                // The comparison is case-sensitive, so an extension such as ".XLSX" is not read.
                if (fi.Extension.EndsWith("xlsx") || fi.Extension.EndsWith("xls"))
                {
                    result = new List<Promotion.Item>();

                    DevExpress.Spreadsheet.Workbook wb = new DevExpress.Spreadsheet.Workbook();
                    wb.LoadDocument(fi.FullName);
                    var sheet = wb.Worksheets[0];
                    var rowCount = sheet.GetDataRange().RowCount;
                    // Rows 1 and 2 are skipped. The data range's row count serves as the last row
                    // number read.
                    for (var i = 3; i <= rowCount; i++)
                    {
                        Promotion.Item item = new Promotion.Item();
                        item.ItemCode = sheet["A" + i.ToString()].Value.ToString();
                        if (item.ItemCode != null && !string.IsNullOrEmpty(item.ItemCode))
                        {
                            var itemDetailVO= BriviRen.Common.CatalogUtils.SearchItemBySku(item.ItemCode,isSku);                    
                            if (itemDetailVO != null)
                            {
                                // Only the English name is taken, and the name stays unset when
                                // the search returns null.
                                item.ItemName = itemDetailVO.itemNameEn;
                            }                            
                            if (!string.IsNullOrEmpty(item.ItemName))
                            {
                                // Single and double quotes are removed from the name.
                                item.ItemName = item.ItemName.Replace("'", "").Replace("\"", "");
                            }
                        }

                        // The quantity comes from column B only when that cell is numeric, and the
                        // cast drops any fraction, so 2.7 becomes 2.
                        if (sheet["B" + i.ToString()].Value.IsNumeric)
                        {
                            item.ItemQuantity=  (int)sheet["B" + i.ToString()].Value.NumericValue;
                        }
                        // A blank, non-numeric or zero quantity, and also 0.5 after truncation,
                        // becomes 1, while negative values are kept. The item is added even when
                        // its code is empty.
                        if (item.ItemQuantity==0) {
                            item.ItemQuantity = 1;
                        }
                        result.Add(item);
                    }
                }

            }
            return result;
        }       


        /// <summary>
        /// At least one format must have EndColumn set, because First is called on that filter.
        /// Every row that has any value becomes a model object, even when some of its cells failed
        /// validation, and that row's errors are appended to listError.
        /// </summary>
        public static List<ImportModel> GetImportData<ImportModel>(IWorksheet worksheet, List<ColumnFormatModel> HeaderFormats, ref List<BriviRen.Common.Model.ErrorImportDTO> listError, int beginRow) where ImportModel : class, new()
        {
            var listResult = new List<ImportModel>();
            IRange rangeValue;
            var condition = string.Empty;
            string cellAddress = string.Empty;

            var columnAddress = new Dictionary<string, string>();
            foreach (var h in HeaderFormats)
            {
                // Each header's column is found by searching the sheet for its exact text. The
                // 0-based Column is turned into a letter, so index 2 gives "C". If a title appears
                // twice, the first match found column by column is used. A title that is not
                // found is reported as an INVALID_FORMAT error and no row is read.
                var headerCell = ImportUtils.FindInWorksheet(worksheet, h.ColumnName, LookAt.Whole, false);
                if (headerCell == null)
                {
                    listError.Add(new ErrorImportDTO { ColError = h.ColumnName, Value = h.ColumnName, ErrorCode = "INVALID_FORMAT" });
                    return listResult;
                }
                var columnNumber = headerCell.Column;
                var columnN = ImportUtils.GetExcelColumnName(columnNumber + 1);

                if (!columnAddress.ContainsKey(h.ColumnName))
                {
                    columnAddress.Add(h.ColumnName, columnN);
                }

            }
          
            // The header of the first EndColumn format marks the right edge of the blank-row test.
            // If it sits in column E and beginRow is 5, the test is COUNTA(A5:E5).
            var lastColumnOfData = HeaderFormats.Where(x => x.EndColumn == true).First().ColumnName;
            var lastColumnNumber = ImportUtils.FindInWorksheet(worksheet, lastColumnOfData, LookAt.Whole, false).Column;
            var lastColumn = ImportUtils.GetExcelColumnName(lastColumnNumber + 1);
            while (true)
            {
                //Check if any cell in BeginColumn .... EndColumn have value
                condition = string.Format("COUNTA({0}:{1})", string.Format(ImportUtils.BEGIN_COLUMN_FORMAT, beginRow), lastColumn + beginRow);
                // Reading stops at the first row with no non-empty cell between column A and the
                // last column, so data below a fully blank row is never read.
                if ((double)worksheet.EvaluateValue(condition) > 0)
                {
                    ImportModel t = new ImportModel();
                    ErrorImportDTO error = null;
                    foreach (var header in HeaderFormats)
                    { 
                        error = null;
                        cellAddress = columnAddress[header.ColumnName];
                        rangeValue = worksheet.Cells[cellAddress + beginRow];
                        // Only String and Number types are validated. For any other type, error
                        // stays null.
                        switch (header.ValueType)
                        {
                            case (int)DataTypeOfValue.String:
                                error = ValidateRequireOfSingleRange(rangeValue, header.ColumnName);
                                break;

                            case (int)DataTypeOfValue.Number:
                                error = ValidateNumberValueOfSingleRange(rangeValue, header.ColumnName);
                                break;

                        }

                        if (error == null)
                        {
                            if (!string.IsNullOrEmpty(header.PropertyName))
                            {
                                PropertyInfo propertyInfo = t.GetType().GetProperty(header.PropertyName);
                                // Convert.ChangeType adapts the cell value to the property type,
                                // so a Number cell holding 3.0 is stored in an int property as 3.
                                propertyInfo.SetValue(t, Convert.ChangeType(rangeValue.Value, propertyInfo.PropertyType), null);
                                //check specified
                                PropertyInfo propertySpecifiedInfo = t.GetType().GetProperty(header.PropertyName + "Specified");
                                if (null != propertySpecifiedInfo)
                                {
                                    propertySpecifiedInfo.SetValue(t, Convert.ChangeType((Boolean)true, propertySpecifiedInfo.PropertyType), null);
                                }
                            }
                        }
                        else
                        {
                            // The property keeps its default value and the row object is still
                            // added below.
                            listError.Add(error);
                        }
                    }

                    listResult.Add(t);
                    // beginRow is a value parameter, so advancing it here does not change the
                    // caller's variable.
                    beginRow = beginRow + 1;
                }
                else
                {
                    break;
                }

            }

          
            return listResult;
        }

        /// <summary>
        /// The required check runs first, so a blank cell reports INVALID_REQUIRE and not a numeric
        /// error. A cell holding text such as "12" fails with INVALID_TYPE_NUMERIC.
        /// </summary>
        public static ErrorImportDTO ValidateNumberValueOfSingleRange(IRange rangeValue, string fieldName)
        {
            ErrorImportDTO error = null;
            error = ValidateRequireOfSingleRange(rangeValue, fieldName);
            if (error == null)
            {
                if (rangeValue.ValueType != SpreadsheetGear.ValueType.Number)
                {
                    error = new ErrorImportDTO();
                    error.ColError = fieldName;
                    error.RowError = rangeValue.Row + 1;
                    error.ErrorCode = "INVALID_TYPE_NUMERIC";
                }
            }

            return error;
        }

        public static ErrorImportDTO ValidateRequireOfSingleRange(IRange rangeValue, string fieldName)
        {
            ErrorImportDTO error = null;
            if (rangeValue.Value == null)
            {
                error = new ErrorImportDTO();
                error.ColError = fieldName;
                error.RowError = rangeValue.Row + 1;//because row index is start from zero
                error.ErrorCode = "INVALID_REQUIRE";
            }

            return error;
        }

        /// <summary>
        /// Apostrophes are stripped from the cell text, which is then parsed exactly against
        /// formatDate using en-US culture. On failure the expected format is returned in ExtraInfo.
        /// </summary>
        public static ErrorImportDTO ValidateDateTimeOfSingleRange(IRange rangeValue, string fieldName, string formatDate)
        {
            ErrorImportDTO error = null;
            error = ValidateRequireOfSingleRange(rangeValue, fieldName);
            if (error == null)
            {
                var strbuild = new StringBuilder(rangeValue.Value.ToString());
                strbuild.Replace("'", string.Empty);

                DateTime result;
                var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

                if (!DateTime.TryParseExact(strbuild.ToString(), formatDate, culture, DateTimeStyles.None, out result))
                {
                    error = new ErrorImportDTO();
                    error.ColError = fieldName;
                    error.RowError = rangeValue.Row + 1;
                    error.ErrorCode = "INVALID_TYPE_DATETIME";
                    error.ExtraInfo = formatDate;
                }
            }


            return error;
        }

        /// <summary>
        /// Matches by displayed value and searches column by column. Returns null when nothing
        /// matches, which GetImportData reports as an import error.
        /// </summary>
        public static IRange FindInWorksheet(IWorksheet workSheet, string columnName, LookAt searchMode, bool matchCase)
        {
            // Matches by displayed value and searches column by column. Returns null when nothing
            // matches; GetImportData reports that as an import error.
            return workSheet.Cells.Find(columnName, null, FindLookIn.Values, searchMode, SearchOrder.ByColumns, SearchDirection.Next, matchCase);
        }

        /// <summary>
        /// Converts a 1-based column number into bijective base-26 letters. For 28, the first
        /// modulo is 27 % 26 = 1, giving "B" and a dividend of 1; the next step gives "A", so the
        /// result is "AB". A value of 3 gives "C", and zero or a negative number gives an empty
        /// string.
        /// </summary>
        public static string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = string.Empty;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (int)((dividend - modulo) / 26);
            }
            return columnName;
        }
    }
}
