// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: the workbook (sheets, defined names, the computed values of
// formulas) and the sheet operations that reach every formula of the workbook.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SpreadsheetModel
{
    internal sealed class NameData
    {
        public string Name;
        /// <summary>The formula of the name, with its leading '=' ("=Sheet1!$A$1:$B$2").</summary>
        public string RefersTo;
        /// <summary>The sheet that the name belongs to; null for a name of the whole workbook.</summary>
        public SheetData Scope;
        public string Comment;
        public bool Hidden;
    }

    internal sealed class WorkbookData
    {
        private readonly Dictionary<CellData, object> m_computed = new Dictionary<CellData, object>();
        private readonly HashSet<CellData> m_computing = new HashSet<CellData>();
        private long m_version;
        private long m_loadedVersion = -1;

        public WorkbookData()
        {
            Sheets = new List<SheetData>();
            Names = new List<NameData>();
            Culture = CultureInfo.CurrentCulture;
        }

        public List<SheetData> Sheets { get; private set; }

        public List<NameData> Names { get; private set; }

        public int ActiveSheetIndex { get; set; }

        public CultureInfo Culture { get; set; }

        /// <summary>The file that the workbook was read from or last saved to.</summary>
        public string FileName { get; set; }

        public bool Modified { get; set; }

        /// <summary>Grows with every change of contents; caches of computed things compare it.</summary>
        public long Version
        {
            get { return m_version; }
        }

        /// <summary>A new workbook with one empty sheet of the name given.</summary>
        public static WorkbookData CreateDefault(string sheetName)
        {
            var workbook = new WorkbookData();
            workbook.AddSheet(sheetName, -1);
            workbook.Modified = false;
            return workbook;
        }

        // ---------------------------------------------------------------- sheets

        public SheetData FindSheet(string name)
        {
            if (name == null)
            {
                return null;
            }
            return Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public SheetData AddSheet(string name, int index)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = NextSheetName("Sheet");
            }
            CheckSheetName(name, null);
            var sheet = new SheetData(this, name);
            if (index < 0 || index > Sheets.Count)
            {
                Sheets.Add(sheet);
            }
            else
            {
                Sheets.Insert(index, sheet);
            }
            Touch();
            return sheet;
        }

        public string NextSheetName(string prefix)
        {
            int n = 1;
            while (FindSheet(prefix + n.ToString(CultureInfo.InvariantCulture)) != null)
            {
                n++;
            }
            return prefix + n.ToString(CultureInfo.InvariantCulture);
        }

        public void CheckSheetName(string name, SheetData renamed)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("A sheet name cannot be empty.");
            }
            if (name.Length > 31)
            {
                throw new ArgumentException("A sheet name cannot be longer than 31 characters: " + name);
            }
            if (name.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0 || name.StartsWith("'", StringComparison.Ordinal) || name.EndsWith("'", StringComparison.Ordinal))
            {
                throw new ArgumentException("The sheet name contains a character that a sheet name cannot hold: " + name);
            }
            var existing = FindSheet(name);
            if (existing != null && !ReferenceEquals(existing, renamed))
            {
                throw new ArgumentException("A sheet with the name '" + name + "' already exists.");
            }
        }

        public void RenameSheet(SheetData sheet, string name)
        {
            if (string.Equals(sheet.Name, name, StringComparison.Ordinal))
            {
                return;
            }
            CheckSheetName(name, sheet);
            string old = sheet.Name;
            sheet.Name = name;
            foreach (var s in Sheets)
            {
                foreach (var e in s.AllCells)
                {
                    if (e.Cell.Formula != null)
                    {
                        e.Cell.Formula = FormulaText.RenameSheet(e.Cell.Formula, old, name);
                    }
                }
            }
            foreach (var n in Names)
            {
                n.RefersTo = FormulaText.RenameSheet(n.RefersTo, old, name);
            }
            Touch();
        }

        public void RemoveSheet(SheetData sheet)
        {
            int index = Sheets.IndexOf(sheet);
            if (index < 0)
            {
                return;
            }
            Sheets.RemoveAt(index);
            Names.RemoveAll(n => ReferenceEquals(n.Scope, sheet));
            if (ActiveSheetIndex >= Sheets.Count)
            {
                ActiveSheetIndex = Math.Max(0, Sheets.Count - 1);
            }
            sheet.Workbook = null;
            Touch();
        }

        public void MoveSheet(SheetData sheet, int index)
        {
            Sheets.Remove(sheet);
            index = Math.Max(0, Math.Min(index, Sheets.Count));
            Sheets.Insert(index, sheet);
            Touch();
        }

        // ---------------------------------------------------------------- names

        public NameData FindName(string name, SheetData scope)
        {
            if (scope != null)
            {
                var local = Names.FirstOrDefault(n => ReferenceEquals(n.Scope, scope) && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
                if (local != null)
                {
                    return local;
                }
            }
            return Names.FirstOrDefault(n => n.Scope == null && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public NameData SetName(string name, string refersTo, SheetData scope)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("A defined name cannot be empty.");
            }
            var existing = Names.FirstOrDefault(n => ReferenceEquals(n.Scope, scope) && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
            if (existing == null)
            {
                existing = new NameData { Name = name, Scope = scope };
                Names.Add(existing);
            }
            existing.RefersTo = FormulaText.Normalize(refersTo);
            Touch();
            return existing;
        }

        /// <summary>The sheet and area a name refers to, when it refers to one area; false otherwise.</summary>
        public bool TryResolveName(NameData name, out SheetData sheet, out Area area)
        {
            sheet = null;
            area = new Area();
            if (name == null || name.RefersTo == null)
            {
                return false;
            }
            string sheetName;
            if (!CellRef.TryParseArea(name.RefersTo, out sheetName, out area))
            {
                return false;
            }
            sheet = sheetName != null ? FindSheet(sheetName) : (name.Scope ?? (Sheets.Count > 0 ? Sheets[ActiveSheetIndex] : null));
            return sheet != null;
        }

        // ---------------------------------------------------------------- shifting

        public void OnRowsShifted(SheetData shifted, int at, int count, int left, int right)
        {
            foreach (var s in Sheets)
            {
                string home = s.Name;
                s.ForEachFormulaCell(cell => cell.ShiftFormulaRows(home, shifted.Name, at, count, left, right));
            }
            foreach (var n in Names)
            {
                string home = n.Scope != null ? n.Scope.Name : shifted.Name;
                n.RefersTo = FormulaText.ShiftRows(n.RefersTo, home, shifted.Name, at, count, left, right);
            }
            Touch();
        }

        public void OnColumnsShifted(SheetData shifted, int at, int count, int top, int bottom)
        {
            foreach (var s in Sheets)
            {
                string home = s.Name;
                s.ForEachFormulaCell(cell => cell.ShiftFormulaColumns(home, shifted.Name, at, count, top, bottom));
            }
            foreach (var n in Names)
            {
                string home = n.Scope != null ? n.Scope.Name : shifted.Name;
                n.RefersTo = FormulaText.ShiftColumns(n.RefersTo, home, shifted.Name, at, count, top, bottom);
            }
            Touch();
        }

        // ---------------------------------------------------------------- calculation

        /// <summary>Marks the workbook changed: computed formula values are made again when next read.</summary>
        public void Touch()
        {
            m_version++;
            Modified = true;
            if (m_computed.Count > 0)
            {
                m_computed.Clear();
            }
        }

        /// <summary>Marks the values read from a file as current (called once a file is loaded).</summary>
        public void MarkLoaded()
        {
            m_loadedVersion = m_version;
            Modified = false;
        }

        /// <summary>The value of a formula cell: the value cached in the file while nothing changed, else computed.</summary>
        public object Calculate(SheetData sheet, int row, int column, CellData cell)
        {
            if (cell.HasCachedValue && m_version == m_loadedVersion)
            {
                return cell.Value;
            }
            object result;
            if (m_computed.TryGetValue(cell, out result))
            {
                return result;
            }
            if (m_computing.Contains(cell))
            {
                // A circular reference: Excel shows 0.
                return 0d;
            }
            m_computing.Add(cell);
            try
            {
                result = FormulaEvaluator.Evaluate(this, sheet, cell.Formula, row, column);
            }
            catch (Exception)
            {
                result = ErrorValue.Value;
            }
            finally
            {
                m_computing.Remove(cell);
            }
            if (result is ErrorValue && result == ErrorValue.Name && cell.HasCachedValue)
            {
                // A function that the evaluator does not know: keep the value that the file had.
                result = cell.Value;
            }
            m_computed[cell] = result;
            return result;
        }

        /// <summary>Evaluates a formula text against a sheet, as if it were written in cell A1 of it.</summary>
        public object Evaluate(SheetData sheet, string formula)
        {
            return FormulaEvaluator.Evaluate(this, sheet, FormulaText.Normalize(formula), 0, 0);
        }
    }
}
