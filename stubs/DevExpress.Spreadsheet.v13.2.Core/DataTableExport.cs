// Stand-in for DevExpress 13.2, namespaces DevExpress.Spreadsheet (WorksheetExtensions:
// CreateDataTable, CreateDataTableExporter) and DevExpress.Spreadsheet.Export (DataTableExporter
// and its conversion-error event): a worksheet range read into a System.Data.DataTable.
using System;
using System.Data;
using System.Globalization;
using DevExpress.Spreadsheet.Export;

namespace DevExpress.Spreadsheet
{
    public static class WorksheetExtensions
    {
        /// <summary>
        /// An empty table with one column per column of the range: named from the first row when it
        /// holds headers ("Column1", "Column2"... otherwise), typed from the first data row's values.
        /// </summary>
        public static DataTable CreateDataTable(this Worksheet worksheet, Range range, bool rangeHasHeaders)
        {
            var table = new DataTable(worksheet.Name);
            int dataRow = rangeHasHeaders ? 1 : 0;
            for (int c = 0; c < range.ColumnCount; c++)
            {
                string name = "Column" + (c + 1).ToString(CultureInfo.InvariantCulture);
                if (rangeHasHeaders)
                {
                    string header = range[0, c].DisplayText;
                    if (!string.IsNullOrEmpty(header))
                    {
                        name = header;
                    }
                }
                string unique = name;
                int n = 1;
                while (table.Columns.Contains(unique))
                {
                    unique = name + (n++).ToString(CultureInfo.InvariantCulture);
                }
                Type type = typeof(string);
                if (dataRow < range.RowCount)
                {
                    var value = range[dataRow, c].Value;
                    switch (value.Type)
                    {
                        case CellValueType.Numeric:
                            type = typeof(double);
                            break;
                        case CellValueType.Boolean:
                            type = typeof(bool);
                            break;
                        case CellValueType.DateTime:
                            type = typeof(DateTime);
                            break;
                    }
                }
                table.Columns.Add(unique, type);
            }
            return table;
        }

        public static DataTableExporter CreateDataTableExporter(this Worksheet worksheet, Range range, DataTable dataTable, bool rangeHasHeaders)
        {
            return new DataTableExporter(range, dataTable, rangeHasHeaders);
        }
    }
}

namespace DevExpress.Spreadsheet.Export
{
    public enum DataTableExporterAction
    {
        Continue,
        SkipRow,
        Stop
    }

    public enum ConversionResult
    {
        Success,
        Overflow,
        InvalidCast,
        Error
    }

    public class CellValueConversionErrorEventArgs : EventArgs
    {
        public CellValueConversionErrorEventArgs(Cell cell, DataColumn dataColumn, CellValue cellValue, ConversionResult conversionResult)
        {
            Cell = cell;
            DataColumn = dataColumn;
            CellValue = cellValue;
            ConversionResult = conversionResult;
            Action = DataTableExporterAction.Continue;
        }

        public Cell Cell { get; private set; }

        public DataColumn DataColumn { get; private set; }

        public CellValue CellValue { get; private set; }

        public ConversionResult ConversionResult { get; private set; }

        /// <summary>The value written to the table instead; DBNull/null leave the field empty.</summary>
        public object DataTableValue { get; set; }

        public DataTableExporterAction Action { get; set; }
    }

    public delegate void CellValueConversionErrorEventHandler(object sender, CellValueConversionErrorEventArgs e);

    public class DataTableExporterOptions
    {
        public DataTableExporterOptions()
        {
            SkipEmptyRows = true;
        }

        public bool SkipEmptyRows { get; set; }

        public CultureInfo Culture { get; set; }
    }

    /// <summary>Fills a DataTable with the rows of a range, converting each cell to its column's type.</summary>
    public class DataTableExporter
    {
        private readonly Range m_range;
        private readonly DataTable m_table;
        private readonly bool m_hasHeaders;

