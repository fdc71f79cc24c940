/*
 * Drives an add-or-edit form for a counter and the inventories that belong to it, with a retail
 * layout when the terminal channel is "R" and a pharmacy layout otherwise. A constructor checks
 * permission and calls LoadData, whose queued job fetches master data, fills the lookup lists and,
 * in edit mode, copies NewCounter into the bound properties and splits its inventories into a
 * required list and an optional list. AutoGenerateInventories, AddOptionalInventory and
 * SelectedMaterialType then shape those lists. Save checks the same rules the IDataErrorInfo
 * indexer uses, then UpdateInventory writes everything back into NewCounter and calls the
 * inventory service.
 */
using DevExpress.Xpf.Grid;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;
using MivoLix.ViewModels;
using MivoLix.CustomException;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Common;
using BriviRen.Common.Aggregator;
using System.ServiceModel;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer.MasterData;
using BriviRen.Services.InventoryServices;
using BriviRen.Common.Utils;
using BriviRen.ServicesInterface.MDITab;
using inventorySCO = BriviRen.WSProxy.WcfMasterDataService.inventorySCO;

namespace MivoLix.Views
{
    #region  InventoryViewModel
    /// <summary>
    /// Inventory Function
    /// </summary>
    public sealed class InventoryViewModel : MDITabViewBase<ISSMMasterDataService>, IDataErrorInfo
    {
        #region Member

        /// <summary>
        /// Property names checked by GetValidationError and walked in this order by IsDataValided,
        /// which stops at the first failing one. Each entry has to match a case label there: a name
        /// left out of this array is never validated, and a listed name with no case yields no
        /// error.
        /// </summary>
        private static readonly string[] ValidatedProperties = 
            new string[] { "CounterCode", 
                           "CounterName", "Address", "AssociationName", 
                           "BrandName", "StatusName", 
                           "CounterTypeName", 
                           "CounterAbb",
                           "CALDARENCode",
                           "SelectedArea",
                           "SelectedPharmacyType",
                           "SelectedPharmacyGroup",
                           "SelectedShipGroup" };

        /// <summary>
        /// Master data set by the LoadData job. loadDataForControlPharmacyMode and
        /// AutoGenerateInventories read its area, pharmacy, ship-to and suffix lists, so it stays
        /// null until that job has fetched it.
        /// </summary>
        private MasterDTO masterDTO;

        /// <summary>
        /// Counter Inventory is being added
        /// </summary>
        private bool _isCounterInventory;

        /// <summary>
        /// Determines whether Update was success
        /// </summary>
        private bool success;

        /// <summary>
        /// Inventory item is being selected.
        /// </summary>
        public string temp1;

        /// <summary>
        /// Logical Inventory is being added
        /// </summary>
        private bool _isLogicalInventory;

        private inventoryVO _selectedCounter;
        private inventoryVO[] _counterList;

        private BindableCollection<MasterItemDTO> _associationList;

        private inventoryVO _selectedOptionalInventory;

        private string _inventoryCode;

        private string _brandCode;

        private string _region;

        private int _status;

        private string _address;

        private string _counterName;

        private string _counterAbb;

        private string _caldarenCode;

        private bool _isEdit;

        private string _counterCode;

        /// <summary>
        /// Starts true and is cleared by the LoadData job in edit mode. Every generated inventory
        /// code is built from CounterCode plus a suffix.
        /// </summary>
        bool _counterCode_Enabled = true;

        public bool _autoGenerateInventories_Enabled = true;

        /// <summary>
        /// Stays false until Save, AutoGenerateInventories or AddOptionalInventory runs. While it
        /// is false the IDataErrorInfo indexer returns no error, so a freshly opened form shows no
        /// invalid fields.
        /// </summary>
        public bool validate;

        private string _brandName;
        private string _statusName;

        private string _counterClassName;

        private string _optionalInventoryCode;


        private string _distributorName;

        private string _sapCode;

        private string _optionalInventoryName;

        private string _optionalMaterialTypeCodes;

        private string _optionalNote;

        private Visibility _visibility_btnAutoGenerate;

        private Visibility _vis_IsEdit;

        private BindableCollection<MasterItemDTO> _brandCodeList;

        private categoryVO[] _materialTypeList;

        public MasterItemDTO _selectedBrand;

        private BindableCollection<inventoryVO> _optionalInventoryList;
        private BindableCollection<inventoryVO> _requiredInventoryList;

        /// <summary>
        /// Rebuilt by each UpdateInventory call from the required and optional lists, then copied
        /// element by element into NewCounter.inventoryVOs.
        /// </summary>
        public BindableCollection<inventoryVO> InventoryList;

        private typeVO[] _statusList;

        private categoryVO[] _distributorList;

        private categoryVO[] _counterClassList;

        private typeVO selectedStatus;

        private bool _manageLocation;

        bool _CanEditInventory;

        bool _CanAddInventory;

        private inventoryVO _inventory;
        private typeVO _selectedInventoryType;
        private MasterItemDTO _selectedAssociation;
        private MasterItemDTO _selectedArea;
        private MasterItemDTO _selectedPharmacyType;
        private MasterItemDTO _selectedPharmacyGroup;
        private MasterItemDTO _selectedShipGroup;

        private BindableCollection<typeVO> _counterTypeList;
        private typeVO _selectedCounterType;


        private BindableCollection<categoryVO> _itemGroupList;

        private categoryVO _selectedItemGroup;

        public event InventoryHandler InventoryChanged;
        /// <summary>
        /// Record that UpdateInventory fills and sends to addCounter or updateCounter. In edit mode
        /// the LoadData job also reads its fields to fill the form, so it has to hold the counter
        /// being edited by the time that job runs.
        /// </summary>
        public counterVO NewCounter = new counterVO();

        private string _inventoryTypeName;

        private string _associationName;

        private string _counterTypeName;

        private string _itemGroupName;
        /// <summary>
        /// Runs the LoadData work as a queued job. Both constructors create it before they call
        /// LoadData.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;

        /// <summary>
        /// Recreated by AutoGenerateInventories, AddOptionalInventory and SelectedMaterialType each
        /// time they run. It holds the material types being copied into rows, not a list the rows
        /// keep referring to.
        /// </summary>
        public ObservableCollection<categoryVO> SelectedMaterialTypeList;
        private DateTime _foundingDate;
        /// <summary>
        /// Pharmacy-mode lookup lists, filled only by loadDataForControlPharmacyMode. In retail
        /// mode they stay null.
        /// </summary>
        private BindableCollection<MasterItemDTO> areaDatasSource;
        private BindableCollection<MasterItemDTO> pharmcacyTypeDatasSource;
        private BindableCollection<MasterItemDTO> pharmacyGroupDatasSource;
        private BindableCollection<MasterItemDTO> shipGroupDatasSource;

        #endregion :: Member ::

        #region ---==== Permission Data and Command ====---

