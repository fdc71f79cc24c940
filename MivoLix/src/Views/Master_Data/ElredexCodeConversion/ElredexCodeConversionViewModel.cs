/*
 * Loads item mapping records from the catalog service, pivots them into one grid row per material
 * code with one column per distributor code, and moves that table to and from Excel. The
 * constructor starts LoadPage on a background thread, which builds DataTbl and publishes it on the
 * UI thread. ImportExcel reads the first sheet into the shared dataTable field and queues
 * DoImport, which trims empty rows, checks the shape, turns each non-blank distributor cell into a
 * record, then shows local errors, shows server errors, or reloads the page. IsBusy and IsImport
 * track the import, and CanClose asks before closing while IsImport is set.
 */
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using NPOI.SS.Formula.Functions;
using NPOI.Util;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using BriviRen.Services.CatalogServices;

namespace MivoLix.Views.Master_Data.ElredexCodeConversion
{
    public class ElredexCodeConversionViewModel : MDITabViewBase<ICatalogService>
    {
        /// <summary>
        /// Pivoted mapping table shown to the user and written out by ExportToExcel; LoadPage
        /// replaces it as a whole rather than editing it in place.
        /// </summary>
        private DataTable _dataTbl;
        public DataTable DataTbl
        {
            get { return _dataTbl; }
            set
            {
                _dataTbl = value;
                NotifyOfPropertyChange(() => DataTbl);
            }
        }



        /// <summary>
        /// Set only in the constructor, from the same authorization check as CanExportFile.
        /// </summary>
        private bool _canImportFile;
        public bool CanImportFile
        {
            get
            {
                return _canImportFile;
            }
            set
            {
                _canImportFile = value;
                NotifyOfPropertyChange(() => CanImportFile);
            }
        }

        private bool _canExportFile;
        public bool CanExportFile
        {
            get
            {
                return _canExportFile;
            }
            set
            {
                _canExportFile = value;
                NotifyOfPropertyChange(() => CanExportFile);
            }
        }


        public ElredexCodeConversionViewModel()
        {
            try
            {
                // Both rights come from the single A_Elredex_Code_Map operation, so a user gets
                // import and export together or neither.
                CanExportFile = securityService.Authorize(ListOperationName_New.A_Elredex_Code_Map);
                CanImportFile = securityService.Authorize(ListOperationName_New.A_Elredex_Code_Map);

                // An empty table is set first so the view has a non-null source until the
                // background load publishes the real one.
                DataTbl = new DataTable();
          
                IsBusy = Visibility.Visible;

                // LoadPage runs on a new thread, so the constructor returns before the service
                // call finishes; LoadPage hides the busy indicator itself when it ends.
                var threadStart = new ThreadStart(LoadPage);
                var thread = new Thread(threadStart);
                thread.Start();
                
            }
            catch (Exception e)
            {

                // Only failures raised here, such as in authorization or starting the thread,
                // reach this handler; errors inside LoadPage are caught there.
                Logger.Write(string.Format("An Exception on ParsonCodeConversion::GetPage(),{0}\n{1} ", e.Message, e.StackTrace), "General");
            }
        }

        /// <summary>
        /// Set while LoadPage runs, so a second call made meanwhile returns at once instead of
        /// loading twice.
        /// </summary>
        private bool onLoading = false;

        /// <summary>
        /// Fetches every mapping, pivots it, and assigns DataTbl on the UI thread; called from the
        /// constructor's thread and again by DoImport after a successful import.
        /// </summary>
        public void LoadPage()
        {
            if (onLoading) return;
            onLoading = true;
            try
            {
                DataTable dataTemp = new DataTable();
                itemMappingVO[] datas = dataService.SearchItemMapping();

                if (datas != null)
                {
                    dataTemp = GenerateDataToDataTable(datas);
                }else
                {
                    // With no data the table still gets the three fixed columns, so the grid shows
                    // its localized headers over an empty list.
                    dataTemp.Columns.Add("Material Code", typeof(string));
                    dataTemp.Columns.Add("EAN/UPC", typeof(string));
                    dataTemp.Columns.Add("Material Description", typeof(string));
                }

               // DataTbl raises a property change, so the assignment is marshalled to the UI
               // thread instead of being done on the loading thread.
               Execute.OnUIThread(() =>
                                   {
                                       DataTbl = dataTemp;
                                      
                                   });
            }
            catch (Exception e)
            {

                Logger.Write(string.Format("An Exception on ParsonCodeConversion::LoadPage(),{0}\n{1} ", e.Message, e.StackTrace), "General");
            }
            // These run after the catch, so the busy indicator is hidden and the guard released
            // even when loading failed.
            IsBusy = Visibility.Collapsed;       
            onLoading = false;
        }

