/*
 * Drives a WPF tab that lists stock transfer history page by page and filters it by source and
 * destination inventory, transfer type, transfer status and confirm status. From this tab the user
 * can open, confirm, print or export the selected transfers. The constructor reads the user's
 * permissions and calls Initialize, which loads the visible inventories at once and queues the
 * type lists on a background dispatcher. A search runs LoadPage and GetPage. LoadPage rebuilds the
 * shared SearchCondition from the selected filters and queues GetSmallPage; GetPage counts the
 * matches and rebuilds the page list. Printing runs on its own dispatcher, exporting shares the
 * dispatcher used for page loads, and both report back through the UI dispatcher and status texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ServiceModel;

using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;

using Caliburn.Micro;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using BriviRen.Report;
using BriviRen.Report.Template;
using BriviRen.Report.Template.Transfer_Receipt;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Members used here but not declared in this class, such as dataService, logWriter,
    /// UIDispatcher, MainView, IsBusy, CurrentTaskStatus and the permission checks, come from the
    /// MDITabViewBase hierarchy.
    /// </summary>
    public class DisplayStockTransferViewModel : MDITabViewBase<ISSMInventoryService>
    {
        private const string TransferNumber = "TransferNumber";
        private const string DestinationInventory = "DestinationInventory";
        private const string SourceInventory = "SourceInventory";
        private const string TransferDate = "TransferDate";
        private const string Note = "Note";
        private const string InventoryCheckTbl = "InventoryCheck";
        private const string InventoryCheckDetailTbl = "InventoryCheckDetail";

        private const string ItemName_SKU = "Ten_MaHang";
        private const string TransferredQty = "SL";
        private const string TotalTransferredQty = "TotalTransferredQty";
        private const string TransferredByStaffName = "TransferredByStaffName";
        private const string ReceivedByStaffName = "ReceivedByStaffName";

        public bool IsFirstLoad { get { return _isFirstLoad; } set { _isFirstLoad = value; } }
        /// <summary>
        /// These flags are set from permissions in the constructor. CanConfirm feeds
        /// CanOpenConfirmStockTransfer and CanViewDetail stops OnDisplayStockTransferDetail;
        /// CanExport is only set and notified in this class.
        /// </summary>
        public bool CanConfirm { get; set; }
        public bool CanViewDetail { get; set; }
        public bool CanExport { get; set; }
        /// <summary>
        /// The setter turns null into an empty collection, so LoadPage, GetSmallPage and
        /// OnConfirmTransfer can clear, append to and index it without a null check. Rows are
        /// otherwise changed in place rather than by replacing the collection.
        /// </summary>
        public BindableCollection<transferVO> TransferHistory 
        { 
            get { return _TransferHistory; }
            protected set
            {
                _TransferHistory = value ?? new BindableCollection<transferVO>();
                NotifyOfPropertyChange(() => TransferHistory);
            }
        }
        /// <summary>
        /// The transfer last passed to PrintDetail_Click, compared by reference to ignore a second
        /// print of the same row while the print dispatcher is still running.
        /// </summary>
        private transferVO _LastPrintTransfer = null;
        /// <summary>
        /// Besides its own change, the setter raises notices for CanOpenConfirmStockTransfer and
        /// CanPrintDetail_Click, whose values depend on the selection, so the bound buttons
        /// re-evaluate.
        /// </summary>
        public transferVO SelectedTransfer
        {
            get { return _SelectedTransfer; }
            set
            {
                _SelectedTransfer = value;
                if (_SelectedTransfer != null)
                {
                    logWriter.Write(String.Format("DisplayStockTransferViewModel.SelectedTransfer: {0}", _SelectedTransfer), Category.General);
                }
                NotifyOfPropertyChange(() => SelectedTransfer);
                NotifyOfPropertyChange(() => CanOpenConfirmStockTransfer);
                NotifyOfPropertyChange(() => CanPrintDetail_Click);
            }
        }
        /// <summary>
        /// The one criteria object shared by LoadPage, GetPage, OpenCurrentPage and the export;
        /// LoadPage writes the selected filters into it before each query.
        /// </summary>
        public transferHistorySCO SearchCondition { get { return _searchCondition; } set { _searchCondition = value; NotifyOfPropertyChange(() => SearchCondition); } }

        public inventoryVO SelectedSourceInventoryToSearch { get { return _selectedSourceInventoryToSearch; } set { _selectedSourceInventoryToSearch = value; NotifyOfPropertyChange(() => SelectedSourceInventoryToSearch); } }
        public inventoryVO SelectedDestinationInventoryToSearch { get { return _selectedDestinationInventoryToSearch; } set { _selectedDestinationInventoryToSearch = value; NotifyOfPropertyChange(() => SelectedDestinationInventoryToSearch); } }
        public string DisplayedSrcInventoryText 
        {
            get
            {
                return _DisplayedSrcInventoryText;
            }
            set
            {
                _DisplayedSrcInventoryText = value;
                // The typed value is stored at once, then a queued UI-thread action replaces it.
                // With a selected source inventory it becomes code and name, for example code K01
                // and name Main give "K01 - Main"; otherwise the typed text is trimmed. The change
                // notice is raised only from that action.
                this.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedSourceInventoryToSearch != null)
                    {
                        _DisplayedSrcInventoryText = SelectedSourceInventoryToSearch.inventoryCode + " - " + SelectedSourceInventoryToSearch.inventoryName;
                    }
                    else if(_DisplayedSrcInventoryText != null)
                    {
                        _DisplayedSrcInventoryText = _DisplayedSrcInventoryText.Trim();
                    }
                    NotifyOfPropertyChange(() => DisplayedSrcInventoryText);
                }));
            }
        }
        public string DisplayedDesInventoryText
        {
            get
            {
                return _DisplayedDesInventoryText;
            }
            set
            {
                _DisplayedDesInventoryText = value;
                // Same two-step update as DisplayedSrcInventoryText, driven by
                // SelectedDestinationInventoryToSearch instead.
                this.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedDestinationInventoryToSearch != null)
                    {
                        _DisplayedDesInventoryText = SelectedDestinationInventoryToSearch.inventoryCode + " - " + SelectedDestinationInventoryToSearch.inventoryName;
                    }
                    else if (_DisplayedDesInventoryText != null)
                    {
                        _DisplayedDesInventoryText = _DisplayedDesInventoryText.Trim();
                    }
                    NotifyOfPropertyChange(() => DisplayedDesInventoryText);
                }));
            }
        }
        /// <summary>
        /// TransferTypes, TransferStatus and ConfirmStatus are filled by the background job in
        /// Initialize from the master data service and stay null when the service returned nothing.
        /// </summary>
        public typeVO[] TransferTypes 
        {
            get
            {
              return _TransferTypes;
            }
            set
            {
                _TransferTypes = value;
                NotifyOfPropertyChange(() => TransferTypes);
            }
        }
        public typeVO[] TransferStatus
        {
            get
            {
                return _TransferStatus;
            }
            set
            {
                _TransferStatus = value;
                NotifyOfPropertyChange(() => TransferStatus);
            }
        }
        public typeVO[] ConfirmStatus 
        {
            get
            {
                return _ConfirmStatus;
            }
            set
            {
                _ConfirmStatus = value;
                NotifyOfPropertyChange(() => ConfirmStatus);
            }
        }

        public string DisplayedTransferTypeText { get; set; }
        public string DisplayedTransferStatusText { get; set; }
        public string DisplayedConfirmStatusText { get; set; }
        /// <summary>
        /// The three selected typeVO filters; LoadPage parses their code strings into the matching
        /// SearchCondition fields.
        /// </summary>
        public typeVO SelectedTransferTypeToSearch { get { return _selectedTransferTypeToSearch; } set { _selectedTransferTypeToSearch = value; NotifyOfPropertyChange(() => SelectedTransferTypeToSearch); } }
        public typeVO SelectedTransferStatusToSearch { get { return _selectedTransferStatusToSearch; } set { _selectedTransferStatusToSearch = value; NotifyOfPropertyChange(() => SelectedTransferStatusToSearch); } }
        public typeVO SelectedConfirmStatusToSearch { get { return _selectedConfirmStatusToSearch; } set { _selectedConfirmStatusToSearch = value; NotifyOfPropertyChange(() => SelectedConfirmStatusToSearch); } }


        /// <summary>
        /// Set by GetPage from the record count; it bounds CurrentPage, the page list and the
        /// navigation guards.
        /// </summary>
        public int TotalPages
        {
            get
            {
                return _NumberPages;
            }
            protected set
            {
                _NumberPages = value;
                NotifyOfPropertyChange(() => TotalPages);
            }
        }

        /// <summary>
        /// Returns null while there are no pages, so the lifted comparisons in the CanGo guards are
        /// all false before a search or when nothing matched. For example, with TotalPages at 0
        /// CanGoNextPage is false even though _CurrentPage keeps its value. Setting null stores 0.
        /// </summary>
        public int? CurrentPage
        {
            get
            {
                if (TotalPages < 1) return null;
                return _CurrentPage;
            }
            set
            {
                if (value != null) _CurrentPage = (int)value; else _CurrentPage = 0;
                NotifyOfPropertyChange(() => CurrentPage);
            }
        }

        /// <summary>
        /// One entry per page, 1 to TotalPages, rebuilt by GetPage for the page picker.
        /// </summary>
        public BindableCollection<int> PageNumbersList
        {
            get
            {
                return _PageNumbersList;
            }
            protected set
            {
                _PageNumbersList = value;
                NotifyOfPropertyChange(() => PageNumbersList);
            }
        }

        /// <summary>
        /// Inventories visible to the user, loaded in Initialize; when the list is not empty,
        /// LoadPage limits every search to their codes.
        /// </summary>
        public inventoryVO[] InventoriesList { get { return _InventoriesList; } set { _InventoriesList = value; NotifyOfPropertyChange(() => InventoriesList); } }

        /// <summary>
        /// Record count from the last GetPage; ExportToFile refuses to run when it is below 1.
        /// </summary>
        public long TotalItems
        {
            get
            {
                return _TotalItems;
            }
            protected set 
            {
                _TotalItems = value;
                NotifyOfPropertyChange(() => TotalItems);
            }
        }

        /// <summary>
        /// True only when the user may confirm, the selected row is a stock transfer, its status is
        /// approved, partial or completed, and it has no confirmation yet.
        /// </summary>
        public bool CanOpenConfirmStockTransfer
        {
            get
            {
                bool _canOpenConfirmStockTransfer = false;
                if (CanConfirm && SelectedTransfer != null && SelectedTransfer.transferType == Constants.TRANSFER_TYPE_TRANSFER_STOCK)
                {
                    if (SelectedTransfer.status == Constants.TRANSFER_STATUS_APPROVED || SelectedTransfer.status == Constants.TRANSFER_STATUS_PARTIAL || SelectedTransfer.status == Constants.TRANSFER_STATUS_COMPLETED)
                    {
                        if (SelectedTransfer.confirmedStatus == Constants.TRANSFER_CONFIRM_NONE)
                        {
                            _canOpenConfirmStockTransfer = true;
                        }
                    }
                }
                return _canOpenConfirmStockTransfer;
            }
        }

        /// <summary>
        /// Caliburn guard for PrintDetail_Click, found by the Can prefix; it only needs a
        /// selection.
        /// </summary>
        public bool CanPrintDetail_Click
        {
            get
            {
                return SelectedTransfer != null;
            }
        }

        public bool IsPrintAuthorized
        {
            get
            {
                return _IsPrintAuthorized;
            }
        }

        /// <summary>
        /// The first and previous guards need a page above 1; the next and last guards need a page
        /// below TotalPages. GetPage and LoadPage raise their change notices after moving the page.
        /// </summary>
        public bool CanGoFirstPage
        {
            get
            {
                return CurrentPage > 1;
            }
        }

        public bool CanGoPreviousPage
        {
            get
            {
                return CurrentPage > 1;
            }
        }

        public bool CanGoNextPage
        {
            get
            {
                return CurrentPage < TotalPages;
            }
        }

        public bool CanGoLastPage
        {
            get
            {
                return CurrentPage < TotalPages;
            }
        }

        public string PercentExport
        {
            get => percentExport;
            set
            {
                percentExport = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }

        public DisplayStockTransferViewModel() : base()
        {
            CheckPermission(ListOperationName_New.V_Trans_Stock_His);
            CanConfirm = HavePermission(ListOperationName_New.CF_Trans_Stock);
            CanViewDetail = HavePermission(ListOperationName_New.V_Trans_Stock);
            CanExport = HavePermission(ListOperationName_New.EXP_Trans_Stock_His);
            // viewAllCounter must be set before Initialize, because GetInventories reads it to
            // choose between the user's counters and the wider inventory set.
            viewAllCounter = HavePermission(ListOperationName_New.R_Daily_Sales_All);
            NotifyOfPropertyChange(() => CanExport);
            IconLogo = "../../../images/NavigatorIcon/NewIcon/inventory_check_request_list.png";
            TransferHistory = new BindableCollection<transferVO>();
            Initialize();
        }

        /// <summary>
        /// Creates the dispatchers, starts SearchCondition with deleteFlag false and marked as
        /// specified, and loads the inventory list on the calling thread. It then queues the
        /// loading of the type, status and confirm lists on the third dispatcher.
        /// </summary>
        protected void Initialize()
        {
            m_FirstDispatcher = new CALDAVIODispatcher(true);
            m_SecDispatcher = new CALDAVIODispatcher(true);
            m_ThirdDispatcher = new CALDAVIODispatcher(true);
            SearchCondition = new transferHistorySCO();
            SearchCondition.deleteFlag = false;
            SearchCondition.deleteFlagSpecified = true;

            try
            {
                CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.LoadingInventoriesList;
                // A failure here goes to the exception policy and leaves InventoriesList unset, so
                // later searches are not limited by counter codes.
                inventoryVO[] inventories = GetInventories();
                if (inventories != null)
                {
                    this.InventoriesList = inventories;
                    logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize(): ISSMInventoryService.searchInventory(new inventorySCO()) return {0} inventories found.", inventories.Length), Category.General);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }

            JobWithoutParam job = new JobWithoutParam(() =>
            {
                // hasError collects failures from both regions. Each region has its own try, so
                // one failing does not stop the other from loading.
                bool hasError = false;

                #region Load transfer types
                try
                {
                    ISSMMasterDataService masterdataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                    logWriter.Write("DisplayStockTransferViewModel.Initialize() begin loading transfer types list", Category.General);
                    string typeClass = TypeClass.TRANSFER_TYPE;
                    this.TransferTypes = masterdataservice.GetTypeByClass(typeClass);
                    if (this.TransferTypes == null)
                    {
                        hasError = true;
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return null data", typeClass), Category.General);
                    }
                    else
                    {
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return {1} transfer types.", typeClass, TransferTypes.Length), Category.General);
                    }
                }
                catch (Exception ex)
                {
                    hasError = true;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                }
                #endregion

                #region Load transfer and transfer confirm status
                try
                {
                    ISSMMasterDataService masterdataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                    logWriter.Write("DisplayStockTransferViewModel.Initialize() begin loading transfer status list", Category.General);
                    string typeClass = TypeClass.TRANSFER_STATUS;
                    this.TransferStatus = masterdataservice.GetTypeByClass(typeClass);
                    if (this.TransferStatus == null)
                    {
                        hasError = true;
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return null data", typeClass), Category.General);
                    }
                    else
                    {
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return {1} transfer types.", typeClass, TransferStatus.Length), Category.General);
                    }
                    typeClass = TypeClass.TRANSFER_CONFIRM;
                    this.ConfirmStatus = masterdataservice.GetTypeByClass(typeClass);
                    if (this.ConfirmStatus == null)
                    {
                        hasError = true;
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return null data", typeClass), Category.General);
                    }
                    else
                    {
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.Initialize() function ISSMMasterDataService.GetTypeByClass(ClassCode = {0}) return {1} transfer types.", typeClass, ConfirmStatus.Length), Category.General);
                    }
                }
                catch (Exception ex)
                {
                    hasError = true;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                }
                #endregion

                // The final status text reports any null list or exception; lists that did load
                // stay assigned either way.
                if (hasError)
                {
                    CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Therearesomeerrors;
                    return;
                }
                else
                {
                    CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Completed;
                }
            });
            m_ThirdDispatcher.AddJob(job);
        }

        /// <summary>
        /// Replaces SearchCondition with a fresh one that keeps only the deleteFlag filter and
        /// clears all five selected filters. The display texts and the current result rows are left
        /// as they are.
        /// </summary>
        public void ClearSearchCondition()
        {
            this.SearchCondition = new transferHistorySCO();
            this.SearchCondition.deleteFlag = false;
            this.SearchCondition.deleteFlagSpecified = true;

            this.SelectedSourceInventoryToSearch = null;
            NotifyOfPropertyChange(() => SelectedSourceInventoryToSearch);

            this.SelectedDestinationInventoryToSearch = null;
            NotifyOfPropertyChange(() => SelectedDestinationInventoryToSearch);

            this.SelectedConfirmStatusToSearch = null;
            NotifyOfPropertyChange(() => SelectedConfirmStatusToSearch);

            this.SelectedTransferStatusToSearch = null;
            NotifyOfPropertyChange(() => SelectedTransferStatusToSearch);

            this.SelectedTransferTypeToSearch = null;
            NotifyOfPropertyChange(() => SelectedTransferTypeToSearch);
        }

        public void OpenConfirmStockTransfer()
        {
            if (!CanOpenConfirmStockTransfer)
            {
                return;
            }
            if (SelectedTransfer == null)
            {
                logWriter.Write("DisplayStockTransferViewModel.OnDisplayStockTransferDetail(): Error - No transfer selected.", Category.General);
                return;
            }

            // Any open confirm tab is closed and a new one is built for the selected row with the
            // arguments true and false. OnConfirmTransfer is subscribed so that the list row is
            // refreshed once confirming finishes.
            dynamic MDIView = MainView.GetMDIView<ConfirmStockTransferViewModel>();
            if (MDIView != null)
            {
                MDIView.TryClose();
            }
            MDIView = new ConfirmStockTransferViewModel(SelectedTransfer, true, false);
            (MDIView as ConfirmStockTransferViewModel).ConfirmTransferEvent += OnConfirmTransfer;
            MDIView.DisplayName = MivoLix.Views.Common.LanguageResource.GetLanguage("ConfirmTransferStock");
            MainView.ActivateItem(MDIView);
        }

        /// <summary>
        /// A new search always starts at page 1. LoadPage queues the rows of that page while
        /// GetPage recounts the matches on a dispatcher of its own.
        /// </summary>
        public void SearchTransferHistory()
        {
            LoadPage(1);
            GetPage();
        }

        public void OnSearch(KeyEventArgs args)
        {
            // Only the Enter key starts a search; other keys pass through untouched.
            if (args.Key != Key.Return) return;
            SearchTransferHistory();
        }

        public void OnMouseDoubleClickOnDataGrid(MouseButtonEventArgs arg)
        {
            // Only a left double-click with a selected row opens the detail view.
            if(SelectedTransfer == null)
            {
                return;
            }
            if(arg.ChangedButton != MouseButton.Left)
            {
                return;
            }
            OnDisplayStockTransferDetail();
        }

        public void OnDisplayStockTransferDetail()
        {
            if(!CanViewDetail)
            {
                return;
            }
            if(SelectedTransfer == null)
            {
                logWriter.Write("DisplayStockTransferViewModel.OnDisplayStockTransferDetail(): Error - No transfer selected.", Category.General);
                return;
            }

            dynamic MDIView = null;
            Type viewModelType = null;
            // Taken from the list row, not from the reloaded transfer; it is passed only to the
            // confirm view.
            bool isConfirmStockTransfer = (SelectedTransfer.status == Constants.TRANSFER_STATUS_NEW);
            bool viewOnly = false;
            List<object> defaultParams = new List<object>();

            //lấy thông tin chi tiết phiếu chuyển kho
            transferVO transfer = dataService.getTransfer(SelectedTransfer.transferId);
            // After this message the detail view is not opened.
            if (transfer == null || transfer.transferItemList == null)
            {
                DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.ErrorNotFoundItemFromServer);
                return;
            }

            // The freshly loaded transfer is always the first argument. The confirm view also gets
            // viewOnly and then isConfirmStockTransfer, in that order.
            defaultParams.Add(transfer);

            // The view is chosen by transfer type and by the reloaded status: a new or waiting
            // transfer opens its create view, and any other status opens the confirm view. For
            // example, an approved stock transfer opens ConfirmStockTransferViewModel with
            // viewOnly false.
            switch (SelectedTransfer.transferType)
            {
                case Constants.TRANSFER_TYPE_ADJUST_STOCK:
                    if (transfer.status == Constants.TRANSFER_STATUS_NEW || transfer.status == Constants.TRANSFER_STATUS_WAITING)
                    {
                        viewModelType = typeof(CreateStockForInventoryViewModel);
                        MDIView = MainView.GetMDIView<CreateStockForInventoryViewModel>();
                    }
                    else
                    {
                        viewModelType = typeof(ConfirmStockTransferViewModel);
                        MDIView = MainView.GetMDIView<ConfirmStockTransferViewModel>();
                        defaultParams.Add(viewOnly);
                        defaultParams.Add(isConfirmStockTransfer);
                    }
                    break;
                case Constants.TRANSFER_TYPE_TRANSFER_STOCK:
                    if (transfer.status == Constants.TRANSFER_STATUS_NEW || transfer.status == Constants.TRANSFER_STATUS_WAITING)
                    {
                        viewModelType = typeof(CreateStockTransferViewModel);
                        MDIView = MainView.GetMDIView<CreateStockTransferViewModel>();
                    }
                    else
                    {
                        viewModelType = typeof(ConfirmStockTransferViewModel);
                        MDIView = MainView.GetMDIView<ConfirmStockTransferViewModel>();
                        defaultParams.Add(viewOnly);
                        defaultParams.Add(isConfirmStockTransfer);
                    }
                    break;
            }

            // An open tab of the chosen type is reused through ReloadView with the same arguments.
            // Otherwise a new one is built by reflection, so the argument list must match a
            // constructor of that view model.
            if (MDIView == null)
            {
                MDIView = Activator.CreateInstance(viewModelType, defaultParams.ToArray());
            }
            else
            {
                MDIView.ReloadView(defaultParams.ToArray());
            }
            MainView.ActivateItem(MDIView);
        }

        /// <summary>
        /// Static, so it gets its own LogWriter. Any exception inside the try is logged and not
        /// rethrown, so a failed print does not reach the caller.
        /// </summary>
        public static void PrintTransfer(transferVO p_transfer)
        {
            LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            try
            {
                // This name decides between preview and direct print; PrintDetail_Click uses a
                // different lookup only to choose how many copies to request.
                String strPrinterName = PrinterConfig.TransactionPrinter;
                logWriter.Write(String.Format("PrintTransfer(): Configured Printer name = {0}", strPrinterName), Category.General);

                //Mapping Data Header
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string strTranNo = p_transfer.transferNumber;
                dict["TransactionNo"] = strTranNo;
                // The receipt date uses a fixed day/month/year pattern regardless of the current
                // culture.
                string strCreatedDate = p_transfer.createDate.ToString("dd/MM/yyyy HH:mm:ss");
                dict["CreatedDate"] = strCreatedDate;
                string strFromCounter = p_transfer.srcInventory.DisplayText;
                dict["FromCounter"] = strFromCounter;
                string strToCounter = p_transfer.desInventory.DisplayText;
                dict["ToCounter"] = strToCounter;
                // Staff appear as code and name joined by a hyphen, for example S01 and Admin give
                // "S01-Admin".
                string strRequestBy = $"{p_transfer.requestStaffCode}-{p_transfer.requestStaffName}";
                dict["RequestBy"] = strRequestBy;

                //MappingTableDetail
                TransferReceiptDataList dataList = new TransferReceiptDataList();
                // Receipt rows are numbered from 1 in the order of transferItemList.
                int no = 1;

                int nTotalQty = 0;
                foreach (transferItemVO item in p_transfer.transferItemList)
                {
                    string _str_Qty = "";
                    // Formats the quantity as a whole number for the receipt. The same text is
                    // then parsed back for the total, allowing its group separators.
                    _str_Qty = item.sendQty.ToString("N0").Replace(".00", "");
                    try
                    {
                        int i_num = 0;
                        // With a comma as group separator, a quantity of 1234 formats as "1,234"
                        // and parses back to 1234. When the text does not parse, TryParse leaves 0
                        // and that row adds nothing to the total.
                        int.TryParse(_str_Qty, NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out i_num);
                        nTotalQty += i_num;
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write($"Exception on Parse _str_Qty: {ex.Message} \n {ex.StackTrace}");
                    }

                    string strSKU = item.sku;
                    string strItem_Name = "";
                    // Rows without itemVO print an empty item name.
                    if (item.itemVO != null)
                    {
                        strItem_Name = item.itemVO.itemNameEn;
                    }

                    TransferReceiptDataItem dataSet = new TransferReceiptDataItem(no.ToString(), _str_Qty, strSKU, strItem_Name);
                    dataList.Add(dataSet);
                    no++;
                }

                //Mapping footerdata
                string strNote = p_transfer.note == null ? null : p_transfer.note.normalNote;
                string strTotalQty = nTotalQty.ToString();

                //Print out
                BriviRen.Report.Template.Transfer_Receipt.TransferReceipt report = new BriviRen.Report.Template.Transfer_Receipt.TransferReceipt();
                report.MappingDataHeader(dict);
                report.MappingTableDetail(dataList);
                report.MappingFootterData(strNote, strTotalQty);

                report.CreateDocument();
                using (ReportPrintTool printTool = new ReportPrintTool(report))
                {
                    report.PrintingSystem.ShowMarginsWarning = false;
                    // A blank name or the preview name shows a preview dialog on the UI thread,
                    // since the shown caller runs this inside a dispatcher job; any other name
                    // prints straight to that printer.
                    if (string.IsNullOrWhiteSpace(strPrinterName) || string.IsNullOrEmpty(strPrinterName) || strPrinterName == PrintReceiptUtilities.PrinterPreview)
                        Execute.OnUIThread(() => printTool.ShowPreviewDialog());
                    else
                        printTool.Print(strPrinterName);
                }

                logWriter.Write("PrintTransfer: End.", Category.General);
            }
            catch (Exception ex)
            {
                logWriter.Write($"Exception on PrintTransfer: {ex.Message} \n {ex.StackTrace}");
            }
        }

        public void PrintDetail_Click()
        {
            if (SelectedTransfer == null)
            {
                logWriter.Write("DisplayStockTransferViewModel.PrintDetail_Click() failed because no transfer selected (SelectedTransfer is NULL).", Category.General);
                return;
            }
            // A repeat click on the same row is ignored while the print dispatcher is running; a
            // click on a different row is queued behind the current job.
            if (SelectedTransfer == _LastPrintTransfer && m_PrintDispatcher != null && m_PrintDispatcher.IsRunning)
            {
                logWriter.Write("DisplayStockTransferViewModel.PrintDetail_Click() the selected transfer is currently being printed.", Category.General);
                return;
            }
            _LastPrintTransfer = SelectedTransfer;

            JobWithoutParam job = new JobWithoutParam(() =>
            {
                try
                {
                    // SelectedTransfer is read when the job runs, so the row printed is the one
                    // selected at that moment, which may differ from _LastPrintTransfer.
                    long transferId = SelectedTransfer.transferId;
                    CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.LoadingDataFromServer;
                    transferVO transfer = dataService.getTransfer(transferId);
                    if (transfer == null)
                    {
                        CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.DataNotFound;
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.PrintDetail_Click(): ERROR -  dataService.getTransfer(transferId = {0}) return NULL data.", transferId), Category.General);
                        this.UIDispatcher.BeginInvoke(new Action(() =>
                        {
                            DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.ErrorToLoadDataFromServer);
                        }));
                        return;
                    }
                    else if (transfer.transferItemList == null)
                    {
                        logWriter.Write(String.Format("DisplayStockTransferViewModel.PrintDetail_Click(): ERROR -  dataService.getTransfer(transferId = {0}) return a transfer with no item data.", transferId), Category.General);
                        this.UIDispatcher.BeginInvoke(new Action(() =>
                        {
                            DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.DataNotFound);
                        }));
                        return;
                    }
                    // The staff name shown in the list row is copied onto the fetched transfer
                    // before printing.
                    transfer.transferStaffName = SelectedTransfer.transferStaffName;
                    CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Printing;

                    // With no transactionPrinter name, PrintTransfer is called once and may show a
                    // preview. With a name, it is called NumberOfTransferReceipt times, so a
                    // setting of 2 prints two receipts and 0 prints none.
                    string strPrinterName = PrinterSetupModel.GetPrinterName("transactionPrinter");
                    if (string.IsNullOrEmpty(strPrinterName) || string.IsNullOrWhiteSpace(strPrinterName))
                        PrintTransfer(transfer);
                    else
                    {
                        var numberOfTransferReceipt = Config.GetInstance.POS.NumberOfTransferReceipt;
                        for (int i = 0; i < numberOfTransferReceipt; i++)
                        {
                            PrintTransfer(transfer);
                        }
                    }
                    // Clearing the status text marks the end of printing.
                    CurrentTaskStatus = null;
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                    // The message shown is the inner exception's when there is one; a service
                    // business fault replaces it with the translated text of its error code.
                    string error = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                    if (ex is FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException> fex)
                    {
                        error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fex.Detail.errorCode));
                    }
                    this.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        DialogHelper.ShowErrorMessage(error);
                    }));
                }
            });

            if (m_PrintDispatcher == null)
            {
                m_PrintDispatcher = new CALDAVIODispatcher(true);
            }
            m_PrintDispatcher.AddJob(job);

        }

        #region PAGING
        /// <summary>
        /// Lets LoadPage hand GetSmallPage's method info and an int argument to the dispatcher.
        /// </summary>
        private delegate void DeFunc(int i);

        public void GoFirstPage()
        {
            LoadPage(1);
        }

        public void GoPreviousPage()
        {
            // Uses the backing field, not CurrentPage, so it still has a number while CurrentPage
            // reads null; the button guards keep it within 1 to TotalPages.
            LoadPage(_CurrentPage - 1);
        }

        public void GoNextPage()
        {
            LoadPage(_CurrentPage + 1);
        }

        public void GoLastPage()
        {
            LoadPage((int)TotalPages);
        }

        public void OpenCurrentPage()
        {
            // Ignores an empty entry, a page outside 1 to TotalPages, or the page already in
            // SearchCondition. For example, with 5 pages, typing 7 or the page already shown does
            // nothing.
            if (CurrentPage == null || (CurrentPage > TotalPages) || (CurrentPage < 1) || (CurrentPage == SearchCondition.currentPage)) return;

            LoadPage((int)CurrentPage);
        }

        public void OpenCurrentPage(KeyEventArgs key)
        {
            if (key == null || key.Key != Key.Return) return;

            OpenCurrentPage();
        }

        #endregion

        public void Close()
        {
            this.TryClose();
        }

        #region EXPORT
        public override void CanClose(Action<bool> callback)
        {
            // While an export runs, the user is asked first; on No, base.CanClose is not reached,
            // so the callback is not invoked from here.
            if(exporting)
            {
                if (DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.ConfirmMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    base.CanClose(callback);
                }
            }
            else
            {
                base.CanClose(callback);
            }
        }

        public void ExportToFile()
        {
            // Both export permissions are checked. A click is ignored while an export runs, and
            // the last count must not be empty.
            base.CheckPermission(ListOperationName_New.EXP_Trans_Stock_His);
            try
            {
                base.CheckPermission(ListOperationName_New.EXP_Retail_Inventory);
                if (exporting)
                {
                    return;
                }

                if (TotalItems < 1)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(dlg);
                MivoLix.App._fpreset();
                if (result != true)
                {
                    return;
                }

                // The busy indicator and exporting are set before the job is queued. The job goes
                // on m_FirstDispatcher, which LoadPage also uses and clears when it is running.
                IsBusy = Visibility.Visible;

                exporting = true;
                if (m_FirstDispatcher == null)
                {
                    m_FirstDispatcher = new CALDAVIODispatcher(true);
                }

                m_FirstDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    DoGetDataToExport(dlg);                    
                }));
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            try
            {
                Workbook book = new Workbook();
                // The export pages through the shared SearchCondition with the fixed page size, so
                // afterwards its currentPage is one past the last page read.
                SearchCondition.currentPage = 1;
                SearchCondition.maxResult = Constants.MAX_RECORD;
                MAX_RECORDS = (int)dataService.countTransferHistory(SearchCondition);

                // Ceiling division: 45 records with a page size of 20 give (44 / 20) + 1 = 3
                // pages. 0 records give (-1 / 20) + 1 = 1, because C# integer division truncates
                // toward zero, so one empty fetch follows.
                MAX_PAGE = (MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;

                List<transferVO> TotalTable = new List<transferVO>();

                while (SearchCondition.currentPage <= MAX_PAGE)
                {
                    transferVO[] _Collection = dataService.searchTransferHistory(SearchCondition);
                    // An empty page before MAX_PAGE ends the export with a warning and writes no
                    // file, for example when fewer rows come back than were counted.
                    if (_Collection != null && _Collection.Length > 0)
                    {
                        _Collection.Apply(x =>
                        {
                            TotalTable.Add(x);
                        });

                        SearchCondition.currentPage++;
                    }
                    else
                    {
                        IsBusy = Visibility.Hidden;
                        exporting = false;

                        Action action = () =>
                        {
                            DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                        };

                        this.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, action);

                        return;
                    }
                }

                // The template is read from FormatFiles under the process's current directory; the
                // rows go into its first sheet and the workbook is saved to the chosen path.
                book.LoadDocument(System.IO.Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportTransferHistory.xlsx");
                AddDataToSheet(book.Worksheets[0], TotalTable);


                book.SaveDocument(save_dlg.FileName);
                IsBusy = Visibility.Hidden;
                exporting = false;

                DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Hidden;
                exporting = false;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Writes one row per transfer, starting at row 2, in columns A to N. A missing source or
        /// destination inventory leaves G-H or I-J empty. Both quantities are cast to int and
        /// written as text, so any fraction is dropped, for example 12.7 becomes "12".
        /// </summary>
        private void AddDataToSheet(Worksheet worksheet, List<transferVO> data)
        {
            int i = 2;
            foreach (transferVO temp in data)
            {
                worksheet.Cells["A" + i.ToString()].Value = temp.createDate;
                worksheet.Cells["B" + i.ToString()].Value = temp.transferTypeName;
                worksheet.Cells["C" + i.ToString()].Value = temp.refDocNum;
                worksheet.Cells["D" + i.ToString()].Value = temp.requestStaffCode + " - " + temp.requestStaffName;
                worksheet.Cells["E" + i.ToString()].Value = temp.transferStaffCode + " - " + temp.transferStaffName;
                worksheet.Cells["F" + i.ToString()].Value = temp.transferNumber;
                if (temp.srcInventory != null)
                {
                    worksheet.Cells["G" + i.ToString()].Value = temp.srcInventory.inventoryCode;
                    worksheet.Cells["H" + i.ToString()].Value = temp.srcInventory.inventoryName;
                }
                if (temp.desInventory != null)
                {
                    worksheet.Cells["I" + i.ToString()].Value = temp.desInventory.inventoryCode;
                    worksheet.Cells["J" + i.ToString()].Value = temp.desInventory.inventoryName;
                }
                worksheet.Cells["K" + i.ToString()].Value = ((int)temp.totalTransferredQty).ToString();
                worksheet.Cells["L" + i.ToString()].Value = ((int)temp.totalReceivedQty).ToString();
                worksheet.Cells["M" + i.ToString()].Value = temp.statusName;
                worksheet.Cells["N" + i.ToString()].Value = temp.confirmedStatusName;
                i++;
            }
        }
        #endregion

        private void GetPage()
        {
            // A new dispatcher is made for each call, apart from m_FirstDispatcher, so LoadPage
            // clearing that queue does not cancel the count.
            var temp = new CALDAVIODispatcher(true);
            JobWithoutParam job = null;
            job = new JobWithoutParam(() =>
            {
                try
                {
                    long total_record = dataService.countTransferHistory(SearchCondition);
                    this.TotalItems = total_record;

                    if (this.TotalItems == 0)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
                    }

                    logWriter.Write(String.Format("DisplayStockTransferViewModel.LoadPage(): ISSMInventoryService.countTransferHistory() return {0} records", TotalItems), Category.General);

                    // Ceiling of count over page size: 45 records with a page size of 20 give 45 /
                    // 20 = 2, and 2 × 20 = 40 is below 45, so there are 3 pages; 40 records give
                    // exactly 2.
                    int temp1 = Convert.ToInt32(total_record / Constants.MAX_RECORD);
                    this.TotalPages = (temp1 * Constants.MAX_RECORD < total_record) ? temp1 + 1 : temp1;
                    _PageNumbersList = new BindableCollection<int>();
                    for (int i = 1; i <= this.TotalPages; i++)
                    {
                        _PageNumbersList.Add(i);
                    }
                    // The page is reset to 1 after every count, and the guard notices are raised
                    // so navigation reflects the new page total.
                    this.CurrentPage = 1;
                    NotifyOfPropertyChange(() => PageNumbersList);
                    NotifyOfPropertyChange(() => CanGoFirstPage);
                    NotifyOfPropertyChange(() => CanGoLastPage);
                    NotifyOfPropertyChange(() => CanGoNextPage);
                    NotifyOfPropertyChange(() => CanGoPreviousPage);
                }
                catch (Exception ex)
                {
                    // Rethrows only when the exception policy asks for it; otherwise the failure
                    // is swallowed and the totals keep their old values.
                    if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    {
                        throw;
                    }
                }
            });

            temp.AddJob(job);
        }

        /// <summary>
        /// Fetches one page using SearchCondition.Copy(), set to the fixed page size and the
        /// requested page, and appends the rows to TransferHistory. Because LoadPage has already
        /// cleared the list, this yields just that page. A null result adds nothing, and failures
        /// go to the exception policy.
        /// </summary>
        protected void GetSmallPage(int page)
        {
            var SearchCondition2 = SearchCondition.Copy();
            SearchCondition2.maxResult = Constants.MAX_RECORD;
            SearchCondition2.currentPage = page;

            var temp = LanguageDOM.GetLanguageInstance(Application.Current.Resources["Language"] as System.Windows.Data.XmlDataProvider);

            CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.LoadingTransferHistory;
            transferVO[] _collection = null;
            try
            {
                _collection = dataService.searchTransferHistory(SearchCondition2);
                if (_collection != null)
                {
                    logWriter.Write(String.Format("DisplayStockTransferViewModel.GetSmallPage(page = {0}, numRecords = {1}) return {2} items.", SearchCondition2.currentPage, SearchCondition2.maxResult, _collection.Length), Category.General);
                    TransferHistory.AddRange(_collection);
                    // Rows are added on the dispatcher's thread; only the change notice is sent to
                    // the UI dispatcher.
                    this.UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        NotifyOfPropertyChange(() => TransferHistory);
                    }));
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }

        protected void LoadPage(int page)
        {
            // Cancels queued page or export jobs so that rows of an older request do not land in
            // the new list.
            if (m_FirstDispatcher.IsRunning)
            {
                m_FirstDispatcher.ClearAllJobs();
            }
            if (m_SecDispatcher.IsRunning)
            {
                m_SecDispatcher.ClearAllJobs();
            }

            TransferHistory.Clear();

            SearchCondition.deleteFlag = false;
            SearchCondition.deleteFlagSpecified = true;
            // Every search is limited to the codes of the visible inventories; with an empty or
            // missing list, counterCodes is left as it was.
            if (this.InventoriesList != null && this.InventoriesList.Length > 0)
            {
                this.SearchCondition.counterCodes = new searchTextVO
                {
                    @in = this.InventoriesList.Select(x=> x.inventoryCode).ToArray()
                };
            }
            SearchCondition.Trim();
            // Each Specified flag tells the service whether its value is a filter; clearing a
            // selection sets the flag to false rather than resetting the value.
            if (SelectedSourceInventoryToSearch != null)
            {
                SearchCondition.srcInventoryId = this.SelectedSourceInventoryToSearch.inventoryId;
                SearchCondition.srcInventoryIdSpecified = true;
            }
            else
            {
                SearchCondition.srcInventoryIdSpecified = false;
            }
            if (SelectedDestinationInventoryToSearch != null)
            {
                SearchCondition.desInventoryId = this.SelectedDestinationInventoryToSearch.inventoryId;
                SearchCondition.desInventoryIdSpecified = true;
            }
            else
            {
                SearchCondition.desInventoryIdSpecified = false;
            }
            SearchCondition.transferTypeSpecified = false;
            if (SelectedTransferTypeToSearch != null)
            {
                int _transferType = 0;
                // Type codes arrive as strings. A code that does not parse as an int leaves this
                // filter unset, as does an empty selection.
                if(int.TryParse(SelectedTransferTypeToSearch.code, out _transferType))
                {
                    SearchCondition.transferType = _transferType;
                    SearchCondition.transferTypeSpecified = true;
                }
            }
            SearchCondition.transferStatusSpecified = false;
            if (SelectedTransferStatusToSearch != null)
            {
                int _transferStatus = 0;
                if (int.TryParse(SelectedTransferStatusToSearch.code, out _transferStatus))
                {
                    SearchCondition.transferStatus = _transferStatus;
                    SearchCondition.transferStatusSpecified = true;
                }
            }
            SearchCondition.transferConfirmSpecified = false;
            if (SelectedConfirmStatusToSearch != null)
            {
                int _transferConfirmStatus = 0;
                if (int.TryParse(SelectedConfirmStatusToSearch.code, out _transferConfirmStatus))
                {
                    SearchCondition.transferConfirm = _transferConfirmStatus;
                    SearchCondition.transferConfirmSpecified = true;
                }
            }

            // The requested page is stored both in the criteria and in CurrentPage before the
            // guards are refreshed.
            SearchCondition.currentPage = page;
            this.CurrentPage = page;
            NotifyOfPropertyChange(() => CanGoFirstPage);
            NotifyOfPropertyChange(() => CanGoLastPage);
            NotifyOfPropertyChange(() => CanGoNextPage);
            NotifyOfPropertyChange(() => CanGoPreviousPage);

            logWriter.Write(String.Format("DisplayStockTransferViewModel.LoadPage(page = {0}) with search condition: currentPage = {1}, fromDate = {2} - specified:{3}, toDate = {4} - specified:{5}, SKU = {6}, articleCode = {7}, sourceInventoryID = {8} - specified:{9}, destinationInventoryID = {10} - specified:{11} transferType = {12} - specified:{13}", page, SearchCondition.currentPage, SearchCondition.fromDate, SearchCondition.fromDateSpecified, SearchCondition.toDate, SearchCondition.toDateSpecified, SearchCondition.sku, SearchCondition.articleCode, SearchCondition.srcInventoryId, SearchCondition.srcInventoryIdSpecified, SearchCondition.desInventoryId, SearchCondition.desInventoryIdSpecified, SearchCondition.transferType, SearchCondition.transferTypeSpecified), Category.General);

            // Three jobs run in order on one dispatcher: clear the rows and show the busy
            // indicator, fetch the page by calling GetSmallPage with page through its method info,
            // then hide the indicator.
            m_FirstDispatcher.AddJob(new JobWithoutParam(() =>
            {
                TransferHistory.Clear();
                this.IsBusy = System.Windows.Visibility.Visible;
            }));
            m_FirstDispatcher.AddJob(this, new DeFunc(this.GetSmallPage).Method, page);

            m_FirstDispatcher.AddJob(new JobWithoutParam(() =>
            {
                this.IsBusy = System.Windows.Visibility.Hidden;
            }));
        }

        protected override void OnActivate()
        {
            // Each activation recounts the matches and reloads the page held in _CurrentPage,
            // which is 1 before any navigation. GetPage later sets CurrentPage to 1, while the
            // rows fetched stay those of the page requested here.
            GetPage();
            this.LoadPage(_CurrentPage);
            base.OnActivate();
        }

        protected void OnConfirmTransfer(object sender, transferVO p_transfer)
        {
            // Handles the confirm view's event: reloads the confirmed transfer from the service,
            // then updates its row in the list.
            if(p_transfer == null)
            {
                logWriter.Write(String.Format("DisplayStockTransferViewModel.OnConfirmTransfer(transfer = NULL): Error. No transfer to confitm"), Category.General);
                return;
            }
            int selectedItemIndex = 0;
            transferVO confirmedTransfer = null;

            try
            {
                logWriter.Write(String.Format("DisplayStockTransferViewModel.OnConfirmTransfer(transferID = {0}, transferNo = {1}):", p_transfer.transferId, p_transfer.transferNumber), Category.General);
                confirmedTransfer = dataService.getTransfer(p_transfer.transferId);
                if (confirmedTransfer == null)
                {
                    logWriter.Write(String.Format("DisplayStockTransferViewModel.OnConfirmTransfer(transferID = {0}, transferNo = {1}): ISSMInventoryService.getTransfer() return NULL data.", p_transfer.transferId, p_transfer.transferNumber), Category.General);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }

            try
            {
                // A linear search by transferId; when nothing matches, the index ends equal to
                // Count. For example, with 10 rows and a match at index 3, the reloaded transfer
                // replaces row 3; with no match it is inserted at the top. If the reload failed, a
                // matching row only has its confirmedStatus set to completed, and a missing row is
                // not added.
                for (selectedItemIndex = 0; selectedItemIndex < TransferHistory.Count; selectedItemIndex++)
                {
                    if (TransferHistory[selectedItemIndex].transferId == p_transfer.transferId) break;
                }
                if (selectedItemIndex == TransferHistory.Count)
                {
                    if (confirmedTransfer != null)
                    {
                        TransferHistory.Insert(0, confirmedTransfer);
                    }
                }
                else
                {
                    if (confirmedTransfer != null)
                    {
                        TransferHistory.RemoveAt(selectedItemIndex);
                        TransferHistory.Insert(selectedItemIndex, confirmedTransfer);
                    }
                    else
                    {
                        TransferHistory[selectedItemIndex].confirmedStatus = Constants.TRANSFER_CONFIRM_COMPLETED;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Unhandled Policy");
            }
        }

        inventoryVO[] GetInventories()
        {
            // Filters out deleted inventories and keeps this terminal's channel. Without the
            // view-all permission the search is limited to the user's counter codes, when the user
            // has any. With it, an office client is limited to the store's brand, and other
            // clients keep only the channel filter.
            inventorySCO searchInventoryCondition = new inventorySCO();
            searchInventoryCondition.deleteFlag = false;
            searchInventoryCondition.deleteFlagSpecified = true;
            searchInventoryCondition.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
            if (!viewAllCounter)
            {
                string[] inventories = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                if (inventories != null && inventories.Length > 0)
                {
                    searchInventoryCondition.belongCounterCodes = inventories;
                }
            }
            else if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office)
            {
                searchInventoryCondition.brandCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.BrandCode };
            }
            return dataService.searchInventoryBaseInfo(searchInventoryCondition);
        }

        private void ResetSearchResult()
        {
            this.TotalItems = 0;
            this.TotalPages = 0;
            if (this.PageNumbersList != null)
                this.PageNumbersList.Clear();
        }

        #region FIELDS & PROPERTIES
        private BindableCollection<transferVO> _TransferHistory;
        /// <summary>
        /// Starts at 1, so the first activation loads page 1; it stays numeric even while
        /// CurrentPage reads null.
        /// </summary>
        private int _CurrentPage = 1;
        private int _NumberPages;
        private BindableCollection<int> _PageNumbersList;
        private long _TotalItems;

        private typeVO[] _TransferTypes;
        private typeVO[] _TransferStatus;
        private typeVO[] _ConfirmStatus;

        /// <summary>
        /// m_FirstDispatcher runs page fetches and the export, and m_ThirdDispatcher runs the
        /// startup list loading. LoadPage clears the queues of the first and second dispatchers
        /// before a new page.
        /// </summary>
        private CALDAVIODispatcher m_FirstDispatcher;
        private CALDAVIODispatcher m_SecDispatcher;
        private CALDAVIODispatcher m_ThirdDispatcher;
        /// <summary>
        /// Created on the first print and reused by later prints.
        /// </summary>
        private CALDAVIODispatcher m_PrintDispatcher;

        bool _isFirstLoad = true;

        private bool _IsPrintAuthorized = false;

        /// <summary>
        /// Record and page totals of the last export run.
        /// </summary>
        private int MAX_RECORDS = 0;
        private int MAX_PAGE = 0;

        /// <summary>
        /// True from the file choice until the export ends. It blocks a second export and makes
        /// CanClose ask first.
        /// </summary>
        bool exporting = false;
        private string percentExport;
        transferHistorySCO _searchCondition;
        /// <summary>
        /// Set from the R_Daily_Sales_All permission and read by GetInventories.
        /// </summary>
        bool viewAllCounter;

        transferVO _SelectedTransfer = null;

        inventoryVO _selectedSourceInventoryToSearch;
        inventoryVO _selectedDestinationInventoryToSearch;

        string _DisplayedSrcInventoryText;
        string _DisplayedDesInventoryText;

        typeVO _selectedTransferTypeToSearch;
        typeVO _selectedTransferStatusToSearch;
        typeVO _selectedConfirmStatusToSearch;
        inventoryVO[] _InventoriesList;
        #endregion
    }

}
