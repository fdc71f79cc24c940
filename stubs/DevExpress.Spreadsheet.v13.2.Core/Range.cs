// Stand-in for DevExpress 13.2, DevExpress.Spreadsheet.Range, Cell, Row and Column: a rectangle
// of a worksheet with its values, formulas, number format, font, fill, borders, alignment,
// merging, copying and sizes, working on the in-memory workbook model (SpreadsheetModel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    public class Range : Formatting, IEnumerable<Cell>
    {
        private readonly Worksheet m_worksheet;
        private readonly Area m_area;

        internal Range(Worksheet worksheet, Area area)
            : base(worksheet.Data, area)
        {
            m_worksheet = worksheet;
            m_area = area;
        }

        public Worksheet Worksheet
        {
            get { return m_worksheet; }
        }

        public int TopRowIndex
        {
            get { return m_area.Top; }
        }

        public int BottomRowIndex
        {
            get { return m_area.Bottom; }
        }

        public int LeftColumnIndex
        {
            get { return m_area.Left; }
        }

        public int RightColumnIndex
        {
            get { return m_area.Right; }
        }

        public int RowCount
        {
            get { return m_area.RowCount; }
        }

        public int ColumnCount
        {
            get { return m_area.ColumnCount; }
        }

        /// <summary>The cell at a position counted row by row from the top-left cell.</summary>
        public Cell this[int position]
        {
            get
            {
                int columns = m_area.ColumnCount;
                return this[position / columns, position % columns];
            }
        }

        /// <summary>The cell at an offset from the top-left cell.</summary>
        public Cell this[int rowOffset, int columnOffset]
        {
            get { return new Cell(m_worksheet, m_area.Top + rowOffset, m_area.Left + columnOffset); }
        }

        // ------------------------------------------------------------ values

        /// <summary>The value of the top-left cell; setting it fills every cell of the range.</summary>
        public virtual CellValue Value
        {
            get { return m_worksheet.ValueOf(m_area.Top, m_area.Left); }
            set { SetValue(value); }
        }

        public void SetValue(object value)
        {
            var cellValue = CellValue.FromObject(value);
            object model = cellValue.IsDateTime ? (object)cellValue.DateTimeValue : cellValue.ModelValue;
            CheckSize();
            for (int r = m_area.Top; r <= m_area.Bottom; r++)
            {
                for (int c = m_area.Left; c <= m_area.Right; c++)
                {
                    Sheet.SetValue(r, c, model);
                }
            }
        }

        /// <summary>
        /// The formula of the top-left cell ("=SUM(A1:A3)"), or its value as text when it has none.
        /// Setting it writes the formula to each cell, moving relative references, as Ctrl+Enter does;
        /// a text without its leading '=' ("SUM(A1:A3)") is taken as a formula too.
        /// </summary>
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
                return cell.Value == null ? string.Empty : NumberFormats.Format(cell.Value, "General", CultureInfo.InvariantCulture);
            }
            set
            {
                SetFormula(value, false);
            }
        }

        public string ArrayFormula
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

        private void SetFormula(string value, bool array)
        {
            CheckSize();
            string formula = FormulaText.Normalize(value);
            for (int r = m_area.Top; r <= m_area.Bottom; r++)
            {
                for (int c = m_area.Left; c <= m_area.Right; c++)
                {
                    if (formula == null)
                    {
                        Sheet.SetValue(r, c, null);
                    }
                    else
                    {
                        string moved = array ? formula : FormulaText.Move(formula, r - m_area.Top, c - m_area.Left);
                        Sheet.SetFormula(r, c, moved, array);
                    }
                }
            }
        }

        private void CheckSize()
        {
            if (m_area.CellCount > 4000000)
            {
                throw new InvalidOperationException("The range is too large: " + GetReferenceA1());
            }
        }

        // ------------------------------------------------------------ formats

        /// <summary>The solid fill colour of the range; Color.Empty removes the fill.</summary>
        public Color FillColor
        {
            get { return Fill.BackgroundColor; }
            set { Fill.BackgroundColor = value; }
        }

        /// <summary>Starts a batch of format changes; the changes apply at once here, so the batch only groups them.</summary>
        public Formatting BeginUpdateFormatting()
        {
            return new Formatting(Sheet, m_area);
        }

        /// <summary>
        /// The body is empty because every change made through the Formatting from
        /// BeginUpdateFormatting is already written to the cells. DevExpress instead applies the
        /// batch on this call.
        /// </summary>
        public void EndUpdateFormatting(Formatting formatting)
        {
        }

        /// <summary>
        /// A Style here only wraps a range. Assigning one copies the format of that range's
        /// top-left cell onto every cell of this range. In DevExpress, Range.Style is a named style
        /// from the workbook's Styles collection.
        /// </summary>
        public Style Style
        {
            get { return new Style(this); }
            set
            {
                // A null style, or one with no source range, is ignored and leaves the formats as
                // they were.
                if (value != null && value.Source != null)
                {
                    var source = value.Source.TopLeftStyle;
                    Sheet.ApplyStyle(m_area, s => Formatting.CopyStyle(source, s));
                }
            }
        }

        // ------------------------------------------------------------ sizes

        /// <summary>Width of the columns, in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double ColumnWidth
        {
            get { return Units.CharactersToDocument(Sheet.ColumnWidth(m_area.Left)) / m_worksheet.UnitScale; }
            set
            {
                double characters = Units.DocumentToCharacters(value * m_worksheet.UnitScale);
                SetColumnWidthInCharacters(characters);
            }
        }

        public double ColumnWidthInCharacters
        {
            get { return Sheet.ColumnWidth(m_area.Left); }
            set { SetColumnWidthInCharacters(value); }
        }

        internal void SetColumnWidthInCharacters(double characters)
        {
            characters = Math.Max(0, Math.Min(255, characters));
            if (m_area.IsWholeRows)
            {
                // Every column: the sheet's default width changes.
                Sheet.DefaultColumnWidth = characters;
                foreach (var pair in Sheet.ColumnEntries.ToList())
                {
                    pair.Value.Width = null;
                }
            }
            else
            {
                for (int c = m_area.Left; c <= m_area.Right; c++)
                {
                    var column = Sheet.GetOrCreateColumn(c);
                    column.Width = characters;
                    column.Hidden = characters <= 0;
                }
            }
            Sheet.Touch();
        }

        /// <summary>Height of the rows, in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double RowHeight
        {
            get { return Units.PointsToDocument(Sheet.RowHeight(m_area.Top)) / m_worksheet.UnitScale; }
            set
            {
                double points = Units.DocumentToPoints(value * m_worksheet.UnitScale);
                int last = m_area.IsWholeColumns ? Math.Max(m_area.Top, Sheet.RowCapacity - 1) : m_area.Bottom;
                for (int r = m_area.Top; r <= last; r++)
                {
                    var row = Sheet.GetOrCreateRow(r);
                    row.Height = Math.Max(0, Math.Min(409, points));
                    row.Hidden = points <= 0;
                }
                Sheet.Touch();
            }
        }

        // ------------------------------------------------------------ structure

        /// <summary>Fits each column of the range to the longest text its cells show.</summary>
        public void AutoFitColumns()
        {
            Sheet.AutoFitColumns(m_area);
        }

        /// <summary>Fits each row of the range to its tallest font and wrapped lines.</summary>
        public void AutoFitRows()
        {
            Sheet.AutoFitRows(m_area);
        }

        /// <summary>The range's format as a Formatting object.</summary>
        public Formatting Formatting
        {
            get { return this; }
        }

        public void Merge()
        {
            Sheet.Merge(m_area, false);
        }

        public void UnMerge()
        {
            Sheet.Unmerge(m_area);
        }

        public bool IsMerged
        {
            get { return Sheet.Merges.Any(m => m.Intersects(m_area)); }
        }

        /// <summary>Copies values, formulas and formats of the source here (its top-left cell at this range's).</summary>
        public void CopyFrom(Range source)
        {
            CopyFrom(source, PasteSpecial.All);
        }

        /// <summary>
        /// Copies the parts of the source given. When this range is a whole multiple of the source's
        /// size the source is repeated to fill it; otherwise it is pasted once at the top-left cell.
        /// </summary>
        public void CopyFrom(Range source, PasteSpecial pasteOptions)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            var parts = CopyParts.None;
            if ((pasteOptions & PasteSpecial.Values) != 0)
            {
                parts |= CopyParts.Values;
            }
            if ((pasteOptions & PasteSpecial.Formulas) != 0)
            {
                parts |= CopyParts.Formulas | CopyParts.Values;
            }
            if ((pasteOptions & PasteSpecial.Formats) != 0)
            {
                parts |= CopyParts.Formats | CopyParts.Merges;
            }
            if ((pasteOptions & PasteSpecial.NumberFormats) != 0)
            {
                parts |= CopyParts.NumberFormats;
            }
            if ((pasteOptions & PasteSpecial.Borders) != 0)
            {
                parts |= CopyParts.Borders;
            }
            if ((pasteOptions & PasteSpecial.ColumnWidths) != 0)
            {
                parts |= CopyParts.ColumnWidths;
            }
            if ((pasteOptions & PasteSpecial.Comments) != 0)
            {
                parts |= CopyParts.Comments;
            }
            var from = source.m_area;
            int timesDown = 1, timesAcross = 1;
            if (!from.IsWholeColumns && !from.IsWholeRows && !m_area.IsWholeColumns && !m_area.IsWholeRows)
            {
                if (m_area.RowCount % from.RowCount == 0 && m_area.ColumnCount % from.ColumnCount == 0)
                {
                    timesDown = m_area.RowCount / from.RowCount;
                    timesAcross = m_area.ColumnCount / from.ColumnCount;
                }
            }
            for (int i = 0; i < timesDown; i++)
            {
                for (int j = 0; j < timesAcross; j++)
                {
                    Sheet.CopyFrom(source.Sheet, from, m_area.Top + i * from.RowCount, m_area.Left + j * from.ColumnCount, parts);
                }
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
            Delete(m_area.ColumnCount >= m_area.RowCount ? DeleteMode.ShiftCellsUp : DeleteMode.ShiftCellsLeft);
        }

        public void Delete(DeleteMode mode)
        {
            m_worksheet.DeleteCells(this, mode);
        }

        public void Insert()
        {
            Insert(m_area.ColumnCount >= m_area.RowCount ? InsertCellsMode.ShiftCellsDown : InsertCellsMode.ShiftCellsRight);
        }

        public void Insert(InsertCellsMode mode)
        {
            m_worksheet.InsertCells(this, mode);
        }

        public Range Offset(int rowOffset, int columnOffset)
        {
            return new Range(m_worksheet, m_area.Offset(rowOffset, columnOffset));
        }

        public Range Resize(int rowCount, int columnCount)
        {
            return new Range(m_worksheet, new Area(m_area.Top, m_area.Left, m_area.Top + rowCount - 1, m_area.Left + columnCount - 1));
        }

        public Range Intersect(Range other)
        {
            if (other == null || other.m_worksheet != m_worksheet || !m_area.Intersects(other.m_area))
            {
                return null;
            }
            return new Range(m_worksheet, m_area.Intersect(other.m_area));
        }

        public bool IsIntersecting(Range other)
        {
            return other != null && other.m_worksheet == m_worksheet && m_area.Intersects(other.m_area);
        }

        public Range GetRangeWithAbsoluteReference()
        {
            return new Range(m_worksheet, m_area);
        }

        public string GetReferenceA1()
        {
            return CellRef.AreaToA1(m_area, false);
        }

        public string GetReferenceA1(ReferenceElement options)
        {
            bool absRow = (options & ReferenceElement.RowAbsolute) != 0;
            bool absColumn = (options & ReferenceElement.ColumnAbsolute) != 0;
            string text;
            if (m_area.IsSingleCell)
            {
                text = CellRef.CellToA1(m_area.Top, m_area.Left, absRow, absColumn);
            }
            else
            {
                text = CellRef.CellToA1(m_area.Top, m_area.Left, absRow, absColumn) + ":" + CellRef.CellToA1(m_area.Bottom, m_area.Right, absRow, absColumn);
            }
            if ((options & ReferenceElement.IncludeSheetName) != 0)
            {
                text = CellRef.QuoteSheetName(m_worksheet.Name) + "!" + text;
            }
            return text;
        }

        /// <summary>The defined name of the workbook that refers to exactly this range, if any.</summary>
        public string Name
        {
            get
            {
                foreach (var name in m_worksheet.WorkbookData.Names)
                {
                    SheetData sheet;
                    Area area;
                    if (m_worksheet.WorkbookData.TryResolveName(name, out sheet, out area) && sheet == Sheet && area.Equals(m_area))
                    {
                        return name.Name;
                    }
                }
                return string.Empty;
            }
            set
            {
                m_worksheet.WorkbookData.SetName(value, "=" + GetReferenceA1(ReferenceElement.IncludeSheetName | ReferenceElement.RowAbsolute | ReferenceElement.ColumnAbsolute), null);
            }
        }

        /// <summary>The cells of the range that exist (hold a value, a formula or a format).</summary>
        public IEnumerable<Cell> ExistingCells
        {
            get { return Sheet.CellsIn(m_area).Select(e => new Cell(m_worksheet, e.Row, e.Column)); }
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            var area = m_area;
            // For whole rows or columns, only the cells that exist in the model are enumerated.
            // The list is taken first, so the loop does not run over the sheet's cells while they
            // change.
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                foreach (var e in Sheet.CellsIn(area).ToList())
                {
                    yield return new Cell(m_worksheet, e.Row, e.Column);
                }
                yield break;
            }
            for (int r = area.Top; r <= area.Bottom; r++)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    yield return new Cell(m_worksheet, r, c);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return GetReferenceA1();
        }

        public override bool Equals(object obj)
        {
            var other = obj as Range;
            return other != null && other.m_worksheet == m_worksheet && other.m_area.Equals(m_area);
        }

        public override int GetHashCode()
        {
            return m_area.GetHashCode();
        }
    }

    public class Cell : Range
    {
        internal Cell(Worksheet worksheet, int row, int column)
            : base(worksheet, new Area(row, column, row, column))
        {
            if (row < 0 || row >= CellRef.MaxRows || column < 0 || column >= CellRef.MaxColumns)
            {
                throw new ArgumentOutOfRangeException(row < 0 || row >= CellRef.MaxRows ? "row" : "column");
            }
        }

        public int RowIndex
        {
            get { return TopRowIndex; }
        }

        public int ColumnIndex
        {
            get { return LeftColumnIndex; }
        }

        /// <summary>The text the cell shows: its value under its number format.</summary>
        public string DisplayText
        {
            get
            {
                var value = Sheet.GetValue(RowIndex, ColumnIndex);
                return NumberFormats.Format(value, Sheet.EffectiveStyle(RowIndex, ColumnIndex).NumberFormat, Worksheet.WorkbookData.Culture);
            }
        }

        public string Text
        {
            get { return DisplayText; }
        }

        /// <summary>Any object that code keeps with the cell (not saved to the file).</summary>
        public object Tag
        {
            get
            {
                var cell = Sheet.GetCell(RowIndex, ColumnIndex);
                return cell == null ? null : cell.Tag;
            }
            set
            {
                Sheet.GetOrCreateCell(RowIndex, ColumnIndex).Tag = value;
            }
        }

        public bool IsDisplayedAsDateTime
        {
            get { return Sheet.EffectiveStyle(RowIndex, ColumnIndex).IsDateFormat; }
        }
    }

    public class Row : Range
    {
        internal Row(Worksheet worksheet, int index)
            : base(worksheet, new Area(index, 0, index, CellRef.MaxColumns - 1))
        {
        }

        public int Index
        {
            get { return TopRowIndex; }
        }

        /// <summary>The cell of this row in a column (0-based).</summary>
        public new Cell this[int columnIndex]
        {
            get { return new Cell(Worksheet, Index, columnIndex); }
        }

        /// <summary>The cell of this row in a column named by its letters ("B").</summary>
        public Cell this[string columnHeading]
        {
            get
            {
                int column = CellRef.ColumnIndex(columnHeading);
                if (column < 0)
                {
                    throw new ArgumentException("Invalid column heading: " + columnHeading);
                }
                return new Cell(Worksheet, Index, column);
            }
        }

        /// <summary>Height in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double Height
        {
            get { return RowHeight; }
            set { RowHeight = value; }
        }

        public bool Visible
        {
            get
            {
                var row = Sheet.GetRow(Index);
                return row == null || !row.Hidden;
            }
            set
            {
                Sheet.GetOrCreateRow(Index).Hidden = !value;
                Sheet.Touch();
            }
        }

        public string Heading
        {
            get { return (Index + 1).ToString(CultureInfo.InvariantCulture); }
        }

        public void AutoFit()
        {
            AutoFitRows();
        }

        public new void Delete()
        {
            Worksheet.Rows.Remove(Index);
        }

        public new void Insert()
        {
            Worksheet.Rows.Insert(Index);
        }
    }

    public class Column : Range
    {
        internal Column(Worksheet worksheet, int index)
            : base(worksheet, new Area(0, index, CellRef.MaxRows - 1, index))
        {
        }

        public int Index
        {
            get { return LeftColumnIndex; }
        }

        /// <summary>The column's letters: "A" for column 0.</summary>
        public string Heading
        {
            get { return CellRef.ColumnName(Index); }
        }

        public new Cell this[int rowIndex]
        {
            get { return new Cell(Worksheet, rowIndex, Index); }
        }

        /// <summary>Width in the workbook's unit (documents, 1/300 inch, by default).</summary>
        public double Width
        {
            get { return ColumnWidth; }
            set { ColumnWidth = value; }
        }

        public double WidthInCharacters
        {
            get { return ColumnWidthInCharacters; }
            set { ColumnWidthInCharacters = value; }
        }

        public bool Visible
        {
            get
            {
                var column = Sheet.GetColumn(Index);
                return column == null || !column.Hidden;
            }
            set
            {
                Sheet.GetOrCreateColumn(Index).Hidden = !value;
                Sheet.Touch();
            }
        }

        public void AutoFit()
        {
            AutoFitColumns();
        }

        public new void Delete()
        {
            Worksheet.Columns.Remove(Index);
        }

        public new void Insert()
        {
            Worksheet.Columns.Insert(Index);
        }
    }

    /// <summary>All the cells of a worksheet, reached by reference ("A1") or by row and column.</summary>
    public class CellCollection : Range
    {
        internal CellCollection(Worksheet worksheet)
            : base(worksheet, CellRef.WholeSheet)
        {
        }

        public Cell this[string reference]
        {
            get
            {
                int row, column;
                if (!CellRef.TryParseCell(reference, out row, out column))
                {
                    string sheet;
                    Area area;
                    // A reference that is not a single cell but parses as an area ("B2:C5") gives
                    // the area's top-left cell, here B2. Any sheet name in it is not used.
                    if (CellRef.TryParseArea(reference, out sheet, out area))
                    {
                        return new Cell(Worksheet, area.Top, area.Left);
                    }
                    throw new ArgumentException("Invalid cell reference: " + reference);
                }
                return new Cell(Worksheet, row, column);
            }
        }

    }
}
