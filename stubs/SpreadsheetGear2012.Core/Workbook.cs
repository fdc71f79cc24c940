// Stand-in for SpreadsheetGear 2012, namespace SpreadsheetGear: Factory, IWorkbookSet,
// IWorkbooks, IWorkbook, IWorksheets, INames and IName over the in-memory workbook model
// (SpreadsheetModel). Files are read and written through the served NPOI package: .xlsx/.xlsm
// (XSSF), .xls (HSSF), CSV and tab-separated text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using SpreadsheetGear.Data;
using SpreadsheetModel;

namespace SpreadsheetGear
{
    public static class Factory
    {
        /// <summary>A new workbook with one worksheet, "Sheet1".</summary>
        public static IWorkbook GetWorkbook()
        {
            return GetWorkbookSet().Workbooks.Add();
        }

        /// <summary>Opens a workbook file (.xlsx, .xlsm, .xls, .csv, .txt).</summary>
        public static IWorkbook GetWorkbook(string fileName)
        {
            return GetWorkbookSet().Workbooks.Open(fileName);
        }

        public static IWorkbook GetWorkbook(string fileName, CultureInfo culture)
        {
            return GetWorkbookSet(culture).Workbooks.Open(fileName);
        }

        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSetImpl(CultureInfo.CurrentCulture);
        }

