/*
 * Drives a counter mapping screen. It lists inventories of type 1 for the terminal's channel,
 * fills in distributor names from the distributor categories, imports counter mapping rows from
 * the first sheet of an Excel file, and exports the loaded list to an Excel file built from a
 * template. An import runs in two stages: ImportFile reads the sheet into ItemListTable on the
 * calling thread, then a new thread runs DoImport. DoImport calls FormatDataTable, CheckData,
 * ExecuteImport and finally LoadData, in that order. These steps share the lazily loaded format
 * XML, the removeLines map and the success flag. Export likewise reads the dialog on the calling
 * thread and writes the workbook on a new thread.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml;
using Caliburn.Micro;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using Action = System.Action;
using DataTable = System.Data.DataTable;
using Path = System.IO.Path;

#endregion
namespace MivoLix.Views.Master_Data.CounterMapping
{
    /// <summary>
    /// Tab view model for the counter mapping page. IsBusy, UIDispatcher, CurrentTaskStatus,
    /// MainView and TryClose are used here but not declared in this class, so they come from the
    /// base class.
    /// </summary>
    public class CounterMappingViewModel :
        MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        #region Members

        /// <summary>
        /// Holds the sheet read by ImportFile. Its column headers have runs of whitespace
        /// collapsed, and DoImport later strips its blank rows in place.
        /// </summary>
        private DataTable _itemListTable;
        /// <summary>
        /// Format XML for imports, loaded on first use by LoadFormatImport. It supplies a startRow
        /// element and a columns element whose child nodes name sheet columns and carry a required
        /// attribute. If loading fails, this field still holds a document with no root element, so
        /// DocumentElement is null.
        /// </summary>
        private XmlDocument formatImport;
        /// <summary>
        /// Thread started by ExportToExcel to run DoExportSizeGroup, so writing the workbook does
        /// not block the caller.
        /// </summary>
        private Thread newExportThread;
        /// <summary>
        /// One flag per row of the imported table as it was before blank rows were removed; a flag
        /// is true where that row was removed. GetLineRow uses it to turn an index in the compacted
        /// table back into a sheet position.
        /// </summary>
        private bool[] removeLines;
        /// <summary>
        /// Set to true by ExecuteImport and not reset anywhere in this class.
        /// </summary>
        private bool _isImport;
        /// <summary>
        /// Supplies the column names used to read imported DataTable rows and to build the export
        /// table.
        /// </summary>
        private Inventory.CounterConstant constant = new Inventory.CounterConstant();
        /// <summary>
        /// Name of the first worksheet of the most recently imported workbook; it is copied into
        /// every error record that CheckData creates.
        /// </summary>
        private string sheetName = string.Empty;

        /// <summary>
        /// l_mainModel
        /// </summary>
        private MainWindowModel l_mainModel;
        #endregion

        #region Property

        /// <summary>
        /// Page max
        /// </summary>
        private int MAX_PAGE = 0;
        /// <summary>
        /// Number of rows in ListCounterMappingImport at the moment GetPages last ran.
        /// </summary>
        private long MAX_RECORDS;

        /// <summary>
        /// paging
        /// </summary>
        private BindableCollection<int> _pageItemsList;
        private bool _comboboxLoad;
        private readonly string filterName = "Sales Organization";
        private bool _CanViewInventoresList;

        /// <summary>
        /// _searchInventory
        /// </summary>
        public BriviRen.WSProxy.WcfInventoryService.inventorySCO _searchInventory;

        private XmlDataProvider xmlProvider;
        private string percentProgress;
        /// <summary>
        /// Result of CheckData. It is null only when CheckData found no format document at all.
        /// </summary>
        private List<ErrorImportDTO> errorImportFileList;
        private BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO> listCounterMappingImport;
        /// <summary>
        /// Written by FormatDataTable and by every path through CheckData. Because CheckData runs
        /// second, the value DoImport reads reflects whether CheckData itself completed without an
        /// exception.
        /// </summary>
        private bool success = true;
        /// <summary>
        /// Starts at 1; GetPages sets it to 1 when there are rows and to 0 when there are none.
        /// </summary>
        private int pageSelected = 1;
        /// <summary>
        /// Maps distributor category code to category name. It is rebuilt by each
        /// GetDistributorListName call, so it follows the service's current categories.
        /// </summary>
        private Dictionary<string, string> _dicDISTRIBUTOR;

        public DataTable ItemListTable
        {
            get { return _itemListTable; }
            set
            {
                _itemListTable = value;
                NotifyOfPropertyChange(() => ItemListTable);
            }
        }

        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        /// <summary>
        /// comboboxLoad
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
        /// Paging list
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

        /// <summary>
        /// Selected page
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                // The four Can* properties are derived from the page number, so they are
                // re-announced here; without this, bound navigation buttons would keep a stale
                // enabled state.
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// Allow Go First
        /// </summary>
        public bool CanGoFirst
        {
            // False on page 1 and also on page 0, which GetPages selects when there are no rows.
            get { return PageSelected > 1; }
        }

        /// <summary>
        /// Allow Go previous
        /// </summary>
        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        /// <summary>
        /// Allow Go Next
        /// </summary>
        public bool CanGoNext
        {
            // Example with MAX_PAGE = 3: pages 1 and 2 allow moving on, page 3 does not, and page
            // 0 never does. With a single page the MAX_PAGE > 1 test blocks it.
            get { return PageSelected > 0 && PageSelected < MAX_PAGE && MAX_PAGE > 1; }
        }

        /// <summary>
        /// Allow Go Last
        /// </summary>
        public bool CanGoLast
        {
            get { return CanGoNext; }
        }

        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                // Uses the string-name overload rather than the lambda form used by the other
                // properties.
                NotifyOfPropertyChange("PercentProgress");
            }
        }

        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            // Assigning this does not raise a change notification.
            set { errorImportFileList = value; }
        }

        public BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO> ListCounterMappingImport
        {
            get { return listCounterMappingImport; }
            set
            {
                listCounterMappingImport = value;
                NotifyOfPropertyChange(() => ListCounterMappingImport);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here. ListCounterMappingImport must exist before LoadData, because
        /// LoadData starts by clearing it. GetPages must come after LoadData, because it counts the
        /// loaded rows.
        /// </summary>
        public CounterMappingViewModel()
        {
            // The as-cast yields null if the main window's DataContext is not a MainWindowModel.
            l_mainModel = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;

            // Fills the distributor dictionary. LoadData rebuilds it again straight afterwards.
            InitData();
            ComboboxLoad = false;
            ListCounterMappingImport = new BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO>();
            LoadData();
            GetPages();
        }

        private void InitData()
        {
            GetDistributorListName();
        }

        /// <summary>
        /// Asks the master data service for categories whose class is DISTRIBUTOR and indexes them
        /// by code. A null result leaves an empty dictionary, so lookups then simply miss.
        /// </summary>
        private void GetDistributorListName()
        {
            var _masterDataService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();
            BriviRen.WSProxy.WcfMasterDataService.categorySCO _categorySCO = new BriviRen.WSProxy.WcfMasterDataService.categorySCO();
            _categorySCO.categoryClass = CategoryConstant.DISTRIBUTOR;
            var _categoryVOs = _masterDataService.SearchCategory(_categorySCO);

            _dicDISTRIBUTOR = new Dictionary<string, string>();
            if (_categoryVOs != null)
            {
                foreach (var cat in _categoryVOs)
                {
                    // Uses the indexer rather than Add, so a repeated category code keeps the last
                    // name instead of throwing.
                    _dicDISTRIBUTOR[cat.categoryCode] = cat.categoryName;
                }
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Reloads the full inventory list from the service and fills in distributor names. The
        /// search criteria carry no page number, so every matching inventory is loaded whichever
        /// page is selected. The page navigation methods call this after changing PageSelected.
        /// </summary>
        private void LoadData()
        {
            try
            {
                //Clean up list
                ListCounterMappingImport.Clear();
                GetDistributorListName();

              
                //Type filter
                BriviRen.WSProxy.WcfInventoryService.searchNumberVO _inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO();
                // With the generated web-service proxy, a value-type criterion is only sent when
                // its Specified flag is set, so the eq filter needs eqSpecified = true.
                _inventoryType.eq = 1;
                _inventoryType.eqSpecified = true;

                BriviRen.WSProxy.WcfInventoryService.inventorySCO _asoSco = new BriviRen.WSProxy.WcfInventoryService.inventorySCO();
                _asoSco.inventoryType = _inventoryType;
                _asoSco.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;

                // Resolves the concrete inventory service from the container and calls it through
                // the ISSMInventoryService interface.
                BriviRen.WSProxy.WcfInventoryService.inventoryVO[] _inventories = ((BriviRen.Services.InventoryServices.ISSMInventoryService)CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.CALDAVIOInventoryService>()).searchInventory(_asoSco);

                if (_inventories != null && _inventories.Length > 0)
                {
                    foreach (BriviRen.WSProxy.WcfInventoryService.inventoryVO _inventory in _inventories)
                    {
                        // A name is replaced only when the inventory's distributor code is
                        // non-blank and known. Otherwise distributorName keeps whatever value the
                        // service returned.
                        if (_dicDISTRIBUTOR != null && !String.IsNullOrEmpty(_inventory.distributorCode) && !String.IsNullOrWhiteSpace(_inventory.distributorCode) && _dicDISTRIBUTOR.ContainsKey(_inventory.distributorCode))
                        {
                            _inventory.distributorName = _dicDISTRIBUTOR[_inventory.distributorCode];
                        }

                        ListCounterMappingImport.Add(_inventory);
                    }
                }

                NotifyOfPropertyChange(() => ListCounterMappingImport);
            }
            catch (Exception _ex)
            {
                // A missing endpoint shows a server-disconnect warning and is not logged. Any
                // other exception is only logged, leaving the list with whatever rows were added
                // before the failure.
                if (_ex is System.ServiceModel.EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(BriviRen.Framework.LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                    return;
                }
                Logger.Write(string.Format("Exception when display List Voucher, exception{0}\n{1}",

                                                                _ex.ToString(), _ex.Message),
                                                               LogCategory.General.ToString(),
                                                               1);
            }
        }

        /// <summary>
        /// GoFirst
        /// </summary>
        public void GoFirst()
        {
            // LoadData runs even when the page does not change, so pressing the button still
            // refreshes the list.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }

            LoadData();
        }

        /// <summary>
        /// GoPrevious
        /// </summary>
        public void GoPrevious()
        {
            // Guarded so the page number cannot drop below 1.
            if (CanGoPrevious)
            {
                PageSelected--;
            }

           

            LoadData();
        }

        /// <summary>
        /// GoNext
        /// </summary>
        public void GoNext()
        {
            // Guarded so the page number cannot pass MAX_PAGE.
            if (CanGoNext)
            {
                PageSelected++;
            }

            

            LoadData();
        }

        /// <summary>
        /// GoLast
        /// </summary>
        public void GoLast()
        {
            // Jumps straight to the highest page computed by GetPages.
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }

            

            LoadData();
        }

        /// <summary>
        /// Close
        /// </summary>
        public void Close()
        {
            TryClose();
        }

        /// <summary>
        /// Import Button
        /// </summary>
        public void ImportFile()
        {
            // Lets the user pick an Excel file and reads its first worksheet into ItemListTable.
            // It then shows the busy indicator and hands the rest of the import to DoImport on a
            // new thread. Exceptions raised while reading the sheet hide the indicator and are
            // logged without a message to the user.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx;.xls";
                openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                var dialogResult = DialogHelper.ShowOpenFileDialog(openFileDialog);
                App._fpreset();
                if (dialogResult.Value)
                {
                    // The table is reset before the file check, so a cancelled check leaves an
                    // empty table rather than the previous import.
                    ItemListTable = new DataTable();
                    string fileName = openFileDialog.FileName;
                    if (!File.Exists(fileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    IWorkbook workbook = Factory.GetWorkbook(fileName);
                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }

                    XmlElement rootNode = formatImport.DocumentElement;
                    // startRow is the 1-based sheet row of the header line. It falls back to 1
                    // when the format file has no startRow element or its text is not a number.
                    int startRow = 1;
                    // Check start row
                    XmlElement startRowNode = rootNode["startRow"];
                    if (startRowNode != null)
                        if (rootNode != null)
                            if (!int.TryParse(startRowNode.InnerText, out startRow))
                                startRow = 1;
                    int rowCount = workbook.Worksheets[0].UsedRange.RowCount;
                    int colsCount = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = ((ISheet)workbook.Worksheets[0]).Name;
                    // Range takes zero-based row and column indexes, hence startRow - 1. With
                    // startRow 3, the range starts at the third sheet row, and GetDataTable uses
                    // that row as the column names with the data beneath it. FormattedText keeps
                    // cell values as they are displayed.
                    IRange dataRange = workbook.Worksheets[0].Range[startRow - 1, 0, rowCount - 1, colsCount - 1];
                    ItemListTable = dataRange.GetDataTable(GetDataFlags.FormattedText);
                    //xoa khang trang giua 2 từ
                    for (int i = 0; i < ItemListTable.Columns.Count; i++)
                    {
                        try
                        {
                            // Collapses two or more whitespace characters into one space, for
                            // example "Counter  Code" becomes "Counter Code", so headers match the
                            // column names looked up later by name.
                            ItemListTable.Columns[i].ColumnName = Regex.Replace(ItemListTable.Columns[i].ColumnName, @"\s{2,}", " ");
                        }
                        catch (Exception _ex)
                        {
                            Logger.Write(string.Format("An exception when check duplicate space in data input in import CounterMapping: {0}\n{1}",
                                                                _ex.Message, _ex.StackTrace),
                                                               LogCategory.General.ToString());
                        }
                    }


                    // Busy state and progress text are set before the thread starts.
                    IsBusy = System.Windows.Visibility.Visible;

                    PercentProgress = "0 %";
                    // From here on the work runs off the calling thread. The error dialogs in
                    // DoImport are queued through UIDispatcher.
                    new Thread(delegate () { this.DoImport(); }).Start();
                }
            }
            catch (Exception _ex)
            {
                IsBusy = System.Windows.Visibility.Collapsed;
                Logger.Write(string.Format("Exception when import purchase order form excel file, exception {0}", _ex.ToString()), LogCategory.General.ToString(), 1);
            }
        }

        /// <summary>
        /// Load Format Import
        /// </summary>
        private void LoadFormatImport()
        {
            // Reads the format file from FormatFiles under the process's current working
            // directory, not the assembly folder used for the export template. A failure is logged
            // and reported to the user, and the field keeps an empty document.
            try
            {
                formatImport = new XmlDocument();
                string fileFormatImport = Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportCounterMapping.xml";
                formatImport.Load(fileFormatImport);
            }
            catch (Exception _ex)
            {
                Logger.Write(string.Format("Exception when load xml template,exception{0}", _ex.ToString()), LogCategory.General.ToString(), 1);
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileFormatImportNotFound"));
            }
        }

        /// <summary>
        /// Runs on the import thread. It strips blank rows, validates the rows and stops at the
        /// first problem. Problems are, in order: a CheckData exception, per-cell errors, or an
        /// empty table. Only when none occur does it send the rows and report success or failure.
        /// </summary>
        protected void DoImport()
        {
            try
            {
                ItemListTable = this.FormatDataTable(ItemListTable);
                this.ErrorImportFileList = this.CheckData(ItemListTable);
                // A null list means no format document was available; CheckData has already shown
                // an error for that case.
                if (this.ErrorImportFileList == null)
                {
                    return;
                }

                // success is false only when CheckData threw. The table is cleared so stale rows
                // are not reused.
                if (!success)
                {
                    Action showError = new Action(() =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    });
                    this.UIDispatcher.BeginInvoke(showError);
                    ItemListTable = new DataTable();
                    IsBusy = System.Windows.Visibility.Collapsed;
                    return;
                }
                // Any per-cell error cancels the whole import. The errors are shown in
                // ErrorImportDlgModel and nothing is sent to the service.
                if (ErrorImportFileList.Count > 0)
                {
                    Action showError = new Action(() =>
                    {
                        this.MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(this.ErrorImportFileList, null));
                    });
                    this.UIDispatcher.BeginInvoke(showError);
                    IsBusy = System.Windows.Visibility.Collapsed;

                    return;
                }

                // Reached when the sheet held only blank rows, since FormatDataTable has already
                // removed those.
                if (ItemListTable.Rows.Count == 0)
                {
                    Action showError = new Action(() =>
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    });
                    this.UIDispatcher.BeginInvoke(showError);
                    IsBusy = System.Windows.Visibility.Collapsed;
                    return;
                }
                
                // ExecuteImport, including its service call and LoadData, runs on this same
                // background thread.
                bool result = ExecuteImport();
                IsBusy = System.Windows.Visibility.Collapsed;
                this.CurrentTaskStatus = LanguageResource.Completed;
                if (result == true)
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                }
            }
            catch (Exception _ex)
            {
                // Any unexpected exception hides the busy indicator, shows the generic Excel error
                // through the dispatcher and is logged.
                IsBusy = System.Windows.Visibility.Collapsed;
                string error = LanguageResource.GetLanguage("ExcelException");
                Action showError = new Action(() =>
                {
                    DialogHelper.ShowErrorMessage(error);
                });
                this.UIDispatcher.BeginInvoke(showError);
                Logger.Write(string.Format("Exception when import purchase order form excel file, exception {0}\n{1}", _ex.ToString(), _ex.StackTrace), LogCategory.General.ToString(), 1);
            }
        }

        /// <summary>
        /// Turns ItemListTable into counterVO objects with GetObject and sends them in a single
        /// updateCounterMapping call. It returns the service's answer, or false if anything throws.
        /// After the call it reloads the list. GetPages is not called again, so the page list keeps
        /// its earlier count.
        /// </summary>
        public bool ExecuteImport()
        {
            bool returnValue = false;
            try
            {
                PercentProgress = "0 %";
                IsImport = true;
                BriviRen.WSProxy.WcfInventoryService.counterVO[] _aso = GetObject(ItemListTable).ToArray();
                returnValue = ((BriviRen.Services.InventoryServices.ISSMInventoryService)CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.CALDAVIOInventoryService>()).updateCounterMapping(_aso);
                LoadData();
            }
            catch (Exception _ex)
            {
                Logger.Write(string.Format("Exception in ExecuteImport() Counter mapping{0}\n{1}", _ex.Message, _ex.StackTrace), LogCategory.General.ToString(), 3);
            }

            return returnValue;
        }

        /// <summary>
        /// Checks every row against the format file. A required column with an empty cell yields a
        /// REQUIRED error. A non-empty counter code cell that matches no inventory code for the
        /// terminal's channel yields INVENTORY_NOT_EXIST. Columns not marked required are not
        /// checked at all. It returns the list of errors, which is empty when all rows pass.
        /// </summary>
        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            List<ErrorImportDTO> listErrorImportDto = new List<ErrorImportDTO>();
            try
            {
                if (formatImport == null)
                {
                    LoadFormatImport();
                }
                // This branch is only taken when formatImport is still null. After a failed
                // LoadFormatImport the field holds an empty document instead, and the rootNode
                // test below then skips all checks.
                if (formatImport == null)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileFormatImportNotFound"));
                    success = false;
                    return null;
                }

                //Get ListName
                List<string> lstItemName = new List<string>();
                BriviRen.WSProxy.WcfInventoryService.inventorySCO _inventorySCO = new BriviRen.WSProxy.WcfInventoryService.inventorySCO();
                _inventorySCO.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
                // Unlike LoadData, this search has no inventory type filter, so codes of any type
                // on the channel count as existing.
                BriviRen.WSProxy.WcfInventoryService.inventoryVO[] _inventoryVOs = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.InventoryServices.ISSMInventoryService>().searchInventory(_inventorySCO);

                if (_inventoryVOs != null)
                {
                    foreach (BriviRen.WSProxy.WcfInventoryService.inventoryVO _inventoryVO in _inventoryVOs)
                    {
                        if (!string.IsNullOrEmpty(_inventoryVO.Code))
                            lstItemName.Add(_inventoryVO.Code);
                    }
                }
                PercentProgress = "0 %";
                XmlElement rootNode = formatImport.DocumentElement;
                double percent;
                if (rootNode != null)
                {
                    // int.Parse throws on a non-numeric startRow, unlike the TryParse in
                    // ImportFile. The catch below then sets success to false, and DoImport shows
                    // MSG_IMP_004.
                    int startRow = int.Parse(rootNode["startRow"].InnerText);
                    XmlNodeList columnNodes = rootNode["columns"].ChildNodes;
                    percent = 0;
                    for (int b = 0; b < columnNodes.Count; b++)
                    {

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A column node without a required attribute makes this lookup throw,
                            // which fails the whole check in the same way.
                            if (columnNodes[b].Attributes["required"].Value == "true")
                            {
                                // Looking up a column name that is not in the table throws
                                // ArgumentException. A DBNull cell converts to an empty string and
                                // so counts as missing.
                                if (string.IsNullOrEmpty(dt.Rows[i][columnNodes[b].InnerText].ToString()))
                                {
                                    ErrorImportDTO _ErrorImportDTO1 = new ErrorImportDTO();
                                    _ErrorImportDTO1.ErrorImport = true;
                                    _ErrorImportDTO1.SheetName = sheetName;
                                    _ErrorImportDTO1.Sheet = 0;
                                    // Converts back to the sheet row number. With startRow 1
                                    // (header on row 1) and no blank rows removed, table row 0
                                    // maps to sheet row 0 + 1 + 1 = 2.
                                    _ErrorImportDTO1.RowError = GetLineRow(i) + startRow + 1;
                                    _ErrorImportDTO1.ColError = columnNodes[b].InnerText;
                                    _ErrorImportDTO1.ErrorCode = ImportErrorCode.REQUIRED;
                                    listErrorImportDto.Add(_ErrorImportDTO1);
                                }
                                else if (columnNodes[b].InnerText.Equals(constant.CounterCode))
                                {
                                    // List.Contains uses exact, case-sensitive matching, and the
                                    // cell is compared without trimming.
                                    if (!lstItemName.Contains(dt.Rows[i][constant.CounterCode].ToString()))
                                    {
                                        ErrorImportDTO _ErrorImportDTO1 = new ErrorImportDTO();
                                        _ErrorImportDTO1.ErrorImport = true;
                                        _ErrorImportDTO1.SheetName = sheetName;
                                        _ErrorImportDTO1.Sheet = 0;
                                        _ErrorImportDTO1.RowError = GetLineRow(i) + startRow + 1;
                                        _ErrorImportDTO1.ColError = columnNodes[b].InnerText;
                                        _ErrorImportDTO1.ErrorCode = ImportErrorCode.INVENTORY_NOT_EXIST;
                                        listErrorImportDto.Add(_ErrorImportDTO1);
                                    }
                                }
                            }
                        }
                        if (percent <= 100)
                        {
                            // Progress advances once per format column, not per row. With 4
                            // columns, it reports 25, 50, 75 and 100.
                            percent = Math.Round((double)(b + 1) / columnNodes.Count * 100);
                            Action showViewProgress = new Action(() =>
                            {
                                PercentProgress = string.Format("{0:0} %", percent.ToString());
                            });
                            this.UIDispatcher.BeginInvoke(showViewProgress);

                        }
                    }
                }
                // Reached only when no exception occurred, whether or not errors were found.
                success = true;
            }
            catch (Exception _ex)
            {
                success = false;
                Logger.Write(string.Format("Exception when check data list,exception{0}\n{1}", _ex.ToString(), _ex.StackTrace), LogCategory.General.ToString(), 1);
            }
            return listErrorImportDto;
        }

        /// <summary>
        /// Removes rows that ExcelUtility.IsEmtyRow reports as empty and records their original
        /// positions in removeLines. It returns the same table instance, now modified.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                this.removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    this.removeLines[i] = false;
                }
                //Delete blank row
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]) == true)
                    {
                        dt.Rows.RemoveAt(i);
                        this.removeLines[i] = true;
                    }
                }
                success = true;
            }
            catch (Exception _ex)
            {
                success = false;
                Logger.Write(string.Format("Exception when format data, exception{0}", _ex.ToString()), LogCategory.General.ToString(), 1);
            }
            return dt;
        }

        /// <summary>
        /// Returns the original row index of the idRow-th kept row, or -1 if there is no such row
        /// or no map. With flags [F,T,F,T,F], idRow 2 counts kept rows at i = 0, 2 and 4, and
        /// returns 4.
        /// </summary>
        private int GetLineRow(int idRow)
        {
            if (this.removeLines != null && this.removeLines.Count() > 0)
            {
                int idCheck = -1;
                for (int i = 0; i < this.removeLines.Count(); i++)
                {
                    if (this.removeLines[i] == false)
                    {
                        idCheck++;
                    }

                    if (idCheck == idRow)
                    {
                        return i;
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Builds one counterVO per table row from the named columns. Every field except briefName
        /// is trimmed. If a column is missing, the exception is logged and only the rows built
        /// before the failure are returned. Unlike the code inside the try, a format document
        /// without a root element makes the columns lookup throw to the caller.
        /// </summary>
        public List<BriviRen.WSProxy.WcfInventoryService.counterVO> GetObject(DataTable dt)
        {
            List<BriviRen.WSProxy.WcfInventoryService.counterVO> lstObject = new List<BriviRen.WSProxy.WcfInventoryService.counterVO>();
            if (formatImport == null)
            {
                LoadFormatImport();
            }

            XmlNodeList columnNodes = formatImport.DocumentElement["columns"].ChildNodes;
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    BriviRen.WSProxy.WcfInventoryService.counterVO _counterVO = new BriviRen.WSProxy.WcfInventoryService.counterVO();

                    _counterVO.counterCode = dt.Rows[i][constant.CounterCode].ToString().Trim();
                    _counterVO.briefName = dt.Rows[i][constant.CounterAbbreviation].ToString();
                    _counterVO.sapCode = dt.Rows[i][constant.SoldToParty].ToString().Trim();
                    _counterVO.distributorCode = dt.Rows[i][constant.DistributorCode].ToString().Trim();
                    _counterVO.distributorName = dt.Rows[i][constant.DistributorName].ToString().Trim();
                    _counterVO.counterClassCode = dt.Rows[i][constant.CounterClassCode].ToString().Trim();
                    _counterVO.departmentStoreCode = dt.Rows[i][constant.DepartmentStoreCode].ToString().Trim();
                    _counterVO.departmentStoreName = dt.Rows[i][constant.DepartmentStoreName].ToString().Trim();

                    lstObject.Add(_counterVO);
                }
            }
            catch (Exception _ex)
            {
                Logger.Write(string.Format("Exception when write xml file,exception{0}", _ex.ToString()), LogCategory.General.ToString(), 1);
            }
            return lstObject;
        }
        #endregion

        #region Export Excel method

        /// <summary>
        /// Export To Excel
        /// </summary>
        public void ExportToExcel()
        {
            try
            {
                this.CheckPermission(ListOperationName_New.EXP_Counter);

                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                // Filter files by extension
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var dialogResult = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (dialogResult == false) return;
                IsBusy = System.Windows.Visibility.Visible;
                PercentProgress = "0%";
                ThreadStart threadStart = delegate
                {
                    this.DoExportSizeGroup(save_dlg);
                };
                this.newExportThread = new Thread(threadStart);
                this.newExportThread.Start();
            }

            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception when export size group to excel, exception{0}\n{1}",
                                                                   ex.Message, ex.StackTrace),
                                                                   LogCategory.General.ToString());
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("EXPORT_FAIL"));
            }
        }

        /// <summary>
        /// Runs on the export thread. It converts the current list to a table and returns early
        /// when that table is empty. Otherwise it builds a new workbook: the template's
        /// D_CounterInfo range becomes the header at A1, and the counter rows are written beneath
        /// it. The file is saved through Save_Dialog, and success or failure is reported through
        /// the dispatcher.
        /// </summary>
        public void DoExportSizeGroup(SaveFileDialog save_dlg)
        {
            try
            {
                DataTable dtInventoryList = null;

                dtInventoryList = this.ConvertCounterToTable(this.ListCounterMappingImport);

                if (dtInventoryList == null)
                    return;

                if (dtInventoryList.Rows.Count <= 0)
                    return;

                // The template is found beside the executing assembly, not in the current working
                // directory used for the import format.
                string reportTemplate = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                reportTemplate += "\\FormatFiles\\TemplateExportCounterMapping.xls";

                IWorkbookSet _WorkbookSet = Factory.GetWorkbookSet();
                IWorkbook _WorkbookNew = _WorkbookSet.Workbooks.Add();
                IWorkbook _WorkBookTemplate = _WorkbookSet.Workbooks.Open(reportTemplate);
                IWorksheet _SheetMaster = _WorkbookNew.Worksheets[0];

                ////////////////////////////////////////////////////////////////////////////
                ///create header of excel
                IRange _rangeTemplateMaster = _WorkBookTemplate.Names["D_CounterInfo"].RefersToRange;
                int headerRows = _rangeTemplateMaster.RowCount;
                int headerCols = _rangeTemplateMaster.ColumnCount;
                int headerBeginRowIndex = 0;
                int headerBeginColIndex = 0;
                IRange rangeHeaderMaster = _SheetMaster.Cells[headerBeginRowIndex, headerBeginColIndex, headerBeginRowIndex + headerRows - 1,
                                                             headerBeginColIndex + headerCols - 1];
                // The first copy brings over values and formatting; the second pastes values again
                // over the same cells.
                _rangeTemplateMaster.Copy(rangeHeaderMaster, PasteType.All, PasteOperation.None, false, false);
                _rangeTemplateMaster.Copy(rangeHeaderMaster, PasteType.Values, PasteOperation.None, false, false);

                ///create header of excel
                //////////////////////////////////////////////////////////////////////////////

                _WorkbookNew.Names.Add("D_CounterInfo", "=" + rangeHeaderMaster.Address);

                int INSTOCK_C_ROW_START = headerBeginRowIndex + 1;
                int INSTOCK_C_COL_START = headerBeginColIndex;

                // counter list
                _SheetMaster.Cells[INSTOCK_C_ROW_START, INSTOCK_C_COL_START, INSTOCK_C_ROW_START + 1, INSTOCK_C_COL_START]
                    .CopyFromDataTable(dtInventoryList, SetDataFlags.NoColumnHeaders | SetDataFlags.InsertCells);
                // Save_Dialog returns 1 on success and 0 after showing its own error. Either way,
                // the outcome message here is queued through UIDispatcher.
                int result = this.Save_Dialog(_WorkbookNew, save_dlg);
                if (result == 1)
                {
                    Action ShowSuccess = new Action(() =>
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                    });
                    this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, ShowSuccess);
                }
                else if (result == 0)
                {
                    Action ShowFail = new Action(() =>
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail);
                    });
                    this.UIDispatcher.BeginInvoke(DispatcherPriority.Normal, ShowFail);
                }

                PercentProgress = "100%";
                // Uses Hidden here, whereas the import paths use Collapsed.
                IsBusy = System.Windows.Visibility.Hidden;
            }
            catch (Exception _ex)
            {
                IsBusy = System.Windows.Visibility.Hidden;
                Logger.Write(string.Format("Exception when  exporting size group to excel, exception{0}", _ex.ToString()), LogCategory.General.ToString(), 1);
            }
        }

        /// <summary>
        /// Produces a table whose column order (code, name, abbreviation, sold-to party,
        /// distributor code and name, department store code and name, class code) becomes the
        /// spreadsheet column order, because the rows are written without headers. An empty
        /// inventoryName leaves the cell DBNull. On any exception the table built so far is
        /// returned.
        /// </summary>
        public DataTable ConvertCounterToTable(BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO> pCounterList)
        {
            DataTable _dtConvert = new DataTable();
            try
            {
                _dtConvert.Columns.Add(constant.CounterCode);
                _dtConvert.Columns.Add(constant.CounterName);
                _dtConvert.Columns.Add(constant.CounterAbbreviation);
                _dtConvert.Columns.Add(constant.SoldToParty);
                _dtConvert.Columns.Add(constant.DistributorCode);
                _dtConvert.Columns.Add(constant.DistributorName);
                _dtConvert.Columns.Add(constant.DepartmentStoreCode);
                _dtConvert.Columns.Add(constant.DepartmentStoreName);
                _dtConvert.Columns.Add(constant.CounterClassCode);

                for (int i = 0; i < pCounterList.Count; i++)
                {
                    DataRow _counterRow = _dtConvert.NewRow();

                    _counterRow[constant.CounterCode] = pCounterList[i].inventoryCode;

                    if (!String.IsNullOrEmpty(pCounterList[i].inventoryName))
                        _counterRow[constant.CounterName] = pCounterList[i].inventoryName;

                    _counterRow[constant.CounterAbbreviation] = pCounterList[i].briefName;
                    _counterRow[constant.SoldToParty] = pCounterList[i].sapCode;
                    _counterRow[constant.DistributorCode] = pCounterList[i].distributorCode;
                    _counterRow[constant.DistributorName] = pCounterList[i].distributorName;
                    _counterRow[constant.DepartmentStoreCode] = pCounterList[i].departmentStoreCode;
                    _counterRow[constant.DepartmentStoreName] = pCounterList[i].departmentStoreName;
                    _counterRow[constant.CounterClassCode] = pCounterList[i].counterClassCode;

                    _dtConvert.Rows.Add(_counterRow);
                }
            }
            catch (Exception _ex)
            {
                Logger.Write(string.Format("Exception when convert customer to table,exception{0}", _ex.ToString()), LogCategory.General.ToString(), 2);
            }
            return _dtConvert;
        }

        /// <summary>
        /// Saves the workbook in Open XML format. A file named with exactly ".xls" is renamed
        /// first, for example report.xls becomes report.xlsx. Any save exception hides the busy
        /// indicator, shows the file-is-opened message and returns 0.
        /// </summary>
        public int Save_Dialog(IWorkbook reportWorkbook, SaveFileDialog save_dlg)
        {
            try
            {
                // Path.GetExtension compares case-sensitively here, so ".XLS" is not renamed.
                if (Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }

                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception) //Can not open the file because it is already opened.
            {
                IsBusy = System.Windows.Visibility.Hidden;
                XmlDataProvider prov = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
            }

            return 0;
        }
        #endregion

        #region get list and FMCG
        /// <summary>
        /// Get Pages
        /// </summary>
        public void GetPages()
        {
            BriviRen.Framework.CALDAVIODispatcher _dispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
            _dispatcher.AddJob(new BriviRen.Framework.JobWithoutParam(delegate
            {
                try
                {
                    MAX_RECORDS = this.ListCounterMappingImport.Count;
                    // Ceiling division by Constants.MAX_RECORD. If MAX_RECORD were 20, then 45
                    // rows give 44 / 20 + 1 = 3 pages. 0 rows give -1 / 20 + 1 = 1, because
                    // integer division truncates toward zero, but the else branch below then
                    // selects page 0.
                    MAX_PAGE = (((int)MAX_RECORDS - 1) / Constants.MAX_RECORD) + 1;
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++)
                        {
                            if (!this.PageItemsList.Contains(i))
                            {
                                this.PageItemsList.Add(i);
                            }
                        }

                        ComboboxLoad = true;
                    }
                    else
                    {
                        PageSelected = 0;
                        ComboboxLoad = false;
                    }
                }
                catch (Exception)
                {
                    // Any exception is logged with a fixed text that does not include the
                    // exception.
                    Logger.Write("End get pages", LogCategory.General.ToString(), 2);
                }
            }));

        }

        #endregion
    }
}
