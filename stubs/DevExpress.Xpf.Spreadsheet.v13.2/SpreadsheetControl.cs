// Stand-in for DevExpress.Xpf.Spreadsheet.v13.2, namespace DevExpress.Xpf.Spreadsheet: the WPF
// spreadsheet control and its formula bar, as the screens declare them in XAML and drive them
// from code. Compile-only: the control holds no workbook. Its Document (IWorkbook) and
// ActiveWorksheet members belong to the workbook API (DevExpress.Spreadsheet), which is written
// separately; they are left out here.
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraSpreadsheet;

namespace DevExpress.Xpf.Spreadsheet
{
    public class SpreadsheetControl : Control
    {
        private readonly DevExpress.Spreadsheet.Workbook document = new DevExpress.Spreadsheet.Workbook();

        /// <summary>The workbook the control shows.</summary>
        public DevExpress.Spreadsheet.IWorkbook Document
        {
            get { return document; }
        }

        public DevExpress.Spreadsheet.Worksheet ActiveWorksheet
        {
            get { return document.Worksheets.ActiveWorksheet; }
        }

        /// <summary>Loads a workbook file into the control.</summary>
        public void LoadDocument(string fileName)
        {
            document.LoadDocument(fileName);
        }

        /// <summary>Saves the control's workbook to a file.</summary>
        public void SaveDocument(string fileName)
        {
            document.SaveDocument(fileName);
        }

        /// <summary>Ends the edit of the active cell, keeping or dropping the typed value by mode.</summary>
        public void CloseCellEditor(CellEditorEnterValueMode mode)
        {
        }

        public event CellValueChangedEventHandler CellValueChanged;

        public event SpreadsheetCellCancelEventHandler CellBeginEdit;
    }

    /// <summary>The formula bar that edits the active cell of its SpreadsheetControl.</summary>
    public class SpreadsheetFormulaBarControl : Control
    {
        public static readonly DependencyProperty SpreadsheetControlProperty =
            DependencyProperty.Register("SpreadsheetControl", typeof(SpreadsheetControl), typeof(SpreadsheetFormulaBarControl));

        public SpreadsheetControl SpreadsheetControl
        {
            get { return (SpreadsheetControl)GetValue(SpreadsheetControlProperty); }
            set { SetValue(SpreadsheetControlProperty, value); }
        }
    }
}
