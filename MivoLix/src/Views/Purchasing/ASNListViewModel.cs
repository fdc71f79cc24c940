/*
 * Drives an ASN list screen: it searches and pages advance shipping notices through the purchase
 * service, opens one for viewing, deletes selected ones, and imports new ones from an Excel sheet.
 * Search criteria live in one shared asnSCO that LoadingData, GetPages and RefreshData all read.
 * The counter restriction in those criteria comes from a counter list loaded at construction
 * according to the user's permissions. An import runs in stages: ImportItem reads the first
 * worksheet into ItemListTable on the UI thread, DoImport filters and validates it on a worker
 * thread against FormatImportASN.xml, ExecuteImport uploads it as XML under a new job id, and a
 * five-second DispatcherTimer polls that job until it ends. The removeLines array recorded during
 * filtering lets both local and server errors be reported against the sheet's original row
 * positions.
 */
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Model;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PurchaseServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPurchaseService;
using MivoLix.CustomException;
using MivoLix.Views.Common;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Xml;
using Microsoft.Win32;
using BriviRen.UserCtrls.DialogHelper;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using searchTextVO = BriviRen.WSProxy.WcfPurchaseService.searchTextVO;
using searchDateVO = BriviRen.WSProxy.WcfPurchaseService.searchDateVO;
using dataFile = BriviRen.WSProxy.WcfPurchaseService.dataFile;

namespace MivoLix.Views.Purchasing
{
    /// <summary>
    /// List view model over asnVO rows. The paging members (CurrentPage, CalculateNumOfPage), the
    /// Result collection, Search, FinishingSearch and the m_Dispatcher job queue used here are
    /// inherited rather than declared in this class.
    /// </summary>
    public class ASNListViewModel : BaseListModel<asnVO>
    {
        #region declaration

        /// <summary>
        /// Language resource provider taken from the application resources, used to look up
        /// localized dialog text by tag name.
        /// </summary>
        private XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
        /// <summary>
        /// Column header in the imported sheet whose value must equal the configured sales
        /// organization for FormatDataTable to keep a row.
        /// </summary>
        private readonly String filterName = "Sales Organization";
        /// <summary>
        /// Column header in the imported sheet whose value must be exactly TAN or TANN for
        /// FormatDataTable to keep a row.
        /// </summary>
        private readonly String Sales_document_item_category = "Sales document item category";
        private readonly IPurchaseService purchaseService = null;
        /// <summary>
        /// Current search criteria read by LoadingData, GetPages and RefreshData. SearchASN and
        /// Clear replace it with a new instance, so edits to the filter fields take effect only
        /// after one of those two runs.
        /// </summary>
        private asnSCO searchASN = null;
        /// <summary>
        /// Server job id of the running import. It is reset to -1 before each import thread starts,
        /// set by ExecuteImport, and read by Dispatcher_Tick on every poll.
        /// </summary>
        private long jobId = -1;

        private string _asnNo;
        private string _doNo;
        private DateTime? _deliveryDate;
        private DateTime? _doDate;

        /// <summary>
        /// Counters the user may search. InitSearch fills it once, and it serves both as the source
        /// for SelectedCounter and as the default counter restriction.
        /// </summary>
        private BindableCollection<inventoryVO> _counterList;
        private inventoryVO _selectedCounter;

        // used for rbac
        public bool CanImport { get; set; }

        /// <summary>
        /// Set from the D_ASN permission; the DeleteFlag setter ignores writes while this is false.
        /// </summary>
        public bool CanDelete { get; set; }

        /// <summary>
        /// Outcome of the last FormatDataTable or CheckData run. DoImport reads it after formatting
        /// to abort the import when formatting threw.
        /// </summary>
        private bool success = true;
        /// <summary>
        /// Items selected in the list view, as passed to OnSelectedItems. OnDeleteAsn reads it and
        /// skips any element that is not an asnVO.
        /// </summary>
        private IList selectedAsns;
        /// <summary>
        /// Dispatcher of the thread that constructed the view model. The import worker thread posts
        /// its dialogs to that thread through BeginInvoke.
        /// </summary>
        private Dispatcher UIDispatcher = Dispatcher.CurrentDispatcher;
        private LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        private List<long> _idsList;
        private bool _deleteFlag;
        /// <summary>
        /// True when the user holds R_Daily_Sales_All; InitSearch then skips the per-user counter
        /// code restriction.
        /// </summary>
        private bool viewAllCounter;
        /// <summary>
        /// Parsed FormatImportASN.xml, loaded on first use by LoadFormatImport and reused
        /// afterwards. The code reads startRow, the columns list with its type and required
        /// attributes, and the rootName, ListName and ItemName element names from it.
        /// </summary>
        private XmlDocument formatImport;
        /// <summary>
        /// Name of the first worksheet of the last imported workbook, copied into locally detected
        /// errors.
        /// </summary>
        private String sheetName = String.Empty;
        private DataTable _itemListTable;
        private bool _isImport;
        private String percentProgress;
        private jobVO _job;
        /// <summary>
        /// Polls the import job every five seconds. It is created anew for each import in
        /// ImportItem and stopped by ImportCompleted, but is not reset to null, so CanClose finds
        /// it after any import has run.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// errorImportFileList: store error imported row list
        /// </summary>
        private List<ErrorImportDTO> errorImportFileList;
        /// <summary>
        /// One flag per row of the table as read from the sheet, true where FormatDataTable removed
        /// the row. GetLineRow uses it to map an index in the filtered table back to the original
        /// row.
        /// </summary>
        private bool[] removeLines;
        #endregion

