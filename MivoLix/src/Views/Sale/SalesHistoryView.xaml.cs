/*
 * Backs a sales-history tab that searches sale receipts by date range, cashier, BA, counter,
 * status and minimum totals. On the first Loaded call it reads permissions and the terminal
 * channel, loads counters and then staff, builds the paging helper and runs an initial search.
 * Search builds one saleReceiptSCO from the filter properties on a new thread, fetches summary
 * totals through the sale service, then hands the same criteria to PagingObject, whose Change
 * callback fills ListItem. Export reruns the criteria without paging and writes every receipt into
 * a spreadsheet template. Loaded must run before Search or LoadData, because it creates
 * PagingObject and ListCounter.
 */
using DevExpress.Spreadsheet;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using Microsoft.Win32;
using BriviRen.Language;
using System.Windows;
using DevExpress.Spreadsheet;
using MivoLix.Views.Common;
using System.Windows.Threading;
using Caliburn.Micro;
using Framework = BriviRen.Framework;
using Services = BriviRen.Services;
using Security = BriviRen.Security;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The dataService inherited from the base type supplies the summary totals and the unpaged
    /// export query, while PagingObject fetches pages through the named search and count
    /// operations.
    /// </summary>
    public class SalesHistoryViewModel : MDITabViewBase<Services.SaleServices.ISSMSaleService>
    {
        #region Constructor

        /// <summary>
        /// HasData starts false so that the first Loaded call performs the one-time setup.
        /// </summary>
        public SalesHistoryViewModel()
        {
            IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_history.png";
            HasData = false;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Set in Loaded from the terminal channel; exactly one of PharmacyModeV and RetailModeV is
        /// Visible at a time.
        /// </summary>
        private bool pharmacyMode;

        /// <summary>
        /// Both are plain auto-properties with no change notification, so Loaded raises
        /// NotifyOfPropertyChange by hand after assigning them.
        /// </summary>
        public bool CanExport { get; set; }
        public bool ViewAllReceipt { get; set; }

        /// <summary>
        /// Computed from pharmacyMode with no backing field, so whoever changes pharmacyMode must
        /// notify both PharmacyModeV and RetailModeV.
        /// </summary>
        public Visibility PharmacyModeV
        {
            get
            {
                if (pharmacyMode) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public Visibility RetailModeV
        {
            get
            {
                if (!pharmacyMode) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        private PagingFunction<saleReceiptVO, Services.SaleServices.ISSMSaleService, saleReceiptSCO> pagingObj;

        /// <summary>
        /// Contain the query result
        /// </summary>
        public PagingFunction<saleReceiptVO, Services.SaleServices.ISSMSaleService, saleReceiptSCO> PagingObject
        {
            get { return pagingObj; }
            set
            {
                pagingObj = value;
                NotifyOfPropertyChange(() => PagingObject);
            }
        }

        private DateTime _start;
        /// <summary>
        /// StartDate and EndDate become the inclusive ge/le bounds on createdDate, sent as set with
        /// their time of day included.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
                NotifyOfPropertyChange(() => StartDate);
            }
        }

        private DateTime _end;
        public DateTime EndDate
        {
            get
            {
                return _end;
            }

            set
            {
                _end = value;
                NotifyOfPropertyChange(() => EndDate);
            }
        }

        /// <summary>
        /// Cashier Code. Object = staffVO
        /// </summary>
        private IList _cashier;
        /// <summary>
        /// GetSCO casts every item to staffVO and sends their Code values as the cashier filter;
        /// items of any other type throw InvalidCastException. Null sends no cashier filter.
        /// </summary>
        public IList Cashier
        {
            get
            {
                return _cashier;
            }

            set
            {
                _cashier = value;
                NotifyOfPropertyChange(() => Cashier);
            }
        }

        /// <summary>
        /// Business Assistant Code. Object = staffVO
        /// </summary>
        private IList _ba;
        /// <summary>
        /// Items are cast to staffVO; a null or empty list adds no BA filter.
        /// </summary>
        public IList BA
        {
            get
            {
                return _ba;
            }

            set
            {
                _ba = value;
                NotifyOfPropertyChange(() => BA);
            }
        }

        private IList _counter;
        /// <summary>
        /// Items are cast to inventoryVO and their Code values are sent. When this is null, GetSCO
        /// falls back to every counter in ListCounter instead.
        /// </summary>
        public IList Counter
        {
            get
            {
                return _counter;
            }

            set
            {
                _counter = value;
                NotifyOfPropertyChange(() => Counter);
            }
        }

        private IList _receipts;
        /// <summary>
        /// Holds typeVO items whose code strings are converted to doubles for the status filter.
        /// Loaded preselects the status with Code "0"; Clear sets it to null, which removes the
        /// status filter.
        /// </summary>
        public IList Receipts
        {
            get
            {
                return _receipts;
            }

            set
            {
                _receipts = value;
                NotifyOfPropertyChange(() => Receipts);
            }
        }

        /// <summary>
        /// Giá trị so sánh tổng số lượng bán trong hóa đơn, kết hợp lọc all
        /// </summary>
        private decimal? _totalUnit;
        /// <summary>
        /// When set, it is converted to double and sent as a lower bound (ge) on totalUnit; null
        /// leaves the criterion out.
        /// </summary>
        public decimal? TotalUnit
        {
            get
            {
                return _totalUnit;
            }

            set
            {
                _totalUnit = value;
                NotifyOfPropertyChange(() => TotalUnit);
            }
        }

        /// <summary>
        /// Giá trị so sánh tổng thành tiền bán trong hóa đơn, kết hợp lọc all
        /// </summary>
        private decimal? _totalValue;
        /// <summary>
        /// Handled like TotalUnit: a non-null value becomes a ge bound on totalValue.
        /// </summary>
        public decimal? TotalValue
        {
            get
            {
                return _totalValue;
            }

            set
            {
                _totalValue = value;
                NotifyOfPropertyChange(() => TotalValue);
            }
        }

        /// <summary>
        /// Collection of Sale History
        /// </summary>
        private BindableCollection<saleReceiptVO> _listItem;
        /// <summary>
        /// Replaced by a new collection for each non-empty page and cleared when a page comes back
        /// empty.
        /// </summary>
        public BindableCollection<saleReceiptVO> ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// For display the selected row in grid
        /// </summary>
        private saleReceiptVO _selecteRow;
        /// <summary>
        /// Bound to the grid's current row and read by OnMouseClick to open that receipt.
        /// </summary>
        public saleReceiptVO SelectedRows
        {
            get
            {
                return _selecteRow;
            }

            set
            {
                _selecteRow = value;
                NotifyOfPropertyChange(() => SelectedRows);
            }
        }

        private long _totalTransaction;
        /// <summary>
        /// TotalTransaction, TotalQuantity and TotalAmount summarise every receipt matching the
        /// criteria, not just the current page. SearchAsync assigns them from the search thread.
        /// </summary>
        public long TotalTransaction
        {
            get
            {
                return _totalTransaction;
            }

            set
            {
                _totalTransaction = value;
                NotifyOfPropertyChange(() => TotalTransaction);
            }
        }

        private int _totalQuantity;
        public int TotalQuantity
        {
            get
            {
                return _totalQuantity;
            }

            set
            {
                _totalQuantity = value;
                NotifyOfPropertyChange(() => TotalQuantity);
            }
        }

        private decimal _totalAmount;
        public decimal TotalAmount
        {
            get
            {
                return _totalAmount;
            }

            set
            {
                _totalAmount = value;
                NotifyOfPropertyChange(() => TotalAmount);
            }
        }

        private BindableCollection<inventoryVO> _listCounter;
        /// <summary>
        /// Filled by LoadCounter. It is the default counter filter in GetSCO and the source of
        /// counter codes for LoadStaff on counter terminals.
        /// </summary>
        public BindableCollection<inventoryVO> ListCounter
        {
            get
            {
                return _listCounter;
            }

            set
            {
                _listCounter = value;
                NotifyOfPropertyChange(() => ListCounter);
            }
        }

        private BindableCollection<staffVO> _listStaff;
        /// <summary>
        /// Sorted by lastName; it keeps its previous value when the service returns null.
        /// </summary>
        public BindableCollection<staffVO> ListStaff
        {
            get
            {
                return _listStaff;
            }

            set
            {
                _listStaff = value;
                NotifyOfPropertyChange(() => ListStaff);
            }
        }
        #endregion Properties

        #region Method

        /// <summary>
        /// The HasData guard makes the setup run only once per view-model instance. The order
        /// matters: ViewAllReceipt must be set before LoadCounter reads it, LoadCounter must fill
        /// ListCounter before LoadStaff uses it, and PagingObject must exist before Search.
        /// </summary>
        public void Loaded(object obj)
        {
            ViewPage = (obj as SalesHistoryView);
            if (!HasData)
            {
                CanExport = HavePermission(ListOperationName_New.E_Sales_History);
                NotifyOfPropertyChange(() => CanExport);
                ViewAllReceipt = HavePermission(ListOperationName_New.R_Daily_Sales_All);
                NotifyOfPropertyChange(() => ViewAllReceipt);

                // A channel equal to "P" switches on pharmacy mode. Both visibilities are notified
                // in either branch, so the view refreshes from its initial state.
                if (Framework.Config.GetInstance.Terminal.Channel.Equals("P"))
                {
                    pharmacyMode = true;
                    NotifyOfPropertyChange(() => PharmacyModeV);
                    NotifyOfPropertyChange(() => RetailModeV);
                }
                else
                {
                    pharmacyMode = false;
                    NotifyOfPropertyChange(() => PharmacyModeV);
                    NotifyOfPropertyChange(() => RetailModeV);
                }

                // Both bounds get the same current moment, time included.
                StartDate = DateTime.Now;
                EndDate = DateTime.Now;

                HasData = true;
                if (BriviRen.Common.MasterData.ReceiptStatus != null)
                {
                    // When the master-data list is missing, Receipts stays null and the first
                    // search has no status filter.
                    Receipts = BriviRen.Common.MasterData.ReceiptStatus.Cast<typeVO>().Where(x => x.Code.Equals("0")).ToList();
                }

                // Constants.MAX_RECORD is the page size; the two strings name the service
                // operations used to fetch a page and to count the matches.
                PagingObject = new PagingFunction<saleReceiptVO, Services.SaleServices.ISSMSaleService, saleReceiptSCO>(Constants.MAX_RECORD, "searchSalesReceipts", "countSalesReceipt");
                // BusyChange drives the IsBusy overlay, and Change delivers each loaded page to
                // PagingObject_Change.
                PagingObject.BusyChange += new BusyChange(BusyChange);
                PagingObject.Change += new SizeChange(PagingObject_Change);
                LoadCounter();
                LoadStaff();

                Search();
            }
        }

        /// <summary>
        /// Builds an inventory query for type 1, not deleted, on the terminal's channel. Without
        /// ViewAllReceipt it limits the query to the current user's counter codes, or leaves it
        /// unrestricted when they are null. With ViewAllReceipt on a counter terminal it limits the
        /// query to the store's brand. If the service can't be resolved, ListCounter is not
        /// assigned.
        /// </summary>
        private void LoadCounter()
        {
            Services.InventoryServices.ISSMInventoryService service = Framework.CALDAVIOUnityContainer.Current.GetInstance<Services.InventoryServices.ISSMInventoryService>();
            if (service != null)
            {
                inventorySCO inventorySCO = new inventorySCO();
                // The braced block below is an ordinary statement block, not an object
                // initializer; it only sets the number filter's fields.
                BriviRen.WSProxy.WcfInventoryService.searchNumberVO inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO();
                {
                    inventoryType.eq = 1;
                    // The *Specified flags follow the XmlSerializer pattern: value-type fields are
                    // serialised only when their Specified flag is true.
                    inventoryType.eqSpecified = true;
                };
                inventorySCO.deleteFlag = false;
                inventorySCO.deleteFlagSpecified = true;
                inventorySCO.inventoryType = inventoryType;
                inventorySCO.channel = Framework.Config.GetInstance.Terminal.Channel;
                if (!ViewAllReceipt)
                {
                    string[] counterCodes = Framework.CALDAVIOUnityContainer.Current.GetInstance<Security.CALDAVIOSecurityService>().CurrentUser.CounterCodes;

                    if (counterCodes != null)
                    {
                        inventorySCO.inventoryCodes = counterCodes;
                    }
                }
                else if (Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    inventorySCO.brandCodes = new string[] { Framework.Config.GetInstance.Store.BrandCode };
                }

                inventoryVO[] resultData = service.searchInventoryBaseInfo(inventorySCO);
                if (resultData != null)
                {
                    // A null result becomes an empty collection, so later Select calls over
                    // ListCounter see no counters rather than null.
                    ListCounter = new BindableCollection<inventoryVO>(resultData);
                }
                else
                {
                    ListCounter = new BindableCollection<inventoryVO>();
                }
            }
        }

        /// <summary>
        /// Queries non-deleted staff with the BA or CM title codes. On counter terminals it limits
        /// them to the counters already in ListCounter, which is why LoadCounter must run first.
        /// </summary>
        private void LoadStaff()
        {
            staffSCO sco = new staffSCO()
            {
                titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                {
                    @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM }
                },
                deleteFlag = false,
                deleteFlagSpecified = true
            };

            if (Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                sco.counterCodes = ListCounter.Select(x => x.inventoryCode).ToArray();
            }

            staffVO[] resultData = Framework.CALDAVIOUnityContainer.Current.GetInstance<Services.UserServices.IUserService>().searchStaffBaseInfo(sco);
            if (resultData != null)
            {
                resultData = resultData.OrderBy(x => x.lastName).ToArray();
                ListStaff = new BindableCollection<staffVO>(resultData);
            }
        }

        /// <summary>
        /// Event when double click the receipt for show detail
        /// </summary>
        public void OnMouseClick()
        {
            // Does nothing when no row is selected.
            if (SelectedRows != null)
                MainView.DisplaySalesReceipt(SelectedRows, true);
        }

        /// <summary>
        /// Each item is cast to saleReceiptVO and copied into a fresh collection. A null or empty
        /// page clears the grid and shows the not-found message.
        /// </summary>
        private void PagingObject_Change(IList list)
        {
            if (list != null && list.Count > 0)
            {
                ListItem = new BindableCollection<saleReceiptVO>(list.Cast<saleReceiptVO>());
            }
            else
            {
                if (ListItem != null)
                    ListItem.Clear();

                DialogHelper.ShowInformationMessage(BriviRen.Language.LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        private void BusyChange(bool isVisible)
        {
            if (isVisible)
                IsBusy = Visibility.Visible;
            else
                IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Resets the filters only; no search runs until Search is called.
        /// </summary>
        public void Clear()
        {
            StartDate = DateTime.Now;
            EndDate = DateTime.Now;
            Cashier = null;
            BA = null;
            Counter = null;
            Receipts = null;
            TotalUnit = null;
            TotalValue = null;
        }

        /// <summary>
        /// Runs SearchAsync on a new foreground thread so the service calls don't block the UI.
        /// Exceptions are caught there and shown through UIDispatcher, because the dialog must open
        /// on the UI thread.
        /// </summary>
        public void Search()
        {
            Thread thread1 = new Thread(new ThreadStart(() =>
            {
                try
                {
                    SearchAsync();
                }
                catch (Exception ex)
                {
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => DialogHelper.ShowErrorMessage(ex.Message)));
                }
            }));
            thread1.Start();

        }
        /// <summary>
        /// Runs synchronously on the caller's thread. It builds the criteria once and uses them for
        /// both the totals and the paging load.
        /// </summary>
        public void SearchAsync()
        {
            saleReceiptSCO sco = GetSCO();
            bool isAllow = true;
            // The totals request is skipped and the totals are zeroed only when exactly one status
            // with a value is selected and that value is 1 or 2. For example, Receipts holding one
            // typeVO with code "2" gives @in = [2.0], so the summary call is skipped. Codes "1"
            // and "2" together give a count of 2, so the call is made.
            if (sco.saleReceiptStatus != null && sco.saleReceiptStatus.@in != null && sco.saleReceiptStatus.@in.Count() == 1 && sco.saleReceiptStatus.@in[0].HasValue)
            {
                if (sco.saleReceiptStatus.@in[0].Value == 2d
                    || sco.saleReceiptStatus.@in[0].Value == 1d)
                {
                    TotalTransaction = 0;
                    TotalQuantity = 0;
                    TotalAmount = 0m;
                    isAllow = false;
                }
            }

            if (isAllow)
            {
                // The answer's totals cover every receipt matching the criteria and are cast to
                // the property types.
                var answer = this.dataService.searchSalesReceiptInfo(sco);
                TotalTransaction = (long)answer.totalTransactions;
                TotalQuantity = (int)answer.totalQuantity;
                TotalAmount = (decimal)answer.totalAmount;
            }


            // The same criteria go to the paging helper; the rows arrive later through
            // PagingObject_Change.
            PagingObject.LoadData(sco);
        }

        /// <summary>
        /// Search and export both call this, so they share one set of filters built from the
        /// current property values.
        /// </summary>
        public saleReceiptSCO GetSCO()
        {
            saleReceiptSCO sco = new saleReceiptSCO();
            sco.createdDate = new BriviRen.WSProxy.WcfSaleService.searchDateVO();
            sco.createdDate.ge = StartDate;
            sco.createdDate.geSpecified = true;
            sco.createdDate.le = EndDate;
            sco.createdDate.leSpecified = true;
            sco.channel = Framework.Config.GetInstance.Terminal.Channel;
            //Cashier
            if (Cashier != null)
            {
                sco.cashierCode = new BriviRen.WSProxy.WcfSaleService.searchTextVO()
                {
                    @in = Cashier.Cast<staffVO>().Select(x => x.Code).ToArray()
                };
            }

            //BA
            if (BA != null && BA.Count > 0)
            {
                sco.baCodes = new BriviRen.WSProxy.WcfSaleService.searchTextVO()
                {
                    @in = BA.Cast<staffVO>().Select(x => x.Code).ToArray()
                };
            }

            // The counter filter object is always created. An explicit Counter selection wins;
            // otherwise every loaded counter's inventoryCode is sent, for example ListCounter with
            // two counters gives an @in of those two codes. This keeps results within the counters
            // LoadCounter allowed.
            sco.counterCode = new BriviRen.WSProxy.WcfSaleService.searchTextVO();
            //Counter
            if (Counter != null)
            {
                sco.counterCode.@in = Counter.Cast<inventoryVO>().Select(x => x.Code).ToArray();
            }
            else if (ListCounter != null)
            {
                sco.counterCode.@in = ListCounter.Select(x => x.inventoryCode).ToArray();
            }

            //Receipts
            if (Receipts != null && Receipts.Count > 0)
            {
                sco.saleReceiptStatus = new BriviRen.WSProxy.WcfSaleService.searchNumberVO()
                {
                    @in = Receipts.Cast<typeVO>().Select(x => Convert.ToDouble(x.code)).Cast<double?>().ToArray()
                };
            }

            // HasValue was checked, so the boxed decimal converts cleanly; TotalUnit = 5 gives
            // totalUnit.ge = 5.0 with geSpecified set.
            if (TotalUnit.HasValue)
            {
                sco.totalUnit = new BriviRen.WSProxy.WcfSaleService.searchNumberVO();
                sco.totalUnit.ge = Convert.ToDouble(TotalUnit);
                sco.totalUnit.geSpecified = true;
            }

            if (TotalValue.HasValue)
            {
                sco.totalValue = new BriviRen.WSProxy.WcfSaleService.searchNumberVO();
                sco.totalValue.ge = Convert.ToDouble(TotalValue);
                sco.totalValue.geSpecified = true;
            }
            return sco;
        }

        /// <summary>
        /// Asks for a target .xlsx path and returns on cancel. It then builds and saves the
        /// workbook on the calling thread before queueing the success message.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                bool? rs = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                // rs != true treats both false and null from the dialog as a cancel.
                if (rs != true)
                    return;

                DoGetDataToExport(save_dlg);

                Action action = delegate()
                {
                    // The success message is posted through the UI dispatcher. Any exception
                    // during export is reported to the user instead.
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                };

                UIDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Calls the unpaged searchSalesReceipt with freshly built criteria, so the file holds
        /// every matching receipt rather than the page on screen. The template path is relative to
        /// the process's current directory, not to the executable's folder. When the service
        /// returns null, no file is written.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            saleReceiptInfoVO total_paging = this.dataService.searchSalesReceipt(GetSCO());
            if (total_paging != null)
            {
                saleReceiptVO[] saleReceiptVOs = total_paging.saleReceiptVOs;
                Workbook workbook = new Workbook();
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportSaleHistory.xlsx");
                AddStockItemDataToSheet(workbook.Worksheets[0], saleReceiptVOs);
                workbook.SaveDocument(save_dlg.FileName);
            }
        }

        /// <summary>
        /// Writes one receipt per row, starting at row 2, which leaves row 1 to the template.
        /// Store, cashier and customer cells join a code and a name as "code - name".
        /// </summary>
        private void AddStockItemDataToSheet(Worksheet worksheet, saleReceiptVO[] data)
        {
            int rowIndex = 2;
            foreach (var item in data)
            {
                worksheet.Cells["A" + rowIndex.ToString()].Value = item.createDate.ToString();
                worksheet.Cells["B" + rowIndex.ToString()].Value = item.receiptNumber;
                worksheet.Cells["C" + rowIndex.ToString()].Value = (item.storeCode + " - " + item.storeName);
                worksheet.Cells["D" + rowIndex.ToString()].Value = (item.cashierCode + " - " + item.cashierName);
                worksheet.Cells["E" + rowIndex.ToString()].Value = (item.customerCode + " - " + item.customerName);
                worksheet.Cells["F" + rowIndex.ToString()].Value = item.BA;
                worksheet.Cells["G" + rowIndex.ToString()].SetValue(item.total);
                // The three-part format shows positives with thousands separators, negatives with
                // a leading minus, and zero as "-"; for example, 1234567 appears as 1,234,567.
                worksheet.Cells["G" + rowIndex.ToString()].NumberFormat = "#,##0;-#,##0;-";
                worksheet.Cells["H" + rowIndex.ToString()].Value = item.saleReceiptStatusName;
                rowIndex = rowIndex + 1;
            }
        }

        /// <summary>
        /// Assigned in Loaded from the object passed by the view.
        /// </summary>
        public SalesHistoryView ViewPage { get; set; }

        public bool HasData { get; set; }
        /// <summary>
        /// Asks the paging helper to load again without passing criteria; GetSCO isn't called here,
        /// so filter edits made since the last Search are not rebuilt.
        /// </summary>
        public void LoadData()
        {
            this.PagingObject.LoadData();
        }
        #endregion Method
    }

    /// <summary>
    /// A plain holder of a card type's ID, name and image path.
    /// </summary>
    public class CardTypeInfo
    {
        /// <summary>
        /// Card Type ID
        /// </summary>
        public int CardTypeID { get; set; }

        /// <summary>
        /// Card Type Name
        /// </summary>
        public string CardTypeName { get; set; }

        /// <summary>
        /// Card Type Image
        /// </summary>
        public string CardTypeImage { get; set; }
    }
}
