/*
 * Lists mapping records fetched from the purchase service, imports new ones from an Excel
 * workbook, and exports the listed ones into an Excel template. Import and export both start on
 * the UI side with a file dialog, checks and the busy flag, then queue the slow work as a job on
 * the shared dispatcher. ImportExcel reads the first sheet into _dataTable; DoImport then trims
 * and validates it, turns rows into records, sends them and reloads the list. ExportToExcel picks
 * a target file, and DoGetDataToExport fills a template workbook from SitVOs. IsImport and
 * isExporting mark work in progress, and CanClose asks the user before closing while either is
 * set.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.PurchaseServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfPurchaseService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace MivoLix.Views.SITDaysLevel
{
    public class SITDaysLevelViewModel :
        MDITabViewBase<IPurchaseService>

    {
        #region Variables

        /// <summary>
        /// Records bound to the grid; LoadData clears and refills this same collection rather than
        /// replacing it.
        /// </summary>
        private BindableCollection<sitVO> _sitVOs;

        /// <summary>
        /// Job queue shared by import and export; it is recreated before queuing if it has become
        /// null.
        /// </summary>
        private CALDAVIODispatcher dispatcher;

        /// <summary>
        /// Carries the raw sheet from ImportExcel to the queued DoImport job, which replaces it
        /// with the trimmed table.
        /// </summary>
        private DataTable _dataTable;

        private bool _isImport;

        private string _percentProgress;

        /// <summary>
        /// Set while an export job is pending; it blocks a second export and makes CanClose prompt.
        /// </summary>
        private bool isExporting = false;

        #endregion Variables

        #region Properties

        public BindableCollection<sitVO> SitVOs
        {
            get
            {
                return _sitVOs;
            }

            set
            {
                _sitVOs = value;
                NotifyOfPropertyChange(() => SitVOs);
            }
        }

        public bool CanImport { get; set; }

        public bool CanExport { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The auto-properties do not notify by themselves, so change notifications are raised by
        /// hand; the records are then loaded synchronously from the service.
        /// </summary>
        public SITDaysLevelViewModel()
        {
            SitVOs = new BindableCollection<sitVO>();
            dispatcher = new CALDAVIODispatcher(true);

            this.CanImport = true;
            this.NotifyOfPropertyChange(() => CanImport);

            this.CanExport = true;
            this.NotifyOfPropertyChange(() => CanExport);

            this.LoadData();
        }

        #endregion Constructors

        /// <summary>
        /// While an import or export is in flight, a No answer returns without invoking the
        /// callback, so the tab stays open; any other answer lets the base logic decide.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (this.isExporting || this.IsImport)
            {
                var result = DialogHelper.ShowConfirmMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel);
                if (MessageBoxResult.No == result) return;
            }

            base.CanClose(callback);
        }

        #region Methods

        /// <summary>
        /// Clearing first means a null or empty service result leaves the grid empty rather than
        /// stale.
        /// </summary>
        private void LoadData()
        {
            this.SitVOs.Clear();

            var result = this.dataService.GetSITMapping();
            if (result != null && result.Length > 0)
            {
                SitVOs.AddRange(result);
            }
        }

        #endregion Methods

        #region Import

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
        /// Everything up to queuing the job runs on the calling thread, including the file checks
        /// and reading the workbook; turning rows into records happens later in DoImport.
        /// </summary>
        public void ImportExcel()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ".xlsx;.xls";
                dialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                var result = DialogHelper.ShowOpenFileDialog(dialog);
                App._fpreset();
                if (result.HasValue && result.Value)
                {
                    this._dataTable = new DataTable();

                    if (!File.Exists(dialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    string extension = Path.GetExtension(dialog.FileName);

                    // The comparison is case-sensitive, so a file named, for example, DATA.XLSX is
                    // rejected here.
                    if (!extension.Equals(".xls") && !extension.Equals(".xlsx"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    // Busy state is raised only after validation, so the early returns above need
                    // no reset.
                    this.IsBusy = Visibility.Visible;
                    this.IsImport = true;

                    var workbook = Factory.GetWorkbook(dialog.FileName);
                    // For example, a used range starting at zero-based row 2 with 5 rows gives
                    // totalRow 7, so the range below covers rows 0 through 6.
                    var totalRow = workbook.Worksheets[0].UsedRange.Row + workbook.Worksheets[0].UsedRange.RowCount;
                    var totalColumn = workbook.Worksheets[0].UsedRange.Column + workbook.Worksheets[0].UsedRange.ColumnCount;
                    // Reads the whole used range of the first sheet as text with no header row, so
                    // the header comes through as data row 0. The used range's offset is added to
                    // its counts, so data that starts below row 1 or right of column A is kept.
                    var dataRange = workbook.Worksheets[0].Range[0, 0, totalRow - 1, totalColumn - 1];

                    _dataTable = dataRange.GetDataTable(SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders | SpreadsheetGear.Data.GetDataFlags.FormattedText);

                    if (this.dispatcher == null)
                    {
                        this.dispatcher = new CALDAVIODispatcher(true);
                    }
                    // IsBusy and IsImport stay set until DoImport clears them.
                    this.dispatcher.AddJob(new JobWithoutParam(this.DoImport));
                }
            }
            catch (Exception ex)
            {
                // Resets the flags raised before the failure, so the view and CanClose stop
                // treating an import as active.
                this.IsBusy = Visibility.Collapsed;
                this.IsImport = false;
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);

                // The exception is rethrown only when the policy asks for it; otherwise it ends
                // here after logging.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Only a lower bound on width is checked. FormatDataTable has already dropped columns past
        /// the fourth, so a passing table has exactly four.
        /// </summary>
        private bool CheckFormat(DataTable dt)
        {
            if (dt.Columns.Count < 4)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs as a dispatcher job. Trimming comes first, so an all-blank sheet is reported as
        /// empty (MSG_IMP_001) and the column check is reported only for a non-empty table.
        /// </summary>
        private void DoImport()
        {
            try
            {
                this._dataTable = this.FormatDataTable(this._dataTable);
                // A sheet holding only its header row still has one row here, so it passes, and an
                // empty list is sent to the service.
                if (this._dataTable.Rows.Count == 0)
                {
                    this.IsBusy = Visibility.Collapsed;
                    this.IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }
                if (!CheckFormat(this._dataTable))
                {
                    this.IsBusy = Visibility.Collapsed;
                    this.IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }
                var sitVOs = this.LoadDataFromImport(_dataTable);
                var errorList = dataService.ImportSITMapping(sitVOs);

                // Any non-null error list counts as a failure, even an empty one; the dialog is
                // shown through the UI dispatcher and the list is not reloaded.
                if (errorList != null)
                {
                    var action = new System.Action(() => Execute.OnUIThread(() => this.MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList))));

                    this.UIDispatcher.BeginInvoke(action);
                    this.IsBusy = Visibility.Collapsed;
                    return;
                }

                // Reloads from the service so the grid shows the stored mappings rather than just
                // the imported rows.
                this.LoadData();

                this.IsBusy = Visibility.Collapsed;

                this.IsImport = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Collapsed;
                this.IsImport = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ExcelException"));

                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Columns map in order to region code, product class, minimum days and maximum days. A day
        /// cell that is not a whole number, such as a blank or "5.5", leaves that value unset with
        /// its Specified flag false, and the record is still sent.
        /// </summary>
        private List<sitVO> LoadDataFromImport(DataTable dt)
        {
            List<sitVO> result = new List<sitVO>();

            //First is header
            for (int i = 1; i < dt.Rows.Count; ++i)
            {
                var sitVO = new sitVO();
                sitVO.regionCode = dt.Rows[i][0].ToString();
                sitVO.productClass = dt.Rows[i][1].ToString();
                int minDay;
                if (int.TryParse(dt.Rows[i][2].ToString(), out minDay))
                {
                    sitVO.minDay = minDay;
                    sitVO.minDaySpecified = true;
                }

                int maxDay;
                if (int.TryParse(dt.Rows[i][3].ToString(), out maxDay))
                {
                    sitVO.maxDay = maxDay;
                    sitVO.maxDaySpecified = true;
                }

                result.Add(sitVO);
            }

            return result;
        }

        /// <summary>
        /// Changes and returns the same table. It drops every column past the fourth, then removes
        /// the rows ExcelUtility reports as empty. Both loops walk backwards so that a removal does
        /// not shift entries still to be visited. On an error it logs and, unless the policy
        /// rethrows, returns the table as far as it got.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                if (dt.Columns.Count > 4)
                {
                    for (int i = dt.Columns.Count - 1; i >= 4; i--)
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return dt;
        }

        /// <summary>
        /// The first permission check sits outside the try, so if it throws, the exception reaches
        /// the caller; if the second one throws, that is caught and shown as an export error.
        /// </summary>
        public void ExportToExcel()
        {
            SaveFileDialog dlg = null;

            this.CheckPermission(ListOperationName_New.EXP_Trans_Stock_His);
            try
            {
                this.CheckPermission(ListOperationName_New.EXP_Retail_Inventory);
                // Ignores repeated requests while an export job is pending.
                if (this.isExporting)
                {
                    return;
                }

                if (this.SitVOs == null || this.SitVOs.Count == 0)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                var result = DialogHelper.ShowSaveFileDialog(dlg);
                App._fpreset();
                // The result is a nullable bool; cancel (false) and no result (null) both end here
                // before any busy state is set.
                if (true != result) return;

                this.IsBusy = Visibility.Visible;
                this.isExporting = true;
                if (this.dispatcher == null)
                {
                    this.dispatcher = new CALDAVIODispatcher(true);
                }

                // The dialog itself is captured, so the job reads the chosen FileName when it
                // runs.
                this.dispatcher.AddJob(new JobWithoutParam(() => this.DoGetDataToExport(dlg)));
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Collapsed;
                this.isExporting = false;

                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
            return;
        }

        /// <summary>
        /// Runs as a dispatcher job. It loads the template from the application's FormatFiles
        /// folder, fills its first sheet from a snapshot array of SitVOs, and saves to the chosen
        /// path; the busy flags are cleared on both success and failure.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            try
            {
                Workbook workbook = new Workbook();

                // The template is resolved against the application's base folder, so the
                // working directory does not matter.
                workbook.LoadDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormatFiles", "TemplateExportSITLevel.xlsx"));
                this.isExporting = true;
                AddDataToSheet(workbook.Worksheets[0], this.SitVOs.ToArray());
                workbook.SaveDocument(save_dlg.FileName);

                this.IsBusy = Visibility.Collapsed;
                this.isExporting = false;

                DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Collapsed;
                this.isExporting = false;

                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Writes one row per record from row 2 down, so three records fill rows 2 to 4 and row 1
        /// is left to the template. Columns A to D follow the order the import reads. minDay and
        /// maxDay are written even when unspecified, so those cells get the field's default value.
        /// </summary>
        private void AddDataToSheet(Worksheet worksheet, sitVO[] data)
        {
            //Begining row.
            int rowExport = 2;
            foreach (sitVO record in data)
            {
                worksheet.Cells["A" + rowExport.ToString()].SetValue(record.regionCode);
                worksheet.Cells["B" + rowExport.ToString()].SetValue(record.productClass);
                worksheet.Cells["C" + rowExport.ToString()].SetValue(record.minDay);
                worksheet.Cells["D" + rowExport.ToString()].SetValue(record.maxDay);
                ++rowExport;
            }
        }

        #endregion Import
    }
}
