// Stand-in for SpreadsheetGear 2012, SpreadsheetGear.IWorksheet and IWorksheetWindowInfo: a
// worksheet of the in-memory workbook model (SpreadsheetModel) with its cells, used range,
// formula evaluation, frozen panes and copy/delete.
using System;
using SpreadsheetModel;

namespace SpreadsheetGear
{
    /// <summary>A sheet of a workbook (the base of IWorksheet): its name.</summary>
    public interface ISheet
    {
        string Name { get; set; }
    }

    public interface IWorksheet : ISheet
    {
        new string Name { get; set; }

        int Index { get; }

        IWorkbook Workbook { get; }

        IWorkbookSet WorkbookSet { get; }

        /// <summary>All the cells of the sheet; indexes and addresses count from A1.</summary>
        IRange Cells { get; }

        /// <summary>All the cells of the sheet, as Cells.</summary>
        IRange Range { get; }

        /// <summary>The smallest range holding every cell with a value, a formula or a format; A1 on an empty sheet.</summary>
        IRange UsedRange { get; }

        SheetVisibility Visible { get; set; }

        IWorksheetWindowInfo WindowInfo { get; }

        /// <summary>Computes a formula as if it were in cell A1 of this sheet (a double, string, bool, null or error).</summary>
        object EvaluateValue(string formula);

        void Delete();

        void Select();

        /// <summary>Copies the sheet into a new sheet placed after another.</summary>
        IWorksheet CopyAfter(IWorksheet sheet);

        IWorksheet CopyBefore(IWorksheet sheet);
    }

    public interface IWorksheetWindowInfo
    {
        bool FreezePanes { get; set; }

        int SplitRows { get; set; }

        int SplitColumns { get; set; }

        int ScrollRow { get; set; }

        int ScrollColumn { get; set; }

        bool DisplayGridlines { get; set; }

        int Zoom { get; set; }
    }

    internal sealed class WorksheetImpl : IWorksheet, IWorksheetWindowInfo
    {
        private readonly WorkbookImpl m_workbook;
        private readonly SheetData m_data;
        private int m_splitRows;
        private int m_splitColumns;
        private bool m_freeze;

        public WorksheetImpl(WorkbookImpl workbook, SheetData data)
        {
            m_workbook = workbook;
            m_data = data;
            data.ApiObject = this;
            m_splitRows = data.FrozenRows;
            m_splitColumns = data.FrozenColumns;
            m_freeze = data.FrozenRows > 0 || data.FrozenColumns > 0;
        }

        internal WorkbookImpl Book
        {
            get { return m_workbook; }
        }

        internal SheetData Data
        {
            get { return m_data; }
        }

        public string Name
        {
            get { return m_data.Name; }
            set { m_workbook.Data.RenameSheet(m_data, value); }
        }

        public int Index
        {
            get { return m_data.Index; }
        }

        public IWorkbook Workbook
        {
            get { return m_workbook; }
        }

        public IWorkbookSet WorkbookSet
        {
            get { return m_workbook.WorkbookSet; }
        }

        public IRange Cells
        {
            get { return new RangeImpl(this, CellRef.WholeSheet); }
        }

        public IRange Range
        {
            get { return new RangeImpl(this, CellRef.WholeSheet); }
        }

        public IRange UsedRange
        {
            get
            {
                var used = m_data.UsedArea(true);
                return new RangeImpl(this, used ?? new Area(0, 0, 0, 0));
            }
        }

        public SheetVisibility Visible
        {
            get { return m_data.Visible ? SheetVisibility.Visible : SheetVisibility.Hidden; }
            set { m_data.Visible = value == SheetVisibility.Visible; }
        }

        public IWorksheetWindowInfo WindowInfo
        {
            get { return this; }
        }

        public object EvaluateValue(string formula)
        {
            var value = m_workbook.Data.Evaluate(m_data, formula);
            return RangeImpl.ToApiValue(value);
        }

        public void Delete()
        {
            if (m_workbook.Data.Sheets.Count <= 1)
            {
                throw new InvalidOperationException("A workbook must contain at least one worksheet.");
            }
            m_workbook.Data.RemoveSheet(m_data);
        }

        public void Select()
        {
            m_workbook.Data.ActiveSheetIndex = Math.Max(0, Index);
        }

        public IWorksheet CopyAfter(IWorksheet sheet)
        {
            int index = sheet == null ? -1 : sheet.Index + 1;
            return Copy(index);
        }

        public IWorksheet CopyBefore(IWorksheet sheet)
        {
            int index = sheet == null ? 0 : sheet.Index;
            return Copy(index);
        }

        private IWorksheet Copy(int index)
        {
            string name = m_data.Name;
            int n = 2;
            string candidate = name + " (" + n + ")";
            while (m_workbook.Data.FindSheet(candidate) != null)
            {
                n++;
                candidate = name + " (" + n + ")";
            }
            if (candidate.Length > 31)
            {
                candidate = m_workbook.Data.NextSheetName("Sheet");
            }
            var copy = m_workbook.Data.AddSheet(candidate, index);
            copy.CopySheet(m_data);
            return m_workbook.SheetOf(copy);
        }

        // ------------------------------------------------------------ window

        public bool FreezePanes
        {
            get { return m_freeze; }
            set
            {
                m_freeze = value;
                Apply();
            }
        }

        public int SplitRows
        {
            get { return m_splitRows; }
            set
            {
                m_splitRows = Math.Max(0, value);
                Apply();
            }
        }

        public int SplitColumns
        {
            get { return m_splitColumns; }
            set
            {
                m_splitColumns = Math.Max(0, value);
                Apply();
            }
        }

        private void Apply()
        {
            m_data.FrozenRows = m_freeze ? m_splitRows : 0;
            m_data.FrozenColumns = m_freeze ? m_splitColumns : 0;
        }

        /// <summary>
        /// ScrollRow and ScrollColumn are kept only on this wrapper object and never reach the
        /// sheet data. They are therefore lost when a new wrapper is made for the sheet and are not
        /// written to saved files, whereas SpreadsheetGear keeps the scroll position with the
        /// worksheet's window settings.
        /// </summary>
        public int ScrollRow { get; set; }

        public int ScrollColumn { get; set; }

        public bool DisplayGridlines
        {
            get { return m_data.ShowGridlines; }
            set { m_data.ShowGridlines = value; }
        }

        public int Zoom
        {
            get { return m_data.Zoom; }
            set { m_data.Zoom = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
