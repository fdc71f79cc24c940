// Stand-in for DevExpress 13.2, DevExpress.Spreadsheet.Worksheet and its row, column and cell
// collections: ranges by A1 reference and by index, insert/delete of rows, columns and cells,
// merging, freezing, clearing, searching, the used and data ranges, and copying a whole sheet,
// over the in-memory workbook model (SpreadsheetModel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        private readonly Workbook m_workbook;
        private readonly SheetData m_data;

        internal Worksheet(Workbook workbook, SheetData data)
        {
            m_workbook = workbook;
            m_data = data;
            data.ApiObject = this;
        }

        internal static Worksheet Of(Workbook workbook, SheetData data)
        {
            var existing = data.ApiObject as Worksheet;
            return existing != null && existing.m_workbook == workbook ? existing : new Worksheet(workbook, data);
        }

        internal SheetData Data
        {
            get { return m_data; }
        }

        internal WorkbookData WorkbookData
        {
            get { return m_workbook.Data; }
        }

        /// <summary>Document units (1/300 inch) in one unit of the workbook.</summary>
        internal double UnitScale
        {
            get { return m_workbook.UnitScale; }
        }

        public IWorkbook Workbook
        {
            get { return m_workbook; }
        }

        public string Name
        {
            get { return m_data.Name; }
            set { WorkbookData.RenameSheet(m_data, value); }
        }

        public int Index
        {
            get { return m_data.Index; }
        }

        public bool Visible
        {
            get { return m_data.Visible; }
            set { m_data.Visible = value; }
        }

        /// <summary>
        /// VeryHidden is not kept in this stub: setting it only hides the sheet, and the getter
        /// then returns Hidden, unlike DevExpress, which keeps and reports VeryHidden.
        /// </summary>
        public WorksheetVisibilityType VisibilityType
        {
            get { return m_data.Visible ? WorksheetVisibilityType.Visible : WorksheetVisibilityType.Hidden; }
            set { m_data.Visible = value == WorksheetVisibilityType.Visible; }
        }

        // ------------------------------------------------------------ ranges

        /// <summary>A range by reference: "A1", "A1:C5", "B:D", "3:7".</summary>
        public Range this[string reference]
        {
            get { return Range[reference]; }
        }

        /// <summary>The cell at a row and a column, both 0-based.</summary>
        public Cell this[int rowIndex, int columnIndex]
        {
            get { return new Cell(this, rowIndex, columnIndex); }
        }

        public CellCollection Cells
        {
            get { return new CellCollection(this); }
        }

        public ConditionalFormattingCollection ConditionalFormattings
        {
            get { return new ConditionalFormattingCollection(this); }
        }

        public ShapeCollection Shapes
        {
            get { return new ShapeCollection(this); }
        }

        public RangeProvider Range
        {
            get { return new RangeProvider(this); }
        }

        public RowCollection Rows
        {
            get { return new RowCollection(this); }
        }

        public ColumnCollection Columns
        {
            get { return new ColumnCollection(this); }
        }

        internal Range RangeOf(Area area)
        {
            if (area.IsSingleCell)
            {
                return new Cell(this, area.Top, area.Left);
            }
            return new Range(this, area);
        }

        internal CellValue ValueOf(int row, int column)
        {
            var value = m_data.GetValue(row, column);
            if (value == null)
            {
                return CellValue.Empty;
            }
            bool isDate = value is double && m_data.EffectiveStyle(row, column).IsDateFormat;
            return new CellValue(value, isDate);
        }

        /// <summary>
        /// The smallest range holding every cell with a value, a formula or a format of its own (from
        /// the first such cell, which need not be A1); A1 alone on an empty sheet.
        /// </summary>
        public Range GetUsedRange()
        {
            var used = m_data.UsedArea(true);
            if (used == null)
            {
                return new Cell(this, 0, 0);
            }
            return RangeOf(used.Value);
        }

        /// <summary>The range from A1 to the last cell that holds a value or a formula; A1 alone on an empty sheet.</summary>
        public Range GetDataRange()
        {
            var used = m_data.UsedArea(false);
            if (used == null)
            {
                return new Cell(this, 0, 0);
            }
            return RangeOf(new Area(0, 0, used.Value.Bottom, used.Value.Right));
        }

        public Range Selection
        {
            get { return RangeOf(m_selection); }
            set
            {
                if (value != null)
                {
                    m_selection = value.Area;
                }
            }
        }

        private Area m_selection = new Area(0, 0, 0, 0);

        public Cell ActiveCell
        {
            get { return new Cell(this, m_selection.Top, m_selection.Left); }
        }

        public void SelectRange(Range range)
        {
            Selection = range;
        }

        /// <summary>The active cell; setting it selects that cell.</summary>
        public Range SelectedCell
        {
            get { return ActiveCell; }
            set
            {
                if (value != null)
                {
                    m_selection = new Area(value.TopRowIndex, value.LeftColumnIndex, value.TopRowIndex, value.LeftColumnIndex);
                }
            }
        }

        /// <summary>Scrolls a view of the sheet to a row; a workbook without a view only keeps the row as the top one.</summary>
        public void ScrollToRow(int rowIndex)
        {
            TopVisibleRow = Math.Max(0, rowIndex);
        }

        public void ScrollToColumn(int columnIndex)
        {
            LeftVisibleColumn = Math.Max(0, columnIndex);
        }

        internal int TopVisibleRow { get; private set; }

        internal int LeftVisibleColumn { get; private set; }

        /// <summary>
        /// Writes a table at a position (0-based): its column names in the first row when addHeader,
        /// then one row per data row. DBNull leaves a cell empty.
        /// </summary>
        public void Import(System.Data.DataTable source, bool addHeader, int firstRowIndex, int firstColumnIndex)
        {
            int row = firstRowIndex;
            if (addHeader)
            {
                for (int c = 0; c < source.Columns.Count; c++)
                {
                    m_data.SetValue(row, firstColumnIndex + c, source.Columns[c].ColumnName);
                }
                row++;
            }
            foreach (System.Data.DataRow dataRow in source.Rows)
            {
                for (int c = 0; c < source.Columns.Count; c++)
                {
                    var value = CellValue.FromObject(dataRow[c]);
                    m_data.SetValue(row, firstColumnIndex + c, value.IsDateTime ? (object)value.DateTimeValue : value.ModelValue);
                }
                row++;
            }
        }

        /// <summary>Writes the items of a list down a column (or across a row when not isVertical).</summary>
        public void Import(IEnumerable source, int firstRowIndex, int firstColumnIndex, bool isVertical)
        {
            int i = 0;
            foreach (var item in source)
            {
                var value = CellValue.FromObject(item);
                object model = value.IsDateTime ? (object)value.DateTimeValue : value.ModelValue;
                if (isVertical)
                {
                    m_data.SetValue(firstRowIndex + i, firstColumnIndex, model);
                }
                else
                {
                    m_data.SetValue(firstRowIndex, firstColumnIndex + i, model);
                }
                i++;
            }
        }

        // ------------------------------------------------------------ structure

        public void MergeCells(Range range)
        {
            m_data.Merge(range.Area, false);
        }

        public void UnMergeCells(Range range)
        {
            m_data.Unmerge(range.Area);
        }

        public IList<Range> GetMergedCells()
        {
            return m_data.Merges.Select(RangeOf).ToList();
        }

        public void InsertCells(Range range, InsertCellsMode mode)
        {
            var a = range.Area;
            switch (mode)
            {
                case InsertCellsMode.EntireRow:
                    m_data.ShiftRows(a.Top, a.RowCount, 0, CellRef.MaxColumns - 1);
                    break;
                case InsertCellsMode.EntireColumn:
                    m_data.ShiftColumns(a.Left, a.ColumnCount, 0, CellRef.MaxRows - 1);
                    break;
                case InsertCellsMode.ShiftCellsRight:
                    m_data.ShiftColumns(a.Left, a.ColumnCount, a.Top, a.Bottom);
                    break;
                default:
                    m_data.ShiftRows(a.Top, a.RowCount, a.Left, a.Right);
                    break;
            }
        }

        public void InsertCells(Range range)
        {
            InsertCells(range, InsertCellsMode.ShiftCellsDown);
        }

        public void DeleteCells(Range range, DeleteMode mode)
        {
            var a = range.Area;
            switch (mode)
            {
                case DeleteMode.EntireRow:
                    m_data.ShiftRows(a.Top, -a.RowCount, 0, CellRef.MaxColumns - 1);
                    break;
                case DeleteMode.EntireColumn:
                    m_data.ShiftColumns(a.Left, -a.ColumnCount, 0, CellRef.MaxRows - 1);
                    break;
                case DeleteMode.ShiftCellsLeft:
                    m_data.ShiftColumns(a.Left, -a.ColumnCount, a.Top, a.Bottom);
                    break;
                default:
                    m_data.ShiftRows(a.Top, -a.RowCount, a.Left, a.Right);
                    break;
            }
        }

        public void DeleteCells(Range range)
        {
            DeleteCells(range, DeleteMode.ShiftCellsUp);
        }

        public void Clear(Range range)
        {
            m_data.Clear(range.Area);
        }

        public void ClearContents(Range range)
        {
            m_data.ClearContents(range.Area);
        }

        public void ClearFormats(Range range)
        {
            m_data.ClearFormats(range.Area);
        }

        // ------------------------------------------------------------ view

        /// <summary>Keeps the top rows in view when scrolling.</summary>
        public void FreezeRows(int rowOffset)
        {
            m_data.FrozenRows = rowOffset + 1;
            m_data.FrozenColumns = 0;
        }

        /// <summary>
        /// The topLeft argument is ignored in this stub, so this overload freezes the same rows as
        /// FreezeRows(rowOffset), counted from the top of the sheet, whereas DevExpress counts the
        /// frozen rows from the given cell.
        /// </summary>
        public void FreezeRows(int rowOffset, Range topLeft)
        {
            m_data.FrozenRows = rowOffset + 1;
            m_data.FrozenColumns = 0;
        }

        public void FreezeColumns(int columnOffset)
        {
            m_data.FrozenColumns = columnOffset + 1;
            m_data.FrozenRows = 0;
        }

        public void FreezePanes(int rowOffset, int columnOffset)
        {
            m_data.FrozenRows = rowOffset + 1;
            m_data.FrozenColumns = columnOffset + 1;
        }

        public void UnfreezePanes()
        {
            m_data.FrozenRows = 0;
            m_data.FrozenColumns = 0;
        }

        public WorksheetView ActiveView
        {
            get { return new WorksheetView(m_data); }
        }

        /// <summary>Default column width, in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double DefaultColumnWidth
        {
            get { return Units.CharactersToDocument(m_data.DefaultColumnWidth) / UnitScale; }
            set { m_data.DefaultColumnWidth = Math.Max(0, Units.DocumentToCharacters(value * UnitScale)); }
        }

        public double DefaultColumnWidthInCharacters
        {
            get { return m_data.DefaultColumnWidth; }
            set { m_data.DefaultColumnWidth = Math.Max(0, value); }
        }

        /// <summary>Default row height, in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double DefaultRowHeight
        {
            get { return Units.PointsToDocument(m_data.DefaultRowHeight) / UnitScale; }
            set { m_data.DefaultRowHeight = Math.Max(0, Units.DocumentToPoints(value * UnitScale)); }
        }

        // ------------------------------------------------------------ search and copy

        public IEnumerable<Cell> Search(string text)
        {
            return Search(text, new SearchOptions());
        }

        /// <summary>
        /// The cells whose shown text (or formula) contains the text (or equals it with
        /// MatchEntireCellContents), row by row or column by column.
        /// </summary>
        public IEnumerable<Cell> Search(string text, SearchOptions options)
        {
            options = options ?? new SearchOptions();
            var comparison = options.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var cells = m_data.AllCells.Where(e => e.Cell.HasContent).ToList();
            if (options.SearchBy == SearchBy.Columns)
            {
                cells = cells.OrderBy(e => e.Column).ThenBy(e => e.Row).ToList();
            }
            var result = new List<Cell>();
            foreach (var e in cells)
            {
                string content = options.SearchIn == SearchIn.Formulas && e.Cell.Formula != null
                    ? e.Cell.Formula
                    : NumberFormats.Format(m_data.GetValue(e.Row, e.Column), e.Cell.Style.NumberFormat, WorkbookData.Culture);
                bool match = options.MatchEntireCellContents
                    ? string.Equals(content, text, comparison)
                    : content.IndexOf(text ?? string.Empty, comparison) >= 0;
                if (match)
                {
                    result.Add(new Cell(this, e.Row, e.Column));
                }
            }
            return result;
        }

        /// <summary>Makes this sheet a copy of another (values, formulas, formats, sizes, merges, view).</summary>
        public void CopyFrom(Worksheet source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            m_data.CopySheet(source.m_data);
        }

        public void Calculate()
        {
            m_data.Touch();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Ranges of a worksheet by reference ("A1:C3") or by bounds.</summary>
    public class RangeProvider
    {
        private readonly Worksheet m_worksheet;

        internal RangeProvider(Worksheet worksheet)
        {
            m_worksheet = worksheet;
        }

        public Range this[string reference]
        {
            get
            {
                string sheet;
                var area = CellRef.ParseArea(reference, out sheet);
                var target = m_worksheet;
                if (sheet != null)
                {
                    var data = m_worksheet.WorkbookData.FindSheet(sheet);
                    if (data == null)
                    {
                        throw new ArgumentException("The reference names a worksheet that does not exist: " + reference);
                    }
                    target = Worksheet.Of((Workbook)m_worksheet.Workbook, data);
                }
                return target.RangeOf(area);
            }
        }

        /// <summary>The range from (left column, top row) to (right column, bottom row), 0-based.</summary>
        public Range FromLTRB(int leftColumn, int topRow, int rightColumn, int bottomRow)
        {
            if (leftColumn < 0 || topRow < 0 || rightColumn >= CellRef.MaxColumns || bottomRow >= CellRef.MaxRows || rightColumn < 0 || bottomRow < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            return m_worksheet.RangeOf(new Area(topRow, leftColumn, bottomRow, rightColumn));
        }

        public Range Parse(string reference)
        {
            return this[reference];
        }
    }

    public class SearchOptions
    {
        public SearchOptions()
        {
            SearchBy = SearchBy.Rows;
            SearchIn = SearchIn.Values;
        }

        public SearchBy SearchBy { get; set; }

        public SearchIn SearchIn { get; set; }

        public bool MatchCase { get; set; }

        public bool MatchEntireCellContents { get; set; }
    }

    public class WorksheetView
    {
        private readonly SheetData m_data;

        internal WorksheetView(SheetData data)
        {
            m_data = data;
        }

        public bool ShowGridlines
        {
            get { return m_data.ShowGridlines; }
            set { m_data.ShowGridlines = value; }
        }

        public int Zoom
        {
            get { return m_data.Zoom; }
            set { m_data.Zoom = value; }
        }

        public PageOrientation Orientation
        {
            get { return m_data.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait; }
            set { m_data.Landscape = value == PageOrientation.Landscape; }
        }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly Worksheet m_worksheet;

        internal RowCollection(Worksheet worksheet)
        {
            m_worksheet = worksheet;
        }

        /// <summary>A row by 0-based index.</summary>
        public Row this[int index]
        {
            get
            {
                if (index < 0 || index >= CellRef.MaxRows)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return new Row(m_worksheet, index);
            }
        }

        /// <summary>A row by its heading ("5" is index 4).</summary>
        public Row this[string heading]
        {
            get
            {
                int number;
                if (!int.TryParse(heading, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    throw new ArgumentException("Invalid row heading: " + heading);
                }
                return this[number - 1];
            }
        }

        /// <summary>The number of rows up to the last one in use.</summary>
        public int Count
        {
            get { return LastUsedIndex + 1; }
        }

        /// <summary>The index of the last row that holds anything; -1 on an empty sheet.</summary>
        public int LastUsedIndex
        {
            get
            {
                var used = m_worksheet.Data.UsedArea(true);
                return used == null ? -1 : used.Value.Bottom;
            }
        }

        public void Insert(int index)
        {
            Insert(index, 1);
        }

        /// <summary>Inserts rows before the 0-based index; they take the format of the row above.</summary>
        public void Insert(int index, int count)
        {
            if (count <= 0)
            {
                return;
            }
            m_worksheet.Data.ShiftRows(index, count, 0, CellRef.MaxColumns - 1);
        }

        public void Remove(int index)
        {
            Remove(index, 1);
        }

        public void Remove(int index, int count)
        {
            if (count <= 0)
            {
                return;
            }
            m_worksheet.Data.ShiftRows(index, -count, 0, CellRef.MaxColumns - 1);
        }

        public void RemoveAt(int index)
        {
            Remove(index, 1);
        }

        public void AutoFit(int first, int last)
        {
            m_worksheet.Data.AutoFitRows(new Area(first, 0, last, CellRef.MaxColumns - 1));
        }

        public IEnumerator<Row> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return new Row(m_worksheet, i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly Worksheet m_worksheet;

        internal ColumnCollection(Worksheet worksheet)
        {
            m_worksheet = worksheet;
        }

        public Column this[int index]
        {
            get
            {
                if (index < 0 || index >= CellRef.MaxColumns)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return new Column(m_worksheet, index);
            }
        }

        /// <summary>A column by its letters ("B").</summary>
        public Column this[string heading]
        {
            get
            {
                int index = CellRef.ColumnIndex((heading ?? string.Empty).Trim());
                if (index < 0)
                {
                    throw new ArgumentException("Invalid column heading: " + heading);
                }
                return new Column(m_worksheet, index);
            }
        }

        public int Count
        {
            get { return LastUsedIndex + 1; }
        }

        /// <summary>The index of the last column that holds anything; -1 on an empty sheet.</summary>
        public int LastUsedIndex
        {
            get
            {
                var used = m_worksheet.Data.UsedArea(true);
                return used == null ? -1 : used.Value.Right;
            }
        }

        public void Insert(int index)
        {
            Insert(index, 1);
        }

        /// <summary>Inserts columns before the 0-based index; they take the format of the column on their left.</summary>
        public void Insert(int index, int count)
        {
            if (count <= 0)
            {
                return;
            }
            m_worksheet.Data.ShiftColumns(index, count, 0, CellRef.MaxRows - 1);
        }

        public void Remove(int index)
        {
            Remove(index, 1);
        }

        public void Remove(int index, int count)
        {
            if (count <= 0)
            {
                return;
            }
            m_worksheet.Data.ShiftColumns(index, -count, 0, CellRef.MaxRows - 1);
        }

        public void RemoveAt(int index)
        {
            Remove(index, 1);
        }

        public void AutoFit(int first, int last)
        {
            m_worksheet.Data.AutoFitColumns(new Area(0, first, CellRef.MaxRows - 1, last));
        }

        public IEnumerator<Column> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return new Column(m_worksheet, i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Unit conversions between column characters, points and documents (1/300 inch).</summary>
    internal static class Units
    {
        public static double CharactersToDocument(double characters)
        {
            if (characters <= 0)
            {
                return 0;
            }
            double pixels = Math.Truncate(characters * 7 + 5);
            return pixels * 300.0 / 96.0;
        }

        public static double DocumentToCharacters(double documents)
        {
            double pixels = documents * 96.0 / 300.0;
            if (pixels <= 0)
            {
                return 0;
            }
            return Math.Max(0, Math.Round((pixels - 5) / 7.0, 2));
        }

        public static double PointsToDocument(double points)
        {
            return points * 300.0 / 72.0;
        }

        public static double DocumentToPoints(double documents)
        {
            return documents * 72.0 / 300.0;
        }
    }
}