        /// <summary>
        /// Each permission property asks securityService on every read, so the answer is not cached
        /// on this view model.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return securityService.Authorize(ListOperationName_New.A_Counter);
            }
        }

        public bool CanEdit
        {
            get { return securityService.Authorize(ListOperationName_New.E_Counter); }
        }

        public bool CanDelete
        {
            get { return securityService.Authorize(ListOperationName_New.D_Counter); }
        }

        public bool CanViewList
        {
            get { return securityService.Authorize(ListOperationName_New.V_Counter_L); }
        }
        #endregion ---==== Permission Data and Command ====---

        #region Commands

        #region Search command

        public ICommand SearchInventoryCmd { get; set; }

        /// <summary>
        /// Reuses the inventories list tab if MainView already has one open, pushing KeyWordString
        /// into its search and reloading its list and page count. Otherwise it builds a new list
        /// view model from the keyword. Either way the tab is then activated. Errors go to the "UI
        /// Policy" exception policy, which decides whether they are rethrown.
        /// </summary>
        private void SearchInventory()
        {
            LogUtil.WriteLog("BEGIN SearchInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                var _uwlView = MainView.GetMDIView<InventoriesListViewModel>();
                InventoriesListViewModel _uwlViewModel;
                // Inventories list is not open yet
                if (_uwlView == null)
                {
                    _uwlViewModel = new InventoriesListViewModel(KeyWordString);
                }
                else // Inventories list is opened
                {
                    _uwlViewModel = _uwlView;
                    _uwlViewModel._searchInventory.advancedSearchText = KeyWordString;
                    _uwlViewModel.KeyWordString = KeyWordString;
                    _uwlViewModel.GetInventoriesList();
                    _uwlViewModel.GetPages();
                }
                MainView.ActivateItem(_uwlViewModel);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            finally
            {
                LogUtil.WriteLog("END SearchInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// The as cast leaves View null when the object passed in is not an InventoryView.
        /// </summary>
        public void ViewLoad(object obj)
        {
            View = obj as InventoryView;
        }
        /// <summary>
        /// Does nothing when no optional row is selected. Only optional rows are removed here.
        /// </summary>
        public void DeleteItem()
        {
            if (SelectedOptionalInventory != null)
            {
                // Removing a row does not renumber the rest; the next added code skips any code
                // still in use.
                OptionalInventoryList.Remove(SelectedOptionalInventory);
                this.NotifyOfPropertyChange(() => OptionalInventoryList);
            }
        }

        #endregion Delete

        #region Selection Property

        /// <summary>
        /// Maps the selected inventory type to two flags by an exact, case-sensitive name match.
        /// "Counter Inventory" sets IsCounterInventory, any other non-blank name sets
        /// IsLogicalInventory, and a null selection or blank name clears both. This method never
        /// sets both flags true.
        /// </summary>
        public void SelectedChange()
        {
            LogUtil.WriteLog("BEGIN SelectedChange", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (SelectedInventoryType != null && !string.IsNullOrWhiteSpace(SelectedInventoryType.name))
            {
                if (SelectedInventoryType.name.Equals("Counter Inventory"))
                {
                    IsCounterInventory = true;
                    IsLogicalInventory = false;
                }
                else
                {
                    IsCounterInventory = false;
                    IsLogicalInventory = true;
                }
            }
            else
            {
                IsCounterInventory = IsLogicalInventory = false;
            }
            LogUtil.WriteLog("END SelectedChange", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        #endregion Selection

        #region Properties

        private InventoryView View { get; set; }

        public string InventoryTypeName
        {
            get { return _inventoryTypeName; }
            set
            {
                _inventoryTypeName = value;
                this.NotifyOfPropertyChange(() => this.InventoryTypeName);
            }
        }
        public bool IsLogicalInventory
        {
            get { return _isLogicalInventory; }
            set
            {
                _isLogicalInventory = value;
                this.NotifyOfPropertyChange(() => IsLogicalInventory);
            }
        }

        public bool IsCounterInventory
        {
            get { return _isCounterInventory; }
            set
            {
                _isCounterInventory = value;
                this.NotifyOfPropertyChange(() => IsCounterInventory);
            }
        }
        public BindableCollection<inventoryVO> OptionalInventoryList
        {
            get { return _optionalInventoryList; }
            set
            {
                _optionalInventoryList = value;
                this.NotifyOfPropertyChange(() => OptionalInventoryList);
            }
        }

        public string AssociationName
        {
            get { return _associationName; }
            set
            {
                _associationName = value;
                this.NotifyOfPropertyChange(() => AssociationName);
            }
        }

        public string CounterTypeName
        {
            get { return _counterTypeName; }
            set
            {
                _counterTypeName = value;
                this.NotifyOfPropertyChange(() => CounterTypeName);
            }
        }


        public string ItemGroupName
        {
            get { return _itemGroupName; }
            set
            {
                _itemGroupName = value;
                this.NotifyOfPropertyChange(() => ItemGroupName);
            }
        }

        /// <summary>
        /// Search text handed to the inventories list by SearchInventory. Setting it raises no
        /// change notification.
        /// </summary>
        public string KeyWordString { get; set; }

        #endregion Properties

        #region :: Binding Properties ::

        public inventoryVO Inventory
        {
            get { return _inventory; }
            set
            {
                _inventory = value;
                this.NotifyOfPropertyChange(() => this.Inventory);
            }
        }

        public MasterItemDTO SelectedAssociation
        {
            get { return _selectedAssociation; }
            set
            {
                _selectedAssociation = value;
                this.NotifyOfPropertyChange(() => SelectedAssociation);
            }
        }

        public MasterItemDTO SelectedArea
        {
            get { return _selectedArea; }
            set
            {
                _selectedArea = value;
                this.NotifyOfPropertyChange(() => SelectedArea);
            }
        }

        public MasterItemDTO SelectedPharmacyType
        {
            get { return _selectedPharmacyType; }
            set
            {
                _selectedPharmacyType = value;
                this.NotifyOfPropertyChange(() => SelectedPharmacyType);
            }
        }

        public MasterItemDTO SelectedPharmacyGroup
        {
            get { return _selectedPharmacyGroup; }
            set
            {
                _selectedPharmacyGroup = value;
                this.NotifyOfPropertyChange(() => SelectedPharmacyGroup);
            }
        }

        public MasterItemDTO SelectedShipGroup
        {
            get { return _selectedShipGroup; }
            set
            {
                _selectedShipGroup = value;
                this.NotifyOfPropertyChange(() => SelectedShipGroup);
            }
        }

        /// <summary>
        /// Retail only. loadDataForControlRetailMode fills it, and the edit-mode load searches it
        /// for codes "1" and "0".
        /// </summary>
        public BindableCollection<typeVO> CounterTypeList
        {
            get { return _counterTypeList; }
            set
            {
                _counterTypeList = value;
                this.NotifyOfPropertyChange(() => CounterTypeList);
            }
        }

        public typeVO SelectedCounterType
        {
            get { return _selectedCounterType; }
            set
            {
                _selectedCounterType = value;
                this.NotifyOfPropertyChange(() => SelectedCounterType);
            }
        }

        public MasterItemDTO SelectedBrand
        {
            get { return _selectedBrand; }
            set
            {
                _selectedBrand = value;
                this.NotifyOfPropertyChange(() => SelectedBrand);
            }
        }

        /// <summary>
        /// Gets/sets the AutoGenerateInventoryButton was enabled or not
        /// </summary>
        public bool AutoGenerateInventories_Enabled
        {
            get { return _autoGenerateInventories_Enabled; }
            set
            {
                _autoGenerateInventories_Enabled = value;
                this.NotifyOfPropertyChange(() => AutoGenerateInventories_Enabled);
            }
        }

        /// <summary>
        /// Filled from the master data's region list, so each association choice is one of those
        /// region entries.
        /// </summary>
        public BindableCollection<MasterItemDTO> AssociationsList
        {
            get { return _associationList; }
            set
            {
                _associationList = value;
                this.NotifyOfPropertyChange(() => AssociationsList);
            }
        }

        public typeVO[] InventoryTypeList { get; set; }

        public typeVO SelectedInventoryType
        {
            get { return _selectedInventoryType; }
            set
            {
                _selectedInventoryType = value;
                this.NotifyOfPropertyChange(() => SelectedInventoryType);
            }
        }

        /// <summary>
        /// Unlike most properties here, ItemGroupList and SelectedItemGroup raise no change
        /// notification. The view therefore sees a replaced value only when it reads the property
        /// again.
        /// </summary>
        public BindableCollection<categoryVO> ItemGroupList
        {
            get { return _itemGroupList; }
            set
            {
                _itemGroupList = value;
            }
        }

        public categoryVO SelectedItemGroup
        {
            get { return _selectedItemGroup; }
            set
            {
                _selectedItemGroup = value;
            }
        }

        public bool ManageLocation
        {
            get { return _manageLocation; }
            set
            {
                _manageLocation = value;
                this.NotifyOfPropertyChange(() => ManageLocation);
            }
        }

        public inventoryVO[] CounterList
        {
            get { return _counterList; }
            set
            {
                _counterList = value;
                this.NotifyOfPropertyChange(() => this.CounterList);
            }
        }

        public inventoryVO SelectedCounter
        {
            get { return _selectedCounter; }
            set
            {
                _selectedCounter = value;
                this.NotifyOfPropertyChange(() => SelectedCounter);
            }
        }

        public typeVO[] StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                this.NotifyOfPropertyChange(() => this.StatusList);
            }
        }

        public categoryVO[] DistributorList
        {
            get { return _distributorList; }
            set
            {
                _distributorList = value;
                this.NotifyOfPropertyChange(() => this.DistributorList);
            }
        }

        public categoryVO[] CounterClassList
        {
            get { return _counterClassList; }
            set
            {
                _counterClassList = value;
                this.NotifyOfPropertyChange(() => this.CounterClassList);
            }
        }

        /// <summary>
        /// In retail mode status code "0" pairs with NewCounter.deleteFlag true and "1" pairs with
        /// false. Both the LoadData job and UpdateInventory use this mapping.
        /// </summary>
        public typeVO SelectedStatus
        {
            get { return selectedStatus; }
            set
            {
                selectedStatus = value;
                this.NotifyOfPropertyChange("SelectedStatus");
            }
        }

        /// <summary>
        /// Read by the LoadData job and by UpdateInventory to choose between adding and updating.
        /// Neither constructor sets it.
        /// </summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                this.NotifyOfPropertyChange(() => IsEdit);
            }
        }

        public string CounterCode
        {
            get { return _counterCode; }
            set
            {
                _counterCode = value;
                this.NotifyOfPropertyChange(() => CounterCode);
            }
        }

        public string CounterName
        {
            get { return _counterName; }
            set
            {
                _counterName = value;
                this.NotifyOfPropertyChange(() => CounterName);
            }
        }

        public string CounterAbb
        {
            get { return _counterAbb; }
            set
            {
                _counterAbb = value;
                this.NotifyOfPropertyChange(() => CounterAbb);
            }
        }

        /// <summary>
        /// Pharmacy-mode customer code. Save writes it to NewCounter.sapCode, and
        /// AutoGenerateInventories and AddOptionalInventory copy it to each new row's sapCode.
        /// </summary>
        public string CALDARENCode
        {
            get { return _caldarenCode; }
            set
            {
                _caldarenCode = value;
                this.NotifyOfPropertyChange(() => CALDARENCode);
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                this.NotifyOfPropertyChange(() => Address);
            }
        }

        public int Status
        {
            get { return _status; }
            set
            {
                _status = value;
                this.NotifyOfPropertyChange(() => Status);
            }
        }

        public string Region
        {
            get { return _region; }
            set
            {
                _region = value;
                this.NotifyOfPropertyChange(() => Region);
            }
        }

        public string BrandCode
        {
            get { return _brandCode; }
            set
            {
                _brandCode = value;
                this.NotifyOfPropertyChange(() => BrandCode);
            }
        }

        public string InventoryCode
        {
            get { return _inventoryCode; }
            set
            {
                _inventoryCode = value;
                this.NotifyOfPropertyChange(() => InventoryCode);
            }
        }

        public BindableCollection<MasterItemDTO> BrandCodeList
        {
            get { return _brandCodeList; }
            set
            {
                _brandCodeList = value;
                this.NotifyOfPropertyChange(() => BrandCodeList);
            }
        }

        public categoryVO[] MaterialTypeList
        {
            get { return _materialTypeList; }
            set
            {
                _materialTypeList = value;
                this.NotifyOfPropertyChange(() => MaterialTypeList);
            }
        }

        public BindableCollection<inventoryVO> RequiredInventoryList
        {
            get { return _requiredInventoryList; }
            set
            {
                _requiredInventoryList = value;
                this.NotifyOfPropertyChange(() => RequiredInventoryList);
            }
        }

        public string BrandName
        {
            get { return _brandName; }
            set
            {
                _brandName = value;
                this.NotifyOfPropertyChange(() => BrandName);
            }
        }

        public string StatusName
        {
            get { return _statusName; }
            set
            {
                _statusName = value;
                this.NotifyOfPropertyChange(() => StatusName);
            }
        }

        public string DistributorName
        {
            get { return _distributorName; }
            set
            {
                _distributorName = value;
                this.NotifyOfPropertyChange(() => DistributorName);
            }
        }

        public string SapCode
        {
            get { return _sapCode; }
            set
            {
                _sapCode = value;
                this.NotifyOfPropertyChange(() => SapCode);
            }
        }

        public string CounterClassName
        {
            get { return _counterClassName; }
            set
            {
                _counterClassName = value;
                this.NotifyOfPropertyChange(() => CounterClassName);
            }
        }

        public string OptionalInventoryCode
        {
            get { return _optionalInventoryCode; }
            set
            {
                _optionalInventoryCode = value;
                this.NotifyOfPropertyChange(() => OptionalInventoryCode);
            }
        }

        public string OptionalMaterialTypeCodes
        {
            get { return _optionalInventoryCode; }
            set
            {
                _optionalMaterialTypeCodes = value;
                this.NotifyOfPropertyChange(() => OptionalMaterialTypeCodes);
            }
        }

        public string OptionalInventoryName
        {
            get { return _optionalInventoryName; }
            set
            {
                _optionalInventoryName = value;
                this.NotifyOfPropertyChange(() => OptionalInventoryName);
            }
        }

        public string OptionalNote
        {
            get { return _optionalNote; }
            set
            {
                _optionalNote = value;
                this.NotifyOfPropertyChange(() => OptionalNote);
            }
        }

        /// <summary>
        /// Gets/sets the CounterCode was enabled or not
        /// </summary>
        public bool CounterCode_Enabled
        {
            get { return _counterCode_Enabled; }
            set
            {
                _counterCode_Enabled = value;
                this.NotifyOfPropertyChange(() => CounterCode_Enabled);
            }
        }

        /// <summary>
        /// Only ever set to Collapsed, and only in edit mode. Otherwise it keeps the default
        /// Visibility value, which is Visible.
        /// </summary>
        public Visibility Visibility_btnAutoGenerate
        {
            get { return _visibility_btnAutoGenerate; }
            set
            {
                _visibility_btnAutoGenerate = value;
                this.NotifyOfPropertyChange(() => Visibility_btnAutoGenerate);
            }
        }

        /// <summary>
        /// Set by the LoadData job: Collapsed in add mode and Visible in edit mode.
        /// </summary>
        public Visibility Vis_IsEdit
        {
            get { return _vis_IsEdit; }
            set
            {
                _vis_IsEdit = value;
                this.NotifyOfPropertyChange(() => Vis_IsEdit);
            }
        }

        public inventoryVO SelectedOptionalInventory
        {
            get { return _selectedOptionalInventory; }
            set
            {
                _selectedOptionalInventory = value;
                this.NotifyOfPropertyChange(() => SelectedOptionalInventory);
            }
        }
        /// <summary>
        /// Set to the current time in add mode and to the counter's stored date in edit mode. It is
        /// saved as NewCounter.createdDate.
        /// </summary>
        public DateTime FoundingDate
        {
            get
            {
                return _foundingDate;
            }
            set
            {
                _foundingDate = value;
                this.NotifyOfPropertyChange(() => FoundingDate);
            }
        }

        /// <summary>
        /// Filled by AutoGenerateInventories from masterDTO. It takes the retail suffix list for
        /// channel "R" and the pharmacy suffix list otherwise.
        /// </summary>
        public MasterItemDTO[] SufixInventory { get; set; }
        public BindableCollection<MasterItemDTO> AreaDatasSource
        {
            get
            {
                return areaDatasSource;
            }

            set
            {
                areaDatasSource = value;
                this.NotifyOfPropertyChange(() => AreaDatasSource);
            }
        }

        public BindableCollection<MasterItemDTO> PharmcacyTypeDatasSource
        {
            get
            {
                return pharmcacyTypeDatasSource;
            }

            set
            {
                pharmcacyTypeDatasSource = value;
                this.NotifyOfPropertyChange(() => PharmcacyTypeDatasSource);
            }
        }

        public BindableCollection<MasterItemDTO> PharmacyGroupDatasSource
        {
            get
            {
                return pharmacyGroupDatasSource;
            }

            set
            {
                pharmacyGroupDatasSource = value;
                this.NotifyOfPropertyChange(() => PharmacyGroupDatasSource);
            }
        }

        public BindableCollection<MasterItemDTO> ShipGroupDatasSource
        {
            get
            {
                return shipGroupDatasSource;
            }

            set
            {
                shipGroupDatasSource = value;
                this.NotifyOfPropertyChange(() => ShipGroupDatasSource);
            }
        }

        #endregion Properties

        #region :: Constructors ::
        /// <summary>
        /// Add-mode entry point. When a security service exists and the user lacks the add
        /// permission, a SecurityException is thrown before any command, dispatcher or data load is
        /// set up. With no security service the check is skipped.
        /// </summary>
        public InventoryViewModel()
        {
            LogUtil.WriteLog("BEGIN InventoryViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (securityService != null)
            {
                _CanAddInventory = securityService.Authorize(ListOperationName_New.A_Counter);
                if (!_CanAddInventory) throw new SecurityException(ListOperationName_New.A_Counter, securityService.CurrentUser.StaffCode, "");
            }
            SearchInventoryCmd = new DelegateCommand(SearchInventory);

            // CounterCode, Address, Region and BrandCode are still null here and Status is 0, so
            // Inventory starts out with those default values.
            Inventory = new inventoryVO { inventoryCode = CounterCode, status = Status, address = Address, associationCode = Region, brandCode = BrandCode };

            Dispatcher = new CALDAVIODispatcher(true);

            ItemGroupList = new BindableCollection<categoryVO>();

            // LoadData queues its work on Dispatcher, so Dispatcher has to be created before this
            // call.
            LoadData();
            LogUtil.WriteLog("END InventoryViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <param name="editedInventoryVO"></param>
        public InventoryViewModel(inventoryVO editedInventoryVO)
        {
            // Edit-mode entry point. It stores the passed inventory in Inventory and then checks
            // the EXP_Counter permission. The LoadData job fills the form from NewCounter and
            // IsEdit, not from this argument.
            LogUtil.WriteLog("BEGIN InventoryViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            this.NotifyOfPropertyChange(() => CounterCode_Enabled);
            this.Inventory = editedInventoryVO;

            if (securityService != null)
            {
                _CanEditInventory = securityService.Authorize(ListOperationName_New.EXP_Counter);
                if (!_CanEditInventory) throw new SecurityException(ListOperationName_New.EXP_Counter, securityService.CurrentUser.StaffCode, "");
            }

            SearchInventoryCmd = new DelegateCommand(SearchInventory);

            Dispatcher = new CALDAVIODispatcher(true);

            ItemGroupList = new BindableCollection<categoryVO>();

            LoadData();
            LogUtil.WriteLog("END InventoryViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        #endregion

        #region :: Command ::

        /// <summary>
        /// Load data for search inventory
        /// </summary>
        public void LoadData()
        {
            // The loading work all happens inside the single job handed to Dispatcher below, not
            // in this method body.
            LogUtil.WriteLog("BEGIN LoadData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            #region Load job

            // When the dispatcher is running, its queued jobs are cleared before the new load job
            // is added.
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }
            // The language provider is read here, outside the job, and the lambda captures it for
            // the title lookups.
            System.Windows.Data.XmlDataProvider l_xmlProvider = (System.Windows.Data.XmlDataProvider)Application.Current.Resources["Language"];
            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    // The title depends on IsEdit and on the channel. Add mode collapses the
                    // edit-only area. Edit mode also hides the auto-generate button and disables
                    // the counter code field.
                    if (IsEdit == false)
                    {
                        LogUtil.WriteLog("Load title name is AddCounter", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                        if (Config.GetInstance.Terminal.Channel == "R")
                        {
                            DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("AddCounter");
                        }
                        else
                        {
                            DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("AddPharmacy/Title");
                        }
                        Vis_IsEdit = Visibility.Collapsed;
                    }
                    else
                    {
                        LogUtil.WriteLog("Load title name is EditCounter", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                        if (Config.GetInstance.Terminal.Channel == "R")
                        {
                            DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditCounter");
                        }
                        else
                        {
                            DisplayName = BriviRen.Framework.LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditPharmacy");
                        }
                        Visibility_btnAutoGenerate = Visibility.Collapsed;
                        Vis_IsEdit = Visibility.Visible;
                        CounterCode_Enabled = false;
                    }

                    // The master data request always uses channel "P", whatever the terminal
                    // channel is. The region and brand lists come from it in both modes.
                    inventorySCO m_InventorySCO = new inventorySCO { channel = "P" };
                    // Load the master data for the combobox selections

                    masterDTO = dataService.GetMasterData(m_InventorySCO);
                    // Assoc. and Region
                    var regions = masterDTO.RegionDatas;
                    AssociationsList = new BindableCollection<MasterItemDTO>(regions);

                    // Brand codes
                    var brands = masterDTO.BrandDatas;
                    BrandCodeList = new BindableCollection<MasterItemDTO>(brands);

                    // Retail fills counter types and statuses from the type service. Any other
                    // channel fills the area, pharmacy type, pharmacy group and ship-to group
                    // lists from masterDTO, so this branch has to run after GetMasterData.
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        loadDataForControlRetailMode();
                    }
                    else
                    {
                        loadDataForControlPharmacyMode();
                    }

                    // Both inventory lists are replaced with empty collections on every load. Rows
                    // from an earlier load are dropped before edit mode refills the lists.
                    RequiredInventoryList = new BindableCollection<inventoryVO>();
                    OptionalInventoryList = new BindableCollection<inventoryVO>();

                    // Distributor and counter class start as empty arrays, so if a later service
                    // call throws they are empty rather than null.
                    DistributorList = new categoryVO[0];
                    CounterClassList = new categoryVO[0];
                    SelectedOptionalInventory = new inventoryVO();

                    // Material Type list
                    MaterialTypeList = dataService.GetCategoryByClass(CategoryConstant.MATERIAL_TYPE);
                    // Distributor
                    DistributorList = dataService.GetCategoryByClass(CategoryConstant.DISTRIBUTOR);

                    // Counter Class
                    CounterClassList = dataService.GetCategoryByClass(CategoryConstant.COUNTER_CLASS);

                    // Add mode only sets the founding date. The edit branch copies NewCounter into
                    // the form and matches its codes against the loaded lists.
                    if (IsEdit == false)
                    {
                        FoundingDate = DateTime.Now;
                    }
                    else
                    {
                        CounterCode = NewCounter.counterCode;
                        CounterName = NewCounter.counterName;
                        Address = NewCounter.address;
                        FoundingDate = NewCounter.FoundingDate;
                        // All selections are cleared first, so a code with no match in its list
                        // leaves that selection null instead of keeping an earlier value.
                        SelectedCounterType = null;
                        SelectedBrand = null;
                        SelectedAssociation = null;
                        SelectedArea = null;
                        SelectedPharmacyType = null;
                        SelectedPharmacyGroup = null;
                        SelectedStatus = null;
                        // Brand and association stop at the first entry whose Code equals the
                        // counter's code. Their display names are set at the same time, and
                        // validation reads those names.
                        foreach (MasterItemDTO objBand in BrandCodeList)
                        {
                            if (objBand.Code == NewCounter.brandCode)
                            {
                                LogUtil.WriteLog("Get SelectedBrand", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                                SelectedBrand = objBand;
                                BrandName = objBand.Name;
                                break;
                            }
                        }
                        foreach (MasterItemDTO objRegion in AssociationsList)
                        {
                            if (objRegion.Code == NewCounter.associationCode)
                            {
                                LogUtil.WriteLog("Get SelectedAssociation", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                                SelectedAssociation = objRegion;
                                AssociationName = objRegion.Name;
                                break;
                            }
                        }
                        if (Config.GetInstance.Terminal.Channel == "R")
                        {
                            // A class or distributor code with no match leaves CounterClassName or
                            // DistributorName unchanged.
                            var classObj = CounterClassList.Where(y => y.categoryCode.Equals(NewCounter.counterClassCode)).FirstOrDefault();
                            if (classObj != null)
                            {
                                LogUtil.WriteLog(string.Format("Get CounterClassName : {0}", classObj.categoryName), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                                CounterClassName = classObj.categoryName;
                            }
                            var distributorObj = DistributorList.Where(x => x.categoryCode.Equals(NewCounter.distributorCode)).FirstOrDefault();
                            if (distributorObj != null)
                            {
                                LogUtil.WriteLog(string.Format("Get DistributorName : {0}", distributorObj.categoryName), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                                DistributorName = distributorObj.categoryName;
                            }
                            SapCode = NewCounter.sapCode;
                            // deleteFlag true selects status code "0" and false selects "1".
                            // StatusName then reads SelectedStatus.name, so StatusList has to
                            // contain the matching code.
                            if (NewCounter.deleteFlag)
                            {

                                SelectedStatus = StatusList.FirstOrDefault(x => x.code.Equals("0"));

                            }
                            else
                            {

                                SelectedStatus = StatusList.FirstOrDefault(x => x.code.Equals("1"));
                            }
                            StatusName = SelectedStatus.name;

                            // Counter type code "1" stands for boutique and "0" for normal. The
                            // display name and SelectedCounterType are both set here.
                            if (NewCounter.boutiqueFlag)
                            {
                                // Boutique counters select counter type code "1" and the others
                                // select code "0". The loop stops at the first match.
                                foreach (typeVO objCouterType in CounterTypeList)
                                {
                                    if (objCouterType.code == "1")//"Boutique"
                                    {
                                        SelectedCounterType = objCouterType;
                                        CounterTypeName = objCouterType.name;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (typeVO objCouterType in CounterTypeList)
                                {
                                    if (objCouterType.code == "0")//= "Normal"
                                    {
                                        SelectedCounterType = objCouterType;
                                        CounterTypeName = objCouterType.name;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            CounterAbb = NewCounter.briefName;
                            // The pharmacy lookups have no break, so if several entries share a
                            // code the last one wins.
                            foreach (MasterItemDTO objArea in AreaDatasSource)
                            {
                                if (objArea.Code == NewCounter.areaCode)
                                {
                                    SelectedArea = objArea;
                                }
                            }
                            foreach (MasterItemDTO objPThar in PharmcacyTypeDatasSource)
                            {
                                if (objPThar.Code == NewCounter.pharmacyType)
                                {
                                    SelectedPharmacyType = objPThar;
                                }
                            }
                            foreach (MasterItemDTO objPThar in PharmacyGroupDatasSource)
                            {
                                if (objPThar.Code == NewCounter.pharmacyGroupCode)
                                {
                                    SelectedPharmacyGroup = objPThar;
                                }
                            }
                            foreach (MasterItemDTO objShip in ShipGroupDatasSource)
                            {
                                if (objShip.Code == NewCounter.shiptoGroup)
                                {
                                    SelectedShipGroup = objShip;
                                }
                            }
                            // In pharmacy mode the CALDAREN customer code is stored in the
                            // counter's sapCode field.
                            CALDARENCode = NewCounter.sapCode;
                        }

                        // Each stored inventory's semicolon-joined materialTypeCodes is split into
                        // the MaterialTypeCodes list the grid edits, so "A;B" becomes two entries.
                        // Types 0 and 3 go to the required list and type 2 to the optional list.
                        // Any other type appears in neither list.
                        for (int i = 0; i < NewCounter.inventoryVOs.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(NewCounter.inventoryVOs[i].materialTypeCodes))
                            {
                                NewCounter.inventoryVOs[i].MaterialTypeCodes = NewCounter.inventoryVOs[i].materialTypeCodes.Split(';');
                            }
                            if (NewCounter.inventoryVOs[i].inventoryType == 0 || NewCounter.inventoryVOs[i].inventoryType == 3)
                            {
                                RequiredInventoryList.Add(NewCounter.inventoryVOs[i]);
                            }
                            if (NewCounter.inventoryVOs[i].inventoryType == 2)
                            {
                                OptionalInventoryList.Add(NewCounter.inventoryVOs[i]);
                            }

                        }
                        this.NotifyOfPropertyChange(() => RequiredInventoryList);
                        this.NotifyOfPropertyChange(() => OptionalInventoryList);
                        this.NotifyOfPropertyChange(() => MaterialTypeList);
                        this.NotifyOfPropertyChange(() => StatusName);
                        this.NotifyOfPropertyChange(() => CounterName);
                        this.NotifyOfPropertyChange(() => Address);

                    }
                }
                catch (Exception ex)
                {
                    // An error in the job is logged and passed to the "UI Policy", which may
                    // rethrow it out of the job. Whatever was loaded before the failure stays in
                    // place.
                    logWriter.Write("End load data for inventory", "General", 2);

                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }

            }));

            #endregion
            LogUtil.WriteLog("END LoadData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// CounterTypeList is always a new collection and stays empty when the service returns
        /// null. StatusList takes the service result as it is.
        /// </summary>
        private void loadDataForControlRetailMode()
        {
            // Counter Type
            CounterTypeList = new BindableCollection<typeVO>();
            var counterTypes = dataService.GetTypeByClass(TypeClass.COUNTER_TYPE);
            if (counterTypes != null)
                CounterTypeList.AddRange(counterTypes);

            // Status
            StatusList = dataService.GetTypeByClass(Constants.STATUS);
        }

        /// <summary>
        /// Wraps each pharmacy list from masterDTO in a bindable collection. It reads masterDTO, so
        /// it must run after GetMasterData has set it.
        /// </summary>
        private void loadDataForControlPharmacyMode()
        {
            // Area
            var area = masterDTO.AreaDatas;
            AreaDatasSource = new BindableCollection<MasterItemDTO>(area);

            var pharmacyTypeSource = masterDTO.PharmacyTypes;
            PharmcacyTypeDatasSource = new BindableCollection<MasterItemDTO>(pharmacyTypeSource);

            var pharmacyGroupSource = masterDTO.PharmacyGroups;
            PharmacyGroupDatasSource = new BindableCollection<MasterItemDTO>(pharmacyGroupSource);

            var shipGroupSource = masterDTO.ShipToGroups;
            ShipGroupDatasSource = new BindableCollection<MasterItemDTO>(shipGroupSource);
        }

        /// <summary>
        /// Validate the inventory data
        /// </summary>
        private bool ValidateData()
        {
            // Lighter check used before building rows. It requires a counter code, name, address,
            // association name and brand, plus a status in retail mode. It returns false at the
            // first gap and shows nothing itself; errors appear only through the validate flag and
            // the IDataErrorInfo indexer.
            LogUtil.WriteLog("BEGIN ValidateData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (String.IsNullOrEmpty(CounterCode))
            {
                return false;
            }

            if (String.IsNullOrEmpty(CounterName))
            {
                return false;
            }
            if (Config.GetInstance.Terminal.Channel == "R")
            {
                if (SelectedStatus == null)
                {
                    return false;
                }
            }
            if (String.IsNullOrEmpty(Address))
            {
                return false;
            }

            if (String.IsNullOrEmpty(AssociationName))
            {
                return false;
            }
            if (SelectedBrand == null)
            {
                return false;
            }

            LogUtil.WriteLog("END ValidateData", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return true;
        }

        public void Save()
        {
            // Save first turns on validation display, then runs the full property rules. It closes
            // the tab only after UpdateInventory reports success, and before closing it raises
            // InventoryChanged and publishes RELOAD_LIST.
            LogUtil.WriteLog("BEGIN Save", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            validate = true;
            if (IsDataValided())
            {
                UpdateInventory();

                if (success)
                {
                    if (InventoryChanged != null)
                    {
                        InventoryChanged();
                    }
                    IoC.Get<IEventAggregator>().Publish(PharmacyListEvent.RELOAD_LIST);
                    TryClose();
                }
            }
            else
            {
                // A null property name tells WPF that every property changed. Each bound field
                // then asks the indexer for its error again, now that validate is true.
                NotifyOfPropertyChange((string)null);
            }
            LogUtil.WriteLog("END Save", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// CALDAVIO convention to update a inventory 
        /// </summary>
        private void UpdateInventory()
        {
            // Copies the form into NewCounter and saves it, through addCounter in add mode and
            // updateCounter in edit mode. success becomes true after the service call and its
            // confirmation dialog, and false on a caught failure. Save reads it to decide whether
            // to close.
            LogUtil.WriteLog("BEGIN UpdateInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {

                NewCounter.counterCode = CounterCode;
                NewCounter.counterName = CounterName;
                NewCounter.address = Address;

                // NewCounter.status is always sent as 1, with its Specified flag set. In retail
                // mode the selected status travels in deleteFlag instead.
                NewCounter.associationCode = SelectedAssociation.Code;
                NewCounter.brandCode = SelectedBrand.Code;
                NewCounter.status = 1;
                NewCounter.statusSpecified = true;
                NewCounter.createdDate = this.FoundingDate;
                NewCounter.createdDateSpecified = true;
                if (Config.GetInstance.Terminal.Channel == "R")
                {
                    // Status code "1" gives deleteFlag false and "0" gives true. Any other code
                    // leaves deleteFlag as it was.
                    if (selectedStatus.code == "1")
                    {
                        NewCounter.deleteFlag = false;
                    }
                    else if (selectedStatus.code == "0")
                    {
                        NewCounter.deleteFlag = true;
                    }
                }
                else
                {
                    // Pharmacy mode never marks the counter deleted. It copies the abbreviation
                    // and the codes of the four pharmacy selections.
                    NewCounter.deleteFlag = false;
                    NewCounter.briefName = CounterAbb;
                    NewCounter.areaCode = SelectedArea.Code;
                    NewCounter.pharmacyType = SelectedPharmacyType.Code;
                    NewCounter.pharmacyGroupCode = SelectedPharmacyGroup.Code;
                    NewCounter.shiptoGroup = SelectedShipGroup.Code;
                    NewCounter.sapCode = CALDARENCode;
                }
                // InventoryList starts empty each time, so a second save does not carry rows from
                // the first.
                InventoryList = new BindableCollection<inventoryVO>();
                if (IsEdit == false)
                {
                    // Add mode needs at least one required inventory. With none it shows
                    // MSG_ADD_COUNTER_001 and returns before any service call, leaving success as
                    // it was.
                    if (RequiredInventoryList.Count > 0)
                    {
                        foreach (inventoryVO invenVO in RequiredInventoryList)
                        {
                            // Each row's MaterialTypeCodes list is joined back into the semicolon
                            // string the service receives, so ["A","B","C"] gives "A;B;C" with no
                            // trailing separator. In add mode a required row whose list is null is
                            // not put into InventoryList.
                            invenVO.materialTypeCodes = "";
                            if (invenVO.MaterialTypeCodes != null)
                            {
                                for (int i = 0; i < invenVO.MaterialTypeCodes.Count; i++)
                                {
                                    if (i == invenVO.MaterialTypeCodes.Count - 1)
                                    {
                                        invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i];
                                    }
                                    else
                                    {
                                        invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i] + ";";
                                    }
                                }
                                InventoryList.Add(invenVO);
                            }
                        }
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(string.Format(Common.LanguageResource.GetLanguage("MSG_ADD_COUNTER_001")));

                        return;
                    }

                    // Optional rows are added whether or not their list is null. A null list
                    // leaves the row's materialTypeCodes string untouched.
                    foreach (inventoryVO invenVO in OptionalInventoryList)
                    {
                        if (invenVO.MaterialTypeCodes != null)
                        {
                            invenVO.materialTypeCodes = "";
                            for (int i = 0; i < invenVO.MaterialTypeCodes.Count; i++)
                            {

                                if (i == invenVO.MaterialTypeCodes.Count - 1)
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i];
                                }
                                else
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i] + ";";
                                }
                            }
                        }
                        InventoryList.Add(invenVO);
                    }
                    if (Config.GetInstance.Terminal.Channel == "R")//R:retail, P: PharmaMode
                    {
                        // The loop body breaks on its first pass, so only SelectedCounterType
                        // decides. Code "1" sets the boutique flag on the counter and on every
                        // collected inventory; any other code clears it on the counter only. An
                        // empty CounterTypeList sets neither.
                        foreach (typeVO objCouterType in CounterTypeList)
                        {
                            if (SelectedCounterType.code == "1")//boutique
                            {
                                NewCounter.boutiqueFlag = true;
                                foreach (inventoryVO invenVO in InventoryList)
                                {
                                    invenVO.boutiqueFlag = true;
                                }
                                break;
                            }
                            else
                            {
                                NewCounter.boutiqueFlag = false;
                                break;
                            }
                        }
                    }
                    // The service takes an array, so the collected rows are copied into a new
                    // array of the same length. In add mode each row is also tagged with the
                    // terminal channel.
                    NewCounter.inventoryVOs = new inventoryVO[InventoryList.Count];

                    for (int i = 0; i < InventoryList.Count; i++)
                    {
                        // Debug -- 
                        var invData = InventoryList[i].ToString();

                        NewCounter.inventoryVOs[i] = InventoryList[i];
                        NewCounter.inventoryVOs[i].channel = Config.GetInstance.Terminal.Channel;
                    }
                    NewCounter.counterIdSpecified = true;
                    NewCounter.channel = Config.GetInstance.Terminal.Channel;
                    // The inventory service is resolved from the Unity container at the time of
                    // the call.
                    CALDAVIOInventoryService service = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOInventoryService>() as CALDAVIOInventoryService;
                    service.addCounter(NewCounter);

                    CurrentTaskStatus = Common.LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                    success = true;
                }
                else
                {
                    // Edit mode joins material types the same way but starts from null. C# treats
                    // null as empty when concatenating, so ["A","B"] still becomes "A;B". Unlike
                    // add mode, every required row is sent even when its list is null.
                    foreach (inventoryVO invenVO in RequiredInventoryList)
                    {
                        if (invenVO.MaterialTypeCodes != null)
                        {
                            invenVO.materialTypeCodes = null;
                            for (int i = 0; i < invenVO.MaterialTypeCodes.Count; i++)
                            {
                                if (i == invenVO.MaterialTypeCodes.Count - 1)
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i];
                                }
                                else
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i] + ";";
                                }
                            }
                        }
                        InventoryList.Add(invenVO);
                    }

                    foreach (inventoryVO invenVO in OptionalInventoryList)
                    {
                        if (invenVO.MaterialTypeCodes != null)
                        {
                            invenVO.materialTypeCodes = null;
                            for (int i = 0; i < invenVO.MaterialTypeCodes.Count; i++)
                            {

                                if (i == invenVO.MaterialTypeCodes.Count - 1)
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i];
                                }
                                else
                                {
                                    invenVO.materialTypeCodes += invenVO.MaterialTypeCodes[i] + ";";
                                }
                            }
                        }
                        InventoryList.Add(invenVO);
                    }

                    if (Config.GetInstance.Terminal.Channel == "R")//R:retail, P: PharmaMode
                    {
                        // Same first-pass decision as in add mode, except that a type other than
                        // "1" also clears the flag on each collected inventory.
                        foreach (typeVO objCouterType in CounterTypeList)
                        {
                            if (SelectedCounterType.code == "1")//boutique
                            {
                                NewCounter.boutiqueFlag = true;
                                foreach (inventoryVO invenVO in InventoryList)
                                {
                                    invenVO.boutiqueFlag = true;
                                }
                                break;
                            }
                            else
                            {
                                NewCounter.boutiqueFlag = false;
                                foreach (inventoryVO invenVO in InventoryList)
                                {
                                    invenVO.boutiqueFlag = false;
                                }
                                break;
                            }
                        }
                    }
                    // Edit mode copies the rows without setting their channel, so each keeps the
                    // channel it was loaded with.
                    NewCounter.inventoryVOs = new inventoryVO[InventoryList.Count];

                    for (int i = 0; i < InventoryList.Count; i++)
                    {

                        var invData = InventoryList[i].ToString(); // Debug..

                        NewCounter.inventoryVOs[i] = InventoryList[i];
                    }
                    NewCounter.counterIdSpecified = true;
                    CALDAVIOInventoryService service = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOInventoryService>() as CALDAVIOInventoryService;
                    service.updateCounter(NewCounter);

                    CurrentTaskStatus = Common.LanguageResource.DataSavedSuccess;
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                    success = true;
                }

                this.NotifyOfPropertyChange(CounterCode);
                // These notifications run only when the service call returned. The early return
                // for a missing required inventory and any exception both skip them.
                this.NotifyOfPropertyChange(() => CounterName);
                this.NotifyOfPropertyChange(() => Address);
                this.NotifyOfPropertyChange(() => StatusName);
                this.NotifyOfPropertyChange(() => BrandName);
                this.NotifyOfPropertyChange(() => AssociationName);
                this.NotifyOfPropertyChange(() => RequiredInventoryList);
            }
            catch (Exception ex)
            {
                // A SOAP fault carrying a master-data BusinessException is shown as its translated
                // error code and is not rethrown. Any other exception shows the generic failure
                // text, is logged and goes to the "UI Policy". If that policy rethrows, success is
                // not set to false here.
                CurrentTaskStatus = Common.LanguageResource.Failed ;

                var ex_soap = ex as FaultException<BriviRen.WSProxy.WcfMasterDataService.BusinessException>;
                if (ex_soap != null)
                { // Handle Soap exception format...
                    DialogHelper.ShowErrorMessage(Common.LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex_soap.Detail.errorCode)));
                }
                else // Handle others System Exception..
                {
                    DialogHelper.ShowErrorMessage(CurrentTaskStatus);

                    logWriter.Write("End update inventory", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        throw;
                }
                success = false;
            }
            LogUtil.WriteLog("END UpdateInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public void Close()
        {
            // Closes the tab without validating or saving.
            LogUtil.WriteLog("BEGIN Close", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            TryClose();
            LogUtil.WriteLog("END Close", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }


        /// <summary>
        /// Auto generate the associated counter inventories
        /// </summary>
        public void AutoGenerateInventories()
        {
            // After ValidateData passes, this replaces the required list with one row per usable
            // suffix in masterDTO. Each row copies the counter's code, address, association and
            // brand, plus the status in retail mode or the pharmacy fields otherwise.
            LogUtil.WriteLog("BEGIN AutoGenerateInventories", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            validate = true;

            if (ValidateData())
            {
                // The button is disabled as soon as validation passes, before any row is built.
                AutoGenerateInventories_Enabled = false;
                if (CounterCode != null)
                {
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        SufixInventory = masterDTO.SufixInventory;
                    }
                    else
                    {
                        SufixInventory = masterDTO.PharmacySufixInventory;
                    }

                    RequiredInventoryList = new BindableCollection<inventoryVO>();
                    for (int index = 0; index < SufixInventory.Length; index++)
                    {
                        var invenTmp = new inventoryVO();
                        // A suffix with a null or empty code, or with code "FG", produces no row.
                        // Code "S" gives inventory type 3 and every other code gives type 0; the
                        // LoadData job treats both types as required.
                        if (SufixInventory[index].Code != null && SufixInventory[index].Code != "" && SufixInventory[index].Code != "FG")
                        {

                            if (SufixInventory[index].Code == "S")
                            {
                                invenTmp.inventoryType = 3;
                            }
                            else
                            {
                                invenTmp.inventoryType = 0;
                            }
                            invenTmp.counterCode = CounterCode;
                            invenTmp.address = Address;
                            invenTmp.associationCode = SelectedAssociation.Code;
                            invenTmp.brandCode = SelectedBrand.Code;

                            invenTmp.statusSpecified = true;
                            if (Config.GetInstance.Terminal.Channel == "R")
                            {
                                // The retail status code is parsed as an int: "1" gives 1, and
                                // text that is not a number gives 0 because TryParse sets sta to 0
                                // when it fails.
                                int sta; int.TryParse(SelectedStatus.code, out sta);
                                invenTmp.status = sta;
                            }
                            else
                            {
                                invenTmp.status = 1;
                                invenTmp.briefName = CounterAbb;
                                invenTmp.areaCode = SelectedArea.Code;

                                invenTmp.pharmacyType = SelectedPharmacyType.Code;
                                invenTmp.PharmacyTypeName = SelectedPharmacyType.Name;
                                invenTmp.pharmacyGroupCode = SelectedPharmacyGroup.Code;
                                invenTmp.PharmacyGroupName = SelectedPharmacyGroup.Name;
                                invenTmp.shiptoGroup = SelectedShipGroup.Code;
                                invenTmp.sapCode = CALDARENCode;
                            }

                            // Codes and names are built from the counter. For CounterCode "C01",
                            // CounterName "Main" and a suffix with code "S" and name "Sales", the
                            // row gets code "C01/S" and name "Main Sales".
                            invenTmp.inventoryCode = CounterCode + "/" + SufixInventory[index].Code;

                            invenTmp.inventoryName = CounterName + " " + SufixInventory[index].Name;

                            SelectedMaterialTypeList = new ObservableCollection<categoryVO>();
                            // Each new row starts with only the first entry of MaterialTypeList as
                            // its material type. The string and list forms are set together, so
                            // Save's join and the grid show the same value.
                            SelectedMaterialTypeList.Add(MaterialTypeList[0]);

                            invenTmp.materialTypeCodes = SelectedMaterialTypeList[0].categoryCode;
                            invenTmp.MaterialTypeCodes = invenTmp.materialTypeCodes.Split(';');

                            RequiredInventoryList.Add(invenTmp);
                        }
                    }


                }
            }
            // These notifications run whether or not validation passed.
            this.NotifyOfPropertyChange(CounterCode);
            this.NotifyOfPropertyChange(() => CounterName);
            this.NotifyOfPropertyChange(() => Address);
            this.NotifyOfPropertyChange(() => StatusName);
            this.NotifyOfPropertyChange(() => BrandName);
            this.NotifyOfPropertyChange(() => AssociationName);
            this.NotifyOfPropertyChange(() => RequiredInventoryList);
            LogUtil.WriteLog("END AutoGenerateInventories", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public void AddOptionalInventory()
        {
            // After ValidateData passes, this appends one optional (type 2) row with the next free
            // three-digit suffix. It does nothing if OptionalInventoryList is null.
            LogUtil.WriteLog("BEGIN AddOptionalInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            validate = true;

            if (ValidateData())
            {
                string s = "001";
                if (OptionalInventoryList != null)
                {
                    // The number starts at Count + 1 and rises while CounterCode + "/" + its
                    // padded form is taken. Padding takes leading zeros from "001". With no rows,
                    // next is 1 and the code is "001". With two rows coded "/001" and "/003", 3 is
                    // taken and 4 gives "004". 10 gives "010" and 100 gives "100". From 1000 on,
                    // the Substring length goes negative and Substring throws
                    // ArgumentOutOfRangeException.
                    int next = OptionalInventoryList.Count + 1;
                    while (OptionalInventoryList.Any(x => x.inventoryCode == CounterCode + "/" + s.Substring(0, 3 - next.ToString().Length) + next))
                        next++;
                    string optCode = s.Substring(0, 3 - next.ToString().Length) + next;

                    inventoryVO invenTmp = new inventoryVO();

                    invenTmp.inventoryCode = CounterCode + "/" + optCode;
                    // The default name is "Inventory " followed by the full code, for example
                    // "Inventory C01/004".
                    invenTmp.inventoryName = "Inventory " + invenTmp.inventoryCode;
                    invenTmp.inventoryType = 2;

                    invenTmp.counterCode = CounterCode;
                    invenTmp.address = Address;
                    invenTmp.associationCode = SelectedAssociation.Code;
                    invenTmp.brandCode = SelectedBrand.Code;
                    invenTmp.statusSpecified = true;
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        int sta; int.TryParse(SelectedStatus.code, out sta);
                        invenTmp.status = sta;
                    }
                    else
                    {
                        invenTmp.status = 1;
                        invenTmp.briefName = CounterAbb;
                        invenTmp.areaCode = SelectedArea.Code;
                        invenTmp.pharmacyType = SelectedPharmacyType.Code;
                        invenTmp.PharmacyTypeName = SelectedPharmacyType.Name;
                        invenTmp.pharmacyGroupCode = SelectedPharmacyGroup.Code;
                        invenTmp.PharmacyGroupName = SelectedPharmacyGroup.Name;
                        invenTmp.shiptoGroup = SelectedShipGroup.Code;
                        invenTmp.sapCode = CALDARENCode;
                    }

                    SelectedMaterialTypeList = new ObservableCollection<categoryVO>();
                    SelectedMaterialTypeList.Add(MaterialTypeList[0]);

                    invenTmp.materialTypeCodes = SelectedMaterialTypeList[0].categoryCode;
                    invenTmp.MaterialTypeCodes = invenTmp.materialTypeCodes.Split(';');



                    if (invenTmp.inventoryCode != null)
                    {
                        OptionalInventoryList.Add(invenTmp);
                    }

                }
            }

            this.NotifyOfPropertyChange(CounterCode);
            this.NotifyOfPropertyChange(() => CounterName);
            this.NotifyOfPropertyChange(() => Address);
            this.NotifyOfPropertyChange(() => StatusName);
            this.NotifyOfPropertyChange(() => BrandName);
            this.NotifyOfPropertyChange(() => AssociationName);
            LogUtil.WriteLog("END AddOptionalInventory", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }


        /// <summary>
        /// Binding data grid handle
        /// </summary>
        public void SelectedMaterialType()
        {
            // Collects every MaterialTypeList entry whose IsSelected is set and writes that same
            // code set into every required row, replacing what each row had. Optional rows are not
            // touched. With "A" and "C" checked, each row gets "A;C" and the list {"A","C"}. With
            // nothing checked the string is empty, and splitting it gives a one-element list
            // holding an empty string.
            LogUtil.WriteLog("BEGIN SelectedMaterialType", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            SelectedMaterialTypeList = new ObservableCollection<categoryVO>();

            for (int i = 0; i < MaterialTypeList.Length; i++)
            {
                if (MaterialTypeList[i].IsSelected)
                {
                    SelectedMaterialTypeList.Add(MaterialTypeList[i]);
                }
            }

            // Update the list of Categories             
            for (int i = 0; i < RequiredInventoryList.Count; i++)
            {
                List<string> coll = new List<string>(10);

                for (int j = 0; j < SelectedMaterialTypeList.Count; j++)
                {
                    string d = SelectedMaterialTypeList[j].categoryCode;
                    coll.Add(d);
                }
                RequiredInventoryList[i].materialTypeCodes = string.Join(";", coll);
                RequiredInventoryList[i].MaterialTypeCodes = RequiredInventoryList[i].materialTypeCodes.Split(';');
            }
            // The list form is split from the string form, because Save joins the list form back
            // into the string it sends.
            this.NotifyOfPropertyChange(() => RequiredInventoryList);
            LogUtil.WriteLog("END SelectedMaterialType", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <param name="propertyName"></param>
        private string GetValidationError(string propertyName)
        {
            // Returns null for any name outside ValidatedProperties, so the indexer reports
            // nothing for other bound properties. Status and counter-type checks are skipped when
            // the channel is "P", and pharmacy checks are skipped when it is "R". A channel that
            // is neither runs both sets. The error text comes from ValidateUtils.
            LogUtil.WriteLog("BEGIN GetValidationError", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;
            string error = null;

            switch (propertyName)
            {
                case "CounterCode":
                    // Only the counter code is matched against patterns. The other text fields
                    // only have to be non-empty.
                    error = ValidateUtils.Validate("CounterCode", CounterCode, "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$", "^[a-z, A-Z, 0-9, -, /, _]");
                    break;
                case "CounterName":
                    error = ValidateUtils.ValidateNotEmpty("CounterName", CounterName);
                    break;
                case "BrandName":
                    error = ValidateUtils.ValidateNotEmpty("BrandName", BrandName);
                    break;
                case "Address":
                    error = ValidateUtils.ValidateNotEmpty("Address", Address);
                    break;
                case "AssociationName":
                    error = ValidateUtils.ValidateNotEmpty("AssociationName", AssociationName);
                    break;
                case "StatusName":
                    if (Config.GetInstance.Terminal.Channel == "P")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.ValidateNotEmpty("StatusName", StatusName);
                    }
                    break;
                case "CounterTypeName":
                    if (Config.GetInstance.Terminal.Channel == "P")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.ValidateNotEmpty("Counter Type", CounterTypeName);
                    }

                    break;
                case "CounterAbb":
                    // The abbreviation, CALDAREN code, and the four pharmacy selections are
                    // pharmacy-only, so they are never errors in retail mode.
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.ValidateNotEmpty("Counter Abb", CounterAbb);
                    }
                    break;
                case "CALDARENCode":
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.ValidateNotEmpty("CALDAREN Customer Code", CALDARENCode);
                    }
                    break;
                case "SelectedArea":
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.Validate("Selected Area", SelectedArea);

                    }
                    break;
                case "SelectedPharmacyType":
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.Validate("Selected Pharmacy Type", SelectedPharmacyType);

                    }
                    break;
                case "SelectedPharmacyGroup":
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.Validate("Selected Pharmacy Group", SelectedPharmacyGroup);

                    }
                    break;
                case "SelectedShipGroup":
                    if (Config.GetInstance.Terminal.Channel == "R")
                    {
                        error = null;
                    }
                    else
                    {
                        error = ValidateUtils.Validate("Selected Ship To Group", SelectedShipGroup);

                    }
                    break;
            }
            LogUtil.WriteLog("END GetValidationError", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return error;
        }

        /// <summary>
        /// Runs GetValidationError over ValidatedProperties in array order and stops at the first
        /// error. It ignores the validate flag, so it gives the same answer before any error has
        /// been displayed.
        /// </summary>
        public bool IsDataValided()
        {
            LogUtil.WriteLog("BEGIN IsDataValided", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            bool isValid = true;
            foreach (string item in ValidatedProperties)
            {
                if (GetValidationError(item) != null)
                {
                    isValid = false;
                    break;
                }
            }
            LogUtil.WriteLog("END IsDataValided", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return isValid;
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// The object-level error is always null; every error is reported per property.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string error = null;
                // Until validate is set by Save, AutoGenerateInventories or AddOptionalInventory,
                // every property reports no error.
                if (validate)
                {
                    error = GetValidationError(propertyName);
                }
                return error;
            }
        }
        #endregion
        /// <summary>
        /// Checks only the "MaterialTypeCodes" property name. It returns the MSG_INP_001 message
        /// formatted with "Material Type Codes" when the list's ToString text is empty, and null in
        /// every other case.
        /// </summary>
        private string OnValidateGoodsReceipt(inventoryVO sender, string propertyName)
        {
            LogUtil.WriteLog("BEGIN OnValidateGoodsReceipt", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            string descriptionMsg = null;
            if (propertyName == "MaterialTypeCodes")
            {
                if (string.IsNullOrEmpty(sender.MaterialTypeCodes.ToString()))
                {
                    LogUtil.WriteLog("Material Type Codes is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                    descriptionMsg = string.Format(Common.LanguageResource.GetLanguage("MSG_INP_001"), "Material Type Codes");
                }
            }
            LogUtil.WriteLog("END OnValidateGoodsReceipt", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return descriptionMsg;
        }
        /// <summary>
        /// Signature of InventoryChanged, which Save raises after a successful save.
        /// </summary>
        public delegate void InventoryHandler();

        public void OnValidate(object sender, GridRowValidationEventArgs e)
        {
            // Grid row validation. A row needs at least one material type and then a non-blank
            // inventory name. Only the first failure's message is set, built from MSG_INP_001 and
            // the localized field label; a row with material types but a name of spaces fails on
            // the name.
            LogUtil.WriteLog("BEGIN OnValidate", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            inventoryVO curentRow = new inventoryVO();
            curentRow = (inventoryVO)e.Row;

            e.IsValid = curentRow.MaterialTypeCodes.Count > 0;
            if (!e.IsValid)
            {
                LogUtil.WriteLog("MaterialType is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                e.ErrorContent = string.Format(Common.LanguageResource.GetLanguage("MSG_INP_001"), Common.LanguageResource.GetLanguage("MaterialType"));
            }
            else
            {
                e.IsValid = !string.IsNullOrWhiteSpace(curentRow.inventoryName);
                if (!e.IsValid)
                {
                    LogUtil.WriteLog("InventoryName is null", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                    e.ErrorContent = string.Format(Common.LanguageResource.GetLanguage("MSG_INP_001"), Common.LanguageResource.GetLanguage("InventoryName"));
                }
            }
            LogUtil.WriteLog("END OnValidate", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        /// <summary>
        /// Tells the grid to take no action of its own when a row fails validation, leaving the
        /// error content set by OnValidate.
        /// </summary>
        public void ValidateException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }
        #endregion
        #endregion Commands
    }
    #endregion InventoryViewModel
}
