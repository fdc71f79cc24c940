/*
 * Backs a tab that searches inventory stock for retail items (StockType 0) or service items (any
 * other StockType), shows the results one page at a time and exports them to an Excel workbook.
 * The filter properties bound to the search template are turned into a new stockItemSCO inside
 * LoadPage. LoadPage then queries the remote dataService, or a local inventory service when
 * StockMode is not 0, and fills StockList and the paging totals. The work runs as jobs on
 * CALDAVIODispatcher queues: LoadData queues the loading of inventories and inventory types ahead
 * of the first page, and a lock keeps LoadPage calls from different queues from overlapping. When
 * the tab is opened with a callback, the chosen rows can be handed back to the caller.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Editors;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.Combobox;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.StockInventory;
using MivoLix.Views.StockInventory.StockInventory;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using searchNumberVO = BriviRen.WSProxy.WcfInventoryService.searchNumberVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Holds the search state for one stock tab. StockType and StockMode are plain public fields,
    /// and ViewLoad, LoadData, LoadInventory and LoadPage all read them to pick templates, services
    /// and search filters.
    /// </summary>
    public class DisplayInventoryStockViewModel : MDITabViewBase<ISSMInventoryService>
    {
        private MainWindowModel l_mainModel;
        /// <summary>
        /// Sets the filter defaults through InitData and creates the first three job dispatchers.
        /// Any exception is only logged, so a caller can still get back a model whose setup failed
        /// part way, with some collections or dispatchers left unset.
        /// </summary>
        public DisplayInventoryStockViewModel()
        {
            try
            {
                IconLogo = "../../../images/NavigatorIcon/NewIcon/inventory_stock_list.png";
                // The as cast leaves l_mainModel null when the main window's DataContext is not a
                // MainWindowModel.
                l_mainModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                InitData();
                m_FirstDispatcher = new CALDAVIODispatcher(true);
                m_SecDispatcher = new CALDAVIODispatcher(true);
                m_ThirdDispatcher = new CALDAVIODispatcher(true);
                // Selection mode stays off until a caller turns CanSelectItem on. Both the
                // double-click handler and CanDoActionForSelectedItems depend on this flag.
                CanSelectItem = false;
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("DisplayInventoryStockViewModel::DisplayInventoryStockViewModel() ex={0}\n{1}", ex.Message, ex.StackTrace), "General", 1);
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first and then stores the callback that
        /// DoActionForSelectedItems calls with the chosen rows. A null callback keeps
        /// CanDoActionForSelectedItems false.
        /// </summary>
        public DisplayInventoryStockViewModel(Action<stockItemVO[]> callBack = null)
            : this()
        {
            this.callBack = callBack;
        }

        /// <summary>
        /// Sets the first page, the permission flags, the localized multi-value text, the empty
        /// collections and the quantity-condition choices. The constructor calls it before any
        /// dispatcher exists, so nothing here can queue jobs.
        /// </summary>
        private void InitData()
        {
            CurrentPage = 1;
            logWriter.Write("DisplayInventoryStockViewModel() initialize...", "General", 2);
            CheckPermission(ListOperationName_New.V_Retail_Inventory);
            // CanViewAll decides in LoadInventory whether a counter client sees every counter or
            // only its own store. It is set only for StockType 0 and 1; any other value leaves it
            // false.
            if (StockType == 0)
            {
                CanViewAll = securityService.Authorize(ListOperationName_New.V_All_R_Inventories);
            }
            else if (StockType == 1)
            {
                CanViewAll = securityService.Authorize(ListOperationName_New.V_All_S_Inventories);
            }
            // This flag is read once here against the retail export permission. CanExport, by
            // contrast, checks the permission again on every read and follows StockType.
            CanExportStockListForMerchandise = securityService.Authorize(ListOperationName_New.EXP_Retail_Inventory);

            XmlDataProvider l_lagSetting = (XmlDataProvider)Application.Current.Resources["Language"];
            // _multiValue holds the localized text that GroupList and StoreList show when more
            // than one value is chosen.
            _multiValue = LanguageDOM.GetLanguageInstance(l_lagSetting).GetLanguageByTagName("MultiValue");
            SelectedIndex = 0;
            // This is only a placeholder search object with the standard page size. LoadPage
            // replaces it on every search.
            _ItemSearchInfo = new stockItemSCO() { maxResult = Constants.MAX_RECORD };
            // Each collection is created only when it is still null, so a collection that already
            // exists keeps its contents and bindings.
            if (StockList == null) StockList = new BindableCollection<stockItemVO>();
            if (SelectedStockList == null) SelectedStockList = new BindableCollection<stockItemVO>();
            if (InventorieSiteSelected == null) InventorieSiteSelected = new BindableCollection<inventoryVO>();
            if (InventoriesList == null) InventoriesList = new ObservableCollection<inventoryVO>();
            if (InventoryTypesList == null) InventoryTypesList = new BindableCollection<typeVO>();
            // The five conditions are added in a fixed order, so index 1 is always LargerThan.
            // Together with AvailableQty 0, the default search asks for quantity greater than 0,
            // and Clear restores the same pair.
            _QtyConditions = new BindableCollection<AvailableQtyCondition>();
            _QtyConditions.Add(new AvailableQtyCondition() { id = AvailableQtyCondition.ConditionID.All });
            _QtyConditions.Add(new AvailableQtyCondition() { id = AvailableQtyCondition.ConditionID.LargerThan });
            _QtyConditions.Add(new AvailableQtyCondition() { id = AvailableQtyCondition.ConditionID.Equal });
            _QtyConditions.Add(new AvailableQtyCondition() { id = AvailableQtyCondition.ConditionID.LessThan });
            _QtyConditions.Add(new AvailableQtyCondition() { id = AvailableQtyCondition.ConditionID.NotEqualZero });
            _SelectQtyConditions = _QtyConditions[1];
            // The backing field was set directly, so the setter's notification never ran and both
            // properties are raised here by hand.
            NotifyOfPropertyChange(() => SelectQtyConditions);
            NotifyOfPropertyChange(() => QtyConditions);
            AvailableQty = 0;
            logWriter.Write("DisplayInventoryStockViewModel() End", "General", 2);

        }
        public BindableCollection<inventoryVO> InventorieSiteSelected { get; set; }
        public BindableCollection<AvailableQtyCondition> QtyConditions
        {
            get { return _QtyConditions; }
            set { _QtyConditions = value; NotifyOfPropertyChange(() => QtyConditions); }
        }
        public AvailableQtyCondition SelectQtyConditions
        {
            get { return _SelectQtyConditions; }
            set { _SelectQtyConditions = value; NotifyOfPropertyChange(() => SelectQtyConditions); }
        }
        /// <summary>
        /// Recomputed on every read. StockType 0 needs the retail export permission and any other
        /// value needs the service export permission, the same choice ExportToFile checks before
        /// exporting.
        /// </summary>
        public bool CanExport
        {
            get
            {
                if (StockType == 0) { return securityService.Authorize(ListOperationName_New.EXP_Retail_Inventory); }
                else { return securityService.Authorize(ListOperationName_New.EXP_Service_Inventory); }
            }
        }

        private BindableCollection<stockItemVO> _StockList;
        private BindableCollection<stockItemVO> _selectedStockList;
        private stockItemVO _SelectedItem;
        /// <summary>
        /// LoadPage replaces _ItemSearchInfo on every search, and paging, GetSmallPage and the
        /// export code all read it. It therefore describes the last query that ran, not the values
        /// currently typed into the filter boxes.
        /// </summary>
        private stockItemSCO _ItemSearchInfo;
        public ObservableCollection<inventoryVO> InventoriesList
        {
            get { return _InventoriesList; }
            set
            {
                _InventoriesList = value;
                NotifyOfPropertyChange(() => InventoriesList);
            }
        }
        public BindableCollection<typeVO> InventoryTypesList
        {
            get { return _InventoryTypesList; }
            set
            {
                _InventoryTypesList = value;
                NotifyOfPropertyChange(() => InventoryTypesList);
            }
        }

        private string _lstInventory = string.Empty;
        /// <summary>
        /// The Lst filter lists start as empty arrays. LoadPage treats an empty list the same as
        /// null and leaves that filter out of the query.
        /// </summary>
        private IList _lstInventoryType = new ArrayList[0];
        private IList _lstBrand = new ArrayList[0];
        private IList _lstAxis = new ArrayList[0];
        private IList _lstFranchise = new ArrayList[0];
        private IList _lstClass = new ArrayList[0];
        private IList _lstCategory = new ArrayList[0];
        public string InventoryCodes
        {
            get { return _inventoryCodes; }
            set
            {
                _inventoryCodes = value;
                NotifyOfPropertyChange(() => InventoryCodes);
            }
        }

        public bool CanExportStockListForMerchandise
        {
            get
            {
                return _canExportStockListForMerchandise;
            }
            set
            {
                _canExportStockListForMerchandise = value;
                NotifyOfPropertyChange(() => CanExportStockListForMerchandise);
            }
        }
        /// <summary>
        /// Set once in InitData from the view-all permission that matches StockType.
        /// </summary>
        private bool CanViewAll { get; set; }
        /// <summary>
        /// Holds semicolon-separated inventory codes. LoadPage and LoadInventory split it on ';',
        /// and an empty or null value makes LoadPage search every inventory in InventoriesList.
        /// </summary>
        public string LstInventory
        {
            get { return _lstInventory; }
            set { _lstInventory = value; NotifyOfPropertyChange(() => LstInventory); }
        }
        /// <summary>
        /// Inventory type codes chosen in the template. LoadPage copies them into a string array
        /// with CopyTo, so every element must be a string or the copy throws.
        /// </summary>
        public IList LstInventoryType
        {
            get { return _lstInventoryType; }
            set { _lstInventoryType = value; NotifyOfPropertyChange(() => LstInventoryType); }
        }
        /// <summary>
        /// When set, DisplayedStoreText shows this inventory's code and name instead of the text
        /// that was assigned.
        /// </summary>
        public inventoryVO SelectedInventory { get; set; }
        public string ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; NotifyOfPropertyChange(() => ItemNo); }
        }
        public string EANUPC
        {
            get { return _eanUpc; }
            set { _eanUpc = value; NotifyOfPropertyChange(() => EANUPC); }
        }
        public string DesVN
        {
            get { return _desVN; }
            set { _desVN = value; NotifyOfPropertyChange(() => DesVN); }
        }
        public string DesEN
        {
            get { return _desEN; }
            set { _desEN = value; NotifyOfPropertyChange(() => DesEN); }
        }
        public string BrandTxt
        {
            get { return _brandTxt; }
            set { _brandTxt = value; NotifyOfPropertyChange(() => BrandTxt); }
        }
        public string ItemGroup
        {
            get { return _itemGroup; }
            set { _itemGroup = value; NotifyOfPropertyChange(() => ItemGroup); }
        }
        /// <summary>
        /// The number that SelectQtyConditions compares against. Only the LargerThan, LessThan and
        /// Equal conditions send it to the search.
        /// </summary>
        public int AvailableQty
        {
            get { return _availableQty; }
            set { _availableQty = value; NotifyOfPropertyChange(() => AvailableQty); }
        }
        public string Color
        {
            get { return _color; }
            set { _color = value; NotifyOfPropertyChange(() => Color); }
        }
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value; NotifyOfPropertyChange(() => SelectedIndex);
            }
        }

        public string DisplayedDepartmentText
        {
            get { return _displayedDepartmentText; }
            set
            {
                _displayedDepartmentText = value;
                NotifyOfPropertyChange(() => DisplayedDepartmentText);
            }
        }
        public string DisplayedSubDepartmentText
        {
            get
            {
                return _displayedSubDepartmentText;
            }
            set
            {
                _displayedSubDepartmentText = value;
                NotifyOfPropertyChange(() => DisplayedSubDepartmentText);
            }
        }
        public string DisplayedClassText { get; set; }
        public string DisplayedSubClassText { get; set; }


        /// <summary>
        /// Brand codes. LoadPage sends them as an in-list on brandCode.
        /// </summary>
        public IList LstBrand
        {
            get { return _lstBrand; }
            set { _lstBrand = value; NotifyOfPropertyChange(() => LstBrand); }
        }
        /// <summary>
        /// Sent by LoadPage as an in-list on axeName.
        /// </summary>
        public IList LstAxis
        {
            get { return _lstAxis; }
            set { _lstAxis = value; NotifyOfPropertyChange(() => LstAxis); }
        }
        /// <summary>
        /// Sent by LoadPage as an in-list on functionName.
        /// </summary>
        public IList LstClass
        {
            get { return _lstClass; }
            set { _lstClass = value; NotifyOfPropertyChange(() => LstClass); }
        }
        /// <summary>
        /// Sent by LoadPage as an in-list on categoryName.
        /// </summary>
        public IList LstCategory
        {
            get { return _lstCategory; }
            set { _lstCategory = value; NotifyOfPropertyChange(() => LstCategory); }
        }
        /// <summary>
        /// Sent by LoadPage as an in-list on franchiseName.
        /// </summary>
        public IList LstFranchise
        {
            get { return _lstFranchise; }
            set { _lstFranchise = value; NotifyOfPropertyChange(() => LstFranchise); }
        }
        /// <summary>
        /// Rows of the current page. LoadPage clears and refills this same collection and replaces
        /// it only when it is null, so bindings to it stay attached.
        /// </summary>
        public BindableCollection<stockItemVO> StockList
        {
            get { return _StockList; }
            protected set { _StockList = value; NotifyOfPropertyChange(() => StockList); }
        }
        /// <summary>
        /// DoActionForSelectedItems copies these rows into an array and passes that array to
        /// callBack.
        /// </summary>
        public BindableCollection<stockItemVO> SelectedStockList
        {
            get { return _selectedStockList; }
            set
            {
                _selectedStockList = value; NotifyOfPropertyChange(() => SelectedStockList);
            }
        }
        /// <summary>
        /// Before notifying, the setter has UpdateImagePath fill in the item's full image path. It
        /// also raises CanDoActionForSelectedItems and SelectionIndex, because both are computed
        /// from the selection.
        /// </summary>
        public stockItemVO SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                UpdateImagePath(_SelectedItem);
                logWriter.Write(String.Format("DisplayInventoryStockViewModel.SelectedItem = {0}", SelectedItem), "General");
                NotifyOfPropertyChange(() => CanDoActionForSelectedItems);
                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => SelectionIndex);
            }
        }

        /// <summary>
        /// Read-only view of the last criteria LoadPage built. The export data jobs copy it and
        /// change only the page number and page size.
        /// </summary>
        public stockItemSCO ItemSearchInfo
        {
            get { return _ItemSearchInfo; }
        }

        /// <summary>
        /// Gives the selected row's position across all pages, plus the total, as "position/total".
        /// With no selection or no list the position is "0", for example "0/120".
        /// </summary>
        public string SelectionIndex
        {
            get
            {
                string l_strSelectionIndex = "0";
                if (StockList != null && SelectedItem != null)
                {
                    // IndexOf is zero-based, so 1 is added. For example, with MAX_RECORD 50, the
                    // fifth row (index 4) on page 3 gives 4 + 2*50 + 1 = 105. If the selected item
                    // is not in StockList, IndexOf returns -1, which gives (page-1)*MAX_RECORD.
                    l_strSelectionIndex = (StockList.IndexOf(SelectedItem) + ((_CurrentPage - 1) * Constants.MAX_RECORD) + 1).ToString();
                }

                l_strSelectionIndex = l_strSelectionIndex + "/" + _TotalItems;
                return l_strSelectionIndex;
            }
        }

        public string CurrentInventoryCode { get; protected set; }
        public string CurrentInventoryName { get; protected set; }

        public categoryVO SelectedBrandToSearch { get; set; }

        #region Pager
        /// <summary>
        /// Set by LoadPage from the total record count and reset to 0 at the start of each load.
        /// </summary>
        public int TotalPages
        {
            get { return _NumberPages; }
            protected set { _NumberPages = value; NotifyOfPropertyChange(() => TotalPages); }
        }
        /// <summary>
        /// The getter returns null whenever there are no pages, so a pager bound to it shows
        /// nothing. The setter stores 0 when given null.
        /// </summary>
        public int? CurrentPage
        {
            get { if (TotalPages < 1) return null; return _CurrentPage; }
            set
            {
                if (value != null)
                {
                    _CurrentPage = (int)value;
                }
                else
                {
                    _CurrentPage = 0;
                }
                NotifyOfPropertyChange(() => CurrentPage);
            }
        }
        /// <summary>
        /// An empty page list is returned as null, so bound controls see no pages rather than an
        /// empty list.
        /// </summary>
        public BindableCollection<int> PageNumbersList
        {
            get
            {
                if (_PageNumbersList != null && _PageNumbersList.Count == 0)
                    return null;
                return _PageNumbersList;
            }
            protected set
            {
                _PageNumbersList = value;
                NotifyOfPropertyChange(() => PageNumbersList);
            }
        }
        public long TotalItems
        {
            get { return _TotalItems; }
            protected set { _TotalItems = value; NotifyOfPropertyChange(() => TotalItems); }
        }
        /// <summary>
        /// Filled by LoadPage from the available-quantity count call for the same criteria. It is
        /// reset to 0 before each query.
        /// </summary>
        public long TotalAvailableQty
        {
            get { return _TotalAvailableQty; }
            protected set { _TotalAvailableQty = value; NotifyOfPropertyChange(() => TotalAvailableQty); }
        }
        #endregion

        #region Action for selected item
        /// <summary>
        /// Handler shape for the selected-items event: it receives the rows as an array.
        /// </summary>
        public delegate void action<T>(T[] collection);
        /// <summary>
        /// Custom add and remove accessors raise HasActionForSelectedItems each time the handler
        /// list changes.
        /// </summary>
        public event action<stockItemVO> DoActionForSelectedItemsEvent
        {
            add
            {
                if (_DoActionForSelectedItemsEvent != null && value != null)
                {
                    foreach (Delegate d in _DoActionForSelectedItemsEvent.GetInvocationList())
                    {
                        // A handler counts as already attached when it has the same target object
                        // and a method of the same name. Overloads of one method on one object are
                        // therefore attached at most once, and a repeat subscription is ignored
                        // without error.
                        if (d.Target == value.Target && d.Method.Name == value.Method.Name)
                        {
                            return;
                        }
                    }
                }
                _DoActionForSelectedItemsEvent += value;
                NotifyOfPropertyChange(() => HasActionForSelectedItems);
            }
            remove
            {
                _DoActionForSelectedItemsEvent -= value;
                NotifyOfPropertyChange(() => HasActionForSelectedItems);
            }
        }
        /// <summary>
        /// Private backing event. It is null when there are no subscribers, and
        /// HasActionForSelectedItems tests exactly that.
        /// </summary>
        private event action<stockItemVO> _DoActionForSelectedItemsEvent;
        /// <summary>
        /// Receives the chosen rows from DoActionForSelectedItems. CanDoActionForSelectedItems
        /// requires it to be non-null.
        /// </summary>
        public Action<stockItemVO[]> callBack { get; set; }
        public bool HasActionForSelectedItems
        {
            get
            {
                return _DoActionForSelectedItemsEvent != null;
            }
        }
        #endregion

        public string DisplayedVendorText { get; set; }
        public string DisplayedBrandText { get; set; }
        /// <summary>
        /// The setter stores the raw value at once but queues the final display text on the UI
        /// dispatcher. A read made before that queued action runs returns the untrimmed value.
        /// </summary>
        public string DisplayedStoreText
        {
            get { return _DisplayedStoreText; }
            set
            {
                _DisplayedStoreText = value;
                // When an inventory is selected, its "code - name" replaces whatever was assigned.
                // Otherwise the assigned text is only trimmed, and a null value stays null.
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    if (SelectedInventory != null)
                    {
                        _DisplayedStoreText = SelectedInventory.inventoryCode + " - " + SelectedInventory.inventoryName;
                    }
                    else if (_DisplayedStoreText != null)
                    {
                        _DisplayedStoreText = _DisplayedStoreText.Trim();
                    }
                    NotifyOfPropertyChange(() => DisplayedStoreText);
                }));
            }
        }
        public string Brand { get; set; }
        public string Group { get; set; }
        /// <summary>
        /// Also sets Group: more than one value gives the localized multi-value text, exactly one
        /// gives that value, and none gives an empty string. For example, {"A","B"} shows the
        /// multi-value text and {"A"} shows "A".
        /// </summary>
        public string[] GroupList
        {
            get { return _groups; }
            set
            {
                _groups = value;
                if (GroupList.Length > 1)
                {
                    Group = _multiValue;
                }
                else if (GroupList.Length > 0)
                {
                    Group = GroupList[0];
                }
                else
                {
                    Group = _nullString;
                }
                // Group is a plain auto-property with no notification of its own, so the change is
                // raised here by name.
                NotifyOfPropertyChange("Group");
                NotifyOfPropertyChange(() => GroupList);
            }
        }
        public string Store { get; set; }
        /// <summary>
        /// Works the same way as GroupList: Store becomes the multi-value text, the single store,
        /// or an empty string, depending on the array's length.
        /// </summary>
        public string[] StoreList
        {
            get { return _stores; }
            set
            {
                _stores = value;
                if (StoreList.Length > 1)
                {
                    Store = _multiValue;
                }
                else if (StoreList.Length > 0)
                {
                    Store = StoreList[0];
                }
                else
                {
                    Store = _nullString;
                }
                NotifyOfPropertyChange("Store");
                NotifyOfPropertyChange(() => StoreList);
            }
        }
        /// <summary>
        /// Starts a new search from page 1. A null argument runs the search without checking any
        /// key; with a key, only Return goes on.
        /// </summary>
        public void SearchStockItem(KeyEventArgs key)
        {
            if (key != null && key.Key != Key.Return) return;
            if (key != null && key.Source != null)
            {
                TextBox textBox = key.Source as TextBox;
                // In the UPC box the text is selected after Enter, so the next value typed or
                // scanned replaces it instead of being appended.
                if (textBox != null && textBox.Name == "txt_UPC")
                {
                    textBox.SelectAll();
                }
            }

            // Pending jobs are cleared before the new search is queued, so rapid Enter presses
            // lead to one search rather than a backlog. The dispatcher is created again if it is
            // missing.
            if (m_FirstDispatcher != null)
            {
                m_FirstDispatcher.ClearAllJobs();
            }
            else
            {
                m_FirstDispatcher = new CALDAVIODispatcher(true);
            }

            // LoadPage(1) rebuilds the criteria from the current filters. A new search therefore
            // always starts at the first page.
            m_FirstDispatcher.AddJob(new JobWithoutParam(() =>
           {
               LoadPage(1);
           }));
        }

        #region “Select the item” mode
        public bool CanSelectItem { get; set; }
        /// <summary>
        /// True only when a row is selected, selection mode is on and a callback was supplied.
        /// </summary>
        public bool CanDoActionForSelectedItems
        {
            get
            {
                return SelectedItem != null && CanSelectItem && callBack != null;
            }
        }

        /// <summary>
        /// Passes every row in SelectedStockList, in collection order, to callBack. It does nothing
        /// when the list is null or empty.
        /// </summary>
        public void DoActionForSelectedItems()
        {
            if (_selectedStockList == null || _selectedStockList.Count == 0)
                return;
            // The array is sized from Count before the loop and filled in place. For example,
            // three selected rows fill indexes 0 to 2.
            stockItemVO[] l_selectedStocks = new stockItemVO[_selectedStockList.Count];
            int i = 0;
            foreach (stockItemVO stock in _selectedStockList)
            {
                l_selectedStocks[i] = stock;
                i++;
            }
            if (callBack != null)
            {
                callBack(l_selectedStocks);
            }
        }
        #endregion

        /// <summary>
        /// Exports every row matching the last search to an .xlsx file. It checks the permission,
        /// makes sure there is data, asks for a file name, writes the workbook and then reports
        /// success.
        /// </summary>
        public void ExportToFile()
        {
            try
            {
                // The export permission is checked according to the stock type.
                if (StockType == 0) CheckPermission(ListOperationName_New.EXP_Retail_Inventory);
                else CheckPermission(ListOperationName_New.EXP_Service_Inventory);
                // TotalItems comes from the last LoadPage, so an export before any search, or
                // after a search with no results, shows the not-found message and stops.
                if (TotalItems < 1)
                {
                    UIDispatcher.BeginInvoke(new Action(() => DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound)));
                    return;
                }
                SaveFileDialog l_Save = new SaveFileDialog();
                l_Save.DefaultExt = ".xlsx";
                l_Save.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

                // The dialog result can be true, false or null. Only true goes on, so both
                // cancelling and closing the dialog end the export.
                var l_Show = DialogHelper.ShowSaveFileDialog(l_Save);
                MivoLix.App._fpreset();
                if (l_Show != true) return;
                // The data is fetched and the workbook saved before this call returns, so the
                // success message is queued only after the file has been written.
                DoGetDataToExport(l_Save);

                Action action = delegate()
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                };
                // The success message is shown through the UI dispatcher rather than directly from
                // this method.
                UIDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            }
            catch (Exception ex)
            {
                // Hides the busy indicator that DoGetDataToExport may have left visible, logs the
                // failure and rethrows only when the UI policy asks for it.
                IsBusy = Visibility.Collapsed;
                logWriter.Write("Exception when exporting stock list", "General", 2);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Fetches all rows for the last search in one call, fills the template workbook that
        /// matches StockType, and saves it to the file chosen in the dialog.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            IsBusy = Visibility.Visible;

            stockItemVO[] List;
            Workbook workbook = new Workbook();

            stockItemSCO TmpItemSearchInfo = _ItemSearchInfo;
            // Setting maxResult to Int32.MaxValue and currentPage to 1 asks for every matching row
            // in a single request instead of one screen page.
            TmpItemSearchInfo.maxResult = Int32.MaxValue;
            TmpItemSearchInfo.currentPage = 1;

            // StockType 0 uses the retail item search and template; any other value uses the
            // service search and template. Both templates are loaded from a FormatFiles folder
            // under the current working directory.
            if (StockType == 0)
            {
                List = dataService.searchStockItem(TmpItemSearchInfo);
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportItemStock.xlsx");
                // Only the first worksheet of the template is filled.
                AddStockItemDataToSheet(workbook.Worksheets[0], List);
            }
            else
            {
                List = dataService.searchServiceItem(TmpItemSearchInfo);
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportServiceStock.xlsx");
                AddStockServiceDataToSheet(workbook.Worksheets[0], List);
            }

            // The busy indicator is hidden before the file is saved, so any error during the save
            // reaches ExportToFile's handler, which hides it again.
            IsBusy = Visibility.Collapsed;

            workbook.SaveDocument(save_dlg.FileName);
        }

        /// <summary>
        /// Add stock item data to worksheet
        /// </summary>
        /// <param name="worksheet">Worksheet</param>
        /// <param name="data">List of stock items</param>
        private void AddStockItemDataToSheet(Worksheet worksheet, stockItemVO[] data)
        {
            // 2nd line
            int l_RowIndex = 2;

            // Each item fills one row, starting below the template's header. Column I (price) is
            // written only when currentPrice is present, and quantity and price are cast to int,
            // so fractions are dropped: 12.7 becomes 12.
            foreach (stockItemVO l_item in data)
            {
                worksheet.Cells["A" + l_RowIndex].Value = l_item.itemVO.sku;
                worksheet.Cells["B" + l_RowIndex].Value = l_item.itemVO.upc;
                worksheet.Cells["C" + l_RowIndex].Value = l_item.itemVO.elredexCode;
                worksheet.Cells["D" + l_RowIndex].Value = l_item.itemVO.itemNameVn;
                worksheet.Cells["E" + l_RowIndex].Value = l_item.itemVO.itemNameEn;
                worksheet.Cells["F" + l_RowIndex].Value = l_item.inventoryCode;
                worksheet.Cells["G" + l_RowIndex].Value = l_item.inventoryName;
                // The (int) cast truncates toward zero, so this sheet never shows fractional
                // quantities.
                worksheet.Cells["H" + l_RowIndex].Value = (int)l_item.totalQty;
                worksheet.Cells["J" + l_RowIndex].Value = l_item.itemVO.brandDescription;
                worksheet.Cells["K" + l_RowIndex].Value = l_item.itemVO.axeDescription;
                worksheet.Cells["L" + l_RowIndex].Value = l_item.itemVO.franchiseDescription;
                worksheet.Cells["M" + l_RowIndex].Value = l_item.itemVO.categoryDescription;
                worksheet.Cells["N" + l_RowIndex].Value = l_item.itemVO.functionDescription;
                worksheet.Cells["O" + l_RowIndex].Value = l_item.itemVO.nuanceDescription;
                if (l_item.itemVO.currentPrice != null)
                {
                    worksheet.Cells["I" + l_RowIndex].Value = (int)l_item.itemVO.currentPrice.price;
                }
                l_RowIndex++;
            }
        }

        /// <summary>
        /// Add stock item data to worksheet
        /// </summary>
        /// <param name="worksheet">Worksheet</param>
        /// <param name="data">List of stock items</param>
        private void AddStockServiceDataToSheet(Worksheet worksheet, stockItemVO[] data)
        {
            // 2nd line
            int l_RowIndex = 2;

            // The service layout has no elredexCode column, so its names and inventory fields sit
            // one column further left than on the retail sheet. Quantity, case pack and volume
            // keep their fractions.
            foreach (stockItemVO l_item in data)
            {
                worksheet.Cells["A" + l_RowIndex].Value = l_item.itemVO.sku;
                worksheet.Cells["B" + l_RowIndex].Value = l_item.itemVO.upc;
                worksheet.Cells["C" + l_RowIndex].Value = l_item.itemVO.itemNameVn;
                worksheet.Cells["D" + l_RowIndex].Value = l_item.itemVO.itemNameEn;
                worksheet.Cells["E" + l_RowIndex].Value = l_item.inventoryCode;
                worksheet.Cells["F" + l_RowIndex].Value = l_item.inventoryName;
                // SetValue keeps the fraction, and the format shows three decimals with thousands
                // separators: 1234.5 appears as 1,234.500.
                worksheet.Cells["H" + l_RowIndex].SetValue(l_item.totalQty);
                worksheet.Cells["H" + l_RowIndex].NumberFormat = "#,##0.000";
                worksheet.Cells["I" + l_RowIndex].SetValue(l_item.CasePack);
                worksheet.Cells["I" + l_RowIndex].NumberFormat = "#,##0.000";
                worksheet.Cells["K" + l_RowIndex].Value = l_item.itemVO.brandDescription;
                worksheet.Cells["L" + l_RowIndex].Value = l_item.itemVO.axeDescription;
                worksheet.Cells["M" + l_RowIndex].Value = l_item.itemVO.franchiseDescription;
                worksheet.Cells["N" + l_RowIndex].Value = l_item.itemVO.categoryDescription;
                worksheet.Cells["O" + l_RowIndex].Value = l_item.itemVO.functionDescription;
                // Volume unit (G) and volume (J) are written only when itemVO is set.
                if (l_item.itemVO != null)
                {
                    worksheet.Cells["G" + l_RowIndex].Value = l_item.itemVO.volumeUnit;
                    worksheet.Cells["J" + l_RowIndex].SetValue(l_item.itemVO.volume);
                    worksheet.Cells["J" + l_RowIndex].NumberFormat = "#,##0.000";
                }
                l_RowIndex++;
            }
        }

        #region Page


        private delegate void DeFunc(int i, int j, int k);
        /// <summary>
        /// CurrentPage is int?, so when there are no pages the lifted comparison with null is false
        /// and the button stays disabled.
        /// </summary>
        public bool CanGoFirstPage
        {
            get
            {
                return CurrentPage > 1;
            }
        }
        /// <summary>
        /// A new job is queued only while IsRunning is false, so a click during a load that is
        /// still running is ignored rather than queued.
        /// </summary>
        public void GoFirstPage()
        {
            if (!m_ThirdDispatcher.IsRunning)
            {
                m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    LoadPage(1);
                }));
            }
        }
        public bool CanGoPreviousPage
        {
            // Disabled on page 1 and when there are no pages, because CurrentPage is then null.
            get { return CurrentPage > 1; }
        }
        /// <summary>
        /// Uses the int field _CurrentPage rather than the nullable property, so the target is the
        /// page last set by LoadPage or by the page box.
        /// </summary>
        public void GoPreviousPage()
        {
            if (!m_ThirdDispatcher.IsRunning)
            {
                m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    LoadPage(_CurrentPage - 1);
                }));
            }
        }
        /// <summary>
        /// False when there are no pages, because comparing null with TotalPages is false.
        /// </summary>
        public bool CanGoNextPage
        {
            get { return CurrentPage < TotalPages; }
        }
        public void GoNextPage()
        {
            if (!m_ThirdDispatcher.IsRunning)
            {
                m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    LoadPage(_CurrentPage + 1);
                }));
            }
        }
        public bool CanGoLastPage
        {
            get { return CurrentPage < TotalPages; }
        }
        /// <summary>
        /// Jumps to TotalPages, the count computed by the last LoadPage.
        /// </summary>
        public void GoLastPage()
        {
            if (!m_ThirdDispatcher.IsRunning)
            {
                m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    LoadPage(TotalPages);
                }));
            }
        }
        /// <summary>
        /// Loads the page typed into the page box. It ignores an empty value, a value outside
        /// 1..TotalPages, and the page the last query already loaded.
        /// </summary>
        public void OpenCurrentPage()
        {
            // Comparing with _ItemSearchInfo.currentPage rather than with the displayed list
            // prevents reloading the page that is already on screen.
            if (CurrentPage == null || CurrentPage > TotalPages || CurrentPage < 1 || CurrentPage == _ItemSearchInfo.currentPage) return;
            if (!m_ThirdDispatcher.IsRunning)
            {
                m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
                {
                    LoadPage(_CurrentPage);
                }));
            }
        }
        /// <summary>
        /// Key handler for the page box: only Return triggers the page change.
        /// </summary>
        public void OpenCurrentPage(KeyEventArgs key)
        {
            if (key == null || key.Key != Key.Return) return;
            OpenCurrentPage();
        }

        /// <summary>
        /// Fetches one extra chunk for a copy of the last criteria and appends it to StockList
        /// without clearing it. The stored search object is left untouched.
        /// </summary>
        protected void GetSmallPage(int page, int numRecords, int p_partNumber)
        {
            try
            {
                // Working on a copy keeps _ItemSearchInfo's page and size unchanged for the pager.
                stockItemSCO l_SearchInfo = _ItemSearchInfo.Copy();
                l_SearchInfo.maxResult = numRecords;
                l_SearchInfo.currentPage = page;
                CurrentTaskStatus = LanguageResource.Loadingstockitemslist;
                stockItemVO[] l_StockItems = dataService.searchStockItem(l_SearchInfo);
                if (l_StockItems != null)
                {
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.GetSmallPage(page = {0}, numRecords = {1}) return {2} items.", l_SearchInfo.currentPage, l_SearchInfo.maxResult, l_StockItems.Length), "General");
                    StockList.AddRange(l_StockItems);
                }
                else
                {
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.GetSmallPage(page = {0}, numRecords = {1}) return NULL data.", l_SearchInfo.currentPage, l_SearchInfo.maxResult), "General");
                }
            }
            catch (Exception ex)
            {
                // A ThreadAbortException is not passed to the exception policy. Every other
                // failure goes to the Data Access Policy, and the list keeps whatever rows it
                // already had.
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }
            }
        }

        /// <summary>
        /// Runs one full search for the given page. It rebuilds the criteria from the filter
        /// properties, fetches the rows, counts the total items, pages and available quantity, and
        /// then refreshes every pager binding.
        /// </summary>
        protected void LoadPage(int page)
        {
            // LoadPage is called from jobs on the first and third dispatchers. The lock makes
            // those calls run one after another, so two searches never clear and fill StockList at
            // the same time.
            lock (_loadPageLock)
            {
            try
            {
                IsBusy = Visibility.Visible;
                if (StockList != null)
                    StockList.Clear();
                else StockList = new BindableCollection<stockItemVO>();

                // The criteria are built from scratch, so a filter cleared in the UI is removed
                // from the query instead of lingering from the previous search.
                _ItemSearchInfo = new stockItemSCO() { maxResult = Constants.MAX_RECORD };
                _ItemSearchInfo.channel = Config.GetInstance.Terminal.Channel;

                if (StockType == 0)
                {
                    // An empty inventory selection means every inventory in InventoriesList. This
                    // fallback is why LoadData loads that list before the first page.
                    string[] inventories = LstInventory != null && LstInventory.Length > 0 ?
                        LstInventory.Split(';') :
                        InventoriesList.Select(x => x.inventoryCode).ToArray();
                    // With no inventory type chosen, every type in InventoryTypesList is used.
                    // Otherwise the chosen codes are copied into the array allocated here.
                    string[] types = LstInventoryType != null && LstInventoryType.Count > 0 ?
                        new string[LstInventoryType.Count] :
                        InventoryTypesList.Select(x => x.code).ToArray();
                    if (LstInventoryType != null && LstInventoryType.Count > 0)
                        LstInventoryType.CopyTo(types, 0);

                    // The search receives every inventory-and-type pair built by
                    // MergeInventoryCode, not the bare inventory codes.
                    _ItemSearchInfo.inventoryCode = new searchTextVO
                    {
                        @in = MergeInventoryCode(inventories, types).ToArray()
                    };
                }
                else
                {
                    // The service branch filters on inventory codes alone, with no type suffix.
                    // Exactly one of the next two assignments applies, depending on whether an
                    // inventory was chosen.
                    if (LstInventory == null || LstInventory.Length == 0)
                        _ItemSearchInfo.inventoryCode = new searchTextVO
                        {
                            @in = InventoriesList.Select(x => x.inventoryCode).ToArray()
                        };
                    if (LstInventory != null && LstInventory.Length > 0)
                        _ItemSearchInfo.inventoryCode = new searchTextVO
                        {
                            @in = LstInventory.Split(';')
                        };
                }
                // Each list filter is added only when it has entries, and it is sent as an
                // in-list. An empty list adds no filter rather than a filter that matches nothing.
                if (LstBrand != null && LstBrand.Count > 0)
                {
                    string[] l_LstBrand = new string[LstBrand.Count];
                    LstBrand.CopyTo(l_LstBrand, 0);
                    _ItemSearchInfo.brandCode = new searchTextVO()
                    {
                        @in = l_LstBrand
                    };
                }
                if (LstAxis != null && LstAxis.Count > 0)
                {
                    string[] l_LstAxis = new string[LstAxis.Count];
                    LstAxis.CopyTo(l_LstAxis, 0);
                    _ItemSearchInfo.axeName = new searchTextVO()
                    {
                        @in = l_LstAxis
                    };
                }
                if (LstFranchise != null && LstFranchise.Count > 0)
                {
                    string[] l_LstFranchise = new string[LstFranchise.Count];
                    LstFranchise.CopyTo(l_LstFranchise, 0);
                    _ItemSearchInfo.franchiseName = new searchTextVO()
                    {
                        @in = l_LstFranchise
                    };
                }
                if (LstClass != null && LstClass.Count > 0)
                {
                    string[] l_LstClass = new string[LstClass.Count];
                    LstClass.CopyTo(l_LstClass, 0);
                    _ItemSearchInfo.functionName = new searchTextVO()
                    {
                        @in = l_LstClass
                    };
                }
                if (LstCategory != null && LstCategory.Count > 0)
                {
                    string[] l_LstCategory = new string[LstCategory.Count];
                    LstCategory.CopyTo(l_LstCategory, 0);
                    _ItemSearchInfo.categoryName = new searchTextVO()
                    {
                        @in = l_LstCategory
                    };
                }

                // The text filters are trimmed and sent as like conditions. Empty or null boxes
                // leave that field unset.
                if (!String.IsNullOrEmpty(ItemNo))
                {
                    _ItemSearchInfo.sku = new searchTextVO()
                    {
                        like = ItemNo.Trim()
                    };
                }
                if (!String.IsNullOrEmpty(EANUPC))
                {
                    _ItemSearchInfo.upc = new searchTextVO()
                    {
                        like = EANUPC.Trim()
                    };
                }
                if (!String.IsNullOrEmpty(DesEN))
                {
                    _ItemSearchInfo.itemName = new searchTextVO()
                    {
                        like = DesEN.Trim()
                    };
                }
                if (!String.IsNullOrEmpty(DesVN))
                {
                    _ItemSearchInfo.itemNameVN = new searchTextVO()
                    {
                        like = DesVN.Trim()
                    };
                }

                // The All condition adds no quantity filter. Of the other conditions, only
                // LargerThan, LessThan and Equal set a bound, and each bound is marked Specified
                // so it is sent with the request.
                if (_SelectQtyConditions != null &&
                    _SelectQtyConditions.id != AvailableQtyCondition.ConditionID.All)
                {
                    searchNumberVO l_SearchQuantiy = new searchNumberVO();
                    switch (_SelectQtyConditions.id)
                    {
                        case AvailableQtyCondition.ConditionID.LargerThan:
                            // For example, LargerThan with AvailableQty 5 sets gt = 5, which is
                            // meant to return rows with a quantity above 5.
                            l_SearchQuantiy.gt = AvailableQty;
                            l_SearchQuantiy.gtSpecified = true;

                            break;
                        case AvailableQtyCondition.ConditionID.LessThan:
                            l_SearchQuantiy.lt = AvailableQty;
                            l_SearchQuantiy.ltSpecified = true;

                            break;
                        case AvailableQtyCondition.ConditionID.Equal:
                            l_SearchQuantiy.eq = AvailableQty;
                            l_SearchQuantiy.eqSpecified = true;
                            break;
                    }
                    _ItemSearchInfo.quantity = l_SearchQuantiy;
                }

                _ItemSearchInfo.currentPage = page;
                _ItemSearchInfo.Trim();

                // The totals are reset before the query. If the query fails or returns null, the
                // pager then shows no pages and CurrentPage reads as null.
                TotalAvailableQty = 0;
                TotalPages = 0;
                TotalItems = 0;
                CurrentPage = page;
                // The field is replaced without notification. The PageNumbersList change is raised
                // together with the other pager properties at the end.
                _PageNumbersList = new BindableCollection<int>();
                stockItemVO[] l_StockItems;
                // Retail stock reads from the remote service when StockMode is 0 and from the
                // local inventory service otherwise. Service stock always uses the remote search.
                if (StockType == 0)
                {
                    //retailitem
                    _ItemSearchInfo.itemType = 0;
                    _ItemSearchInfo.itemTypeSpecified = true;
                    if (StockMode == 0)
                    {
                        l_StockItems = dataService.searchStockItem(_ItemSearchInfo);
                    }
                    else
                    {
                        l_StockItems = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchStockItem(_ItemSearchInfo);
                    }
                }
                else
                {
                    l_StockItems = dataService.searchServiceItem(_ItemSearchInfo);
                }

                // A null result shows the warning message and leaves the totals at 0. An empty
                // array still counts as a result: the counts are queried and the grid stays empty.
                if (l_StockItems != null)
                {
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.GetSmallPage(page = {0}, numRecords = {1}) return {2} items.", _ItemSearchInfo.currentPage, _ItemSearchInfo.maxResult, l_StockItems.Length), "General");
                    StockList.AddRange(l_StockItems);

                    long l_TotalItemRec;
                    if (StockType == 0)
                    {
                        if (StockMode == 0)
                        {
                            l_TotalItemRec = dataService.countStockItem(_ItemSearchInfo);
                        }
                        else
                        {
                            l_TotalItemRec = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().CountStockItem(_ItemSearchInfo);
                        }
                    }
                    else
                    {
                        l_TotalItemRec = dataService.countStockService(_ItemSearchInfo);
                    }
                    TotalItems = l_TotalItemRec;
                    // Page count is the total divided by MAX_RECORD, rounded up. With MAX_RECORD
                    // 50, a total of 120 gives tmp 2, and 100 < 120 adds one page for 3; a total
                    // of 100 gives exactly 2; a total of 0 gives 0 pages.
                    int tmp = (int)(l_TotalItemRec / Constants.MAX_RECORD);
                    TotalPages = ((tmp * Constants.MAX_RECORD < l_TotalItemRec) ? (tmp + 1) : (tmp));
                    // Page numbers 1..TotalPages fill the page picker. The list stays empty when
                    // TotalPages is 0, and PageNumbersList then reads as null.
                    for (int i = 1; i <= TotalPages; i++)
                    {
                        _PageNumbersList.Add(i);
                    }
                    // The available-quantity total follows StockMode only. Service stock searched
                    // in StockMode 0 therefore also uses the remote stock-item quantity count.
                    if (StockMode == 0)
                    {
                        TotalAvailableQty = dataService.countAvailableQuantityForStockItem(_ItemSearchInfo);
                    }
                    else
                    {
                        TotalAvailableQty = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().CountAvailableQuantiyStockItem(_ItemSearchInfo);
                    }
                }
                else
                {
                    // The busy indicator is hidden before the blocking warning appears, so the tab
                    // does not look busy behind the dialog.
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.GetSmallPage(page = {0}, numRecords = {1}) return NULL data.", _ItemSearchInfo.currentPage, _ItemSearchInfo.maxResult), "General");

                    XmlDataProvider l_lagSetting = (XmlDataProvider)Application.Current.Resources["Language"];
                    string l_message = LanguageDOM.GetLanguageInstance(l_lagSetting).GetLanguageByTagName("MSG_DAT_001");
                    string l_strWarningCaption = LanguageDOM.GetLanguageInstance(l_lagSetting).GetLanguageByTagName("Message_WarningCaption");
                    IsBusy = Visibility.Collapsed;
                    DialogHelper.ShowWarningMessage(l_message);
                }

                // The pager state was changed through fields and through properties the buttons
                // depend on, so every derived property is raised again once the query finishes.
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => PageNumbersList);
                NotifyOfPropertyChange(() => CurrentPage);
                NotifyOfPropertyChange(() => SelectionIndex);
                NotifyOfPropertyChange(() => CanGoFirstPage);
                NotifyOfPropertyChange(() => CanGoLastPage);
                NotifyOfPropertyChange(() => CanGoNextPage);
                NotifyOfPropertyChange(() => CanGoPreviousPage);
            }
            catch (Exception ex)
            {
                // Hides the busy indicator, logs the StockType and the exception, and throws it on
                // to the dispatcher job that called LoadPage.
                IsBusy = Visibility.Collapsed;
                logWriter.Write(String.Format("Retail Inventory :: LoadPage() mode : {0} thrown an exception {1}", StockType, ex.ToString()), "General", 3);
                throw ex;
            }
            }
        }

        #endregion

        #region  Export to Excel


        /// <summary>
        /// Column definitions for the price export, in the order shown by the index comments 0–16.
        /// "@" formats a column as text, so codes such as item numbers keep leading zeros in Excel.
        /// </summary>
        private MivoLix.Views.Common.Property[] colNames = new MivoLix.Views.Common.Property[]{
                                                                                       new MivoLix.Views.Common.Property(){Name = "Item No", ExcelNumberFormat = "@"}, //0
                                                                                       new MivoLix.Views.Common.Property(){Name = "Item Name", ExcelNumberFormat = "@"}, //1
                                                                                       new MivoLix.Views.Common.Property(){Name = "Color", ExcelNumberFormat = "@"}, //2
                                                                                       new MivoLix.Views.Common.Property(){Name = "Size", ExcelNumberFormat = "@"}, //3
                                                                                       new MivoLix.Views.Common.Property(){Name = "Price", ExcelNumberFormat = "#,##0"}, //4
                                                                                       new MivoLix.Views.Common.Property(){Name = "InventoryCode", ExcelNumberFormat = "@"}, //5
                                                                                       new MivoLix.Views.Common.Property(){Name = "InventoryName", ExcelNumberFormat = "@"}, //6
                                                                                       new MivoLix.Views.Common.Property(){Name = "AvailableQty", ExcelNumberFormat = "0"}, //7
                                                                                       new MivoLix.Views.Common.Property(){Name = "DisPercent", ExcelNumberFormat = "#,##0.00"}, //8
                                                                                       new MivoLix.Views.Common.Property(){Name = "DisAmt", ExcelNumberFormat = "#,##0"}, //9
                                                                                       new MivoLix.Views.Common.Property(){Name = "Article Code", ExcelNumberFormat = "@"}, //10
                                                                                       new MivoLix.Views.Common.Property(){Name = "FabricCode", ExcelNumberFormat = "@"}, //11
                                                                                       new MivoLix.Views.Common.Property(){Name = "ColorCode", ExcelNumberFormat = "@"}, //12
                                                                                       new MivoLix.Views.Common.Property(){Name = "Class", ExcelNumberFormat = "@"}, //13
                                                                                       new MivoLix.Views.Common.Property(){Name = "SubClass", ExcelNumberFormat = "@"}, //14
                                                                                       new MivoLix.Views.Common.Property(){Name = "Brand", ExcelNumberFormat = "@"}, //15
                                                                                       new MivoLix.Views.Common.Property(){Name = "Vendor", ExcelNumberFormat = "@"}
                                                                            }; //16
        /// <summary>
        /// Column definitions for the cost export, indexes 0–28. Cost and USD price columns use two
        /// decimals, and the VND price uses whole numbers with thousands separators.
        /// </summary>
        private MivoLix.Views.Common.Property[] colNamesCost = new MivoLix.Views.Common.Property[]{
                                                                                       new MivoLix.Views.Common.Property(){Name = "Item No", ExcelNumberFormat = "@"}, //0
                                                                                       new MivoLix.Views.Common.Property(){Name = "Item Name", ExcelNumberFormat = "@"}, //1
                                                                                       new MivoLix.Views.Common.Property(){Name = "Color", ExcelNumberFormat = "@"}, //2
                                                                                       new MivoLix.Views.Common.Property(){Name = "Size", ExcelNumberFormat = "@"}, //3
                                                                                       new MivoLix.Views.Common.Property(){Name = "Department Code", ExcelNumberFormat = "@"}, //4
                                                                                       new MivoLix.Views.Common.Property(){Name = "Sub Department Code", ExcelNumberFormat = "@"}, //5
                                                                                       new MivoLix.Views.Common.Property(){Name = "Class Code", ExcelNumberFormat = "@"}, //6
                                                                                       new MivoLix.Views.Common.Property(){Name = "Sub Class Code", ExcelNumberFormat = "@"}, //7
                                                                                       new MivoLix.Views.Common.Property(){Name = "Group", ExcelNumberFormat = "@"}, //8
                                                                                       new MivoLix.Views.Common.Property(){Name = "Fabric", ExcelNumberFormat = "@"}, //9
                                                                                       new MivoLix.Views.Common.Property(){Name = "Cost USD", ExcelNumberFormat = "#,##0.00"}, //10
                                                                                       new MivoLix.Views.Common.Property(){Name = "Cost EUR", ExcelNumberFormat = "#,##0.00"}, //11
                                                                                       new MivoLix.Views.Common.Property(){Name = "Cost HKD", ExcelNumberFormat = "#,##0.00"}, //12
                                                                                       new MivoLix.Views.Common.Property(){Name = "Cost YJP", ExcelNumberFormat = "#,##0.00"}, //13
                                                                                       new MivoLix.Views.Common.Property(){Name = "Cost VND", ExcelNumberFormat = "#,##0.00"}, //14
                                                                                       new MivoLix.Views.Common.Property(){Name = "Price USD", ExcelNumberFormat = "#,##0.00"}, //15
                                                                                       new MivoLix.Views.Common.Property(){Name = "Price VND", ExcelNumberFormat = "#,##0"}, //16
                                                                                       new MivoLix.Views.Common.Property(){Name = "InventoryCode", ExcelNumberFormat = "@"}, //17
                                                                                       new MivoLix.Views.Common.Property(){Name = "InventoryName", ExcelNumberFormat = "@"}, //18
                                                                                       new MivoLix.Views.Common.Property(){Name = "AvailableQty", ExcelNumberFormat = "0"}, //19
                                                                                       new MivoLix.Views.Common.Property(){Name = "DisPercent", ExcelNumberFormat = "#,##0.00"}, //20
                                                                                       new MivoLix.Views.Common.Property(){Name = "DisAmt", ExcelNumberFormat = "#,##0"}, //21
                                                                                       new MivoLix.Views.Common.Property(){Name = "Article Code", ExcelNumberFormat = "@"}, //22
                                                                                       new MivoLix.Views.Common.Property(){Name = "FabricCode", ExcelNumberFormat = "@"}, //23
                                                                                       new MivoLix.Views.Common.Property(){Name = "ColorCode", ExcelNumberFormat = "@"}, //24
                                                                                       new MivoLix.Views.Common.Property(){Name = "Class", ExcelNumberFormat = "@"}, //25
                                                                                       new MivoLix.Views.Common.Property(){Name = "SubClass", ExcelNumberFormat = "@"}, //26
                                                                                       new MivoLix.Views.Common.Property(){Name = "Brand", ExcelNumberFormat = "@"}, //27
                                                                                       new MivoLix.Views.Common.Property(){Name = "Vendor", ExcelNumberFormat = "@"}
                                                                            }; //28

        /// <summary>
        /// Shown as Group or Store when the matching array is empty.
        /// </summary>
        const string _nullString = "";
        private string _multiValue;
        private string[] _groups;
        private string[] _stores;

        private MivoLix.Views.Common.Property[] OnListExcelColumnNames()
        {
            return colNames;
        }

        private MivoLix.Views.Common.Property[] OnListExcelColumnNamesCost()
        {
            return colNamesCost;
        }

        /// <summary>
        /// Returns an empty matrix with one row per item and one column per entry in colNames, or
        /// null for a null list. Both out counts are set to 0 on every path.
        /// </summary>
        private object[,] OnExtractDataToExcel(IEnumerable<stockItemVO> p_List, out ulong p_NumRows, out ulong p_NumCols)
        {
            p_NumRows = p_NumCols = 0;

            if (p_List == null)
            {
                return null;
            }

            return new object[p_List.Count(), colNames.Length];
        }

        /// <summary>
        /// Same as OnExtractDataToExcel, but the width comes from colNamesCost: 29 columns instead
        /// of 17.
        /// </summary>
        private object[,] OnExtractDataToExcelCost(IEnumerable<stockItemVO> p_List, out ulong p_NumRows, out ulong p_NumCols)
        {
            p_NumRows = p_NumCols = 0;

            if (p_List == null)
            {
                return null;
            }

            return new object[p_List.Count(), colNamesCost.Length];
        }

        private void OnExportCompleted(uint Page)
        {
        }

        /// <summary>
        /// Supplies one 500-row chunk of the last search for the given job number. It sets
        /// p_IsContinue to true only when rows come back, and returns null once the job number
        /// passes the chunk limit or a request fails.
        /// </summary>
        private IEnumerable<stockItemVO> OnGetSourceData(out bool p_IsContinue, int JobNumber)
        {
            p_IsContinue = false;
            stockItemSCO stockItemSearchInfo = ItemSearchInfo.Copy();
            stockItemSearchInfo.maxResult = 500;
            stockItemSearchInfo.currentPage = JobNumber;
            // The limit scales with the screen pages: (TotalPages - 1) / 5 + 1 uses integer
            // division. For example, 12 pages give 11/5 = 2, plus 1 = 3, so jobs 1 to 3 fetch data
            // and job 4 returns null. Zero pages still allow job 1.
            int tp = (TotalPages - 1) / 5 + 1;
            if (stockItemSearchInfo.currentPage <= tp)
            {
                try
                {
                    CurrentTaskStatus = LanguageResource.Loadingstockitemslist;
                    stockItemVO[] l_stockitemVOs;
                    l_stockitemVOs = dataService.searchStockItem(stockItemSearchInfo);

                    // A null reply is only logged. p_IsContinue stays false and the method falls
                    // through to return null.
                    if (l_stockitemVOs != null)
                    {
                        logWriter.Write(string.Format("DisplayInventoryStockViewModel: Loaded data for exporting (page = {0}, numRecords = {1}) return {2} items.", stockItemSearchInfo.currentPage, stockItemSearchInfo.maxResult, l_stockitemVOs.Length), "General");
                        CurrentTaskStatus = LanguageResource.Completed;
                        p_IsContinue = true;
                        return l_stockitemVOs;
                    }
                    else
                    {
                        logWriter.Write(String.Format("DisplayInventoryStockViewModel: ERROR - Load data for exporting failed. ({0})", stockItemSearchInfo), "General");
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the status shows the error, the exception is logged and
                    // passed to the Server Policy, and the method returns null with p_IsContinue
                    // false. Any fault code is run through WSErrorCode translation.
                    CurrentTaskStatus = LanguageResource.Error;
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.ExportToFile(): function dataService.searchStockItem({0}) threw an exception. The process of exporting data to excel is ended.", stockItemSearchInfo), "General");
                    ExceptionPolicy.HandleException(ex, "Server Policy");

                    FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException> l_Exception = ex as FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException>;
                    if (l_Exception != null)
                    {
                        string l_error = BriviRen.Framework.WSErrorCode.TranslateErrorCode(l_Exception.Detail.errorCode);
                        LanguageResource.GetLanguage(l_error);
                    }
                    else if (ex.InnerException != null)
                    {
                        string l_error_msg = ex.InnerException.Message;
                    }
                    else
                    {
                        string l_error_msg = ex.Message;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same chunking and limit as OnGetSourceData, used for the cost export. Job numbers above
        /// (TotalPages - 1) / 5 + 1 return null.
        /// </summary>
        private IEnumerable<stockItemVO> OnGetSourceDataCost(out bool p_IsContinue, int JobNumber)
        {
            p_IsContinue = false;
            stockItemSCO TmpItemSearchInfo = ItemSearchInfo.Copy();
            TmpItemSearchInfo.maxResult = 500;
            TmpItemSearchInfo.currentPage = JobNumber;
            int tp = (TotalPages - 1) / 5 + 1;
            if (TmpItemSearchInfo.currentPage <= tp)
            {
                try
                {
                    CurrentTaskStatus = LanguageResource.Loadingstockitemslist;
                    stockItemVO[] l_stockitemVOs;
                    l_stockitemVOs = dataService.searchStockItem(TmpItemSearchInfo);

                    if (l_stockitemVOs != null)
                    {
                        logWriter.Write(string.Format("DisplayInventoryStockViewModel: Loaded data for exporting (page = {0}, numRecords = {1}) return {2} items.", TmpItemSearchInfo.currentPage, TmpItemSearchInfo.maxResult, l_stockitemVOs.Length), "General");
                        CurrentTaskStatus = LanguageResource.Completed;
                        p_IsContinue = true;
                        return l_stockitemVOs;
                    }
                    else
                    {
                        logWriter.Write(String.Format("DisplayInventoryStockViewModel: ERROR - Load data for exporting failed. ({0})", TmpItemSearchInfo), "General");
                    }
                }
                catch (Exception ex)
                {
                    CurrentTaskStatus = LanguageResource.Error;
                    logWriter.Write(string.Format("DisplayInventoryStockViewModel.ExportToFile(): function dataService.searchStockItem({0}) threw an exception. The process of exporting data to excel is ended.", TmpItemSearchInfo), "General");
                    ExceptionPolicy.HandleException(ex, "Server Policy");

                    FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException> l_Exception = ex as FaultException<BriviRen.WSProxy.WcfInventoryService.BusinessException>;
                    if (l_Exception != null)
                    {
                        string l_error = BriviRen.Framework.WSErrorCode.TranslateErrorCode(l_Exception.Detail.errorCode);
                        LanguageResource.GetLanguage(l_error);
                    }
                    else if (ex.InnerException != null)
                    {
                        string l_error_msg = ex.InnerException.Message;
                    }
                    else
                    {
                        string l_error_msg = ex.Message;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Pager",

        /// <summary>
        /// Public entry point that starts the same initial load as LoadData.
        /// </summary>
        public void LoadDataManual()
        {
            LoadData();

        }
        /// <summary>
        /// Queues the initial work. The image base path goes on the fourth dispatcher. Loading the
        /// inventory and type lists, followed by the first page, goes on the third dispatcher.
        /// </summary>
        protected void LoadData()
        {
            if (m_FourthDispatcher == null)
            {
                m_FourthDispatcher = new CALDAVIODispatcher(true);
            }

            // Once the store's product image path is known, the current selection gets its full
            // image path. Later selections get theirs in the SelectedItem setter.
            m_FourthDispatcher.AddJob(new JobWithoutParam(() =>
        {
            try
            {
                _imagePath = Config.GetInstance.Store.ProductImagePath;
                UpdateImagePath(_SelectedItem);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }));


            if (m_ThirdDispatcher == null)
            {
                m_ThirdDispatcher = new CALDAVIODispatcher(true);
            }

            // The lists are loaded first, and the page job is queued after them on the same
            // dispatcher, because LoadPage falls back to InventoriesList and InventoryTypesList
            // when no filter is chosen.
            m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
        {
            bool haveException = false;
            try
            {
                CurrentTaskStatus = LanguageResource.GetLanguage("LoadingInventoriesList");
                LoadInventory();
                NotifyOfPropertyChange(() => InventoriesList);
                LoadInventoryType();
                NotifyOfPropertyChange(() => InventoryTypesList);
            }
            catch (Exception ex)
            {
                haveException = true;
                // The Server Policy decides whether the exception is rethrown. If it is not, the
                // job finishes and the status shows that errors occurred.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            // The status is cleared first and then replaced with the error text only when a
            // failure was caught.
            CurrentTaskStatus = "";
            if (haveException)
            {
                CurrentTaskStatus = LanguageResource.GetLanguage("Therearesomeerrors");
            }
        }));
            // Loads page 1 with whatever filters exist at that moment, including inventories
            // restored by LoadInventory.
            m_ThirdDispatcher.AddJob(new JobWithoutParam(() =>
        {
            LoadPage(1);
        }));
        }

        /// <summary>
        /// Fetches the inventories offered in the filter. It keeps only rows not flagged as deleted
        /// and rows in the terminal's channel. A counter client is limited to its store's brand,
        /// and without view-all rights to its own counter.
        /// </summary>
        private void LoadInventory()
        {
            inventorySCO TmpInventorySearchInfo = new inventorySCO()
            {
                deleteFlag = false,
                deleteFlagSpecified = true,
                channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel
            };

            inventoryVO[] l_inventoryVOs;

            // Only counter clients are narrowed. Other client types see every inventory in the
            // channel.
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                if (!CanViewAll)
                {
                    TmpInventorySearchInfo.belongCounterCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.ID };
                }
                TmpInventorySearchInfo.brandCodes = new string[] { BriviRen.Framework.Config.GetInstance.Store.BrandCode };
            }

            // StockType 1 asks for inventoryType 3 and every other value asks for 1. Eq is marked
            // Specified so the filter is sent.
            if (StockType == 1)
            {
                TmpInventorySearchInfo.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO { eq = 3, eqSpecified = true };
            }
            else
            {
                TmpInventorySearchInfo.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO { eq = 1, eqSpecified = true };
            }
            // StockMode 0 reads from the remote service and any other value from the local
            // inventory service, matching the choice in LoadPage.
            if (StockMode == 0)
            {
                l_inventoryVOs = dataService.searchInventory(TmpInventorySearchInfo);
            }
            else
            {
                l_inventoryVOs = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().SearchInventory(TmpInventorySearchInfo);
            }

            if (l_inventoryVOs != null)
            {
                // A null reply leaves the previous InventoriesList in place.
                InventoriesList = new ObservableCollection<inventoryVO>(l_inventoryVOs);
                // Inventories already named in LstInventory are selected again in both combo boxes
                // on the UI thread. Codes no longer in the list are skipped.
                if (!string.IsNullOrEmpty(LstInventory) && ViewPage != null)
                {
                    Execute.OnUIThread(() =>
                    {
                        StockSearchTemplate searchTemplate = ViewPage.SearchTemplate.Content as StockSearchTemplate;
                        LstInventory.Split(';').Apply(x =>
                        {
                            var l_Branch = InventoriesList.Where(t => t.inventoryCode.Equals(x));
                            if (l_Branch != null && l_Branch.Count() > 0)
                            {
                                searchTemplate.cbxInventory.SelectedItems.Add(l_Branch.FirstOrDefault());
                                searchTemplate.cbxCounter.SelectedItems.Add(l_Branch.FirstOrDefault());
                            }
                        });
                    });
                }
            }
        }
        /// <summary>
        /// Builds every inventory-and-type pair in order. A type equal to "FG" keeps the bare code
        /// and any other type adds "/type". For example, {"A1","B2"} with {"FG","X"} gives A1,
        /// A1/X, B2, B2/X. Either input being empty gives an empty list.
        /// </summary>
        private List<string> MergeInventoryCode(string[] array_Inv, string[] array_InvType)
        {
            List<string> l_merge = new List<string>();
            foreach (string inv in array_Inv)
            {
                foreach (string type in array_InvType)
                {
                    StringBuilder l_InvType = new StringBuilder(inv);
                    if (!type.Equals("FG"))
                        l_InvType.Append("/" + type);
                    l_merge.Add(l_InvType.ToString());
                }
            }
            return l_merge;
        }
        /// <summary>
        /// Loads inventory types for the filter, from the master data service in StockMode 0 or the
        /// local master service otherwise. A null reply keeps the previous list.
        /// </summary>
        private void LoadInventoryType()
        {
            BriviRen.WSProxy.WcfMasterDataService.typeVO[] typeVOs;
            if (StockMode == 0)
            {
                typeVOs = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetTypeByClass(BriviRen.Framework.CategoryConstant.INVENTORY_SUFFIX);
            }
            else
            {
                typeVOs = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(BriviRen.Framework.CategoryConstant.INVENTORY_SUFFIX);
            }

            if (typeVOs != null)
            {
                // The type with code "S" is removed before the list is offered.
                typeVOs = typeVOs.Where(x => { return x.code != "S"; }).ToArray();
                InventoryTypesList = new BindableCollection<typeVO>(typeVOs);
            }
        }

        /// <summary>
        /// Releases dispatchers and event handlers before asking the tab to close.
        /// </summary>
        public void Close()
        {
            Uninitialize();
            TryClose();
        }

        #endregion

        #region Functions
        /// <summary>
        /// Shuts down the first three dispatchers and detaches every handler of the selected-items
        /// event. It is called from both Close and CanClose.
        /// </summary>
        private void Uninitialize()
        {
            m_FirstDispatcher.Shutdown(false);
            m_SecDispatcher.Shutdown(false);
            m_ThirdDispatcher.Shutdown(false);
            if (_DoActionForSelectedItemsEvent != null)
            {
                try
                {
                    // GetInvocationList returns a snapshot, so removing handlers inside the loop
                    // does not change the sequence being looped over.
                    foreach (Delegate d in _DoActionForSelectedItemsEvent.GetInvocationList())
                    {
                        _DoActionForSelectedItemsEvent -= (action<stockItemVO>)d;
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write(String.Format("DisplayInventoryStockViewModel::Uninitialize() ex={0}", ex.ToString()), "General", 1);
                }
            }
        }
        /// <summary>
        /// Resets the counters and lists to an empty result. PageNumbersList reads as null when
        /// empty, so Clear is called only on a list that has entries.
        /// </summary>
        private void ResetSearchResult()
        {
            TotalItems = 0;
            TotalPages = 0;
            TotalAvailableQty = 0;
            SelectedIndex = 0;
            if (PageNumbersList != null)
                PageNumbersList.Clear();
            if (StockList != null)
                StockList.Clear();
            NotifyOfPropertyChange(() => SelectionIndex);
            CurrentTaskStatus = null;
        }
        /// <summary>
        /// Only a left double-click in selection mode hands the selected rows to the callback.
        /// </summary>
        public void OnMouseDoubleClickOnDataGrid(MouseButtonEventArgs arg)
        {
            MouseButton mouseButton = arg.ChangedButton;
            if (mouseButton != MouseButton.Left || !CanSelectItem) return;
            DoActionForSelectedItems();
        }
        /// <summary>
        /// Opens the history tab for the selected row, reusing an open history tab when there is
        /// one. With no selection it does nothing.
        /// </summary>
        public void Open_ItemHistory()
        {
            logWriter.Write("Begin  click on  item history", "General", 2);
            try
            {
                if (SelectedItem != null)
                {
                    // Either way the tab receives the current selection, reloads its data and is
                    // brought to the front.
                    ItemHistoryViewModel l_Model = base.MainView.GetMDIView<ItemHistoryViewModel>();
                    if (l_Model == null)
                    {
                        l_Model = new ItemHistoryViewModel();
                        l_Model.SelectedItem = this.SelectedItem;
                    }
                    else
                    {
                        l_Model.SelectedItem = this.SelectedItem;
                    }
                    l_Model.LoadData();
                    base.MainView.ActivateItem(l_Model);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End  click on item history", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Declared dynamic, so members such as SearchTemplate are resolved at run time on
        /// whichever view ViewLoad stored.
        /// </summary>
        public dynamic ViewPage { get; set; }

        /// <summary>
        /// Runs setup only the first time a view is attached. It stores the view, places a new
        /// StockSearchTemplate in it and configures the template for the StockType.
        /// </summary>
        public void ViewLoad(object obj)
        {
            if (ViewPage == null)
            {
                StockSearchTemplate l_Template;
                switch (StockType)
                {
                    case 0:
                        ViewPage = obj as DisplayInventoryStockView;
                        ViewPage.SearchTemplate.Content = new StockSearchTemplate();
                        l_Template = ViewPage.SearchTemplate.Content as StockSearchTemplate;
                        // Retail and service templates use different group keys, so each kind of
                        // tab keeps its own combo box group.
                        l_Template.cbxAxis.GroupKey = "ItemStockSearch";
                        l_Template.cbxBrand.GroupKey = "ItemStockSearch";
                        l_Template.cbxCategory.GroupKey = "ItemStockSearch";
                        l_Template.cbxFranchise.GroupKey = "ItemStockSearch";
                        l_Template.cbxFunction.GroupKey = "ItemStockSearch";
                        l_Template.dp_Space.Visibility = Visibility.Collapsed;
                        l_Template.dp_Inventory.Visibility = Visibility.Collapsed;
                        // The retail lookup combos switch to offline mode whenever StockMode is
                        // not 0, matching the local data source used by the searches.
                        if (StockMode == 0)
                        {
                            l_Template.cbxBrand.IsOffline = l_Template.cbxAxis.IsOffline = l_Template.cbxFranchise.IsOffline = l_Template.cbxFunction.IsOffline = l_Template.cbxCategory.IsOffline = false;
                        }
                        else
                        {
                            l_Template.cbxBrand.IsOffline = l_Template.cbxAxis.IsOffline = l_Template.cbxFranchise.IsOffline = l_Template.cbxFunction.IsOffline = l_Template.cbxCategory.IsOffline = true;
                        }
                        break;
                    // Service tabs hide the inventory-type and counter panels, because service
                    // searches do not use inventory types.
                    case 1:
                        ViewPage = obj as ServiceInventoryStockView;
                        ViewPage.SearchTemplate.Content = new StockSearchTemplate();
                        l_Template = ViewPage.SearchTemplate.Content as StockSearchTemplate;
                        l_Template.cbxAxis.GroupKey = "ServiceStockSearch";
                        l_Template.cbxBrand.GroupKey = "ServiceStockSearch";
                        l_Template.cbxCategory.GroupKey = "ServiceStockSearch";
                        l_Template.cbxFranchise.GroupKey = "ServiceStockSearch";
                        l_Template.cbxFunction.GroupKey = "ServiceStockSearch";
                        l_Template.dp_InvType.Visibility = Visibility.Collapsed;
                        l_Template.dp_Counter.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// Marks each category whose code appears in list as selected. It never clears an existing
        /// selection, and a null list changes nothing.
        /// </summary>
        public void CheckItem(string[] list, SelectableObjectList<categoryVO> catList)
        {
            if (list != null)
            {
                foreach (SelectableObject<categoryVO> item in catList)
                {
                    foreach (string id in list)
                    {
                        if (id.Equals(item.Item.categoryCode))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Marks each inventory whose code appears in list as selected. Like CheckItem, it only
        /// adds selections.
        /// </summary>
        public void CheckStore(string[] list, SelectableObjectList<inventoryVO> stList)
        {
            if (list != null)
            {
                foreach (SelectableObject<inventoryVO> item in stList)
                {
                    foreach (string id in list)
                    {
                        if (id.Equals(item.Item.inventoryCode))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Resets every filter to its default: empty texts, no combo selections, quantity greater
        /// than 0 and no inventories. It does not run a new search.
        /// </summary>
        public void Clear()
        {
            ItemNo = String.Empty;
            EANUPC = String.Empty;
            DesVN = String.Empty;
            DesEN = String.Empty;
            BrandTxt = String.Empty;
            ItemGroup = String.Empty;
            Color = String.Empty;
            DisplayedDepartmentText = String.Empty;
            DisplayedSubDepartmentText = String.Empty;
            if (ViewPage != null)
            {
                StockSearchTemplate searchTemplate = ViewPage.SearchTemplate.Content as StockSearchTemplate;
                searchTemplate.cbxInventory.SelectedItems.Clear();
                searchTemplate.cbxCounter.SelectedItems.Clear();
                searchTemplate.cb_InvType.SelectedItems.Clear();
                searchTemplate.cbxAxis.SelectedItems.Clear();
                searchTemplate.cbxBrand.SelectedItems.Clear();
                searchTemplate.cbxCategory.SelectedItems.Clear();
                searchTemplate.cbxFranchise.SelectedItems.Clear();
                searchTemplate.cbxFunction.SelectedItems.Clear();
            }

            AvailableQty = 0;
            // Index 1 is LargerThan, the same default that InitData sets.
            SelectQtyConditions = QtyConditions[1];
            LstAxis.Clear();
            LstBrand.Clear();
            LstCategory.Clear();
            LstClass.Clear();
            LstFranchise.Clear();
            LstInventoryType.Clear();
            LstInventory = string.Empty;
        }

        #region View mode
        /// <summary>
        /// Releases dispatchers and handlers before the base class decides whether the tab may
        /// close.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            Uninitialize();
            base.CanClose(callback);
        }
        #endregion

        #region ZoomImage

        /// <summary>
        /// Prefixes the item's image path with the store's image folder once. The full path is
        /// written only while imageFullPath is null, so selecting the same item again does not add
        /// the folder twice. For example, folder "P" with image "a.jpg" gives "P\a.jpg" in both
        /// fields.
        /// </summary>
        private void UpdateImagePath(stockItemVO item)
        {
            if (item != null && item.itemVO != null && item.itemVO.imageFullPath == null)
            {
                if (!string.IsNullOrEmpty(_imagePath))
                {
                    item.itemVO.imageFullPath = _imagePath + "\\" + item.itemVO.imagePath1;
                    item.itemVO.imagePath1 = item.itemVO.imageFullPath;
                }
            }
        }
        #endregion

        private int _CurrentPage;
        private BindableCollection<int> _PageNumbersList;
        private long _TotalItems;
        private long _TotalAvailableQty;
        private ObservableCollection<inventoryVO> _InventoriesList;
        private BindableCollection<typeVO> _InventoryTypesList;
        /// <summary>
        /// 0 selects retail stock; other values select service stock in searches, templates and
        /// permissions.
        /// </summary>
        public int StockType;
        /// <summary>
        /// 0 reads from the remote services; other values read from the local services.
        /// </summary>
        public int StockMode;
        private int _NumberPages;
        private BindableCollection<AvailableQtyCondition> _QtyConditions;
        private AvailableQtyCondition _SelectQtyConditions;
        /// <summary>
        /// Runs the search job queued by SearchStockItem.
        /// </summary>
        private CALDAVIODispatcher m_FirstDispatcher;
        private CALDAVIODispatcher m_SecDispatcher;
        /// <summary>
        /// Runs LoadData's list loading and the paging jobs.
        /// </summary>
        private CALDAVIODispatcher m_ThirdDispatcher;
        private CALDAVIODispatcher m_FourthDispatcher;  //use for get imagePath
        /// <summary>
        /// Shared by every LoadPage call so that page loads from different dispatchers run one at a
        /// time.
        /// </summary>
        private readonly object _loadPageLock = new object();

        private bool _canExportStockListForMerchandise;
        private string _inventoryCodes;
        private string _itemNo;
        private string _eanUpc;
        private string _desVN;
        private string _desEN;
        private string _brandTxt;
        private string _itemGroup;
        private int _availableQty;
        private string _color;
        private string _displayedDepartmentText;
        private string _displayedSubDepartmentText;
        private string _DisplayedStoreText;
        private string _imagePath;

        private int _selectedIndex;
        public bool ParentIsSaleProduct = true;
    }
}
