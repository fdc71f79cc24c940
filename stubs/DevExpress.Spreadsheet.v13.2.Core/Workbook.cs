// Stand-in for DevExpress 13.2, DevExpress.Spreadsheet.IWorkbook and Workbook (the non-visual
// workbook of DevExpress.Docs) with its worksheet and defined-name collections. Loading and
// saving go through the served NPOI package: .xlsx/.xlsm (XSSF), .xls (HSSF), and CSV/text.
// IWorkbook is also what a SpreadsheetControl's Document gives: a control stand-in can hold a
// Workbook and hand it out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    public interface IWorkbook : IDisposable
    {
        WorksheetCollection Worksheets { get; }

        DefinedNameCollection DefinedNames { get; }

        WorkbookOptions Options { get; }

        /// <summary>The file the workbook was read from or last saved to.</summary>
        string FileName { get; }

        bool Modified { get; set; }

        void LoadDocument(string fileName);

        void LoadDocument(string fileName, DocumentFormat format);

        void LoadDocument(Stream stream, DocumentFormat format);

        void LoadDocument(byte[] buffer, DocumentFormat format);

        void SaveDocument(string fileName);

        void SaveDocument(string fileName, DocumentFormat format);

        void SaveDocument(Stream stream, DocumentFormat format);

        byte[] SaveDocument(DocumentFormat format);

        bool CreateNewDocument();

        void BeginUpdate();

        void EndUpdate();

        void Calculate();
    }

    public class Workbook : IWorkbook
    {
        private WorkbookData m_data;
        private readonly WorkbookOptions m_options;

        /// <summary>A new workbook with one empty worksheet, "Sheet1".</summary>
        public Workbook()
        {
            m_data = WorkbookData.CreateDefault("Sheet1");
            m_options = new WorkbookOptions(this);
        }

        internal WorkbookData Data
        {
            get { return m_data; }
        }

        internal double UnitScale
        {
            get { return 1.0; }
        }

        public WorksheetCollection Worksheets
        {
            get { return new WorksheetCollection(this); }
        }

        public DefinedNameCollection DefinedNames
        {
            get { return new DefinedNameCollection(this); }
        }

        public WorkbookOptions Options
        {
            get { return m_options; }
        }

        public string FileName
        {
            get { return m_data.FileName; }
        }

        public bool Modified
        {
            get { return m_data.Modified; }
            set { m_data.Modified = value; }
        }

        // ------------------------------------------------------------ files

        public void LoadDocument(string fileName)
        {
            LoadDocument(fileName, DocumentFormat.Undefined);
        }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var kind = format == DocumentFormat.Undefined ? NpoiFile.KindFromExtension(fileName, FileKind.Xlsx) : KindOf(format);
                Replace(NpoiFile.Load(stream, kind, Path.GetFileNameWithoutExtension(fileName)));
            }
            m_data.FileName = fileName;
        }

        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            Replace(NpoiFile.Load(stream, KindOf(format), "Sheet1"));
        }

        public void LoadDocument(byte[] buffer, DocumentFormat format)
        {
            using (var stream = new MemoryStream(buffer))
            {
                LoadDocument(stream, format);
            }
        }

        public void SaveDocument(string fileName)
        {
            SaveDocument(fileName, DocumentFormat.Undefined);
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            var kind = format == DocumentFormat.Undefined ? NpoiFile.KindFromExtension(fileName, FileKind.Xlsx) : KindOf(format);
            NpoiFile.Save(m_data, fileName, kind);
        }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            NpoiFile.Save(m_data, stream, KindOf(format));
        }

        public byte[] SaveDocument(DocumentFormat format)
        {
            using (var stream = new MemoryStream())
            {
                SaveDocument(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>Empties the workbook to one worksheet, "Sheet1".</summary>
        public bool CreateNewDocument()
        {
            Replace(WorkbookData.CreateDefault("Sheet1"));
            return true;
        }

        private void Replace(WorkbookData data)
        {
            data.Culture = m_data.Culture;
            m_data = data;
        }

        internal static FileKind KindOf(DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Xls:
                case DocumentFormat.Xlt:
                    return FileKind.Xls;
                case DocumentFormat.Xlsm:
                case DocumentFormat.Xltm:
                    return FileKind.Xlsm;
                case DocumentFormat.Csv:
                    return FileKind.Csv;
                case DocumentFormat.Text:
                    return FileKind.Text;
                default:
                    return FileKind.Xlsx;
            }
        }

        // ------------------------------------------------------------ updates

        /// <summary>Batch updates: changes apply at once in this model, so these only mark the batch.</summary>
        public void BeginUpdate()
        {
        }

        /// <summary>
        /// EndUpdate is as empty as BeginUpdate in this stub, so nothing is held back or replayed
        /// between the two calls. In DevExpress, BeginUpdate suspends notifications and
        /// recalculation until the matching EndUpdate.
        /// </summary>
        public void EndUpdate()
        {
        }

        /// <summary>Formulas are computed when their values are read; this drops values computed before.</summary>
        public void Calculate()
        {
            m_data.Touch();
        }

        /// <summary>
        /// Dispose does nothing in this stub, and the workbook stays usable afterwards. The
        /// DevExpress Workbook releases its internal document model when disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class WorkbookOptions
    {
        private readonly Workbook m_workbook;

        internal WorkbookOptions(Workbook workbook)
        {
            m_workbook = workbook;
        }

        /// <summary>The culture that number formats and display texts use.</summary>
        public CultureInfo Culture
        {
            get { return m_workbook.Data.Culture; }
            set { m_workbook.Data.Culture = value ?? CultureInfo.CurrentCulture; }
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook m_workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            m_workbook = workbook;
        }

        private WorkbookData Data
        {
            get { return m_workbook.Data; }
        }

        public int Count
        {
            get { return Data.Sheets.Count; }
        }

        public Worksheet this[int index]
        {
            get
            {
                if (index < 0 || index >= Data.Sheets.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return Worksheet.Of(m_workbook, Data.Sheets[index]);
            }
        }

        /// <summary>The worksheet of a name (case-insensitive); throws when there is none.</summary>
        public Worksheet this[string name]
        {
            get
            {
                var data = Data.FindSheet(name);
                if (data == null)
                {
                    throw new ArgumentException("There is no worksheet named '" + name + "'.");
                }
                return Worksheet.Of(m_workbook, data);
            }
        }

        public Worksheet ActiveWorksheet
        {
            get { return Data.Sheets.Count == 0 ? null : this[Math.Min(Data.ActiveSheetIndex, Data.Sheets.Count - 1)]; }
            set
            {
                if (value != null)
                {
                    Data.ActiveSheetIndex = Math.Max(0, Data.Sheets.IndexOf(value.Data));
                }
            }
        }

        /// <summary>Adds a worksheet at the end, named SheetN.</summary>
        public Worksheet Add()
        {
            return Add(Data.NextSheetName("Sheet"));
        }

        /// <summary>Adds a worksheet at the end; the name must be new.</summary>
        public Worksheet Add(string name)
        {
            return Worksheet.Of(m_workbook, Data.AddSheet(name, -1));
        }

        public Worksheet Insert(int index)
        {
            return Insert(index, Data.NextSheetName("Sheet"));
        }

        public Worksheet Insert(int index, string name)
        {
            return Worksheet.Of(m_workbook, Data.AddSheet(name, index));
        }

        public void Remove(Worksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }
            if (Data.Sheets.Count <= 1)
            {
                throw new InvalidOperationException("A workbook must contain at least one worksheet.");
            }
            Data.RemoveSheet(worksheet.Data);
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public bool Contains(Worksheet worksheet)
        {
            return worksheet != null && Data.Sheets.Contains(worksheet.Data);
        }

        /// <summary>Whether a worksheet of this name exists (case-insensitive).</summary>
        public bool Contains(string name)
        {
            return Data.FindSheet(name) != null;
        }

        public int IndexOf(Worksheet worksheet)
        {
            return worksheet == null ? -1 : Data.Sheets.IndexOf(worksheet.Data);
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            foreach (var sheet in Data.Sheets.ToList())
            {
                yield return Worksheet.Of(m_workbook, sheet);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class DefinedName
    {
        private readonly Workbook m_workbook;
        private readonly NameData m_data;

        internal DefinedName(Workbook workbook, NameData data)
        {
            m_workbook = workbook;
            m_data = data;
        }

        internal NameData Data
        {
            get { return m_data; }
        }

        public string Name
        {
            get { return m_data.Name; }
        }

        /// <summary>The formula of the name ("=Sheet1!$A$1:$B$3").</summary>
        public string RefersTo
        {
            get { return m_data.RefersTo; }
            set
            {
                m_data.RefersTo = FormulaText.Normalize(value);
                m_workbook.Data.Touch();
            }
        }

        public string Comment
        {
            get { return m_data.Comment; }
            set { m_data.Comment = value; }
        }

        /// <summary>The range the name refers to; null when it refers to something else.</summary>
        public Range Range
        {
            get
            {
                SheetData sheet;
                Area area;
                if (!m_workbook.Data.TryResolveName(m_data, out sheet, out area))
                {
                    return null;
                }
                return Worksheet.Of(m_workbook, sheet).RangeOf(area);
            }
        }
    }

    public class DefinedNameCollection : IEnumerable<DefinedName>
    {
        private readonly Workbook m_workbook;

        internal DefinedNameCollection(Workbook workbook)
        {
            m_workbook = workbook;
        }

        public int Count
        {
            get { return m_workbook.Data.Names.Count; }
        }

        public DefinedName this[int index]
        {
            get { return new DefinedName(m_workbook, m_workbook.Data.Names[index]); }
        }

        public DefinedName Add(string name, string refersTo)
        {
            return new DefinedName(m_workbook, m_workbook.Data.SetName(name, refersTo, null));
        }

        public DefinedName GetDefinedName(string name)
        {
            var data = m_workbook.Data.FindName(name, null);
            return data == null ? null : new DefinedName(m_workbook, data);
        }

        public bool Contains(string name)
        {
            return m_workbook.Data.FindName(name, null) != null;
        }

        public bool Remove(DefinedName name)
        {
            return name != null && m_workbook.Data.Names.Remove(name.Data);
        }

        public IEnumerator<DefinedName> GetEnumerator()
        {
            foreach (var name in m_workbook.Data.Names.ToList())
            {
                yield return new DefinedName(m_workbook, name);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