        /// <summary>
        /// Pivots flat records into one row per sku. Example: (A, D1, x), (A, D2, y), (B, D1, z)
        /// gives columns Material Code, EAN/UPC, Material Description, D1, D2, with row A holding x
        /// and y, and row B holding z with an empty D2. EAN/UPC and description come from the first
        /// record seen for each sku.
        /// </summary>
        private DataTable GenerateDataToDataTable(itemMappingVO[] data)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Material Code", typeof(string));
            dt.Columns.Add("EAN/UPC", typeof(string));
            dt.Columns.Add("Material Description", typeof(string));


            // Tracks distributor columns already added, so each distributor code becomes one
            // column, in first-seen order.
            List<string> listCols = new List<string>();
            foreach (itemMappingVO item in data)
            {
                if (!CheckContains(listCols, item.distributorCode))
                {
                    dt.Columns.Add(item.distributorCode, typeof(string));
                    listCols.Add(item.distributorCode);
                }
                bool isNew = true;

                // Scans every row for the sku in column 0; a later record for the same sku and
                // distributor overwrites the earlier customer code.
                foreach (DataRow row in dt.Rows)
                {
                    if (row[0].Equals(item.sku))
                    {
                        row[item.distributorCode] = item.customerCode;
                        isNew = false;
                    }
                }

                if (isNew)
                {
                    DataRow dr = dt.NewRow();
                    dr["Material Code"] = item.sku;
                    dr["EAN/UPC"] = item.upc;
                    dr["Material Description"] = item.description;
                    dr[item.distributorCode] = item.customerCode;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Linear membership test using case-sensitive string.Equals.
        /// </summary>
        private bool CheckContains(List<string> list, string item)
        {
            foreach (string temp in list)
            {
                if (item.Equals(temp)) return true;
            }

            return false;
        }

        /// <summary>
        /// While an import runs the user must confirm; answering No returns without calling
        /// base.CanClose, so the callback is not invoked.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (IsImport)
            {
                MessageBoxResult result = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.No == result) return;
            }
            base.CanClose(callback);
        }

