/*
 * Lists counter brands fetched from the master data service, pages over them, imports new brands
 * from an Excel sheet and exports the current list to a workbook built from a template. The
 * constructor loads the list and then queues the page count job, which reads that list. An import
 * starts in ImportFile on the UI thread, which reads the first sheet into ItemListTable, and
 * continues in DoImport on a worker thread: FormatDataTable drops empty rows, CheckData validates
 * them against an XML format file, and ExecuteImport sends the rows as XML under a new job id. The
 * shared success flag carries each step's outcome to the next, and UIDispatcher carries dialogs
 * and progress from worker threads. Export converts ListCounterBrand to a table on a worker thread
 * and writes it through Save_Dialog.
 */
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using MivoLix.Views.Master_Data.Inventory;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml;

namespace MivoLix.Views.Master_Data.CounterBrand
{
    /// <summary>
    /// Counter brand view model.
    /// </summary>
    public class CounterBrandViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ISSMMasterDataService>
    {
        #region Parameter
        /// <summary>
        /// Name of the first worksheet of the last imported file; ImportFile sets it and CheckData
        /// copies it into every error it reports.
        /// </summary>
        private string sheetName = string.Empty;
        /// <summary>
        /// Xml data provider language.
        /// </summary>
        private XmlDataProvider xmlProvider;

        /// <summary>
        /// Format import master data file
        /// </summary>
        private XmlDocument formatImport;

        /// <summary>
        /// New export thread
        /// </summary>
        private Thread newExportThread;

        /// <summary>
        /// Item list table
        /// </summary>
        private DataTable _itemListTable;

        /// <summary>
        /// Is import or not
        /// </summary>
        private bool _isImport;

        /// <summary>
        /// Job id
        /// </summary>
        private long jobId;

        /// <summary>
        /// Percent progress
        /// </summary>
        private string percentProgress;

        /// <summary>
        /// Table constant
        /// </summary>
        private CounterConstant constant = new CounterConstant();

        /// <summary>
        /// Error import file list
        /// </summary>
        private List<ErrorImportDTO> errorImportFileList;


        /// <summary>
        /// Remove lines
        /// </summary>
        private bool[] removeLines;

        /// <summary>
        /// Import success or not
        /// </summary>
        private bool success = true;

        /// <summary>
        /// Number of pages, set by the page count job in GetPages; CanGoNext and GoLast read it.
        /// </summary>
        private int MAX_PAGE;

        /// <summary>
        /// Count of counter brands found by the page count job.
        /// </summary>
        private long MAX_RECORDS;

        /// <summary>
        /// Starts at 1; the page count job sets it to 1 when there are records and to 0 when there
        /// are none.
        /// </summary>
        private int pageSelected = 1;

        private bool _comboboxLoad;
        #endregion

        #region Properties
        /// <summary>
        /// Bound flag that the page count job sets to true when at least one record exists and to
        /// false otherwise.
        /// </summary>
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        /// <summary>
        /// Caliburn.Micro guard for GoFirst by naming convention, true from page 2 onward; the
        /// PageSelected setter re-announces all four guards so the buttons refresh.
        /// </summary>
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }

        /// <summary>
        /// Moving back is allowed exactly when moving to the first page is.
        /// </summary>
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// True only on a page from 1 up to the one before the last, when there is more than one
        /// page: with MAX_PAGE 3 it holds on pages 1 and 2, not on 3, and it is false when
        /// PageSelected is 0 after an empty load.
        /// </summary>
        public bool CanGoNext
        {
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        /// <summary>
        /// Whole list returned by GetCounterBrands, replaced on each LoadData call; export and the
        /// page count both read it.
        /// </summary>
        private BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[] listCounterBrand;


        private BindableCollection<int> _pageItemsList;
        /// <summary>
        /// Page numbers 1 to MAX_PAGE, rebuilt by the page count job.
        /// </summary>
        public BindableCollection<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }

        public BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[] ListCounterBrand
        {
            get { return listCounterBrand; }
            set
            {
                listCounterBrand = value;
                NotifyOfPropertyChange(() => ListCounterBrand);
            }
        }

