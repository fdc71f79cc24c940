/*
 * Drives an export of batched objects into a SpreadsheetGear workbook, shown to the user as a
 * progress dialog. A BeginExportingToExcel overload must run first: it calls Initialize, stores
 * the fill callbacks and prepares sheet 0. Batches then arrive through AddDataToExport, either
 * from the caller or from the source-reading loops that Run starts. Each batch becomes a job on
 * m_jobDispatcher that writes rows below m_CountRowsFilled and posts a status update to the UI
 * dispatcher. EndAddingData marks the input as finished, and Save, called by EndExportingToExcel
 * or CancelOrClose, stops the job queue and writes the file as .xlsx.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using BriviRen.Common;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.UserCtrls.DialogHelper;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using SpreadsheetGear;
using Microsoft.Win32;
using BriviRen.UserCtrls;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


namespace MivoLix.Views.Common
{
    [UseView("ExcelExporterView")]
    public class ExcelExporterViewModel<DataObjectType> : Screen
    {
        /// <summary>
        /// Supplies the header columns; each Property gives the title text (Name) and the number
        /// format applied to that whole column.
        /// </summary>
        public delegate Property[] getColumnNamesDelegate();
        IWindowManager m_WindowManager;
        object lockObject;
        System.Diagnostics.Stopwatch _benmark;
        /// <summary>
        /// Guards against starting a second export: Initialize sets it, and only Close and
        /// EndExportingToExcel(true) clear it, so both BeginExportingToExcel overloads return false
        /// while it is set.
        /// </summary>
        bool m_IsInitialized;
        /// <summary>
        /// Once true, AddDataToExport ignores new batches and the source loops in Run stop;
        /// EndAddingData and Save set it.
        /// </summary>
        bool m_IsDataEnded;
        bool m_bCloseWhenFinished;
        /// <summary>
        /// Queue of write jobs; every sheet write from AddDataToExport goes through it, and Save
        /// shuts it down and clears it before touching the workbook.
        /// </summary>
        CALDAVIODispatcher m_jobDispatcher;
        /// <summary>
        /// Captured in Initialize from the calling thread; UpdateStatus and Save post their UI work
        /// to it.
        /// </summary>
        Dispatcher m_UIDispatcher;
        IWorkbook m_xlWorkBook;
        getColumnNamesDelegate m_OnGetColumnNames;
        /// <summary>
        /// Turns one batch into a 2D array of cell values and reports its row and column counts;
        /// WriteDataToExcel writes the array as one block.
        /// </summary>
        public delegate object[,] fillDataDelegate(IEnumerable<DataObjectType> p_List, out ulong NumRows, out ulong NumCols);
        fillDataDelegate m_OnFillData;
        public delegate void ExportCompletedDelegate(uint JobNumber);
        ExportCompletedDelegate m_OnJobCompleted;
        object[] m_RowBuffer;
        /// <summary>
        /// Counts WriteDataToExcel calls since Initialize and is passed to m_OnJobCompleted after
        /// each job.
        /// </summary>
        uint m_CurrentJobIndex;
        string m_ExcelFilePath;
        private Visibility _CancelledByUser = Visibility.Collapsed;
        private int _TotalItems;
        string _cancelString;
        string _closeString;

        /// <summary>
        /// Writes a batch straight into the sheet, starting after the given number of filled rows,
        /// may report progress through the notify callback, and returns how many rows it wrote.
        /// </summary>
        public delegate int fillDataListDelegate(IEnumerable<DataObjectType> DataList, int p_CountLastNumberOfRowsFilled, IWorksheet p_Sheet, NotifyRowsFilledDelegate p_notifyCountRowsFilled);
        fillDataListDelegate m_OnFillCustomDataList;
        public delegate void fillCustomDataDelegate(IWorksheet p_Sheet);
        fillCustomDataDelegate m_OnFillCustomData;

        public ExcelExporterViewModel(IWindowManager p_WindowManager)
        {
            DisplayName = LanguageResource.Exporting;
            m_WindowManager = p_WindowManager;
            _cancelString = LanguageResource.Cancel;
            _closeString = LanguageResource.Close;
        }

        #region Excell Exporting

        /// <summary>
        /// This function will parse all the info required by xcellExporter, and then start outputing
        /// </summary>
        protected void WriteDataToExcel(IEnumerable<DataObjectType> p_List)
        {
            m_CurrentJobIndex++;
            
            StatusString = string.Format(LanguageResource.Exporting_0_1_items_status, m_CountRowsFilled, _TotalItems);
            try
            {
                ulong NumRows, NumCols;
                object[,] Arr = m_OnFillData(p_List, out NumRows, out NumCols);
                // Row 0 holds the titles, so data starts one row below the rows already filled;
                // with 0 rows filled and a 50-by-4 array the block is rows 1 to 50, columns 0 to
                // 3, and the next batch starts at row 51.
                m_xlWorkBook.Worksheets[0].Cells[m_CountRowsFilled + 1, 0, m_CountRowsFilled + (int)NumRows, (int)NumCols - 1].Value = Arr;
                // Reached only if the write succeeded, so a batch that throws leaves the count
                // unchanged and is not written again.
                m_CountRowsFilled += (int)NumRows;
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }
        /// <summary>
        /// Resets every per-export field and creates a fresh workbook and job dispatcher, shutting
        /// down any dispatcher left from an earlier export first. It should run on the UI thread,
        /// because that thread's dispatcher is captured here for status updates.
        /// </summary>
        protected void Initialize()
        {
            if (m_jobDispatcher != null)
            {
                m_jobDispatcher.Shutdown(true);
            }
            _benmark = null;
            _benmark = new System.Diagnostics.Stopwatch();
            TotalItems = 0;
            m_ExcelFilePath = null;
            m_CurrentJobIndex = 0;
            m_CountRowsFilled = 0;
            _CancelCloseString = _cancelString;
            _CanChangeFileName = false;
            _CanClose = false;
            _CanSave = false;
            CancelledByUser = Visibility.Collapsed;
            StatusString = "";
            m_CountRowsFilled = 0;
            m_UIDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            m_jobDispatcher = new CALDAVIODispatcher(false);
            lockObject = new object();
            m_CurrentJobIndex = 0;
            m_xlWorkBook = SpreadsheetGear.Factory.GetWorkbook();
            m_IsInitialized = true;
            m_IsDataEnded = false;
        }
        int m_CountRowsFilled;
        int _LastCount;
        /// <summary>
        /// Progress callback handed to the custom list delegate; AddDataToExport resets the stored
        /// count to 0 before each custom fill job.
        /// </summary>
        protected void OnNotifyRowsFilled(int count)
        {
            _LastCount = count;
            StatusString = string.Format(LanguageResource.Exporting_0_1_items_status, m_CountRowsFilled + -_LastCount, TotalItems);
        }
        /// <summary>
        /// Posts the refresh to the UI dispatcher instead of running it inline, because write jobs
        /// and source loops call it as well as the UI. The lambda picks one of three states: still
        /// exporting, input finished, or queue stopped while input is still open.
        /// </summary>
        private void UpdateStatus()
        {
            Action updateAction = () =>
                {
                    // Counts as still exporting while the queue runs, unless all input has ended
                    // and every expected row is written.
                    if (m_jobDispatcher != null && m_jobDispatcher.IsRunning && !(m_IsDataEnded && m_CountRowsFilled >= TotalItems))
                    {
                        StatusString = string.Format(LanguageResource.Exporting_0_1_items_status, m_CountRowsFilled, TotalItems);
                        _CanClose = false;
                        CloseName = _cancelString;
                        if (m_CountRowsFilled >= TotalItems)
                        {
                            // This re-posts the update at background priority while the dispatcher
                            // is still running and all items are counted, until the data ends.
                            m_UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(UpdateStatus));
                        }
                        return;
                    }
                    else if (m_IsDataEnded)
                    {
                        // Input has ended: show the final count, stop the stopwatch and log the
                        // elapsed time.
                        StatusString = string.Format(LanguageResource.Exported_0_1_items_status, m_CountRowsFilled, TotalItems);
                        _benmark.Stop();
                        EnterpriseLibraryContainer.Current.GetInstance<LogWriter>().Write(string.Format("ExcelExporterViewModel.Run() finished exporting data with {0} items. Elapsed time: {1}.", TotalItems, _benmark.Elapsed), "General");
                        // Auto-close is posted rather than called, so it runs after this update;
                        // it is skipped once ErrorInfo or CancelOrClose has made CancelledByUser
                        // visible.
                        if (m_bCloseWhenFinished && CancelledByUser != Visibility.Visible)
                        {
                            Action closeAction = () => { EndExportingToExcel(true); };
                            m_UIDispatcher.BeginInvoke(closeAction);

                        }
                        _CanClose = true;
                        CloseName = _closeString;
                    }
                    else
                    {
                        // Queue stopped but input still open, e.g. 40 of 100 rows written, which
                        // adds the waiting-for-data note.
                        StatusString = StatusString = string.Format(LanguageResource.Exported_0_1_items_status, m_CountRowsFilled, TotalItems);
                        if (m_CountRowsFilled < TotalItems)
                            StatusString += " " + LanguageResource.StatusWaitingForData;
                        _CanClose = false;
                        CloseName = _cancelString;
                    }
                };
            m_UIDispatcher.BeginInvoke(updateAction);
        }
        /// <summary>
        /// Releases the workbook, forces a full collection, waits for finalizers and closes the
        /// screen; nothing is saved here, so Save must come first to keep the data.
        /// </summary>
        protected new void Close()
        {
            m_IsInitialized = false;
            _CancelledByUser = Visibility.Collapsed;
            _CanClose = false;
            if (m_xlWorkBook != null)
            {
                m_xlWorkBook.Close();
                m_xlWorkBook = null;
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();

            TryClose();
        }
        #endregion

        /// <summary>
        /// True only while the write queue exists and reports running; EndExportingToExcel(true)
        /// drops the reference, so it reads false afterwards.
        /// </summary>
        public bool IsExporting
        {
            get
            {
                return m_jobDispatcher != null && m_jobDispatcher.IsRunning;
            }
        }
        public int TotalItems
        {
            get { return _TotalItems; }
            set
            {
                _TotalItems = value;
                NotifyOfPropertyChange(() => TotalItems);
            }
        }
        public int CountItemsExported
        {
            get { return m_CountRowsFilled; }
        }
        private string _StatusString;
        public string StatusString
        {
            get { return _StatusString; }
            set
            {
                _StatusString = value;
                NotifyOfPropertyChange(() => StatusString);
            }
        }
        /// <summary>
        /// Fails without changes if a callback is missing or an export is already initialized.
        /// Otherwise it initializes, writes a bold, centred title row in row 0 and, when asked, a
        /// sum row. p_TotalItems must match the rows later written, because the sum row is placed
        /// right after that many rows.
        /// </summary>
        public bool BeginExportingToExcel(string p_excelFilePath, getColumnNamesDelegate p_OnGetColumnNames, fillDataDelegate p_OnFillRow, ExportCompletedDelegate p_OnExportCompleted, int p_TotalItems, bool hasSumRow = false)
        {
            if (p_OnGetColumnNames == null)
            {
                return false;
            }
            if (p_OnFillRow == null)
            {
                return false;
            }
            if (m_IsInitialized)
            {
                return false;
            }

            Initialize();

            _TotalItems = p_TotalItems;
            m_ExcelFilePath = p_excelFilePath;
            m_IsDataEnded = false;
            m_OnFillData = p_OnFillRow;
            m_OnGetColumnNames = p_OnGetColumnNames;
            m_OnJobCompleted = p_OnExportCompleted;
            var TitlesArr = p_OnGetColumnNames();
            if (TitlesArr == null)
            {
                return false;
            }
            m_RowBuffer = new object[TitlesArr.Length];
            var TitleRow = m_xlWorkBook.Worksheets[0].Cells[0, 0, 0, TitlesArr.Length - 1];
            TitleRow.NumberFormat = "@";
            int i = 0;
            foreach (var item in TitlesArr)
            {
                TitleRow.Cells[0, i].Value = item.Name;
                TitleRow.Cells[0, i].EntireColumn.NumberFormat = item.ExcelNumberFormat;
                i++;
            }
            TitleRow.Columns.Font.Bold = true;
            TitleRow.Columns.HorizontalAlignment = HAlign.Center;

            // Sum cells go in the row just after the data: with TotalItems 100, data fills 0-based
            // rows 1 to 100, the formula goes into row 101 and reads =SUM(C2:C101) for column C,
            // since Excel rows are 1-based.
            if (hasSumRow)
            {
                Regex digitExp = new Regex(@"\d+");
                string cellAddStr = null;
                string cellAddWithoutRowIndx = null;
                System.Text.RegularExpressions.Match match = null;
                for (int i2 = 0; i2 < TitlesArr.Length; i2++)
                {
                    // Only columns whose title contains Price, Cost or AvailableQty get a total;
                    // the match is case-sensitive.
                    if (TitlesArr[i2].Name.Contains("Price") || TitlesArr[i2].Name.Contains("Cost") || TitlesArr[i2].Name.Contains("AvailableQty"))
                    {
                        cellAddStr = m_xlWorkBook.Worksheets[0].WorkbookSet.GetAddress(0, i2);
                        match = digitExp.Match(cellAddStr);
                        // Strips the row number from the title cell's address by keeping the text
                        // before the first digit run, e.g. C1 becomes C.
                        cellAddWithoutRowIndx = cellAddStr.Remove(match.Index);
                        m_xlWorkBook.Worksheets[0].Cells[TotalItems + 1, i2].Formula = "=SUM(" + cellAddWithoutRowIndx + "" + 2 + ":" + cellAddWithoutRowIndx + "" + (TotalItems + 1) + ")";
                        m_xlWorkBook.Worksheets[0].Cells[TotalItems + 1, i2].Font.Bold = true;
                    }
                }
            }
            try
            {
                // The dispatcher created by Initialize is shut down here; Run later calls Start on
                // it because the reference is not null.
                if (m_jobDispatcher != null)
                {
                    m_jobDispatcher.Shutdown(true);
                }
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Unhandled Policy");
            }

            return true;
        }
        /// <summary>
        /// Overload for callers that fill the sheet themselves: p_OnFillCustomData writes fixed
        /// content once, right away, and p_OnFillDataList writes each later batch. TotalItems
        /// starts at 0 and grows as batches are added.
        /// </summary>
        public bool BeginExportingToExcel(string p_excelFilePath, fillCustomDataDelegate p_OnFillCustomData, fillDataListDelegate p_OnFillDataList)
        {
            if (p_OnFillDataList == null && p_OnFillCustomData == null)
            {
                return false;
            }
            if (String.IsNullOrEmpty(p_excelFilePath))
            {
                return false;
            }
            if (m_IsInitialized)
            {
                return false;
            }

            Initialize();

            m_ExcelFilePath = p_excelFilePath;
            m_OnFillCustomData = p_OnFillCustomData;
            m_OnFillCustomDataList = p_OnFillDataList;
            if (m_OnFillCustomData != null)
            {
                m_OnFillCustomData(m_xlWorkBook.Worksheets[0]);
            }
            return true;
        }
        /// <summary>
        /// Queues the data to be written to the worksheet.
        /// </summary>
        public void AddDataToExport(IEnumerable<DataObjectType> p_List)
        {
            // Batches from several source loops and EndExportingToExcel share this lock; a batch
            // that arrives during a save waits, then finds m_IsDataEnded set by Save and is
            // dropped.
            lock (lockObject)
            {
                if (m_IsDataEnded || p_List == null)
                    return;
                if (m_OnFillData == null && m_OnFillCustomDataList != null)
                {
                    // In custom-list mode the total is not known up front, so each batch adds its
                    // own count: batches of 30 and 20 give 50.
                    TotalItems += p_List.Count();
                }
                // The write happens inside the queued job, not here; the job also reports its
                // completion and refreshes the status.
                var job = new JobWithoutParam(() =>
                {
                    if (m_OnFillData != null)
                    {
                        WriteDataToExcel(p_List);
                    }
                    else if (m_OnFillCustomDataList != null)
                    {
                        _LastCount = 0;
                        // The custom writer receives the current row count as its start offset,
                        // and the row count it returns advances that offset for the next job.
                        int numRowsFilled = m_OnFillCustomDataList(p_List, m_CountRowsFilled, m_xlWorkBook.Worksheets[0], new NotifyRowsFilledDelegate(OnNotifyRowsFilled)); m_CountRowsFilled += numRowsFilled;
                    }
                    if (m_OnJobCompleted != null)
                    {
                        m_OnJobCompleted(m_CurrentJobIndex);
                    }

                    UpdateStatus();

                });
                m_jobDispatcher.AddJob(job);
                NotifyOfPropertyChange(() => CloseName);
            }
        }

        /// <summary>
        /// This method does these things:
        /// 1) wait for m_jobDispatcher finish.
        /// 2) Save
        /// </summary>
        public bool EndExportingToExcel(bool p_CloseDialog = true)
        {
            // Nothing was started, or it is already closed, so there is nothing to save and it
            // reports success.
            if (!m_IsInitialized)
                return true;
            lock (lockObject)
            {
                NotifyOfPropertyChange(() => CloseName);
                // A failed save returns false and leaves the dialog open, with CanSave and
                // CanChangeFileName enabled for a retry.
                if (!Save())
                {
                    return false;
                }
                UpdateStatus();
                // With p_CloseDialog false the export stays initialized, so no new export can
                // begin until it is closed.
                if (!p_CloseDialog)
                {
                    return true;
                }
                else
                {
                    m_jobDispatcher = null;
                    m_IsInitialized = false;
                    _CanClose = true;
                    Close();
                    return true;
                }
            }
        }

        /// <summary>
        /// Use this to indicate the end of AddDataToExport.
        /// </summary>
        public void EndAddingData()
        {
            // Lets UpdateStatus reach its finished state; batches added after this are ignored.
            m_IsDataEnded = true;
            UpdateStatus();
        }

        /// <summary>
        /// Returns the next batch for the given 1-based job number and sets p_IsContinue to false
        /// when no more batches follow.
        /// </summary>
        public delegate IEnumerable<DataObjectType> GetSourceDataDelegate(out bool p_IsContinue, int JobNumber);

        /// <summary>
        /// ShowDialog and export data. This function will not return until finish exporting all data.
        /// </summary>
        /// <param name="p_bCloseWhenFinished">true:midify, the dialog window will close automatically after data loaded.</param>
        public void Run(GetSourceDataDelegate p_OnGetSourceData, int p_MaxThread = 1, bool p_bCloseWhenFinished = true)
        {
            var LogWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            // _benmark is created only in Initialize, so Run needs a prior BeginExportingToExcel
            // call.
            _benmark.Start();
            if (m_jobDispatcher == null)
            {
                m_jobDispatcher = new CALDAVIODispatcher();
            }
            else
            {
                // The dispatcher left by BeginExportingToExcel was shut down there, so it is
                // started again here.
                m_jobDispatcher.Start();
            }
            if (p_OnGetSourceData != null)
            {
                m_getSrcDataDispatchers = null;
                // A count below one is raised to one loop.
                p_MaxThread = p_MaxThread < 1 ? 1 : p_MaxThread;
                m_getSrcDataDispatchers = new CALDAVIODispatcher[p_MaxThread];
                int CountThreadsEnded = 0;
                int JobCount = 0;
                object tempLockObj = new object();
                // One job body is shared by every source dispatcher, and each dispatcher runs it
                // as its own loop.
                JobWithoutParam job = new JobWithoutParam(() =>
                {
                    bool iscontinue = true;
                    int CurJob;
                    while (iscontinue && !m_IsDataEnded)
                    {
                        CurJob = JobCount;
                        lock (tempLockObj)
                        {
                            // The lock gives every source call a distinct number even with several
                            // loops; three loops together get 1, 2 and 3 for the first three
                            // calls.
                            CurJob = ++JobCount;
                        }
                        var datas = p_OnGetSourceData(out iscontinue, CurJob);
                        AddDataToExport(datas);
                    }

                    lock (tempLockObj)
                    {
                        // Only the last loop to finish ends the input: with p_MaxThread 3, the
                        // third loop to exit calls EndAddingData.
                        if (++CountThreadsEnded == p_MaxThread)
                        {
                            EndAddingData();
                            LogWriter.Write(string.Format("ExcelExporterViewModel.Run() finished loading source data with {0} items. Elapsed time: {1}.", TotalItems, _benmark.Elapsed), "General");
                        }
                    }
                });
                for (int i = 0; i < p_MaxThread; i++)
                {
                    m_getSrcDataDispatchers[i] = new CALDAVIODispatcher();
                    m_getSrcDataDispatchers[i].AddJob(job);
                }
            }

            m_bCloseWhenFinished = p_bCloseWhenFinished;
            UpdateStatus();
            // Shows the dialog modally while the loops keep feeding data.
            m_WindowManager.ShowDialog(this);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        private string _CancelCloseString;
        /// <summary>
        /// Label of the Cancel/Close button, switched by UpdateStatus between the localized Cancel
        /// and Close texts.
        /// </summary>
        public string CloseName
        {
            get { return _CancelCloseString; }
            protected set
            {
                _CancelCloseString = value;
                NotifyOfPropertyChange(() => CloseName);
            }
        }
        public Visibility CancelledByUser
        {
            get { return _CancelledByUser; }
            set
            {
                _CancelledByUser = value;
                NotifyOfPropertyChange(() => CancelledByUser);
            }
        }
        private string _ErrorInfo;
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set
            {
                _ErrorInfo = value;
                NotifyOfPropertyChange(() => ErrorInfo);
                // Any error text also makes the cancel notice visible, which stops UpdateStatus
                // from auto-closing.
                CancelledByUser = Visibility.Visible;
            }
        }
        /// <summary>
        /// Acts as Cancel while exporting, saving what has been written so far, and as Close once
        /// the export is finished. _CanClose is read once, so a click either saves or closes.
        /// </summary>
        public void CancelOrClose()
        {
            bool canClose = _CanClose;
            if (!_CanClose)
            {
                Save();
            }
            if (canClose)
            {
                Close();
            }
            UpdateStatus();
            // Fewer rows than expected means the export was cut short, so the cancelled notice is
            // shown.
            if (m_CountRowsFilled < TotalItems)
            {
                ErrorInfo = LanguageResource.Cancelled;
                _CancelledByUser = Visibility.Visible;
            }
            NotifyOfPropertyChange(() => CancelledByUser);
        }

        private bool _CanChangeFileName;
        public bool CanChangeFileName
        {
            get { return _CanChangeFileName; }
        }
        /// <summary>
        /// Offered after a failed save: the user picks a new path, and on OK the save is retried
        /// and the dialog closes if it succeeds.
        /// </summary>
        public void ChangeFileName()
        {
            SaveFileDialog dlg = new SaveFileDialog
            {
                DefaultExt = ".xlsx",
                Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                FileName = m_ExcelFilePath,
            };
            bool? result = DialogHelper.ShowSaveFileDialog(dlg);
            App._fpreset();
            if (result == true)
            {
                m_ExcelFilePath = dlg.FileName;
                EndExportingToExcel();
            }
        }
        private bool _CanClose;

        private CALDAVIODispatcher[] m_getSrcDataDispatchers;

        protected bool Save()
        {
            // Marks input as ended first, so batches arriving during the save are dropped. It then
            // stops and empties the write queue, so no job changes the sheet while it is fitted
            // and saved.
            m_IsDataEnded = true;
            if (m_jobDispatcher != null)
            {
                m_jobDispatcher.Shutdown(true);
                m_jobDispatcher.ClearAllJobs();
            }
            if (m_xlWorkBook != null && m_xlWorkBook.Worksheets[0] != null)
            {
                try
                {
                    // Fitting errors are only logged; the save still goes ahead.
                    m_xlWorkBook.Worksheets[0].Range.Columns.AutoFit();
                    m_xlWorkBook.Worksheets[0].Range.Rows.AutoFit();
                }
                catch (Exception ex)
                {
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }
            }
            if (m_xlWorkBook != null)
            {
                try
                {
                    // Any extension other than .xlsx, compared case-insensitively, gets .xlsx
                    // appended: report becomes report.xlsx and report.csv becomes report.csv.xlsx.
                    string extName = System.IO.Path.GetExtension(m_ExcelFilePath);
                    if (string.Compare(extName, ".xlsx", true) != 0)
                    {
                        m_ExcelFilePath += ".xlsx";
                    }
                    m_xlWorkBook.SaveAs(m_ExcelFilePath, FileFormat.OpenXMLWorkbook);
                    m_xlWorkBook.Close(); 
                }
                catch (Exception ex)
                {
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
                    // The show lambda captures msg as a variable, so the replacement text set
                    // below is what the dialog displays.
                    string msg = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                    Action show = () =>
                    {
                        DialogHelper.ShowErrorMessage(msg);
                    };
                    System.Runtime.InteropServices.COMException comE = ex as System.Runtime.InteropServices.COMException;

                    // One COM error code gets a fixed file-in-use message instead of the exception
                    // text.
                    if (comE != null && comE.ErrorCode == -2146827284)
                        msg = string.Format("{0}Microsoft Office Excel cannot access the file {1}.\nThat file is being used by another program or it is in read-only mode.", "", m_ExcelFilePath);
                    m_UIDispatcher.BeginInvoke(show);
                    _CanSave = true;
                    _CanChangeFileName = true;
                    NotifyOfPropertyChange(() => CanSave);
                    NotifyOfPropertyChange(() => CanChangeFileName);
                    return false;
                }
            }
            // Cleared only after a successful save; on failure the method has already returned and
            // the workbook is kept for a retry.
            m_xlWorkBook = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return true;
        }
        /// <summary>
        /// Turns true only after a failed save, and Initialize resets it.
        /// </summary>
        private bool _CanSave;
        public bool CanSave
        {
            get { return _CanSave; }
        }
    }
}