        /// <summary>
        /// True from the moment a valid file is chosen until DoImport finishes or fails; CanClose
        /// reads it.
        /// </summary>
        private bool _isImport;
        public bool IsImport
        {
            get
            {
                return _isImport;
            }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }
        /// <summary>
        /// Lets the user pick an Excel file, checks that it exists and has a .xlsx or .xls
        /// extension, loads its first worksheet into dataTable and queues DoImport as a job, which
        /// carries out the rest of the import.
        /// </summary>
        public void ImportExcel()
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.DefaultExt = ".xlsx;.xls";
                openFileDialog1.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                bool? dlgResult = DialogHelper.ShowOpenFileDialog(openFileDialog1);
                App._fpreset();
                if (dlgResult != null && (bool)dlgResult)
                {
                    // Cleared before validation, so a rejected file leaves no rows from an earlier
                    // pick.
                    dataTable = new DataTable();
                    if (!File.Exists(openFileDialog1.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    string extension = System.IO.Path.GetExtension(openFileDialog1.FileName);
                    // The extension comparison is exact, so upper-case extensions are rejected
                    // with MSG_IMP_003.
                    if (extension != null && (!extension.Equals(".xlsx") && !extension.Equals(".xls")))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    IsBusy = Visibility.Visible;
                    IsImport = true;

                    IWorkbook workBook = Factory.GetWorkbook(openFileDialog1.FileName);
                    sheetName = workBook.Worksheets[0].Name;
                    int rowCount = workBook.Worksheets[0].UsedRange.RowCount;
                    int colCount = workBook.Worksheets[0].UsedRange.ColumnCount;
                    // The range starts at A1 and spans as many rows and columns as the used range;
                    // AllText reads every cell as text, and the first row becomes the column
                    // names, so columns 3 onward are named by distributor code.
                    IRange range = workBook.Worksheets[0].Range[0, 0, rowCount - 1, colCount - 1];
                    dataTable = range.GetDataTable(GetDataFlags.AllText);
                     
                    // DoImport is added as a job to the dispatcher rather than called here; IsBusy
                    // and IsImport stay set until DoImport clears them.
                    CALDAVIODispatcher importJobs = new CALDAVIODispatcher(true);
                    importJobs.AddJob(new JobWithoutParam(DoImport));
                }
            }
            catch (Exception e)
            {
                // The flags are reset here because DoImport, which normally clears them, was never
                // queued.
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                logWriter.Write(string.Format("Exception when import Customer code form excel file, exception {0}", e.ToString()), "General", 1);

                // The UI Policy decides whether the exception is rethrown after logging.
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Shared import state: ImportExcel fills sheetName and dataTable, DoImport consumes them,
        /// and GenerateData rebuilds errorImportFileList on each run.
        /// </summary>
        private string sheetName = string.Empty;
        private DataTable dataTable=  new DataTable();
        private List<ErrorImportDTO> errorImportFileList;

        /// <summary>
        /// Runs the import in stages, each stopping with a message on failure: empty sheet, fewer
        /// than three columns, local row errors, then server errors. Each failure path clears
        /// IsBusy and IsImport before showing anything.
        /// </summary>
        private void DoImport()
        {
            try
            {
                dataTable = FormatDataTable(dataTable);

                // Zero rows here means every data row was blank and was removed by
                // FormatDataTable.
                if (dataTable.Rows.Count == 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }

                if (!CheckFormat(dataTable))
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }

                List<itemMappingVO> listData = GenerateData(dataTable);

                   
                // Local errors, meaning blank material codes, stop the import before any service
                // call even when other rows were valid; the dialog is shown through UIDispatcher.
                if (errorImportFileList != null && errorImportFileList.Count > 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;

                    UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorImportFileList, null));
                    }));
                }
                else
                {
                    if (listData != null)
                    {
                        // A null result counts as success and the page is reloaded so the grid
                        // shows the imported mappings; a non-null array goes to the error dialog
                        // instead.
                        errorImportVO[] errors = dataService.ImportItemMapping(listData.ToArray());
                        IsBusy = Visibility.Collapsed;
                        IsImport = false;
                        if (errors != null)
                        {
                            LoadErrorFromServer(errors);
                        }
                        else
                        {
                            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                            // LoadPage is called directly here; it publishes DataTbl through the
                            // UI thread itself and returns at once if a load is still running.
                            LoadPage();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                string error = LanguageResource.GetLanguage("ExcelException");
                UIDispatcher.BeginInvoke((Action)(() =>
                {
                    DialogHelper.ShowErrorMessage(error);
                }));
                logWriter.Write(string.Format("Exception when import Customer Code form excel file, exception {0}\n{1}",e.ToString(),e.StackTrace), "General", 1);
            }
        }

        


        /// <summary>
        /// Converts each server error with FillData and shows all of them in one dialog on the UI
        /// dispatcher; an empty array shows nothing.
        /// </summary>
        private void LoadErrorFromServer(errorImportVO[] errors)
        {

            if (errors != null)
            {
                List<ErrorImportDTO> errorList = new List<ErrorImportDTO>();
                errors.Apply(x =>
                {
                    ErrorImportDTO record = new ErrorImportDTO();
                    record.FillData(x);
                    errorList.Add(record);
                });
                if (errorList.Count > 0)
                {
                    UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, null));
                    }));
                }
            }

        }

        /// <summary>
        /// Only the column count is checked: three fixed columns are required, their names are not
        /// compared, and columns beyond them are optional.
        /// </summary>
        private bool CheckFormat(DataTable dt)
        {
            if (dt.Columns.Count < 3)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Columns 0 to 2 are the fixed columns and only column 0, the material code, is read; each
        /// non-blank cell from column 3 onward becomes one record with that column's name as
        /// distributor code. Example: a row M1, u, d with D1 = X and D2 blank gives one record (M1,
        /// D1, X). A blank material code adds a REQUIRED error instead, and that row's cells are
        /// ignored.
        /// </summary>
        private List<itemMappingVO> GenerateData(DataTable dt)
        {
            List<itemMappingVO> datas = new List<itemMappingVO>();
            errorImportFileList = new List<ErrorImportDTO>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                string code = dt.Rows[j][0].ToString().Trim();

                if (string.IsNullOrEmpty(code))
                {
                    ErrorImportDTO record = new ErrorImportDTO();
                    record.ErrorImport = true;
                    record.SheetName = sheetName;
                    record.Sheet = 0;
                    // 2 + j adds one for the header row taken as column names and one to make the
                    // index 1-based; j counts rows left after FormatDataTable, and lineNumber
                    // below uses the same offset.
                    record.RowError = 2 + j;
                    record.ColError = "Material Code";
                    record.ErrorCode = ImportErrorCode.REQUIRED;
                    errorImportFileList.Add(record);
                }
                else
                {
                    for (int i = 3; i < dt.Columns.Count; i++)
                    {

                        if (dt.Rows[j][i] != null && !string.IsNullOrEmpty(dt.Rows[j][i].ToString().Trim()))
                        {
                            itemMappingVO data = new itemMappingVO();
                            data.sku = code;
                            data.distributorCode = dt.Columns[i].ColumnName;
                            data.customerCode = dt.Rows[j][i].ToString().Trim();
                            data.lineNumber = j + 2;
                            datas.Add(data);
                        }
                    }
                } 
            }

            return datas;
        }
        /// <summary>
        /// Removes rows that ExcelUtility.IsEmtyRow reports as empty, editing the passed table in
        /// place and returning it.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // Walks backwards so RemoveAt does not shift rows not yet visited.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure is only logged, and the table is returned with whatever rows were
                // removed so far.
                logWriter.Write(string.Format("Exception when format data, exception{0}\n{1}", ex.ToString(), ex.StackTrace), "General", 1);
            }
            return dt;
        }

        /// <summary>
        /// Writes DataTbl to a new workbook at a path the user picks, styles the header row, saves
        /// it, and opens the file in its default application.
        /// </summary>
        public void ExportToExcel()
        {
            DevExpress.Spreadsheet.Workbook workbook = null;
            try
            {
                workbook = new DevExpress.Spreadsheet.Workbook();

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                try
                {
                    saveFileDialog1.Filter = "Excel|*.xlsx;*.xls";
                    bool? dlgResult = DialogHelper.ShowSaveFileDialog(saveFileDialog1);
                    if (dlgResult != null && ((bool)dlgResult) == true)
                    {
                        if (DataTbl != null)
                        {
                            // true writes the column names as the first row starting at A1, so the
                            // header cells styled below are in row 0.
                            workbook.Worksheets[0].Import(DataTbl, true, 0, 0);

                            // Column sizing and the font reset apply to the whole used range
                            // before the header cells are highlighted.
                            workbook.Worksheets[0].GetUsedRange().AutoFitColumns();
                            ((DevExpress.Spreadsheet.Formatting)workbook.Worksheets[0].GetUsedRange()).Font.Size = 11;
                            ((DevExpress.Spreadsheet.Formatting)workbook.Worksheets[0].GetUsedRange()).Font.Bold = false;

                            ((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 0]).FillColor =
                                    System.Drawing.Color.FromArgb(141, 180, 227);
                            ((DevExpress.Spreadsheet.Formatting)((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 0])).Font.Bold = true;

                            ((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 1]).FillColor =
                                    System.Drawing.Color.FromArgb(141, 180, 227);
                            ((DevExpress.Spreadsheet.Formatting)((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 1])).Font.Bold = true;

                            ((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 2]).FillColor =
                                    System.Drawing.Color.FromArgb(141, 180, 227);
                            ((DevExpress.Spreadsheet.Formatting)((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, 2])).Font.Bold = true;

                            // Fixed columns get a light blue header and distributor columns from
                            // index 3 get yellow, the same split GenerateData uses on import.
                            for (int i = 3; i < DataTbl.Columns.Count; i++)
                            {
                                ((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, i]).FillColor =
                                    System.Drawing.Color.Yellow;
                                ((DevExpress.Spreadsheet.Formatting)((DevExpress.Spreadsheet.Range)workbook.Worksheets[0].Cells[0, i])).Font.Bold = true;
                            }

                        }
                        // The save runs even when DataTbl is null, giving a workbook with no
                        // imported data.
                        workbook.SaveDocument(saveFileDialog1.FileName);
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));

                        ExcelUtilities.OpenFileWithDefaultApp(saveFileDialog1.FileName);

                    }

                }
                catch (System.Exception ex)
                {
                    DialogHelper.ShowErrorMessage("Can not save Discrepancy Excel Report");
                    logWriter.Write(string.Format("Exceiption on save file to excel \n{0} \n{1}", ex.Message, ex.StackTrace));
                    // On this path the workbook is disposed after the error is shown and logged.
                    workbook.Dispose();
                    workbook = null;
                }
            }catch (Exception ex)
            {
                // Catches failures outside the dialog block, such as creating the workbook.
                Logger.Write(string.Format("An Exception on ParsonCodeConversion::ExportToExcel(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }
    }
}