        public static IWorkbookSet GetWorkbookSet(CultureInfo culture)
        {
            return new WorkbookSetImpl(culture ?? CultureInfo.CurrentCulture);
        }
    }

    public interface IWorkbookSet : IDisposable
    {
        IWorkbooks Workbooks { get; }

        CultureInfo Culture { get; }

        /// <summary>The A1 address ("C1") of a 0-based row and column.</summary>
        string GetAddress(int row, int column);
    }

    public interface IWorkbooks : IEnumerable<IWorkbook>
    {
        int Count { get; }

        IWorkbook this[int index] { get; }

        IWorkbook this[string name] { get; }

        IWorkbook Add();

        IWorkbook Open(string fileName);

        IWorkbook OpenFromStream(Stream stream);

        void Close();
    }

    public interface IWorkbook
    {
        IWorkbookSet WorkbookSet { get; }

        IWorksheets Worksheets { get; }

        IWorksheets Sheets { get; }

        INames Names { get; }

        IWorksheet ActiveWorksheet { get; }

        string Name { get; }

        string FullName { get; }

        FileFormat FileFormat { get; }

        bool Saved { get; set; }

        void SaveAs(string fileName, FileFormat fileFormat);

        void Save();

        void SaveToStream(Stream stream, FileFormat fileFormat);

        byte[] SaveToMemory(FileFormat fileFormat);

        void Close();

        /// <summary>One table per worksheet, read from each used range.</summary>
        DataSet GetDataSet(GetDataFlags flags);
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        int Count { get; }

        IWorksheet this[int index] { get; }

        IWorksheet this[string name] { get; }

        IWorkbook Workbook { get; }

        IWorksheet Add();

        IWorksheet AddAfter(IWorksheet sheet);

        IWorksheet AddBefore(IWorksheet sheet);
    }

    public interface INames : IEnumerable<IName>
    {
        int Count { get; }

        IName this[int index] { get; }

        /// <summary>The name of this text (case-insensitive); null when there is none.</summary>
        IName this[string name] { get; }

        IName Add(string name, string refersTo);
    }

    public interface IName
    {
        string Name { get; set; }

        string RefersTo { get; set; }

        /// <summary>The range the name refers to; null when it refers to no range.</summary>
        IRange RefersToRange { get; }

        string Comment { get; set; }

        bool Visible { get; set; }

        void Delete();
    }

    internal sealed class WorkbookSetImpl : IWorkbookSet, IWorkbooks
    {
        private readonly List<WorkbookImpl> m_workbooks = new List<WorkbookImpl>();
        private int m_counter;

        public WorkbookSetImpl(CultureInfo culture)
        {
            Culture = culture;
        }

        public CultureInfo Culture { get; private set; }

        public IWorkbooks Workbooks
        {
            get { return this; }
        }

        public string GetAddress(int row, int column)
        {
            return CellRef.CellToA1(row, column);
        }

        public int Count
        {
            get { return m_workbooks.Count; }
        }

        public IWorkbook this[int index]
        {
            get { return m_workbooks[index]; }
        }

        public IWorkbook this[string name]
        {
            get { return m_workbooks.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IWorkbook Add()
        {
            m_counter++;
            var data = WorkbookData.CreateDefault("Sheet1");
            data.Culture = Culture;
            var workbook = new WorkbookImpl(this, data, "Book" + m_counter.ToString(CultureInfo.InvariantCulture), FileFormat.OpenXMLWorkbook);
            m_workbooks.Add(workbook);
            return workbook;
        }

        public IWorkbook Open(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            var data = NpoiFile.Load(fileName);
            data.Culture = Culture;
            var format = WorkbookImpl.FormatOf(NpoiFile.KindFromExtension(fileName, FileKind.Xlsx));
            var workbook = new WorkbookImpl(this, data, Path.GetFileName(fileName), format);
            m_workbooks.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// A stream is always read as an .xlsx workbook and gets a "BookN" name and the
        /// OpenXMLWorkbook format in this stub, whereas SpreadsheetGear also opens .xls workbooks
        /// from a stream by looking at their content.
        /// </summary>
        public IWorkbook OpenFromStream(Stream stream)
        {
            var data = NpoiFile.Load(stream, FileKind.Xlsx, "Sheet1");
            data.Culture = Culture;
            m_counter++;
            var workbook = new WorkbookImpl(this, data, "Book" + m_counter.ToString(CultureInfo.InvariantCulture), FileFormat.OpenXMLWorkbook);
            m_workbooks.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            m_workbooks.Clear();
        }

        internal void Remove(WorkbookImpl workbook)
        {
            m_workbooks.Remove(workbook);
        }

        public void Dispose()
        {
            Close();
        }

        public IEnumerator<IWorkbook> GetEnumerator()
        {
            return m_workbooks.Cast<IWorkbook>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal sealed class WorkbookImpl : IWorkbook, IWorksheets, INames
    {
        private readonly WorkbookSetImpl m_set;
        private readonly WorkbookData m_data;
        private string m_name;
        private FileFormat m_format;

        public WorkbookImpl(WorkbookSetImpl set, WorkbookData data, string name, FileFormat format)
        {
            m_set = set;
            m_data = data;
            m_name = name;
            m_format = format;
        }

        internal WorkbookData Data
        {
            get { return m_data; }
        }

        public IWorkbookSet WorkbookSet
        {
            get { return m_set; }
        }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        public IWorksheets Sheets
        {
            get { return this; }
        }

        public INames Names
        {
            get { return this; }
        }

        public IWorksheet ActiveWorksheet
        {
            get { return m_data.Sheets.Count == 0 ? null : SheetOf(m_data.Sheets[Math.Min(m_data.ActiveSheetIndex, m_data.Sheets.Count - 1)]); }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string FullName
        {
            get { return m_data.FileName ?? m_name; }
        }

        public FileFormat FileFormat
        {
            get { return m_format; }
        }

        public bool Saved
        {
            get { return !m_data.Modified; }
            set { m_data.Modified = !value; }
        }

        internal WorksheetImpl SheetOf(SheetData data)
        {
            var existing = data.ApiObject as WorksheetImpl;
            return existing != null && existing.Book == this ? existing : new WorksheetImpl(this, data);
        }

        internal static FileFormat FormatOf(FileKind kind)
        {
            switch (kind)
            {
                case FileKind.Xls:
                    return FileFormat.Excel8;
                case FileKind.Xlsm:
                    return FileFormat.OpenXMLWorkbookMacroEnabled;
                case FileKind.Csv:
                    return FileFormat.CSV;
                case FileKind.Text:
                    return FileFormat.UnicodeText;
                default:
                    return FileFormat.OpenXMLWorkbook;
            }
        }

        internal static FileKind KindOf(FileFormat format)
        {
            switch (format)
            {
                case FileFormat.Excel8:
                    return FileKind.Xls;
                case FileFormat.OpenXMLWorkbookMacroEnabled:
                    return FileKind.Xlsm;
                case FileFormat.CSV:
                    return FileKind.Csv;
                case FileFormat.UnicodeText:
                    return FileKind.Text;
                default:
                    return FileKind.Xlsx;
            }
        }

        // ------------------------------------------------------------ files

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            NpoiFile.Save(m_data, fileName, KindOf(fileFormat));
            m_name = Path.GetFileName(fileName);
            m_format = fileFormat;
        }

        public void Save()
        {
            if (m_data.FileName == null)
            {
                throw new InvalidOperationException("The workbook has no file yet: use SaveAs.");
            }
            SaveAs(m_data.FileName, m_format);
        }

        public void SaveToStream(Stream stream, FileFormat fileFormat)
        {
            NpoiFile.Save(m_data, stream, KindOf(fileFormat));
        }

        public byte[] SaveToMemory(FileFormat fileFormat)
        {
            using (var stream = new MemoryStream())
            {
                SaveToStream(stream, fileFormat);
                return stream.ToArray();
            }
        }

        public void Close()
        {
            m_set.Remove(this);
        }

        public DataSet GetDataSet(GetDataFlags flags)
        {
            var set = new DataSet(m_name);
            foreach (var sheet in m_data.Sheets)
            {
                var worksheet = SheetOf(sheet);
                var used = sheet.UsedArea(false);
                DataTable table;
                if (used == null)
                {
                    table = new DataTable();
                }
                else
                {
                    var area = new Area(0, 0, used.Value.Bottom, used.Value.Right);
                    table = DataTables.Read(new RangeImpl(worksheet, area), flags);
                }
                table.TableName = sheet.Name;
                set.Tables.Add(table);
            }
            return set;
        }

        // ------------------------------------------------------------ IWorksheets

        int IWorksheets.Count
        {
            get { return m_data.Sheets.Count; }
        }

        IWorksheet IWorksheets.this[int index]
        {
            get
            {
                if (index < 0 || index >= m_data.Sheets.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return SheetOf(m_data.Sheets[index]);
            }
        }

        /// <summary>The worksheet of a name (case-insensitive); null when there is none.</summary>
        IWorksheet IWorksheets.this[string name]
        {
            get
            {
                var sheet = m_data.FindSheet(name);
                return sheet == null ? null : SheetOf(sheet);
            }
        }

        IWorkbook IWorksheets.Workbook
        {
            get { return this; }
        }

        IWorksheet IWorksheets.Add()
        {
            return SheetOf(m_data.AddSheet(m_data.NextSheetName("Sheet"), -1));
        }

        IWorksheet IWorksheets.AddAfter(IWorksheet sheet)
        {
            int index = sheet == null ? -1 : sheet.Index + 1;
            return SheetOf(m_data.AddSheet(m_data.NextSheetName("Sheet"), index));
        }

        IWorksheet IWorksheets.AddBefore(IWorksheet sheet)
        {
            int index = sheet == null ? 0 : sheet.Index;
            return SheetOf(m_data.AddSheet(m_data.NextSheetName("Sheet"), index));
        }

        IEnumerator<IWorksheet> IEnumerable<IWorksheet>.GetEnumerator()
        {
            return m_data.Sheets.Select(s => (IWorksheet)SheetOf(s)).ToList().GetEnumerator();
        }

        // ------------------------------------------------------------ INames

        int INames.Count
        {
            get { return m_data.Names.Count; }
        }

        IName INames.this[int index]
        {
            get { return new NameImpl(this, m_data.Names[index]); }
        }

        IName INames.this[string name]
        {
            get
            {
                var data = m_data.FindName(name, null) ?? m_data.Names.FirstOrDefault(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
                return data == null ? null : new NameImpl(this, data);
            }
        }

        /// <summary>Adds (or replaces) a workbook name; a reference without a sheet means the active sheet.</summary>
        IName INames.Add(string name, string refersTo)
        {
            string formula = FormulaText.Normalize(refersTo);
            string sheetName;
            Area area;
            if (formula != null && CellRef.TryParseArea(formula, out sheetName, out area) && sheetName == null && ActiveWorksheet != null)
            {
                formula = "=" + CellRef.QuoteSheetName(ActiveWorksheet.Name) + "!" + formula.Substring(1);
            }
            return new NameImpl(this, m_data.SetName(name, formula, null));
        }

        IEnumerator<IName> IEnumerable<IName>.GetEnumerator()
        {
            return m_data.Names.Select(n => (IName)new NameImpl(this, n)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<IWorksheet>)this).GetEnumerator();
        }

        public override string ToString()
        {
            return m_name;
        }
    }

    internal sealed class NameImpl : IName
    {
        private readonly WorkbookImpl m_workbook;
        private readonly NameData m_data;

        public NameImpl(WorkbookImpl workbook, NameData data)
        {
            m_workbook = workbook;
            m_data = data;
        }

        string IName.Name
        {
            get { return m_data.Name; }
            set { m_data.Name = value; }
        }

        public string RefersTo
        {
            get { return m_data.RefersTo; }
            set
            {
                m_data.RefersTo = FormulaText.Normalize(value);
                m_workbook.Data.Touch();
            }
        }

        public IRange RefersToRange
        {
            get
            {
                SheetData sheet;
                Area area;
                if (!m_workbook.Data.TryResolveName(m_data, out sheet, out area))
                {
                    return null;
                }
                return new RangeImpl(m_workbook.SheetOf(sheet), area);
            }
        }

        public string Comment
        {
            get { return m_data.Comment; }
            set { m_data.Comment = value; }
        }

        public bool Visible
        {
            get { return !m_data.Hidden; }
            set { m_data.Hidden = !value; }
        }

        public void Delete()
        {
            m_workbook.Data.Names.Remove(m_data);
        }
    }
}