        internal DataTableExporter(Range range, DataTable table, bool rangeHasHeaders)
        {
            m_range = range;
            m_table = table;
            m_hasHeaders = rangeHasHeaders;
            Options = new DataTableExporterOptions();
        }

        public DataTableExporterOptions Options { get; private set; }

        public event CellValueConversionErrorEventHandler CellValueConversionError;

        public void Export()
        {
            var culture = Options.Culture ?? CultureInfo.CurrentCulture;
            int columns = Math.Min(m_range.ColumnCount, m_table.Columns.Count);
            for (int r = m_hasHeaders ? 1 : 0; r < m_range.RowCount; r++)
            {
                bool empty = true;
                for (int c = 0; c < m_range.ColumnCount; c++)
                {
                    if (!m_range[r, c].Value.IsEmpty)
                    {
                        empty = false;
                        break;
                    }
                }
                if (empty && Options.SkipEmptyRows)
                {
                    continue;
                }
                var row = m_table.NewRow();
                bool skip = false;
                for (int c = 0; c < columns && !skip; c++)
                {
                    var cell = m_range[r, c];
                    var value = cell.Value;
                    var column = m_table.Columns[c];
                    object converted;
                    ConversionResult result = Convert(value, column.DataType, culture, out converted);
                    if (result != ConversionResult.Success)
                    {
                        var args = new CellValueConversionErrorEventArgs(cell, column, value, result);
                        args.DataTableValue = DBNull.Value;
                        var handler = CellValueConversionError;
                        if (handler != null)
                        {
                            handler(this, args);
                        }
                        if (args.Action == DataTableExporterAction.Stop)
                        {
                            return;
                        }
                        if (args.Action == DataTableExporterAction.SkipRow)
                        {
                            skip = true;
                            break;
                        }
                        converted = args.DataTableValue ?? DBNull.Value;
                    }
                    row[c] = converted;
                }
                if (!skip)
                {
                    m_table.Rows.Add(row);
                }
            }
        }

        private static ConversionResult Convert(CellValue value, Type type, CultureInfo culture, out object converted)
        {
            converted = DBNull.Value;
            if (value.IsEmpty)
            {
                return ConversionResult.Success;
            }
            try
            {
                if (type == typeof(string))
                {
                    converted = value.IsDateTime ? value.DateTimeValue.ToString(culture) : value.ToString(culture);
                    return ConversionResult.Success;
                }
                if (type == typeof(DateTime))
                {
                    if (value.IsNumeric)
                    {
                        converted = value.DateTimeValue;
                        return ConversionResult.Success;
                    }
                    if (value.IsText)
                    {
                        converted = DateTime.Parse(value.TextValue, culture);
                        return ConversionResult.Success;
                    }
                    return ConversionResult.InvalidCast;
                }
                if (type == typeof(bool))
                {
                    if (value.IsBoolean)
                    {
                        converted = value.BooleanValue;
                        return ConversionResult.Success;
                    }
                    if (value.IsNumeric)
                    {
                        converted = value.NumericValue != 0;
                        return ConversionResult.Success;
                    }
                    converted = bool.Parse(value.TextValue ?? string.Empty);
                    return ConversionResult.Success;
                }
                object raw;
                if (value.IsNumeric)
                {
                    raw = value.NumericValue;
                }
                else if (value.IsBoolean)
                {
                    raw = value.BooleanValue ? 1d : 0d;
                }
                else if (value.IsText)
                {
                    raw = double.Parse(value.TextValue, NumberStyles.Any, culture);
                }
                else
                {
                    return ConversionResult.InvalidCast;
                }
                converted = System.Convert.ChangeType(raw, type, culture);
                return ConversionResult.Success;
            }
            catch (OverflowException)
            {
                return ConversionResult.Overflow;
            }
            catch (Exception)
            {
                return ConversionResult.InvalidCast;
            }
        }
    }
}
