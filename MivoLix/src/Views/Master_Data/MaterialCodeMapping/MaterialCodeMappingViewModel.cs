/*
 * Shows a material code mapping workbook in a DevExpress spreadsheet control, replaces it by
 * importing a local workbook, and saves the shown workbook to a chosen file. The first time the
 * control loads, the mapping file is downloaded from the master data service into a temp folder,
 * resaved through SpreadsheetGear, shown read-only, and the temp folder is then deleted. An import
 * opens a local workbook and queues jobs on a dispatcher to parse its first sheet into brief names
 * and old-to-new code entries. If the sheet parses without errors, the raw file is uploaded, then
 * the parsed mapping is sent, and on success the file is shown. The paging members keep
 * PageSelected, MAX_PAGE and the CanGo flags in step for bound navigation controls, and the IsBusy
 * indicator is shared by all of these flows.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.Report.Views.MasterPages;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer;
using BriviRen.Transformer.MaterialCodeMapping;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.MaterialCodeMapping
{
    public class MaterialCodeMappingViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Created on the first import that opens a workbook, then reused, so later imports queue
        /// their jobs on the same dispatcher.
        /// </summary>
        CALDAVIODispatcher dispatcher = null;
        MainWindowModel l_mainModel;

        #region Paging

        private int pageSelected = 1;
        /// <summary>
        /// Highest page number. It stays 0 until Caculate_paging runs, so CanGoNext is false and
        /// the navigation methods fetch nothing before then.
        /// </summary>
        private int MAX_PAGE = 0;
        private Caliburn.Micro.BindableCollection<int> _pageItemsList = null;

        private bool _comboboxLoad = false;

        /// <summary>
        /// Set by ViewLoaded. While it is null, loading into the control and exporting do nothing.
        /// </summary>
        MaterialCodeMappingView Viewer = null;
        public SpreadSheetControl SpreadSheetViewer { get; set; }

        /// <summary>
        /// Path of the last downloaded or copied-in workbook, kept so a later load can reuse it
        /// without contacting the service.
        /// </summary>
        private string ExcelfilePath;
        /// <summary>
        /// Set only by GetExcelFileFromServer. It is true after a download is written to disk and
        /// reset to false at the start of each download.
        /// </summary>
        bool DataLoadSuccessed = false;
        /// <summary>
        /// Despite its name, this becomes true after the first ControlLoaded pass, which makes
        /// later Loaded events skip loading.
        /// </summary>
        bool FirstTime = false;

        private ContentControl _reportContent;

        public ContentControl ReportContent
        {
            get { return this._reportContent; }
            set
            {
                this._reportContent = value;
                this.NotifyOfPropertyChange(() => this.ReportContent);
            }
        }
        private Caliburn.Micro.BindableCollection<MaterialCodeMapppingDetailDTO> _listMaterialCode = null;
        public Caliburn.Micro.BindableCollection<MaterialCodeMapppingDetailDTO> ListMaterialCodeMapping
        {
            get { return this._listMaterialCode; }
            set { this._listMaterialCode = value; this.NotifyOfPropertyChange(() => this.ListMaterialCodeMapping); }
        }
        private bool _allowExport = false;
        public bool AllowExport
        {
            get { return _allowExport; }
            set { _allowExport = value; this.NotifyOfPropertyChange(() => this.AllowExport); }
        }
        private bool _canExport = false;
        public bool CanExport
        {
            get { return _canExport; }
            set { _canExport = value; this.NotifyOfPropertyChange(() => this.CanExport); }
        }
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set { _comboboxLoad = value; this.NotifyOfPropertyChange(() => this.ComboboxLoad); }
        }
        public Caliburn.Micro.BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set { _pageItemsList = value; this.NotifyOfPropertyChange(() => this.PageItemsList);}
        }

        public int PageSelected
        {
            get { return pageSelected; }
            // Raising the four CanGo notifications here keeps navigation buttons in step with
            // every page change, including those made by Caculate_paging and InitSearchSCO.
            set { pageSelected = value; this.NotifyOfPropertyChange(() => this.PageSelected); this.NotifyOfPropertyChange(() => this.CanGoFirst); this.NotifyOfPropertyChange(() => this.CanGoPrevious); this.NotifyOfPropertyChange(() => this.CanGoNext); this.NotifyOfPropertyChange(() => this.CanGoLast);}
        }

        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        public bool CanGoNext
        {
            get
            {
                // With MAX_PAGE 3, pages 1 and 2 allow Next and Last and page 3 does not. Page 0,
                // the value for an empty result, never allows them.
                return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1;
            }
        }

        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }

        public void Caculate_paging(Int64 pRowCount)
        {
            try
            {
                // Ceiling division of the row count by the page size: with a page size of 50, 120
                // rows give (119 / 50) + 1 = 3. With 0 rows, -1 / 50 truncates to 0, so MAX_PAGE
                // becomes 1 even though PageSelected is set to 0 below.
                MAX_PAGE = ((int)(pRowCount - 1) / Constants.MAX_RECORD) + 1;

                // A fresh collection replaces the old one instead of being cleared, so bound combo
                // boxes get one property-changed notification.
                PageItemsList = new Caliburn.Micro.BindableCollection<int>();

                if (pRowCount > 0)
                {
                    // Set before the list is filled, so the CanGo flags are computed against the
                    // new MAX_PAGE.
                    PageSelected = 1;

                    for (var i = 1; i <= MAX_PAGE; i++)
                    {
                        if (!PageItemsList.Contains(i))
                            PageItemsList.Add(i);
                    }
                    ComboboxLoad = true;
                }
                else
                {
                    // Page 0 marks an empty result, and every navigation method checks for it with
                    // PageSelected > 0 before fetching.
                    PageSelected = 0;
                    ComboboxLoad = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("An exception in Reminder::Caculate_paging() {0}\n{1}", ex.Message, ex.StackTrace), LogCategory.General, System.Diagnostics.TraceEventType.Error);
            }
        }

        public void GetDataWithPageSelected()
        {
            try
            {
                // Raises the busy indicator. The indicator is cleared after the try block, so it
                // is also cleared when an exception has only been logged.
                this.IsBusy = Visibility.Visible;                
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(string.Format("An exception in Reminder::GetReminderDataWithPageSelected() {0}\n{1}", ex.Message, ex.StackTrace), LogCategory.General, System.Diagnostics.TraceEventType.Error);
            }
            this.IsBusy = Visibility.Collapsed;
        }

        public void ChangePageSelected()
        {
            // Ignores a selection outside 1..MAX_PAGE, such as 0 for an empty result.
            if (PageSelected > 0 && PageSelected <= MAX_PAGE)
            {
                GetDataWithPageSelected();
            }
        }

        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            // This check is separate from the move above, so calling GoFirst while already on page
            // 1 still fetches page 1 again. GoPrevious, GoNext and GoLast behave the same way at
            // their own boundary pages.
            if (PageSelected > 0 && PageSelected <= MAX_PAGE)
            {
                GetDataWithPageSelected();
            }
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            if (PageSelected > 0 && PageSelected <= MAX_PAGE)
            {
                GetDataWithPageSelected();
            }
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            if (PageSelected > 0 && PageSelected <= MAX_PAGE)
            {
                GetDataWithPageSelected();
            }
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            if (PageSelected > 0 && PageSelected <= MAX_PAGE)
            {
                GetDataWithPageSelected();
            }
        }
        #endregion

        #region For Test
        /// <summary>
        /// Builds a new list. The loop body adds nothing, so the list it returns is empty.
        /// </summary>
        private List<MaterialCodeMapppingDetailDTO> CreateDataTest()
        {
            List<MaterialCodeMapppingDetailDTO> list = new List<MaterialCodeMapppingDetailDTO>();
            for (int i = 0; i < 100; i++)
            {
            }
            return list;
        }
        #endregion

        string[] StoreBriefNameTest = new string[] { "BTH", "abc", "xyz" };

        public MaterialCodeMappingViewModel()
        {
        }

        /// <summary>
        /// Called with the view object. Anything that is not a MaterialCodeMappingView is ignored,
        /// leaving Viewer null.
        /// </summary>
        public void ViewLoaded(object pviewer)
        {
            if (pviewer != null)
            {
                Viewer = pviewer as MaterialCodeMappingView;
                if (Viewer != null)
                {
                    // The workbook is loaded only once the spreadsheet control has finished
                    // loading, because loading needs the control's Document to exist.
                    Viewer.spreadsheetControl1.Loaded += ControlLoaded;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. On the first pass it shows the workbook from ExcelfilePath if an
        /// earlier download succeeded, and otherwise downloads it. After that, FirstTime is true
        /// and this method only toggles the busy indicator.
        /// </summary>
        public void ControlLoaded(object sender, EventArgs eventArgs)
        {
            if (Viewer != null)
            {
                Caliburn.Micro.Execute.OnUIThread(() =>
                {
                    this.IsBusy = Visibility.Visible;
                    if (!FirstTime)
                    {
                        if (DataLoadSuccessed)
                        {
                            LoadExceltoSpreadSheetControl(ExcelfilePath);
                        }
                        else
                        {
                            string returnexcelFilePath = GetExcelFileFromServer();
                            if (!string.IsNullOrEmpty(returnexcelFilePath))
                            {
                                // The workbook is loaded into the control before its temp folder
                                // is deleted. If deleting fails, for example because the file is
                                // still locked, the failure is logged and the folder is left in
                                // place.
                                LoadExceltoSpreadSheetControl(returnexcelFilePath);
                                //Delete tempfolder
                                string Folder = Path.GetDirectoryName(returnexcelFilePath);
                                if (Directory.Exists(Folder))
                                {
                                    try
                                    {
                                        Directory.Delete(Folder, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        logWriter.Write(string.Format("Exception Delete Folder{0}, exception {1}", Folder, ex.ToString()), "General", 1);
                                    }

                                }
                            }
                        }

                        // Set even when the download failed, so a failed first load is not retried
                        // by later Loaded events.
                        FirstTime = true;
                    }
                    this.IsBusy = Visibility.Collapsed;
                });
            }
        }
        private void spreadsheetControl1_CellBeginEdit(object sender, SpreadsheetCellCancelEventArgs e)
        {
            // Cancelling every edit keeps the displayed mapping read-only. Changes reach the
            // service only through ImportExcel.
            e.Cancel = true;
        }

        public void LoadExceltoSpreadSheetControl(string FilePath)
        {
            if (Viewer != null)
            {
                // Runs on the UI thread because it touches the DevExpress control. The busy
                // indicator is raised during the load and cleared afterwards.
                Caliburn.Micro.Execute.OnUIThread(() =>
                {
                    this.IsBusy = Visibility.Visible;

                    //To write meta data for excel file
                    try
                    {
                        // Opening the file in SpreadsheetGear and saving it back to the same path
                        // in the macro-enabled Open XML format makes the file match the Xlsm
                        // format passed to LoadDocument below. If this step fails, the failure is
                        // logged and the load is still attempted on the original bytes.
                        var workbook = SpreadsheetGear.Factory.GetWorkbook(FilePath);
                        if (workbook != null)
                        {
                            workbook.SaveAs(FilePath, SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled);
                        }
                        workbook = null;
                    }
                    catch(Exception ex)
                    {
                        logWriter.Write(string.Format("Exception Save file with SpreadsheetGear , exception {0}", ex.ToString()), "General", 1);
                    }

                    Viewer.spreadsheetControl1.Document.LoadDocument(FilePath, DocumentFormat.Xlsm);
                    // Any frozen panes stored in the file are removed after loading.
                    Viewer.spreadsheetControl1.ActiveWorksheet.UnfreezePanes();
                    // The handler is attached again on each load, including after an import.
                    Viewer.spreadsheetControl1.CellBeginEdit += spreadsheetControl1_CellBeginEdit;
                    this.IsBusy = Visibility.Collapsed;
                });
            }
        }

        /// <summary>
        /// Returns the path of the downloaded workbook, or null if the service returns no file or
        /// any step throws. A failure is only logged, and DataLoadSuccessed then stays false.
        /// </summary>
        public string GetExcelFileFromServer()
        {
            string returnexcelFilePath = null;
            DataLoadSuccessed = false;
            try
            {
                //WS
                var resultFile = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetPoItemMappingFile();
                if (resultFile != null && resultFile.file != null)
                {
                    string _tempFolder = FileAndFolderUtils.CreateTempFolder();
                    // The name joins the current year, month, day, hour, minute and second without
                    // padding or separators, and it sits in a new temp folder.
                    string fileName = "MatrialCodeMapping_" + DateTime.Now.Year.ToString()+ DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                    // The service's extension is appended as it is, so it is expected to carry its
                    // leading dot, as Path.GetExtension does on upload.
                    fileName = fileName + resultFile.extension;
                    // ExcelfilePath is assigned before the write. If the write throws, the field
                    // holds the new path while DataLoadSuccessed stays false and null is returned.
                    ExcelfilePath = Path.Combine(_tempFolder, fileName);
                    FileStream fileStream = new FileStream(ExcelfilePath, FileMode.Create, FileAccess.Write);
                    fileStream.Write(resultFile.file, 0, resultFile.file.Length);
                    fileStream.Close();
                    returnexcelFilePath = ExcelfilePath;
                    DataLoadSuccessed = true;
                }


            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception GetExcelFileFromServer, exception {0}", ex.ToString()), "General", 1);
            }
            return returnexcelFilePath;
        }

        /// <summary>
        /// The file is picked and the workbook is opened on the calling thread, and parsing is
        /// handed to the dispatcher. If the dialog is cancelled or the file is missing, nothing is
        /// queued and IsBusy is not changed.
        /// </summary>
        public void ImportExcel()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                Nullable<bool> result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                if (result == true)
                {
                    System.Data.DataTable l_dataTable = new System.Data.DataTable();

                    if (!File.Exists(openFileDlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    // The workbook is opened before the dispatcher is created, so a file that
                    // SpreadsheetGear cannot read throws into the catch below without queueing any
                    // job.
                    var l_xlWorkbook = SpreadsheetGear.Factory.GetWorkbook(openFileDlg.FileName);
                    if (l_xlWorkbook != null)
                    {
                        if (dispatcher == null)
                        {
                            dispatcher = new CALDAVIODispatcher(true);
                        }
                        this.IsBusy = Visibility.Visible;

                        // The two jobs are queued in this order so that hiding the busy indicator
                        // follows parsing, which also covers the return paths in ParseExcelData
                        // that leave IsBusy unchanged.
                        dispatcher.AddJob(new JobWithoutParam(() =>
                        {
                            ParseExcelData(l_xlWorkbook, openFileDlg.FileName);
                        }));

                        dispatcher.AddJob(new JobWithoutParam(() =>
                        {
                            this.IsBusy = Visibility.Hidden;
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                // The exception policy decides whether the exception is rethrown to the caller
                // after being logged.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns 1 when the table was read, including when pDataTable is null and nothing is
        /// collected. Returns -1 when the brief-name list is null or when reading throws, for
        /// example when a row has fewer than five columns. Results are appended to the three lists
        /// passed in, with row numbers counted from 1.
        /// </summary>
        private int ParseAndCheckData(System.Data.DataTable pDataTable, ref List<String> pListBrieftName, ref List<MaterialCodeMapppingDetailDTO> pListItem, ref List<ErrorImportDTO> pListErrorImportFile, string pSheetName = "")
        {
            int l_result = 1;
            // Index of the latest header row seen. Data rows take their brief names from the same
            // column of this row, so a later header row replaces an earlier one for the rows below
            // it.
            int iCounterBrief = -1;
            try
            {
                if (pDataTable != null)
                {
                    if (pListBrieftName == null)
                    {
                        return -1;
                    }
                    for (int i = 0; i < pDataTable.Rows.Count; i++)
                    {
                        System.Data.DataRow datarow = pDataTable.Rows[i];
                        if (ExcelUtility.IsEmtyRow(datarow))
                        { continue; }

                        // This check comes first, so a row with an empty first cell is reported as
                        // an error even when other cells hold values, and a header row must have
                        // text in column 0.
                        if (string.IsNullOrWhiteSpace(datarow[0].ToString()))
                        {
                            ErrorImportDTO errorimpdto = new ErrorImportDTO();
                            errorimpdto.RowError = i + 1;
                            errorimpdto.Sheet = 0;
                            errorimpdto.SheetName = pSheetName;
                            errorimpdto.ColError = "Old Material Code";
                            errorimpdto.ErrorDescription = LanguageResource.GetLanguage("MaterialCodeMapping/SKUEmpty");
                            pListErrorImportFile.Add(errorimpdto);
                        }
                        else if (datarow[0].ToString().Contains("Old Material Code"))
                        {
                            iCounterBrief = i;

                            for (int j = 4; j < pDataTable.Columns.Count; j++)
                            {
                                // The duplicate check uses the untrimmed cell text, but the
                                // trimmed text is what gets added to the list.
                                if (!pListBrieftName.Contains(datarow[j].ToString()))
                                {
                                    pListBrieftName.Add(datarow[j].ToString().Trim());
                                }
                            }
                        }
                        else if (!datarow[4].ToString().Contains("Material Code Using For Replenishment"))
                        {
                            // Example: a header row at index 2 has "S1" in column 4, and row index
                            // 5 has "A1" in column 0 and "B1" in column 4. This gives an item with
                            // SkuOld A1, SkuNew B1, Breif_name S1 and ExcelRowIndex 6. An empty
                            // data cell adds nothing.
                            for (int j = 4; j < pDataTable.Columns.Count; j++)
                            {
                                MaterialCodeMapppingDetailDTO dto = new MaterialCodeMapppingDetailDTO();
                                dto.SkuOld = datarow[0].ToString().Trim();
                                dto.ExcelRowIndex = i + 1;
                                if (!string.IsNullOrEmpty(datarow[j].ToString()))
                                {
                                    dto.SkuNew = datarow[j].ToString().Trim();

                                    if (iCounterBrief != -1)
                                    {
                                        dto.Breif_name = pDataTable.Rows[iCounterBrief][j].ToString().Trim();
                                        pListItem.Add(dto);
                                    }
                                    else
                                    {
                                        ErrorImportDTO errorDto = new ErrorImportDTO();
                                        errorDto.RowError = i + 1;
                                        errorDto.Sheet = 0;
                                        errorDto.SheetName = pSheetName;
                                        // The column is reported as its zero-based index, so the
                                        // fifth column shows as "4".
                                        errorDto.ColError = j.ToString();
                                        errorDto.ErrorDescription = LanguageResource.GetLanguage("MaterialCodeMapping/ErrorCanNotFoundCounterBrief");

                                        pListErrorImportFile.Add(errorDto);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when ParseBrandItem , exception {0}", ex.ToString()), "General", 1);
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
                l_result = -1;
            }
            return l_result;
        }

        /// <summary>
        /// Reads only the first worksheet. The order of checks matters: when nothing is collected
        /// the sheet counts as empty, then a parse failure is reported, then row errors are shown,
        /// and only after those checks pass is the file uploaded and the mapping sent. Every dialog
        /// is posted to the UI dispatcher with BeginInvoke.
        /// </summary>
        private void ParseExcelData(SpreadsheetGear.IWorkbook l_xlWorkbook, string pFileName)
        {
            List<string> ListBrief = new List<string>();
            List<MaterialCodeMapppingDetailDTO> ListItem = new List<MaterialCodeMapppingDetailDTO>();
            List<ErrorImportDTO> ListError = new List<ErrorImportDTO>();
            {
                try
                {
                    SpreadsheetGear.IWorksheet l_worksheetFirst = l_xlWorkbook.Worksheets[0];

                    //Get all data in worksheet
                    int iRow = l_worksheetFirst.UsedRange.RowCount;
                    int iCol = l_worksheetFirst.UsedRange.ColumnCount;
                    // The range starts at A1 and spans the used range's row and column counts.
                    // FormattedText gives the cells' displayed text, and NoColumnHeaders keeps the
                    // first sheet row as data, so row indexes match sheet rows minus one.
                    System.Data.DataTable l_dataTable = l_worksheetFirst.Range[0, 0, iRow - 1, iCol - 1].GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText | SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders);

                    if (l_dataTable != null)
                    {
                        int result = ParseAndCheckData(l_dataTable, ref ListBrief, ref ListItem, ref ListError);
                        // This check comes before the -1 check, so an exception thrown before
                        // anything was collected is reported with MSG_IMP_001 rather than the
                        // invalid-format message.
                        if (ListBrief.Count == 0 && ListItem.Count == 0 && ListError.Count == 0)
                        {
                            this.IsBusy = Visibility.Collapsed;

                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));

                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            return;
                        }

                        if (result == -1)
                        {
                            this.IsBusy = Visibility.Collapsed;
                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ErrorInvalidDataFormat"));

                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            return;
                        }

                        // Any row error stops the import before the service is contacted, so a
                        // sheet with one bad row is not uploaded at all.
                        if (ListError.Count > 0)
                        {
                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                ErrorImportDlgModel dlgModel = new ErrorImportDlgModel(ListError, null);
                                ((dynamic)MainView).WindowManager.ShowDialog(dlgModel);
                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            this.IsBusy = Visibility.Collapsed;
                            return;
                        }

                        ISSMMasterDataService service = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        var file = new BriviRen.WSProxy.WcfMasterDataService.dataFile();
                        file.extension = System.IO.Path.GetExtension(pFileName);
                        file.fileName = System.IO.Path.GetFileName(pFileName);

                        try
                        {
                            // The file is read again from disk here, after parsing. A failure to
                            // read it shows MSG_IMP_010 and stops the import before the upload.
                            file.file = File.ReadAllBytes(pFileName);
                        }
                        catch (Exception)
                        {
                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_010"));
                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            this.IsBusy = Visibility.Collapsed;
                            return;
                        }

                        // The raw file is uploaded before the parsed mapping is sent. If the
                        // upload fails, no mapping is sent.
                        if (!service.UploadPoItemMappingFile(file))
                        {
                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MaterialCodeMapping/ErrorSendFileFailed"));
                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            this.IsBusy = Visibility.Collapsed;
                            return;
                        }

                        var poItemMappingVO = new BriviRen.WSProxy.WcfMasterDataService.poItemMappingVO();
                        poItemMappingVO.briefNames = ListBrief.ToArray();
                        poItemMappingVO.itemMappingList = MaterialCodeTransformer.TransformToArrayMaterialCodeVO(ObjectTransformManager<GenericTransformManager>.Instance, ListItem);
                        BriviRen.WSProxy.WcfMasterDataService.errorImportVO[] errors = null;
                        // The import call is skipped when either list is empty. errors then stays
                        // null, which the next branch treats as success.
                        if (poItemMappingVO.briefNames.Count() > 0 && poItemMappingVO.itemMappingList.Count() > 0) { 
                            errors = service.ImportPoItemMapping(poItemMappingVO);
                        }

                        if (errors == null)
                        {
                            this.IsBusy = Visibility.Collapsed;

                            // The chosen file is copied into a new temp folder before being shown,
                            // so the control never holds the user's own file. The copy is
                            // overwritten if it already exists.
                            string l_viewFilePath = Path.Combine(FileAndFolderUtils.CreateTempFolder(), Path.GetFileName(pFileName));
                            File.Copy(pFileName, l_viewFilePath, true);
                            LoadExceltoSpreadSheetControl(l_viewFilePath);

                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));

                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);
                        }
                        else if (errors.Count() > 0)
                        {
                            var RES_MESSAGE_I003 = new Action(() =>
                            {
                                ErrorImportDlgModel dlgModel = new ErrorImportDlgModel(errors);
                                ((dynamic)MainView).WindowManager.ShowDialog(dlgModel);
                            });
                            UIDispatcher.BeginInvoke(RES_MESSAGE_I003);

                            this.IsBusy = Visibility.Collapsed;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception not handled above ends here. It is logged and handed to the
                    // exception policy, and its result is not used.
                    this.IsBusy = Visibility.Collapsed;
                    logWriter.Write(string.Format("Exception ParseExcelData, exception {0}", ex.ToString()), "General", 1);
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy");
                }
            }
        }

        public void Search()
        {
            this.IsBusy = Visibility.Visible;
            // The search runs on a new thread, and SearchMaterialCodeMapping clears the busy
            // indicator when it finishes.
            System.Threading.Thread thread = new Thread(new ThreadStart(() =>
            {
                SearchMaterialCodeMapping();
            }));
            thread.Start();
        }
        public void InitSearchSCO()
        {
            PageSelected = 1;
        }

        /// <summary>
        /// Resets paging to page 1 through InitSearchSCO, which also refreshes the CanGo flags. It
        /// loads no data itself.
        /// </summary>
        public void SearchMaterialCodeMapping() 
        {
            try
            {
                this.IsBusy = Visibility.Visible;
                InitSearchSCO();
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex.Message + "\n" + ex.StackTrace, LogCategory.General, System.Diagnostics.TraceEventType.Error);
            }
            this.IsBusy = Visibility.Collapsed;

        }

        #region Export to file

        /// <summary>
        /// Saves the control's current document to the dialog's file name on the UI thread. When
        /// Viewer is null nothing is written, and the busy indicator is still cleared.
        /// </summary>
        public void DoExport(SaveFileDialog pDialog)
        {
            LogUtil.WriteLog("BEGIN DoExport", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                if (Viewer != null)
                {
                    Caliburn.Micro.Execute.OnUIThread(() =>
                    {
                        Viewer.spreadsheetControl1.Document.SaveDocument(pDialog.FileName);
                    });
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", ex.ToString()), "General", 1);
                // If the policy asks for a rethrow, the busy indicator is not cleared and the END
                // entry is not logged.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            this.IsBusy = Visibility.Collapsed;
            LogUtil.WriteLog("END DoExport", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// To export the material code mapping to excel file
        /// </summary>
        public void ExportToFile()
        {
            LogUtil.WriteLog("BEGIN ExportToExcel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                // Only an explicit false result cancels. A null result continues to the export.
                Nullable<bool> result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (result == false) return;

                this.IsBusy = Visibility.Visible;

                // The save itself runs from a new thread through DoExport, which marshals it to
                // the UI thread and clears the busy indicator. This method returns and logs END
                // before the save finishes.
                System.Threading.Thread thread = new Thread(new ThreadStart(() =>
                {
                    DoExport(save_dlg);
                }));
                thread.Start();

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ExportToExcel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        /// <summary>
        /// Forwards to ImportExcel and adds no checks of its own.
        /// </summary>
        public void ImportMaterialMappingCode()
        {
            ImportExcel();
        }
    }
}
