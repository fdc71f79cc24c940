/*
 * Loads a price sheet chosen by the user, checks it against a column format held in an XML
 * resource, previews it page by page, and submits it as a server job whose progress is then
 * polled. ImportPrice reads the first worksheet from the resource's startRow and hands the table
 * to DoImportPrice on a background thread; that method strips blank rows (FormatDataTable),
 * validates cells (CheckData) and, if nothing failed, works out the page count and fills the
 * visible page. PriceCodeList holds the whole sheet and DataList the current page, while
 * PageSelected and MAX_PAGE drive the navigation guards; the success flag carries exception state
 * from the two helpers back to DoImportPrice. Save turns PriceCodeList into XML through WriteXml,
 * registers a job id, sends the file, and starts a timer whose Dispatcher_Tick reads the job
 * status every five seconds until it completes or fails. Dialogs, progress text and page filling
 * started from the background thread are posted through UIDispatcher.BeginInvoke.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.CustomException;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using BriviRen.WSProxy.WcfMasterDataService;
using Action = System.Action;
using dataFile = BriviRen.WSProxy.WcfCatalogService.dataFile;

namespace MivoLix.Views.Price
{
    /// <summary>
    /// Tab view model for importing prices, working with the catalog service as its data service.
    /// </summary>
    public class ImportPriceCodeViewModel : MDITabViewBase<ICatalogService>
    {
        /// <summary>
        /// The full table read from the sheet, with blank rows removed in place by FormatDataTable;
        /// paging reads its rows.
        /// </summary>
        private DataTable _priceCodeList;
        /// <summary>
        /// Result of the authorization check in the constructor; a false value ends construction
        /// with a SecurityException.
        /// </summary>
        private bool _CanImportPrice;
        /// <summary>
        /// True from the moment Save starts a job; it is reset to false when the job reports an
        /// error or polling throws.
        /// </summary>
        private bool _isImport;

        /// <summary>
        /// Format resource that supplies startRow and one child node per column, each node carrying
        /// "required" and "type" attributes.
        /// </summary>
        private XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Rows of the current page only, rebuilt on the UI thread by PagingDataTable.
        /// </summary>
        private DataTable dataList = null;
        /// <summary>
        /// Polling timer created by Save; Dispatcher_Tick stops it on a final status, and Close or
        /// CanClose stop it when the user agrees to discard.
        /// </summary>
        private DispatcherTimer _timer;
        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                // CanSave depends on this flag, so it is raised as well; without that the Save
                // guard would not refresh when a job starts or fails.
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
                NotifyOfPropertyChange(() => CanSave);
            }
        }
        #region property
        /// <summary>
        /// Page numbers 1 to MAX_PAGE, rebuilt after each successful load.
        /// </summary>
        private BindableCollection<int> _pagePriceList;
        private jobVO _job;
        /// <summary>
        /// True only after a file with at least one row passed all checks; reset to false when a
        /// new file is chosen.
        /// </summary>
        private bool _comboboxLoad;

        /// <summary>
        /// Cell errors found by CheckData for the last loaded file.
        /// </summary>
        List<ErrorImportFile> errorImportFileList = null;

        /// <summary>
        /// Command that simply repages the current table, assigned in the constructor.
        /// </summary>
        private ICommand _pagingCmd;
        
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set
            {
                _pagingCmd = value;
            }
        }
        /// <summary>
        /// Progress text in the form "&lt;number&gt; %", set while checking the sheet and while
        /// polling the job.
        /// </summary>
        private String _percentProgress;

        public String PercentProgress
        {
            get { return _percentProgress; }
            set
            {
                _percentProgress = value;
                NotifyOfPropertyChange(() => PercentProgress);
            }
        }

        /// <summary>
        /// Latest job record read by Dispatcher_Tick; it is set to null after a failed job.
        /// </summary>
        public jobVO Job
        {
            get { return _job; }
            set
            {
                _job = value;
                NotifyOfPropertyChange(() => Job);
            }
        }
        

        /// <summary>
        /// Bound table for the visible page; each PagingDataTable call replaces it with a fresh
        /// clone.
        /// </summary>
        public DataTable DataList
        {
            get { return dataList; }
            set { dataList = value; NotifyOfPropertyChange("DataList"); }
        }
        		
        /// <summary>
        /// The setter raises only this property, so code that replaces the table raises CanSave
        /// itself.
        /// </summary>
        public DataTable PriceCodeList
        {
            get { return _priceCodeList; }
            set { _priceCodeList = value; NotifyOfPropertyChange(() => PriceCodeList); }
        }
        /// <summary>
        /// One-based current page; it is set to 0 while a new file is being loaded, which turns off
        /// all four navigation guards.
        /// </summary>
        private int pageSelected = 1;
        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            set
            {
                // Each navigation guard reads this value, so all four are raised together.
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

       
      
        public BindableCollection<int> PagePriceList
        {
            get
            {
                return _pagePriceList;
            }
            set
            {
                _pagePriceList = value;
                NotifyOfPropertyChange("PagePriceList");
            }
        }
        /// <summary>
        /// No change notification; the list is passed directly to the error dialog.
        /// </summary>
        public List<ErrorImportFile> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set { errorImportFileList = value; }
        }
        
        #region CanSave

        #region CanGoFirst

        /// <summary>
        /// Enabled on any page after the first.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        #endregion

        #region CanGoLast

        /// <summary>
        /// Same rule as CanGoNext, since the last page is reachable exactly when a next page
        /// exists.
        /// </summary>
        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }

        #endregion

        #region CanGoNext

        /// <summary>
        /// With MAX_PAGE 3, page 2 gives true and page 3 gives false; page 0, used during loading,
        /// gives false, as does any single-page file.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return ((PageSelected > 0) && (PageSelected < MAX_PAGE) && (MAX_PAGE > 1));
            }
        }

        #endregion

        #region CanGoPrevious

        /// <summary>
        /// Same rule as CanGoFirst: enabled past page 1.
        /// </summary>
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        #endregion

        #region CanSave

        /// <summary>
        /// Under Caliburn.Micro's Can-prefix convention this guards Save; it is false for an empty
        /// table and while a job is running.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return (PriceCodeList != null) &&
                       (PriceCodeList.Rows.Count > 0) && !IsImport;                     
            }
        }
 
        #endregion
        #endregion

        #endregion
        /// <summary>
        /// Page count, set to 0 when a file is chosen and recomputed in DoImportPrice; it has no
        /// notification, so guards are raised by the paging code instead.
        /// </summary>
        private int MAX_PAGE = 1;
        /// <summary>
        /// Set to true when FormatDataTable or CheckData finishes, and to false when either catches
        /// an exception that the policy does not rethrow; DoImportPrice reads it after CheckData.
        /// </summary>
        private bool success = true;
        #region constructor/destructor

        /// <summary>
        /// Checks permission first, then picks the format resource and sets the start state: idle,
        /// no job, empty table, paging command ready.
        /// </summary>
        public ImportPriceCodeViewModel()
        {
            // If no security service is available the permission check is skipped entirely.
            if (securityService != null)
            {
                _CanImportPrice = securityService.Authorize(ListOperationName_New.I_Price);

                if (!_CanImportPrice)
                {
                    throw new SecurityException(ListOperationName_New.I_Price, securityService.CurrentUser.StaffCode, "");
                }
            }
            // The default format resource; it is replaced below for one division.
            l_xmlProvider = (XmlDataProvider)Application.Current.Resources["FormatImportPrice"];
            // The VALVORIA division reads its column layout and startRow from a separate format
            // resource.
            if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
            {
                l_xmlProvider = (XmlDataProvider)Application.Current.Resources["FormatImportPriceVALVORIA"];
            }
            // Supplies the column names used by WriteXml and the error-kind values used by
            // CheckData.
            constant = new PurchasingConstant();
            IsBusy = Visibility.Collapsed;
            IsImport = false;
            PriceCodeList = new DataTable();
            PagingCmd = new DelegateCommand(() => {PagingProcess(); });
            ComboboxLoad = false;
        }
  

        #endregion

        #region method

        /// <summary>
        /// Runs on the UI thread: it lets the user pick an Excel file, resets all paging and table
        /// state, reads the sheet into PriceCodeList, then starts DoImportPrice on a new thread
        /// with the busy indicator shown.
        /// </summary>
        public void ImportPrice()
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openOrderFile = new Microsoft.Win32.OpenFileDialog();
                openOrderFile.DefaultExt = ".xlsx;.xls";
                openOrderFile.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(openOrderFile);
                App._fpreset();
                if (result.Value)
                {
                    
                    // Page 0 with MAX_PAGE 0 disables every navigation guard until DoImportPrice
                    // sets new values.
                    PageSelected = 0;
                    MAX_PAGE = 0;
                    ComboboxLoad = false;
                    DataList = new DataTable();
                    PriceCodeList = new DataTable();
                    // Needed because the PriceCodeList setter does not raise CanSave.
                    NotifyOfPropertyChange(() => CanSave);

                    if (!File.Exists(openOrderFile.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("FileNotFound"));
                        return;
                    }
                    CurrentTaskStatus = "";
                    // Only the first worksheet is read; other sheets in the workbook are ignored.
                    IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(openOrderFile.FileName);

                    XmlDocument doc = new XmlDocument();
                    XmlElement root = l_xmlProvider.Document.DocumentElement;
                    // Stays 0 when the startRow element is missing; when its text does not parse,
                    // TryParse leaves 0 and the problem is logged.
                    var startRow = 0;
                    XmlElement xmlStartRow = root["startRow"];
                    if (xmlStartRow != null && root != null && !int.TryParse(xmlStartRow.InnerText, out startRow))
                    {
                        logWriter.Write("ImportPriceCodeViewModel.ImportPrice(): Cannot parse 'startRow' from XML file.", "General");
                    }

                    IRange range;
                    int rowCount = workbook.Worksheets[0].UsedRange.RowCount;
                    int colCount = workbook.Worksheets[0].UsedRange.ColumnCount;
                    // The range indices are zero-based, so startRow 3 with 10 used rows spans
                    // indices 2 to 11, which are sheet rows 3 to 12, that is rowCount rows
                    // starting at sheet row startRow.
                    int endRow = startRow + rowCount - 2;
                    range = workbook.Worksheets[0].Range[startRow - 1, 0, endRow, colCount - 1];
                    // SpreadsheetGear takes the first row of the range, sheet row startRow, as
                    // column names, so data rows start one row below it; FormattedText yields each
                    // cell as its displayed text.
                    PriceCodeList = range.GetDataTable(GetDataFlags.FormattedText);

                    
                    // Shown before the worker starts, and hidden by DoImportPrice on every exit
                    // path.
                    IsBusy = Visibility.Visible;
                    PercentProgress = "0 %";
                    // Checking runs off the UI thread so the dialog and window stay responsive
                    // while CheckData posts progress.
                    Thread t = new Thread(() =>
                    {
                        DoImportPrice();
                    });
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), category: "General", priority: 1);

                // When the exception policy asks for a rethrow the exception propagates to the
                // caller; otherwise it is only logged.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Background-thread step after ImportPrice. Each early exit clears the busy indicator and
        /// posts its message to the UI thread: a failed helper gives an invalid-format message,
        /// cell errors open the error dialog, and an empty table gives a warning. Otherwise the
        /// page list is built and page 1 is shown.
        /// </summary>
        protected void DoImportPrice()
        {
            try
            {
                // Blank rows are removed first, so they are neither validated nor counted in the
                // page total.
                PriceCodeList = FormatDataTable(PriceCodeList);

                ErrorImportFileList = CheckData(PriceCodeList);
                // False means FormatDataTable or CheckData caught an exception that the policy did
                // not rethrow.
                if (success == false)
                {
                    // This local hides the field, so the message text comes from the general
                    // Language resource and not the format resource.
                    XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                    Action act = () => DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                                      
                    UIDispatcher.BeginInvoke(act);
                    PriceCodeList = new DataTable();
                    IsBusy = Visibility.Collapsed;
                    return;
                }
                // If any cell error is found, the whole file is rejected and the error dialog is
                // shown. No page of the data is previewed, and the table is cleared so CanSave
                // stays false.
                if (ErrorImportFileList.Count > 0)
                {
                    PriceCodeList = new DataTable();
                    NotifyOfPropertyChange(() => CanSave);
                    // The dialog is opened through the main view's window manager on the UI thread
                    // and lists every collected row and column error.
                    Action act = () => { ((dynamic)MainView).WindowManager.ShowDialog(new MivoLix.Views.ErrorImportDlgModel(ErrorImportFileList)); };
                        UIDispatcher.BeginInvoke(act); 
                    IsBusy = Visibility.Collapsed;
                    return;
                }

                // Reached when every row of the sheet was blank.
                if (PriceCodeList.Rows.Count == 0)
                {
                    Action act = () => DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    UIDispatcher.BeginInvoke(act); 
                    IsBusy = Visibility.Collapsed;
                    return;
                }
               
                // Ceiling division: with 250 rows and a page size of 100, (249 / 100) + 1 gives 3
                // pages; exactly 200 rows give (199 / 100) + 1 = 2.
                MAX_PAGE = (PriceCodeList.Rows.Count - 1) / Constants.MAX_RECORD + 1;
                PagePriceList = new BindableCollection<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    PagePriceList.Add(i);
                }


                // The table is known to be non-empty here, so this sets page 1 and enables the
                // page combobox.
                if (PriceCodeList.Rows.Count > 0)
                {
                    PageSelected = 1;
                    ComboboxLoad = true;
                }
                else
                {
                    PageSelected = 0;
                    ComboboxLoad = false;
                }
                // Queues the copy of page 1 into DataList on the UI thread.
                PagingDataTable(PriceCodeList);
                NotifyOfPropertyChange(() => CanSave);
                IsBusy = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                Action act = () => DialogHelper.ShowErrorMessage(error);
                UIDispatcher.BeginInvoke(act);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), category: "General", priority: 1);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        } 
        /// <summary>
        /// The page is refreshed even when the guard is false, so a repeated click simply redraws
        /// the same page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            PagingDataTable(PriceCodeList);
        }

        /// <summary>
        /// Steps back one page when allowed, then repages.
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            PagingDataTable(PriceCodeList);
        }

        /// <summary>
        /// Steps forward one page when allowed, then repages.
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }
            PagingDataTable(PriceCodeList);
        }

        /// <summary>
        /// Jumps to MAX_PAGE when a next page exists, then repages.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }
            PagingDataTable(PriceCodeList);
        }
        /// <summary>
        /// Target of PagingCmd; it redraws whatever page PageSelected now holds.
        /// </summary>
        public void PagingProcess()
        {
            PagingDataTable(PriceCodeList);
        }
        /// <summary>
        /// Id returned by addJob in Save; Dispatcher_Tick uses it to poll the same job.
        /// </summary>
        private long jobId;
        /// <summary>
        /// Serializes the whole table, not just the visible page, registers a job, sends the file
        /// with that job id, and then polls the job from a five-second timer. On failure it clears
        /// the import and busy flags so the user can retry.
        /// </summary>
        public void Save()
        {
            logWriter.Write("Begin save import price", category: "General", priority: 3);

            try
            {
                PercentProgress = "0 %";
                // Setting this first turns CanSave off, so a second Save cannot start while the
                // job runs.
                IsImport = true;
                // WriteXml parses the price and rate cells as numbers; a parse failure inside it
                // is handled there and not here.
                XmlDocument xmlRes = WriteXml(PriceCodeList);
                // Encoding.Default is the system's default code page, so the bytes sent depend on
                // the machine's settings.
                var bytes = Encoding.Default.GetBytes(xmlRes.OuterXml);
                dataFile xmlFile = new dataFile();
                xmlFile.file = bytes;

                // The job id is created before the upload so that the upload and the later polling
                // refer to the same job.
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();
                dataService.ImportPrice(xmlFile, jobId);

                IsBusy = Visibility.Visible;

                //timer
                _timer = new DispatcherTimer();
                // DispatcherTimer raises Tick on the dispatcher thread that created it, so
                // Dispatcher_Tick can show dialogs and close the tab directly.
                _timer.Tick += new EventHandler(Dispatcher_Tick);
                _timer.Interval = TimeSpan.FromSeconds(5);
                _timer.Start();                
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("End save import price"), category: "General", priority: 3);
                // Clearing the flag turns CanSave back on so the save can be tried again.
                IsImport = false;
                IsBusy = Visibility.Collapsed;
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
                DialogHelper.ShowErrorMessage(LanguageResource.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation only while checking or a job is running; the timer is stopped only
        /// when the answer is Yes, and TryClose is called whatever the answer.
        /// </summary>
        public void Close()
        {
            if (IsBusy == Visibility.Visible || IsImport)
            {
                string message = LanguageResource.DoYouWantToDiscardAnyChange;
                string caption = LanguageResource.ConfirmMessage;
                if (DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes && _timer != null)
                {
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                }
            }
            TryClose();
        }
        /// <summary>
        /// Builds a document of the form price/priceRuleList/priceRule, with one priceRule per
        /// table row. Child element names come from the constant object's lower-case members and
        /// cell values from its upper-case column names. When an exception is not rethrown, the
        /// document built so far is returned.
        /// </summary>
        public XmlDocument WriteXml(DataTable dt)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // The root is appended before it is read back, so DocumentElement is never null at
                // this point.
                XmlNode rootNode = xmlDoc.AppendChild(xmlDoc.CreateElement("price"));
                XmlElement root = xmlDoc.DocumentElement;
                XmlElement priceRuleList = xmlDoc.CreateElement("priceRuleList");
                if (root != null)
                {
                    root.AppendChild(priceRuleList);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    XmlElement priceRule = xmlDoc.CreateElement("priceRule");

                    XmlElement factoryCode = xmlDoc.CreateElement(constant.factoryCode);
                    factoryCode.InnerText = dt.Rows[i][constant.FACTORYCODE].ToString();
                    priceRule.AppendChild(factoryCode);
                    // The start date element is left out for rows with an empty date cell; factory
                    // code and the three numbers are always written.
                    if (!string.IsNullOrEmpty(dt.Rows[i][constant.STARTDATE].ToString()))
                    {
                        XmlElement startDate = xmlDoc.CreateElement(constant.startDate);
                        startDate.InnerText = dt.Rows[i][constant.STARTDATE].ToString();
                        priceRule.AppendChild(startDate);
                    }

                    XmlElement priceInUsd = xmlDoc.CreateElement(constant.priceInUsd);                    
                    // Parsing and writing use the current culture: in en-US a cell showing
                    // "1,250.50" becomes 1250.5 and is written as "1250.5"; an empty cell makes
                    // Parse throw and ends the loop.
                    double unitPriceF8 = double.Parse(dt.Rows[i][constant.PRICEINUSD].ToString());
                    priceInUsd.InnerText = unitPriceF8.ToString();
                    priceRule.AppendChild(priceInUsd);

                    XmlElement priceInVnd = xmlDoc.CreateElement(constant.priceInVnd);
                    double unitPrice = double.Parse(dt.Rows[i][constant.PRICEINVND].ToString());
                    priceInVnd.InnerText = unitPrice.ToString();
                    priceRule.AppendChild(priceInVnd);

                    XmlElement exchangeRate = xmlDoc.CreateElement(constant.exchangeRate);
                    double exRate = double.Parse(dt.Rows[i][constant.EXRATE].ToString());
                    exchangeRate.InnerText = exRate.ToString();
                    priceRule.AppendChild(exchangeRate);

                    // Each rule is attached only after all of its fields were added, so a throw
                    // mid-row leaves that row out of the document.
                    priceRuleList.AppendChild(priceRule);
                }
            }
            catch (Exception ex)
            {
                // Logged with the full exception text; the policy then decides whether to rethrow.
                logWriter.Write(string.Format("Exception when write xml file,exception{0}", ex.ToString()), category: "General", priority: 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            return xmlDoc;

        }
      
        /// <summary>
        /// Queues a copy of one page of rows into DataList on the UI thread, so the page number is
        /// read when the action runs, not when it is queued.
        /// </summary>
        private void PagingDataTable(DataTable dt)
        {
            Action act = () =>
            {
                // Clone copies only the columns, giving an empty table with the same schema to
                // fill.
                DataList = dt.Clone();
                try
                {
                    // With a page size of 100 and 250 rows, page 3 gives top 200 and end min(300,
                    // 250) = 250, so 50 rows are copied.
                    int top = (PageSelected - 1) * Constants.MAX_RECORD;
                    int end = Math.Min(top + Constants.MAX_RECORD, PriceCodeList.Rows.Count);
                    for (int i = top; i < end; i++)
                    {
                        DataList.ImportRow(dt.Rows[i]);
                    }

                    NotifyOfPropertyChange(() => CanGoNext);
                    NotifyOfPropertyChange(() => CanGoLast);
                }
                catch (Exception ex)
                {
                    logWriter.Write(string.Format("Exception when paging data, exception{0}", ex.ToString()), category: "General", priority: 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }

            };
            // BeginInvoke returns at once; DataList is replaced later on the UI thread.
            UIDispatcher.BeginInvoke(act); 
        }

        /// <summary>
        /// Removes blank rows from the given table in place and returns the same table; success
        /// records whether this finished.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // Walking backwards keeps RemoveAt from shifting rows that are still to be
                // visited.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                // Read by DoImportPrice to show the invalid-format message instead of continuing.
                success = false;
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), category: "General", priority: 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            return dt;
        }
        /// <summary>
        /// A row counts as blank when every cell converts to an empty string; DBNull.Value converts
        /// to "", so cells with no value count as blank.
        /// </summary>
        public Boolean IsEmtyRow(DataRow row)
        {
            if (row == null)
            {
                return true;
            }
            foreach (Object o in row.ItemArray)
            {
                if (!string.IsNullOrEmpty(o.ToString()))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// For every format node that has attributes, checks every row of that node's column: a
        /// required empty cell adds a REQUIRED error, and a failed date or number check adds an
        /// INCORRECTFORMAT error. Reported rows are sheet rows. Returns the errors gathered so far
        /// even when an exception cuts the check short.
        /// </summary>
        public List<ErrorImportFile> CheckData(DataTable dt)
        {
            
            List<ErrorImportFile> errImportList = new List<ErrorImportFile>();
            try
            {
                PercentProgress = "0 %";
                XmlDocument doc = new XmlDocument();
                // Without a root element no check runs and the method reports success with an
                // empty list.
                XmlElement root = l_xmlProvider.Document.DocumentElement;
                if (root != null)
                {
                    // The XML row number is reused here to turn a zero-based table index into the
                    // spreadsheet row shown to the user. For example, with startRow 3, table index
                    // 0 is reported as row 4.
                    int startRow = int.Parse(root["startRow"].InnerText);
                    // Nodes with no attributes, such as startRow, are skipped but still count
                    // toward the progress percentage.
                    XmlNodeList optionNodeList = root.ChildNodes;
                    double percent = 0;
                    for (int i = 0; i < optionNodeList.Count; i++)
                    {
                        // A node with attributes must carry both "required" and "type"; a missing
                        // one throws, which sets success to false.
                        if (optionNodeList[i].Attributes.Count > 0)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                // The node's inner text names the table column, which comes from
                                // the header row at startRow.
                                if (optionNodeList[i].Attributes["required"].Value == "true")
                                {
                                    var err = new ErrorImportFile();
                                    if (string.IsNullOrEmpty(dt.Rows[j][optionNodeList[i].InnerText].ToString()))
                                    {
                                        err.ErrorImport = true;
                                        err.RowError = j + startRow + 1;
                                        err.ColError = optionNodeList[i].InnerText;
                                        err.KindError = constant.REQUIRED;
                                        errImportList.Add(err);
                                    }
                                }
                                // Type "stringtype" gets no format check, and any type other than
                                // datetype or doubletype passes unchecked.
                                if (optionNodeList[i].Attributes["type"].Value != "stringtype")
                                {
                                    var boolean = true;
                                    switch (optionNodeList[i].Attributes["type"].Value)
                                    {

                                        case "datetype":
                                            try
                                            {
                                                // An optional empty date is accepted; the break
                                                // leaves the switch before any parsing.
                                                if (string.IsNullOrEmpty(dt.Rows[j][optionNodeList[i].InnerText].ToString()) && optionNodeList[i].Attributes["required"].Value == "false")
                                                {
                                                   boolean = true; 
                                                    break;
                                                }
                                               
                                                // Dates must be written day/month/year, for example
                                                // "25/12/2020"; any other form falls through to the
                                                // numeric attempt below.
                                                DateTime.ParseExact(dt.Rows[j][optionNodeList[i].InnerText].ToString().Trim(), "dd/MM/yyyy", new CultureInfo("en-US"));
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    // A numeric cell is read as an OLE Automation date
                                                    // serial number and turned into the current
                                                    // culture's short date text.
                                                    string temp = DateTime.FromOADate(double.Parse(dt.Rows[j][optionNodeList[i].InnerText].ToString().Trim())).ToShortDateString();
                                                    // The converted text replaces the cell before it is
                                                    // checked, so WriteXml later sends the converted
                                                    // value even when the recheck below fails.
                                                    dt.Rows[j][optionNodeList[i].InnerText] = temp;
                                                    DateTime.ParseExact(temp, "dd/MM/yyyy", new CultureInfo("en-US"));
                                                }
                                                catch
                                                {
                                                    boolean = false;
                                                }
                                                
                                            }

                                            break;
                                        case "doubletype":
                                            double tmpDouble;
                                            // An empty required cell reaches the checks below and
                                            // fails them, so it is reported twice, once as
                                            // REQUIRED and once as INCORRECTFORMAT; the date case
                                            // behaves the same way.
                                            if (string.IsNullOrEmpty(dt.Rows[j][optionNodeList[i].InnerText].ToString()) && optionNodeList[i].Attributes["required"].Value == "false")
                                            {
                                                boolean = true;                                               
                                            }
                                            else
                                            {
                                                // TryParse uses the current culture, the same rule
                                                // WriteXml applies later with double.Parse.
                                                boolean = Double.TryParse(dt.Rows[j][optionNodeList[i].InnerText].ToString(), out tmpDouble); 
                                            }
                                            
                                            break;
                                    }
                                    if (!boolean)
                                    {
                                        var err = new ErrorImportFile();
                                        err.ErrorImport = true;
                                        err.RowError = j + startRow + 1;
                                        err.ColError = optionNodeList[i].InnerText;
                                        err.KindError = constant.INCORRECTFORMAT;
                                        errImportList.Add(err);
                                    }
                                }
                                
                            }

                        }
                        // Progress is per format node, not per row: with 5 nodes, finishing the
                        // second node shows 40 %.
                        if (percent <= 100)
                        {
                            percent = Math.Round((double)(i + 1) / optionNodeList.Count * 100);
                            Action act = () => PercentProgress = string.Format("{0:0} %", percent.ToString());
                            
                            UIDispatcher.BeginInvoke(act);

                        }
                    }
                }
                // Also reached when cell errors were found; success reflects exceptions only, and
                // the errors are returned in the list.
                success = true;
            }
            catch (Exception ex)
            {
                // Tells DoImportPrice to show the invalid-format message instead of the error
                // list.
                success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()), category: "General", priority: 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            return errImportList;
        }


        /// <summary>
        /// This asks for confirmation while a check or job is running. Answering No keeps the tab
        /// open and the timer running.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (base.IsBusy == Visibility.Visible || IsImport)
            {
                string message = LanguageResource.DoYouWantToDiscardAnyChange;
                string caption = LanguageResource.ConfirmMessage;
                if (DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    callback(false);
                    return;
                }
                // The timer exists only after Save; it is unhooked as well as stopped so no
                // further tick can fire after closing.
                if (_timer != null)
                {
                    _timer.Tick -= Dispatcher_Tick;
                    _timer.Stop();
                }
            }
            
            // The base implementation makes the final decision once the user agreed or nothing was
            // running.
            base.CanClose(callback);
        }

        #endregion

        /// <summary>
        /// Column and error-kind names shared by CheckData and WriteXml, created in the
        /// constructor.
        /// </summary>
        public PurchasingConstant constant { get; set; }

        /// <summary>
        /// Runs every five seconds on the UI thread after Save. Status 1 updates the progress text,
        /// status 2 reports completion and closes the tab, status 3 reads the error note and clears
        /// the import state, and any other value stops polling. An exception also stops polling and
        /// clears both flags.
        /// </summary>
        private void Dispatcher_Tick(Object sender, EventArgs eventArgs)
        {
            try
            {
                // Fetches a fresh job record on each tick; nothing is cached between ticks.
                Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(jobId);

                switch (Job.status)
                {
                    case 1:
                        {
                            CurrentTaskStatus = LanguageResource.Processing;
                            PercentProgress = Job.percentCompleted.ToString()+" %";

                            break;
                        }
                    case 2:
                        {
                            IsBusy = Visibility.Collapsed;
                            CurrentTaskStatus = LanguageResource.Completed;
                            DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                            // Polling stops before TryClose so no further tick reaches a closed
                            // tab.
                            _timer.Stop();
                            TryClose();
                            break;
                        }

                    case 3:
                        {
                            XmlDocument doc = new XmlDocument();
                            // The note is expected to be XML; text that is not XML throws and is
                            // handled by the catch below.
                            doc.LoadXml(Job.note);
                            XmlElement root = doc.DocumentElement;
                            if (root != null)
                            {
                                XmlElement fieldnameEle = root["fieldName"];
                                if (fieldnameEle != null)
                                {
                                    var deliveryFieldname = fieldnameEle.InnerText;
                                    XmlElement errorCodeEle = root["errorCode"];
                                    if (errorCodeEle != null)
                                    {
                                        var deliveryErrorCode = errorCodeEle.InnerText;
                                        XmlElement lineNumberEle = root["lineNumber"];
                                        if (lineNumberEle != null)
                                        {
                                            var lineNumber = lineNumberEle.InnerText;
                                            // The message appears only when the fieldName,
                                            // errorCode and lineNumber elements are all present;
                                            // its text comes from the translated error code.
                                            DialogHelper.ShowErrorMessage(
                                                string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(deliveryErrorCode))));
                                        }
                                    }
                                }
                            }
                            // Clearing IsImport re-enables CanSave, so the same table can be
                            // submitted again.
                            IsBusy = Visibility.Collapsed;
                            CurrentTaskStatus = LanguageResource.Error;
                            _timer.Stop();
                            IsImport = false;
                            Job = null;
                            break;
                        }

                    default:
                        {
                            // Any other status value stops polling but leaves the busy and import
                            // flags unchanged.
                            _timer.Stop();

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Resets the flags so the user can try Save again, then stops the timer before the
                // policy decides whether to rethrow.
                IsImport = false;
                IsBusy = Visibility.Collapsed;
                _timer.Stop();
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