        #region Init
        /// <summary>
        /// Order matters here. Permissions are read before InitSearch because viewAllCounter
        /// decides how counters are filtered. SetCounterSearchDefault and GetPages run after the
        /// counter list is filled, so the default criteria and the first page count cover exactly
        /// those counters.
        /// </summary>
        public ASNListViewModel() : base(true)
        {
            purchaseService = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
            CounterList = new BindableCollection<inventoryVO>();
            searchASN = new asnSCO();
            // LoadingData copies CurrentPage into the criteria again before every query, so this
            // value only matters until the first search.
            searchASN.currentPage = CurrentPage;
            searchASN.maxResult = Constants.MAX_RECORD;
            // deleteFlagSpecified marks deleteFlag as set on the generated proxy object; together
            // they limit results to ASNs not marked deleted.
            searchASN.deleteFlag = false;
            searchASN.deleteFlagSpecified = true;

            CheckPermission();
            InitSearch();
            SetCounterSearchDefault();
            GetPages();
        }

        /// <summary>
        /// Reads three permissions once at construction, and they are not rechecked later. V_ASN is
        /// the exception: SelectASN checks it on each call.
        /// </summary>
        private void CheckPermission()
        {
            var securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            CanImport = securityService.Authorize(ListOperationName_New.I_ASN);
            CanDelete = securityService.Authorize(ListOperationName_New.D_ASN);
            viewAllCounter = securityService.Authorize(ListOperationName_New.R_Daily_Sales_All);
        }

        /// <summary>
        /// initialize counter list
        /// </summary>
        private void InitSearch()
        {
            m_logWriter.Write("Begin init search...");
            // Queries non-deleted inventories of type 1 on this terminal's channel.
            var counterSearch = new inventorySCO();
            counterSearch.inventoryType = new searchNumberVO() { eq = 1, eqSpecified = true };// Counter
            counterSearch.deleteFlag = false;
            counterSearch.deleteFlagSpecified = true;
            counterSearch.channel = Config.GetInstance.Terminal.Channel;

            // Without the view-all permission, the query is limited to the user's own counter
            // codes, and no code filter is added when the user has none (null). With the
            // permission, a Counter-type terminal limits results to its store's brand instead, and
            // other terminal types get every counter of the channel.
            if (!viewAllCounter)
            {
                // only get counter with the mapping with current able.
                var codes = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                if (codes != null)
                {
                    counterSearch.inventoryCodes = codes;
                }
            }
            else
            {
                //Get brand of mapping store
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    counterSearch.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
                }
            }

            try
            {
                var inventories = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(counterSearch);
                if (inventories != null)
                {
                    CounterList.AddRange(inventories);
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is only logged. CounterList then stays empty, and
                // SetCounterSearchDefault sets the default counter filter to an empty list.
                m_logWriter.Write("Exception {0}" + ex.Message, "General", 2);
            }
            m_logWriter.Write("End init search....");
        }
        #endregion

        /// <summary>
        /// Checks V_ASN on every call and throws SecurityException when it is missing, before
        /// looking at the selection. The row is reloaded with getASN, so the detail view gets the
        /// server's copy rather than the list row. If the server returns null, no view opens.
        /// </summary>
        public void SelectASN()
        {
            //check if user has authorized to update campaign
            CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            if (!securityService.Authorize(ListOperationName_New.V_ASN))
            {
                throw new SecurityException(ListOperationName_New.V_ASN,
                                                          securityService.CurrentUser.StaffCode,
                                                          String.Empty);
            }
            if (null != SelectedItem)
            {
                asnVO m = purchaseService.getASN(SelectedItem.asnId);
                if (null != m)
                {
                    ASNViewModel model = MainView.DisplayMDIView<ASNViewModel>("TitleViewASN");
                    model.SelectedAsn = m;
                }
            }
        }

        /// <summary>
        /// Runs one page query. The page number is copied from CurrentPage into the shared criteria
        /// just before the call, so paging reuses whatever filters SearchASN or Clear last built.
        /// Result is cleared first, so a failed call leaves an empty list after only logging it.
        /// FinishingSearch runs afterwards whether or not the call failed.
        /// </summary>
        protected override void LoadingData()
        {
            m_logWriter.Write("Begin searching data...");
            IsBusy = Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);
            Result.Clear();
            try
            {
                searchASN.currentPage = CurrentPage;
                var asns = purchaseService.searchAsn(searchASN);
                if (null != asns)
                {
                    Result.AddRange(asns);
                }
            }
            catch (Exception e)
            {
                m_logWriter.Write("Exception at {0}" + e.Message);
            }
            NotifyOfPropertyChange(() => Result);
            IsBusy = Visibility.Collapsed;
            NotifyOfPropertyChange(() => IsBusy);
            this.FinishingSearch();
            m_logWriter.Write("End searching data...");
        }

        #region Methods
        /// <summary>
        /// search ASN
        /// </summary>
        public void SearchASN()
        {
            // Starts from fresh criteria, so filters emptied in the form do not linger from an
            // earlier search. Each filled text field becomes an exact-match eq filter.
            searchASN = new asnSCO();
            searchASN.currentPage = 1;
            searchASN.maxResult = Constants.MAX_RECORD;
            searchASN.deleteFlag = false;
            searchASN.deleteFlagSpecified = true;

            SetCounterSearchDefault();

            if (!String.IsNullOrEmpty(AsnNo))
            {
                var asnNo = new searchTextVO();
                asnNo.eq = AsnNo;
                searchASN.asnNumber = asnNo;
            }

            if (!String.IsNullOrEmpty(DoNo))
            {
                var doNo = new searchTextVO();
                doNo.eq = DoNo;
                searchASN.doNumber = doNo;
            }

            // A selected counter overwrites the default list of allowed counters with that single
            // code, because counterCode is assigned after SetCounterSearchDefault.
            if (SelectedCounter != null)
            {
                var counter = new searchTextVO();
                counter.eq = SelectedCounter.inventoryCode;
                searchASN.counterCode = counter;
            }

            // Date filters are set as eq with eqSpecified, so the proxy includes them in the
            // query.
            if (DeliveryDate.HasValue)
            {
                var deliveryDate = new searchDateVO();
                deliveryDate.eq = DeliveryDate.Value;
                deliveryDate.eqSpecified = true;
                searchASN.deliveredDate = deliveryDate;
            }

            if (DoDate.HasValue)
            {
                var doDate = new searchDateVO();
                doDate.eq = DoDate.Value;
                doDate.eqSpecified = true;
                searchASN.doCreatedDate = doDate;
            }

            // Runs the search, then queues a recount so the pager reflects the new filters.
            Search(false);
            GetPages();
        }

