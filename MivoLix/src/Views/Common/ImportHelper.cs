/*
 * Imports the first worksheet of an Excel file that the user picks into the Result DataTable.
 * Start shows the open-file dialog, loads the workbook with DevExpress and builds a table over the
 * used range. It then sets column types, exports the cell values, and calls DoImport, which drops
 * empty rows through FormatDataTable. IsImport is true from the file check until Start ends.
 * Errors are logged, and the "UI Policy" exception policy decides whether each one is rethrown.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Export;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


namespace MivoLix.Views.Common
{
    public class ImportHelper
    {
        private bool _isImport;
        public bool IsImport
        {
            get { return _isImport; }
            set { _isImport = value; }
        }
        private string percentProgress;
        public string PercentProgress
        {
            get { return percentProgress; }
            set { percentProgress = value; }
        }

        public DataTable Result { get; set; }
        protected LogWriter logWriter;

        public ImportHelper()
        {
            logWriter = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        public void Start()
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx;.xls";
                openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                bool? result = DialogHelper.ShowOpenFileDialog(openFileDialog);
                App._fpreset();
                if (result.Value == true)
                {
                    // Result is replaced before the file check, so a missing file leaves an empty
                    // table rather than the previous import's data.
                    Result = new DataTable();

                    if (!File.Exists(openFileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    IsImport = true;

                    Workbook workbook = new Workbook();

                    using (FileStream stream = new FileStream(openFileDialog.FileName, FileMode.Open))
                    {
                        // Only a ".xls" extension, ignoring case, loads as Xls; every other file
                        // is loaded as Xlsm.
                        workbook.LoadDocument(stream, string.Equals(Path.GetExtension(openFileDialog.FileName), ".xls", StringComparison.OrdinalIgnoreCase) ? DevExpress.Spreadsheet.DocumentFormat.Xls : DevExpress.Spreadsheet.DocumentFormat.Xlsm);
                    }

                    Worksheet worksheet = workbook.Worksheets[0];

                    var range = worksheet.GetUsedRange();


                    // With false, the range is treated as having no header row, so its first row
                    // becomes data.
                    Result = worksheet.CreateDataTable(range, false);

                    // A column whose cells do not all share the value type of its first cell
                    // becomes a string column. For example, a number in row 0 and text in row 4
                    // makes the whole column string, and the inner loop stops at the first
                    // mismatch.
                    for (int i = 0; i < range.ColumnCount; i++)
                    {
                        CellValueType type = range[0, i].Value.Type;
                        for (int j = 1; j < range.RowCount; j++)
                        {
                            if (type != range[j, i].Value.Type)
                            {
                                Result.Columns[i].DataType = typeof(string);
                                break;
                            }
                        }
                    }

                    DataTableExporter exporter = worksheet.CreateDataTableExporter(range, Result, false);
                    // Cells that cannot be converted to their column type go to this handler
                    // instead of stopping the export.
                    exporter.CellValueConversionError += exporter_CellValueConversionError;
                    exporter.Export();

                    DoImport();

                }
            }
            catch (Exception exc)
            {
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", exc.ToString()), "General", 1);
                // HandleException returns true when the policy asks for a rethrow; "throw;" keeps
                // the original stack trace.
                if (ExceptionPolicy.HandleException(exc, "UI Policy"))
                    throw;
            }
            finally
            {
                // Runs on success, on failure and when the dialog is cancelled.
                IsImport = false;
            }
        }

        void exporter_CellValueConversionError(object sender, DevExpress.Spreadsheet.Export.CellValueConversionErrorEventArgs e)
        {
            logWriter.Write(string.Format("Exception when import purchase order form excel file, Error in cell {0}", e.Cell.GetReferenceA1()), "General", 1);
            // The bad cell becomes null in the table, and the export goes on with the next cell.
            e.DataTableValue = null;
            e.Action = DevExpress.Spreadsheet.Export.DataTableExporterAction.Continue;
        }

        protected void DoImport()
        {
            try
            {
                Result = FormatDataTable(Result);
            }
            catch (Exception exc)
            {
                string error = LanguageResource.GetLanguage("ExcelException");
                // The message is queued on the current thread's dispatcher instead of being shown
                // inline.
                var handle = Dispatcher.CurrentDispatcher.BeginInvoke(
                  (Action)(() => { DialogHelper.ShowErrorMessage(error); }));


                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", exc.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exc, "UI Policy"))
                    throw;
            }

        }

        /// <summary>
        /// Changes dt in place and returns the same instance. Rows are walked from the last index
        /// down, so RemoveAt never shifts a row that has not been checked yet. For example, with
        /// five rows where rows 2 and 3 are empty, row 3 is removed first, and row 2 keeps its
        /// index.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception exc)
            {
                logWriter.Write(string.Format("Exception when format data, exception{0}", exc.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(exc, "UI Policy"))
                    throw;
            }

            return dt;
        }

    }
}
