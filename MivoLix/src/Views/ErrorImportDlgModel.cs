/*
 * Presents import errors from several sources as one bindable list in a dialog, and exports them
 * to Excel. Each constructor turns its own input into ErrorImportDTO rows in FinalErrorList and
 * sets a localized title. On failure it logs and defers to the "UI Policy" exception handler.
 * ExportToFile picks a path, sets the exporting flag and hands off to DoGetDataToExportError on a
 * worker thread, which fills a template through AddErrorDataToSheet and clears the flag that
 * CanClose checks. ExportErrorData separately writes rejectData, which only the
 * List<ErrorImportDTO> constructor supplies, to a new workbook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.PurchaseServices;
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using MivoLix.Utilities;
using System.Windows.Controls;
using System.Data;
using System.IO;
using BriviRen.UserCtrls.DialogHelper;
using System.Threading;
using DevExpress.Spreadsheet;
using BriviRen.UserCtrls;

namespace MivoLix.Views
{
    /// <summary>
    /// Every constructor raises a change notification for ExportErrorDataVisibility, sets
    /// DisplayName from the "ErrorImport" language entry and fills FinalErrorList. They differ only
    /// in how source fields map onto ErrorImportDTO. The export methods and CanClose then
    /// coordinate through the exporting flag.
    /// </summary>
    public sealed class ErrorImportDlgModel : ViewModelBase<IPurchaseService>
    {
        #region Properties

        private BindableCollection<ErrorImportDTO> _finalErrorList;
        /// <summary>
        /// The export path reads the backing field _finalErrorList directly, so whatever collection
        /// this property last received is what gets written to the file.
        /// </summary>
        public BindableCollection<ErrorImportDTO> FinalErrorList
        {
            get { return _finalErrorList; }
            set { _finalErrorList = value; NotifyOfPropertyChange(() => FinalErrorList); }
        }

        #endregion
        /// <summary>
        /// ExportToFile sets this on the UI thread and DoGetDataToExportError clears it on the
        /// worker thread. While it is true, repeated exports are ignored and closing requires
        /// confirmation.
        /// </summary>
        private bool exporting = false;
        public ContentControl loadingCtr;

        /// <summary>
        /// Assigning this field directly skips the notifications raised by the IsNoLine setter, so
        /// bindings on IsNoLine and IsLine would not refresh.
        /// </summary>
        public bool isNoLine;
        /// <summary>
        /// IsLine is always the inverse of IsNoLine, so the setter raises change notifications for
        /// both properties to keep bindings on either one current.
        /// </summary>
        public bool IsNoLine
        {
            get { return this.isNoLine; }
            set
            {
                this.isNoLine = value;
                NotifyOfPropertyChange(() => IsNoLine);
                NotifyOfPropertyChange(() => IsLine);
            }
        }
        public bool IsLine
        {
            get { return !this.isNoLine; }
        }
        /// <summary>
        /// The given DTOs are placed in the list as they are, with no field mapping, unlike the
        /// service constructors.
        /// </summary>
        public ErrorImportDlgModel(ErrorImportDTO[] errorDTOs)
        {
            // At this point rejectData is still null, so the notified property evaluates to
            // Collapsed.
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                DisplayName = Common.LanguageResource.GetLanguage("ErrorImport");
                // A null array makes ToList throw. The exception is logged and passed to the "UI
                // Policy" handler like any other constructor failure.
                FinalErrorList = new BindableCollection<ErrorImportDTO>(errorDTOs.ToList());
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Exception when open error import file, exception{0}", ex.ToString()), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                // HandleException returns true when the policy recommends rethrowing. Otherwise
                // the exception is swallowed and the dialog opens with whatever list was built.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Each ErrorImportFile becomes one DTO. A null list makes the foreach throw, and that
        /// exception goes through the catch below.
        /// </summary>
        public ErrorImportDlgModel(List<ErrorImportFile> errorFile)
        {
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                // The title comes from the application-wide "Language" resource. If that resource
                // is not an XmlDataProvider, the cast throws and the catch below handles it.
                System.Windows.Data.XmlDataProvider langNode = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(langNode).GetLanguageByTagName("ErrorImport");
                FinalErrorList = new BindableCollection<ErrorImportDTO>();
                
                foreach (ErrorImportFile s in errorFile)
                {
                    // KindError is copied into three fields (KindError, ErrorCode and
                    // ErrorDescription), so the description column of an export shows the kind
                    // text.
                    ErrorImportDTO ob = new ErrorImportDTO
                    {
                        Sheet = s.Sheet,
                        SheetName = s.SheetName,
                        RowError = s.RowError,
                        ColError = s.ColError,
                        KindError = s.KindError,
                        ErrorImport = s.ErrorImport,
                        ErrorCode = s.KindError,
                        ItemNo = s.ItemNo,
                        ErrorDescription = s.KindError
                    };
                    FinalErrorList.Add(ob);
                }
            }
            catch (Exception ex)
            {
                // This constructor logs through logWriter. The array-based constructors use
                // LogUtil for the same message.
                logWriter.Write(string.Format("Exception when open error import file, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// This is the only constructor that accepts a reject table. Callers that omit it get the
        /// same behavior as the other constructors, with the export-data button collapsed.
        /// </summary>
        public ErrorImportDlgModel(List<ErrorImportDTO> errorFile,DataTable rejectData = null)
        {
            // rejectData is assigned before the notification below, so ExportErrorDataVisibility
            // is evaluated against the table that was passed in.
            this.rejectData = rejectData;
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);

            try
            {
                System.Windows.Data.XmlDataProvider langNode = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(langNode).GetLanguageByTagName("ErrorImport");
                // The rows are wrapped in a new bindable collection as supplied, with no per-row
                // mapping.
                FinalErrorList = new BindableCollection<ErrorImportDTO>(errorFile);
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when open error import file, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Maps user-service errors. When the service sent its own errorDescription it is kept as
        /// is. Otherwise the error code is translated to a language key, and that localized text is
        /// used as a format string with {0} = value and {1} = line number.
        /// </summary>
        public ErrorImportDlgModel(BriviRen.WSProxy.WcfUserService.errorImportVO[] errorList)
        {
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                DisplayName = Common.LanguageResource.GetLanguage("ErrorImport");
                FinalErrorList = new BindableCollection<ErrorImportDTO>();
                foreach (BriviRen.WSProxy.WcfUserService.errorImportVO error in errorList)
                {
                    ErrorImportDTO errorDTO = new ErrorImportDTO
                    {
                        ErrorCode = error.errorCode,
                        SheetName = error.sheet,
                        RowError = Convert.ToInt16(error.lineNumber),
                        ColError = error.fieldName,
                        Value = error.fieldName,
                        ErrorDescription = string.IsNullOrEmpty(error.errorDescription) ? string.Format(Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(error.errorCode)),
                                                                       error.value, error.lineNumber.ToString()) : error.errorDescription
                    };
                    FinalErrorList.Add(errorDTO);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Exception when open error import file, exception{0}", ex.ToString()), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Catalog-service errors all get the caller's sheetName instead of a value per error. The
        /// description is always built from the translated code, with no fallback to a
        /// service-supplied text, and ErrorCode is left unset.
        /// </summary>
        public ErrorImportDlgModel(BriviRen.WSProxy.WcfCatalogService.errorImportVO[] errorList, string sheetName)
        {
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                DisplayName = Common.LanguageResource.GetLanguage("ErrorImport");
                FinalErrorList = new BindableCollection<ErrorImportDTO>();
                foreach (BriviRen.WSProxy.WcfCatalogService.errorImportVO error in errorList)
                {
                    ErrorImportDTO errorDTO = new ErrorImportDTO
                    {
                        SheetName = sheetName,
                        RowError = Convert.ToInt16(error.lineNumber),
                        ColError = error.fieldName,
                        ErrorDescription = string.Format(Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(error.errorCode)),
                                                                       error.value, error.lineNumber.ToString())
                    };
                    FinalErrorList.Add(errorDTO);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Exception when open error import file, exception{0}", ex.ToString()), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Master-data errors take their sheet name from each VO, and their description always
        /// comes from the translated error code.
        /// </summary>
        public ErrorImportDlgModel(BriviRen.WSProxy.WcfMasterDataService.errorImportVO[] errorList)
        {
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                DisplayName = Common.LanguageResource.GetLanguage("ErrorImport");
                FinalErrorList = new BindableCollection<ErrorImportDTO>();
                foreach (var error in errorList)
                {
                    ErrorImportDTO errorDTO = new ErrorImportDTO
                    {
                        SheetName = error.sheet,
                        RowError = Convert.ToInt16(error.lineNumber),
                        ColError = error.fieldName,
                        ErrorDescription = string.Format(Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(error.errorCode)),
                                                                       error.value, error.lineNumber.ToString())
                    };
                    FinalErrorList.Add(errorDTO);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Exception when open error import file, exception{0}", ex.ToString()), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Purchase-service errors follow the same mapping as the master-data constructor: sheet
        /// from the VO, description from the translated code, ErrorCode unset.
        /// </summary>
        public ErrorImportDlgModel(BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] errorList)
        {
            NotifyOfPropertyChange(() => ExportErrorDataVisibility);
            try
            {
                DisplayName = Common.LanguageResource.GetLanguage("ErrorImport");
                FinalErrorList = new BindableCollection<ErrorImportDTO>();
                foreach (BriviRen.WSProxy.WcfPurchaseService.errorImportVO error in errorList)
                {
                    ErrorImportDTO errorDTO = new ErrorImportDTO
                    {
                        SheetName = error.sheet,
                        RowError = Convert.ToInt16(error.lineNumber),
                        ColError = error.fieldName,
                        ErrorDescription = string.Format(Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(error.errorCode)),
                                                                       error.value, error.lineNumber.ToString())
                    };
                    FinalErrorList.Add(errorDTO);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("Exception when open error import file, exception{0}", ex.ToString()), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        public override void CanClose(Action<bool> callback)
        {
            // While an export is running, closing needs the user's consent. If they answer No, the
            // callback is never invoked, so the close is not confirmed.
            if (this.exporting)
            {
                if (MessageBox.Show(Common.LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, Common.LanguageResource.ConfirmMessage
                    , MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    base.CanClose(callback);
                }
                return;
            }
            else
            {
                base.CanClose(callback);
            }
        }
        /// <summary>
        /// Holds the rows that ExportErrorData writes out. Only the List&lt;ErrorImportDTO&gt;
        /// constructor assigns it, and nothing changes it after construction.
        /// </summary>
        DataTable rejectData;

        /// <summary>
        /// The button is shown only when a reject table was passed in and it holds at least one
        /// row. Only the List&lt;ErrorImportDTO&gt; constructor sets rejectData, so every other
        /// constructor leaves it collapsed.
        /// </summary>
        public Visibility ExportErrorDataVisibility
        {
            get
            {
                if (rejectData != null)
                {
                    if (rejectData.Rows.Count > 0)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Runs entirely on the calling thread, unlike ExportToFile. It creates a blank workbook,
        /// lets the user pick a path, writes rejectData into the first sheet, saves, confirms, and
        /// then opens the file in the default application. If rejectData is null, the saved
        /// workbook is empty.
        /// </summary>
        public void ExportErrorData()
        {
            DevExpress.Spreadsheet.Workbook workbook = null;
            try
            {
                workbook = new DevExpress.Spreadsheet.Workbook();
                Microsoft.Win32.SaveFileDialog save_dlg = new Microsoft.Win32.SaveFileDialog();
                try
                {

                    // The filter offers both .xlsx and .xls, and the chosen FileName is passed
                    // unchanged to SaveDocument.
                    save_dlg.Filter = "Excel|*.xlsx;*.xls";
                    if (DialogHelper.ShowSaveFileDialog(save_dlg) == true)
                    {
                        if (rejectData != null)
                        {
                            // Passing true writes the column names into row 0, and the data starts
                            // at row 1. The loop below shades that header row: with 5 columns,
                            // A1:E1 turns light gray.
                            workbook.Worksheets[0].Import(rejectData, true, 0, 0);
                            // Auto-fit runs on the used range right after import, so column widths
                            // follow the longest header or value in each column.
                            workbook.Worksheets[0].GetUsedRange().AutoFitColumns();
                            workbook.Worksheets[0].GetUsedRange().Font.Size = 11;
                            workbook.Worksheets[0].GetUsedRange().Font.Bold = false;
                            // tô backgournd cho hang dau
                            for (int i = 0; i < rejectData.Columns.Count; i++)
                            {
                                workbook.Worksheets[0].Cells[0, i].FillColor = System.Drawing.Color.LightGray;

                            }
                        }

                        // Saving happens only after the user confirmed the dialog. Cancelling
                        // skips saving, the message and opening the file.
                        workbook.SaveDocument(save_dlg.FileName);
                        DialogHelper.ShowInformationMessage(Common.LanguageResource.GetLanguage("MSG_EXP_002"));

                        Utilities.ExcelUtilities.OpenFileWithDefaultApp(save_dlg.FileName);
                    }
                }
                catch (Exception ex)
                {
                    DialogHelper.ShowErrorMessage("Can not save Discrepancy Excel Report");
                    logWriter.Write(string.Format("Exceiption on save file goodsReceiptDiscrepancyReport to excel \n{0} \n{1}", ex.Message, ex.StackTrace));
                    // On failure the workbook is disposed here, and the error is logged and shown
                    // to the user instead of being rethrown.
                    workbook.Dispose();
                    workbook = null;
                }
            }
            catch (Exception ex)
            {
                // This outer handler only sees exceptions thrown outside the inner try, that is,
                // while creating the workbook or the save dialog. It logs them without telling the
                // user.
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("An Exception on ParsonCodeConversion::ExportToExcel(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }
        /// <summary>
        /// Order of checks: an export already running, then an empty list, then the save dialog.
        /// Only after all three pass are the busy state and flag set.
        /// </summary>
        public void ExportToFile()
        {
            Microsoft.Win32.SaveFileDialog dlg;
            try
            {
                if (exporting)
                {
                    return;
                }
                // With an empty list the user gets a "data not found" message, and no file dialog
                // is shown.
                if (_finalErrorList.Count < 1)
                {
                    MessageBox.Show(Common.LanguageResource.DataNotFound);
                    return;
                }
                dlg = new Microsoft.Win32.SaveFileDialog();
                // The dialog offers only .xlsx, which matches the .xlsx template that
                // DoGetDataToExportError loads.
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(dlg);
                App._fpreset();
                // A null result (dialog dismissed) and false are both treated as cancel.
                if (!(true == result))
                {
                    return;
                }
                // The busy indicator stays visible until DoGetDataToExportError collapses it, on
                // both its success and failure paths.
                this.IsBusy = Visibility.Visible;
                // This flag is set before the thread starts. A second ExportToFile call then
                // returns at once, and CanClose asks the user for confirmation until the export
                // ends.
                exporting = true;
                // The export runs on its own thread so the dialog stays responsive. The thread
                // reads the dialog's FileName and _finalErrorList, and clears the exporting flag
                // when it finishes.
                new Thread(() =>
                {
                    // A thread created this way is a foreground thread, so the process does not
                    // end until the export finishes. The same dialog object is shared with the
                    // worker, which only reads its FileName.
                    DoGetDataToExportError(dlg);
                }).Start();
            }
            catch (Exception ex)
            {
                // Reached only for failures before or while starting the thread. The worker's own
                // errors are handled inside DoGetDataToExportError.
                IsBusy = Visibility.Collapsed;
                logWriter.Write("Exception when exporting stock list", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }
        /// <summary>
        /// Called on the worker thread started by ExportToFile. It loads the error template, fills
        /// its first sheet from _finalErrorList, saves it to the dialog's path and shows a success
        /// message. On failure it hides the busy state and reports.
        /// </summary>
        public void DoGetDataToExportError(Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                // The template path is built from the application's base folder, so it does not
                // depend on the current working directory.
                workbook.LoadDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormatFiles/TemplateExportError.xlsx"));
                // The collection is enumerated here on the worker thread. If items are added to or
                // removed from it during the export, the enumeration throws and the catch below
                // handles the failure.
                AddErrorDataToSheet(workbook.Worksheets[0], _finalErrorList);
                workbook.SaveDocument(save_dlg.FileName);
                // The busy state is cleared before the success message box, so the indicator is
                // already gone while the message is shown.
                this.IsBusy = Visibility.Collapsed;
                MessageBox.Show(Common.LanguageResource.DataSavedSuccess, Common.LanguageResource.Message_InfoCaption, MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                logWriter.Write("Exception when exporting error list", "General", 2);
                // The return value is ignored, so nothing is rethrown on the worker thread. Any
                // exception stops here once it is logged and passed to the policy.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
                return;
            }
            finally
            {
                // The flag is reset even when loading or saving fails, so a failed export does not
                // block later exports or closing the dialog.
                exporting = false;
            }
        }
        /// <summary>
        /// Writes four columns per error (sheet name, row, column, description) into A to D.
        /// </summary>
        private void AddErrorDataToSheet(DevExpress.Spreadsheet.Worksheet worksheet, BindableCollection<ErrorImportDTO> data)
        {
            // Row 1 of the template is left untouched, and errors are written from row 2 down. For
            // example, the third error goes to A4:D4.
            int index = 2;
            // Each DTO takes one row, written in collection order. RowError goes into column B as
            // a number, and the other three columns are strings. An empty collection leaves the
            // template unchanged.
            foreach (ErrorImportDTO row in data)
            {
                worksheet.Cells["A" + index.ToString()].Value = row.SheetName;
                worksheet.Cells["B" + index.ToString()].Value = row.RowError;
                worksheet.Cells["C" + index.ToString()].Value = row.ColError;
                worksheet.Cells["D" + index.ToString()].Value = row.ErrorDescription;
                index++;
            }
        }
    }
}
