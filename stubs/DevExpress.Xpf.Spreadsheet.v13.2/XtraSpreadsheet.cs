// Stand-in for the control-side types of namespace DevExpress.XtraSpreadsheet (in DevExpress 13.2
// they ship in DevExpress.Spreadsheet.v13.2.Core): the cell editor mode and the cell events of
// the spreadsheet control. They live here, beside the WPF control that uses them, because the
// workbook API assemblies are written separately. Members that hand out workbook objects (the
// cell's CellValue, Cell, Worksheet) are left out for the same reason. Compile-only.
using System;

namespace DevExpress.XtraSpreadsheet
{
    public enum CellEditorEnterValueMode
    {
        Default
    }

    public class SpreadsheetCellEventArgs : EventArgs
    {
        public SpreadsheetCellEventArgs(int columnIndex, int rowIndex)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex { get; private set; }

        public int RowIndex { get; private set; }

        public DevExpress.Spreadsheet.CellValue Value { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, SpreadsheetCellEventArgs e);

    public class SpreadsheetCellCancelEventArgs : SpreadsheetCellEventArgs
    {
        public SpreadsheetCellCancelEventArgs(int columnIndex, int rowIndex)
            : base(columnIndex, rowIndex)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void SpreadsheetCellCancelEventHandler(object sender, SpreadsheetCellCancelEventArgs e);
}
