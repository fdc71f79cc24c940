/*
 * Writes an array of objects to an Excel workbook file. Only the properties named by the column
 * formats are kept, and each format's ColumnName becomes a column header. Each object is first
 * copied into an ExpandoObject keyed by column name. ConvertListDynamicToDataTable then turns that
 * list into a DataTable, which SpreadsheetGear copies to cell A1 before the columns are autofitted
 * and the workbook is saved as .xlsx.
 */
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace BriviRen.Common.Utils
{
    public class ExportUtil
    {              
        public static void ExportDataToFile(object[] datas, List<BriviRen.Common.Model.ExcelValidate.ColumnFormatModel> columnFormats, String filePath, String sheetName="Sheet 1")
        {
            var expandoList = new List<object>();
            foreach (var item in datas)
            {
                dynamic expand = new ExpandoObject();
                var d = expand as IDictionary<string, object>;
                foreach (var columnFormat in columnFormats)
                {
                    // The property is looked up on each item's runtime type, so datas may mix
                    // types that share the named properties.
                    var p=item.GetType().GetProperty(columnFormat.PropertyName);
                    // If two formats share a ColumnName, the later format's value overwrites the
                    // earlier one.
                    d[columnFormat.ColumnName] = p.GetValue(item, null);
                }
                expandoList.Add(expand);
            }

            DataTable t = ConvertListDynamicToDataTable(expandoList);
            // Null here means datas was empty, so a table with headers only is built and the file
            // still gets its column titles; Contains skips duplicate names.
            if (t == null)
            {
                t = new DataTable();
                foreach (var columnFormat in columnFormats)
                {
                    if (!t.Columns.Contains(columnFormat.ColumnName))
                        t.Columns.Add(new DataColumn(columnFormat.ColumnName));
                }
            }
            SpreadsheetGear.IWorkbook wb = Factory.GetWorkbook();
            SpreadsheetGear.IWorksheet ws = wb.Worksheets["Sheet1"];
            ws.Name = sheetName;
            // With SetDataFlags.None the column names are written into row 1 and the data starts
            // at row 2.
            ws.Cells["A1"].CopyFromDataTable(t, SetDataFlags.None);
            ws.Cells.Columns.AutoFit();           
            wb.SaveAs(filePath, FileFormat.OpenXMLWorkbook);


        }

      
        /// <summary>
        /// Takes the columns from the keys of the first element only, so each later element must
        /// hold every one of those keys, and any extra keys are ignored. Returns null for a null or
        /// empty list.
        /// </summary>
        public static DataTable ConvertListDynamicToDataTable(List<object> list)
        {
            if (list != null && list.Any())
            {
                var keys = ((IDictionary<string, object>)list[0]).Keys.ToArray();
                var t = new DataTable();
                foreach (var key in keys)
                {
                    t.Columns.Add(new DataColumn(key));
                }
                foreach (dynamic dy in list)
                {
                    DataRow row = t.NewRow();
                    var dic = dy as IDictionary<string, object>;
                    foreach (var key in keys)
                    {
                        row[key] = dic[key];
                    }
                    t.Rows.Add(row);
                }

                return t;
            }

            return null;
        }
       
    }
}
