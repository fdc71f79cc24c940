// Stand-in for SpreadsheetGear 2012, SpreadsheetGear.IRange with IFont, IInterior, IBorders and
// IBorder: a rectangle of a worksheet (0-based rows and columns) with its values, text,
// formulas, number format, formats, merging, copying, finding, sizes and DataTable exchange,
// over the in-memory workbook model (SpreadsheetModel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SpreadsheetGear.Data;
using SpreadsheetModel;

namespace SpreadsheetGear
{
    public interface IRange : IEnumerable
    {
        /// <summary>A range at an address relative to this range's top-left cell ("A1" is that cell).</summary>
        IRange this[string address] { get; }

        /// <summary>The cell at a row and column offset from this range's top-left cell.</summary>
        IRange this[int row, int column] { get; }

        IRange this[int row1, int column1, int row2, int column2] { get; }

        IRange Cells { get; }

        IRange Rows { get; }

        IRange Columns { get; }

        IRange EntireRow { get; }

        IRange EntireColumn { get; }

        IRange MergeArea { get; }

        IRange CurrentRegion { get; }

        IWorksheet Worksheet { get; }

        int Row { get; }

        int Column { get; }

        int RowCount { get; }

        int ColumnCount { get; }

        int CellCount { get; }

        /// <summary>The absolute address, "$A$1" or "$A$1:$C$3".</summary>
        string Address { get; }

        /// <summary>
        /// The value of a single cell (double, string, bool, ValueError or null), or an object[,] for
        /// several; setting a scalar fills every cell, setting an object[,] fills cell by cell.
        /// </summary>
        object Value { get; set; }

        /// <summary>The text the top-left cell shows under its number format.</summary>
        string Text { get; }

        /// <summary>The formula ("=SUM(A1:A3)") or the value as typed; setting text parses it as typed input.</summary>
        string Formula { get; set; }

        string FormulaArray { get; set; }

        bool HasFormula { get; }

        ValueType ValueType { get; }

        string NumberFormat { get; set; }

        IFont Font { get; }

        IInterior Interior { get; }

        IBorders Borders { get; }

        HAlign HorizontalAlignment { get; set; }

        VAlign VerticalAlignment { get; set; }

        bool WrapText { get; set; }

        int IndentLevel { get; set; }

        int Orientation { get; set; }

        bool Locked { get; set; }

        bool MergeCells { get; set; }

        /// <summary>Column width in characters of the default font.</summary>
        double ColumnWidth { get; set; }

        /// <summary>Row height in points.</summary>
        double RowHeight { get; set; }

        bool Hidden { get; set; }

        void Merge();

        void UnMerge();

        void AutoFit();

        void Clear();

        void ClearContents();

        void ClearFormats();

        void Delete();

        void Delete(DeleteShiftDirection shift);

        void Insert();

        void Insert(InsertShiftDirection shift);

        void Copy(IRange destination);

        void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);

        IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase);

        IRange Offset(int rowOffset, int columnOffset);

        IRange Resize(int rowCount, int columnCount);

        IRange Intersect(IRange range);

        void Select();

        string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo);

        DataTable GetDataTable(GetDataFlags flags);

        void CopyFromDataTable(DataTable dataTable, SetDataFlags flags);
    }

    public enum ReferenceStyle
    {
        A1,
        R1C1
    }

    /// <summary>An error value of a cell (#N/A, #DIV/0!...), as IRange.Value gives it.</summary>
    public enum ValueError
    {
        Null = 0x00,
        Div0 = 0x07,
        Value = 0x0F,
        Ref = 0x17,
        Name = 0x1D,
        Num = 0x24,
        NA = 0x2A
    }

    public interface IFont
    {
        string Name { get; set; }

        double Size { get; set; }

        bool Bold { get; set; }

        bool Italic { get; set; }

        bool Strikethrough { get; set; }

        UnderlineStyle Underline { get; set; }

        Drawing.Color Color { get; set; }
    }

    public interface IInterior
    {
        /// <summary>The solid fill colour; setting Color.Empty removes the fill.</summary>
        Drawing.Color Color { get; set; }
    }

    public interface IBorder
    {
        LineStyle LineStyle { get; set; }

        BorderWeight Weight { get; set; }

        Drawing.Color Color { get; set; }
    }

    public interface IBorders : IBorder
    {
        IBorder this[BordersIndex index] { get; }
    }

    internal enum RangeMode
    {
        Cells,
        Rows,
        Columns
    }

    internal sealed class RangeImpl : IRange, IFont, IInterior
    {
        private readonly WorksheetImpl m_worksheet;
        private readonly Area m_area;
        private readonly RangeMode m_mode;

        public RangeImpl(WorksheetImpl worksheet, Area area)
            : this(worksheet, area, RangeMode.Cells)
        {
        }

        public RangeImpl(WorksheetImpl worksheet, Area area, RangeMode mode)
        {
            m_worksheet = worksheet;
            m_area = area;
            m_mode = mode;
        }

        internal Area Area
        {
            get { return m_area; }
        }

        internal SheetData Sheet
        {
            get { return m_worksheet.Data; }
        }

        internal WorksheetImpl Owner
        {
            get { return m_worksheet; }
        }

        private RangeImpl Relative(int r1, int c1, int r2, int c2)
        {
            int top = m_area.Top + r1, left = m_area.Left + c1, bottom = m_area.Top + r2, right = m_area.Left + c2;
            if (top < 0 || left < 0 || bottom >= CellRef.MaxRows || right >= CellRef.MaxColumns || bottom < 0 || right < 0)
            {
                throw new ArgumentOutOfRangeException("row", "The range falls outside the worksheet.");
            }
            return new RangeImpl(m_worksheet, new Area(top, left, bottom, right));
        }

        // ------------------------------------------------------------ ranges

        public IRange this[string address]
        {
            get
            {
                string sheet;
                var area = CellRef.ParseArea(address, out sheet);
                if (sheet != null)
                {
                    var data = m_worksheet.Book.Data.FindSheet(sheet);
                    if (data == null)
                    {
                        throw new ArgumentException("The address names a worksheet that does not exist: " + address);
                    }
                    return new RangeImpl(m_worksheet.Book.SheetOf(data), area);
                }
                if (area.IsWholeColumns || area.IsWholeRows)
                {
                    return new RangeImpl(m_worksheet, area);
                }
                return Relative(area.Top, area.Left, area.Bottom, area.Right);
            }
        }

        public IRange this[int row, int column]
        {
            get { return Relative(row, column, row, column); }
        }

        public IRange this[int row1, int column1, int row2, int column2]
        {
            get { return Relative(row1, column1, row2, column2); }
        }

        public IRange Cells
        {
            get { return new RangeImpl(m_worksheet, m_area); }
        }

        public IRange Rows
        {
            get { return new RangeImpl(m_worksheet, m_area, RangeMode.Rows); }
        }

        public IRange Columns
        {
            get { return new RangeImpl(m_worksheet, m_area, RangeMode.Columns); }
        }

        public IRange EntireRow
        {
            get { return new RangeImpl(m_worksheet, new Area(m_area.Top, 0, m_area.Bottom, CellRef.MaxColumns - 1), RangeMode.Rows); }
        }

        public IRange EntireColumn
        {
            get { return new RangeImpl(m_worksheet, new Area(0, m_area.Left, CellRef.MaxRows - 1, m_area.Right), RangeMode.Columns); }
        }

        public IRange MergeArea
        {
            get
            {
                var merge = Sheet.MergeAt(m_area.Top, m_area.Left);
                return merge.HasValue ? new RangeImpl(m_worksheet, merge.Value) : new RangeImpl(m_worksheet, new Area(m_area.Top, m_area.Left, m_area.Top, m_area.Left));
            }
        }

        /// <summary>The block of non-empty cells around this range, bounded by empty rows and columns.</summary>
        public IRange CurrentRegion
        {
            get
            {
                var area = m_area;
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    var around = new Area(Math.Max(0, area.Top - 1), Math.Max(0, area.Left - 1), Math.Min(CellRef.MaxRows - 1, area.Bottom + 1), Math.Min(CellRef.MaxColumns - 1, area.Right + 1));
                    foreach (var e in Sheet.CellsIn(around))
                    {
                        if (e.Cell.HasContent && !area.Contains(e.Row, e.Column))
                        {
                            area = new Area(Math.Min(area.Top, e.Row), Math.Min(area.Left, e.Column), Math.Max(area.Bottom, e.Row), Math.Max(area.Right, e.Column));
                            grown = true;
                        }
                    }
                }
                return new RangeImpl(m_worksheet, area);
            }
        }

        public IWorksheet Worksheet
        {
            get { return m_worksheet; }
        }

        public int Row
        {
            get { return m_area.Top; }
        }

        public int Column
        {
            get { return m_area.Left; }
        }

        public int RowCount
        {
            get { return m_area.RowCount; }
        }

        public int ColumnCount
        {
            get { return m_area.ColumnCount; }
        }

        public int CellCount
        {
            get { return (int)Math.Min(int.MaxValue, m_area.CellCount); }
        }

        public string Address
        {
            get { return CellRef.AreaToA1(m_area, true); }
        }

        public string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo)
        {
            // The referenceStyle and relativeTo arguments are ignored in this stub, so the result
            // is always A1 text with the requested $ signs. SpreadsheetGear's GetAddress honours
            // them: it can give R1C1 text, and relative parts counted from relativeTo.
            string text = m_area.IsSingleCell
                ? CellRef.CellToA1(m_area.Top, m_area.Left, rowAbsolute, columnAbsolute)
                : CellRef.CellToA1(m_area.Top, m_area.Left, rowAbsolute, columnAbsolute) + ":" + CellRef.CellToA1(m_area.Bottom, m_area.Right, rowAbsolute, columnAbsolute);
            if (external)
            {
                text = "[" + m_worksheet.Book.Name + "]" + CellRef.QuoteSheetName(m_worksheet.Name) + "!" + text;
            }
            return text;
        }

        public IRange Offset(int rowOffset, int columnOffset)
        {
            return new RangeImpl(m_worksheet, m_area.Offset(rowOffset, columnOffset));
        }

        public IRange Resize(int rowCount, int columnCount)
        {
            return new RangeImpl(m_worksheet, new Area(m_area.Top, m_area.Left, m_area.Top + rowCount - 1, m_area.Left + columnCount - 1));
        }

        public IRange Intersect(IRange range)
        {
            var other = range as RangeImpl;
            if (other == null || other.m_worksheet != m_worksheet || !m_area.Intersects(other.m_area))
            {
                return null;
            }
            return new RangeImpl(m_worksheet, m_area.Intersect(other.m_area));
        }

        public void Select()
        {
            // This stub only calls the worksheet's Select and passes it no area, so this range is
            // not made the selection. In SpreadsheetGear, IRange.Select selects the range itself.
            m_worksheet.Select();
        }

        // ------------------------------------------------------------ values

        /// <summary>A model value as IRange.Value gives it: double, string, bool, ValueError or null.</summary>
        internal static object ToApiValue(object value)
        {
            var error = value as ErrorValue;
            if (error != null)
            {
                return (ValueError)error.Code;
            }
            return value;
        }

        private static object ToModelValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            if (value is string || value is bool || value is double || value is DateTime)
            {
                return value;
            }
            if (value is ValueError)
            {
                return ErrorValue.FromCode((int)(ValueError)value);
            }
            if (value is TimeSpan)
            {
                return ((TimeSpan)value).TotalDays;
            }
            if (value is char)
            {
                return value.ToString();
            }
            if (value is float || value is decimal || value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public object Value
        {
            get
            {
                if (m_area.IsSingleCell)
                {
                    return ToApiValue(Sheet.GetValue(m_area.Top, m_area.Left));
                }
                CheckSize();
                var values = new object[m_area.RowCount, m_area.ColumnCount];
                for (int r = 0; r < m_area.RowCount; r++)
                {
                    for (int c = 0; c < m_area.ColumnCount; c++)
                    {
                        values[r, c] = ToApiValue(Sheet.GetValue(m_area.Top + r, m_area.Left + c));
                    }
                }
                return values;
            }
            set
            {
                CheckSize();
                var array = value as Array;
                if (array != null && !(value is string) && array.Rank == 2)
                {
                    int rows = Math.Min(array.GetLength(0), m_area.RowCount);
                    int columns = Math.Min(array.GetLength(1), m_area.ColumnCount);
                    int r0 = array.GetLowerBound(0), c0 = array.GetLowerBound(1);
                    for (int r = 0; r < rows; r++)
                    {
                        for (int c = 0; c < columns; c++)
                        {
                            Sheet.SetValue(m_area.Top + r, m_area.Left + c, ToModelValue(array.GetValue(r0 + r, c0 + c)));
                        }
                    }
                    return;
                }
                if (array != null && !(value is string) && array.Rank == 1)
                {
                    int columns = Math.Min(array.Length, m_area.ColumnCount);
                    for (int r = 0; r < m_area.RowCount; r++)
                    {
                        for (int c = 0; c < columns; c++)
                        {
                            Sheet.SetValue(m_area.Top + r, m_area.Left + c, ToModelValue(array.GetValue(array.GetLowerBound(0) + c)));
                        }
                    }
                    return;
                }
                var model = ToModelValue(value);
                for (int r = m_area.Top; r <= m_area.Bottom; r++)
                {
                    for (int c = m_area.Left; c <= m_area.Right; c++)
                    {
                        Sheet.SetValue(r, c, model);
                    }
                }
            }
        }

        private void CheckSize()
        {
            if (m_area.CellCount > 4000000)
            {
                throw new InvalidOperationException("The range is too large: " + Address);
            }
        }

        public string Text
        {
            get
            {
                var value = Sheet.GetValue(m_area.Top, m_area.Left);
                return NumberFormats.Format(value, Sheet.EffectiveStyle(m_area.Top, m_area.Left).NumberFormat, m_worksheet.Book.Data.Culture);
            }
        }

        public ValueType ValueType
        {
            get
            {
                var value = Sheet.GetValue(m_area.Top, m_area.Left);
                if (value == null)
                {
                    return ValueType.Empty;
                }
                if (value is double)
                {
                    return ValueType.Number;
                }
                if (value is bool)
                {
                    return ValueType.Logical;
                }
                if (value is ErrorValue)
                {
                    return ValueType.Error;
                }
                return ValueType.Text;
            }
        }

        public string Formula
        {
            get
            {
                var cell = Sheet.GetCell(m_area.Top, m_area.Left);
                if (cell == null)
                {
                    return string.Empty;
                }
                if (cell.Formula != null)
                {
                    return cell.Formula;
                }
                if (cell.Value is double && cell.Style.IsDateFormat)
                {
                    return NumberFormats.Format(cell.Value, cell.Style.NumberFormat, m_worksheet.Book.Data.Culture);
                }
                return cell.Value == null ? string.Empty : NumberFormats.Format(cell.Value, "General", m_worksheet.Book.Data.Culture);
            }
            set
            {
                SetFormula(value, false);
            }
        }

        public string FormulaArray
        {
            get
            {
                var cell = Sheet.GetCell(m_area.Top, m_area.Left);
                return cell != null && cell.IsArrayFormula ? cell.Formula : string.Empty;
            }
            set
            {
                SetFormula(value, true);
            }
        }

        public bool HasFormula
        {
            get
            {
                var cell = Sheet.GetCell(m_area.Top, m_area.Left);
                return cell != null && cell.Formula != null;
            }
        }

        /// <summary>A formula, or the text parsed as typed into a cell: a number, TRUE/FALSE, a date, else text.</summary>
        private void SetFormula(string value, bool array)
        {
            CheckSize();
            string text = value ?? string.Empty;
            for (int r = m_area.Top; r <= m_area.Bottom; r++)
            {
                for (int c = m_area.Left; c <= m_area.Right; c++)
                {
                    if (text.StartsWith("=", StringComparison.Ordinal) && text.Length > 1)
                    {
                        string formula = array ? text : FormulaText.Move(text, r - m_area.Top, c - m_area.Left);
                        Sheet.SetFormula(r, c, formula, array);
                    }
                    else
                    {
                        Sheet.SetValue(r, c, ParseTyped(text, m_worksheet.Book.Data.Culture));
                    }
                }
            }
        }

        internal static object ParseTyped(string text, CultureInfo culture)
        {
            if (text.Length == 0)
            {
                return null;
            }
            if (text.StartsWith("'", StringComparison.Ordinal))
            {
                return text.Substring(1);
            }
            double number;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out number))
            {
                return number;
            }
            if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var error = ErrorValue.FromText(text);
            if (error != null)
            {
                return error;
            }
            DateTime date;
            if (text.IndexOfAny(new[] { '/', '-', ':' }) > 0 && DateTime.TryParse(text, culture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return text;
        }

        // ------------------------------------------------------------ formats

        private StyleData TopLeftStyle
        {
            get { return Sheet.EffectiveStyle(m_area.Top, m_area.Left); }
        }

        private void Change(Action<StyleData> change)
        {
            Sheet.ApplyStyle(m_area, change);
        }

        public string NumberFormat
        {
            get { return TopLeftStyle.NumberFormat; }
            set
            {
                string format = string.IsNullOrEmpty(value) ? "General" : value;
                Change(s => s.NumberFormat = format);
            }
        }

        public IFont Font
        {
            get { return this; }
        }

        public IInterior Interior
        {
            get { return this; }
        }

        public IBorders Borders
        {
            get { return new BordersImpl(this, null); }
        }

        public HAlign HorizontalAlignment
        {
            get { return (HAlign)TopLeftStyle.Horizontal; }
            set { Change(s => s.Horizontal = (int)value); }
        }

        public VAlign VerticalAlignment
        {
            get { return (VAlign)TopLeftStyle.Vertical; }
            set { Change(s => s.Vertical = (int)value); }
        }

        public bool WrapText
        {
            get { return TopLeftStyle.WrapText; }
            set { Change(s => s.WrapText = value); }
        }

        public int IndentLevel
        {
            get { return TopLeftStyle.Indent; }
            set { Change(s => s.Indent = value); }
        }

        public int Orientation
        {
            get { return TopLeftStyle.Rotation; }
            set { Change(s => s.Rotation = value); }
        }

        public bool Locked
        {
            get { return TopLeftStyle.Locked; }
            set { Change(s => s.Locked = value); }
        }

        string IFont.Name
        {
            get { return TopLeftStyle.FontName; }
            set { Change(s => s.FontName = value); }
        }

        double IFont.Size
        {
            get { return TopLeftStyle.FontSize; }
            set { Change(s => s.FontSize = value); }
        }

        bool IFont.Bold
        {
            get { return TopLeftStyle.Bold; }
            set { Change(s => s.Bold = value); }
        }

        bool IFont.Italic
        {
            get { return TopLeftStyle.Italic; }
            set { Change(s => s.Italic = value); }
        }

        bool IFont.Strikethrough
        {
            get { return TopLeftStyle.Strikeout; }
            set { Change(s => s.Strikeout = value); }
        }

        UnderlineStyle IFont.Underline
        {
            get
            {
                switch (TopLeftStyle.Underline)
                {
                    case 1:
                        return UnderlineStyle.Single;
                    case 2:
                        return UnderlineStyle.Double;
                    case 33:
                        return UnderlineStyle.SingleAccounting;
                    case 34:
                        return UnderlineStyle.DoubleAccounting;
                    default:
                        return UnderlineStyle.None;
                }
            }
            set
            {
                int code = value == UnderlineStyle.Single ? 1 : value == UnderlineStyle.Double ? 2 : value == UnderlineStyle.SingleAccounting ? 33 : value == UnderlineStyle.DoubleAccounting ? 34 : 0;
                Change(s => s.Underline = code);
            }
        }

        Drawing.Color IFont.Color
        {
            get { return Drawing.Color.FromModel(TopLeftStyle.FontColor); }
            set
            {
                var argb = value.ToModel();
                Change(s => s.FontColor = argb);
            }
        }

        Drawing.Color IInterior.Color
        {
            get { return Drawing.Color.FromModel(TopLeftStyle.FillColor); }
            set
            {
                var argb = value.ToModel();
                Change(s =>
                {
                    s.FillColor = argb;
                    s.Pattern = argb.HasValue ? Math.Max(1, s.Pattern) : 0;
                });
            }
        }

        // ------------------------------------------------------------ structure and sizes

        public bool MergeCells
        {
            get { return Sheet.MergeAt(m_area.Top, m_area.Left).HasValue; }
            set
            {
                if (value)
                {
                    Merge();
                }
                else
                {
                    UnMerge();
                }
            }
        }

        public void Merge()
        {
            Sheet.Merge(m_area, false);
        }

        public void UnMerge()
        {
            Sheet.Unmerge(m_area);
        }

        public double ColumnWidth
        {
            get { return Sheet.ColumnWidth(m_area.Left); }
            set
            {
                double width = Math.Max(0, Math.Min(255, value));
                for (int c = m_area.Left; c <= m_area.Right; c++)
                {
                    var column = Sheet.GetOrCreateColumn(c);
                    column.Width = width;
                    column.Hidden = width <= 0;
                }
                Sheet.Touch();
            }
        }

        public double RowHeight
        {
            get { return Sheet.RowHeight(m_area.Top); }
            set
            {
                double height = Math.Max(0, Math.Min(409.5, value));
                int last = m_area.IsWholeColumns ? Math.Max(m_area.Top, Sheet.RowCapacity - 1) : m_area.Bottom;
                for (int r = m_area.Top; r <= last; r++)
                {
                    var row = Sheet.GetOrCreateRow(r);
                    row.Height = height;
                    row.Hidden = height <= 0;
                }
                Sheet.Touch();
            }
        }

        /// <summary>Hides (or shows) the rows of a Rows/EntireRow range, else the columns.</summary>
        public bool Hidden
        {
            get
            {
                if (m_mode == RangeMode.Rows || m_area.IsWholeRows)
                {
                    var row = Sheet.GetRow(m_area.Top);
                    return row != null && row.Hidden;
                }
                var column = Sheet.GetColumn(m_area.Left);
                return column != null && column.Hidden;
            }
            set
            {
                if (m_mode == RangeMode.Rows || m_area.IsWholeRows)
                {
                    for (int r = m_area.Top; r <= m_area.Bottom && r < Math.Max(Sheet.RowCapacity, m_area.Top + 1) + 1024; r++)
                    {
                        Sheet.GetOrCreateRow(r).Hidden = value;
                    }
                }
                else
                {
                    for (int c = m_area.Left; c <= m_area.Right; c++)
                    {
                        Sheet.GetOrCreateColumn(c).Hidden = value;
                    }
                }
                Sheet.Touch();
            }
        }

        /// <summary>Fits the row heights of a Rows range, else the column widths, to the cells' contents.</summary>
        public void AutoFit()
        {
            if (m_mode == RangeMode.Rows)
            {
                Sheet.AutoFitRows(m_area);
            }
            else
            {
                Sheet.AutoFitColumns(m_area);
            }
        }

        public void Clear()
        {
            Sheet.Clear(m_area);
        }

        public void ClearContents()
        {
            Sheet.ClearContents(m_area);
        }

        public void ClearFormats()
        {
            Sheet.ClearFormats(m_area);
        }

        public void Delete()
        {
            if (m_area.IsWholeRows || m_mode == RangeMode.Rows && m_area.IsWholeRows)
            {
                Delete(DeleteShiftDirection.Up);
            }
            else if (m_area.IsWholeColumns)
            {
                Delete(DeleteShiftDirection.Left);
            }
            else
            {
                Delete(m_area.RowCount >= m_area.ColumnCount ? DeleteShiftDirection.Left : DeleteShiftDirection.Up);
            }
        }

        public void Delete(DeleteShiftDirection shift)
        {
            if (shift == DeleteShiftDirection.Up)
            {
                Sheet.ShiftRows(m_area.Top, -m_area.RowCount, m_area.Left, m_area.Right);
            }
            else
            {
                Sheet.ShiftColumns(m_area.Left, -m_area.ColumnCount, m_area.Top, m_area.Bottom);
            }
        }

        public void Insert()
        {
            if (m_area.IsWholeColumns && !m_area.IsWholeRows)
            {
                Insert(InsertShiftDirection.Right);
            }
            else if (m_area.IsWholeRows)
            {
                Insert(InsertShiftDirection.Down);
            }
            else
            {
                Insert(m_area.RowCount > m_area.ColumnCount ? InsertShiftDirection.Right : InsertShiftDirection.Down);
            }
        }

        public void Insert(InsertShiftDirection shift)
        {
            if (shift == InsertShiftDirection.Down)
            {
                Sheet.ShiftRows(m_area.Top, m_area.RowCount, m_area.Left, m_area.Right);
            }
            else
            {
                Sheet.ShiftColumns(m_area.Left, m_area.ColumnCount, m_area.Top, m_area.Bottom);
            }
        }

        // ------------------------------------------------------------ copy and find

        public void Copy(IRange destination)
        {
            Copy(destination, PasteType.All, PasteOperation.None, false, false);
        }

        /// <summary>
        /// Copies this range's parts to the destination (its top-left cell). When the destination is
        /// a whole multiple of this range's size the copy is repeated to fill it.
        /// </summary>
        public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            var target = destination as RangeImpl;
            if (target == null)
            {
                throw new ArgumentNullException("destination");
            }
            CopyParts parts;
            switch (pasteType)
            {
                case PasteType.Values:
                    parts = CopyParts.Values;
                    break;
                case PasteType.Formulas:
                    parts = CopyParts.Values | CopyParts.Formulas;
                    break;
                case PasteType.Formats:
                    parts = CopyParts.Formats | CopyParts.Merges;
                    break;
                case PasteType.ColumnWidths:
                    parts = CopyParts.ColumnWidths;
                    break;
                case PasteType.Comments:
                    parts = CopyParts.Comments;
                    break;
                default:
                    parts = CopyParts.All;
                    break;
            }
            // The pasteOperation, skipBlanks and transpose arguments are ignored in this stub:
            // cells are copied as they are, blanks are copied over the destination, and rows are
            // never swapped with columns. SpreadsheetGear applies all three, as in a Paste
            // Special.
            var from = m_area;
            int timesDown = 1, timesAcross = 1;
            var to = target.m_area;
            if (!from.IsWholeColumns && !from.IsWholeRows && !to.IsWholeColumns && !to.IsWholeRows
                && to.RowCount % from.RowCount == 0 && to.ColumnCount % from.ColumnCount == 0)
            {
                timesDown = to.RowCount / from.RowCount;
                timesAcross = to.ColumnCount / from.ColumnCount;
            }
            for (int i = 0; i < timesDown; i++)
            {
                for (int j = 0; j < timesAcross; j++)
                {
                    target.Sheet.CopyFrom(Sheet, from, to.Top + i * from.RowCount, to.Left + j * from.ColumnCount, parts);
                }
            }
        }

        /// <summary>
        /// The first cell after 'after' (or after the range's first cell) whose shown value (or
        /// formula) matches; null when none does. The search wraps around the range.
        /// </summary>
        public IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase)
        {
            string text = what == null ? string.Empty : Convert.ToString(what, CultureInfo.CurrentCulture);
            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var area = m_area;
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = Sheet.UsedArea(false);
                if (used == null)
                {
                    return null;
                }
                area = area.Intersect(used.Value);
                if (area.Bottom < area.Top || area.Right < area.Left)
                {
                    return null;
                }
            }
            var cells = Sheet.CellsIn(area).Where(e => e.Cell.HasContent).ToList();
            cells = searchOrder == SearchOrder.ByColumns
                ? cells.OrderBy(e => e.Column).ThenBy(e => e.Row).ToList()
                : cells.OrderBy(e => e.Row).ThenBy(e => e.Column).ToList();
            if (searchDirection == SearchDirection.Previous)
            {
                cells.Reverse();
            }
            var start = after as RangeImpl;
            int afterRow = start != null ? start.m_area.Top : area.Top;
            int afterColumn = start != null ? start.m_area.Left : area.Left;
            Func<CellEntry, bool> matches = e =>
            {
                string content = lookIn == FindLookIn.Formulas && e.Cell.Formula != null
                    ? e.Cell.Formula
                    : NumberFormats.Format(Sheet.GetValue(e.Row, e.Column), e.Cell.Style.NumberFormat, m_worksheet.Book.Data.Culture);
                return lookAt == LookAt.Whole ? string.Equals(content, text, comparison) : content.IndexOf(text, comparison) >= 0;
            };
            Func<CellEntry, bool> isAfter = e =>
            {
                int order = searchOrder == SearchOrder.ByColumns
                    ? (e.Column != afterColumn ? e.Column.CompareTo(afterColumn) : e.Row.CompareTo(afterRow))
                    : (e.Row != afterRow ? e.Row.CompareTo(afterRow) : e.Column.CompareTo(afterColumn));
                return searchDirection == SearchDirection.Previous ? order < 0 : order > 0;
            };
            var ordered = cells.Where(isAfter).Concat(cells.Where(e => !isAfter(e)));
            foreach (var e in ordered)
            {
                if (matches(e))
                {
                    return new RangeImpl(m_worksheet, new Area(e.Row, e.Column, e.Row, e.Column));
                }
            }
            return null;
        }

        // ------------------------------------------------------------ data tables

        public DataTable GetDataTable(GetDataFlags flags)
        {
            return DataTables.Read(this, flags);
        }

        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            DataTables.Write(this, dataTable, flags);
        }

        // ------------------------------------------------------------ enumeration

        /// <summary>The cells one by one (or the rows or columns of a Rows/Columns range).</summary>
        public IEnumerator GetEnumerator()
        {
            var area = m_area;
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = Sheet.UsedArea(true);
                if (used == null)
                {
                    yield break;
                }
                area = area.Intersect(used.Value);
                if (area.Bottom < area.Top || area.Right < area.Left)
                {
                    yield break;
                }
            }
            if (m_mode == RangeMode.Rows)
            {
                for (int r = area.Top; r <= area.Bottom; r++)
                {
                    yield return new RangeImpl(m_worksheet, new Area(r, m_area.Left, r, m_area.Right), RangeMode.Rows);
                }
                yield break;
            }
            if (m_mode == RangeMode.Columns)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    yield return new RangeImpl(m_worksheet, new Area(m_area.Top, c, m_area.Bottom, c), RangeMode.Columns);
                }
                yield break;
            }
            for (int r = area.Top; r <= area.Bottom; r++)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    yield return new RangeImpl(m_worksheet, new Area(r, c, r, c));
                }
            }
        }

        public override string ToString()
        {
            return Address;
        }

        public override bool Equals(object obj)
        {
            var other = obj as RangeImpl;
            return other != null && other.m_worksheet == m_worksheet && other.m_area.Equals(m_area);
        }

        public override int GetHashCode()
        {
            return m_area.GetHashCode();
        }

        // ------------------------------------------------------------ borders

        private sealed class BordersImpl : IBorders
        {
            private readonly RangeImpl m_range;
            private readonly BordersIndex? m_index;

            public BordersImpl(RangeImpl range, BordersIndex? index)
            {
                m_range = range;
                m_index = index;
            }

            public IBorder this[BordersIndex index]
            {
                get { return new BordersImpl(m_range, index); }
            }

            private IEnumerable<BordersIndex> Sides
            {
                get
                {
                    if (m_index.HasValue)
                    {
                        return new[] { m_index.Value };
                    }
                    return new[] { BordersIndex.EdgeLeft, BordersIndex.EdgeRight, BordersIndex.EdgeTop, BordersIndex.EdgeBottom, BordersIndex.InsideVertical, BordersIndex.InsideHorizontal };
                }
            }

            private int ReadKind(StyleData s)
            {
                switch (m_index ?? BordersIndex.EdgeLeft)
                {
                    case BordersIndex.EdgeRight:
                    case BordersIndex.InsideVertical:
                        return s.RightStyle;
                    case BordersIndex.EdgeTop:
                        return s.TopStyle;
                    case BordersIndex.EdgeBottom:
                    case BordersIndex.InsideHorizontal:
                        return s.BottomStyle;
                    case BordersIndex.DiagonalDown:
                    case BordersIndex.DiagonalUp:
                        return s.DiagonalStyle;
                    default:
                        return s.LeftStyle;
                }
            }

            private int? ReadColor(StyleData s)
            {
                switch (m_index ?? BordersIndex.EdgeLeft)
                {
                    case BordersIndex.EdgeRight:
                    case BordersIndex.InsideVertical:
                        return s.RightColor;
                    case BordersIndex.EdgeTop:
                        return s.TopColor;
                    case BordersIndex.EdgeBottom:
                    case BordersIndex.InsideHorizontal:
                        return s.BottomColor;
                    case BordersIndex.DiagonalDown:
                    case BordersIndex.DiagonalUp:
                        return s.DiagonalColor;
                    default:
                        return s.LeftColor;
                }
            }

            public LineStyle LineStyle
            {
                get { return LineStyleOf(ReadKind(m_range.TopLeftStyle)); }
                set
                {
                    var weight = Weight;
                    int kind = value == LineStyle.None ? LineKind.None : KindOf(value, weight == BorderWeight.Hairline ? BorderWeight.Thin : weight);
                    Set(kind, null, false);
                }
            }

            public BorderWeight Weight
            {
                get { return WeightOf(ReadKind(m_range.TopLeftStyle)); }
                set
                {
                    var style = LineStyle;
                    Set(KindOf(style == LineStyle.None ? LineStyle.Continuous : style, value), null, false);
                }
            }

            public Drawing.Color Color
            {
                get { return Drawing.Color.FromModel(ReadColor(m_range.TopLeftStyle)); }
                set
                {
                    Set(-1, value.ToModel(), true);
                    if (LineStyle == LineStyle.None)
                    {
                        Set(LineKind.Thin, null, false);
                    }
                }
            }

            private void Set(int kind, int? color, bool setColor)
            {
                var area = m_range.m_area;
                foreach (var side in Sides)
                {
                    var current = side;
                    m_range.Sheet.ApplyStyleByPosition(area, (r, c) =>
                    {
                        bool left = false, right = false, top = false, bottom = false, diagonal = false;
                        switch (current)
                        {
                            case BordersIndex.EdgeLeft:
                                left = c == area.Left;
                                break;
                            case BordersIndex.EdgeRight:
                                right = c == area.Right;
                                break;
                            case BordersIndex.EdgeTop:
                                top = r == area.Top;
                                break;
                            case BordersIndex.EdgeBottom:
                                bottom = r == area.Bottom;
                                break;
                            case BordersIndex.InsideVertical:
                                left = c > area.Left;
                                right = c < area.Right;
                                break;
                            case BordersIndex.InsideHorizontal:
                                top = r > area.Top;
                                bottom = r < area.Bottom;
                                break;
                            default:
                                diagonal = true;
                                break;
                        }
                        if (!(left || right || top || bottom || diagonal))
                        {
                            return null;
                        }
                        return s =>
                        {
                            s.SetBorders(left, right, top, bottom, diagonal, kind, color, setColor);
                            if (diagonal && kind >= 0)
                            {
                                s.DiagonalType |= current == BordersIndex.DiagonalUp ? 1 : 2;
                            }
                        };
                    });
                }
            }

            private static int KindOf(LineStyle style, BorderWeight weight)
            {
                bool medium = weight == BorderWeight.Medium;
                switch (style)
                {
                    case LineStyle.None:
                        return LineKind.None;
                    case LineStyle.Dash:
                        return medium ? LineKind.MediumDashed : LineKind.Dashed;
                    case LineStyle.DashDot:
                        return medium ? LineKind.MediumDashDot : LineKind.DashDot;
                    case LineStyle.DashDotDot:
                        return medium ? LineKind.MediumDashDotDot : LineKind.DashDotDot;
                    case LineStyle.Dot:
                        return LineKind.Dotted;
                    case LineStyle.Double:
                        return LineKind.Double;
                    case LineStyle.SlantDashDot:
                        return LineKind.SlantDashDot;
                    default:
                        return weight == BorderWeight.Hairline ? LineKind.Hair : weight == BorderWeight.Medium ? LineKind.Medium : weight == BorderWeight.Thick ? LineKind.Thick : LineKind.Thin;
                }
            }

            private static LineStyle LineStyleOf(int kind)
            {
                switch (kind)
                {
                    case LineKind.None:
                        return LineStyle.None;
                    case LineKind.Dashed:
                    case LineKind.MediumDashed:
                        return LineStyle.Dash;
                    case LineKind.DashDot:
                    case LineKind.MediumDashDot:
                        return LineStyle.DashDot;
                    case LineKind.DashDotDot:
                    case LineKind.MediumDashDotDot:
                        return LineStyle.DashDotDot;
                    case LineKind.Dotted:
                        return LineStyle.Dot;
                    case LineKind.Double:
                        return LineStyle.Double;
                    case LineKind.SlantDashDot:
                        return LineStyle.SlantDashDot;
                    default:
                        return LineStyle.Continuous;
                }
            }

            private static BorderWeight WeightOf(int kind)
            {
                switch (kind)
                {
                    case LineKind.Hair:
                        return BorderWeight.Hairline;
                    case LineKind.Medium:
                    case LineKind.MediumDashed:
                    case LineKind.MediumDashDot:
                    case LineKind.MediumDashDotDot:
                        return BorderWeight.Medium;
                    case LineKind.Thick:
                        return BorderWeight.Thick;
                    default:
                        return BorderWeight.Thin;
                }
            }
        }
    }
}