        /// <summary>
        /// Queues the count on the inherited job dispatcher instead of running it inline. The
        /// lambda reads the searchASN field when the job runs, so it counts with the criteria
        /// current at that time. A failure only logs and leaves the page count untouched.
        /// </summary>
        private void GetPages()
        {
            m_logWriter.Write("Begin get pages", "General", 2);
            m_Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    long totalItems = purchaseService.countAsn(searchASN);
                    CalculateNumOfPage(totalItems);
                }
                catch (Exception ex)
                {
                    m_logWriter.Write("Exception {0}", ex.Message);
                }
            }));
            m_logWriter.Write("End get pages", "General", 2);
        }

        /// <summary>
        /// clear data
        /// </summary>
        public void Clear()
        {
            // Resets the criteria to the same defaults as the constructor, including the counter
            // restriction, and empties the form fields. It does not search, so Result keeps
            // showing the previous rows until the next search.
            searchASN = new asnSCO();
            searchASN.maxResult = Constants.MAX_RECORD;
            searchASN.deleteFlag = false;
            searchASN.deleteFlagSpecified = true;
            SetCounterSearchDefault();
            CurrentPage = 1;

            AsnNo = null;
            DoNo = null;
            SelectedCounter = null;
            DeliveryDate = null;
            DoDate = null;
        }

        /// <summary>
        /// delete selected ASN
        /// </summary>
        public void OnDeleteAsn()
        {
            try
            {
                // Ids are gathered before the count check. An empty selection therefore shows
                // MSG_DAT_006 without calling the server.
                IdsList = new List<long>();
                foreach (var item in selectedAsns)
                {
                    var campaign = item as asnVO;
                    if (campaign != null)
                    {
                        IdsList.Add(campaign.asnId);
                    }
                }

                if (selectedAsns.Count > 0)
                {
                    // Nothing is deleted unless the user confirms; answering No leaves both the
                    // selection and the list as they were.
                    if (DialogHelper.ShowMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ConfirmDelete"), Constants.CONFIRM, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // delete from server
                        LogUtil.WriteLog(string.Format("Begin delete asn"), LogCategory.Procurement, TraceEventType.Information);
                        purchaseService.deleteASNs(IdsList.ToArray());
                        // Compares deleted ids with the rows on the page. Example: deleting 5 of 5
                        // shown rows on page 1 clears the grid locally and sets zero pages without
                        // another server call. On a later page, the same case recounts and reloads
                        // through RefreshData. Deleting 2 of 5 takes the else branch and reloads.
                        if (IdsList.Count == Result.Count)
                        {
                            if (CurrentPage > 1)
                            {
                                RefreshData();
                            }
                            else
                            {
                                CurrentPage = 1;
                                CalculateNumOfPage(0);
                                Result.Clear();
                            }
                        }
                        else
                        {
                            RefreshData();
                        }

                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_DAT_006"));
                }
            }
            catch (Exception ex)
            {
                // Any failure in this method, including one thrown by deleteASNs, is logged and
                // shown to the user with the exception message.
                LogUtil.WriteLog(String.Format("Exception delete asn {0}", IdsList.ToArray()), LogCategory.Procurement, TraceEventType.Error);
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End delete asn", LogCategory.Procurement, TraceEventType.Information);
        }

        /// <summary>
        /// Queued on the job dispatcher. It recounts with the current criteria, updates the page
        /// count, then reruns the search only while CurrentPage is above zero. Errors are shown in
        /// a dialog, whereas GetPages only logs them.
        /// </summary>
        private void RefreshData()
        {
            m_Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    LogUtil.WriteLog("Begin get pages", LogCategory.Procurement, TraceEventType.Information);
                    long totalItems = purchaseService.countAsn(searchASN);
                    LogUtil.WriteLog("End get pages", LogCategory.Procurement, TraceEventType.Information);
                    CalculateNumOfPage(totalItems);
                    if (CurrentPage > 0)
                    {
                        Search(true);
                    }
                }
                catch (Exception ex)
                {
                    DialogHelper.ShowErrorMessage(ex.Message);
                }
            }));
        }
        #endregion

        #region Events
        /// <summary>
        /// Called with the view's current selection, which is kept for OnDeleteAsn. DeleteFlag is
        /// raised for any non-empty selection, but the property setter drops the change when the
        /// user lacks delete permission.
        /// </summary>
        public void OnSelectedItems(IList list)
        {
            selectedAsns = list;
            if (selectedAsns.Count > 0)
            {
                DeleteFlag = true;
            }
            else
            {
                DeleteFlag = false;
            }
        }
        #endregion

        public void ASNListViewLoaded()
        {
            // Subscribes to the empty-result notice while the view is shown; the Unloaded handler
            // removes the subscription.
            this.SearchFinished += new SearchFinishedHandler(model_OnSearchFinished);
        }

        public void ASNListViewUnloaded()
        {
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by target object and method.
            this.SearchFinished -= new SearchFinishedHandler(model_OnSearchFinished);
        }

        /// <summary>
        /// Shows MSG_DAT_001 as an information dialog when a search returns no rows; non-empty
        /// results show nothing.
        /// </summary>
        void model_OnSearchFinished(object sender, bool p_bolIsEmpty)
        {
            if (p_bolIsEmpty)
            {
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                String l_strContent = LanguageResource.GetLanguage("MSG_DAT_001");
                String l_strCaption = LanguageResource.GetLanguage("Message_InfoCaption");
                DialogHelper.ShowInformationMessage(l_strContent);
            }
        }
        #region Event CanClose

        /// <summary>
        /// While an import is being executed, the user is asked whether to cancel. Answering No
        /// returns without invoking the callback, so the close does not go ahead. Otherwise the
        /// polling timer is stopped before the base CanClose handling runs, so no further ticks
        /// fire.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (IsImport)
            {
                var Message_Result = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel,
                                            LanguageResource.Confirmation,
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Question);
                if (MessageBoxResult.No == Message_Result)
                {
                    return;
                }
            }
            // Stop timer
            if (null != _timer)
            {
                ImportCompleted();
            }
            base.CanClose(callback);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Restricts the criteria to every counter the user can see by putting all CounterList
        /// codes into the in list of the counter filter. Example: counters A1 and B2 give in = [A1,
        /// B2]. It replaces any earlier counter filter, so a specific counter must be set
        /// afterwards, as SearchASN does.
        /// </summary>
        private void SetCounterSearchDefault()
        {
            searchASN.counterCode = new searchTextVO();
            if (null != CounterList)
            {
                searchASN.counterCode.@in = CounterList.Select(x => x.inventoryCode).ToArray();
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gates the delete action. The setter ignores every value when CanDelete is false, so the
        /// flag stays false for users without D_ASN.
        /// </summary>
        public bool DeleteFlag
        {
            get
            {
                return _deleteFlag;
            }

            set
            {
                if (CanDelete)
                {
                    _deleteFlag = value;
                }
            }
        }
        public string AsnNo
        {
            get
            {
                return _asnNo;
            }
            set
            {
                _asnNo = value;
                NotifyOfPropertyChange(() => AsnNo);
            }
        }

        public string DoNo
        {
            get
            {
                return _doNo;
            }
            set
            {
                _doNo = value;
                NotifyOfPropertyChange(() => DoNo);
            }
        }

        public DateTime? DeliveryDate
        {
            get
            {
                return _deliveryDate;
            }
            set
            {
                _deliveryDate = value;
                NotifyOfPropertyChange(() => DeliveryDate);
            }
        }

        public DateTime? DoDate
        {
            get
            {
                return _doDate;
            }
            set
            {
                _doDate = value;
                NotifyOfPropertyChange(() => DoDate);
            }
        }
        public BindableCollection<inventoryVO> CounterList
        {
            get
            {
                return _counterList;
            }
            set
            {
                _counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }
        public inventoryVO SelectedCounter
        {
            get
            {
                return _selectedCounter;
            }
            set
            {
                _selectedCounter = value;
                NotifyOfPropertyChange(() => SelectedCounter);
            }
        }
        /// <summary>
        /// Ids sent by the last delete request; each OnDeleteAsn call rebuilds the list.
        /// </summary>
        public List<long> IdsList
        {
            get
            {
                return _idsList;
            }

            set
            {
                _idsList = value;
            }
        }
        /// <summary>
        /// Rows of the imported sheet. ImportItem fills it, DoImport filters it in place,
        /// ExecuteImport serializes it, and LoadErrorFromServer copies it to show rejected rows.
        /// </summary>
        public DataTable ItemListTable
        {
            get
            {
                return _itemListTable;
            }
            set
            {
                _itemListTable = value;
                NotifyOfPropertyChange(() => ItemListTable);
            }
        }
        /// <summary>
        /// True from the start of ExecuteImport until ImportCompleted runs, and CanClose uses it to
        /// ask before closing. It is still false while the worker thread filters and validates.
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

        /// <summary>
        /// Progress text shown during an import; a job reporting 40 percent completed shows "40 %".
        /// </summary>
        public string PercentProgress
        {
            get
            {
                return percentProgress;
            }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange(() => PercentProgress);
            }
        }

        /// <summary>
        /// Last job status read by the timer; it is cleared after an error result has been shown.
        /// </summary>
        public jobVO Job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
                NotifyOfPropertyChange(() => Job);
            }
        }
        /// <summary>
        /// Validation errors from the last CheckData run; an empty list lets the import continue.
        /// </summary>
        public List<ErrorImportDTO> ErrorImportFileList
        {
            get
            {
                return errorImportFileList;
            }
            set
            {
                errorImportFileList = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Import purchase order
        /// </summary>
        public void ImportItem()
        {
            try
            {
                var openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                bool? result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                // result.Value is true only when the user confirmed a file in the dialog.
                if (result.Value)
                {
                    ItemListTable = new DataTable();
                    // A missing file stops the import with FileNotFound before anything is parsed.
                    if (!System.IO.File.Exists(openFileDlg.FileName))
                    {
                        var error = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("FileNotFound");
                        DialogHelper.ShowErrorMessage(error);
                        return;
                    }

                    // Get from book first cell
                    IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(openFileDlg.FileName);
                    // startRow is 1-based. A missing node or non-integer text falls back to 1,
                    // which means reading from the sheet's first row.
                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }
                    XmlElement root = formatImport.DocumentElement;
                    int startRowNumber = 1;
                    XmlElement node = root["startRow"];
                    if (null != node && null != root)
                    {
                        if (!int.TryParse(node.InnerText, out startRowNumber))
                        {
                            startRowNumber = 1;
                        }
                    }
                    int rowCount = workbook.Worksheets[0].UsedRange.RowCount;
                    int columnCount = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    // The range starts at 0-based row startRowNumber - 1 and runs to index
                    // rowCount - 1 and columnCount - 1 of the first worksheet; other worksheets
                    // are ignored. Example: startRow 3 with 50 used rows and 20 used columns reads
                    // row indexes 2 to 49 and column indexes 0 to 19.
                    IRange range = workbook.Worksheets[0].Range[startRowNumber - 1, 0, rowCount - 1, columnCount - 1];
                    // FormattedText returns each cell as its displayed text, so later steps parse
                    // dates and numbers from strings.
                    ItemListTable = range.GetDataTable(GetDataFlags.FormattedText);
                    for (int i = 0; i < ItemListTable.Columns.Count; ++i)
                    {
                        try
                        {
                            // Collapses each run of two or more whitespace characters in a header
                            // to one space. A header typed as "Sold-to  Party Number" therefore
                            // still matches the column name in the format file.
                            ItemListTable.Columns[i].ColumnName = Regex.Replace(ItemListTable.Columns[i].ColumnName, @"\s{2,}", " ");
                        }
                        catch (Exception e)
                        {
                            Logger.Write(String.Format("An exception when check duplicate space in data input in import CounterMapping: {0}\n{1}", e.Message, e.StackTrace), "General");
                        }
                    }
                    // The timer starts before any job exists. Until ExecuteImport sets jobId,
                    // ticks query the job with id -1.
                    IsBusy = Visibility.Visible;
                    PercentProgress = "0 %";
                    jobId = -1;
                    _timer = new DispatcherTimer();
                    _timer.Tick += new System.EventHandler(Dispatcher_Tick);
                    _timer.Interval = TimeSpan.FromSeconds(5);
                    _timer.Start();
                    // Filtering, validation and upload run on a plain background thread, which
                    // reaches the UI through UIDispatcher.
                    new Thread(() =>
                    {
                        DoImport();
                    }).Start();
                }

            }
            catch (Exception e)
            {
                // Any failure before the thread starts, including an unreadable workbook, is
                // reported as InvalidFormat. The Enterprise Library "UI Policy" then decides
                // whether the exception is rethrown.
                IsBusy = System.Windows.Visibility.Collapsed;
                ImportCompleted();
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));
                logWriter.Write(String.Format("Exception when import purchase order form excel file, exception {0}", e.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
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
            // Runs on the worker thread and checks in order, stopping at the first failure. The
            // checks are: no rows left after filtering (MSG_IMP_001), missing format columns
            // (MSG_IMP_004), an exception during filtering (MSG_IMP_004), then per-cell errors
            // shown in the error dialog. Only when all pass does ExecuteImport upload the rows.
            try
            {
                ItemListTable = FormatDataTable(ItemListTable);
                // An empty table here means the sheet had no data rows, or no row had the
                // configured sales organization together with a TAN or TANN category.
                if (ItemListTable.Rows.Count == 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    ImportCompleted();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                }
                else
                {
                    if (!CheckFormat(ItemListTable))
                    {
                        IsBusy = Visibility.Collapsed;
                        IsImport = false;
                        ImportCompleted();
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    }
                    else
                    {
                        // success was last set by FormatDataTable; false means filtering threw, so
                        // the partly filtered table is discarded.
                        if (!success)
                        {
                            XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                            UIDispatcher.BeginInvoke((Action)delegate ()
                            {
                                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_IMP_004"));
                            });
                            ItemListTable = new DataTable();
                            IsBusy = System.Windows.Visibility.Collapsed;
                            ImportCompleted();
                        }
                        else
                        {
                            // ErrorImportFileList is filled here from CheckData, which checks
                            // required cells and value types against the format file.
                            ErrorImportFileList = CheckData(ItemListTable);
                            if (ErrorImportFileList != null && ErrorImportFileList.Count > 0)
                            {
                                UIDispatcher.BeginInvoke((Action)delegate ()
                                {
                                    MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                                });

                                IsBusy = Visibility.Collapsed;
                                ImportCompleted();
                            }
                            else
                            {
                                if (ItemListTable != null && ItemListTable.Rows.Count == 0)
                                {
                                    UIDispatcher.BeginInvoke((Action)delegate ()
                                    {
                                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                                    });
                                    IsBusy = Visibility.Collapsed;
                                    ImportCompleted();
                                }
                                else
                                {
                                    ExecuteImport();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An unexpected exception stops polling and shows ExcelException through the UI
                // dispatcher. The policy then decides whether to rethrow on this worker thread.
                IsBusy = System.Windows.Visibility.Collapsed;
                ImportCompleted();
                string error = LanguageDOM.GetLanguageInstance(this.l_xmlProvider).GetLanguageByTagName("ExcelException");
                UIDispatcher.BeginInvoke((Action)delegate ()
                           {
                               DialogHelper.ShowErrorMessage(error);
                           });
                logWriter.Write(String.Format("Exception when import purchase order form excel file, exception {0}", e.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Check xml format
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CheckFormat(DataTable dt)
        {
            // Every child of the format file's columns node must name a column in the table, and
            // the first missing name fails the whole check. If the format document has no root
            // element, the check passes.
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            XmlElement root = formatImport.DocumentElement;
            if (root != null)
            {
                XmlNodeList nodeList = root["columns"].ChildNodes;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if (!dt.Columns.Contains(nodeList[i].InnerText))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the last six characters of the trimmed code; for example, " 0012345678 " gives
        /// "345678". A null value or one shorter than six characters makes Trim or Substring throw.
        /// The exception is logged and the input is returned as passed in, untrimmed.
        /// </summary>
        private string RemoveSpecCharinSapCode(string str_sapcode)
        {
            string encodesstr = str_sapcode;
            try
            {
                str_sapcode = str_sapcode.Trim();
                encodesstr = str_sapcode.Substring(str_sapcode.Length - 6, 6);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in RemoveSpecCharinSapCode {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return encodesstr;
        }

        /// <summary>
        /// Check inputed data regarding types,... are they made as the format.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>List of error data</returns>
        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            // Validates column by column in format file order, so errors come out grouped by
            // column. An empty required cell yields only a REQUIRED error. Otherwise, date columns
            // must pass DateTime.Parse after trimming and double columns must pass
            // Double.TryParse, both under the current culture; string columns are not checked.
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            List<ErrorImportDTO> retList = new List<ErrorImportDTO>();
            try
            {
                PercentProgress = "0 %";
                XmlElement root = formatImport.DocumentElement;
                if (root != null)
                {
                    // Unlike ImportItem, this code needs startRow to parse. A bad value throws,
                    // and the catch records failure with an empty list.
                    int startRowNumber = int.Parse(root["startRow"].InnerText);
                    XmlNodeList nodeList = root["columns"].ChildNodes;
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (nodeList[i].NodeType == XmlNodeType.Element)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                // Each column element needs both a required and a type attribute.
                                // A missing one throws, and the catch records failure and returns
                                // the errors found so far.
                                if (nodeList[i].Attributes["required"].Value == "true"
                                    && string.IsNullOrEmpty(dt.Rows[j][nodeList[i].InnerText].ToString()))
                                {
                                    ErrorImportDTO er = new ErrorImportDTO();
                                    er.ErrorImport = true;
                                    er.SheetName = sheetName;
                                    er.Sheet = 0;
                                    // RowError adds the original row from GetLineRow to the start
                                    // row offset. Example: with startRow 1 and the second kept row
                                    // at original index 3, GetLineRow returns 4, so RowError = 4 +
                                    // 1 + 1 = 6.
                                    er.RowError = this.GetLineRow(j) + startRowNumber + 1;
                                    er.ColError = nodeList[i].InnerText;
                                    er.ErrorCode = ImportErrorCode.REQUIRED;
                                    retList.Add(er);
                                }
                                else if (nodeList[i].Attributes["type"].Value != "string")
                                {
                                    switch (nodeList[i].Attributes["type"].Value)
                                    {
                                        case "date":
                                            {
                                                DateTime tmp;
                                                try
                                                {
                                                    tmp = DateTime.Parse(dt.Rows[j][nodeList[i].InnerText].ToString().Trim());
                                                }
                                                catch (Exception ex)
                                                {
                                                    ErrorImportDTO er = new ErrorImportDTO();
                                                    er.ErrorImport = true;
                                                    er.SheetName = sheetName;
                                                    er.Sheet = 0;
                                                    er.RowError = this.GetLineRow(j) + startRowNumber + 1;
                                                    er.ColError = nodeList[i].InnerText;
                                                    er.ErrorCode = ImportErrorCode.INVALID_DATE_TIME;
                                                    retList.Add(er);
                                                    Logger.Write(String.Format("Exception in CheckData {0}\n{1}", ex.Message, ex.StackTrace), "General");
                                                }
                                                break;
                                            }
                                        case "double":
                                            {
                                                double tmp;
                                                if (!Double.TryParse(dt.Rows[j][nodeList[i].InnerText].ToString(), out tmp))
                                                {
                                                    ErrorImportDTO er = new ErrorImportDTO();
                                                    er.ErrorImport = true;
                                                    er.SheetName = sheetName;
                                                    er.Sheet = 0;
                                                    er.RowError = this.GetLineRow(j) + startRowNumber + 1;
                                                    er.ColError = nodeList[i].InnerText;
                                                    er.ErrorCode = ImportErrorCode.INVALID_NUMERIC;
                                                    retList.Add(er);
                                                }
                                                break;
                                            }
                                    }// the end //switch (nodeList[i].Attributes["type"].Value)
                                }
                            }
                        }
                    }//the end for

                    
                }

                // success records whether the scan finished; after a failure, the partial list is
                // still returned.
                success = true;
            }
            catch (Exception e)
            {
                success = false;
                logWriter.Write(String.Format("Exception when check data list,exception{0}", e.ToString()), "General", 1);
            }
            return retList;
        }

        /// <summary>
        /// Import document list. Format status.( Raw, Confirm, Reject or Cancel status)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                int row;
                // removeLines is sized to the unfiltered row count, so its indexes follow the
                // sheet order.
                this.removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < this.removeLines.Count(); i++)
                {
                    this.removeLines[i] = false;
                }

                //get Sale organization config
                string saleOrgValue = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                //format tan and cp code
                var tanCode = "TAN,TANN".Split(',').ToList();
                // Walking from the last row down means RemoveAt never shifts a row not yet
                // visited, so row still equals the original index when it is flagged. A row is
                // dropped when it is empty, when its sales organization differs from the
                // configured value, or when its item category is not exactly TAN or TANN. Example:
                // "tan" or "TAN2" drops the row, because the match is exact and case-sensitive.
                for (row = dt.Rows.Count - 1; 0 <= row; row--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[row]) || !dt.Rows[row][filterName].ToString().Equals(saleOrgValue)
                        || (tanCode.Where(x => x.Equals(dt.Rows[row][Sales_document_item_category].ToString())).Count() == 0))
                    {
                        dt.Rows.RemoveAt(row);
                        this.removeLines[row] = true;
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                // A missing filter column or a service failure throws. success goes false, and the
                // table is returned as filtered so far.
                success = false;
                logWriter.Write(String.Format("Exception when format data, exception{0}", e.ToString()), "General", 1);
            }
            return dt;
        }

        /// <summary>
        /// Execute import.
        /// </summary>
        public void ExecuteImport()
        {
            logWriter.Write("Begin save import ASN", "General", 3);
            try
            {
                PercentProgress = "0 %";
                IsImport = true;
                XmlDocument xmlDoc = WriteXml(ItemListTable);
                byte[] fileContent = System.Text.Encoding.Default.GetBytes(xmlDoc.OuterXml);

                dataFile xmlFile = new dataFile();
                xmlFile.file = fileContent;
                // A job id is reserved first and sent with the file, so the already running timer
                // can follow the server's progress for it.
                jobId = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().addJob();

                var result = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>().ImportASN(xmlFile, jobId);
                // A false result from ImportASN stops polling and shows MSG_IMP_006; the busy
                // indicator is hidden first.
                if (!result)
                {
                    IsBusy = Visibility.Collapsed;
                    ImportCompleted();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                }

            }
            catch (Exception e)
            {
                // An exception here is only logged. The timer stops and the busy indicator hides
                // without a dialog.
                ImportCompleted();
                IsBusy = Visibility.Collapsed;
                logWriter.Write(String.Format("End save import ASN has an Exception {0}\n{1}", e.Message, e.StackTrace), "General", 3);
            }
        }

        /// <summary>
        /// Write xml file: format file follow FormatImportASN.xml
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public XmlDocument WriteXml(DataTable dt)
        {
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            XmlElement root = formatImport.DocumentElement;
            XmlNodeList nodeList = root["columns"].ChildNodes;
            // Builds rootName, then ListName, then one ItemName element per table row, each
            // holding one child per column element of the format file. Child names come from the
            // format element's tag name and values from the table column its text names, so the
            // tag and the sheet header can differ.
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.AppendChild(doc.CreateElement(root["rootName"].InnerText));
                XmlElement documentElement = doc.DocumentElement;
                XmlElement listNode = doc.CreateElement(root["ListName"].InnerText);
                if (documentElement != null)
                {
                    documentElement.AppendChild(listNode);
                }
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    XmlElement rowItem = doc.CreateElement(root["ItemName"].InnerText);
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (nodeList[i].NodeType == XmlNodeType.Element)
                        {
                            XmlElement item = doc.CreateElement(nodeList[i].Name);
                            if (nodeList[i].Attributes["type"].Value.Equals("date"))
                            {
                                // Dates are read as day/month/year: dots become slashes and the
                                // fr-FR short pattern dd/MM/yyyy is applied. A cell of the form
                                // dd.MM.yyyy is therefore written as yyyy/MM/dd.
                                IFormatProvider culture = new System.Globalization.CultureInfo("fr-FR", true);
                                string dateStr = dt.Rows[j][nodeList[i].InnerText].ToString().Replace('.', '/');
                                item.InnerText = DateTime.ParseExact(dateStr, "d", culture).ToString("yyyy/MM/dd");
                            }
                            else if (nodeList[i].Attributes["type"].Value.Equals("double"))
                            {
                                // Numbers are normalized by parsing and reprinting under the
                                // current culture. With a dot-decimal culture, "1,234.50" becomes
                                // "1234.5".
                                item.InnerText = double.Parse(dt.Rows[j][nodeList[i].InnerText].ToString()).ToString();
                            }
                            else if (nodeList[i].InnerText.Equals("Sold-to Party Number"))
                            {
                                var sapCode = dt.Rows[j][nodeList[i].InnerText].ToString().Trim();
                                // Only the last 6 characters of the trimmed Sold-to Party Number
                                // are sent. A value shorter than 6 characters throws here, and the
                                // outer catch then logs and rethrows it.
                                item.InnerText = sapCode.Substring(sapCode.Length - 6, 6);
                            }
                            else
                            {
                                item.InnerText = dt.Rows[j][nodeList[i].InnerText].ToString().Trim();
                            }
                            rowItem.AppendChild(item);
                        }
                    }
                    listNode.AppendChild(rowItem);
                }
            }
            catch (Exception e)
            {
                // One cell that fails to convert aborts the whole document. The error is logged
                // and rethrown to ExecuteImport.
                logWriter.Write(String.Format("Exception when write xml file,exception{0}", e.ToString()), "General", 1);
                throw;
            }
            return doc;
        }

        /// <summary>
        /// Get Job import status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void Dispatcher_Tick(object sender, EventArgs eventArgs)
        {
            try
            {
                // Runs on the UI thread every five seconds and reads the job for the current
                // jobId, which is -1 until ExecuteImport has reserved one.
                Job = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetJob(this.jobId);
                // A null job leaves the timer running, so polling simply continues on the next
                // tick.
                if (null == Job)
                {
                    //Already stop timmer
                    return;
                }

                switch (Job.status)
                {
                    case 1: // in process
                        {

                            PercentProgress = Job.percentCompleted + " %";
                            break;
                        }
                    // On success, polling stops, MSG_IMP_005 is shown, and SearchASN reruns the
                    // search with the form's filters.
                    case 2: // finished
                        {
                            IsBusy = Visibility.Collapsed;
                            ImportCompleted();
                            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                            this.SearchASN();
                            break;
                        }
                    case 3: // error
                        {
                            IsBusy = Visibility.Collapsed;
                            ImportCompleted();
                            // On error, the server's error XML is fetched and shown against the
                            // sheet's rows. The list is then refreshed, and Job is cleared.
                            string rpErrorXML = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().
                              GetJobErrorData(Job.jobId);
                            LoadErrorFromServer(rpErrorXML);
                            this.SearchASN();
                            Job = null;
                            break;
                        }

                    // Any other status value stops polling without a message.
                    default:
                        ImportCompleted();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A polling failure stops the timer, so polling ends after the first failed tick;
                // the policy then decides whether to rethrow.
                ImportCompleted();
                IsBusy = Visibility.Collapsed;
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// From string get error load to dialog
        /// </summary>
        /// <param name="error"></param>
        private void LoadErrorFromServer(string error)
        {
            // Expects error elements with optional sheet, fieldName, lineNumber, value and
            // errorCode children. LoadXml sits outside the try, so malformed text throws into the
            // catch of Dispatcher_Tick.
            XmlDocument listError = new XmlDocument();
            listError.LoadXml(error);
            var root = listError.DocumentElement;
            if (root != null)
            {
                List<int> rejectRowList = new List<int>();
                XmlNodeList nodeList = root.GetElementsByTagName("error");
                List<ErrorImportDTO> errorList = new List<ErrorImportDTO>();
                try
                {
                    foreach (XmlNode node in nodeList)
                    {
                        ErrorImportDTO errData = new ErrorImportDTO();

                        XmlElement sheet = node["sheet"];
                        if (sheet != null)
                        {
                            errData.SheetName = sheet.InnerText;
                        }
                        XmlElement fieldName = node["fieldName"];
                        if (fieldName != null)
                        {
                            errData.ColError = fieldName.InnerText;
                        }
                        XmlElement lineNumber = node["lineNumber"];
                        if (lineNumber != null)
                        {
                            // lineNumber is 1-based among the uploaded rows. One is subtracted,
                            // the result is mapped through GetLineRow to the original row, and one
                            // is added. Example: lineNumber 1 with the first sheet row filtered
                            // out gives GetLineRow(0) = 2, so RowError = 3.
                            errData.RowError = GetLineRow(int.Parse(lineNumber.InnerText) - 1) + 1;
                        }
                        XmlElement value = node["value"];
                        if (value != null)
                        {
                            errData.Value = value.InnerText;
                        }
                        XmlElement code = node["errorCode"];
                        if (code != null)
                        {
                            errData.ErrorCode = code.InnerText;
                            // The translated message is a format string, filled with the value (or
                            // the column name when no value came back) and the row number.
                            errData.ErrorDescription = string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(errData.ErrorCode)), errData.Value==null?errData.ColError: errData.Value, errData.RowError.ToString());
                        }



                        // Reject errors are not listed one by one; they only choose which rows
                        // appear as rejected data.
                        if (WSErrorCode.ERR_IMPORT_REJECT.Equals(errData.ErrorCode))
                        {
                            // Reject rows are stored as 0-based indexes among the uploaded rows so
                            // they can be matched against row indexes of the filtered ItemListTable copy below.
                            if (lineNumber != null)
                            {
                                rejectRowList.Add(int.Parse(lineNumber.InnerText) - 1);
                            }
                        }
                        else
                        {
                            errorList.Add(errData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure stops reading further errors but keeps those already
                    // collected.
                    Logger.Write(String.Format("An Exception in LoadErrorFromServer {0}\n{1}", ex.Message, ex.StackTrace), "General");
                }
                // Working on a copy leaves ItemListTable intact. With no reject rows, the full
                // copy is passed on unchanged.
                DataTable rejectData = ItemListTable.Copy();
                if (rejectRowList.Count > 0)
                {
                    // Every row that was not rejected is removed, row 0 included.
                    for (int i = rejectData.Rows.Count - 1; i >= 0; i--)
                    {
                        if (!rejectRowList.Contains(i))
                        {
                            rejectData.Rows.RemoveAt(i);
                        }
                    }
                }
                // The dialog opens only when at least one non-reject error exists; a response
                // holding only reject errors shows nothing.
                if (errorList.Count > 0)
                {
                    UIDispatcher.BeginInvoke((Action)delegate ()
                    {
                        MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, rejectData));
                    });
                }
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Load xml format
        /// </summary>
        private void LoadFormatImport()
        {
            // On failure, formatImport is set back to null, so the next caller's null check
            // triggers another load attempt. The policy decides whether to rethrow.
            try
            {
                formatImport = new XmlDocument();
                // The format file is read relative to the application's base folder. The loaded
                // document is cached in formatImport for later calls.
                formatImport.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormatFiles/FormatImportASN.xml"));
            }
            catch (Exception e)
            {
                formatImport = null;
                logWriter.Write(String.Format("Exception when load xml template,exception{0}", e.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Import complete
        /// </summary>
        private void ImportCompleted()
        {
            // Can be called repeatedly: removing a handler that is no longer attached does
            // nothing, and stopping a stopped timer has no effect. DoImport, ExecuteImport,
            // Dispatcher_Tick and CanClose call it when an import ends.
            IsImport = false;
            if (null != _timer)
            {
                _timer.Tick -= new System.EventHandler(Dispatcher_Tick);
                _timer.Stop();
            }
        }

        /// <summary>
        /// Maps an index in the filtered table to the 1-based position of that row in the
        /// unfiltered table by counting rows not marked removed. Example: removeLines = [false,
        /// true, false] with idRow 1 skips the removed middle row and returns 3. It returns -1 when
        /// removeLines is null or empty, or when idRow lies beyond the kept rows.
        /// </summary>
        private int GetLineRow(int idRow)
        {
            if (this.removeLines != null && this.removeLines.Count() > 0)
            {
                int tmp = -1;
                for (int i = 0; i < this.removeLines.Count(); i++)
                {
                    if (!this.removeLines[i])
                    {
                        tmp++;
                    }
                    if (tmp == idRow)
                    {
                        return i + 1;
                    }
                }
                return -1;
            }
            return -1;
        }
        #endregion
    }
}
