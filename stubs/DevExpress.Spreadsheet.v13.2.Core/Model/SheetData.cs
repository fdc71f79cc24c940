// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: cells, rows, columns, merged areas and the sheet operations
// (format a range, insert and delete rows, columns and shifted cells, copy ranges, clear).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpreadsheetModel
{
    internal sealed class CellData
    {
        private string m_formula;
        private List<Token> m_tokens;
        private bool m_formulaDirty;

        /// <summary>null (empty), string, double, bool or ErrorValue. For a formula, its last computed value.</summary>
        public object Value;

        /// <summary>The formula text with its leading '=', or null.</summary>
        public string Formula
        {
            get
            {
                if (m_formulaDirty)
                {
                    m_formula = FormulaText.Build(m_tokens);
                    m_formulaDirty = false;
                }
                return m_formula;
            }
            set
            {
                m_formula = value;
                m_tokens = null;
                m_formulaDirty = false;
            }
        }

        /// <summary>
        /// Moves the formula's references for rows inserted or deleted on a sheet. The formula is
        /// tokenized once and its tokens are changed in place, so repeated inserts stay cheap.
        /// </summary>
        public void ShiftFormulaRows(string home, string shifted, int at, int count, int left, int right)
        {
            if (!PrepareTokens())
            {
                return;
            }
            if (FormulaText.ShiftRows(m_tokens, home, shifted, at, count, left, right))
            {
                m_formulaDirty = true;
            }
        }

        public void ShiftFormulaColumns(string home, string shifted, int at, int count, int top, int bottom)
        {
            if (!PrepareTokens())
            {
                return;
            }
            if (FormulaText.ShiftColumns(m_tokens, home, shifted, at, count, top, bottom))
            {
                m_formulaDirty = true;
            }
        }

        private bool PrepareTokens()
        {
            if (m_tokens == null)
            {
                if (m_formula == null)
                {
                    return false;
                }
                m_tokens = FormulaText.Tokenize(m_formula);
            }
            return true;
        }

        public bool IsArrayFormula;
        /// <summary>True when Value holds a value computed for the formula (read from a file or evaluated).</summary>
        public bool HasCachedValue;
        public StyleData Style = StyleData.Default;
        public string Comment;
        public string CommentAuthor;
        public string Hyperlink;
        /// <summary>Any object that code keeps with the cell; not saved.</summary>
        public object Tag;

        public bool HasContent
        {
            get { return Value != null || HasFormula; }
        }

        /// <summary>Whether the cell holds a formula (without writing its text again).</summary>
        public bool HasFormula
        {
            get { return m_formula != null || m_tokens != null; }
        }

        public CellData Clone()
        {
            var formula = Formula;
            var copy = (CellData)MemberwiseClone();
            copy.m_tokens = null;
            copy.m_formula = formula;
            copy.m_formulaDirty = false;
            return copy;
        }
    }

    internal sealed class RowData
    {
        public readonly Dictionary<int, CellData> Cells = new Dictionary<int, CellData>();
        /// <summary>Height in points; null is the sheet's default height.</summary>
        public double? Height;
        public bool Hidden;
        /// <summary>Format of the whole row; null when the row has none.</summary>
        public StyleData Style;

        public RowData CloneFormatOnly()
        {
            var copy = new RowData();
            copy.Height = Height;
            copy.Hidden = Hidden;
            copy.Style = Style;
            return copy;
        }

        public bool IsEmpty
        {
            get { return Cells.Count == 0 && Height == null && !Hidden && Style == null; }
        }
    }

    internal sealed class ColumnData
    {
        /// <summary>Width in characters of the default font; null is the sheet's default width.</summary>
        public double? Width;
        public bool Hidden;
        public StyleData Style;

        public ColumnData Clone()
        {
            return (ColumnData)MemberwiseClone();
        }
    }

    /// <summary>A conditional format: the cells of an area take the format when the formula is true.</summary>
    internal sealed class ConditionalFormatData
    {
        public Area Area;
        /// <summary>The formula as written for the top-left cell of the area, with its leading '='.</summary>
        public string Formula;
        /// <summary>The parts of the format that the rule sets: font colour, bold, italic, fill colour.</summary>
        public StyleData Style = StyleData.Default;
        public bool SetsFontColor;
        public bool SetsFill;
        public bool SetsBold;
        public bool SetsItalic;
    }

    /// <summary>A picture placed on a sheet with its top-left corner at a cell.</summary>
    internal sealed class PictureData
    {
        public byte[] Data;
        /// <summary>"png", "jpeg", "bmp", "gif".</summary>
        public string Format;
        public int Row;
        public int Column;
        public int WidthPixels;
        public int HeightPixels;
    }

    [Flags]
    internal enum CopyParts
    {
        None = 0,
        Values = 1,
        Formulas = 2,
        NumberFormats = 4,
        Formats = 8,
        Borders = 16,
        ColumnWidths = 32,
        Comments = 64,
        Merges = 128,
        All = Values | Formulas | NumberFormats | Formats | Borders | Comments | Merges
    }

    internal sealed class SheetData
    {
        private readonly List<RowData> m_rows = new List<RowData>();
        private Dictionary<int, ColumnData> m_columns = new Dictionary<int, ColumnData>();

        public SheetData(WorkbookData workbook, string name)
        {
            Workbook = workbook;
            Name = name;
            Merges = new List<Area>();
            ConditionalFormats = new List<ConditionalFormatData>();
            Pictures = new List<PictureData>();
            DefaultColumnWidth = 8.43;
            DefaultRowHeight = 15;
            DefaultStyle = StyleData.Default;
            ShowGridlines = true;
            Visible = true;
            Zoom = 100;
        }

        public WorkbookData Workbook { get; set; }

        /// <summary>The API object (worksheet) that stands for this sheet, kept so each sheet has one.</summary>
        public object ApiObject;

        public string Name { get; set; }

        public List<Area> Merges { get; private set; }

        public List<ConditionalFormatData> ConditionalFormats { get; private set; }

        public List<PictureData> Pictures { get; private set; }

        /// <summary>Default column width in characters.</summary>
        public double DefaultColumnWidth { get; set; }

        /// <summary>Default row height in points.</summary>
        public double DefaultRowHeight { get; set; }

        public StyleData DefaultStyle { get; set; }

        public int FrozenRows { get; set; }

        public int FrozenColumns { get; set; }

        public bool Visible { get; set; }

        public bool ShowGridlines { get; set; }

        public int Zoom { get; set; }

        public bool Landscape { get; set; }

        public int? TabColor { get; set; }

        public int Index
        {
            get { return Workbook == null ? -1 : Workbook.Sheets.IndexOf(this); }
        }

        public int RowCapacity
        {
            get { return m_rows.Count; }
        }

        public IEnumerable<KeyValuePair<int, ColumnData>> ColumnEntries
        {
            get { return m_columns.OrderBy(c => c.Key); }
        }

        // ---------------------------------------------------------------- rows, columns, cells

        public RowData GetRow(int row)
        {
            return row >= 0 && row < m_rows.Count ? m_rows[row] : null;
        }

        public RowData GetOrCreateRow(int row)
        {
            if (row < 0 || row >= CellRef.MaxRows)
            {
                throw new ArgumentOutOfRangeException("row");
            }
            while (m_rows.Count <= row)
            {
                m_rows.Add(null);
            }
            var data = m_rows[row];
            if (data == null)
            {
                data = new RowData();
                m_rows[row] = data;
            }
            return data;
        }

        public ColumnData GetColumn(int column)
        {
            ColumnData data;
            return m_columns.TryGetValue(column, out data) ? data : null;
        }

        public ColumnData GetOrCreateColumn(int column)
        {
            if (column < 0 || column >= CellRef.MaxColumns)
            {
                throw new ArgumentOutOfRangeException("column");
            }
            ColumnData data;
            if (!m_columns.TryGetValue(column, out data))
            {
                data = new ColumnData();
                m_columns[column] = data;
            }
            return data;
        }

        public CellData GetCell(int row, int column)
        {
            var r = GetRow(row);
            if (r == null)
            {
                return null;
            }
            CellData cell;
            return r.Cells.TryGetValue(column, out cell) ? cell : null;
        }

        public CellData GetOrCreateCell(int row, int column)
        {
            if (column < 0 || column >= CellRef.MaxColumns)
            {
                throw new ArgumentOutOfRangeException("column");
            }
            var r = GetOrCreateRow(row);
            CellData cell;
            if (!r.Cells.TryGetValue(column, out cell))
            {
                cell = new CellData();
                cell.Style = InheritedStyle(row, column);
                r.Cells[column] = cell;
            }
            return cell;
        }

        /// <summary>The format of a cell that does not exist yet: its row's, else its column's, else the sheet's.</summary>
        public StyleData InheritedStyle(int row, int column)
        {
            var r = GetRow(row);
            if (r != null && r.Style != null)
            {
                return r.Style;
            }
            var c = GetColumn(column);
            if (c != null && c.Style != null)
            {
                return c.Style;
            }
            return DefaultStyle;
        }

        public StyleData EffectiveStyle(int row, int column)
        {
            var cell = GetCell(row, column);
            return cell != null ? cell.Style : InheritedStyle(row, column);
        }

        public void RemoveCell(int row, int column)
        {
            var r = GetRow(row);
            if (r != null)
            {
                r.Cells.Remove(column);
            }
        }

        /// <summary>The existing cells of an area, row by row.</summary>
        public IEnumerable<CellEntry> CellsIn(Area area)
        {
            int last = Math.Min(area.Bottom, m_rows.Count - 1);
            for (int r = area.Top; r <= last; r++)
            {
                var row = m_rows[r];
                if (row == null || row.Cells.Count == 0)
                {
                    continue;
                }
                if (row.Cells.Count < area.ColumnCount)
                {
                    foreach (var key in row.Cells.Keys.Where(k => k >= area.Left && k <= area.Right).OrderBy(k => k).ToList())
                    {
                        yield return new CellEntry(r, key, row.Cells[key]);
                    }
                }
                else
                {
                    for (int c = area.Left; c <= area.Right; c++)
                    {
                        CellData cell;
                        if (row.Cells.TryGetValue(c, out cell))
                        {
                            yield return new CellEntry(r, c, cell);
                        }
                    }
                }
            }
        }

        public IEnumerable<CellEntry> AllCells
        {
            get { return CellsIn(CellRef.WholeSheet); }
        }

        /// <summary>Calls the action for every cell that holds a formula (in no particular order).</summary>
        public void ForEachFormulaCell(Action<CellData> action)
        {
            foreach (var row in m_rows)
            {
                if (row == null)
                {
                    continue;
                }
                foreach (var cell in row.Cells.Values)
                {
                    if (cell.HasFormula)
                    {
                        action(cell);
                    }
                }
            }
        }

        private Area? m_contentArea;
        private long m_contentAreaVersion = -1;

        /// <summary>The smallest area holding every cell with a value, a formula or a format of its own; null when none.</summary>
        public Area? UsedArea(bool formatsCount)
        {
            if (!formatsCount && Workbook != null)
            {
                // Kept until the workbook changes: formulas over whole columns ask for it often.
                if (m_contentAreaVersion != Workbook.Version)
                {
                    m_contentArea = ComputeUsedArea(false);
                    m_contentAreaVersion = Workbook.Version;
                }
                return m_contentArea;
            }
            return ComputeUsedArea(formatsCount);
        }

        private Area? ComputeUsedArea(bool formatsCount)
        {
            int top = int.MaxValue, left = int.MaxValue, bottom = -1, right = -1;
            for (int r = 0; r < m_rows.Count; r++)
            {
                var row = m_rows[r];
                if (row == null)
                {
                    continue;
                }
                foreach (var pair in row.Cells)
                {
                    if (pair.Value.HasContent || (formatsCount && !ReferenceEquals(pair.Value.Style, DefaultStyle)))
                    {
                        top = Math.Min(top, r);
                        bottom = Math.Max(bottom, r);
                        left = Math.Min(left, pair.Key);
                        right = Math.Max(right, pair.Key);
                    }
                }
            }
            if (formatsCount)
            {
                foreach (var m in Merges)
                {
                    top = Math.Min(top, m.Top);
                    bottom = Math.Max(bottom, m.Bottom);
                    left = Math.Min(left, m.Left);
                    right = Math.Max(right, m.Right);
                }
            }
            if (bottom < 0)
            {
                return null;
            }
            return new Area(top, left, bottom, right);
        }

        // ---------------------------------------------------------------- values

        public void SetValue(int row, int column, object value)
        {
            var cell = GetOrCreateCell(row, column);
            cell.Formula = null;
            cell.IsArrayFormula = false;
            cell.HasCachedValue = false;
            cell.Value = value;
            if (value is DateTime)
            {
                var date = (DateTime)value;
                cell.Value = date.ToOADate();
                if (!cell.Style.IsDateFormat)
                {
                    var style = cell.Style.Clone();
                    style.NumberFormat = NumberFormats.DefaultDateFormat(date);
                    cell.Style = style;
                }
            }
            Workbook.Touch();
        }

        public void SetFormula(int row, int column, string formula, bool array)
        {
            var cell = GetOrCreateCell(row, column);
            cell.Formula = FormulaText.Normalize(formula);
            cell.IsArrayFormula = array && cell.Formula != null;
            cell.Value = null;
            cell.HasCachedValue = false;
            Workbook.Touch();
        }

        /// <summary>The value of a cell, computing its formula when it has one.</summary>
        public object GetValue(int row, int column)
        {
            var cell = GetCell(row, column);
            if (cell == null)
            {
                return null;
            }
            if (cell.Formula != null)
            {
                return Workbook.Calculate(this, row, column, cell);
            }
            return cell.Value;
        }

        public void ClearContents(Area area)
        {
            foreach (var e in CellsIn(area).ToList())
            {
                e.Cell.Value = null;
                e.Cell.Formula = null;
                e.Cell.IsArrayFormula = false;
                e.Cell.HasCachedValue = false;
            }
            Workbook.Touch();
        }

        public void ClearFormats(Area area)
        {
            foreach (var e in CellsIn(area).ToList())
            {
                e.Cell.Style = DefaultStyle;
            }
            if (area.IsWholeColumns)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    var col = GetColumn(c);
                    if (col != null)
                    {
                        col.Style = null;
                    }
                }
            }
            if (area.IsWholeRows)
            {
                for (int r = area.Top; r <= Math.Min(area.Bottom, m_rows.Count - 1); r++)
                {
                    if (m_rows[r] != null)
                    {
                        m_rows[r].Style = null;
                    }
                }
            }
            Unmerge(area);
        }

        /// <summary>Removes contents, formats, comments and hyperlinks; the cells disappear.</summary>
        public void Clear(Area area)
        {
            foreach (var e in CellsIn(area).ToList())
            {
                RemoveCell(e.Row, e.Column);
            }
            ClearFormats(area);
            Workbook.Touch();
        }

        // ---------------------------------------------------------------- formats

        /// <summary>
        /// Changes the format of every cell of an area. Whole rows and columns also change the row and
        /// column formats, so cells made there later take the change; the whole sheet changes its default.
        /// </summary>
        public void ApplyStyle(Area area, Action<StyleData> change)
        {
            var map = new Dictionary<StyleData, StyleData>();
            Func<StyleData, StyleData> convert = s =>
            {
                StyleData result;
                if (!map.TryGetValue(s, out result))
                {
                    result = s.Clone();
                    change(result);
                    map[s] = result;
                }
                return result;
            };
            bool wholeColumns = area.IsWholeColumns;
            bool wholeRows = area.IsWholeRows;
            if (wholeColumns && wholeRows)
            {
                DefaultStyle = convert(DefaultStyle);
                foreach (var c in m_columns.Values)
                {
                    if (c.Style != null)
                    {
                        c.Style = convert(c.Style);
                    }
                }
                foreach (var r in m_rows)
                {
                    if (r != null && r.Style != null)
                    {
                        r.Style = convert(r.Style);
                    }
                }
                foreach (var e in CellsIn(area))
                {
                    e.Cell.Style = convert(e.Cell.Style);
                }
                return;
            }
            if (wholeColumns)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    var col = GetOrCreateColumn(c);
                    col.Style = convert(col.Style ?? DefaultStyle);
                }
                foreach (var r in m_rows)
                {
                    if (r != null && r.Style != null)
                    {
                        // Cells at the crossing of a formatted row and these columns are made so they keep both.
                        for (int c = area.Left; c <= area.Right; c++)
                        {
                            if (!r.Cells.ContainsKey(c))
                            {
                                var cell = new CellData();
                                cell.Style = r.Style;
                                r.Cells[c] = cell;
                            }
                        }
                    }
                }
                foreach (var e in CellsIn(area))
                {
                    e.Cell.Style = convert(e.Cell.Style);
                }
                return;
            }
            if (wholeRows)
            {
                for (int r = area.Top; r <= area.Bottom; r++)
                {
                    // Formatting stops at the first row past the rows already in use, so a row
                    // created later below that point gets no row format. DevExpress and
                    // SpreadsheetGear, by contrast, apply a format on rows down to the end of the
                    // sheet to every one of those rows.
                    if (r >= m_rows.Count && area.Bottom >= CellRef.MaxRows - 1)
                    {
                        // Rows down to the end of the sheet: only the rows in use are formatted.
                        break;
                    }
                    var row = GetOrCreateRow(r);
                    foreach (var pair in m_columns)
                    {
                        if (pair.Value.Style != null && !row.Cells.ContainsKey(pair.Key))
                        {
                            var cell = new CellData();
                            cell.Style = pair.Value.Style;
                            row.Cells[pair.Key] = cell;
                        }
                    }
                    row.Style = convert(row.Style ?? DefaultStyle);
                }
                foreach (var e in CellsIn(area))
                {
                    e.Cell.Style = convert(e.Cell.Style);
                }
                return;
            }
            // An area that is neither whole rows nor whole columns is formatted cell by cell, and
            // past four million cells this throws. For example, A1:Z200000 is 26 × 200,000 =
            // 5,200,000 cells and fails here. DevExpress and SpreadsheetGear format a range of
            // that size without such a limit.
            if (area.CellCount > 4000000)
            {
                throw new InvalidOperationException("The range is too large to format cell by cell: " + area);
            }
            for (int r = area.Top; r <= area.Bottom; r++)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    var cell = GetOrCreateCell(r, c);
                    cell.Style = convert(cell.Style);
                }
            }
        }

        /// <summary>Changes the formats of cells chosen by position within the area (for borders).</summary>
        public void ApplyStyleByPosition(Area area, Func<int, int, Action<StyleData>> changeFor)
        {
            // Whole rows or columns are cut down to the used area, counting cells with their own
            // format and merges. Cells outside that area, including ones created later, get no
            // change. DevExpress and SpreadsheetGear apply a border given to whole rows or columns
            // to every cell in them.
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = UsedArea(true);
                if (used == null)
                {
                    return;
                }
                area = area.Intersect(used.Value);
                if (area.Bottom < area.Top || area.Right < area.Left)
                {
                    return;
                }
            }
            var cache = new Dictionary<string, StyleData>();
            for (int r = area.Top; r <= area.Bottom; r++)
            {
                for (int c = area.Left; c <= area.Right; c++)
                {
                    var change = changeFor(r, c);
                    if (change == null)
                    {
                        continue;
                    }
                    var cell = GetOrCreateCell(r, c);
                    var copy = cell.Style.Clone();
                    change(copy);
                    StyleData shared;
                    if (cache.TryGetValue(copy.Key, out shared))
                    {
                        cell.Style = shared;
                    }
                    else
                    {
                        cache[copy.Key] = copy;
                        cell.Style = copy;
                    }
                }
            }
        }

        // ---------------------------------------------------------------- merges

        public void Merge(Area area, bool keepAllValues)
        {
            if (area.IsSingleCell)
            {
                return;
            }
            Merges.RemoveAll(m => m.Intersects(area));
            Merges.Add(area);
            if (!keepAllValues)
            {
                foreach (var e in CellsIn(area).ToList())
                {
                    if (e.Row != area.Top || e.Column != area.Left)
                    {
                        e.Cell.Value = null;
                        e.Cell.Formula = null;
                        e.Cell.HasCachedValue = false;
                    }
                }
                Workbook.Touch();
            }
        }

        public void Unmerge(Area area)
        {
            Merges.RemoveAll(m => m.Intersects(area));
        }

        public Area? MergeAt(int row, int column)
        {
            foreach (var m in Merges)
            {
                if (m.Contains(row, column))
                {
                    return m;
                }
            }
            return null;
        }

        // ---------------------------------------------------------------- insert and delete

        /// <summary>
        /// Moves cells down (count &gt; 0, inserting) or up (count &lt; 0, deleting) from row 'at',
        /// within the columns left..right (the whole rows when they span every column).
        /// </summary>
        public void ShiftRows(int at, int count, int left, int right)
        {
            if (count == 0)
            {
                return;
            }
            bool whole = left == 0 && right == CellRef.MaxColumns - 1;
            if (whole)
            {
                if (count > 0)
                {
                    if (at < m_rows.Count)
                    {
                        var above = at > 0 ? GetRow(at - 1) : null;
                        var inserted = new RowData[count];
                        for (int i = 0; i < count; i++)
                        {
                            inserted[i] = above == null ? null : CopyRowFormat(above);
                        }
                        m_rows.InsertRange(at, inserted);
                        if (m_rows.Count > CellRef.MaxRows)
                        {
                            m_rows.RemoveRange(CellRef.MaxRows, m_rows.Count - CellRef.MaxRows);
                        }
                    }
                }
                else
                {
                    int n = -count;
                    if (at < m_rows.Count)
                    {
                        m_rows.RemoveRange(at, Math.Min(n, m_rows.Count - at));
                    }
                }
            }
            else
            {
                int last = m_rows.Count - 1;
                if (count > 0)
                {
                    for (int r = last; r >= at; r--)
                    {
                        MoveCells(r, r + count, left, right);
                    }
                }
                else
                {
                    int n = -count;
                    for (int r = at; r < at + n && r <= last; r++)
                    {
                        var row = GetRow(r);
                        if (row != null)
                        {
                            foreach (var key in row.Cells.Keys.Where(k => k >= left && k <= right).ToList())
                            {
                                row.Cells.Remove(key);
                            }
                        }
                    }
                    for (int r = at + n; r <= last; r++)
                    {
                        MoveCells(r, r - n, left, right);
                    }
                }
            }
            ShiftMergesRows(at, count, left, right);
            ShiftExtrasRows(at, count, left, right);
            Workbook.OnRowsShifted(this, at, count, left, right);
        }

        public void ShiftColumns(int at, int count, int top, int bottom)
        {
            if (count == 0)
            {
                return;
            }
            bool whole = top == 0 && bottom == CellRef.MaxRows - 1;
            int lastRow = Math.Min(bottom, m_rows.Count - 1);
            for (int r = top; r <= lastRow; r++)
            {
                var row = m_rows[r];
                if (row == null || row.Cells.Count == 0)
                {
                    continue;
                }
                var moved = new Dictionary<int, CellData>();
                foreach (var pair in row.Cells)
                {
                    int c = pair.Key;
                    if (c < at)
                    {
                        moved[c] = pair.Value;
                    }
                    else if (count > 0)
                    {
                        if (c + count < CellRef.MaxColumns)
                        {
                            moved[c + count] = pair.Value;
                        }
                    }
                    else if (c >= at - count)
                    {
                        moved[c + count] = pair.Value;
                    }
                }
                if (count > 0 && at > 0)
                {
                    // Inserted cells take the format of the cell on their left, as in Excel.
                    CellData leftCell;
                    if (row.Cells.TryGetValue(at - 1, out leftCell) && !ReferenceEquals(leftCell.Style, DefaultStyle))
                    {
                        for (int i = 0; i < count; i++)
                        {
                            var cell = new CellData();
                            cell.Style = leftCell.Style;
                            moved[at + i] = cell;
                        }
                    }
                }
                row.Cells.Clear();
                foreach (var pair in moved)
                {
                    row.Cells[pair.Key] = pair.Value;
                }
            }
            if (whole)
            {
                var columns = new Dictionary<int, ColumnData>();
                foreach (var pair in m_columns)
                {
                    int c = pair.Key;
                    if (c < at)
                    {
                        columns[c] = pair.Value;
                    }
                    else if (count > 0)
                    {
                        if (c + count < CellRef.MaxColumns)
                        {
                            columns[c + count] = pair.Value;
                        }
                    }
                    else if (c >= at - count)
                    {
                        columns[c + count] = pair.Value;
                    }
                }
                if (count > 0 && at > 0)
                {
                    ColumnData leftColumn;
                    if (m_columns.TryGetValue(at - 1, out leftColumn))
                    {
                        for (int i = 0; i < count; i++)
                        {
                            columns[at + i] = leftColumn.Clone();
                        }
                    }
                }
                m_columns = columns;
            }
            ShiftMergesColumns(at, count, top, bottom);
            ShiftExtrasColumns(at, count, top, bottom);
            Workbook.OnColumnsShifted(this, at, count, top, bottom);
        }

        private RowData CopyRowFormat(RowData source)
        {
            var row = source.CloneFormatOnly();
            foreach (var pair in source.Cells)
            {
                if (!ReferenceEquals(pair.Value.Style, DefaultStyle))
                {
                    var cell = new CellData();
                    cell.Style = pair.Value.Style;
                    row.Cells[pair.Key] = cell;
                }
            }
            return row;
        }

        private void MoveCells(int fromRow, int toRow, int left, int right)
        {
            var source = GetRow(fromRow);
            var keys = source == null ? new List<int>() : source.Cells.Keys.Where(k => k >= left && k <= right).ToList();
            var target = toRow < CellRef.MaxRows ? GetRow(toRow) : null;
            if (target != null)
            {
                foreach (var key in target.Cells.Keys.Where(k => k >= left && k <= right).ToList())
                {
                    target.Cells.Remove(key);
                }
            }
            if (keys.Count == 0 || toRow < 0 || toRow >= CellRef.MaxRows)
            {
                if (source != null)
                {
                    foreach (var key in keys)
                    {
                        source.Cells.Remove(key);
                    }
                }
                return;
            }
            target = GetOrCreateRow(toRow);
            foreach (var key in keys)
            {
                target.Cells[key] = source.Cells[key];
                source.Cells.Remove(key);
            }
        }

        private void ShiftMergesRows(int at, int count, int left, int right)
        {
            var result = new List<Area>();
            foreach (var m in Merges)
            {
                if (m.Right < left || m.Left > right)
                {
                    result.Add(m);
                    continue;
                }
                var shifted = ShiftSpan(m.Top, m.Bottom, at, count);
                if (shifted != null)
                {
                    var a = new Area(shifted.Item1, m.Left, shifted.Item2, m.Right);
                    if (!a.IsSingleCell)
                    {
                        result.Add(a);
                    }
                }
            }
            Merges.Clear();
            Merges.AddRange(result);
        }

        /// <summary>Moves conditional formats and pictures with the rows.</summary>
        private void ShiftExtrasRows(int at, int count, int left, int right)
        {
            foreach (var rule in ConditionalFormats.ToList())
            {
                if (rule.Area.Right < left || rule.Area.Left > right)
                {
                    continue;
                }
                var span = ShiftSpan(rule.Area.Top, rule.Area.Bottom, at, count);
                if (span == null)
                {
                    ConditionalFormats.Remove(rule);
                    continue;
                }
                rule.Formula = FormulaText.ShiftRows(rule.Formula, Name, Name, at, count, left, right);
                rule.Area = new Area(span.Item1, rule.Area.Left, span.Item2, rule.Area.Right);
            }
            foreach (var picture in Pictures.ToList())
            {
                if (picture.Column < left || picture.Column > right || picture.Row < at)
                {
                    continue;
                }
                if (count < 0 && picture.Row < at - count)
                {
                    Pictures.Remove(picture);
                    continue;
                }
                picture.Row += count;
            }
        }

        private void ShiftExtrasColumns(int at, int count, int top, int bottom)
        {
            foreach (var rule in ConditionalFormats.ToList())
            {
                if (rule.Area.Bottom < top || rule.Area.Top > bottom)
                {
                    continue;
                }
                var span = ShiftSpan(rule.Area.Left, rule.Area.Right, at, count);
                if (span == null)
                {
                    ConditionalFormats.Remove(rule);
                    continue;
                }
                rule.Formula = FormulaText.ShiftColumns(rule.Formula, Name, Name, at, count, top, bottom);
                rule.Area = new Area(rule.Area.Top, span.Item1, rule.Area.Bottom, span.Item2);
            }
            foreach (var picture in Pictures.ToList())
            {
                if (picture.Row < top || picture.Row > bottom || picture.Column < at)
                {
                    continue;
                }
                if (count < 0 && picture.Column < at - count)
                {
                    Pictures.Remove(picture);
                    continue;
                }
                picture.Column += count;
            }
        }

        private void ShiftMergesColumns(int at, int count, int top, int bottom)
        {
            var result = new List<Area>();
            foreach (var m in Merges)
            {
                if (m.Bottom < top || m.Top > bottom)
                {
                    result.Add(m);
                    continue;
                }
                var shifted = ShiftSpan(m.Left, m.Right, at, count);
                if (shifted != null)
                {
                    var a = new Area(m.Top, shifted.Item1, m.Bottom, shifted.Item2);
                    if (!a.IsSingleCell)
                    {
                        result.Add(a);
                    }
                }
            }
            Merges.Clear();
            Merges.AddRange(result);
        }

        /// <summary>
        /// Moves the span first..last for an insertion (count &gt; 0) or deletion (count &lt; 0) at 'at';
        /// null when the whole span is deleted. A span across an insertion grows.
        /// </summary>
        public static Tuple<int, int> ShiftSpan(int first, int last, int at, int count)
        {
            if (count > 0)
            {
                int f = first >= at ? first + count : first;
                int l = last >= at ? last + count : last;
                return Tuple.Create(f, l);
            }
            int n = -count;
            int end = at + n - 1;
            if (first >= at && last <= end)
            {
                return null;
            }
            int nf = first < at ? first : (first > end ? first - n : at);
            int nl = last < at ? last : (last > end ? last - n : at - 1);
            if (nl < nf)
            {
                return null;
            }
            return Tuple.Create(nf, nl);
        }

        // ---------------------------------------------------------------- copy

        /// <summary>
        /// Copies the source area of a sheet (this one or another) to this sheet with its top-left cell
        /// at (row, column). Formulas move their relative references by the offset.
        /// </summary>
        public void CopyFrom(SheetData source, Area from, int row, int column, CopyParts parts)
        {
            if (from.IsWholeColumns || from.IsWholeRows)
            {
                var used = source.UsedArea(true);
                bool wholeRows = from.IsWholeRows;
                bool wholeColumns = from.IsWholeColumns;
                if (used != null)
                {
                    var clipped = from.Intersect(used.Value);
                    if (clipped.Bottom >= clipped.Top && clipped.Right >= clipped.Left)
                    {
                        CopyCells(source, clipped, row + (clipped.Top - from.Top), column + (clipped.Left - from.Left), parts);
                    }
                }
                if (wholeColumns && (parts & CopyParts.ColumnWidths) != 0 || wholeColumns && (parts & CopyParts.Formats) != 0)
                {
                    for (int c = from.Left; c <= from.Right; c++)
                    {
                        var sc = source.GetColumn(c);
                        int target = column + (c - from.Left);
                        if (target >= CellRef.MaxColumns)
                        {
                            break;
                        }
                        if (sc != null)
                        {
                            var tc = GetOrCreateColumn(target);
                            if ((parts & CopyParts.ColumnWidths) != 0)
                            {
                                tc.Width = sc.Width;
                                tc.Hidden = sc.Hidden;
                            }
                            if ((parts & CopyParts.Formats) != 0)
                            {
                                tc.Style = sc.Style;
                            }
                        }
                    }
                }
                if (wholeRows && (parts & CopyParts.Formats) != 0)
                {
                    for (int r = from.Top; r <= Math.Min(from.Bottom, source.RowCapacity - 1); r++)
                    {
                        var sr = source.GetRow(r);
                        int target = row + (r - from.Top);
                        if (sr != null && target < CellRef.MaxRows)
                        {
                            var tr = GetOrCreateRow(target);
                            tr.Height = sr.Height;
                            tr.Hidden = sr.Hidden;
                            tr.Style = sr.Style;
                        }
                    }
                }
                return;
            }
            CopyCells(source, from, row, column, parts);
            if ((parts & CopyParts.ColumnWidths) != 0)
            {
                for (int c = from.Left; c <= from.Right; c++)
                {
                    var sc = source.GetColumn(c);
                    int target = column + (c - from.Left);
                    if (target < CellRef.MaxColumns)
                    {
                        var tc = GetOrCreateColumn(target);
                        tc.Width = sc == null ? null : sc.Width;
                    }
                }
            }
        }

        private void CopyCells(SheetData source, Area from, int row, int column, CopyParts parts)
        {
            int dr = row - from.Top;
            int dc = column - from.Left;
            var to = from.Offset(dr, dc);
            if (to.Bottom >= CellRef.MaxRows || to.Right >= CellRef.MaxColumns)
            {
                throw new ArgumentException("The copied range does not fit on the sheet.");
            }
            bool values = (parts & CopyParts.Values) != 0;
            bool formulas = (parts & CopyParts.Formulas) != 0;
            bool formats = (parts & CopyParts.Formats) != 0;
            bool numberFormats = (parts & CopyParts.NumberFormats) != 0;
            bool borders = (parts & CopyParts.Borders) != 0;
            bool comments = (parts & CopyParts.Comments) != 0;

            // Take a snapshot first: source and target may overlap.
            var snapshot = new List<KeyValuePair<long, CellData>>();
            for (int r = from.Top; r <= from.Bottom; r++)
            {
                for (int c = from.Left; c <= from.Right; c++)
                {
                    var cell = source.GetCell(r, c);
                    if (cell != null)
                    {
                        var copy = cell.Clone();
                        if (cell.Formula != null && values && !formulas)
                        {
                            copy.Value = source.GetValue(r, c);
                        }
                        snapshot.Add(new KeyValuePair<long, CellData>(((long)r << 16) | (uint)c, copy));
                    }
                    else if (formats || numberFormats || borders)
                    {
                        var style = source.InheritedStyle(r, c);
                        if (!ReferenceEquals(style, DefaultStyle) || values)
                        {
                            var empty = new CellData();
                            empty.Style = style;
                            snapshot.Add(new KeyValuePair<long, CellData>(((long)r << 16) | (uint)c, empty));
                        }
                    }
                    else if (values)
                    {
                        snapshot.Add(new KeyValuePair<long, CellData>(((long)r << 16) | (uint)c, new CellData()));
                    }
                }
            }
            var sourceMerges = source.Merges.Where(m => from.Contains(m)).ToList();
            if ((parts & CopyParts.Merges) != 0 && formats)
            {
                Unmerge(to);
            }
            foreach (var pair in snapshot)
            {
                int r = (int)(pair.Key >> 16);
                int c = (int)(pair.Key & 0xFFFF);
                var src = pair.Value;
                int tr = r + dr;
                int tc = c + dc;
                CellData target = values || formulas || formats || numberFormats || borders ? GetOrCreateCell(tr, tc) : GetCell(tr, tc);
                if (target == null)
                {
                    continue;
                }
                if (values || formulas)
                {
                    if (src.Formula != null && formulas)
                    {
                        target.Formula = FormulaText.Move(src.Formula, dr, dc);
                        target.IsArrayFormula = src.IsArrayFormula;
                        target.Value = null;
                        target.HasCachedValue = false;
                    }
                    else if (values)
                    {
                        target.Formula = null;
                        target.IsArrayFormula = false;
                        target.HasCachedValue = false;
                        target.Value = src.Value;
                    }
                }
                if (formats)
                {
                    target.Style = src.Style;
                }
                else
                {
                    if (numberFormats && target.Style.NumberFormat != src.Style.NumberFormat)
                    {
                        var style = target.Style.Clone();
                        style.NumberFormat = src.Style.NumberFormat;
                        target.Style = style;
                    }
                    if (borders)
                    {
                        var style = target.Style.Clone();
                        style.LeftStyle = src.Style.LeftStyle;
                        style.LeftColor = src.Style.LeftColor;
                        style.RightStyle = src.Style.RightStyle;
                        style.RightColor = src.Style.RightColor;
                        style.TopStyle = src.Style.TopStyle;
                        style.TopColor = src.Style.TopColor;
                        style.BottomStyle = src.Style.BottomStyle;
                        style.BottomColor = src.Style.BottomColor;
                        target.Style = style;
                    }
                }
                if (comments)
                {
                    target.Comment = src.Comment;
                    target.CommentAuthor = src.CommentAuthor;
                }
            }
            if ((parts & CopyParts.Merges) != 0 && formats)
            {
                foreach (var m in sourceMerges)
                {
                    Merge(m.Offset(dr, dc), true);
                }
            }
            Workbook.Touch();
        }

        /// <summary>Copies everything of another sheet into this one, which is emptied first.</summary>
        public void CopySheet(SheetData source)
        {
            m_rows.Clear();
            m_columns.Clear();
            Merges.Clear();
            for (int r = 0; r < source.m_rows.Count; r++)
            {
                var sr = source.m_rows[r];
                if (sr == null)
                {
                    m_rows.Add(null);
                    continue;
                }
                var row = sr.CloneFormatOnly();
                foreach (var pair in sr.Cells)
                {
                    row.Cells[pair.Key] = pair.Value.Clone();
                }
                m_rows.Add(row);
            }
            foreach (var pair in source.m_columns)
            {
                m_columns[pair.Key] = pair.Value.Clone();
            }
            Merges.AddRange(source.Merges);
            ConditionalFormats.Clear();
            foreach (var rule in source.ConditionalFormats)
            {
                var copy = new ConditionalFormatData
                {
                    Area = rule.Area,
                    Formula = rule.Formula,
                    Style = rule.Style,
                    SetsFontColor = rule.SetsFontColor,
                    SetsFill = rule.SetsFill,
                    SetsBold = rule.SetsBold,
                    SetsItalic = rule.SetsItalic
                };
                ConditionalFormats.Add(copy);
            }
            Pictures.Clear();
            Pictures.AddRange(source.Pictures);
            DefaultColumnWidth = source.DefaultColumnWidth;
            DefaultRowHeight = source.DefaultRowHeight;
            DefaultStyle = source.DefaultStyle;
            FrozenRows = source.FrozenRows;
            FrozenColumns = source.FrozenColumns;
            ShowGridlines = source.ShowGridlines;
            Zoom = source.Zoom;
            Landscape = source.Landscape;
            TabColor = source.TabColor;
            Workbook.Touch();
        }

        // ---------------------------------------------------------------- sizes

        public double ColumnWidth(int column)
        {
            var c = GetColumn(column);
            return c != null && c.Width.HasValue ? c.Width.Value : DefaultColumnWidth;
        }

        public double RowHeight(int row)
        {
            var r = GetRow(row);
            return r != null && r.Height.HasValue ? r.Height.Value : DefaultRowHeight;
        }

        /// <summary>Sets each column's width to fit the longest text that its cells show in the rows given.</summary>
        public void AutoFitColumns(Area area)
        {
            var widths = new Dictionary<int, double>();
            var rows = area;
            if (area.IsWholeColumns)
            {
                var used = UsedArea(false);
                if (used == null)
                {
                    return;
                }
                rows = new Area(used.Value.Top, area.Left, used.Value.Bottom, Math.Min(area.Right, used.Value.Right));
            }
            foreach (var e in CellsIn(rows))
            {
                if (!e.Cell.HasContent || MergeAt(e.Row, e.Column).HasValue)
                {
                    continue;
                }
                // The width comes from TextWidth's character-count estimate of the displayed text,
                // not from measuring the text in its font as the libraries do. So the width can
                // differ from what DevExpress or SpreadsheetGear would set for the same text.
                string text = NumberFormats.Format(GetValue(e.Row, e.Column), e.Cell.Style.NumberFormat, System.Globalization.CultureInfo.CurrentCulture);
                double width = TextWidth(text, e.Cell.Style);
                double current;
                if (!widths.TryGetValue(e.Column, out current) || width > current)
                {
                    widths[e.Column] = width;
                }
            }
            foreach (var pair in widths)
            {
                GetOrCreateColumn(pair.Key).Width = Math.Min(255, Math.Max(pair.Value, 1));
            }
        }

        /// <summary>Sets each row's height to fit its tallest font (and its wrapped lines).</summary>
        public void AutoFitRows(Area area)
        {
            int last = Math.Min(area.Bottom, m_rows.Count - 1);
            for (int r = area.Top; r <= last; r++)
            {
                var row = m_rows[r];
                if (row == null)
                {
                    continue;
                }
                double height = 0;
                foreach (var pair in row.Cells)
                {
                    if (!pair.Value.HasContent)
                    {
                        continue;
                    }
                    // Row height is estimated from the font size alone rather than measured font
                    // metrics, unlike the libraries. For example, 11 pt on one line gives 11 × 1.3
                    // + 0.5 = 14.8, which the rounding to quarter points below turns into 14.75.
                    // Wrapped text adds one line per column width the text needs, plus one line
                    // per line break in it.
                    double lineHeight = pair.Value.Style.FontSize * 1.3 + 0.5;
                    int lines = 1;
                    if (pair.Value.Style.WrapText)
                    {
                        string text = NumberFormats.Format(GetValue(r, pair.Key), pair.Value.Style.NumberFormat, System.Globalization.CultureInfo.CurrentCulture);
                        double available = ColumnWidth(pair.Key);
                        double needed = TextWidth(text, pair.Value.Style);
                        lines = Math.Max(1, (int)Math.Ceiling(needed / Math.Max(1, available))) + text.Count(ch => ch == '\n');
                    }
                    height = Math.Max(height, lineHeight * lines);
                }
                row.Height = height > 0 ? Math.Round(height * 4) / 4 : (double?)null;
            }
        }

        /// <summary>Width in characters of the default font that a text needs, estimated from its length and font.</summary>
        public static double TextWidth(string text, StyleData style)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            double longest = text.Split('\n').Max(line => (double)line.Length);
            // Only the character count of the longest line, the font size and bold count here; the
            // font name is not used. For example, "Hello world" at 11 pt, not bold, gives 11 × 1.0
            // + 1.5 = 12.5 characters, and the same text in bold gives 11 × 1.1 + 1.5 = 13.6. The
            // libraries measure the rendered glyphs instead.
            double factor = style.FontSize / 11.0 * (style.Bold ? 1.1 : 1.0);
            return longest * factor + 1.5;
        }

        public void Touch()
        {
            Workbook.Touch();
        }
    }

    internal struct CellEntry
    {
        public readonly int Row;
        public readonly int Column;
        public readonly CellData Cell;

        public CellEntry(int row, int column, CellData cell)
        {
            Row = row;
            Column = column;
            Cell = cell;
        }
    }
}
