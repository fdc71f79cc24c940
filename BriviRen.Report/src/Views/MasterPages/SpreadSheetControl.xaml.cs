/*
 * A WPF user control wrapping a DevExpress spreadsheet that either loads a file or starts a blank
 * document. CreateNewDocument marshals its work onto the UI thread and logs around it, while
 * LoadDocument runs on the caller's thread.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DevExpress.Spreadsheet.Export;
using FBA = BriviRen.Transformer;
using BriviRen.Transformer;

namespace BriviRen.Report.Views.MasterPages
{
    /// <summary>
    /// Interaction logic for SpreadSheetControl.xaml
    /// </summary>
    public partial class SpreadSheetControl : UserControl
    {
        public SpreadSheetControl()
        {
            InitializeComponent();
        }

        public void LoadDocument(string filePath)
        {
            // Ends any in-cell edit still open before the workbook is replaced underneath it.
            this.spreadsheetControl1.CloseCellEditor(DevExpress.XtraSpreadsheet.CellEditorEnterValueMode.Default);
            this.spreadsheetControl1.Document.LoadDocument(filePath);
        }

        /// <summary>
        /// Create a new document with no name.
        /// </summary>
        public void CreateNewDocument()
        {
            // Caliburn.Micro's Execute.OnUIThread runs this on the UI dispatcher, so background
            // callers can use this method.
            Execute.OnUIThread(() =>
            {
                Logger.Write("Create new document start << SpreadSheetControl.CreateNewDocument");
                this.spreadsheetControl1.Document.CreateNewDocument();
                Logger.Write("Create new document done >> SpreadSheetControl.CreateNewDocument");
            });
        }
    }
}