        /// <summary>
        /// ErrorImportFileList
        /// </summary>

        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set
            {
                // DoImport sets this from the import thread; unlike the other setters it raises no
                // change notice.
                errorImportFileList = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the importing is being executing.
        /// </summary>
        public bool IsImport
        {
            get { return _isImport; }

            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        // Current page
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                // The Can* guards all depend on PageSelected, so they are re-announced with it.
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentProgress");
            }
        }

        /// <summary>
        /// Gets Item List Table
        /// </summary>
        public DataTable ItemListTable
        {
            get { return _itemListTable; }
            set
            {
                _itemListTable = value;
                NotifyOfPropertyChange(() => ItemListTable);
            }
        }

        #endregion Properties

        #region Command


        /// <summary>
        /// Each of the four paging commands moves PageSelected only when its guard allows, then
        /// calls LoadData in every case; LoadData takes no page number, and MAX_PAGE and
        /// PageItemsList stay as they were.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }

            LoadData();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            LoadData();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            LoadData();
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            LoadData();
        }

        #endregion

        #region Constructor
        /// <summary>
        /// LoadData must run before GetPages, since the page count job counts ListCounterBrand. The
        /// log writer is fetched first because the catch blocks of every method write to it.
        /// </summary>
        public CounterBrandViewModel()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            ItemListTable = new DataTable();
            ComboboxLoad = false;
            LoadData();
            GetPages();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load file import.
        /// </summary>
        public void ImportFile()
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.DefaultExt = ".xlsx;.xls";
                fileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(fileDialog);
                App._fpreset();
                if (result.Value)
                {
                    // ItemListTable is emptied before the file is checked, so a missing file
                    // leaves an empty table behind.
                    ItemListTable = new DataTable();
                    if (!File.Exists(fileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    IWorkbook spreadsheet = Factory.GetWorkbook(fileDialog.FileName);

                    // The format file is loaded once and kept in formatImport for later imports
                    // and for CheckData.
                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }

                    XmlElement rootNode = formatImport.DocumentElement;
                    int startRow = 1;

                    XmlElement startRowNode = rootNode["startRow"];
                    // TryParse sets startRow to 0 when the text is not a number, so it is put back
                    // to 1; without the element the default of 1 stays. For example startRow 2
                    // gives a range starting at zero-based row 1, the second row of the sheet.
                    if (startRowNode != null && rootNode != null && !int.TryParse(startRowNode.InnerText, out startRow))
                    {
                        startRow = 1;
                    }

                    int usedRowCount = spreadsheet.Worksheets[0].UsedRange.RowCount;
                    int usedColCount = spreadsheet.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = spreadsheet.Worksheets[0].Name;
                    // The range runs from the start row to the last used row and column of the
                    // first sheet. GetDataTable takes the range's first row as column names, which
                    // is how CheckData later finds cells by the names in the format file;
                    // FormattedText gives each cell as its displayed text.
                    IRange range = spreadsheet.Worksheets[0].Range[startRow - 1, 0, usedRowCount - 1, usedColCount - 1];
                    this.ItemListTable = range.GetDataTable(GetDataFlags.FormattedText);

                    // The busy indicator shown here is cleared by DoImport on each of its exit
                    // paths.
                    IsBusy = Visibility.Visible;

                    PercentProgress = "0 %";
                    // DoImport runs on a new thread, so the UI thread is free while rows are
                    // checked and sent.
                    Thread threadImport = new Thread(() =>
                    {
                        this.DoImport();
                    });

                    threadImport.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure before the thread starts hides the busy indicator again; the exception
                // policy decides whether the exception is rethrown.
                IsBusy = Visibility.Collapsed;
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()));

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Load data
        /// </summary>
        public void LoadData()
        {
            try
            {
                // The service is resolved from the container on each call and returns the whole
                // counter brand list at once.
                BriviRen.Framework.CALDAVIOUnityServiceLocator caldavioUnityCon = BriviRen.Framework.CALDAVIOUnityContainer.Current;
                ISSMMasterDataService CategoryService = (ISSMMasterDataService)caldavioUnityCon.GetInstance<CALDAVIOMasterDataService>();
                this.ListCounterBrand = CategoryService.GetCounterBrands();
            }
            catch (Exception ex)
            {
                // A missing service endpoint only shows a warning and leaves ListCounterBrand as
                // it was; other errors are logged and passed to the exception policy.
                if (ex is EndpointNotFoundException)
                {
                    string message = LanguageDOM.GetLanguageInstance(this.xmlProvider).GetLanguageByTagName("ServerDisconnect");
                    DialogHelper.ShowWarningMessage(message);
                }
                else
                {
                    logWriter.Write(string.Format("Exception when display List Voucher, exception{0}", ex.ToString()));
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Check data
        /// </summary>
        /// <param name="dt">Data Table</param>
        /// <returns>Error import file list</returns>
        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            // Loads the format on its own, so CheckData does not depend on ImportFile having run
            // first.
            if (formatImport == null)
            {
                LoadFormatImport();
            }

            // The list is returned even after an exception, holding the errors found up to that
            // point; success tells whether the checks ran to the end.
            List<ErrorImportDTO> errorImportFileList = new List<ErrorImportDTO>();
            try
            {
                double percent;
                this.PercentProgress = "0 %";
                XmlElement rootNode = formatImport.DocumentElement;
                // When the format document has no root element, no check runs, success becomes
                // true and an empty list comes back.
                if (rootNode != null)
                {
                    // Unlike ImportFile, startRow is parsed strictly here, so a non-numeric value
                    // throws and the catch marks the check failed. Both loops report RowError as j
                    // + startRow + 1: with startRow 1 the header is sheet row 1, so table row 0 is
                    // sheet row 2.
                    int startRow = int.Parse(rootNode["startRow"].InnerText);
                    XmlNodeList columnsList = rootNode["columns"].ChildNodes;

                    // Check duplicated code for all items list
                    percent = 0;
                    ErrorImportDTO errorInfor;
                    // Each row with a non-empty code is compared with every later row on column 0
                    // (code) and column 2 (abbreviation), and a match on either reports the later
                    // row. With table rows 1, 4 and 6 sharing a code, the pairs (1,4), (1,6) and
                    // (4,6) give errors at rows 4, 6 and 6, so one row can be listed more than
                    // once. Equal abbreviations count even when both are empty.
                    for (int i = 0; i < dt.Rows.Count - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[i][0].ToString()))
                        {
                            for (int j = i + 1; j < dt.Rows.Count; j++)
                            {
                                errorInfor = new ErrorImportDTO();
                                if (dt.Rows[i][0].ToString().Equals(dt.Rows[j][0].ToString()) || dt.Rows[i][2].ToString().Equals(dt.Rows[j][2].ToString()))
                                {
                                    errorInfor.ErrorImport = true;
                                    errorInfor.SheetName = sheetName;
                                    errorInfor.Sheet = 0;
                                    // The column reported is the one that matched: the code
                                    // (column 0) or else the abbreviation (column 2).
                                    errorInfor.ColError = dt.Rows[i][0].ToString().Equals(dt.Rows[j][0].ToString()) ? columnsList[0].InnerText : columnsList[2].InnerText;
                                    errorInfor.RowError = j + startRow + 1;
                                    errorInfor.ErrorCode = ImportErrorCode.DUPLICATED;
                                    errorImportFileList.Add(errorInfor);
                                }
                            }
                        }

                    }


                    // Second pass: for each column element of the format file and each row, the
                    // cell is found by using the element's text as a column name.
                    for (int i = 0; i < columnsList.Count; i++)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // Elements named C carry a three-character limit: a four-character
                            // value is reported as MAX_RANGE, three characters pass. The continue
                            // skips the required check for that cell.
                            if (String.Equals("C", columnsList[i].Name))
                            {
                                errorInfor = new ErrorImportDTO();
                                if (dt.Rows[j][columnsList[i].InnerText].ToString().Length > 3)
                                {
                                    errorInfor.ErrorImport = true;
                                    errorInfor.SheetName = sheetName;
                                    errorInfor.Sheet = 0;
                                    errorInfor.RowError = j + startRow + 1;
                                    errorInfor.ColError = columnsList[i].InnerText;
                                    errorInfor.ErrorCode = ImportErrorCode.MAX_RANGE;
                                    errorImportFileList.Add(errorInfor);
                                    continue;
                                }
                            }
                            // Every column element needs a required attribute, since a missing one
                            // throws here and the catch marks the whole check failed. In this
                            // lookup the column name is trimmed; in the C check above it is not.
                            if (columnsList[i].Attributes["required"].Value == "true")
                            {
                                errorInfor = new ErrorImportDTO();
                                if (string.IsNullOrEmpty(dt.Rows[j][columnsList[i].InnerText.Trim()].ToString()))
                                {
                                    errorInfor.ErrorImport = true;
                                    errorInfor.SheetName = sheetName;
                                    errorInfor.Sheet = 0;
                                    errorInfor.RowError = j + startRow + 1;
                                    errorInfor.ColError = columnsList[i].InnerText;
                                    errorInfor.ErrorCode = ImportErrorCode.REQUIRED;
                                    errorImportFileList.Add(errorInfor);
                                }
                            }
                        }

                        // Progress counts columns, not rows: with three column elements it goes
                        // 33, 67 and 100. It is posted through UIDispatcher because CheckData runs
                        // on the import thread.
                        if (percent <= 100)
                        {
                            // update percent
                            percent = Math.Round((double)(i + 1) / columnsList.Count * 100);

                            Action action_update_percent = () => PercentProgress = string.Format("{0:0} %", percent.ToString());
                            this.UIDispatcher.BeginInvoke(action_update_percent);
                        }
                    }
                }

                this.success = true;
            }
            catch (Exception ex)
            {
                this.success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return errorImportFileList;
        }

        /// <summary>
        /// Load format import
        /// </summary>
        private void LoadFormatImport()
        {
            try
            {
                // A new XmlDocument is assigned before Load, so a failed load that the policy does
                // not rethrow leaves formatImport non-null but without a root element. The file is
                // looked up under the process's current directory, while export uses the
                // assembly's folder.
                this.formatImport = new XmlDocument();
                this.formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportCounterBrand.xml");
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when load xml template,exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Do import
        /// </summary>
        protected void DoImport()
        {
            try
            {
                // Empty rows are removed before CheckData runs, otherwise they would be reported
                // as missing required values.
                this.ItemListTable = this.FormatDataTable(this.ItemListTable);
                if (this.success)
                {
                    this.ErrorImportFileList = this.CheckData(this.ItemListTable);
                }
                // success is the shared flag that FormatDataTable sets, and CheckData after it when
                // the rows were formatted. It is false only when one of them threw, not when rows
                // have errors.
                if (!this.success)
                {
                    Action updateUI = () => DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));

                    this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, updateUI);
                    this.ItemListTable = new DataTable();

                    this.IsBusy = Visibility.Collapsed;
                    return;
                }

                // Rows with errors end the import: the error dialog is built and shown on the UI
                // thread and nothing is sent.
                if (this.ErrorImportFileList.Count > 0)
                {
                    Action action = () => { ErrorImportDlgModel errorWindow = new ErrorImportDlgModel(this.ErrorImportFileList, null); this.MainView.WindowManager.ShowDialog(errorWindow); };
                    this.UIDispatcher.BeginInvoke(action);
                    this.IsBusy = Visibility.Collapsed;
                }
                else
                {
                    // A sheet holding only empty rows ends with a data-not-found message.
                    if (this.ItemListTable.Rows.Count == 0)
                    {
                        Action updateUI = () => DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);

                        this.UIDispatcher.BeginInvoke(updateUI);
                        this.IsBusy = Visibility.Collapsed;
                    }
                    else
                    {
                        // ExecuteImport sets success to false when sending fails, which picks the
                        // message below; the list is then reloaded so the imported brands appear.
                        this.ExecuteImport();
                        this.IsBusy = Visibility.Collapsed;
                        this.CurrentTaskStatus = LanguageResource.Completed;
                        if (this.success)
                        {
                            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                        }
                        else
                        {
                            DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                        }
                        LoadData();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any error in these steps hides the busy indicator and posts a generic Excel
                // error to the UI thread before the exception is logged.
                this.IsBusy = Visibility.Collapsed;
                string error = LanguageResource.GetLanguage("ExcelException");
                Action action = () => DialogHelper.ShowErrorMessage(error);
                this.UIDispatcher.BeginInvoke(action);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()));

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Format data table
        /// </summary>
        /// <param name="dt">Data table</param>
        /// <returns>Data Table</returns>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // One flag per row of the table as read, marking which original rows were dropped
                // as empty.
                removeLines = new bool[dt.Rows.Count];

                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                var value = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                // Rows are walked from the end so a removal does not shift the indexes still to be
                // visited, which also keeps removeLines[i] tied to the original position.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;

                    }
                }

                // success is reset here on every completed pass, so a failure from an earlier
                // import does not carry over.
                this.success = true;
            }
            catch (Exception ex)
            {
                this.success = false;
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return dt;
        }

        /// <summary>
        /// Execute import
        /// </summary>
        public void ExecuteImport()
        {
            this.logWriter.Write("Begin save import CounterBrand", "General", 3);
            try
            {
                // Setup percent progress
                this.PercentProgress = "0 %";

                this.IsImport = true;
                // Do import

                XmlDocument xmlSo = this.GetObject(this.ItemListTable);

                // The XML text becomes bytes through the platform's default encoding before it
                // goes into the dataFile payload.
                var byteArr = System.Text.Encoding.Default.GetBytes(xmlSo.OuterXml);
                dataFile dataFile = new dataFile();
                dataFile.file = byteArr;

                // A new job id is requested first and then passed with the file to
                // importCounterBrand, which is called on the concrete CALDAVIOMasterDataService
                // rather than the interface.
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();

                CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>().importCounterBrand(dataFile, jobId);


                // DoImport collapses the busy indicator as soon as this method returns.
                IsBusy = Visibility.Visible;
            }
            catch (Exception ex)
            {
                // A sending failure sets success to false, which makes DoImport show the failure
                // message instead of the success one.
                this.success = false;
                this.logWriter.Write("End save import ASN", "General", 3);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Get object
        /// </summary>

        /// <param name="dt">Data table</param>
        /// <returns>Xml document</returns>
        public XmlDocument GetObject(DataTable dt)
        {
            // Builds counterBrand, then counterBrandRuleList, then one counterBrandRule per table
            // row. Cells are read by the CounterBrand* constants and written as elements named by
            // the counterBrand* constants; an empty cell adds no element, so a rule can have fewer
            // than three children.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.AppendChild(xmlDoc.CreateElement("counterBrand"));

                XmlElement root = xmlDoc.DocumentElement;
                XmlElement xmlCounterList = xmlDoc.CreateElement("counterBrandRuleList");
                if (root != null)
                {
                    root.AppendChild(xmlCounterList);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    XmlElement xmlCounter = xmlDoc.CreateElement("counterBrandRule");
                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandCode].ToString()))
                    {
                        XmlElement xmlCounterCode = xmlDoc.CreateElement(constant.counterBrandCode);
                        xmlCounterCode.InnerText = dt.Rows[i][constant.CounterBrandCode].ToString();
                        xmlCounter.AppendChild(xmlCounterCode);
                    }

                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandName].ToString()))
                    {
                        XmlElement xmlCounterName = xmlDoc.CreateElement(constant.counterBrandName);
                        xmlCounterName.InnerText = dt.Rows[i][constant.CounterBrandName].ToString();
                        xmlCounter.AppendChild(xmlCounterName);
                    }

                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.CounterBrandAbbreviation].ToString()))
                    {
                        XmlElement xmlCounterAbbre = xmlDoc.CreateElement(constant.counterBrandAbbreviation);
                        xmlCounterAbbre.InnerText = dt.Rows[i][constant.CounterBrandAbbreviation].ToString();
                        xmlCounter.AppendChild(xmlCounterAbbre);
                    }

                    xmlCounterList.AppendChild(xmlCounter);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return xmlDoc;
        }


        /// <summary>
        /// Export counter brands to excel
        /// </summary>
        public void ExportToExcel()
        {
            Microsoft.Win32.SaveFileDialog save_dlg;
            try
            {
                // Permission is checked before the save dialog opens.
                this.CheckPermission(ListOperationName_New.EXP_Counter);
                save_dlg = new Microsoft.Win32.SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (result == false)
                    return;

                // DoExportSizeGroup hides the busy indicator when it finishes or fails.
                IsBusy = Visibility.Visible;

                // Setup percent progress
                PercentProgress = "0%";

                // The dialog object is handed to the worker thread, which reads its FileName and
                // may rewrite it in Save_Dialog.
                ThreadStart newThread = new ThreadStart(() => { this.DoExportSizeGroup(save_dlg); });
                this.newExportThread = new Thread(newThread);
                this.newExportThread.Start();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Do export counter brands
        /// </summary>
        /// <param name="save_dlg">Save file dialog</param>
        public void DoExportSizeGroup(Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                DataTable dt = new DataTable();

                if (dt.Rows.Count == 0)
                {
                    // Rows come from the list the view model already holds, not from a new service
                    // call.
                    dt = this.ConvertCounterToTable(this.ListCounterBrand);
                }
                else
                {
                    DataTable dt2 = new DataTable();
                    dt2 = this.ConvertCounterToTable(this.ListCounterBrand);
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        dt.ImportRow(dt2.Rows[i]);
                    }
                }

                // The template is looked up in the FormatFiles folder next to the executing
                // assembly.
                string tripName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string filepath = tripName + "\\FormatFiles\\TemplateExportCounterBrand.xls";

                // The blank workbook and the template are opened in one workbook set, and the
                // template range is copied from one into the other.
                IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
                IWorkbook tmpWBook = workbookSet.Workbooks.Add();
                IWorkbook templateWookBook = workbookSet.Workbooks.Open(filepath);

                IWorksheet sheetTmp = tmpWBook.Worksheets[0];

                // The named range D_CounterInfo in the template holds the layout; its size sets
                // the target area at the top-left of the new sheet.
                IRange sourceRange = templateWookBook.Names["D_CounterInfo"].RefersToRange;
                int rowsCount = sourceRange.RowCount;
                int columnCount = sourceRange.ColumnCount;

                int targetRow = 0;
                int targetColumn = 0;
                IRange targetRange = sheetTmp.Cells[targetRow, targetColumn, targetRow + rowsCount - 1, targetColumn + columnCount - 1];
                // The first copy brings formats and contents; the second pastes only values over
                // the same cells, so they hold values instead of formulas while keeping the
                // formats.
                sourceRange.Copy(targetRange, PasteType.All, PasteOperation.None, false, false);
                sourceRange.Copy(targetRange, PasteType.Values, PasteOperation.None, false, false);

                // The same name is defined in the new workbook over the copied area.
                IName name = tmpWBook.Names.Add("D_CounterInfo", "=" + targetRange.Address);
                // Data goes in column A from the row under the template's first row, without
                // headers. InsertCells makes room by inserting cells for the rows, so the table
                // can be longer than the two-row target and the template rows below it move down.
                sheetTmp.Cells[targetRow + 1, targetColumn, targetRow + 2, targetColumn].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders | SetDataFlags.InsertCells);

                // Save_Dialog returns 1 on success and 0 after a failed save that the policy did
                // not rethrow; each value picks its own message.
                int intSaveDialog = this.Save_Dialog(tmpWBook, save_dlg);

                if (intSaveDialog == 1)
                {
                    Action updateUI = () => DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                    this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, updateUI);
                }
                else if (intSaveDialog == 0)
                {
                    Action updateUI = () => DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail);
                    this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, updateUI);
                }

                // Update percent
                PercentProgress = "100%";
                IsBusy = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                logWriter.Write(string.Format("Exception when  exporting size group to excel, exception{0}", ex.ToString()));
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Save dialog
        /// </summary>
        /// <param name="reportWorkbook">Report workbook</param>
        /// <param name="save_dlg">Save file dialog</param>
        /// <returns>-1,0,1</returns>


        public int Save_Dialog(SpreadsheetGear.IWorkbook reportWorkbook, Microsoft.Win32.SaveFileDialog save_dlg)
        {
            try
            {
                // The workbook is always written in Open XML format, so a chosen .xls name is
                // turned into .xlsx: report.xls is saved as report.xlsx.
                if (Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }

                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception ex)
            {
                // On failure the busy indicator is hidden and a file-in-use message is shown
                // before the policy decides on rethrowing.
                IsBusy = Visibility.Hidden;
                XmlDataProvider soProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return 0;
        }


        /// <summary>
        /// Convert counter brands to table
        /// </summary>
        /// <param name="pCounterList">Counter brand list</param>
        /// <returns>Counter brand table.</returns>
        public DataTable ConvertCounterToTable(BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[] pCounterList)
        {
            DataTable dtCounters = new DataTable();
            try
            {
                // Three text columns named by the same constants that GetObject reads on import.
                dtCounters.Columns.Add(constant.CounterBrandCode);
                dtCounters.Columns.Add(constant.CounterBrandName);
                dtCounters.Columns.Add(constant.CounterBrandAbbreviation);

                // The loop count comes from pCounterList, while values are read from
                // ListCounterBrand at the same index; ExportToExcel passes ListCounterBrand, so
                // there both are the same array.
                for (int i = 0; i < pCounterList.Count(); i++)
                {
                    DataRow drSize = dtCounters.NewRow();
                    drSize[constant.CounterBrandCode] = ListCounterBrand[i].counterBrandCode;
                    if (ListCounterBrand[i] != null)
                    {
                        // An empty name leaves the cell DBNull; the code and the prefix are copied
                        // as they are, the prefix going into the abbreviation column.
                        if (!string.IsNullOrEmpty(ListCounterBrand[i].counterBrandName))
                        {
                            drSize[constant.CounterBrandName] = ListCounterBrand[i].counterBrandName;
                        }
                        drSize[constant.CounterBrandAbbreviation] = ListCounterBrand[i].prefix;
                    }

                    dtCounters.Rows.Add(drSize);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when convert customer to table,exception{0}", ex.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return dtCounters;
        }

        #endregion

        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);

            // The page count is worked out in an CALDAVIODispatcher job rather than inline. It reads
            // ListCounterBrand as it stands when the job runs.
            CALDAVIODispatcher _dispatcher = new CALDAVIODispatcher(true);
            _dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    MAX_RECORDS = this.ListCounterBrand.Count();

                    // Ceiling division with Constants.MAX_RECORD as the page size: for a size of
                    // 20, 45 records give 44 / 20 + 1 = 3 pages and 40 records give 39 / 20 + 1 =
                    // 2. No records gives 1, but the branch below then sets PageSelected to 0,
                    // which turns off every paging guard.
                    MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;

                    // A fresh collection replaces the old one, so the page combo box is rebound;
                    // the numbers 1 to MAX_PAGE are added in order.
                    PageItemsList = new BindableCollection<int>();

                    if (MAX_RECORDS > 0)
                    {
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++)
                        {
                            if (!PageItemsList.Contains(i))
                            {
                                PageItemsList.Add(i);
                            }
                        }
                        ComboboxLoad = true;
                    }
                    else
                    {
                        PageSelected = 0;
                        ComboboxLoad = false;
                        string data_not_found = LanguageResource.DataNotFound;
                        string warning = LanguageResource.Warning;
                        // The empty case shows a data-not-found warning instead of filling the
                        // page list.
                        DialogHelper.ShowWarningMessage(data_not_found);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }
    }
}
