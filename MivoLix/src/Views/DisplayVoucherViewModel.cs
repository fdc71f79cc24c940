/*
 * Lists coupon vouchers page by page under a set of filters, exports the whole filtered result to
 * an Excel workbook, imports vouchers from a spreadsheet, and deletes the selected voucher. Search
 * rebuilds the criteria object from the filter properties, GetPages counts matching records to
 * fill the page list, and LoadVoucherList queues the fetch of the selected page on a background
 * dispatcher. Export and import each run on a new thread and post their dialogs back through
 * UIDispatcher. Import passes the sheet through FormatDataTable, CheckData and ExecuteImport,
 * which share ItemListTable, the success flag and the removeLines array that maps error rows back
 * to sheet rows.
 */
using BriviRen.Framework;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PromotionServices;
using BriviRen.Services.SaleServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Views.Common;
using BriviRen.ServicesInterface.MDITab;
using SpreadsheetGear;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using dt = System.Data;
using Excel = SpreadsheetGear;
using BriviRen.Common;
using System.Linq;
using MivoLix.Views.Master_Data.Voucher;
using BriviRen.Common.Model;
using Caliburn.Micro;
using MivoLix.ViewModels;
using SpreadsheetGear.Data;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views
{
    /// <summary>
    /// Screen state for the voucher list tab. The filter properties are only read when Search runs,
    /// so editing a filter has no effect on the grid until the next search.
    /// </summary>
    public class DisplayVoucherViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        #region Variables
        /// <summary>
        /// Created on first use by LoadVoucherList and reused after that, so every page load adds
        /// its two jobs to this same dispatcher.
        /// </summary>
        private BriviRen.Framework.CALDAVIODispatcher mLoadDataDispatcher;
        /// <summary>
        /// Set to true when a page load is queued, and set back to false by the job queued after
        /// the fetch.
        /// </summary>
        private bool isSearching;
        /// <summary>
        /// One-based page number sent as currentPage. GetPages sets it to 0 when the count is zero,
        /// which turns every paging button off.
        /// </summary>
        private int pageSelected = 1;
        private XmlDataProvider xmlProvider;
        public ICommand PagingCmd { get; set; }
        public ICommand SearchCmd { get; set; }
        private searchVoucherGift searchVoucherGift;
        /// <summary>
        /// Criteria sent to the sale service. InitSearch replaces it on each Search, and GetPages,
        /// LoadVoucherList and GetDataWithPageSelected all read it, with the last two first writing
        /// the page number into currentPage.
        /// </summary>
        private voucherGiftSCO _voucherGiftSCO;
        private DateTime? validFrom;
        private DateTime? validTo;
        private String serialNo;
        private string voucherName;
        /// <summary>
        /// Semicolon-separated voucher type names. Search looks each name up in VoucherTypeList to
        /// get its numeric code.
        /// </summary>
        private string voucherTypeSelected;
        /// <summary>
        /// Semicolon-separated status names. Search looks each one up in StatusList.
        /// </summary>
        private string statusSelected;
        private string telephone;
        private DataTable importListSizeGroup;
        private voucherGiftVO selectedVoucher;
        /// <summary>
        /// Progress text shown while export or import runs, written as "0%", "0 %" or a rounded
        /// percentage from CheckData.
        /// </summary>
        private string percentProgress;
        private Thread newExportThread;
        /// <summary>
        /// Rows of the page currently shown. Each page load clears it and fills it again, so it
        /// never holds more than one page.
        /// </summary>
        private BindableCollection<voucherGiftVO> listVoucherImport;
        private BindableCollection<typeVO> voucherTypeList;
        private BindableCollection<inventoryVO> counterList;
        /// <summary>
        /// Semicolon-separated store codes. Search passes them to the service as they are, with no
        /// lookup.
        /// </summary>
        private string counterSelected;
        private BindableCollection<typeVO> statusList;
        private bool _info;
        /// <summary>
        /// Supplies the column names of the export table built by ConvertVoucherToTable.
        /// </summary>
        private VoucherConstant constant = new VoucherConstant();
        /// <summary>
        /// Exact pattern that import date cells must match: two-digit day, two-digit month and
        /// four-digit year, separated by slashes.
        /// </summary>
        private string FORMAT_DATE = "dd/MM/yyyy";

        public DateTime? ValidFrom
        {
            get { return validFrom; }
            set
            {
                validFrom = value;
                NotifyOfPropertyChange(() => ValidFrom);
            }
        }

        public DateTime? ValidTo
        {
            get { return validTo; }
            set
            {
                validTo = value;
                NotifyOfPropertyChange(() => ValidTo);
            }
        }

        public string SerialNo
        {
            get { return serialNo; }
            set
            {
                serialNo = value;
                NotifyOfPropertyChange(() => SerialNo);
            }
        }

        public string VoucherName
        {
            get { return voucherName; }
            set
            {
                voucherName = value;
                NotifyOfPropertyChange(() => VoucherName);
            }
        }

        public string VoucherTypeSelected
        {
            get { return voucherTypeSelected; }
            set
            {
                voucherTypeSelected = value;
                NotifyOfPropertyChange(() => VoucherTypeSelected);
            }
        }

        public string StatusSelected
        {
            get { return statusSelected; }
            set
            {
                statusSelected = value;
                NotifyOfPropertyChange(() => StatusSelected);
            }
        }

        public string Telephone
        {
            get { return telephone; }
            set
            {
                telephone = value;
                NotifyOfPropertyChange(() => Telephone);
            }
        }

        public DataTable ImportListSizeGroup
        {
            get { return importListSizeGroup; }
            set
            {
                importListSizeGroup = value;
                NotifyOfPropertyChange("ImportListSizeGroup");
            }
        }

        public voucherGiftVO SelectedVoucher
        {
            get { return selectedVoucher; }
            set
            {
                selectedVoucher = value;
                NotifyOfPropertyChange(() => SelectedVoucher);
            }
        }

        public string PercentProgress
        {
            get
            {
                return percentProgress;
            }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange("PercentProgress");
            }
        }

        public BindableCollection<voucherGiftVO> ListVoucherImport
        {
            get { return listVoucherImport; }
            set
            {
                listVoucherImport = value;
                NotifyOfPropertyChange(() => ListVoucherImport);
            }
        }

        public BindableCollection<typeVO> VoucherTypeList
        {
            get
            {
                return voucherTypeList;
            }
            set
            {
                voucherTypeList = value;
                NotifyOfPropertyChange(() => VoucherTypeList);
            }
        }

        public BindableCollection<inventoryVO> CounterList
        {
            get
            {
                return counterList;
            }
            set
            {
                counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        public string CounterSelected
        {
            get { return counterSelected; }
            set
            {
                counterSelected = value;
                NotifyOfPropertyChange(() => CounterSelected);
            }
        }

        public BindableCollection<typeVO> StatusList
        {
            get
            {
                return statusList;
            }
            set
            {
                statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        /// <summary>
        /// When the guard is false the page number stays as it is, but the current page is still
        /// fetched again.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }

            LoadVoucherList();
        }

        /// <summary>
        /// Moves back one page only when the current page is above 1, and then reloads whatever
        /// page is selected.
        /// </summary>
        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }

            LoadVoucherList();
        }

        /// <summary>
        /// Moves forward only while the current page is below MAX_PAGE, and then reloads the
        /// selected page.
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
            }

            LoadVoucherList();
        }

        /// <summary>
        /// Jumps to MAX_PAGE when a later page exists, and then reloads the selected page.
        /// </summary>
        public void GoLast()
        {
            if (CanGoLast)
            {
                PageSelected = MAX_PAGE;
            }

            LoadVoucherList();
        }

        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            set
            {
                // Every change also raises change notices for the four CanGo properties, because
                // each of them is computed from this value.
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        private bool _comboboxLoad;
        /// <summary>
        /// Enables the page combobox. GetPages sets it to true only when at least one record
        /// matched the search.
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
        /// Page count worked out by GetPages from MAX_RECORDS. It stays 0 until the first count
        /// arrives.
        /// </summary>
        int MAX_PAGE = 0;
        long MAX_RECORDS = 0;

        /// <summary>
        /// Holds the page numbers 1 through MAX_PAGE for the combobox. GetAllVoucherList walks this
        /// list to fetch every page for export.
        /// </summary>
        BindableCollection<int> _pageItemsList;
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
        /// True only after the first page, so it is false both on page 1 and in the empty state
        /// where the page is 0.
        /// </summary>
        public bool CanGoFirst
        {
            get
            {
                return PageSelected > 1;
            }
        }

        /// <summary>
        /// Uses the same rule as CanGoFirst, because going back one page is possible exactly when
        /// the current page is not the first.
        /// </summary>
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        /// <summary>
        /// The lower bound matters because GetPages can leave MAX_PAGE at 1 while PageSelected is
        /// 0; without it, Next would be enabled when there are no results.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected < MAX_PAGE && PageSelected > 0;
            }
        }

        /// <summary>
        /// Uses the same rule as CanGoNext, because jumping to the last page is possible exactly
        /// when a later page exists.
        /// </summary>
        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }

        public void GetPages()
        {
            LogUtil.WriteLog("BEGIN GetPages", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                // Counts every record that matches the current criteria. This count decides how
                // many pages exist and how many pages the export fetches.
                MAX_RECORDS = CALDAVIOUnityContainer.Current.GetInstance<ISSMSaleService>().countVoucherGift(_voucherGiftSCO);

                // Rounds up without floating point. For example, with a page size of 20, 41
                // records give 40/20+1 = 3 pages and 40 records give 39/20+1 = 2. With 0 records,
                // integer division gives -1/20 = 0, so MAX_PAGE becomes 1, which is why the empty
                // case below sets the page to 0.
                MAX_PAGE = (int)((MAX_RECORDS - 1) / Constants.MAX_RECORD + 1);
                PageItemsList = new BindableCollection<int>();
                if (MAX_RECORDS > 0)
                {
                    // Each new count sends the view back to page 1 before LoadVoucherList reads
                    // PageSelected.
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
                    // Page 0 makes every CanGo property false and is sent as currentPage by the
                    // next load.
                    PageSelected = 0;
                    this.ComboboxLoad = false;
                }
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (EndpointNotFoundException ex)
            {
                String error = LanguageResource.ServerDisconnect;
                String warning = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(error);
            }
            catch (Exception ex)
            {
                logWriter.Write("End get pages", "General", 2);
                // The Enterprise Library policy named "UI Policy" decides whether the exception is
                // thrown again; when it returns false, the method carries on as if the count had
                // finished.
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetPages", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        #region Constructor

        public DisplayVoucherViewModel()
        {
            // Loads the combobox sources from the services before running the first Search, so the
            // tab opens with page 1 of the unfiltered list already queued.
            LogUtil.WriteLog("BEGIN DisplayVoucherViewModel", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                // The language resource supplies the localized tab title and, in the catch below,
                // the disconnect message.
                xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                this.DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ListVoucher");
                VoucherTypeList = new BindableCollection<typeVO>();
                CounterList = new BindableCollection<inventoryVO>();
                StatusList = new BindableCollection<typeVO>();
                LoadVoucherTypeList();
                LoadStatusList();

                LoadCounterList();
                ComboboxLoad = false;
                // The paging command reloads the page held in PageSelected, so a page picked in
                // the combobox is fetched through the same path as the buttons.
                PagingCmd = new DelegateCommand(LoadVoucherList);
                ListVoucherImport = new BindableCollection<voucherGiftVO>();
                Search();
            }
            catch (Exception ex)
            {
                // A missing endpoint only shows a warning. Every other failure is logged and then
                // passed to the exception policy.
                if (ex is EndpointNotFoundException)
                {
                    DialogHelper.ShowWarningMessage(BriviRen.Framework.LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when display List Voucher, exception{0}", ex.ToString()), "General", 1);
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }

            LogUtil.WriteLog("END DisplayVoucherViewModel", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }
        private void LoadCounterList()
        {
            // Asks for inventories that are not deleted, are of the counter type and belong to the
            // terminal's channel.
            inventorySCO searchCounter = new inventorySCO();
            searchCounter.deleteFlag = false;
            // Each Specified flag tells the proxy serializer to send its value; without it the
            // false delete flag would not be sent.
            searchCounter.deleteFlagSpecified = true;
            searchCounter.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO() { eq = (int)Constants.INVENTORY_TYPE_COUNTER, eqSpecified = true };
            searchCounter.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
            // A null result leaves CounterList empty instead of throwing.
            var counterCollection = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(searchCounter);

            if (counterCollection != null)
            {
                CounterList.AddRange(counterCollection);
            }
        }

        private void LoadVoucherTypeList()
        {
            LogUtil.WriteLog("BEGIN LoadVoucherTypeList", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            // Voucher type entries have a numeric code and a display name. Search maps selected
            // names to codes, and the loads map codes back to names.
            var voucherTypeListCollection = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_TYPE);
            if (voucherTypeListCollection != null)
            {
                VoucherTypeList.AddRange(voucherTypeListCollection);
            }

            LogUtil.WriteLog("END LoadVoucherTypeList", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        private void LoadStatusList()
        {
            LogUtil.WriteLog("BEGIN LoadStatusList", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            // Status entries give Search the name-to-code lookup it uses for StatusSelected.
            var statusListCollection = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.COUPON_GIFT_STATUS);
            if (statusListCollection != null)
            {
                StatusList.AddRange(statusListCollection);
            }

            LogUtil.WriteLog("END LoadStatusList", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Used after a delete or an import to fetch the current page again without recounting the
        /// pages.
        /// </summary>
        private void LoadData()
        {
            LogUtil.WriteLog("BEGIN LoadData", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            LoadVoucherList();
            LogUtil.WriteLog("END LoadData", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        #endregion Constructor

        #region ExportToExcel
        /// <summary>
        /// Export to excel
        /// </summary>
        public void ExportToExcel()
        {
            LogUtil.WriteLog("BEGIN ExportToExcel",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                // The dialog proposes .xlsx. Save_Dialog also turns an .xls name into .xlsx,
                // because the workbook is always written in Open XML format.
                SaveFileDialog save_dlg = new SaveFileDialog()
                {
                    DefaultExt = ".xlsx",
                    Filter = "Excel Workbook (*.xlsx)|*.xlsx"
                };

                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // A cancelled dialog returns before the busy indicator is turned on, so there is
                // nothing to reset.
                if (result == false)
                {
                    return;
                }
                // Busy state and progress are set on the calling thread; the export thread hides
                // the busy indicator when it finishes or fails.
                IsBusy = Visibility.Visible;
                this.PercentProgress = "0%";
                ThreadStart newChampion = delegate ()
                {
                    DoExportVoucher(save_dlg);
                };
                // The export runs on its own thread because it fetches every page from the service
                // one after another.
                newExportThread = new Thread(newChampion);
                newExportThread.Start();
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export size group to excel, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            LogUtil.WriteLog("END ExportToExcel",
                   LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Get the records of one page
        /// </summary>
        /// <param name="pPage"></param>
        /// <returns></returns>
        private List<voucherGiftVO> GetDataWithPageSelected(int pPage)
        {
            LogUtil.WriteLog("BEGIN GetDataWithPageSelected",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            List<voucherGiftVO> list = null;
            try
            {
                // Writes the requested page into the shared criteria. All other filters stay as
                // the last Search left them.
                this._voucherGiftSCO.currentPage = pPage;
                var result = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSaleService>().searchVoucher(this._voucherGiftSCO);
                if (result != null && result.Length > 0)
                {
                    list = new List<voucherGiftVO>();
                    list.AddRange(result);
                    // Fetches the voucher type list again for every page, so an export of N pages
                    // makes N extra lookups.
                    var voucherTypeList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_TYPE);
                    if (voucherTypeList != null)
                    {
                        foreach (var voucher in list)
                        {
                            string vType = "";
                            // The numeric type is turned into text to compare it with the string
                            // codes, so voucherType 2 matches the code "2".
                            vType = voucher.voucherType.ToString();
                            foreach (typeVO type in voucherTypeList)
                            {
                                // The loop does not stop at the first match, so if two entries
                                // share a code the last one wins.
                                if (vType.Equals(type.code))
                                {
                                    voucher.voucherTypeDescription = type.name;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides the busy indicator and throws again, so GetAllVoucherList and then
                // DoExportVoucher handle the failure.
                IsBusy = Visibility.Hidden;
                logWriter.Write(string.Format("Exception when  GetDataWithPageSelected, exception{0}\n{1}",
                    ex.Message, ex.StackTrace), "General", 1);
                throw;
            }
            LogUtil.WriteLog("END GetDataWithPageSelected",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // Returns null, not an empty list, when the page has no rows.
            return list;
        }

        /// <summary>
        /// Collects every page of the current search into one list by calling
        /// GetDataWithPageSelected once for each page number.
        /// </summary>
        private BindableCollection<voucherGiftVO> GetAllVoucherList()
        {
            LogUtil.WriteLog("BEGIN GetAllVoucherList",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            BindableCollection<voucherGiftVO> listAllVoucher = null;
            // An empty page list returns null, which DoExportVoucher reports as having no data.
            if (PageItemsList.Count <= 0)
            {
                return listAllVoucher;
            }
            try
            {
                listAllVoucher = new BindableCollection<voucherGiftVO>();
                for (int i = 0; i < PageItemsList.Count; i++)
                {
                    List<voucherGiftVO> results = GetDataWithPageSelected(PageItemsList[i]);
                    // A page that comes back empty adds nothing, so the result is shorter when
                    // records disappear between the count and the fetch.
                    if (results != null)
                    {
                        listAllVoucher.AddRange(results);
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                logWriter.Write(string.Format("Exception when  GetAllVoucherList, exception{0}\n{1}",
                    ex.Message, ex.StackTrace), "General", 1);
                throw;
            }
            LogUtil.WriteLog("END GetAllVoucherList",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            return listAllVoucher;
        }

        /// <summary>
        /// Export vouchers
        /// </summary>
        /// <param name="save_dlg"></param>
        public void DoExportVoucher(SaveFileDialog save_dlg)
        {
            // Runs on the export thread, so each dialog is posted to the UI dispatcher rather than
            // shown directly.
            LogUtil.WriteLog("BEGIN DoExportSizeGroup",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            try
            {
                DataTable dt = new DataTable();
                BindableCollection<voucherGiftVO> allSizeGroups = GetAllVoucherList();

                // Null from GetAllVoucherList means no pages exist; the user gets the no-data
                // message and no file is written.
                if (allSizeGroups == null)
                {
                    IsBusy = Visibility.Hidden;
                    Action act_info = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
                    };
                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act_info);
                    return;
                }
                dt = ConvertVoucherToTable(allSizeGroups);

                // The template is found beside the running assembly, in its FormatFiles folder.
                string Filesname = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\FormatFiles\\TemplateExportVoucher.xls";

                // The new report workbook and the opened template belong to the same workbook set,
                // so ranges can be copied between them.
                IWorkbookSet workbookset = SpreadsheetGear.Factory.GetWorkbookSet();
                IWorkbook workbook_vnmRpt = workbookset.Workbooks.Add();

                IWorkbook workbook_rev = workbookset.Workbooks.Open(Filesname);
                IWorksheet worksheet_vnm = workbook_vnmRpt.Worksheets[0];
                // The template's named range D_CustomerInfo is the header block; its size decides
                // how many cells are copied.
                IRange namedRange1_vnm = workbook_rev.Names["D_CustomerInfo"].RefersToRange;
                int rowCount_vnm = namedRange1_vnm.RowCount;
                int colCount_vnm = namedRange1_vnm.ColumnCount;
                int  beginRow_vnm = 0;
                int beginCol_vnm = 0;
                // The target is a block of the same size starting at the top-left cell of the
                // report's first sheet.
                IRange vnmRange = worksheet_vnm.Cells[beginRow_vnm, beginCol_vnm, beginRow_vnm +
                                    rowCount_vnm - 1, beginCol_vnm + colCount_vnm - 1];
                // The first copy brings formats and values; the second copies only values onto the
                // same cells.
                namedRange1_vnm.Copy(vnmRange, PasteType.All, PasteOperation.None, false, false);
                namedRange1_vnm.Copy(vnmRange, PasteType.Values, PasteOperation.None, false, false);
                // Defines the same name in the report, pointing at the copied block.
                IRange newVNMRange = workbook_vnmRpt.Names.Add("D_CustomerInfo", "=" + vnmRange.Address).RefersToRange;
                // Data starts on the row below the first template row. NoColumnHeaders leaves out
                // the DataTable's own column names, and InsertCells inserts cells to make room for
                // all the rows.
                worksheet_vnm.Cells[beginRow_vnm + 1, beginCol_vnm,
                                    beginRow_vnm + 2,
                                    beginCol_vnm].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders | SpreadsheetGear.Data.SetDataFlags.InsertCells);
                // Save_Dialog returns 1 when the file is saved and 0 when saving failed and the
                // policy did not throw again.
                var result = Save_Dialog(workbook_vnmRpt, save_dlg);
                if (result == 1)
                {
                    Action act_info = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                    };
                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act_info);
                }
                else if (result == 0)
                {
                    Action act_info = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail);
                    };
                    UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act_info);
                }
                // Progress is set to 100% after either outcome of the save.
                this.PercentProgress = "100%";
                IsBusy = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // Any failure while fetching, building or writing hides the busy indicator and
                // posts a save-failed error before the policy is consulted.
                IsBusy = Visibility.Hidden;
                Action act_error = delegate
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataSavedFail);
                };
                UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act_error);
                logWriter.Write(string.Format("Exception when  exporting size group to excel, exception{0}", ex.ToString()), "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END DoExportSizeGroup",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        public int Save_Dialog(IWorkbook reportWorkbook, SaveFileDialog save_dlg)
        {
            LogUtil.WriteLog("BEGIN Save_Dialog",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                // Only an extension that is exactly ".xls" is changed. For example, "report.xls"
                // becomes "report.xlsx".
                if (Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                }
                // The file is written in Open XML format whatever name the user typed.
                reportWorkbook.SaveAs(save_dlg.FileName, FileFormat.OpenXMLWorkbook);

                return 1;
            }
            catch (Exception ex)
            {
                // Every save error is shown to the user as the file-in-use message.
                IsBusy = Visibility.Hidden;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                Action act_error = delegate
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);
                };
                UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, act_error);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END Save_Dialog",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // Reached only after a failed save that the policy did not throw again.
            return 0;
        }

        public DataTable ConvertVoucherToTable(BindableCollection<voucherGiftVO> pVoucherList)
        {
            LogUtil.WriteLog("BEGIN ConvertVoucherToTable",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            dt.DataTable resultTable = new dt.DataTable();
            try
            {
                var mapList = new Dictionary<string, string>();
                // Builds a lookup from sku to Vietnamese item name for catalog items of item type
                // 1. It fills the Service column of exported vouchers.
                var services = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                var serSCO = new itemSCO();
                serSCO.itemType = 1;
                serSCO.itemTypeSpecified = true;
                var services_ = services.searchItem(serSCO);
                if (services_ != null)
                {
                    // ToDictionary throws if two items share a sku. The catch below then returns
                    // the table as it is at that point, with no columns.
                    mapList = services_.ToDictionary(x => x.sku, x => x.itemNameVn);
                }
                // The order of the added columns is the order of the exported columns. All of them
                // are untyped, so values are stored as given.
                resultTable.Columns.Add(constant.SerialNo);
                resultTable.Columns.Add(constant.VoucherName);
                resultTable.Columns.Add(constant.VoucherType);
                resultTable.Columns.Add(constant.Value);
                resultTable.Columns.Add(constant.ValidFrom);
                resultTable.Columns.Add(constant.ValidTo);
                resultTable.Columns.Add(constant.ExpiredDuration);
                resultTable.Columns.Add(constant.CounterCode);
                resultTable.Columns.Add(constant.CustomerCode);
                resultTable.Columns.Add(constant.CustomerName);
                resultTable.Columns.Add(constant.CustomerTelephone);
                resultTable.Columns.Add(constant.RedeemCustomerCode);
                resultTable.Columns.Add(constant.RedeemCustomerName);
                resultTable.Columns.Add(constant.RedeemCustomerTelephone);
                resultTable.Columns.Add(constant.Service);
                resultTable.Columns.Add(constant.Status);
                resultTable.Columns.Add(constant.EffectedDay);

                for (int i = 0; i < pVoucherList.Count; i++)
                {
                    dt.DataRow dr = resultTable.NewRow();
                    // A null entry still adds a row, with every cell left empty.
                    if (pVoucherList[i] != null)
                    {
                        dr[constant.SerialNo] = pVoucherList[i].voucherGiftCode;
                        // An empty name leaves the cell as DBNull rather than an empty string.
                        if (!string.IsNullOrEmpty(pVoucherList[i].voucherGiftName))
                        {
                            dr[constant.VoucherName] = pVoucherList[i].voucherGiftName;
                        }
                        dr[constant.VoucherType] = pVoucherList[i].voucherTypeDescription;
                        dr[constant.Value] = pVoucherList[i].VoucherValue;
                        dr[constant.ValidFrom] = pVoucherList[i].sValidFrom;
                        dr[constant.ValidTo] = pVoucherList[i].sValidTo;
                        dr[constant.ExpiredDuration] = pVoucherList[i].expiredDuration;
                        dr[constant.CounterCode] = pVoucherList[i].storeCode;
                        dr[constant.CustomerCode] = pVoucherList[i].customerCode;
                        dr[constant.CustomerName] = pVoucherList[i].customerName;
                        dr[constant.CustomerTelephone] = pVoucherList[i].customerPhone;
                        dr[constant.RedeemCustomerCode] = pVoucherList[i].usedCustomerCode;
                        dr[constant.RedeemCustomerName] = pVoucherList[i].usedCustomerName;
                        dr[constant.RedeemCustomerTelephone] = pVoucherList[i].usedCustomerPhone;

                        // Equals(object, object) compares the boxed values, so the Service column
                        // is filled only when status is 2 and the voucher's refSku is a known sku.
                        if (Equals(pVoucherList[i].status, 2))
                        {
                            if (mapList.Count > 0)
                            {
                                if (!string.IsNullOrEmpty(pVoucherList[i].refSku))
                                {
                                    if (mapList.ContainsKey(pVoucherList[i].refSku))
                                    {
                                        dr[constant.Service] = mapList[pVoucherList[i].refSku];
                                    }
                                }
                            }
                        }

                        // The status description column comes from the voucher record itself, not
                        // from StatusList.
                        dr[constant.Status] = pVoucherList[i].statusDescription;
                        dr[constant.EffectedDay] = pVoucherList[i].effectedDay;
                    }
                    resultTable.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when convert customer to table,exception{0}", ex.ToString()), "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ConvertVoucherToTable",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            return resultTable;
        }

        #endregion

        /// <summary>
		/// Clear filter
		/// </summary>
		public void Clear()
        {
            // Resets only the filter fields; the grid and the page list stay unchanged until
            // Search runs.
            LogUtil.WriteLog("BEGIN Clear",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            ValidFrom = null;
            ValidTo = null;
            SerialNo = string.Empty;
            VoucherName = string.Empty;
            Telephone = String.Empty;
            VoucherTypeSelected = null;
            StatusSelected = null;
            CounterSelected = null;
            LogUtil.WriteLog("END Clear",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
		/// Init search
		/// </summary>
		private void InitSearch()
        {
            LogUtil.WriteLog("BEGIN InitSearch",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // A new criteria object on each search makes sure a filter removed since the last
            // search is no longer sent.
            searchVoucherGift = new searchVoucherGift();
            _voucherGiftSCO = new voucherGiftSCO();

            _voucherGiftSCO.serialNo = new BriviRen.WSProxy.WcfSaleService.searchTextVO();
            _voucherGiftSCO.voucherName = new BriviRen.WSProxy.WcfSaleService.searchTextVO();
            _voucherGiftSCO.customerPhone = new BriviRen.WSProxy.WcfSaleService.searchTextVO();
            // Every search is limited to the COUPON_VOUCHER type, whatever filters are set.
            _voucherGiftSCO.type = new BriviRen.WSProxy.WcfSaleService.searchNumberVO() { eqSpecified = true, eq = BriviRen.Framework.Constants.COUPON_VOUCHER };
            _voucherGiftSCO.status = new BriviRen.WSProxy.WcfSaleService.searchNumberVO();
            _voucherGiftSCO.voucherType = new BriviRen.WSProxy.WcfSaleService.searchNumberVO();
            _voucherGiftSCO.createDate = new BriviRen.WSProxy.WcfSaleService.searchDateVO();
            _voucherGiftSCO.expiredDate = new BriviRen.WSProxy.WcfSaleService.searchDateVO();
            // Deleted vouchers are left out; the Specified flag is needed so that the false value
            // is sent.
            _voucherGiftSCO.deleteFlag = false; _voucherGiftSCO.deleteFlagSpecified = true;
            _voucherGiftSCO.currentPage = 1;
            // The page size here must match the one GetPages divides by, or the page count and the
            // fetched pages would not line up.
            _voucherGiftSCO.maxResult = Constants.MAX_RECORD;

            LogUtil.WriteLog("END InitSearch",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
		/// Search
		/// </summary>
		public void Search()
        {
            LogUtil.WriteLog("BEGIN Search",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            // InitSearch runs first, because the filter steps below write into the objects it
            // creates.
            InitSearch();

            // ValidFrom is matched against the creation date as an exact equality, not as a range
            // start.
            if (ValidFrom != null)
            {
                _voucherGiftSCO.createDate.eq = (DateTime)ValidFrom;
                _voucherGiftSCO.createDate.eqSpecified = true;
            }
            // ValidTo is matched against the expiry date as an exact equality.
            if (ValidTo != null)
            {
                _voucherGiftSCO.expiredDate.eq = (DateTime)ValidTo;
                _voucherGiftSCO.expiredDate.eqSpecified = true;
            }
            // Any non-null text is used as a like pattern, including the empty string that Clear
            // leaves behind.
            if (SerialNo != null)
            {
                _voucherGiftSCO.serialNo.like = SerialNo;
            }
            if (VoucherName != null)
            {
                _voucherGiftSCO.voucherName.like = VoucherName;
            }
            if (Telephone != null)
            {
                _voucherGiftSCO.customerPhone.like = Telephone;
            }
            if (VoucherTypeSelected != null && VoucherTypeSelected != "")
            {
                // For example, "Money;Special" splits into two names, and each one is replaced by
                // its code parsed as a number. A name with no match leaves null in that slot of
                // the array.
                var needTranslate = VoucherTypeSelected.Split(';');
                double?[] needTransToIn = new double?[needTranslate.Length];
                for (int i = 0; i < needTranslate.Length; i++)
                {
                    foreach (var type in VoucherTypeList)
                    {
                        if (needTranslate[i].Equals(type.name))
                        {
                            // double.Parse throws if a type code is not numeric, and Search does
                            // not catch that.
                            needTransToIn[i] = double.Parse(type.code);
                            break;
                        }
                    }
                }
                _voucherGiftSCO.voucherType.@in = needTransToIn;
            }

            if (StatusSelected != null && StatusSelected != "")
            {
                // Applies the same name-to-code mapping as the voucher type filter, using
                // StatusList.
                var needTranslate = StatusSelected.Split(';');
                double?[] needTransToIn = new double?[needTranslate.Length];
                for (int i = 0; i < needTranslate.Length; i++)
                {
                    foreach (typeVO type in StatusList)
                    {
                        if (needTranslate[i].Equals(type.name))
                        {
                            needTransToIn[i] = double.Parse(type.code);
                            break;
                        }
                    }
                }
                _voucherGiftSCO.status.@in = needTransToIn;
            }

            if (CounterSelected != null && CounterSelected != "")
            {
                var needTranslate = CounterSelected.Split(';');
                // Store codes need no lookup, so the split parts become the in-list directly.
                _voucherGiftSCO.storeCode = new BriviRen.WSProxy.WcfSaleService.searchTextVO();
                _voucherGiftSCO.storeCode.@in = needTranslate;
            }

            // GetPages must run before the load, because it resets PageSelected to 1, or to 0 when
            // nothing matched, and the load reads that value.
            GetPages();
            LoadVoucherList();
            LogUtil.WriteLog("END Search",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        public void LoadVoucherList()
        {
            LogUtil.WriteLog("BEGIN LoadVoucherList",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            // The busy indicator stays on until the second job below runs.
            IsBusy = Visibility.Visible;
            isSearching = true;
            if (mLoadDataDispatcher == null)
            {
                mLoadDataDispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
            }
            mLoadDataDispatcher.AddJob(new BriviRen.Framework.JobWithoutParam(delegate
            {
                // The page number is read when the job runs, not when it is queued.
                _voucherGiftSCO.currentPage = this.PageSelected;
                ListVoucherImport.Clear();
                var result = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSaleService>().searchVoucher(_voucherGiftSCO);
                if (result != null && result.Length > 0)
                {
                    ListVoucherImport.AddRange(result);
                }
                // Attaches type names the same way GetDataWithPageSelected does, comparing each
                // numeric type as text with the type codes.
                var voucherTypeList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_TYPE);
                if (voucherTypeList != null)
                {
                    foreach (var voucher in ListVoucherImport)
                    {
                        string vType = "";
                        vType = voucher.voucherType.ToString();
                        foreach (typeVO type in voucherTypeList)
                        {
                            if (vType.Equals(type.code))
                            {
                                voucher.voucherTypeDescription = type.name;
                            }
                        }
                    }
                }
                // An empty page, including the page-0 request after a count of zero, posts a
                // data-not-found warning to the UI thread.
                if (ListVoucherImport.Count == 0)
                {
                    Action act_warn = delegate()
                    {
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    };
                    UIDispatcher.BeginInvoke(act_warn);
                }
                LogUtil.WriteLog("END LoadVoucherList",
                LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            }));
            // Queued after the fetch job so that busy state and isSearching are reset once it has
            // been handed over.
            mLoadDataDispatcher.AddJob(new BriviRen.Framework.JobWithoutParam(delegate
            {
                IsBusy = Visibility.Collapsed;
                isSearching = false;
            }));
        }
        #region Security

        /// <summary>
        /// Permission for Import Voucher.
        /// </summary>
        public bool CanImport
        {
            // The permission is checked each time the binding reads this property, through the
            // security service of the base class.
            get
            {
                return securityService.Authorize(ListOperationName_New.I_Voucher);
            }
        }

        /// <summary>
        /// Permission for Delete.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.D_Voucher);
            }
        }

        /// <summary>
        /// Permission for View Voucher List.
        /// </summary>
        public bool CanViewList
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.V_Voucher_L);
            }
        }

        #endregion Security

        #region Import
        private DataTable _itemListTable;
        /// <summary>
        /// Holds the sheet as read by ImportVoucher. DoImport replaces it with the filtered table,
        /// and ExecuteImport converts that table into service objects.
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

        bool _isImport;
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
        /// Import layout loaded lazily from FormatImportVoucher.xml. Its root has a startRow
        /// element and a columns list whose children give the header text and the required, type
        /// and MaxLength attributes.
        /// </summary>
        XmlDocument formatImport;

        jobVO _job;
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
        /// Header of the column that FormatDataTable compares with the configured sales
        /// organization value.
        /// </summary>
        readonly String filterName = "Sales Organization";
        List<ErrorImportDTO> errorImportFileList;
        public List<ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            set
            {
                errorImportFileList = value;
            }
        }

        /// <summary>
        /// Shared result flag. FormatDataTable and CheckData set it, DoImport reads it to choose a
        /// path, and DoImport stores ExecuteImport's result in it.
        /// </summary>
        bool success = true;
        /// <summary>
        /// Name of the first worksheet, copied into every error row for the error dialog.
        /// </summary>
        private string sheetName = string.Empty;
        public void ImportVoucher()
        {
            LogUtil.WriteLog("BEGIN ImportVoucher", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                OpenFileDialog open_dlg = new OpenFileDialog()
                {
                    DefaultExt = ".xlsx;.xls",
                    Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx"
                };

                bool? result = DialogHelper.ShowOpenFileDialog(open_dlg);
                App._fpreset();
                // The file is read on the UI thread; only validation and sending run on the import
                // thread.
                if (result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!File.Exists(open_dlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(open_dlg.FileName);

                    if (formatImport == null)
                    {
                        LoadFormatImport();
                    }
                    XmlElement root = formatImport.DocumentElement;
                    // TryParse writes 0 into startRow when it fails, which is why the value is set
                    // back to 1 afterward.
                    int startRow = 1;
                    XmlElement startRowNode = root["startRow"];
                    if (startRowNode != null && root != null && !Int32.TryParse(startRowNode.InnerText, out startRow))
                    {
                        startRow = 1;
                    }
                    int UsedRows = workbook.Worksheets[0].UsedRange.RowCount;
                    int UsedColumns = workbook.Worksheets[0].UsedRange.ColumnCount;
                    sheetName = workbook.Worksheets[0].Name;
                    // startRow is one-based, so startRow 1 gives a range that starts at row index
                    // 0. GetDataTable turns the first row of the range into column names, and the
                    // rest become data rows.
                    IRange range = workbook.Worksheets[0].Range[startRow - 1, 0, UsedRows - 1, UsedColumns - 1];
                    // FormattedText gives each cell as displayed text, which is why CheckData
                    // parses dates and numbers from strings.
                    ItemListTable = range.GetDataTable(GetDataFlags.FormattedText);
                    IsBusy = Visibility.Visible;
                    PercentProgress = "0 %";
                    // Validation and the service call run on a new thread while the busy indicator
                    // shows progress.
                    Thread t = new Thread(() => DoImport());
                    t.Start();
                    LogUtil.WriteLog("END ImportVoucher", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()),
                    "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void DeleteVoucher()
        {
            LogUtil.WriteLog("BEGIN DeleteVoucher", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            String confirmMessage = LanguageResource.DeleteCommonMessage;
            String caption = LanguageResource.ConfirmMessage;
            // Nothing happens unless the user confirms, and the permission check runs only after
            // that.
            var result = DialogHelper.ShowMessage(confirmMessage, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    CheckPermission(ListOperationName_New.D_Voucher);
                    // With no voucher selected, a confirmed delete does nothing and sets no
                    // status.
                    if (SelectedVoucher != null)
                    {
                        var service = CALDAVIOUnityContainer.Current.GetInstance<IPromotionService>();
                        service.DeleteVoucher(SelectedVoucher.voucherGiftId);
                        // The list is reloaded only after a successful delete.
                        LoadData();
                        CurrentTaskStatus = LanguageResource.Success;
                    }
                }
                catch (FaultException<BriviRen.WSProxy.WcfPromotionService.BusinessException> ex)
                {
                    // Only business faults from the promotion service are caught here; the
                    // translated error text gets the voucher code as its placeholder.
                    DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode)), SelectedVoucher.voucherGiftCode));
                }
            }
            LogUtil.WriteLog("END DeleteVoucher", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        protected void DoImport()
        {
            LogUtil.WriteLog("BEGIN DoImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                // Filtering must come first, because CheckData and GetObject work on the filtered
                // rows, and GetLineRow relies on the removeLines array that it fills.
                ItemListTable = FormatDataTable(ItemListTable);
                // CheckData is skipped when formatting failed, so the invalid-format path is taken
                // with the old error list left untouched.
                if (success)
                    ErrorImportFileList = CheckData(ItemListTable);

                if (!success)
                {
                    XmlDataProvider l_xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                    Action act_invalidformat = delegate ()
                    {
                        DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("InvalidFormat"));

                    };
                    UIDispatcher.BeginInvoke(act_invalidformat);
                    ItemListTable = new DataTable();
                    IsBusy = Visibility.Collapsed;
                    return;
                }
                else
                {
                    // Any validation error stops the import before the service is called and shows
                    // every error in one dialog.
                    if (ErrorImportFileList.Count > 0)
                    {
                        Action act_error = delegate ()
                        {
                            MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                        };
                        UIDispatcher.BeginInvoke(act_error);
                        IsBusy = Visibility.Collapsed;
                        return;
                    }
                    else
                    {
                        // When the filter removed every row, for example because none belongs to
                        // the configured sales organization, the user gets data-not-found instead
                        // of an empty import.
                        if (ItemListTable.Rows.Count == 0)
                        {
                            Action act_err = delegate
                            {
                                DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                            };
                            UIDispatcher.BeginInvoke(act_err);
                            IsBusy = Visibility.Collapsed;
                            return;
                        }
                        // The service result replaces the shared flag. A failed import has already
                        // shown its own dialog inside ExecuteImport.
                        success = ExecuteImport();
                        if (success)
                        {
                            Action act_done = delegate
                            {
                                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_IMP_005"));
                            };
                            UIDispatcher.BeginInvoke(act_done);
                        }
                        IsBusy = Visibility.Collapsed;
                        CurrentTaskStatus = LanguageResource.Completed;
                        // Reloads the current page, so newly imported vouchers appear only if they
                        // fall on that page.
                        LoadData();
                    }
                }

            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                String error = LanguageResource.GetLanguage("ExcelException");
                Action act_error = delegate ()
                {
                    DialogHelper.ShowErrorMessage(error);
                };
                UIDispatcher.BeginInvoke(act_error);
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()),
                    "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END DoImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        public List<ErrorImportDTO> CheckData(DataTable dt)
        {
            LogUtil.WriteLog("BEGIN CheckData", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            List<ErrorImportDTO> errorListDTO = new List<ErrorImportDTO>();
            try
            {
                this.PercentProgress = "0 %";
                XmlElement root = formatImport.DocumentElement;

                if (root != null)
                {
                    // Unlike ImportVoucher, a missing or non-numeric startRow throws here, which
                    // sets success to false in the catch.
                    int startRow = Int32.Parse(root["startRow"].InnerText);
                    XmlNodeList nodChilds = root["columns"].ChildNodes;
                    double percent = 0;

                    ErrorImportDTO err;
                    // Compares the first column of each non-empty row with every later row. For
                    // example, if rows 0 and 3 share a code, the error is reported at row 3, and
                    // row 0 is not reported.
                    for (int j = 0; j < dt.Rows.Count - 1; j++)
                    {
                        err = new ErrorImportDTO();
                        if (!String.IsNullOrEmpty(dt.Rows[j][0].ToString()))
                        {
                            for (int i = j + 1; i < dt.Rows.Count; i++)
                            {
                                err = new ErrorImportDTO();
                                if (dt.Rows[j][0].ToString().Equals(dt.Rows[i][0].ToString()))
                                {
                                    err.ErrorImport = true;
                                    err.ColError = nodChilds[0].InnerText;
                                    err.SheetName = sheetName;
                                    err.Sheet = 0;
                                    // Error rows are given as spreadsheet row numbers. The table
                                    // index is zero-based, and startRow is the header row that
                                    // GetDataTable used for column names. Example: with startRow
                                    // 1, original row 0 is sheet row 2. GetLineRow maps the
                                    // table index back to the row before FormatDataTable
                                    // removed any rows.
                                    err.RowError = GetLineRow(i) + startRow + 1;
                                    err.ErrorCode = ImportErrorCode.DUPLICATED;
                                    errorListDTO.Add(err);
                                }
                            }
                        }
                    }

                    // Checks column by column, following the order of the nodes in the format
                    // file.
                    for (int j = 0; j < nodChilds.Count; j++)
                    {
                        err = new ErrorImportDTO();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Every column node must have a required attribute. An empty required
                            // cell gets a REQUIRED error, and continue skips the type checks for
                            // that cell.
                            if (nodChilds[j].Attributes["required"].Value == "true")
                            {
                                err = new ErrorImportDTO();
                                if (string.IsNullOrEmpty(dt.Rows[i][nodChilds[j].InnerText].ToString()))
                                {
                                    err.ErrorImport = true;
                                    err.SheetName = sheetName;
                                    err.Sheet = 0;
                                    err.RowError = GetLineRow(i) + startRow + 1;
                                    err.ColError = nodChilds[j].InnerText;
                                    err.ErrorCode = ImportErrorCode.REQUIRED;
                                    errorListDTO.Add(err);
                                    continue;
                                }
                            }

                            if (nodChilds[j].Attributes["type"].Value != "string")
                            {
                                bool parseResult = true;
                                err = new ErrorImportDTO();
                                switch (nodChilds[j].Attributes["type"].Value)
                                {
                                    case "date":
                                        // Blank dates pass here; only a non-blank date must match
                                        // FORMAT_DATE exactly in the current culture.
                                        if (string.IsNullOrWhiteSpace(dt.Rows[i][nodChilds[j].InnerText].ToString().Trim()))
                                            break;
                                        try
                                        {
                                            DateTime.ParseExact(dt.Rows[i][nodChilds[j].InnerText].ToString().Trim(), FORMAT_DATE, null);
                                        }
                                        catch
                                        {
                                            parseResult = false;
                                            err.ErrorCode = ImportErrorCode.INVALID_DATE_TIME;
                                            err.ColError = nodChilds[j].InnerText;
                                            err.ErrorDescription = string.Format(BriviRen.Language.LanguageManager.GetResource("IMPORT_" + err.ErrorCode), err.ColError, FORMAT_DATE);
                                        }
                                        break;
                                    case "VoucherValue":
                                        // Type 4 rows skip the numeric check, because GetObject
                                        // reads that column as a refSku, not as an amount. The
                                        // row's type is read from the "Voucher Type" column by its
                                        // fixed header name.
                                        if (this.ParseVoucherType(dt.Rows[i]["Voucher Type"].ToString()) == 4)
                                            break;
                                        decimal fl;
                                        parseResult = decimal.TryParse(dt.Rows[i][nodChilds[j].InnerText].ToString(), out fl);
                                        if (!parseResult)
                                            err.ErrorCode = ImportErrorCode.INVALID_NUMERIC;
                                        break;
                                    case "VoucherType":
                                        // The type must be one of the exact names accepted by
                                        // ParseVoucherType.
                                        if (this.ParseVoucherType(dt.Rows[i][nodChilds[j].InnerText].ToString()) == -1)
                                        {
                                            parseResult = false;
                                            err.ErrorCode = ImportErrorCode.INCORRECTFORMAT;
                                        }
                                        break;
                                    case "StatusType":
                                        // The status must be one of the exact names accepted by
                                        // ParseVoucherStatus.
                                        if (this.ParseVoucherStatus(dt.Rows[i][nodChilds[j].InnerText].ToString()) == -1)
                                        {
                                            parseResult = false;
                                            err.ErrorCode = ImportErrorCode.INCORRECTFORMAT;
                                        }
                                        break;
                                    case "int":
                                        // An int cell that is filled must parse as Int32. When it
                                        // is blank, both Valid From and Valid To must be filled;
                                        // for example, a blank duration with Valid To empty gives
                                        // INVALID_GROUP_DATE.
                                        string from = dt.Rows[i]["Valid From"].ToString();
                                        string to = dt.Rows[i]["Valid To"].ToString();
                                        string cellText = dt.Rows[i][nodChilds[j].InnerText].ToString();
                                        if (!string.IsNullOrWhiteSpace(cellText))
                                        {
                                            int outVal = 0;
                                            if (!Int32.TryParse(cellText, out outVal))
                                            {
                                                parseResult = false;
                                                err.ErrorCode = ImportErrorCode.INVALID_NUMERIC;
                                            }
                                        }
                                        else
                                        {
                                            if (string.IsNullOrWhiteSpace(from) || string.IsNullOrWhiteSpace(to))
                                            {
                                                parseResult = false;
                                                err.ErrorCode = ImportErrorCode.INVALID_GROUP_DATE;
                                            }
                                        }
                                        break;
                                }
                                // A new error object was created before the switch, so an error
                                // code set by a case is kept here.
                                if (!parseResult)
                                {
                                    err.ErrorImport = true;
                                    err.SheetName = sheetName;
                                    err.Sheet = 0;
                                    err.RowError = GetLineRow(i) + startRow + 1;
                                    err.ColError = nodChilds[j].InnerText;
                                    errorListDTO.Add(err);
                                }
                            }
                            else
                            {
                                // An empty or non-numeric MaxLength leaves maxLength at 0, which
                                // turns the length check off. For example, with MaxLength 50, a
                                // 51-character cell gets INCORRECTFORMAT.
                                if (!string.IsNullOrEmpty(nodChilds[j].Attributes["MaxLength"].Value))
                                {
                                    int maxLength = 0;
                                    Int32.TryParse(nodChilds[j].Attributes["MaxLength"].Value, out maxLength);
                                    if (maxLength > 0 && dt.Rows[i][nodChilds[j].InnerText] != null && !string.IsNullOrEmpty(dt.Rows[i][nodChilds[j].InnerText].ToString()) && dt.Rows[i][nodChilds[j].InnerText].ToString().Length > maxLength)
                                    {
                                        err = new ErrorImportDTO();
                                        err.ErrorCode = ImportErrorCode.INCORRECTFORMAT;
                                        err.ErrorImport = true;
                                        err.SheetName = sheetName;
                                        err.Sheet = 0;
                                        err.RowError = GetLineRow(i) + startRow + 1;
                                        err.ColError = nodChilds[j].InnerText;
                                        errorListDTO.Add(err);
                                    }
                                }
                            }
                        }
                        if (percent <= 100)
                        {
                            // Progress counts finished columns. For example, with 13 column nodes,
                            // finishing the first gives round(1/13*100) = 8, shown as "8 %".
                            percent = Math.Round(((double)(j + 1) / ((double)nodChilds.Count)) * 100);
                            Action act = delegate
                            {
                                this.PercentProgress = string.Format("{0:0} %", percent.ToString());
                            };
                            UIDispatcher.BeginInvoke(act);
                        }
                    }
                }
                // Set to true only after every check has run, so a thrown exception leaves it
                // false.
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()),
                    "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END CheckData", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return errorListDTO;
        }

        bool[] removeLines;
        public DataTable FormatDataTable(DataTable dt)
        {
            LogUtil.WriteLog("BEGIN FormatDataTable", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Trimmed headers let the lookups by header name match cells that have stray
                    // spaces around their text.
                    dt.Columns[i].ColumnName = dt.Columns[i].ColumnName.Trim();
                }
                // Indexed by original row number, so GetLineRow can count past removed rows.
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                // Rows are kept only if they are not empty and their Sales Organization cell
                // equals this configured value. A sheet without that column throws here, and
                // success becomes false.
                string saleOrgValue = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigSaleOrgValue();
                // Going backward means RemoveAt never shifts a row that has not been checked yet,
                // so i is still the original index when it is written into removeLines.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (Common.ExcelUtility.IsEmtyRow(dt.Rows[i]) || !dt.Rows[i][filterName].ToString().Equals(saleOrgValue))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()),
                    "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END FormatDataTable", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return dt;
        }

        public bool ExecuteImport()
        {
            LogUtil.WriteLog("BEGIN ExecuteImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // This local flag hides the field with the same name; the value reaches the field only
            // through DoImport's assignment.
            bool success = true;
            try
            {
                this.PercentProgress = "0 %";
                this.IsImport = true;
                // GetObject maps the filtered rows to service objects; a cell that fails to parse
                // throws, and the catch below handles it.
                var wsArray = GetObject(ItemListTable).ToArray();

                var service = CALDAVIOUnityContainer.Current.GetInstance<PromotionService>();
                var errorImportVOs = service.importVoucher(wsArray);

                // A non-null error list from the service means the import is reported as failed,
                // and its entries are shown in the error dialog.
                if (errorImportVOs != null)
                {
                    success = false;
                    List<ErrorImportDTO> errorListDTO = new List<ErrorImportDTO>();
                    ErrorImportDTO err = null;
                    string voucherCode = "";
                    foreach (var errorInfo in errorImportVOs)
                    {
                        err = new ErrorImportDTO();
                        err.ColError = errorInfo.fieldName;
                        // Each service error code is translated to a localized message, with the
                        // field name filling its placeholder.
                        voucherCode = string.Format(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(errorInfo.errorCode)), errorInfo.fieldName);
                        err.ErrorDescription = voucherCode;
                        errorListDTO.Add(err);
                    }

                    Action act_error = () => MainView.WindowManager.ShowDialog(new ErrorImportDlgModel(errorListDTO, null));


                    UIDispatcher.BeginInvoke(act_error);
                }
            }
            catch (Exception ex)
            {
                success = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_006"));
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END ExecuteImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return success;
        }

        public List<BriviRen.WSProxy.WcfPromotionService.voucherGiftVO> GetObject(DataTable dt)
        {
            LogUtil.WriteLog("BEGIN GetObject", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            List<BriviRen.WSProxy.WcfPromotionService.voucherGiftVO> listItems = new List<BriviRen.WSProxy.WcfPromotionService.voucherGiftVO>();
            if (formatImport == null)
            {
                LoadFormatImport();
            }
            // Fields are mapped by the position of each column node, from 0 for the code to 12 for
            // the effected day, so the format file must list at least 13 columns in this order.
            XmlNodeList nodChilds = formatImport.DocumentElement["columns"].ChildNodes;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                BriviRen.WSProxy.WcfPromotionService.voucherGiftVO dto = new BriviRen.WSProxy.WcfPromotionService.voucherGiftVO();
                dto.voucherGiftType = 0;
                dto.voucherGiftTypeSpecified = true;
                dto.voucherGiftCode = dt.Rows[i][nodChilds[0].InnerText].ToString().Trim();
                dto.voucherGiftName = dt.Rows[i][nodChilds[1].InnerText].ToString().Trim();
                int voucherType = this.ParseVoucherType(dt.Rows[i][nodChilds[2].InnerText].ToString().Trim());
                dto.voucherType = voucherType;
                // For type 4 the value column holds a sku, stored as refSku; for every other type
                // it must be a decimal amount.
                if (voucherType != 4)
                {
                    dto.voucherValue = decimal.Parse(dt.Rows[i][nodChilds[3].InnerText].ToString());
                    dto.voucherValueSpecified = true;
                }
                else
                {
                    dto.refSku = dt.Rows[i][nodChilds[3].InnerText].ToString().Trim();
                }

                string validFrom = dt.Rows[i][nodChilds[4].InnerText].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(validFrom))
                {
                    dto.validFrom = DateTime.ParseExact(validFrom, FORMAT_DATE, null);
                    dto.validFromSpecified = true;
                }
                // The variable is reused for the Valid To column, index 5.
                validFrom = dt.Rows[i][nodChilds[5].InnerText].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(validFrom))
                {
                    dto.validTo = DateTime.ParseExact(validFrom, FORMAT_DATE, null);
                    dto.validToSpecified = true;
                }
                // A blank store code leaves storeCode unset instead of sending an empty string.
                string storeCode = dt.Rows[i][nodChilds[6].InnerText].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(storeCode))
                {
                    dto.storeCode = storeCode;
                }
                dto.customerCode = dt.Rows[i][nodChilds[7].InnerText].ToString().Trim();
                dto.customerName = dt.Rows[i][nodChilds[8].InnerText].ToString().Trim();
                dto.customerPhone = dt.Rows[i][nodChilds[9].InnerText].ToString().Trim();
                dto.status = this.ParseVoucherStatus(dt.Rows[i][nodChilds[10].InnerText].ToString().Trim());
                string expiredDuration = dt.Rows[i][nodChilds[11].InnerText].ToString();
                if (!string.IsNullOrWhiteSpace(expiredDuration))
                {
                    dto.expiredDuration = int.Parse(expiredDuration.Trim());
                    dto.expiredDurationSpecified = true;
                }

                // A voucher imported as redeemed copies its customer into the fields for the
                // customer who used it.
                if (dto.status == BriviRen.Framework.Constants.VOUCHER_STATUS_REDEEM)
                {
                    dto.usedCustomerCode = dto.customerCode;
                    dto.usedCustomerName = dto.customerName;
                    dto.usedCustomerPhone = dto.customerPhone;
                }

                if (!string.IsNullOrWhiteSpace(dt.Rows[i][nodChilds[12].InnerText].ToString()))
                {
                    dto.effectedDay = int.Parse(dt.Rows[i][nodChilds[12].InnerText].ToString());

                }
                // The Specified flag is set even when the cell is blank, so 0 is sent in that
                // case.
                dto.effectedDaySpecified = true;

                listItems.Add(dto);
            }

            return listItems;
        }

        private int ParseVoucherType(string voucherType)
        {
            LogUtil.WriteLog("BEGIN ParseVoucherType", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // Names must match exactly, including case and spacing, so "money" returns -1.
            if ("Money".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_AMOUNT;
            }
            else if ("Discount Percent".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_PERCENT;
            }
            else if ("Service Money".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_SERVICE_AMOUNT;
            }
            else if ("Service Minutes".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_SERVICE_DURATION;
            }
            else if ("Special".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_SPECIAL;
            }
            else if ("Service Card".Equals(voucherType))
            {
                return BriviRen.Framework.Constants.VOUCHER_SERVICE_CARD;
            }
            LogUtil.WriteLog("END ParseVoucherType", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return -1;
        }

        private int ParseVoucherStatus(string voucherStatus)
        {
            LogUtil.WriteLog("BEGIN ParseVoucherStatus", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // Only these three exact names are accepted; anything else returns -1, which CheckData
            // reports as INCORRECTFORMAT.
            if ("Issued".Equals(voucherStatus))
            {
                return BriviRen.Framework.Constants.VOUCHER_STATUS_ISSUED;
            }
            else if ("Open".Equals(voucherStatus))
            {
                return BriviRen.Framework.Constants.VOUCHER_STATUS_OPEN;
            }
            else if ("Redeem".Equals(voucherStatus))
            {
                return BriviRen.Framework.Constants.VOUCHER_STATUS_REDEEM;
            }
            LogUtil.WriteLog("END ParseVoucherStatus", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return -1;
        }
        private void LoadFormatImport()
        {
            LogUtil.WriteLog("BEGIN LoadFormatImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            try
            {
                formatImport = new XmlDocument();
                string parentDirPath = Directory.GetCurrentDirectory();
                // The path is built from the process's current directory, not from the assembly
                // folder that the export template uses.
                string filepath = parentDirPath + "/FormatFiles/FormatImportVoucher.xml";
                formatImport.Load(Directory.GetCurrentDirectory() + "/FormatFiles/FormatImportVoucher.xml");
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when load xml template,exception{0}", ex.ToString()),
                    "General", 1);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END LoadFormatImport", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
        }

        private int GetLineRow(int idRow)
        {
            LogUtil.WriteLog("BEGIN GetLineRow", LogCategory.POS, System.Diagnostics.TraceEventType.Information);
            // Maps an index in the filtered table back to its original index. For example, with
            // removeLines false, true, false, index 1 returns 2. It returns -1 when
            // FormatDataTable has not run or the index is beyond the kept rows.
            if (removeLines != null && removeLines.Count() > 0)
            {
                int rowid = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (!removeLines[i])
                    {
                        // rowid counts kept rows, so it reaches idRow exactly at the original
                        // index of that row.
                        rowid = rowid + 1;
                    }
                    if (rowid == idRow)
                    {
                        return i;
                    }
                }
                return -1;
            }
            LogUtil.WriteLog("END GetLineRow", LogCategory.POS, System.Diagnostics.TraceEventType.Information);

            return -1;
        }
        #endregion
    }
}
