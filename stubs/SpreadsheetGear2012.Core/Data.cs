// Stand-in for SpreadsheetGear 2012, namespace SpreadsheetGear.Data: GetDataFlags and SetDataFlags,
// with the exchange between a range and a System.Data.DataTable (IRange.GetDataTable,
// IRange.CopyFromDataTable, IWorkbook.GetDataSet).
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using SpreadsheetModel;

namespace SpreadsheetGear.Data
{
    [Flags]
    public enum GetDataFlags
    {
        None = 0,
        /// <summary>Every field holds the cell's shown text (a string column).</summary>
        FormattedText = 1,
        /// <summary>The first row is data; columns are named Column1, Column2...</summary>
        NoColumnHeaders = 2,
        /// <summary>Every column is a string column holding the values as text.</summary>
        AllText = 4
    }

    [Flags]
    public enum SetDataFlags
    {
        None = 0,
        /// <summary>Values are written as text.</summary>
        AllText = 1,
        /// <summary>No row of column names is written.</summary>
        NoColumnHeaders = 2,
        /// <summary>Rows are inserted inside the range so that the data fits, formatted like the range's first row.</summary>
        InsertCells = 4,
        /// <summary>Existing cells are written over (the default when InsertCells is not given).</summary>
        OverwriteCells = 8
    }
}

namespace SpreadsheetGear
{
    using SpreadsheetGear.Data;

    internal static class DataTables
    {
        /// <summary>
        /// The range as a table: the first row names the columns unless NoColumnHeaders; with
        /// FormattedText or AllText every column is text, otherwise a column whose values are all
        /// numbers (or all booleans) takes that type and any other is text. Empty cells are DBNull.
        /// </summary>
        public static DataTable Read(RangeImpl range, GetDataFlags flags)
        {
            var area = range.Area;
            var sheet = range.Sheet;
            var culture = range.Owner.Book.Data.Culture;
            var table = new DataTable(range.Owner.Name);
            bool headers = (flags & GetDataFlags.NoColumnHeaders) == 0;
            bool text = (flags & (GetDataFlags.FormattedText | GetDataFlags.AllText)) != 0;
            bool formatted = (flags & GetDataFlags.FormattedText) != 0;
            int firstData = headers ? area.Top + 1 : area.Top;
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = sheet.UsedArea(true);
                if (used == null)
                {
                    return table;
                }
                area = area.Intersect(new Area(0, 0, used.Value.Bottom, used.Value.Right));
            }
            for (int c = area.Left; c <= area.Right; c++)
            {
                string name = null;
                if (headers)
                {
                    name = NumberFormats.Format(sheet.GetValue(area.Top, c), sheet.EffectiveStyle(area.Top, c).NumberFormat, culture);
                }
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (c - area.Left + 1).ToString(CultureInfo.InvariantCulture);
                }
                string unique = name;
                int n = 1;
                while (table.Columns.Contains(unique))
                {
                    unique = name + (n++).ToString(CultureInfo.InvariantCulture);
                }
                Type type = typeof(string);
                if (!text)
                {
                    var values = Enumerable.Range(firstData, Math.Max(0, area.Bottom - firstData + 1)).Select(r => sheet.GetValue(r, c)).Where(v => v != null).ToList();
                    if (values.Count > 0 && values.All(v => v is double))
                    {
                        type = typeof(double);
                    }
                    else if (values.Count > 0 && values.All(v => v is bool))
                    {
                        type = typeof(bool);
                    }
                }
                table.Columns.Add(unique, type);
            }
            for (int r = firstData; r <= area.Bottom; r++)
            {
                var row = table.NewRow();
                for (int c = area.Left; c <= area.Right; c++)
                {
                    var value = sheet.GetValue(r, c);
                    var column = table.Columns[c - area.Left];
                    if (value == null)
                    {
                        row[column] = formatted ? (object)string.Empty : DBNull.Value;
                    }
                    else if (formatted)
                    {
                        row[column] = NumberFormats.Format(value, sheet.EffectiveStyle(r, c).NumberFormat, culture);
                    }
                    else if (column.DataType == typeof(string))
                    {
                        row[column] = value is double ? NumberFormats.FormatGeneral((double)value, culture) : NumberFormats.Format(value, "General", culture);
                    }
                    else
                    {
                        row[column] = value;
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Writes the table at the range's top-left cell: a row of column names unless NoColumnHeaders,
        /// then the rows. With InsertCells, rows are first inserted before the range's last row (or
        /// after its only row) so that the data fits, taking the format of the range's first row.
        /// </summary>
        public static void Write(RangeImpl range, DataTable table, SetDataFlags flags)
        {
            if (table == null)
            {
                throw new ArgumentNullException("dataTable");
            }
            var sheet = range.Sheet;
            var area = range.Area;
            bool headers = (flags & SetDataFlags.NoColumnHeaders) == 0;
            bool allText = (flags & SetDataFlags.AllText) != 0;
            int rows = table.Rows.Count + (headers ? 1 : 0);
            int columns = Math.Max(1, table.Columns.Count);
            int top = area.Top;
            int left = area.Left;
            if ((flags & SetDataFlags.InsertCells) != 0 && rows > area.RowCount)
            {
                int missing = rows - area.RowCount;
                int at = area.RowCount > 1 ? area.Bottom : area.Bottom + 1;
                int right = Math.Max(area.Right, left + columns - 1);
                sheet.ShiftRows(at, missing, left, right);
                for (int r = at; r < at + missing; r++)
                {
                    for (int c = left; c <= right; c++)
                    {
                        var style = sheet.EffectiveStyle(top, c);
                        var cell = sheet.GetOrCreateCell(r, c);
                        cell.Style = style;
                    }
                }
            }
            int row = top;
            if (headers)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    sheet.SetValue(row, left + c, table.Columns[c].ColumnName);
                }
                row++;
            }
            foreach (DataRow dataRow in table.Rows)
            {
                if (dataRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object value = dataRow[c];
                    object model;
                    if (value == null || value is DBNull)
                    {
                        model = null;
                    }
                    else if (allText)
                    {
                        model = value is DateTime ? ((DateTime)value).ToString(CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
                    }
                    else if (value is string || value is bool || value is DateTime)
                    {
                        model = value;
                    }
                    else if (value is double || value is float || value is decimal || value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte)
                    {
                        model = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        model = Convert.ToString(value, CultureInfo.CurrentCulture);
                    }
                    sheet.SetValue(row, left + c, model);
                }
                row++;
            }
        }
    }
}
