/*
 * Drives a tab for entering a stock transfer between inventories, or a transfer request, and
 * submitting it to the inventory service. One of the Init4 methods or ReloadView builds
 * TransferHeader and queues background loads of the inventory and staff choices on a shared job
 * dispatcher. Rows then enter ItemsList in three ways: by scanning a code (EnterKey,
 * AddNewItemToList, SearchItem), by typing a sku in the grid (NewItemPropertyChanged,
 * SearchItemBySKU), or by Excel import; a change of source inventory queues a refresh of every
 * row. Save and SaveAndConfirm validate the header and rows, then queue a submit job followed by a
 * job that clears IsInProgress, and IsInProgress blocks the other commands meanwhile. The
 * _isPropertyChanged flag suppresses lookups while the code writes sku itself, and IsSendTransReq
 * switches the quantity field between quantity and sendQty throughout.
 */
namespace MivoLix.Views.Inventory
{
    using Caliburn.Micro;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;
    using BriviRen.Common;
    using BriviRen.DBEntity;
    using BriviRen.Framework;
    using BriviRen.Security;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.Services.InventoryServices;
    using BriviRen.Services.LocalService;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.Services.UserServices;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.WSProxy.WcfInventoryService;
    using BriviRen.WSProxy.WcfMasterDataService;
    using BriviRen.WSProxy.WcfUserService;
    using MivoLix.ViewModels;
    using MivoLix.Views.Common;
    using BriviRen.UserControls.SelectApprovalFlow;
    using BriviRen.UserControls.SelectApprovalFlow.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System.ServiceModel;
    using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
    using BusinessException = BriviRen.WSProxy.WcfInventoryService.BusinessException;
    using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;
    using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;
    using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;

    public class CreateStockTransferViewModel : MDITabViewBase<ISSMInventoryService>
    {
        public IWindowManager m_wndManager;

        private InventoryTransferHeader _transferHeader;
        /// <summary>
        /// Background job queue shared by Inititialize, the Init4 loaders and both save commands.
        /// Each of them creates it lazily, so whichever runs first creates it. Save and
        /// SaveAndConfirm put a submit job and then a reset job on this same queue.
        /// </summary>
        private CALDAVIODispatcher _mJobDispatcher;
        /// <summary>
        /// Separate queue, created on first use by TransferHeader_PropertyChanged, that runs the
        /// row refresh after the source inventory changes. ImportItems does not use it and builds
        /// its own dispatcher instead.
        /// </summary>
        private CALDAVIODispatcher _mImportJob;
        /// <summary>
        /// The transfer being built. It starts empty for a new transfer, or holds the request
        /// passed to the constructor or to ReloadView. The submit jobs write the header values and
        /// the item array into it just before calling the service.
        /// </summary>
        private transferVO _transfer;
        /// <summary>
        /// Re-entry guards for OnValidateHeaderData. Each one is true only while that method
        /// reassigns the other inventory to re-check it, so the two inventory cases do not keep
        /// triggering each other.
        /// </summary>
        private bool _srcInvValidated;
        private bool _desInvValidated;
        /// <summary>
        /// Code of the source inventory that the rows were last refreshed against.
        /// TransferHeader_PropertyChanged compares against it, so a repeated change notification
        /// with the same code, such as the self-assignments used to surface validation errors, does
        /// not reload every row.
        /// </summary>
        private string _lastSrcInventoryCode;
        private BindableCollection<transferItemVO> _itemsList;
        private transferItemVO _newItem;
        /// <summary>
        /// Backs QtyTbx. It starts at 1 and AddNewItemToList resets it to 1 after each add.
        /// SearchItem either adds it to an existing row with the same sku or uses it as the new
        /// row's quantity.
        /// </summary>
        private decimal _qty = 1;
        private transferItemVO _selectedItem;
        private Common.ErrorsListModel _ErrorsModel;
        private string _codeTbx;
        private Visibility _SaveVis = Visibility.Collapsed;
        private Visibility _isSubmitVis = Visibility.Collapsed;
        private Visibility _isSubmitAndPrintVis=Visibility.Collapsed;
        /// <summary>
        /// While this is true, NewItemPropertyChanged ignores sku changes. It is raised around code
        /// that writes sku on rows itself, such as lookups and list loading, so those writes do not
        /// start another SearchItemBySKU. Every exit of SearchItemBySKU after it is raised sets it
        /// back to false, and so does every exit of SearchItem after it is raised.
        /// </summary>
        private bool _isPropertyChanged;
        /// <summary>
        /// Controls handed in by the view. AddNewItemToList calls CodeTextEdit.Focus and SearchItem
        /// calls GridControl.UpdateTotalSummary without null checks, so the view must assign both
        /// before items are added. QtyTextEdit is only reached through a null-conditional call.
        /// </summary>
        public GridControl GridControl;
        public TextEdit QtyTextEdit;
        public TextEdit CodeTextEdit;
        private bool _viewAllCounter;
        private bool _isCreateTransFromReq;
        private ICommand _searchItemCmd;
        private bool _isApproveFlagEnabled;
        #region IsAutoConfirmTrasferFlagEnabled
        private bool _isAutoConfirmTrasferFlagEnabled;
        #endregion
        #region Properties

        public bool CanAddManually { get; set; }

        public bool CanImport { get; set; }

        public bool CanViewList { get; set; }

        /// <summary>
        /// Set by Authorize from a permission. When it is false, LoadInventoriesForTransferStock
        /// narrows internal inventories to the user's counters, and type-1 inventories from the
        /// external search go into the destination list only, never into the source list.
        /// </summary>
        public bool ViewAllCounter
        {
            get
            {
                return _viewAllCounter;
            }
            set
            {
                _viewAllCounter = value;
            }
        }

        public ICommand SearchItemCmd
        {
            get
            {
                return _searchItemCmd;
            }

            set
            {
                _searchItemCmd = value;
            }
        }

        /// <summary>
        /// True when the screen sends a transfer request instead of creating a transfer. It
        /// switches lookups, imports and validation from sendQty to quantity, requires and loads
        /// approvers, and makes Save call CreateTransferRequest instead of addTransfer. Both
        /// constructors and both ReloadView overloads set it to false.
        /// </summary>
        public bool IsSendTransReq { get; set; }

        /// <summary>
        /// The setter writes only _isCreateTransFromReq, so the getter stays true while
        /// IsSendTransReq is true. For example, assigning false with IsSendTransReq true still
        /// reads back true.
        /// </summary>
        public bool ShowReqQty
        {
            get
            {
                return IsSendTransReq || _isCreateTransFromReq;
            }

            set
            {
                _isCreateTransFromReq = value;
                NotifyOfPropertyChange(() => ShowReqQty);
            }
        }

        /// <summary>
        /// Set once in Authorize from the transfer approval config flag. SaveAndConfirm uses it to
        /// choose the approval-flow submit over addTransferThenConfirm, and it also drives the
        /// button visibilities and titles. The setter raises no change notification.
        /// </summary>
        public bool IsApproveFlagEnabled
        {
            get
            {
                return _isApproveFlagEnabled;
            }
            set
            {
                _isApproveFlagEnabled = value;
            }
        }
        #region IsAutoConfirmTrasferFlagEnabled
        /// <summary>
        /// Set in Authorize from the auto-confirm config key. Together with IsApproveFlagEnabled it
        /// decides which of the Save and Submit buttons show and which text the submit titles use.
        /// </summary>
        public bool IsAutoConfirmTrasferFlagEnabled
        {
            get
            {
                return _isAutoConfirmTrasferFlagEnabled;
            }
            set
            {
                _isAutoConfirmTrasferFlagEnabled = value;
            }
        }
        #endregion
        public bool IsTransfer => !IsSendTransReq;

        /// <summary>
        /// Set only by Init4CreateTransfer, from the same auto-confirm key, and only when that
        /// config entry exists. Otherwise it keeps its previous value, which is false on a new
        /// instance. IsManualConfirm is its negation.
        /// </summary>
        public bool IsAutoConfirm { get; set; }

        public bool IsManualConfirm => !IsAutoConfirm;

        /// <summary>
        /// Code typed or scanned for the next item. Both this setter and the QtyTbx setter
        /// re-announce CanAddNewItemToList, so the add command's enabled state follows the two
        /// inputs.
        /// </summary>
        public string CodeTbx
        {
            get
            {
                return _codeTbx;
            }

            set
            {
                _codeTbx = value;
                NotifyOfPropertyChange(() => CodeTbx);
                NotifyOfPropertyChange(() => CanAddNewItemToList);
            }
        }

        public decimal QtyTbx
        {
            get
            {
                return _qty;
            }

            set
            {
                _qty = value;
                NotifyOfPropertyChange(() => QtyTbx);
                NotifyOfPropertyChange(() => CanAddNewItemToList);
            }
        }

        /// <summary>
        /// The current grid row; changing it re-evaluates CanDelete. GridKeyUp assigns it to itself
        /// to push a refresh after attaching the validator, and Save selects the first row that
        /// fails validation.
        /// </summary>
        public transferItemVO SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                _selectedItem = value;

                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => CanDelete);
            }
        }

        /// <summary>
        /// Receipt's header
        /// </summary>
        public InventoryTransferHeader TransferHeader
        {
            get
            {
                return _transferHeader;
            }

            protected set
            {
                _transferHeader = value;
                NotifyOfPropertyChange(() => TransferHeader);
            }
        }

        /// <summary>
        /// New item to add to item list
        /// </summary>
        public transferItemVO NewItem
        {
            get
            {
                return this._newItem;
            }

            set
            {
                // A null assignment is replaced by a fresh item, so NewItem is never null once it
                // has been set; AddNewItemToList relies on this when it resets by assigning null.
                // Each assignment hooks the sku lookup and the item validator onto the object now
                // held.
                _newItem = value;
                if (_newItem == null)
                {
                    _newItem = new transferItemVO();
                }

                if (_newItem != null)
                {
                    _newItem.PropertyChanged += NewItemPropertyChanged;
                }

                _newItem.OnGetError += OnValidateItemData;
                NotifyOfPropertyChange(() => NewItem);
            }
        }

        public BindableCollection<transferItemVO> ItemsList
        {
            get
            {
                return this._itemsList;
            }

            set
            {
                // Every list assigned here gets OnItemsListChanged hooked, so adding or removing
                // rows re-evaluates CanSave and CanSaveAndConfirm. Replacing the list also
                // announces those two and CanDelete directly.
                this._itemsList = value;
                if (_itemsList != null)
                {
                    ItemsList.CollectionChanged += OnItemsListChanged;
                }

                NotifyOfPropertyChange(() => ItemsList);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveAndConfirm);
                NotifyOfPropertyChange(() => CanDelete);
            }
        }

        /// <summary>
        /// If New Item is ready to add to ItemsList, return true, otherwise return false
        /// </summary>
        public bool CanAddNewItemToList
        {
            get
            {
                bool canAdd = false;
                try
                {
                    // Ready only when there is a code, a non-zero quantity and a selected source
                    // inventory. For example, code "A1" with qty 0 gives false, and qty 2 with no
                    // source inventory also gives false. A negative quantity passes this check,
                    // but EnterKey rejects any quantity at or below zero before adding.
                    if (string.IsNullOrEmpty(CodeTbx) || _qty == (decimal)0 || TransferHeader == null || TransferHeader.SourceInventory == null)
                    {
                        canAdd = false;
                    }
                    else
                    {
                        canAdd = true;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "UI Policy");
                }

                return canAdd;
            }
        }

        /// <summary>
        /// If "Save" command is available to execute, return true, otherwise return false
        /// </summary>
        public bool CanSave
        {
            get
            {
                // True as soon as the grid holds any row, including a blank row appended by
                // GridKeyUp. Save and SaveAndConfirm drop a trailing blank row themselves before
                // submitting.
                return ItemsList != null && ItemsList.Count > 0;
            }
        }

        /// <summary>
        /// Uses the same rule as CanSave. It gets its own change notifications on list changes and
        /// inventory changes, so the confirm button refreshes independently.
        /// </summary>
        public bool CanSaveAndConfirm
        {
            get
            {
                return CanSave;
            }
        }

        public bool CanDelete
        {
            get
            {
                return SelectedItem != null;
            }
        }

        public Visibility SaveVis
        {
            get
            {
                return _SaveVis;
            }
            set
            {
                _SaveVis = value;
                NotifyOfPropertyChange(()=>SaveVis);
            }
        }

        public Visibility SubmitVis
        {
            get
            {
                return _isSubmitVis;
            }
            set
            {
                _isSubmitVis = value;
                NotifyOfPropertyChange(() => SubmitVis);
            }
        }

        public Visibility SubmitAndPrintVis
        {
            get
            {
                return _isSubmitAndPrintVis;
            }
            set
            {
                _isSubmitAndPrintVis = value;
                NotifyOfPropertyChange(() => SubmitAndPrintVis);
            }
        }

        /// <summary>
        /// Uses the save-and-confirm text only when approval is off and auto-confirm is on, and the
        /// submit text otherwise. Any "&amp;amp;" in the resource text is turned back into "&amp;".
        /// SubmitAndPrintTitle below chooses its text the same way.
        /// </summary>
        public string SubmitTitle => (!IsApproveFlagEnabled && IsAutoConfirmTrasferFlagEnabled ? LanguageResource.GetLanguage("SaveConfirm") : LanguageResource.GetLanguage("TransferRequest/SubmitConfirm")).Replace("&amp;", "&");

        public string SubmitAndPrintTitle => (!IsApproveFlagEnabled && IsAutoConfirmTrasferFlagEnabled ? LanguageResource.GetLanguage("TransferRequest/SaveConfirmPrint") : LanguageResource.GetLanguage("TransferRequest/SubmitConfirmPrint")).Replace("&amp;", "&");
        #endregion Properties


        /// <summary>
        /// Construction without a transfer leaves TransferHeader null. Init4CreateTransfer,
        /// Init4TransferRequest or ReloadView must run before Inititialize, item entry or saving,
        /// because all of them dereference the header.
        /// </summary>
        public CreateStockTransferViewModel()
        {
            LogUtil.WriteLog("BEGIN CreateStockTransferViewModel()", LogCategory.General, TraceEventType.Information);

            #region permisstion
            // Runs first, so the permission flags, ViewAllCounter, the config flags and the button
            // visibilities are all set before any loader reads them.
            Authorize();
            #endregion permisstion

            IsSendTransReq = false;
            _transfer = new transferVO();
            SearchItemCmd = new DelegateCommand(EnterKey);

            LogUtil.WriteLog("END CreateStockTransferViewModel()", LogCategory.General, TraceEventType.Information);
        }
        public CreateStockTransferViewModel(transferVO transfer)
        {
            LogUtil.WriteLog("BEGIN CreateStockTransferViewModel(transferVO transfer)", LogCategory.General, TraceEventType.Information);

            #region permisstion
            Authorize();
            #endregion permisstion
            // Marks the screen as turning an existing request into a transfer, which makes the
            // requested-quantity column show. Init4CreateTransferFromRequest then builds the
            // header and rows from the request, and it throws out of this constructor for a status
            // that GetViewTitle does not list.
            _isCreateTransFromReq = true;
            IsSendTransReq = false;
            NotifyOfPropertyChange(() => ShowReqQty);
            _transfer = transfer;
            SearchItemCmd = new DelegateCommand(EnterKey);

            this.Init4CreateTransferFromRequest(transfer);
            LogUtil.WriteLog("END CreateStockTransferViewModel(transferVO transfer)", LogCategory.General, TraceEventType.Information);
        }


        #region Methods
        #region Others
        /// <summary>
        /// Fills the header's inventory and staff lists in a background job, then copies any rows
        /// already held by _transfer into a fresh ItemsList and resets NewItem.
        /// </summary>
        public void Inititialize()
        {
            LogUtil.WriteLog("BEGIN Inititialize()", LogCategory.General, TraceEventType.Information);
            this.DisplayName = LanguageResource.GetLanguage("TransferStock");

            // TransferHeader must already exist here and inside the queued job; the Init4 methods
            // create it.
            if (IsSendTransReq)
            {
                TransferHeader.CanShowApprover = true;
            }

            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }
            
            // The job rebuilds both inventory lists and then the staff lists. Each half has its
            // own try block, so a failure while loading inventories still lets the staff lists
            // load. A failure in either half sets the error status at the end.
            _mJobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                bool _hasError = false;
                try
                {
                    //Set Source Inventory
                    TransferHeader.InventoriesListFrom = new BindableCollection<inventoryVO>();
                    TransferHeader.InventoriesListTo = new BindableCollection<inventoryVO>();
                    if(this.HavePermission(ListOperationName_New.CR_Inter_Trans_Stock)){
                        // With the internal permission, both lists start with the inventories that
                        // belong to the current store's counter. The source list is filled as a
                        // copy of the destination list.
                        string[] counters = new string[] { Config.GetInstance.Store.ID };
                        inventoryVO[] inventories = dataService.searchInventoryBaseInfo(new inventorySCO() { belongCounterCodes = counters });
                        TransferHeader.InventoriesListTo.AddRange(inventories);

                        TransferHeader.InventoriesListFrom.AddRange(TransferHeader.InventoriesListTo);
                    }
                    var  storeInventoryCodes = TransferHeader.InventoriesListTo.Select(x => x.inventoryCode).ToList();

                    if (this.HavePermission(ListOperationName_New.CR_Exter_Trans_Stock))
                    { 

                        searchNumberVO type = new searchNumberVO { eq = 1, eqSpecified = true };
                        inventoryVO[] externalInventories = dataService.searchInventoryBaseInfo(new inventorySCO() { inventoryType = type });
                        // Entries whose inventoryCode is already among the store's inventories are
                        // dropped, so an inventory found by both searches appears only once.
                        // Without the internal permission the store list is empty and nothing is
                        // filtered out.
                        externalInventories =  externalInventories.Where(x => !storeInventoryCodes.Contains(x.inventoryCode)).ToArray();
                        TransferHeader.InventoriesListFrom.AddRange(externalInventories);
                        TransferHeader.InventoriesListTo.AddRange(externalInventories);
                    }

                    if (TransferHeader.InventoriesListFrom == null || TransferHeader.InventoriesListTo == null)
                    {
                        _hasError = true;
                        logWriter.Write(string.Format("CreateStockTransferViewModel.Initialize() function CALDAVIOInventoryService.searchInventory(new inventorySCO()) return null data"), "General");
                    }
                    else
                    {
                        logWriter.Write(string.Format("CreateStockTransferViewModel.Initialize() function CALDAVIOInventoryService.searchInventory(new inventorySCO()) return {0} inventories.", TransferHeader.InventoriesListFrom.Count), "General");
                    }
                }
                catch (Exception ex)
                {
                    _hasError = true;
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }

                try
                {
                    //Set Approver
                    IUserService serv = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                    // Approvers are loaded only for a request, and only when the header allows
                    // choosing one.
                    if (IsSendTransReq && TransferHeader.CanSetApprover)
                    {
                        var result = serv.searchStaffBaseInfo(new staffSCO { deleteFlag = false, deleteFlagSpecified = true,
                            titleCodes = new searchTextVO{ @in = ((ISSMMasterDataService)new CALDAVIOMasterDataService()).GetStaffTiltesFromConfig("staff_title_group_request_transfer_approver")}

                        });
                        TransferHeader.ApproversList = result;
                    }

                    //Set Author
                    if (TransferHeader.CanSetAuthor)
                    {
                        var staffSCO = new staffSCO()
                        {
                            deleteFlag = false,
                            deleteFlagSpecified = true,
                            titleCodes = new searchTextVO { @in = ((ISSMMasterDataService)new CALDAVIOMasterDataService()).GetStaffTiltesFromConfig(IsSendTransReq ? "staff_title_group_request_transfer_request" : "staff_title_group_request_transfer") },
                        };

                        // On a counter terminal the staff search is narrowed to the current
                        // store's counter code; other client types search without a counter
                        // filter.
                        if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                        {
                            staffSCO.counterCodes = new[] { Config.GetInstance.Store.ID };
                        }

                        var result = serv.searchStaffBaseInfo(staffSCO);

                        TransferHeader.StaffsList = result;
                        if (TransferHeader.StaffsList == null)
                        {
                            _hasError = true;
                            logWriter.Write(string.Format("CreateStockTransferViewModel.Initialize() function IUserService.searchStaffBaseInfo(new staffSCO()(maxResult = 500)) return null data"), "General");
                        }
                        else
                        {
                            logWriter.Write(string.Format("CreateStockTransferViewModel.Initialize() function IUserService.searchStaffBaseInfo(new staffSCO()(maxResult = 500)) return {0} staffs.", TransferHeader.StaffsList.Length), "General");
                        }
                    }
                }
                catch (Exception ex)
                {
                    _hasError = true;
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }

                logWriter.Write("CreateStockTransferViewModel.Initialize(): The asynchronous job end.", "General", 2);
                CurrentTaskStatus = _hasError ? LanguageResource.Therearesomeerrors : LanguageResource.Completed;
            }
                ));

            // init list 
            this.ItemsList = new BindableCollection<transferItemVO>();

            // load items from model into datagrid 
            if (_transfer.transferItemList != null)
            {
                // Raised while copying, so that assigning sku on each copy does not start
                // SearchItemBySKU through NewItemPropertyChanged. itemVO is copied from the stored
                // row instead of being looked up.
                _isPropertyChanged = true;
                foreach (transferItemVO item in _transfer.transferItemList)
                {
                    // Each row is a new object with its ids and quantities copied. The Specified
                    // flags are set so the proxy's XML serialization includes every value, even
                    // when it is zero.
                    transferItemVO _itemVO = new transferItemVO();
                    _itemVO.OnGetError += OnValidateItemData;
                    _itemVO.PropertyChanged += NewItemPropertyChanged;
                    _itemVO.itemVO = item.itemVO;
                    _itemVO.transferId = item.transferId;
                    _itemVO.transferItemId = item.transferItemId;
                    _itemVO.transferItemIdSpecified = true;
                    _itemVO.sku = item.sku;
                    _itemVO.realQty = item.realQty;
                    _itemVO.realQtySpecified = true;
                    _itemVO.quantity = item.quantity;
                    _itemVO.quantitySpecified = true;
                    _itemVO.sendQty = item.sendQty;
                    _itemVO.sendQtySpecified = true;
                    ItemsList.Add(_itemVO);
                }

                _isPropertyChanged = false;
            }

            NewItem = new transferItemVO();

            LogUtil.WriteLog("END Inititialize()", LogCategory.General, TraceEventType.Information);
        }



        /// <summary>
        /// init data for view "Create Stock Transfer" called from request
        /// </summary>
        private void Init4CreateTransferFromRequest(transferVO transfer)
        {
            LogUtil.WriteLog("BEGIN Init4CreateTransferFromRequest(transferVO transfer)", LogCategory.General, TraceEventType.Information);

            this.DisplayName = GetViewTitle(transfer.status);
            this.ItemsList = new BindableCollection<transferItemVO>();
            this.NewItem = new transferItemVO();
            var securityService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            staffVO author = null;
            // The requesting staff member is looked up by code among active staff, and the first
            // match becomes the author. A request with no code, or a code with no match, leaves
            // the author null, which Save and SaveAndConfirm then report as an error.
            if (!string.IsNullOrEmpty(transfer.requestStaffCode))
            {
                var staffVOs = securityService.searchStaffBaseInfo(new staffSCO { deleteFlag = false, deleteFlagSpecified = true, staffCode = new searchTextVO { eq = transfer.requestStaffCode } });
                if (staffVOs != null)
                {
                    author = staffVOs.FirstOrDefault();
                }
            }

            // The request's source and destination inventories and its normal note carry over into
            // the header, along with today's date as dd/MM/yyyy. A request without a note gives a
            // null comment.
            this.TransferHeader = new InventoryTransferHeader(
                transfer.srcInventory,
                true,
                transfer.desInventory,
                true,
                string.Empty,
                author,
                true,
                string.Format("{0:dd/MM/yyyy}", DateTime.Now),
                false, null, false, false,
                transfer.note == null ? null : transfer.note.normalNote,
                false);

            // Hooked so that a change of source inventory refreshes the rows and the command
            // states.
            this.TransferHeader.PropertyChanged += TransferHeader_PropertyChanged;

            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }

            _mJobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    if (TransferHeader.CanSetAuthor)
                    {
                        LoadRequesterList();
                    }

                    // Only when both inventories are editable does it load the selectable lists
                    // and then let the header derive its counter lists from them. Both steps share
                    // one try block, so a failure loading requesters skips the inventory loading.
                    if (TransferHeader.CanSetSourceInventory && TransferHeader.CanSetDestinationInventory)
                    {
                        LoadInventoriesForTransferStock();//List inventory to new transfer from request
                        TransferHeader.LoadCounterFromInventory();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Logistic");
                }
            }));

            // load items from model into datagrid
            if (_transfer.transferItemList != null)
            {
                // _isPropertyChanged is not raised here. So, wherever the sku assignment raises
                // its change notification, each row runs SearchItemBySKU synchronously against the
                // request's source inventory, which fills itemVO, UPC and availableQty for that
                // row.
                foreach (transferItemVO item in _transfer.transferItemList)
                {
                    transferItemVO _itemVO = new transferItemVO();
                    _itemVO.OnGetError += OnValidateItemData;
                    _itemVO.PropertyChanged += NewItemPropertyChanged;
                    _itemVO.transferId = item.transferId;
                    _itemVO.transferItemId = item.transferItemId;
                    _itemVO.transferItemIdSpecified = true;
                    _itemVO.sku = item.sku;
                    _itemVO.quantity = item.quantity;
                    _itemVO.quantitySpecified = true;
                    _itemVO.sendQty = item.sendQty;
                    _itemVO.sendQtySpecified = true;
                    ItemsList.Add(_itemVO);
                }
            }

            LogUtil.WriteLog("END Init4CreateTransferFromRequest(transferVO transfer)", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// init data for view "Request Stock Transfer"
        /// </summary>
        public void Init4TransferRequest()
        {
            LogUtil.WriteLog("BEGIN Init4TransferRequest()", LogCategory.General, TraceEventType.Information);

            this.ItemsList = new BindableCollection<transferItemVO>();
            this.NewItem = new transferItemVO();

            // The header starts with no inventories or author preselected and today's date as
            // dd/MM/yyyy. It differs from the one built in Init4CreateTransfer only in passing
            // true for the two booleans after the null and for the last argument.
            this.TransferHeader = new InventoryTransferHeader(
               null,
               true,
               null,
               true,
               string.Empty,
               null,
               true,
               string.Format("{0:dd/MM/yyyy}", DateTime.Now),
               false, null, true, true, string.Empty, true);

            this.TransferHeader.PropertyChanged += TransferHeader_PropertyChanged;

            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }

            // Approvers, then requesters, then the request inventory lists load in one try block.
            // An exception in an earlier step skips the later ones and is passed to the exception
            // policy.
            _mJobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    //Load approver list if needed
                    if (TransferHeader.CanSetApprover)
                    {
                        LoadApproverList();
                    }

                    //Load author list if needed
                    if (TransferHeader.CanSetAuthor)
                    {
                        LoadRequesterList(); 
                    }

                    //Load Source Inventory list if needed
                    if (TransferHeader.CanSetSourceInventory && TransferHeader.CanSetDestinationInventory)
                    {
                        LoadInventoriesForTransferRequest();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Logistic");
                }
            }));

            LogUtil.WriteLog("END Init4TransferRequest()", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// init data for view "Create Stock Transfer"
        /// </summary>
        public void Init4CreateTransfer()
        {
            // Reads the auto-confirm flag into IsAutoConfirm before the form is rebuilt. A missing
            // config entry leaves IsAutoConfirm as it was.
            var autoConfirmTransferConfig = ((ISSMMasterDataService)CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>()).GetConfigByKey("auto_confirm_transfer_flag");
            if (autoConfirmTransferConfig != null)
            {
                IsAutoConfirm = ConfigUtils.ConvertToBoolean(autoConfirmTransferConfig.configValue);
            }
            LogUtil.WriteLog("BEGIN Init4CreateTransfer()", LogCategory.General, TraceEventType.Information);

            this.ItemsList = new BindableCollection<transferItemVO>();
            this.NewItem = new transferItemVO();

            this.TransferHeader = new InventoryTransferHeader(
                null,
                true,
                null,
                true,
                string.Empty,
                null,
                true,
                string.Format("{0:dd/MM/yyyy}", DateTime.Now),
                false, null, false, false, string.Empty, false);

            this.TransferHeader.PropertyChanged += TransferHeader_PropertyChanged;

            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }

            _mJobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    //Load author list if needed
                    if (TransferHeader.CanSetAuthor)
                    {
                        LoadRequesterList();
                    }

                    //Load Source Inventory list if needed
                    if (TransferHeader.CanSetSourceInventory && TransferHeader.CanSetDestinationInventory)
                    {
                        LoadInventoriesForTransferStock();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Logistic");
                }
            }));

            LogUtil.WriteLog("END Init4CreateTransfer()", LogCategory.General, TraceEventType.Information);
        }

        private string GetViewTitle(int status)
        {
            string title = "";
            // Values with no case fall to default and throw.
            switch (status)
            {
                // Completed transfers get the transfer title; new, waiting, approved and rejected
                // ones get the display title.
                case Constants.TRANSFER_STATUS_COMPLETED:
                    title = LanguageResource.TransferStock;
                    break;
                case Constants.TRANSFER_STATUS_NEW:
                case Constants.TRANSFER_STATUS_WAITING:
                case Constants.TRANSFER_STATUS_APPROVED:
                case Constants.TRANSFER_STATUS_REJECTED:
                    title = LanguageResource.DisplayStockTransfer;
                    break;
                default:
                    throw new Exception("No titleKey for TranferStatusID has been defined");
            }
            return title;
        }

        /// <summary>
        /// Get Source Inventory and Destination Inventory for Transfer Request
        /// </summary>
        private void LoadInventoriesForTransferRequest()
        {
            LogUtil.WriteLog("BEGIN LoadInventoriesForTransferRequest()", LogCategory.General, TraceEventType.Information);

            // Inventory Type 1 is Counter 
            searchNumberVO type = new searchNumberVO { eq = 1, eqSpecified = true };

            TransferHeader.InventoriesListFrom = new BindableCollection<inventoryVO>();
            TransferHeader.InventoriesListTo = new BindableCollection<inventoryVO>();

            // The destination list is the current store's own active counter inventories on the
            // terminal's channel.
            string[] counters = new string[] { Config.GetInstance.Store.ID };
            // Get Inventory of current Counter to create destinantion Inventory List
            var inventories = dataService.searchInventoryBaseInfo(new inventorySCO()
            {
                inventoryType = type,
                deleteFlag = false,
                deleteFlagSpecified = true,
                belongCounterCodes = counters,
                channel = Config.GetInstance.Terminal.Channel
            });

            TransferHeader.InventoriesListTo.AddRange(inventories);

            // The store's counter row from the local service supplies the brand code. The source
            // list is every active counter inventory of that brand on the same channel, minus any
            // entry whose inventoryCode equals the store ID. A null search result leaves the
            // source list empty.
            inventory_tbl counter = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().GetCounter(counters[0]);

            // Get inventory to create source inventory list
            string[] vendors = new string[] { counter.brand_code };
            var sourceInventories = dataService.searchInventoryBaseInfo(new inventorySCO() { inventoryType = type, deleteFlag = false, deleteFlagSpecified = true, brandCodes = vendors, channel = Config.GetInstance.Terminal.Channel });
            
            if (sourceInventories != null)
            {
                TransferHeader.InventoriesListFrom.AddRange(sourceInventories.Where(x=>x.inventoryCode != Config.GetInstance.Store.ID));
            }
            LogUtil.WriteLog("END LoadInventoriesForTransferRequest()", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Get Source Inventory and Destination Inventory for Transfer Stock
        /// </summary>
        private void LoadInventoriesForTransferStock()
        {
            LogUtil.WriteLog("BEGIN LoadInventoriesForTransferStock()", LogCategory.General, TraceEventType.Information);
            var serv = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            TransferHeader.InventoriesListFrom = new BindableCollection<inventoryVO>();
            TransferHeader.InventoriesListTo = new BindableCollection<inventoryVO>();
            TransferHeader.FullInventoryListFrom = new List<inventoryVO>();
            TransferHeader.FullInventoryListTo = new List<inventoryVO>();
            TransferHeader.CounterListFrom = new BindableCollection<inventoryVO>();
            TransferHeader.CounterListTo = new BindableCollection<inventoryVO>();

            // Each comma-separated group name G becomes the alternative "/G", and the whole
            // pattern is anchored at the end. For example, "WH,RET" gives "(/WH|/RET)$", which
            // matches "S01/WH" but not "S01/WH2". A missing or empty key leaves the pattern empty,
            // and the matching step below is then skipped.
            string inventoryRegInt = string.Empty;
            string config = serv.GetConfigValueByKey("internal_stock_transfer_group");
            if (!string.IsNullOrEmpty(config))
            {
                List<string> regEx = config.Split(',').ToList();
                regEx = regEx.Select(x => string.Format("/{0}", x)).ToList();
                inventoryRegInt = "(" + string.Join("|", regEx) + ")$";
            }

            config = serv.GetConfigValueByKey("external_stock_transfer_group");
            string inventoryRegExt = string.Empty;
            if (!string.IsNullOrEmpty(config))
            {
                List<string> regEx = config.Split(',').ToList();
                regEx = regEx.Select(x => string.Format("/{0}", x)).ToList();
                inventoryRegExt = "(" + string.Join("|", regEx) + ")$";

            }

            // With the internal permission, active inventories on the channel are fetched once.
            // Type-1 inventories go into both lists. Other types go into the source list when they
            // match the internal groups and into the destination list when they match the external
            // groups, so a code that matches both patterns lands in both lists.
            if (this.HavePermission(ListOperationName_New.CR_Inter_Trans_Stock))
            {
                var internalSCO = new inventorySCO
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    channel = Config.GetInstance.Terminal.Channel
                };

                // Without ViewAllCounter the search is narrowed to the user's counter codes. A
                // user with no counter codes instead gets the channel filter replaced by an empty
                // string.
                if (!ViewAllCounter)
                {
                    string[] counters = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.CounterCodes;
                    if (counters != null && counters.Length != 0)
                    {
                        internalSCO.belongCounterCodes = counters;
                    }
                    else
                    {
                        internalSCO.channel = string.Empty;
                    }
                }

                // On a counter terminal the search is further narrowed to the store's brand, both
                // here and in the external search below.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    internalSCO.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
                }

                inventoryVO[] inventories = dataService.searchInventoryBaseInfo(internalSCO);
                if (inventories != null)
                {
                    TransferHeader.InventoriesListFrom.AddRange(inventories.Where(x => x.inventoryType == 1));
                    TransferHeader.InventoriesListTo.AddRange(inventories.Where(x => x.inventoryType == 1));

                    if (!string.IsNullOrEmpty(inventoryRegInt))
                    {
                        var matched = inventories.Where(x => Regex.IsMatch(x.inventoryCode, inventoryRegInt) && x.inventoryType != 1).ToArray();
                        TransferHeader.InventoriesListFrom.AddRange(matched);
                    }

                    if (!string.IsNullOrEmpty(inventoryRegExt))
                    {
                        var matched = inventories.Where(x => Regex.IsMatch(x.inventoryCode, inventoryRegExt) && x.inventoryType != 1).ToArray();
                        TransferHeader.InventoriesListTo.AddRange(matched);
                    }
                }
            }

            // The codes are captured before the external search, so the duplicate checks below
            // compare only against what the internal step added.
            var toInventories = TransferHeader.InventoriesListTo.Select(x => x.inventoryCode).ToList();
            var fromInventories = TransferHeader.InventoriesListFrom.Select(x => x.inventoryCode).ToList();

            // External inventories are of type 1 only. New ones always widen the destination list,
            // but the source list gets them only with ViewAllCounter. For example, without
            // ViewAllCounter, a type-1 inventory missing from the internal results can be a
            // destination but never a source.
            if (this.HavePermission(ListOperationName_New.CR_Exter_Trans_Stock))
            {
                var externalSCO = new inventorySCO
                {
                    inventoryType = new searchNumberVO { eq = 1, eqSpecified = true },
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    channel = Config.GetInstance.Terminal.Channel
                };

                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    externalSCO.brandCodes = new string[] { Config.GetInstance.Store.BrandCode };
                }

                inventoryVO[] externals = dataService.searchInventoryBaseInfo(externalSCO);
                if (externals != null)
                {
                    var newInventories = externals.Where(x => !toInventories.Contains(x.inventoryCode)).ToArray();
                    TransferHeader.InventoriesListTo.AddRange(newInventories);

                    if (ViewAllCounter)
                    {
                        newInventories = externals.Where(x => !fromInventories.Contains(x.inventoryCode)).ToArray();
                        TransferHeader.InventoriesListFrom.AddRange(newInventories);
                    }
                }
            }

            // The Full lists are separate List copies taken after both steps, so later changes to
            // the bound lists do not alter them. The Counter lists keep only the type-1 entries.
            TransferHeader.FullInventoryListFrom.AddRange(TransferHeader.InventoriesListFrom);
            TransferHeader.FullInventoryListTo.AddRange(TransferHeader.InventoriesListTo);

            TransferHeader.CounterListFrom.AddRange(TransferHeader.InventoriesListFrom.Where(x => x.inventoryType == 1));
            TransferHeader.CounterListTo.AddRange(TransferHeader.InventoriesListTo.Where(x => x.inventoryType == 1));

            LogUtil.WriteLog("END LoadInventoriesForTransferStock()", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// create approver list from master data
        /// </summary>
        private void LoadApproverList()
        {
            LogUtil.WriteLog("BEGIN LoadApproverList()", LogCategory.General, TraceEventType.Information);

            // Cleared first, so a null search result leaves no approvers from an earlier load.
            // Approvers are active staff on the terminal's channel whose titles are in the
            // approver title group from config.
            TransferHeader.ApproversList = null;

            IUserService securityService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();

            var result = securityService.searchStaffBaseInfo(new staffSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel,
            
                titleCodes = new searchTextVO
                {
                    @in = ((ISSMMasterDataService)new CALDAVIOMasterDataService()).GetStaffTiltesFromConfig("staff_title_group_request_transfer_approver"),
                } });
            if (result != null)
            {
                TransferHeader.ApproversList = result;
            }

            LogUtil.WriteLog("END LoadApproverList()", LogCategory.General, TraceEventType.Information);
        }

        private void LoadRequesterList()
        {
            LogUtil.WriteLog("BEGIN LoadRequesterList()", LogCategory.General, TraceEventType.Information);

            // Cleared first for the same reason as the approver list. A null result leaves
            // StaffsList null.
            TransferHeader.StaffsList = null;
            var securityService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();

            var serv = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            var staffSCO = new staffSCO
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = Config.GetInstance.Terminal.Channel,
            };
            string staff_title_group_request_transfer;
            // The title group key depends on the mode: the pharmacy key when IsPharmacy is true,
            // otherwise the request key for requests and the transfer key for transfers.
            if (this.IsPharmacy)
            {
                staff_title_group_request_transfer = serv.GetConfigValueByKey("p_staff_title_group_request_transfer");
            }
            else
            {
                if (IsSendTransReq)
                {
                    staff_title_group_request_transfer = serv.GetConfigValueByKey("staff_title_group_request_transfer_request");
                }
                else
                {
                    staff_title_group_request_transfer = serv.GetConfigValueByKey("staff_title_group_request_transfer");
                }
            }

            // The config value is a comma-separated list of title codes. When it is empty or
            // missing, no title filter is added to the search at all.
            if (!string.IsNullOrEmpty(staff_title_group_request_transfer))
            {
                staffSCO.titleCodes = new searchTextVO { @in = staff_title_group_request_transfer.Split(',') };
            }
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                staffSCO.counterCodes = new[] { Config.GetInstance.Store.ID };
            }

            var result = securityService.searchStaffBaseInfo(staffSCO);
            if (result != null)
            {
                TransferHeader.StaffsList = result;
            }

            LogUtil.WriteLog("END LoadRequesterList()", LogCategory.General, TraceEventType.Information);
        }
        #endregion

        #region Data Validation
        /// <summary>
        /// Validate properties of the input InventoryTransferHeader
        /// </summary>
        /// <param name="propertyName">include SourceInventory,DestinationInventory,Requester,Approver</param>
        /// <returns>Error message if input data is not valid, otherwise return null</returns>
        private string OnValidateHeaderData(string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateHeaderData(string propertyName)", LogCategory.General, TraceEventType.Information);

            string retValidatedMsg = null;

            switch (propertyName)
            {
                case "SourceInventory":
                    // An inventory is rejected when it is the same object as the destination or
                    // has the same code, so two distinct objects for one inventory are still
                    // caught.
                    if (TransferHeader.SourceInventory == null)
                    {
                        retValidatedMsg = LanguageResource.ErrorSourceInventoryMustNotNull;
                    }
                    else if (TransferHeader.SourceInventory == TransferHeader.DestinationInventory || (TransferHeader.DestinationInventory != null && TransferHeader.SourceInventory.inventoryCode == TransferHeader.DestinationInventory.inventoryCode))
                    {
                        retValidatedMsg = LanguageResource.ErrorSrcAndDesInvMustNotTheSame;
                    }

                    // After checking the source, it reassigns the destination to itself so that
                    // side is checked again, which lets a clash appear or clear on both fields.
                    // _srcInvValidated is raised meanwhile; if the reassignment leads back here
                    // for DestinationInventory, that case skips reassigning the source. The
                    // DestinationInventory case below mirrors this with _desInvValidated.
                    if (!_desInvValidated)
                    {
                        _srcInvValidated = true;
                        TransferHeader.DestinationInventory = TransferHeader.DestinationInventory;
                        _srcInvValidated = false;
                    }

                    break;

                case "DestinationInventory":
                    if (TransferHeader.DestinationInventory == null)
                    {
                        retValidatedMsg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Destination Inventory");
                    }
                    else if (TransferHeader.SourceInventory == TransferHeader.DestinationInventory || (TransferHeader.SourceInventory != null && TransferHeader.SourceInventory.inventoryCode == TransferHeader.DestinationInventory.inventoryCode))
                    {
                        retValidatedMsg = LanguageResource.ErrorSrcAndDesInvMustNotTheSame;
                    }

                    if (!_srcInvValidated)
                    {
                        _desInvValidated = true;
                        TransferHeader.SourceInventory = TransferHeader.SourceInventory;
                        _desInvValidated = false;
                    }

                    break;

                case "Author":
                    if (TransferHeader.Author == null)
                    {
                        retValidatedMsg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Author");
                    }

                    break;

                case "Approver":
                    // An approver is required only for a transfer request.
                    if (IsSendTransReq && TransferHeader.Approver == null)
                    {
                        retValidatedMsg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Approver");
                    }

                    break;
                default:
                    break;
            }

            LogUtil.WriteLog("END OnValidateHeaderData(string propertyName)", LogCategory.General, TraceEventType.Information);

            return retValidatedMsg;
        }

        /// <summary>
        /// Validate the properties of the input itemVO
        /// </summary>
        /// <param name="sender">the received transferItemVO need to be validted</param>
        /// <param name="propertyName">the property that need to be validated, include: sendQty, sku, UPC</param>
        /// <returns>Error message if input data is not valid, otherwise return null</returns>
        private string OnValidateItemData(transferItemVO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateItemData(transferItemVO sender, string propertyName)", LogCategory.General, TraceEventType.Information);
            string errorMsg = null;

            // A null sender gives an empty string rather than null. Save and SaveAndConfirm count
            // any non-null result as an error, so only null means valid.
            if (sender == null)
            {
                return string.Empty;
            }

            switch (propertyName)
            {
                case "sku":
                    // A row that has a sku but no itemVO is one whose stock lookup found nothing
                    // or has not run yet, so it gets the not-found message.
                    if (string.IsNullOrEmpty(sender.sku))
                    {
                        errorMsg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                    }
                    else if (sender.itemVO == null)
                    {
                        errorMsg = LanguageResource.GetLanguage("MSG_LOG_011");
                    }

                    break;

                case "UPC":
                    if (string.IsNullOrEmpty(sender.UPC))
                    {
                        errorMsg = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "EAN/UPC");
                        
                    }
                    else if (sender.itemVO == null)
                    {
                        errorMsg = LanguageResource.GetLanguage("MSG_LOG_011");
                    }

                    break;

                case "sendQty":
                case "nullableSendQty":

                    // Valid only when availableQty is known and 1 <= sendQty <= availableQty. For
                    // example, with availableQty 5, a sendQty of 0, 0.5 or 6 fails and 5 passes.
                    // When availableQty is null, any value fails.
                    if (sender.sendQty < 1 || sender.availableQty == null || sender.sendQty > sender.availableQty)
                    {
                        errorMsg = LanguageResource.ErrorTransferQtyNotValid;
                    }

                    break;
                case "quantity":
                    // Checked only for requests, and only once the row's item has been found; rows
                    // not yet looked up pass. The bounds are the same as for sendQty.
                    if (IsSendTransReq && sender.itemVO != null)
                    {
                        if (sender.quantity < 1 || sender.availableQty == null || sender.quantity > sender.availableQty)
                        {
                            errorMsg = LanguageResource.ErrorRequestQtyNotValid;
                        }
                    }

                    break;
                default:
                    break;
            }

            LogUtil.WriteLog("END OnValidateItemData(transferItemVO sender, string propertyName)", LogCategory.General, TraceEventType.Information);
            return errorMsg;
        }
        #endregion
        #endregion

        #region Events
        #region Window Events
        /// <summary>
        /// This event is called whenever a tabpage is closed.
        /// </summary>
        /// <param name="callback">callback</param>
        public override void CanClose(Action<bool> callback)
        {
            // While a save or import is running, the user is asked whether to cancel. Answering No
            // returns without calling base.CanClose, which leaves the tab open. Otherwise a
            // non-empty grid needs confirmation to discard, and the list is cleared before
            // base.CanClose runs.
            if (IsInProgress || IsImport)
            {
                var ret = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (MessageBoxResult.No == ret)
                {
                    return;
                }
            }
            else
            {
                if (ItemsList.Count > 0)
                {
                    var ret = DialogHelper.ShowMessage(LanguageResource.DoYouWantToDiscardAnyChange, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (MessageBoxResult.No == ret)
                    {
                        return;
                    }

                    this.ItemsList.Clear();
                }
            }

            base.CanClose(callback);
        }

        /// <summary>
        /// KeyUp
        /// </summary>
        public void KeyUp(KeyEventArgs key)
        {
            // F1 saves, F2 saves and prints through Save rather than SaveAndConfirm, and F6 moves
            // focus to the quantity box. Other keys are ignored.
            switch (key.Key)
            {
                case Key.F1:
                    Save();
                    break;

                case Key.F2:
                    Save(true);
                    break;

                case Key.F6:
                    QtyTextEdit?.Focus();
                    break;
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Call 'Enter' button to add item 
        /// </summary>
        public void EnterKey()
        {
            // The checks run in order and only the first failure is reported: missing code, then a
            // quantity at or below zero, then a missing source inventory. For example, an empty
            // code with qty 0 shows only the code message.
            if (string.IsNullOrEmpty(CodeTbx))
            {
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_012"));
            }

            else if (QtyTbx <= 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_013")); 
            }
            else if (this.TransferHeader == null || this.TransferHeader.SourceInventory == null)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_019"));
            }
            else
            {
                this.AddNewItemToList();
            }
        }

        /// <summary>
        /// Grid keyup event
        /// </summary>
        public void GridKeyUp(object sender, KeyEventArgs key)
        {
            LogUtil.WriteLog("BEGIN GridKeyUp(object sender, KeyEventArgs key)", LogCategory.General, TraceEventType.Information);

            if (key.Key == Key.Return)
            {
                if (SelectedItem == null)
                {
                    return;
                }

                // Enter on a row with no UPC, sku or item does nothing, so a row that is still
                // blank cannot be confirmed.
                if (string.IsNullOrEmpty(SelectedItem.UPC) && string.IsNullOrEmpty(SelectedItem.sku) && SelectedItem.itemVO == null)
                {
                    return;
                }

                int i = ItemsList.IndexOf(SelectedItem);
                // Enter on the last row adds a blank row, but only for users allowed to add items
                // manually; for other users Enter stays on the last row.
                if (this.CanAddManually && i == ItemsList.Count() - 1)
                {
                    // Blank rows appended below get only the sku handler, not the validator. The
                    // validator is therefore attached when such a row is first confirmed, and
                    // reassigning SelectedItem pushes the selection again so the row refreshes. If
                    // that row's lookup has not found an item, the cursor stays on it and no new
                    // row is appended.
                    if (SelectedItem.OnGetError == null)
                    {
                        SelectedItem.OnGetError += this.OnValidateItemData;
                        SelectedItem = SelectedItem; // refresh

                        if (SelectedItem.itemVO == null)
                        {
                            return;
                        }
                    }

                    transferItemVO item = new transferItemVO();
                    item.PropertyChanged += NewItemPropertyChanged;
                    ItemsList.Add(item);
                }
                else if (i == ItemsList.Count() - 1)
                {
                    return;
                }

                // Moves to the next row, which is the newly appended one at the end of the list,
                // and puts the cursor in the first column so the next code can be typed.
                SelectedItem = ItemsList[i + 1];

                DevExpress.Xpf.Grid.GridControl gridControl = sender as GridControl;
                if (gridControl != null)
                {
                    gridControl.CurrentColumn = gridControl.Columns[0];
                }
            }

            LogUtil.WriteLog("END GridKeyUp(object sender, KeyEventArgs key)", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Add new item in NewItem into ItemsList(DataGrid)
        /// </summary>
        public void AddNewItemToList()
        {
            LogUtil.WriteLog("BEGIN AddNewItemToList()", LogCategory.General, TraceEventType.Information);

            if (!IsInProgress)
            {
                // SearchItem runs synchronously and either merges the quantity into an existing
                // row with the same sku or fills NewItem from the stock lookup. NewItem is
                // inserted at the top only when it holds a found item. In the merge and not-found
                // cases itemVO is null, yet the inputs are still reset because CanAddNewItemToList
                // checks only the code, quantity and source. So an unknown code shows the
                // not-found message and then clears the code box.
                this.SearchItem();

                if (this.CanAddNewItemToList)
                {
                    if (this.NewItem != null && this.NewItem.itemVO != null)
                    {
                        this.ItemsList.Insert(0, NewItem);
                    }

                    // Assigning null gives a fresh NewItem through the setter. The previous object
                    // keeps its handlers, which matters because it may now be a row in the list.
                    this.NewItem = null;
                    this.CodeTbx = null;
                    this.QtyTbx = 1;
                    CodeTextEdit.Focus();
                }

                NotifyOfPropertyChange(()=>CanAddNewItemToList);
            }

            LogUtil.WriteLog("END AddNewItemToList()", LogCategory.General, TraceEventType.Information);
        }
        #endregion Control Events

        #region ViewModel Events
        private void TransferHeader_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("SourceInventory" == e.PropertyName)
            {
                if (TransferHeader.SourceInventory != null)
                {
                    // Refreshes rows only when the code actually changes. Setting the source to
                    // null does not clear _lastSrcInventoryCode, so going A, then none, then A
                    // again does not reload the rows.
                    if (_lastSrcInventoryCode != TransferHeader.SourceInventory.inventoryCode)
                    {
                        _lastSrcInventoryCode = TransferHeader.SourceInventory.inventoryCode;

                        // The job clears each row's itemVO and writes its sku back to itself.
                        // Where that write raises the sku notification, NewItemPropertyChanged
                        // runs SearchItemBySKU against the new source, refreshing itemVO, UPC and
                        // availableQty. A row not stocked in the new source keeps no item and
                        // fails the sku check on save.
                        var mImportJob = new JobWithoutParam(() =>
                        {
                            this.IsBusy = Visibility.Visible;

                            foreach (var item in ItemsList)
                            {
                                item.itemVO = null;
                                item.sku = item.sku;
                            }
                            this.IsBusy = Visibility.Collapsed;
                        });

                        if (this._mImportJob == null)
                        {
                            this._mImportJob = new CALDAVIODispatcher(true);
                        }

                        _mImportJob.AddJob(mImportJob);
                    }
                }

                NotifyOfPropertyChange(() => CanAddNewItemToList);
                NotifyOfPropertyChange(() => CanSaveAndConfirm);
            }
            else if ("DestinationInventory".Equals(e.PropertyName))
            {
                NotifyOfPropertyChange(() => CanSaveAndConfirm);
            }
        }

        private void OnItemsListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs Arg)
        {
            NotifyOfPropertyChange(() => CanSave); 
            NotifyOfPropertyChange(() => CanSaveAndConfirm);
            NotifyOfPropertyChange(() => ItemsList);
        }

        private void NewItemPropertyChanged(object sender, PropertyChangedEventArgs Arg)
        {
            if (_isPropertyChanged)
            {
                return;
            }

            // Only sku edits start a lookup; quantity edits do not. So the availableQty used in
            // validation comes from the most recent lookup.
            if (Arg.PropertyName.Equals("sku"))
            {
                SearchItemBySKU(sender as transferItemVO);
            }
        }
        #endregion ViewModel Events

        #region Commands
        /// <summary>
        /// Close window
        /// </summary>
        public void Close()
        {
            // A save in progress keeps the tab open. Close is also called from the success path of
            // both submit jobs.
            if (IsInProgress)
            {
                return;
            }

            TryClose();
        }

        /// <summary>
        /// Save TransferVO into database
        /// </summary>
        public void Save(bool pBPrint = false)
        {
            if (!CanSave)
            {
                return;
            }

            if (IsInProgress)
            {
                return;
            }

            bool hasError = false;

            // The header validator is attached on the first save only. The self-assignments below
            // set each failing property again so the header can report it through this validator.
            if (TransferHeader.OnGetError == null)
            {
                TransferHeader.OnGetError += OnValidateHeaderData;
            }

            //1. Validate Header
            if (TransferHeader.DestinationInventory == null || TransferHeader.DestinationInventory.inventoryCode == null || string.Empty == TransferHeader.DestinationInventory.inventoryCode)
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The destination inventory is NULL."), "General");
                if (TransferHeader != null)
                {
                    TransferHeader.DestinationInventory = TransferHeader.DestinationInventory;
                }

                hasError = true;
            }

            if (TransferHeader.SourceInventory == null || TransferHeader.SourceInventory.inventoryCode == null || string.Empty == TransferHeader.SourceInventory.inventoryCode)
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The source inventory is NULL."), "General");
                if (TransferHeader != null)
                {
                    TransferHeader.SourceInventory = TransferHeader.SourceInventory;
                }

                hasError = true;
            }

            if (TransferHeader.Author == null)
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The request author is NULL."), "General");
                TransferHeader.Author = TransferHeader.Author;
                hasError = true;
            }

            // The approver is checked only for requests, and no log entry is written for it.
            if (IsSendTransReq && TransferHeader.Approver == null)
            {
                TransferHeader.Approver = TransferHeader.Approver;
                hasError = true;
            }

            // Compared only when no earlier check failed, because both inventories are then known
            // to be non-null with codes.
            if (!hasError && TransferHeader.SourceInventory.inventoryCode == TransferHeader.DestinationInventory.inventoryCode)
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The source and destination inventory are the same."), "General");
                if (TransferHeader != null)
                {
                    TransferHeader.DestinationInventory = TransferHeader.DestinationInventory;
                }

                hasError = true;
            }

            //2. Validate items
            transferItemVO _delItem = new transferItemVO();
            // A trailing row with no UPC, sku or item, such as the blank row GridKeyUp appends, is
            // set aside instead of validated. Every other row is checked on its quantity field,
            // which is quantity for requests and sendQty otherwise, and on its sku. The first
            // failing row is selected, its fields are set again so the grid shows the errors, and
            // the loop stops.
            foreach (transferItemVO item in ItemsList)
            {
                if (
                    ItemsList.IndexOf(item) == ItemsList.Count() - 1
                    && item.UPC == null
                    && item.sku == null
                    && item.itemVO == null)
                {
                    _delItem = item;
                }
                else
                {
                    string error = string.Empty;
                    if (IsSendTransReq)
                    {
                        error = OnValidateItemData(item, "quantity");
                    }
                    else
                    {
                        error = OnValidateItemData(item, "sendQty");
                    }

                    string skuError = OnValidateItemData(item, "sku");
                    if (error != null || skuError != null)
                    {
                        hasError = true;
                        this.SelectedItem = item;

                        item.sendQty = item.sendQty;
                        item.quantity = item.quantity;
                        item.sku = item.sku;
                        break;
                    }
                }
            }

            // Runs even when validation failed, so the trailing blank row is removed either way.
            // When no such row exists, _delItem is a fresh object that is not in the list, and
            // nothing is removed.
            ItemsList.Remove(_delItem);//remove last row in dataGrid

            if (hasError)
            {
                return;
            }

            //3. Start processing
            JobWithoutParam jobSubmit = new JobWithoutParam(
              () =>
              {
                  // Header values and the current user are copied into _transfer inside the job.
                  // The item array holds the same row objects shown in the grid, not copies.
                  _transfer.desInventory = TransferHeader.DestinationInventory;
                  _transfer.srcInventory = TransferHeader.SourceInventory;
                  _transfer.transferStaffCode = securityService.CurrentUser.StaffCode;
                  if (_transfer.note == null)
                  {
                      _transfer.note = new transferNoteVO();
                  }
                  _transfer.note.normalNote = TransferHeader.Comment;
                  if (TransferHeader.Author != null)
                  {
                      _transfer.requestStaffCode = TransferHeader.Author.staffCode;
                      _transfer.requestStaffName = TransferHeader.Author.staffFullName;
                  }
                  if (TransferHeader.Approver != null)
                  {
                      _transfer.approverCode = TransferHeader.Approver.staffCode;
                      _transfer.approverName = TransferHeader.Approver.staffFullName;
                  }
                  _transfer.createDate = DateTime.Now;
                  _transfer.createDateSpecified = true;
                  _transfer.transferItemList = new transferItemVO[ItemsList.Count];
                  for (int i = 0; i < ItemsList.Count; i++)
                  {
                      _transfer.transferItemList[i] = ItemsList[i];
                  }
                  this.CurrentTaskStatus = LanguageResource.StatusUpdating;

                  logWriter.Write(string.Format("CreateStockTransferViewModel.Save({0}): ", _transfer), "General");

                  //Call service
                  try
                  {
                      if (IsSendTransReq)
                      {
                          // Only a positive return counts as success. Zero or less shows no
                          // message and leaves the Updating status for the reset job queued behind
                          // this one.
                          if (dataService.CreateTransferRequest(_transfer) > 0)
                          {
                              this.CurrentTaskStatus = LanguageResource.Success;
                              var msg = LanguageResource.Success;
                              // The list is cleared before Close, so the item-count check in
                              // CanClose has no rows to ask about.
                              UIDispatcher.BeginInvoke(new Action(() =>
                              {
                                  DialogHelper.ShowInformationMessage(msg);
                                  ItemsList.Clear();
                                  this.Close();
                              }));
                          }
                      }
                      else
                      {
                          string docNo = string.Empty;
                          // A plain transfer is sent with transferType 1, and addTransfer returns
                          // the document number; an empty number is a failure.
                          _transfer.transferType = 1;
                          docNo = dataService.addTransfer(_transfer);
                          {
                              if (string.IsNullOrEmpty(docNo))
                              {
                                  this.CurrentTaskStatus = LanguageResource.Failed;
                              }
                              else
                              {
                                  this.CurrentTaskStatus = LanguageResource.Printing;
                                  this.CurrentTaskStatus = LanguageResource.Success;
                                  var msg = LanguageResource.Success;
                                  UIDispatcher.BeginInvoke(new Action(() =>
                                  {
                                      DialogHelper.ShowInformationMessage(msg);
                                      ItemsList.Clear();
                                      this.Close();
                                  }));

                                  // When printing is requested, the document number and the
                                  // current user's name are put onto _transfer. With no
                                  // transaction printer configured, one copy is printed; with a
                                  // printer configured, the POS setting gives the count, so 2
                                  // prints twice and 0 prints nothing. Printing runs in the job
                                  // after the success message has been queued.
                                  if (pBPrint)
                                  {
                                      _transfer.transferNumber = docNo;
                                      _transfer.transferStaffName = securityService.CurrentUser.Name;
                                      var curPrinter = PrinterSetupModel.GetPrinterName("transactionPrinter");//check null
                                      if (string.IsNullOrEmpty(curPrinter) || string.IsNullOrWhiteSpace(curPrinter))
                                      {
                                          DisplayStockTransferViewModel.PrintTransfer(_transfer);
                                      }
                                      else
                                      {
                                          for (int i = 0; i < Config.GetInstance.POS.NumberOfTransferReceipt; i++)
                                          {
                                              DisplayStockTransferViewModel.PrintTransfer(_transfer);
                                          }
                                      }
                                  }
                              }
                          }
                      }

                  }
                  catch (Exception ex)
                  {
                      // A business fault from the service carries an error code that is mapped to
                      // a language key and shown through the UI dispatcher. Any other exception
                      // shows its inner exception's message when there is one, and its own message
                      // otherwise.
                      ExceptionPolicy.HandleException(ex, "Server Policy");
                      FaultException<BusinessException> fault = ex as FaultException<BusinessException>;
                      if (fault != null)
                      {
                          string error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fault.Detail.errorCode));
                          Action showErr = new Action(() =>
                          {
                              DialogHelper.ShowErrorMessage(error);
                          });

                          UIDispatcher.BeginInvoke(showErr);


                      }
                      else
                      {
                          DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                      }
                  }
              }
              );

            if (_mJobDispatcher == null)
            {
                _mJobDispatcher = new CALDAVIODispatcher(true);
            }
            // The reset job is queued behind jobSubmit on the same dispatcher, and it is what
            // clears the busy flag set here. While the flag is set, Save, SaveAndConfirm, Close,
            // AddNewItemToList, SearchItem and SearchItemBySKU all return early.
            this.IsInProgress = true;
            _mJobDispatcher.AddJob(jobSubmit);

            _mJobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                this.IsInProgress = false;
                this.CurrentTaskStatus = null;
            }));
        }

        /// <summary>
        /// Create request and then confirm to complete
        /// </summary>
        public void SaveAndConfirm(bool pBPrint = false)
        {
            // NotProcessing is false only while this method itself runs. The finally block
            // restores it as soon as the jobs are queued, not when they finish.
            NotProcessing = false;
            try
            {
                if (!this.CanSaveAndConfirm)
                {
                    return;
                }

                if (this.IsInProgress)
                {
                    return;
                }

                // The header checks match Save's, except that no approver is required. Every row
                // is validated on sendQty regardless of IsSendTransReq, and the job always sends
                // transferType 1.
                bool hasError = false;

                if (TransferHeader.OnGetError == null)
                {
                    TransferHeader.OnGetError += OnValidateHeaderData;
                }

                //1. Validate Header
                if (TransferHeader.DestinationInventory == null || TransferHeader.DestinationInventory.inventoryCode == null || string.Empty == TransferHeader.DestinationInventory.inventoryCode)
                {
                    logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The destination inventory is NULL."), "General");
                    if (TransferHeader != null)
                    {
                        TransferHeader.DestinationInventory = TransferHeader.DestinationInventory;
                    }

                    hasError = true;
                }

                if (TransferHeader.SourceInventory == null || TransferHeader.SourceInventory.inventoryCode == null || string.Empty == TransferHeader.SourceInventory.inventoryCode)
                {
                    logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The source inventory is NULL."), "General");
                    if (TransferHeader != null)
                    {
                        TransferHeader.SourceInventory = TransferHeader.SourceInventory;
                    }

                    hasError = true;
                }

                if (TransferHeader.Author == null)
                {
                    logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The request author is NULL."), "General");
                    TransferHeader.Author = TransferHeader.Author;
                    hasError = true;
                }

                if (!hasError && TransferHeader.SourceInventory.inventoryCode == TransferHeader.DestinationInventory.inventoryCode)
                {
                    logWriter.Write(string.Format("CreateStockTransferViewModel.Save(): ERROR - The source and destination inventory are the same."), "General");
                    if (TransferHeader != null)
                    {
                        TransferHeader.DestinationInventory = TransferHeader.DestinationInventory;
                    }

                    hasError = true;
                }

                //2. Validate items
                transferItemVO _delItem = new transferItemVO();
                foreach (transferItemVO item in ItemsList)
                {
                    if (
                        ItemsList.IndexOf(item) == ItemsList.Count() - 1
                        && item.UPC == null
                        && item.sku == null
                        && item.itemVO == null)
                    {
                        _delItem = item;
                    }
                    else
                    {
                        string error = OnValidateItemData(item, "sendQty");

                        string skuError = OnValidateItemData(item, "sku");
                        if (error != null || skuError != null)
                        {
                            hasError = true;
                            this.SelectedItem = item;

                            item.sendQty = item.sendQty;
                            item.sku = item.sku;
                            break;
                        }
                    }
                }

                ItemsList.Remove(_delItem);//remove last row in dataGrid

                if (hasError)
                {
                    return;
                }

                //3. Start processing
                JobWithoutParam jobSubmit = new JobWithoutParam(
                  () =>
                  {
                      _transfer.desInventory = TransferHeader.DestinationInventory;
                      _transfer.srcInventory = TransferHeader.SourceInventory;
                      _transfer.transferStaffCode = securityService.CurrentUser.StaffCode;
                      _transfer.transferType = 1;
                      if (_transfer.note == null)
                      {
                          _transfer.note = new transferNoteVO();
                      }
                      _transfer.note.normalNote = TransferHeader.Comment;
                      if (TransferHeader.Author != null)
                      {
                          _transfer.requestStaffCode = TransferHeader.Author.staffCode;
                          _transfer.requestStaffName = TransferHeader.Author.staffFullName;
                      }

                      if (TransferHeader.Approver != null)
                      {
                          _transfer.approverCode = TransferHeader.Approver.staffCode;
                          _transfer.approverName = TransferHeader.Approver.staffFullName;
                      }
                      _transfer.createDate = DateTime.Now;
                      _transfer.createDateSpecified = true;
                      _transfer.transferItemList = new transferItemVO[ItemsList.Count];
                      for (int i = 0; i < ItemsList.Count; i++)
                      {
                          _transfer.transferItemList[i] = ItemsList[i];
                      }
                      this.CurrentTaskStatus = LanguageResource.StatusUpdating;

                      logWriter.Write(string.Format("CreateStockTransferViewModel.Save({0}): ", _transfer), "General");

                      //Call service
                      try
                      {
                          // Each row's receivedQty is set to its sendQty before either submit
                          // call; for example, sendQty 4 gives receivedQty 4.
                          foreach (var item in _transfer.transferItemList)
                          {
                              item.receivedQty = item.sendQty;
                          }

                          bool isDoneSubmitTransfer = false;
                          string submitTransferNumber = "";
                          // With approval enabled, submitTransfer returns a file whose bytes are
                          // UTF-8 JSON for an ApprovalResultDTO, with dates in the form "yyyyMMdd
                          // HH:mm:ss". A null response leaves the job at once with no message and
                          // no status change. A result that is null, unsuccessful or missing its
                          // document number shows an error and stops.
                          if (IsApproveFlagEnabled)
                          {
                              ApprovalResultDTO submitTransferResult = new ApprovalResultDTO();
                              var data = dataService.submitTransfer(_transfer);
                              if(data == null)
                              {
                                  return;
                              }
                              var json = data.file;
                              var jsonText = System.Text.Encoding.UTF8.GetString(json); 
                              var dateConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter
                              {
                                  DateTimeFormat = "yyyyMMdd HH:mm:ss"
                              };

                              submitTransferResult = Newtonsoft.Json.JsonConvert.DeserializeObject<ApprovalResultDTO>(jsonText, dateConverter);
                              if (submitTransferResult == null || submitTransferResult.result == false || submitTransferResult.documentNumber == null)
                              {
                                  DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("NoTitleCodeExist"));
                                  return;
                              }
                              else
                              {
                                  _transfer.transferNumber = submitTransferResult.documentNumber;

                                  // Execute.OnUIThread waits until the modal approval-flow dialog
                                  // closes, so isDoneSubmitTransfer is already set when it is
                                  // checked below. Only a dialog that is not cancelled and yields
                                  // submitTransfers leads to submitApproval. Cancelling leaves the
                                  // transfer numbered but reported as failed.
                                  Execute.OnUIThread(() =>
                                  {
                                      var vm = new SelectApprovalFlowModalViewModel(this._transfer.requestStaffCode, submitTransferResult);
                                      ((dynamic)this.MainView).WindowManager.ShowDialog(vm);
                                      if (vm != null && vm.IsCancelled == false)
                                      {
                                          if (vm.submitTransfers != null)
                                          {
                                              CALDAVIOUnityContainer.Current.GetInstance<IUserService>().submitApproval(vm.submitTransfers);
                                              submitTransferNumber = submitTransferResult.documentNumber;
                                              isDoneSubmitTransfer = true;
                                          }
                                      }
                                  
                                  });
                              }
                          }
                          else
                          {
                              // Without approval, the transfer is created and confirmed in a
                              // single call, and a non-empty document number counts as success.
                              var docNo = dataService.addTransferThenConfirm(_transfer);
                              if (!string.IsNullOrEmpty(docNo))
                              {
                                  submitTransferNumber = docNo;
                                  isDoneSubmitTransfer = true;
                              }
                          }

                          if (!isDoneSubmitTransfer)
                          {
                              this.CurrentTaskStatus = LanguageResource.Failed;
                          }
                          else
                          {
                              this.CurrentTaskStatus = LanguageResource.Success;
                              var msg = LanguageResource.Success;
                              UIDispatcher.BeginInvoke(new Action(() =>
                              {
                                  DialogHelper.ShowInformationMessage(msg);
                                  ItemsList.Clear();
                                  this.Close();
                              }));

                              // Prints under the same rules as Save, using the number from
                              // whichever submit path succeeded.
                              if (pBPrint)
                              {
                                  _transfer.transferNumber = submitTransferNumber;
                                  _transfer.transferStaffName = securityService.CurrentUser.Name;
                                  var curPrinter = PrinterSetupModel.GetPrinterName("transactionPrinter");//check null
                                  if (string.IsNullOrEmpty(curPrinter) || string.IsNullOrWhiteSpace(curPrinter))
                                  {
                                      DisplayStockTransferViewModel.PrintTransfer(_transfer);
                                  }
                                  else
                                  {
                                      for (int i = 0; i < Config.GetInstance.POS.NumberOfTransferReceipt; i++)
                                      {
                                          DisplayStockTransferViewModel.PrintTransfer(_transfer);
                                      }
                                  }
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          // Both error messages here are shown directly from the job rather than
                          // through the UI dispatcher.
                          ExceptionPolicy.HandleException(ex, "Server Policy");
                          FaultException<BusinessException> fault = ex as FaultException<BusinessException>;
                          if (fault != null)
                          {
                              DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(fault.Detail.errorCode)));
                          }
                          else
                          {
                              DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                          }
                      }
                  }
                  );

                if (_mJobDispatcher == null)
                {
                    _mJobDispatcher = new CALDAVIODispatcher(true);
                }
                this.IsInProgress = true;
                _mJobDispatcher.AddJob(jobSubmit);
                _mJobDispatcher.AddJob(new JobWithoutParam(() =>
                 {
                     this.IsInProgress = false;
                     this.CurrentTaskStatus = null;
                 }));
            }
            finally
            {
                NotProcessing = true;
            }
        }

        /// <summary>
        /// Delete item from ItemsList(datagrid)
        /// </summary>
        public void Delete()
        {
            // A row with a positive transferItemId came from a stored transfer and cannot be
            // removed here. Only rows added on this screen can be deleted, after a Yes
            // confirmation. SelectedItem must be non-null, which CanDelete provides as the
            // command's guard.
            if (this.SelectedItem.transferItemId > 0)
            {
                DialogHelper.ShowErrorMessage(string.Format(LanguageResource.GetLanguage("MSG_LOG_018"), this.SelectedItem.sku));
                return;
            }

            logWriter.Write("Begin delete tranfer stock item", "General", 2);
            try
            {
                var msg = LanguageResource.GetLanguage("DeleteCommonMessage");
                var caption = LanguageResource.GetLanguage("ConfirmMessage");
                var result = DialogHelper.ShowMessage(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    this.ItemsList.Remove(this.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Promotion", "General", 2);
                // HandleException returns whether the policy asks for a rethrow, and only then
                // does the exception leave this method.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void SearchItemBySKU(transferItemVO _itemVO)
        {
            if (this.IsInProgress)
            {
                return;
            }

            if (_itemVO == null)
            {
                return;
            }


            if (string.IsNullOrEmpty(_itemVO.sku))
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.SearchItemBySKU(string sku, string qty): sku is NULL or EMPTY"), "General");
                return;
            }

            // When there is no usable source inventory, the source is set on the header again so
            // the header can report it missing, and no lookup is made.
            if (TransferHeader == null || TransferHeader.SourceInventory == null || TransferHeader.SourceInventory.inventoryCode == null || string.Empty == TransferHeader.SourceInventory.inventoryCode)
            {
                if (TransferHeader != null)
                {
                    TransferHeader.SourceInventory = TransferHeader.SourceInventory;
                }

                logWriter.Write("CreateStockTransferViewModel.SearchItemBySKU(string sku, string qty) return without searching because no source inventory selected.");
                return;
            }
            stockItemVO ret = null;
            string srcInv = TransferHeader.SourceInventory.inventoryCode;
            string sku = _itemVO.sku.Trim();

            // Raised so that clearing the fields and writing the server's sku below do not
            // re-enter this method through NewItemPropertyChanged. It is reset on every path out.
            _isPropertyChanged = true;
            _itemVO.itemVO = null;
            _itemVO.UPC = null;

            try
            {
                this.CurrentTaskStatus = LanguageResource.Searching;

                ret = dataService.getStockItem(srcInv, sku);
                this.CurrentTaskStatus = LanguageResource.Found;

                if (ret == null)
                {
                    this.CurrentTaskStatus = LanguageResource.NotFound;
                    logWriter.Write(string.Format("CreateStockTransferViewModel.SearchItemBySKU(): function CALDAVIOInventoryService.getStockItem(inventoryCode = {0}, sku = {1}) return null data", srcInv, sku), "General");

                    _isPropertyChanged = false;
                    return;
                }

                _itemVO.itemVO = ret.itemVO;
                // decimal.ToInt32 truncates toward zero, so a stock of 7.9 gives availableQty 7. A
                // total outside the int range throws OverflowException, which lands in the catch
                // below.
                _itemVO.availableQty = decimal.ToInt32(ret.totalQty);
                _itemVO.UPC = ret.itemVO.upc;
                // The sku is replaced by the server's form of it; for example, a typed " a100"
                // becomes whatever sku the lookup returns.
                _itemVO.sku = ret.itemVO.sku;
                _isPropertyChanged = false;
            }
            catch (Exception ex)
            {
                _isPropertyChanged = false;
                this.CurrentTaskStatus = LanguageResource.Error;
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Search item by EAN/UPC
        /// </summary>
        public void SearchItem()
        {
            if (this.IsInProgress)
            {
                return;
            }

            if (CodeTbx == null || CodeTbx.Trim() == string.Empty)
            {
                logWriter.Write(string.Format("CreateStockTransferViewModel.SearchItem(): NewItem is NULL or CodeTbx is NULL or Empty"), "General");
                return;
            }

            // The previous lookup's results are cleared from NewItem before the source check, so a
            // failed or skipped lookup leaves NewItem without an item.
            _isPropertyChanged = true;
            NewItem.itemVO = null;
            NewItem.availableQty = null;
            NewItem.description = null;
            if (TransferHeader == null || TransferHeader.SourceInventory == null || TransferHeader.SourceInventory.inventoryCode == null || string.Empty == TransferHeader.SourceInventory.inventoryCode)
            {
                if (TransferHeader != null)
                {
                    TransferHeader.SourceInventory = TransferHeader.SourceInventory;
                }

                logWriter.Write("CreateStockTransferViewModel.SearchItemBySKU() return without searching because no source inventory selected.");
                _isPropertyChanged = false;
                return;
            }
            stockItemVO ret = null;
            string srcInv = TransferHeader.SourceInventory.inventoryCode;

            string code = CodeTbx;
            if (code != null)
            {
                // The code is upper-cased and trimmed for both the duplicate check and the lookup.
                code = code.ToUpper().Trim();
            }

            try
            {
                // A row whose trimmed sku equals the code takes the quantity instead of a new
                // lookup; the match is case-sensitive. For example, with a row "A100" at sendQty
                // 2, scanning "a100 " with qty 3 makes it 5, makes no service call, and leaves
                // NewItem empty.
                foreach (var item in ItemsList)
                {
                    if (item.sku != null && item.sku.Trim().Equals(code))
                    {
                        if (IsSendTransReq)
                        {
                            item.quantity += _qty;
                        }
                        else
                        {
                            item.sendQty += _qty;
                        }

                        NotifyOfPropertyChange(() => ItemsList);
                        // The grid's total summary is refreshed directly after the quantity is
                        // changed in place.
                        this.GridControl.UpdateTotalSummary();
                        _isPropertyChanged = false;
                        return;
                    }
                }

                this.CurrentTaskStatus = LanguageResource.Searching;

                ret = dataService.getStockItem(srcInv, code);
                this.CurrentTaskStatus = LanguageResource.Found;

                if (ret == null)
                {
                    this.CurrentTaskStatus = LanguageResource.NotFound;
                    logWriter.Write(string.Format("CreateStockTransferViewModel.SearchItemBySKU(): function CALDAVIOInventoryService.getStockItem(inventoryCode = {0}, sku = {1}) return null data", srcInv, code), "General");
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_016"));

                    _isPropertyChanged = false;
                    return;
                }

                NewItem.itemVO = ret.itemVO;
                NewItem.sku = ret.itemVO.sku;
                NewItem.UPC = ret.itemVO.upc;

                // The scanned quantity goes into quantity for requests and into sendQty for
                // transfers; availableQty comes from the lookup, truncated to an int.
                if (IsSendTransReq)
                {
                    NewItem.quantity = _qty;
                }
                else
                {
                    NewItem.sendQty = _qty;
                }

                NewItem.availableQty = decimal.ToInt32(ret.totalQty);

                NotifyOfPropertyChange(()=>CanAddNewItemToList);
                _isPropertyChanged = false;
            }
            catch (Exception ex)
            {
                _isPropertyChanged = false;
                this.CurrentTaskStatus = LanguageResource.Error;
                NotifyOfPropertyChange(() => CanAddNewItemToList);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
        }

        public void ReloadView()
        {
            // Resets the tab to a blank create-transfer form: the request flag is cleared, the
            // Enter command rebuilt, and work starts from an empty transferVO.
            this.IsSendTransReq = false;
            this.SearchItemCmd = new DelegateCommand(this.EnterKey);
            _transfer = new transferVO();
            this.Init4CreateTransfer();
        }

        public void ReloadView(params object[] args)
        {
            // args[0] must be a transferVO. An empty array or another type throws before anything
            // is reset.
            _transfer = (transferVO)args[0];
            this.IsSendTransReq = false;
            this.SearchItemCmd = new DelegateCommand(this.EnterKey);
            _isCreateTransFromReq = true;
            NotifyOfPropertyChange(() => ShowReqQty);

            this.Init4CreateTransferFromRequest(this._transfer);
        }

        private void Authorize()
        {
            #region HavePermission (CreateRequestStockTransfer & CreateConfirmStockTransfer & CreateDisposalStockTransfer)
            string[] listOperationName = {
                ListOperationName_New.CR_Inter_Trans_Stock,
                ListOperationName_New.CR_Exter_Trans_Stock
            };

            this.CheckORPermission(listOperationName);
            #endregion HavePermission (CreateRequestStockTransfer & CreateConfirmStockTransfer & CreateDisposalStockTransfer)

            #region HavePermission ScanItem
            this.CanAddManually = this.HavePermission(ListOperationName_New.A_Stock_Manual);
            this.NotifyOfPropertyChange(() => this.CanAddManually);
            #endregion HavePermission ScanItem

            #region import
            this.CanImport = this.HavePermission(ListOperationName_New.A_Stock_Import);
            this.NotifyOfPropertyChange(() => this.CanImport);
            #endregion import

            #region view list
            this.CanViewList = this.HavePermission(ListOperationName_New.V_Trans_Stock_His);
            this.NotifyOfPropertyChange(() => this.CanViewList);
            #endregion view list

            #region view all counter
            // ViewAllCounter takes the value of the R_Daily_Sales_All permission, and
            // LoadInventoriesForTransferStock uses it to decide how wide the inventory lists are.
            this.ViewAllCounter = this.HavePermission(ListOperationName_New.R_Daily_Sales_All);

            #endregion view all counter

            // The two flags read here fix the buttons set below. With approval on, Save, Submit
            // and Submit-and-Print all show. With approval off and auto-confirm on, only Submit
            // and Submit-and-Print show. With both off, only Save shows.
            IsApproveFlagEnabled = GetApprovalFlowFlag();

            #region IsAutoConfirmTrasferFlagEnabled
            IsAutoConfirmTrasferFlagEnabled = GetAutoConfirmTransferFlag();
            #endregion
            //show submit button if isApprove or !isApprove and auto confirmTransfer
            SubmitVis = IsApproveFlagEnabled ? Visibility.Visible : (!IsApproveFlagEnabled && IsAutoConfirmTrasferFlagEnabled) ? Visibility.Visible : Visibility.Collapsed;

            //show save button if isApprove  or ! isIsApprove and disbleAutoConfirmTransfer
            SaveVis = IsApproveFlagEnabled ? Visibility.Visible : (!IsApproveFlagEnabled && !IsAutoConfirmTrasferFlagEnabled) ? Visibility.Visible : Visibility.Collapsed;

            //show save and print button if isApprove or ! isIsApprove and auto confirmTransfer
            SubmitAndPrintVis = SubmitVis;
            
        }

        private bool GetApprovalFlowFlag()
        {
            // Both flag readers resolve the master-data service from the container and read a
            // boolean config key. Authorize calls each of them once per construction.
            var configService = (ISSMMasterDataService)CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            bool isApproveFlagEnabled;
            isApproveFlagEnabled = configService.GetConfigBooleanByKey("transfer_approval_flag");
            return isApproveFlagEnabled;
        }

        private bool GetAutoConfirmTransferFlag()
        {
            var configService = (ISSMMasterDataService)CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
            var isAutoConfirmTrasferFlagEnabled = configService.GetConfigBooleanByKey("auto_confirm_transfer_flag");
            return isAutoConfirmTrasferFlagEnabled; 

        }

        #region Import
        /// <summary>
        /// True while an Excel import is being read or applied. CanClose treats it like a save in
        /// progress and asks before closing.
        /// </summary>
        private bool _isImport;

        public bool IsImport
        {
            get
            {
                return _isImport;
            }

            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        private string _percentProgress;

        public string PercentProgress
        {
            get { return _percentProgress; }
            set { _percentProgress = value; NotifyOfPropertyChange(() => PercentProgress); }
        }



        public void ImportItems()
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.DefaultExt = ".xlsx;.xls";
                openFileDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                Nullable<bool> result = DialogHelper.ShowOpenFileDialog(openFileDlg);
                App._fpreset();
                // Only a confirmed dialog continues; cancelling leaves the grid untouched.
                if (result.HasValue && result.Value)
                {
                    _dataTable = new DataTable();
                    if (!File.Exists(openFileDlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    string extension = System.IO.Path.GetExtension(openFileDlg.FileName);
                    // The extension must match exactly in lower case, so a file ending in ".XLSX"
                    // is rejected.
                    if (!extension.Equals(".xls") && !extension.Equals(".xlsx"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }

                    IsBusy = Visibility.Visible;
                    IsImport = true;
                    // Only the first worksheet is read. The block starts at A1 and takes the used
                    // range's row and column counts, and every cell comes back as its formatted
                    // text.
                    var workBook = SpreadsheetGear.Factory.GetWorkbook(openFileDlg.FileName);
                    int Rows = workBook.Worksheets[0].UsedRange.RowCount;
                    int Columns = workBook.Worksheets[0].UsedRange.ColumnCount;
                    SpreadsheetGear.IRange range = workBook.Worksheets[0].Range[0, 0, Rows - 1, Columns - 1];
                    _dataTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.AllText | SpreadsheetGear.Data.GetDataFlags.FormattedText);

                    // Row processing runs on a new dispatcher of its own rather than on the shared
                    // job queue. IsBusy and IsImport stay set until DoImport finishes or fails.
                    CALDAVIODispatcher searchJob = new CALDAVIODispatcher(true);
                    searchJob.AddJob(new JobWithoutParam(DoImport));
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        private bool CheckFormat(DataTable dt)
        {
            // Requires at least two columns: item code and quantity. FormatDataTable has already
            // cut the table to at most two, so in practice it must have exactly two.
            if (dt.Columns.Count < 2)
            {
                return false;
            }

            return true;
        }

        private void DoImport()
        {
            try
            {
                // The table is trimmed first, so a sheet with only blank rows reports the
                // empty-file message before the column check runs.
                _dataTable = FormatDataTable(_dataTable);

                //check if Format is wrong
                if (_dataTable.Rows.Count == 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }

                if (!CheckFormat(_dataTable))
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }
                LoadDataFromImport(_dataTable);

                IsBusy = Visibility.Collapsed;
                IsImport = false;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ExcelException"));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Holds the sheet between ImportItems and the background DoImport.
        /// </summary>
        private DataTable _dataTable;

        private void LoadDataFromImport(DataTable dt)
        {
            string item = string.Empty;
            bool isNotExisted = true;
            // Rows are walked bottom-up and each new item is inserted at index 0, so file order is
            // kept at the top of the grid. For example, rows A, B, C give [C], then [B, C], then
            // [A, B, C], ahead of the rows that were already there. Repeated codes in the file add
            // into the row created for the later occurrence.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                isNotExisted = true;
                item = dt.Rows[i][0].ToString().ToUpper().Trim();
                decimal qty;
                // A quantity that does not parse leaves qty at 0, so a duplicate code with a bad
                // quantity merges by adding nothing.
                decimal.TryParse(dt.Rows[i][1].ToString().Trim(), out qty);
                foreach (var invent in ItemsList)
                {
                    // Matches on the upper-cased code, so a stored sku in lower case is never
                    // merged. A blank row with a null sku never matches.
                    if (item.Equals(invent.sku))
                    {
                        if (IsSendTransReq)
                        {
                            invent.quantity += qty;
                        }
                        else
                        {
                            invent.sendQty += qty;
                        }
                        isNotExisted = false;
                        break;
                    }
                }

                if (isNotExisted)
                {
                    transferItemVO _itemVO = new transferItemVO();
                    _itemVO.OnGetError += OnValidateItemData;
                    _itemVO.PropertyChanged += NewItemPropertyChanged;
                    // A new row keeps the code as written, only trimmed, and gets both handlers.
                    // Where the sku assignment raises its notification, the stock lookup runs on
                    // this import thread. A quantity that does not parse is left unset on the new
                    // row.
                    _itemVO.sku = dt.Rows[i][0].ToString().Trim();
                    if (decimal.TryParse(dt.Rows[i][1].ToString().Trim(), out qty))
                    {
                        if (IsSendTransReq)
                        {
                            _itemVO.quantity = qty;
                        }
                        else
                        {
                            _itemVO.sendQty = qty;
                        }
                    }

                    ItemsList.Insert(0, _itemVO);
                }
            }
        }

        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // Columns beyond the second are removed from the right, so 4 columns lose index 3
                // and then index 2. Rows that ExcelUtility reports as empty are removed bottom-up,
                // which keeps the indices still to be visited valid.
                if (dt.Columns.Count > 2)
                {
                    for (int i = dt.Columns.Count - 1; i >= 2; i--)
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }

                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

            return dt;
        }
        #endregion import
        #endregion Commands
        #endregion Events
    }
}
