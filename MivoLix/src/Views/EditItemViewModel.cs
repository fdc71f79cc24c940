/*
 * Drives a tab for editing one catalog item and browsing its transaction history. The editing
 * constructor runs Init to create every collection, fills lookup lists from the master data and
 * inventory services, and maps the item's server detail into NewItemDTO, which the view edits.
 * Save opens a short validation window: it re-raises the combo selections so WPF queries the
 * IDataErrorInfo indexer, then copies the selections into the DTO and sends it with UpdateItem.
 * The history tab rebuilds _searchItemHistory from the filter fields, loads one page synchronously
 * and counts the pages on a background dispatcher job. PageSelected and MAX_PAGE drive the CanGo*
 * flags used by the paging buttons. Other actions open or refresh the item list and price code
 * tabs.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using MivoLix.ViewModels;
using System.Windows;
using System.Windows.Data;
using MivoLix.Views.Common;
using Microsoft.Win32;
using System.Windows.Input;
using System.ComponentModel;
using MivoLix.Models.Catalog;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix;
using System.Windows.Controls;
using System.Diagnostics;
using System.ServiceModel;
using DevExpress.Xpf.Editors;
using MivoLix.CustomException;
using System.ServiceModel.Channels;
using itemDetailVO = BriviRen.WSProxy.WcfCatalogService.itemDetailVO;
using priceVO = BriviRen.WSProxy.WcfCatalogService.priceVO;
using itemVO = BriviRen.WSProxy.WcfCatalogService.itemVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views
{
    /// <summary>
    /// Each bindable property below stores its field and then calls NotifyOfPropertyChange with a
    /// lambda, so the property name is checked at compile time and bound controls re-read the
    /// value. IDataErrorInfo makes WPF bindings call the string indexer at the end of the class for
    /// each validated property.
    /// </summary>
    public class EditItemViewModel : MDITabViewBase<ICatalogService>, IDataErrorInfo
    {
        /// <summary>
        /// The caller's itemDetailVO, or an empty one from Init. The view edits NewItemDTO, and
        /// Save sends a conversion of NewItemDTO, so changes to this object are not what gets
        /// saved.
        /// </summary>
        private itemDetailVO newItem;
        public itemDetailVO NewItem
        {
            get { return newItem; }
            set
            {
                newItem = value;
                NotifyOfPropertyChange(() => NewItem);
            }
        }

        /// <summary>
        /// The backing field is public. Writing it directly raises no change notice, so the view
        /// only updates when the property setter is used.
        /// </summary>
        public Visibility showOrHiddenDetailComboTab;
        public Visibility ShowOrHiddenDetailComboTab
        {
            get
            {
                return showOrHiddenDetailComboTab;
            }
            set
            {
                showOrHiddenDetailComboTab = value;
                NotifyOfPropertyChange(() => ShowOrHiddenDetailComboTab);
            }
        }

        public Visibility showOrHiddenDetailProductTab;
        public Visibility ShowOrHiddenDetailProductTab
        {
            get
            {
                return showOrHiddenDetailProductTab;
            }
            set
            {
                showOrHiddenDetailProductTab = value;
                NotifyOfPropertyChange(() => ShowOrHiddenDetailProductTab);
            }
        }


        /// <summary>
        /// Init creates this as a CatalogService, and only SearchPriceByCode uses it. The other
        /// catalog calls in this class go through dataService or through an ICatalogService
        /// resolved from the Unity container.
        /// </summary>
        private ICatalogService catalogService;

        /// <summary>
        /// These four lists hold bare category codes as strings. The Load*List methods append to
        /// the empty collections Init creates, and the editing constructor passes the lists to
        /// NewItemDTO.GetDataFromItemDetailVO.
        /// </summary>
        private BindableCollection<String> baseSellOutList;
        private BindableCollection<String> productClassList;
        private BindableCollection<String> weightUnitList;
        private BindableCollection<String> volumeUnitList;
        /// <summary>
        /// Holds a code string taken from VolumeUnitList. It stays null if the loaded list has no
        /// "ML" entry and nothing else sets it.
        /// </summary>
        private String volumeUnitSeleted;
        public String VolumeUnitSelected
        {
            get
            {
                return volumeUnitSeleted;
            }
            set
            {
                volumeUnitSeleted = value;
                NotifyOfPropertyChange(() => VolumeUnitSelected);
            }
        }
        private String weightUnitSelected;
        public String WeightUnitSelected
        {
            get
            {
                return weightUnitSelected;
            }
            set
            {
                weightUnitSelected = value;
                NotifyOfPropertyChange(() => WeightUnitSelected);
            }
        }
        public BindableCollection<String> BaseSellOutList
        {
            get { return baseSellOutList; }
            set
            {
                baseSellOutList = value;
                NotifyOfPropertyChange(() => BaseSellOutList);
            }
        }

        private String _baseSellOutSelected;
        public String BaseSellOutSelected
        {
            get { return _baseSellOutSelected; }
            set
            {
                _baseSellOutSelected = value;
                NotifyOfPropertyChange(() => BaseSellOutSelected);
            }
        }

        public BindableCollection<String> ProductClassList
        {
            get { return productClassList; }
            set
            {
                productClassList = value;
                NotifyOfPropertyChange(() => ProductClassList);
            }
        }

        /// <summary>
        /// The grid row chosen for removal. DeleteReorderPoint does nothing while it is null.
        /// </summary>
        private ReorderPointsDTO _reorderPointSelected;
        public ReorderPointsDTO ReorderPointSelected
        {
            get { return _reorderPointSelected; }
            set
            {
                _reorderPointSelected = value;
                NotifyOfPropertyChange(() => ReorderPointSelected);
            }
        }

        /// <summary>
        /// The ingredient row chosen for removal. DeleteIngredient does nothing while it is null.
        /// </summary>
        private ItemIngredientDTO _itemIngredientSelected;
        public ItemIngredientDTO ItemIngredientSelected
        {
            get { return _itemIngredientSelected; }
            set
            {
                _itemIngredientSelected = value;
                NotifyOfPropertyChange(() => ItemIngredientSelected);
            }
        }

        public BindableCollection<String> WeightUnitList
        {
            get { return weightUnitList; }
            set
            {
                weightUnitList = value;
                NotifyOfPropertyChange(() => WeightUnitList);
            }
        }

        public BindableCollection<String> VolumeUnitList
        {
            get { return volumeUnitList; }
            set
            {
                volumeUnitList = value;
                NotifyOfPropertyChange(() => VolumeUnitList);
            }
        }

        /// <summary>
        /// Init creates this collection separately from NewItemDTO.ItemIngredient. DeleteIngredient
        /// edits the DTO's collection, not this one.
        /// </summary>
        private BindableCollection<ItemIngredientDTO> _itemIngredient;
        public BindableCollection<ItemIngredientDTO> ItemIngredient
        {
            get { return _itemIngredient; }
            set
            {
                _itemIngredient = value;
                NotifyOfPropertyChange(() => ItemIngredient);
            }
        }
        /// <summary>
        /// The edit buffer for the whole screen. Init sets a fresh DTO with an empty ingredient
        /// collection, the editing constructor fills it from the server detail, and Save converts
        /// it back with PutItemDetailVO. LoadItemHistory also reads its sku to key the history
        /// search.
        /// </summary>
        private ItemDetailDTO _newItemDTO;
        public ItemDetailDTO NewItemDTO
        {
            get
            {
                return _newItemDTO;
            }
            set
            {
                _newItemDTO = value;
                NotifyOfPropertyChange(() => NewItemDTO);
            }
        }

        /// <summary>
        /// LoadCounterList fills this list. It is the inventory list passed to the DTO mapping in
        /// the editing constructor.
        /// </summary>
        private BindableCollection<inventoryVO> _inventoryList;
        public BindableCollection<inventoryVO> InventoryList
        {
            get { return _inventoryList; }
            set
            {
                _inventoryList = value;
                NotifyOfPropertyChange(() => InventoryList);
            }
        }

        /// <summary>
        /// LoadInventoryList fills this list. It is a separate collection from InventoryList,
        /// although both come from the same non-deleted inventory search.
        /// </summary>
        private BindableCollection<inventoryVO> _lstInventory;
        public BindableCollection<inventoryVO> LstInventory
        {
            get { return _lstInventory; }
            set
            {
                _lstInventory = value;
                NotifyOfPropertyChange(() => LstInventory);
            }
        }

        /// <summary>
        /// Holds transaction type display names joined by ';'. SearchHistory splits the string and
        /// maps each name to its code through TransactionTypeList. Clear sets it to an empty
        /// string, which sends no type filter.
        /// </summary>
        private String _transactionTypeSelected;
        public String TransactionTypeSelected
        {
            get { return _transactionTypeSelected; }
            set
            {
                _transactionTypeSelected = value;
                NotifyOfPropertyChange(() => TransactionTypeSelected);
            }
        }

        /// <summary>
        /// Holds destination inventory numbers joined by ';' from a multi-select.
        /// TransactionTypeSelectedIndexChanged empties it when adjustment is the only type
        /// selected.
        /// </summary>
        private String _toInventoryList;
        public String ToInventoryList
        {
            get { return _toInventoryList; }
            set
            {
                _toInventoryList = value;
                NotifyOfPropertyChange(() => ToInventoryList);
            }
        }

        /// <summary>
        /// Holds source inventory numbers joined by ';'. TransactionTypeSelectedIndexChanged
        /// empties it when goods receiving is the only type selected.
        /// </summary>
        private String _fromInventoryList;
        public String FromInventoryList
        {
            get { return _fromInventoryList; }
            set
            {
                _fromInventoryList = value;
                NotifyOfPropertyChange(() => FromInventoryList);
            }
        }

        /// <summary>
        /// The lower bound of the history date filter. Clear sets it to null, which leaves that
        /// side of the range open.
        /// </summary>
        private Nullable<DateTime> _fromDate;
        public Nullable<DateTime> FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                NotifyOfPropertyChange(() => FromDate);
            }
        }

        private Nullable<DateTime> _toDate;
        public Nullable<DateTime> ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                NotifyOfPropertyChange(() => ToDate);
            }
        }

        private itemVO selectedItem;
        /// <summary>
        /// Holds the result of the E_Item authorization in Init. It stays false when there is no
        /// security service.
        /// </summary>
        private bool _CanEditItem = false;
        private bool _info = false;

        /// <summary>
        /// The lookup lists are arrays, not bindable collections. The view sees a change only when
        /// a whole array is assigned through its setter.
        /// </summary>
        public categoryVO[] DepartmentsList
        {
            get
            {
                return _departmentsList;
            }

            set
            {
                _departmentsList = value;
                NotifyOfPropertyChange(() => DepartmentsList);
            }
        }

        public categoryVO[] SubDepartmentsList
        {
            get
            {
                return _subDepartmentsList;
            }

            set
            {
                _subDepartmentsList = value;
                NotifyOfPropertyChange(() => SubDepartmentsList);
            }
        }

        public categoryVO[] ClassesList
        {
            get
            {
                return _classesList;
            }

            set
            {
                _classesList = value;
                NotifyOfPropertyChange(() => ClassesList);
            }
        }

        public categoryVO[] SubClassesList
        {
            get
            {
                return _subClassesList;
            }

            set
            {
                _subClassesList = value;
                NotifyOfPropertyChange(() => SubClassesList);
            }
        }
        public categoryVO[] BrandsList
        {
            get
            {
                return _brandsList;
            }
            set
            {
                _brandsList = value;
                NotifyOfPropertyChange(() => BrandsList);
            }
        }

        public categoryVO[] IngredientsList
        {
            get { return _ingredientsList; }
            set
            {
                _ingredientsList = value;
                NotifyOfPropertyChange(() => IngredientsList);
            }
        }

        public typeVO[] TransactionTypeList
        {
            get { return _transactionTypeList; }
            set
            {
                _transactionTypeList = value;
                NotifyOfPropertyChange(() => TransactionTypeList);
            }
        }

        /// <summary>
        /// GetPages sets this true only when the count finds at least one history record. Init and
        /// an empty count leave it false.
        /// </summary>
        private bool _comboboxLoad;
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
        /// Both enabled flags start true, so the inventory filters can be used before any
        /// transaction type is chosen. TransactionTypeSelectedIndexChanged is the only place in
        /// this class that turns one off.
        /// </summary>
        private bool _enabledFromInventory = true;
        public bool EnabledToInventory
        {
            get { return _enabledToInventory; }
            set
            {
                _enabledToInventory = value;
                NotifyOfPropertyChange(() => EnabledToInventory);
            }
        }
        public bool EnabledFromInventory
        {
            get { return _enabledFromInventory; }
            set
            {
                _enabledFromInventory = value;
                NotifyOfPropertyChange(() => EnabledFromInventory);
            }
        }

        private bool _enabledToInventory = true;

        /// <summary>
        /// Init sets this to true, and ActiveTab recomputes it from the tab index on each tab
        /// switch.
        /// </summary>
        public bool Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                NotifyOfPropertyChange(() => Info);
            }
        }

        /// <summary>
        /// Holds the "Language" XML resource that Init reads to localize the tab caption.
        /// </summary>
        private XmlDataProvider l_xmlProvider;

        /// <summary>
        /// A separate object from the itemVO field selectedItem. Save and the validation indexer
        /// read its _getError, _hasError, itemType, brandCode and countryOrg. The editing
        /// constructor assigns a new ItemVO after mapping, and Init does not assign it.
        /// </summary>
        private ItemVO _selectedItem;
        public ItemVO SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        /// <summary>
        /// The combo selections below are reassigned by ReValidate to trigger validation. Only
        /// SelectedType, SelectedBrand and SelectedCountry have rules in the indexer.
        /// </summary>
        private categoryVO _selectedDepartment;
        public categoryVO SelectedDepartment
        {
            get
            {
                return _selectedDepartment;
            }

            set
            {
                _selectedDepartment = value;
                NotifyOfPropertyChange(() => SelectedDepartment);
            }
        }

        private categoryVO _selectedSubDepartment;
        public categoryVO SelectedSubDepartment
        {
            get
            {
                return _selectedSubDepartment;
            }

            set
            {
                _selectedSubDepartment = value;
                NotifyOfPropertyChange(() => SelectedSubDepartment);
            }
        }

        private categoryVO _selectedClass;
        public categoryVO SelectedClass
        {
            get
            {
                return _selectedClass;
            }

            set
            {
                _selectedClass = value;
                NotifyOfPropertyChange(() => SelectedClass);
            }
        }

        private categoryVO _selectedSubClass;
        public categoryVO SelectedSubClass
        {
            get
            {
                return _selectedSubClass;
            }

            set
            {
                _selectedSubClass = value;
                NotifyOfPropertyChange(() => SelectedSubClass);
            }
        }

        private categoryVO _selectedUnit;
        public categoryVO SelectedUnit
        {
            get
            {
                return _selectedUnit;
            }

            set
            {
                _selectedUnit = value;
                NotifyOfPropertyChange(() => SelectedUnit);
            }
        }

        private categoryVO _selectedSex;
        public categoryVO SelectedSex
        {
            get
            {
                return _selectedSex;
            }

            set
            {
                _selectedSex = value;
                NotifyOfPropertyChange(() => SelectedSex);
            }
        }

        private categoryVO _selectedGroup;
        public categoryVO SelectedGroup
        {
            get
            {
                return _selectedGroup;
            }

            set
            {
                _selectedGroup = value;
                NotifyOfPropertyChange(() => SelectedGroup);
            }
        }

        private categoryVO _selectedBrand;
        public categoryVO SelectedBrand
        {
            get
            {
                return _selectedBrand;
            }

            set
            {
                _selectedBrand = value;
                NotifyOfPropertyChange(() => SelectedBrand);
            }
        }
        /// <summary>
        /// A plain auto-property with no change notice. SearchItemByNo hands its current value to
        /// the item list tab.
        /// </summary>
        public String KeywordItemSearch { get; set; }

        /// <summary>
        /// Init binds this command to SearchItemByNo, and PagingCmd to LoadItemHistory.
        /// </summary>
        public ICommand SearchCmd
        {
            get; set;
        }

        public ICommand PagingCmd { get; set; }

        private priceVO _priceVO;

        public priceVO PriceRule
        {
            get
            {
                return _priceVO;
            }

            set
            {
                _priceVO = value;
                NotifyOfPropertyChange(() => PriceRule);
            }
        }
        /// <summary>
        /// These are the backing fields for the lookup arrays and selections above. In this class
        /// only BrandsList, IngredientsList and TransactionTypeList are assigned. SearchHistory and
        /// LoadItemHistory loop over TransactionTypeList, so it must be loaded before either runs.
        /// </summary>
        private categoryVO[] _departmentsList;
        private categoryVO[] _subDepartmentsList;
        private categoryVO[] _classesList;
        private categoryVO[] _subClassesList;
        private categoryVO[] _brandsList;
        private categoryVO[] _ingredientsList;
        private typeVO[] _transactionTypeList;
        private categoryVO _ingredient;
        private countryVO _selectedCountry;
        private countryVO[] _countriesList;
        private categoryVO[] _unitList;
        private categoryVO[] _collectionList;
        private priceVO _selectedPriceCode;
        private priceVO[] _priceCodeList;
        private typeVO _selectedStatus;
        private typeVO[] _statusList;
        private typeVO _selectedType;
        private typeVO[] _typesList;

        private categoryVO[] _sexList;
        private categoryVO[] _seasonsList;
        private categoryVO[] _groupList;
        /// <summary>
        /// Init creates this dispatcher. GetPages builds its own CALDAVIODispatcher for each count
        /// instead of using this field.
        /// </summary>
        private BriviRen.Framework.CALDAVIODispatcher Dispatcher;

        public categoryVO Ingredient
        {
            get { return _ingredient; }
            set
            {
                _ingredient = value;
                NotifyOfPropertyChange(() => Ingredient);
            }
        }

        public categoryVO[] UnitList
        {
            get { return _unitList; }
            set
            {
                _unitList = value;
                NotifyOfPropertyChange(() => UnitList);
            }
        }

        public countryVO SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                _selectedCountry = value;
                NotifyOfPropertyChange(() => SelectedCountry);
            }
        }

        public countryVO[] CountriesList
        {
            get { return _countriesList; }
            set
            {
                _countriesList = value;
                NotifyOfPropertyChange(() => CountriesList);
            }
        }

        public categoryVO[] CollectionList
        {
            get { return _collectionList; }
            set
            {
                _collectionList = value;
                NotifyOfPropertyChange(() => CollectionList);
            }
        }

        public priceVO SelectedPriceCode
        {
            get { return _selectedPriceCode; }
            set
            {
                _selectedPriceCode = value;
                NotifyOfPropertyChange(() => SelectedPriceCode);
            }
        }

        public priceVO[] PriceCodeList
        {
            get { return _priceCodeList; }
            set
            {
                _priceCodeList = value;
                NotifyOfPropertyChange(() => PriceCodeList);
            }
        }

        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        public typeVO[] StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        public typeVO SelectedType
        {
            get { return _selectedType; }
            set
            {
                _selectedType = value;
                NotifyOfPropertyChange(() => SelectedType);
            }
        }

        public typeVO[] TypesList
        {
            get { return _typesList; }
            set
            {
                _typesList = value;
                NotifyOfPropertyChange(() => TypesList);
            }
        }

        public categoryVO[] SexList
        {
            get { return _sexList; }
            set
            {
                _sexList = value;
                NotifyOfPropertyChange(() => SexList);
            }
        }

        public categoryVO[] SeasonsList
        {
            get { return _seasonsList; }
            set
            {
                _seasonsList = value;
                NotifyOfPropertyChange(() => SeasonsList);
            }
        }

        public categoryVO[] GroupList
        {
            get { return _groupList; }
            set
            {
                _groupList = value;
                NotifyOfPropertyChange(() => GroupList);
            }
        }

        /// <summary>
        /// GetPages' background job writes MAX_PAGE and MAX_RECORDS, and CanGoNext and GoLast read
        /// MAX_PAGE. Both start at 0, so CanGoNext is false until a count completes.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        /// <summary>
        /// Holds the full path of the chosen image, used for the on-screen preview.
        /// </summary>
        private string _imagePath;
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                _imagePath = value;
                NotifyOfPropertyChange(() => ImagePath);
            }
        }


        /// <summary>
        /// Starts at 1, and InitItemHistory copies this value into the new search object.
        /// </summary>
        private int pageSelected = 1;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);

                // Every page change re-raises all four CanGo* flags, so the paging buttons enable
                // and disable as the page moves.
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// GetPages replaces this with a new collection on each run. It holds the page numbers 1
        /// through MAX_PAGE, or nothing when there are no records.
        /// </summary>
        private BindableCollection<int> _pageItemsList;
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
        /// False on page 1 and on the empty-result page 0. For example, on page 3 it is true.
        /// </summary>
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }

        /// <summary>
        /// Uses the same test as CanGoFirst: any page above 1 can step back.
        /// </summary>
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        /// <summary>
        /// PageSelected &gt; 0 keeps the empty-result state (page 0) from enabling Next and Last.
        /// </summary>
        public bool CanGoNext
        {
            get { return PageSelected < MAX_PAGE && PageSelected > 0; }
        }

        /// <summary>
        /// Uses the same test as CanGoNext. For example, on page 2 of 3 it is true, and on page 3
        /// of 3 it is false.
        /// </summary>
        public bool CanGoLast
        {
            get
            {
                return CanGoNext;
            }
        }
        /// <summary>
        /// Flips the selection flag. It then asks the item to raise its change notice on the
        /// current thread's dispatcher, which is the UI dispatcher when the call comes from a view
        /// action.
        /// </summary>
        public void CheckUncheckItem(SelectableObjectT<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(System.Windows.Threading.Dispatcher.CurrentDispatcher);


        }
        /// <summary>
        /// The branch sets tab visibility by type, but the last two lines then make both tabs
        /// visible in every case. A SelectedType of null throws on .name.
        /// </summary>
        public void OnSelectionChangedAction()
        {
            if (SelectedType.name == "Product")
            {
                this.ShowOrHiddenDetailComboTab = System.Windows.Visibility.Collapsed;
                this.ShowOrHiddenDetailProductTab = System.Windows.Visibility.Visible;
            }
            else
            {

                ShowOrHiddenDetailComboTab = System.Windows.Visibility.Visible;
                ShowOrHiddenDetailProductTab = System.Windows.Visibility.Collapsed;
            }
            ShowOrHiddenDetailComboTab = Visibility.Visible;
            ShowOrHiddenDetailProductTab = Visibility.Visible;
        }
        private BindableCollection<ItemIngredientDTO> _ingredientList;
        public BindableCollection<ItemIngredientDTO> IngredientList
        {
            get { return _ingredientList; }
            set
            {
                _ingredientList = value;
                NotifyOfPropertyChange(() => IngredientList);
            }
        }
        private BindableCollection<ReorderPointsDTO> _reorderPointList;
        public BindableCollection<ReorderPointsDTO> ReorderPointList
        {
            get { return _reorderPointList; }
            set
            {
                _reorderPointList = value;
                NotifyOfPropertyChange(() => ReorderPointList);
            }
        }
        private BindableCollection<inventoryVO> _inventoyList;
        public BindableCollection<inventoryVO> InventoyList
        {
            get { return _inventoyList; }
            set
            {
                _inventoyList = value;
                NotifyOfPropertyChange(() => InventoyList);
            }
        }
        private BindableCollection<MivoLix.Views.Sale.Objects.AllergyVO> _allergies;
        public BindableCollection<MivoLix.Views.Sale.Objects.AllergyVO> Allergies
        {
            get { return _allergies; }
            set
            {
                _allergies = value;
                NotifyOfPropertyChange(() => Allergies);
            }
        }

        /// <summary>
        /// Only Init runs here. No lookup list is loaded, NewItemDTO stays the empty DTO, and
        /// SelectedItem is not assigned.
        /// </summary>
        public EditItemViewModel()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN EditItemViewModel", LogCategory.General, TraceEventType.Information);
            Init();
            BriviRen.Framework.LogUtil.WriteLog("END EditItemViewModel", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice duplicates entries. Init supplies the
        /// empty list, and the list holds codes only.
        /// </summary>
        private void LoadBaseSellOutGroupList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadBaseSellOutGroupList", LogCategory.General, TraceEventType.Information);

            // Each Load* method resolves the master data service from the Unity container on every
            // call instead of caching it in a field.
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            categoryVO[] groups = masterDataService.GetCategoryByClass("BASE_SO_GROUP");
            // Only categoryCode is kept from each categoryVO. The list therefore holds plain
            // codes, and the DTO mapping receives codes rather than category objects.
            groups.Apply(x =>  BaseSellOutList.Add(x.categoryCode));
            BriviRen.Framework.LogUtil.WriteLog("END LoadBaseSellOutGroupList", LogCategory.General, TraceEventType.Information);
        }

         private void LoadProductClassList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadProductClassList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            categoryVO[] classes = masterDataService.GetCategoryByClass("PRODUCT_CLASS");
            // Appends product class codes in the order the service returns them, into the
            // collection Init created.
            classes.Apply(x => ProductClassList.Add(x.categoryCode));
            BriviRen.Framework.LogUtil.WriteLog("END LoadProductClassList", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Fills the weight units and defaults the selection to "G" when that code is present.
        /// Otherwise the selection stays unset.
        /// </summary>
        private void LoadWeightUnitList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadWeightUnitList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            categoryVO[] Weights = masterDataService.GetCategoryByClass("WEIGHT_UNIT");
            // The codes are appended before the default is searched for, so a list already filled
            // by an earlier call is searched as well.
            Weights.Apply(x => WeightUnitList.Add(x.categoryCode));

            for (int i = 0; i < WeightUnitList.Count; i++)
            {
                // The scan stops at the first exact, case-sensitive match. For example, the list
                // KG, G, MG selects "G" at index 1, and "g" would not match.
                if (WeightUnitList[i].Equals("G"))
                {
                    BriviRen.Framework.LogUtil.WriteLog("Set default value of WeightUnitSelected is G", LogCategory.General, TraceEventType.Verbose);
                    WeightUnitSelected = WeightUnitList[i];
                    break;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END LoadWeightUnitList", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Fills the volume units and defaults the selection to "ML" when that code is present.
        /// </summary>
        private void LoadVolumeUnitList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadVolumeUnitList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            categoryVO[] Volumes = masterDataService.GetCategoryByClass("VOLUME_UNIT");
            Volumes.Apply(x => VolumeUnitList.Add(x.categoryCode));
 
            for (int i = 0; i < VolumeUnitList.Count; i++)
            {
                // Matches "ML" exactly and case-sensitively and stops at the first hit. For
                // example, L, ML, CL selects index 1.
                if (VolumeUnitList[i].Equals("ML"))
                {
                    BriviRen.Framework.LogUtil.WriteLog("Set default value of VolumeUnitSelected is ML", LogCategory.General, TraceEventType.Verbose);
                    VolumeUnitSelected = VolumeUnitList[i];
                    break;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END LoadVolumeUnitList", LogCategory.General, TraceEventType.Information);
        }

        public void LoadIngredientsList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadIngredientsList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // Unlike the string code lists, this keeps whole categoryVO objects and replaces the
            // array. Calling it again replaces the entries instead of adding duplicates.
            IngredientsList = masterDataService.GetCategoryByClass("INGREDIENT");
            BriviRen.Framework.LogUtil.WriteLog("END LoadIngredientsList", LogCategory.General, TraceEventType.Information);

        }

        public void LoadTransactionTypeList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadTransactionTypeList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // TransactionTypeList supplies both the name-to-code mapping in SearchHistory and the
            // code-to-name mapping in LoadItemHistory.
            TransactionTypeList = masterDataService.GetTypeByClass(TypeClass.TRANSACTION_TYPE);
            BriviRen.Framework.LogUtil.WriteLog("END LoadTransactionTypeList", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Loads non-deleted inventories into LstInventory. A null result leaves the list
        /// unchanged.
        /// </summary>
        public void LoadInventoryList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadInventoryList", LogCategory.General, TraceEventType.Information);

            // deleteFlagSpecified marks deleteFlag as sent. Without it, the false value would not
            // reach the service and the deleted-row filter would be dropped.
            inventorySCO SCO = new inventorySCO() { deleteFlag = false, deleteFlagSpecified = true };
            inventoryVO[] results = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(SCO);
            if (results != null)
            {
                // AddRange appends, so a second call would list each inventory twice.
                LstInventory.AddRange(results);
            }
            BriviRen.Framework.LogUtil.WriteLog("END LoadInventoryList", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Clears the history filters only. The current results and paging are left unchanged until
        /// the next search.
        /// </summary>
        public void Clear()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN Clear", LogCategory.General, TraceEventType.Information);

            ToDate = null;
            FromDate = null;
            // Empty strings and null are treated the same by SearchHistory, which checks for both
            // before splitting.
            FromInventoryList = String.Empty;
            ToInventoryList = String.Empty;
            TransactionTypeSelected = String.Empty;
            BriviRen.Framework.LogUtil.WriteLog("END Clear", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Removes only from the DTO's collection. Nothing is sent to the service until Save.
        /// </summary>
        public void DeleteReorderPoint()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN DeleteReorderPoint", LogCategory.General, TraceEventType.Information);

            if (ReorderPointSelected != null)
            {
                BriviRen.Framework.LogUtil.WriteLog(string.Format("Delete ReorderPoint of counter : {0}", ReorderPointSelected.Counter.counterCode), LogCategory.General, TraceEventType.Verbose);
                // Remove on the bound collection also raises the notice that refreshes the grid. A
                // selection that is not in the DTO's list is simply not removed, and no error is
                // raised.
                NewItemDTO.ReorderPoint.Remove(ReorderPointSelected);
            }
            BriviRen.Framework.LogUtil.WriteLog("END DeleteReorderPoint", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Like reorder point deletion, this change is local until Save.
        /// </summary>
        public void DeleteIngredient()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN DeleteIngredient", LogCategory.General, TraceEventType.Information);

            if (ItemIngredientSelected != null)
            {
                BriviRen.Framework.LogUtil.WriteLog(string.Format("Delete Ingredient: {0}", ItemIngredientSelected.IngredientCode), LogCategory.General, TraceEventType.Verbose);
                // The ingredient leaves NewItemDTO.ItemIngredient only. The separate
                // ItemIngredient collection is not touched.
                NewItemDTO.ItemIngredient.Remove(ItemIngredientSelected);
            }
            BriviRen.Framework.LogUtil.WriteLog("END DeleteIngredient", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Enables both inventory filters and then disables the one that does not apply when
        /// exactly one transaction type is selected. Goods receiving has no source inventory and an
        /// adjustment has no destination, and the disabled filter is also cleared. With several
        /// types selected, both filters stay enabled.
        /// </summary>
        public void TransactionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN TransactionTypeSelectedIndexChanged", LogCategory.General, TraceEventType.Information);

            if (sender != null)
            {
                // The reset runs first, so a filter disabled by an earlier single-type selection
                // is enabled again when the selection changes.
                EnabledFromInventory = true;
                EnabledToInventory = true;
                ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
                // The array is sized to the selection count, so it is never larger than the number
                // of selected items.
                string[] selectedTransactionType = new string[comboBoxEdit.SelectedItems.Count];
                // This index fills the array in the order the combo box lists its selected items.
                int selectedTransactionTypeCount = 0;

                foreach (object t in comboBoxEdit.SelectedItems)
                {
                    typeVO SelectedItem = t as typeVO;
                    // Only the type code is kept. For example, selecting just the goods receiving
                    // type yields a one-element array that holds its code.
                    selectedTransactionType[selectedTransactionTypeCount] = SelectedItem.code;
                    selectedTransactionTypeCount++;
                }

                if (selectedTransactionType.Length > 0)
                {
                    if (selectedTransactionType.Length == 1)
                    {
                        // This is the LINQ Contains on the array, which compares codes by string
                        // equality with the constants.
                        if (selectedTransactionType.Contains(Constants.TRANSACTION_TYPE_GOODSRECEIVING))
                        {
                            EnabledFromInventory = false;
                            FromInventoryList = string.Empty;
                        }
                        if (selectedTransactionType.Contains(Constants.TRANSACTION_TYPE_ADJUST))
                        {
                            EnabledToInventory = false;
                            ToInventoryList = string.Empty;
                        }
                    }
                }

            }
            BriviRen.Framework.LogUtil.WriteLog("END TransactionTypeSelectedIndexChanged", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// Removes from a copy while scanning the original list, so indexes stay valid during the
        /// loop. The property is then replaced to raise a single change notice.
        /// </summary>
        public void DeleteDetailsProduct()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN DeleteDetailsProduct", LogCategory.General, TraceEventType.Information);
            var temp = new SelectableObjectListT<ItemDetailDTO>(DetailsProductList);
            for (int i = 0; i < DetailsProductList.Count; i++)
            {
                if (DetailsProductList[i].Selected)
                {
                    // Scanning DetailsProductList while removing from temp means removals never
                    // shift the index i. For example, with rows 0 and 1 both selected, both are
                    // found and removed from the copy.
                    temp.Remove(DetailsProductList[i]);
                }
            }
            DetailsProductList = temp;
            BriviRen.Framework.LogUtil.WriteLog("END DeleteDetailsProduct", LogCategory.General, TraceEventType.Information);
        }

        private SelectableObjectListT<ItemDetailDTO> _detailsProductList;

        public SelectableObjectListT<ItemDetailDTO> DetailsProductList
        {
            get { return _detailsProductList; }
            set
            {
                _detailsProductList = value;
                NotifyOfPropertyChange(() => DetailsProductList);
            }
        }

        private itemHistoryVO _itemHistory;
        public itemHistoryVO ItemHistory
        {
            get { return _itemHistory; }
            set
            {
                _itemHistory = value;
                NotifyOfPropertyChange(() => ItemHistory);
                // Raises a second change notice for the transaction list, so grids bound to
                // ItemHistory.transactionList also refresh.
                NotifyOfPropertyChange(() => ItemHistory.transactionList);
            }
        }
        /// <summary>
        /// The search state shared by the history methods. InitItemHistory creates it,
        /// SearchHistory sets its filters, and LoadItemHistory sets the page, sku and delete flag.
        /// GetPages counts with this same object, so page contents and page count use the same
        /// filters.
        /// </summary>
        private itemHistorySCO _searchItemHistory;

        /// <summary>
        /// Editing constructor. Init must run first because the Load* methods append to the
        /// collections it creates. The item detail is mapped into NewItemDTO only after the lookup
        /// lists are filled, since the mapping receives those lists.
        /// </summary>
        public EditItemViewModel(itemDetailVO item)
        {
            // item.sku is read for this log line, so the constructor requires a non-null item.
            BriviRen.Framework.LogUtil.WriteLog(String.Format("BEGIN EditItemViewModel(itemDetailVO item: {0})", item.sku), LogCategory.General, TraceEventType.Information);

            Init();

            // These criteria ask for an exact sku match among non-deleted items.
            itemSCO SCO = new itemSCO();
            SCO.sku = new BriviRen.WSProxy.WcfCatalogService.searchTextVO();
            SCO.sku.eq = item.sku;
            SCO.deleteFlagSpecified = true;
            SCO.deleteFlag = false;
            BriviRen.Framework.LogUtil.WriteLog("searchItem", LogCategory.General, TraceEventType.Verbose);

            // The result of this search is not used here.
            dataService.searchItem(SCO);

            LoadBrandList();

            // Each of these calls appends to or replaces the collections Init created.
            // LoadCounterList fills InventoryList, and LoadInventoryList fills LstInventory from
            // the same search.
            LoadBaseSellOutGroupList();
            LoadProductClassList();
            LoadWeightUnitList();
            LoadVolumeUnitList();
            LoadIngredientsList();
            LoadCounterList();
            LoadInventoryList();

            LoadTransactionTypeList();

            // NewItem keeps the caller's object. The DTO below is filled from a fresh fetch by
            // sku, not from item itself.
            NewItem = item;
            // A null detail leaves NewItemDTO as the empty DTO that Init created.
            var result = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().GetItemDetailByCode(item.sku);
            if (result != null)
            {
                NewItemDTO.GetDataFromItemDetailVO(result, IngredientsList, InventoryList,BaseSellOutList, ProductClassList, VolumeUnitList, WeightUnitList);
            }
            // SelectedItem must exist before Save runs, because Save and the validation indexer
            // read its flags and fields.
            SelectedItem = new ItemVO();

            BriviRen.Framework.LogUtil.WriteLog(String.Format("END EditItemViewModel(itemDetailVO item: {0})", item.sku), LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Creates every collection and the DTO, then checks the edit permission. When a security
        /// service exists and the user lacks E_Item, a SecurityException is raised and passed to
        /// the UI policy, which decides whether it propagates.
        /// </summary>
        private void Init()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN Init", LogCategory.General, TraceEventType.Information);

            try
            {
                // The Language XML resource must be present in the application resources, because
                // the tab title is looked up from it.
                l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditItem");

                // All collections exist before any Load* method appends to them. Each assignment
                // goes through a setter and raises a change notice.
                BaseSellOutList = new BindableCollection<string>();
                ProductClassList = new BindableCollection<string>();
                WeightUnitList = new BindableCollection<string>();
                VolumeUnitList = new BindableCollection<string>();
                ItemIngredient = new BindableCollection<ItemIngredientDTO>();
                this.NewItemDTO = new ItemDetailDTO();
                this.NewItemDTO.ItemIngredient = new BindableCollection<ItemIngredientDTO>();
                InventoryList = new BindableCollection<inventoryVO>();
                LstInventory = new BindableCollection<inventoryVO>();
                DetailsProductList = new SelectableObjectListT<ItemDetailDTO>();
                // InitItemHistory reads PageSelected, which is 1 at this point from its field
                // initializer. The new search object therefore starts on page 1.
                InitItemHistory();
                NewItem = new itemDetailVO();

                this.selectedItem = new itemVO();

                // With no security service, _CanEditItem stays false but construction continues.
                if (securityService != null)
                {
                    // The collections above are created before this check. If the policy swallows
                    // the SecurityException, SearchCmd, PagingCmd, Dispatcher and catalogService
                    // are left unset and Info stays false.
                    _CanEditItem = securityService.Authorize(ListOperationName_New.E_Item);
                    if (!_CanEditItem)
                    {
                        throw new SecurityException(ListOperationName_New.E_Item, securityService.CurrentUser.StaffCode, "");
                    }
                }
                SearchCmd = new DelegateCommand(SearchItemByNo);
                PagingCmd = new DelegateCommand(LoadItemHistory);

                Dispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
                catalogService = new CatalogService();

                Info = true;
                ComboboxLoad = false;

                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/item_edit.png";
            }
            catch (Exception exception)
            {
                // HandleException returns true when the configured policy asks for a rethrow. A
                // bare throw then keeps the original stack trace.
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END Init", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// The Info flag is true only while the tab at index 1 is active.
        /// </summary>
        public void ActiveTab(int index)
        {
            Info = index == 1;
        }

        /// <summary>
        /// Reassigns each selection to itself only to raise PropertyChanged. The binding then
        /// re-reads IDataErrorInfo for that property, so validation runs while _getError is true.
        /// </summary>
        private void ReValidate()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN ReValidate", LogCategory.General, TraceEventType.Information);

            // Only Type, Brand and Country have rules in the indexer. Every other reassignment
            // passes through it and yields no error.
            SelectedType = SelectedType;
            SelectedSex = SelectedSex;
            SelectedDepartment = SelectedDepartment;
            SelectedSubDepartment = SelectedSubDepartment;
            SelectedBrand = SelectedBrand;
            SelectedGroup = SelectedGroup;
            SelectedCountry = SelectedCountry;
            SelectedPriceCode = SelectedPriceCode;
            SelectedUnit = SelectedUnit;
            SelectedStatus = SelectedStatus;
            BriviRen.Framework.LogUtil.WriteLog("END ReValidate", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Copies the combo selections into NewItemDTO. The *Specified flags are set so the WCF
        /// serializer sends the quantity and type fields. itemType is parsed from the type code, so
        /// a non-numeric code throws here.
        /// </summary>
        private void AssignValue()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN AssignValue", LogCategory.General, TraceEventType.Information);
            NewItemDTO.defaultMaxQtySpecified = NewItemDTO.defaultMinQtySpecified = NewItemDTO.itemTypeSpecified = true;
            if (SelectedType != null)
                NewItemDTO.itemType = int.Parse(SelectedType.code);
            if (SelectedBrand != null)
                NewItemDTO.brandCode = SelectedBrand.categoryCode;
            BriviRen.Framework.LogUtil.WriteLog("END AssignValue", LogCategory.General, TraceEventType.Information);

        }
        private bool success;
        /// <summary>
        /// _getError opens the validation window for the indexer, and _hasError records any error
        /// the indexer reports during that window.
        /// </summary>
        bool _getError;
        bool _hasError;

        public void Save()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN Save", LogCategory.General, TraceEventType.Information);

            try
            {
                // Validation is enabled only for the span of ReValidate. The indexer ignores
                // _getError while it is false, so the flags must be set before ReValidate and
                // cleared straight after it.
                SelectedItem._getError = _getError = true;
                ReValidate();
                SelectedItem._getError = _getError = false;
                // Saves only if neither this view model nor SelectedItem recorded an error during
                // the forced revalidation.
                if (!SelectedItem._hasError && !_hasError)
                {
                    AssignValue();
                    BriviRen.Framework.LogUtil.WriteLog("Update item", LogCategory.General, TraceEventType.Verbose);
                    // PutItemDetailVO converts the DTO to the service type. If UpdateItem throws,
                    // success is not set in this pass and control goes to the catch blocks.
                    dataService.UpdateItem(NewItemDTO.PutItemDetailVO());
                    success = true;
                }
                // Clears the error latches whether or not the save ran, so the next Save starts
                // fresh.
                SelectedItem._hasError = _hasError = false;
                // success is a field and is set back to false only in the exception handler. After
                // one good save, a later call whose validation fails would still reach this
                // branch.
                if (success)
                {
                    BriviRen.Framework.LogUtil.WriteLog("Update item success", LogCategory.General, TraceEventType.Verbose);

                    // CurrentTaskStatus also serves as the text of the confirmation message.
                    this.CurrentTaskStatus = LanguageResource.MsgDataSavedSuccess;
                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    // Refreshes the item list tab if it is open, so the edited item shows its new
                    // values.
                    DisplayItemsListViewModel mdiView = MainView.GetMDIView<DisplayItemsListViewModel>();
                    if (mdiView != null)
                    {
                        mdiView.GetItemList();
                    }

                    // The tab closes only after a successful save. After a validation error or a
                    // fault it stays open, so the user can correct the input.
                    TryClose();
                }
            }
            catch (EndpointNotFoundException)
            {
                // A missing endpoint is caught before the general handler. It only shows a
                // warning, without the General log entry and without the UI policy.
                String warningContent = LanguageResource.ServerDisconnect;
                DialogHelper.ShowWarningMessage(warningContent);
            }

            catch (Exception exception)
            {
                // Each exception is logged under the General policy before the user sees any
                // message.
                ExceptionPolicy.HandleException(exception, "General");
                this.CurrentTaskStatus = LanguageResource.Failed;
                // Service business faults carry an error code that is translated into a localized
                // message. Any other exception shows a generic failure and goes through the UI
                // policy, which may rethrow.
                System.ServiceModel.FaultException<BriviRen.WSProxy.WcfCatalogService.BusinessException> ex = exception as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfCatalogService.BusinessException>;
                if (ex != null)
                {
                    // The fault's errorCode is first translated into a resource key and then
                    // looked up to produce the localized text.
                    String error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(ex.Detail.errorCode));
                    DialogHelper.ShowErrorMessage(error);
                }
                else
                {
                    DialogHelper.ShowInformationMessage(this.CurrentTaskStatus);
                    if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                    {
                        throw;
                    }
                }
                success = false;
            }

            BriviRen.Framework.LogUtil.WriteLog("END Save", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Counts matching history rows on a background dispatcher job and rebuilds the page list.
        /// The count runs asynchronously, so SearchHistory's LoadItemHistory call can run before
        /// MAX_PAGE and PageSelected are updated.
        /// </summary>
        public void GetPages()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN GetPages", LogCategory.General, TraceEventType.Information);

            // The job body handles its own exceptions, so failures in the count never reach the
            // caller of GetPages. The caller returns as soon as the job is queued.
            new BriviRen.Framework.CALDAVIODispatcher(true).AddJob(new BriviRen.Framework.JobWithoutParam( () =>
                {
                    try
                    {
                        BriviRen.Framework.LogUtil.WriteLog("Count Item History Detail", LogCategory.General, TraceEventType.Verbose);

                        // Uses the same _searchItemHistory as LoadItemHistory, so the count
                        // reflects the filters of the listed page.
                        MAX_RECORDS = dataService.CountItemHistoryDetail(_searchItemHistory);

                        BriviRen.Framework.LogUtil.WriteLog("Calculate number of pages", LogCategory.General, TraceEventType.Verbose);

                        // Ceiling division of records by page size. With a page size of 20, 45
                        // records give (44 / 20) + 1 = 3 pages and 40 give 2. With 0 records the
                        // result is also 1, which is why the branch below checks MAX_RECORDS
                        // rather than MAX_PAGE.
                        MAX_PAGE = (int)((MAX_RECORDS - 1) / Constants.MAX_RECORD) + 1;
                        PageItemsList = new BindableCollection<int>();
                        if (MAX_RECORDS > 0)
                        {
                            // Resets to page 1 whenever the count returns records, even if the
                            // user changed page while the count was running.
                            PageSelected = 1;
                            for (int i = 1; i <= MAX_PAGE; i++)
                            {
                                // Guards against duplicate page numbers. The collection is new on
                                // each call, so the check never rejects anything.
                                if (!PageItemsList.Contains(i))
                                    PageItemsList.Add(i);
                            }
                            // ComboboxLoad is set true only on this branch, after the page list
                            // has been filled.
                            ComboboxLoad = true;
                        }
                        else
                        {
                            // Page 0 marks the "no results" state: CanGoFirst and CanGoNext both
                            // return false for it, which disables every paging button.
                            PageSelected = 0;
                            ComboboxLoad = false;
                        }
                        // MAX_PAGE has no change notice of its own, so these flags are raised
                        // again after it changes, even though PageSelected's setter already raised
                        // them.
                        NotifyOfPropertyChange(() => CanGoNext);
                        NotifyOfPropertyChange(() => CanGoLast);
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        // As in Save, a missing endpoint only shows a warning and does not go
                        // through the UI policy.
                        String warningContent = LanguageResource.ServerDisconnect;
                        DialogHelper.ShowWarningMessage(warningContent);
                    }

                    catch (Exception exception)
                    {
                        if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                        {
                            throw;
                        }
                    }

                }
                )
            );
            BriviRen.Framework.LogUtil.WriteLog("END GetPages", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Each Go* method reloads the current page even when the move is not allowed. At the first
        /// or last page it simply refetches the same data.
        /// </summary>
        public void GoFirst()
        {
            // Goes through the PageSelected setter, so the button states update before the page
            // reloads.
            if (CanGoFirst)
                PageSelected = 1;
            LoadItemHistory();
        }

        public void GoPrevious()
        {
            // For example, on page 3 it moves to page 2 and loads it. On page 1 it stays and
            // reloads page 1.
            if (CanGoPrevious)
                PageSelected--;
            LoadItemHistory();
        }

        public void GoNext()
        {
            // For example, on page 2 of 3 it moves to page 3. On page 3, CanGoNext is false and
            // page 3 is loaded again.
            if (CanGoNext)
                PageSelected++;
            LoadItemHistory();
        }

        public void GoLast()
        {
            // Jumps straight to MAX_PAGE as last computed by GetPages. For example, with 3 pages
            // it sets PageSelected to 3.
            if (CanGoLast)
                PageSelected = MAX_PAGE;
            LoadItemHistory();
        }

        public void Close()
        {
            TryClose();
        }

        public void AddPriceRule()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN AddPriceRule", LogCategory.General, TraceEventType.Information);

            try
            {
                // Reuses an open price code list tab if one exists, and otherwise creates a new
                // one. Either way, the same activation path follows.
                DisplayPriceCodeListViewModel priceCodeList = MainView.GetMDIView<DisplayPriceCodeListViewModel>();
                if (priceCodeList == null)
                {
                    BriviRen.Framework.LogUtil.WriteLog("priceCodeList view is not show. Create new View", LogCategory.General, TraceEventType.Verbose);

                    priceCodeList = new DisplayPriceCodeListViewModel();
                }
                BriviRen.Framework.LogUtil.WriteLog("Active priceCodeList view", LogCategory.General, TraceEventType.Verbose);

                // _select is cleared on both new and reused tabs, so the list opens in the same
                // mode either way.
                priceCodeList._select = false;
                MainView.ActivateItem(priceCodeList);
            }
            catch (Exception ex)
            {
                // The failure is written to the General log before the UI policy decides whether
                // to rethrow.
                logWriter.Write("End open addPriceRuleView from EditItemView", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END AddPriceRule", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Reuses the open item list tab and reruns its search with this keyword. Otherwise it
        /// creates a new tab seeded with the keyword.
        /// </summary>
        public void SearchItemByNo()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN SearchItemByNo", LogCategory.General, TraceEventType.Information);

            try
            {
                DisplayItemsListViewModel ItemList = MainView.GetMDIView<DisplayItemsListViewModel>();
                if (ItemList == null)
                {
                    BriviRen.Framework.LogUtil.WriteLog("Iteml view is not show. Create new View", LogCategory.General, TraceEventType.Verbose);

                    // A new tab receives the keyword through its constructor. A reused tab has the
                    // keyword set and is refreshed explicitly with GetItemList and GetPages.
                    ItemList = new DisplayItemsListViewModel(KeywordItemSearch);
                }
                else
                {
                    BriviRen.Framework.LogUtil.WriteLog("Active item view", LogCategory.General, TraceEventType.Verbose);

                    ItemList.KeywordItemSearch = KeywordItemSearch;
                    ItemList.GetItemList();
                    ItemList.GetPages();
                }
                MainView.ActivateItem(ItemList);
            }
            catch (EndpointNotFoundException ex)
            {
                String warningContent = LanguageResource.ServerDisconnect;
                DialogHelper.ShowWarningMessage(warningContent);
            }
            catch (Exception ex)
            {
                // The failure is logged to the General category first, and then the UI policy may
                // rethrow.
                logWriter.Write("End search item No from EditItemView", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END SearchItemByNo", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Searches with an empty criteria object and opens only the first price code returned. No
        /// results means nothing opens.
        /// </summary>
        public void SearchPriceByCode()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN SearchPriceByCode", LogCategory.General, TraceEventType.Information);

            priceSCO SCO = new priceSCO();
            // priceSCO is sent with no criteria set, so which price code is first depends on the
            // order the service returns.
            priceVO[] searchResults = catalogService.SearchPriceCode(SCO);

            if (searchResults != null)
            {
                if (searchResults.Length > 0)
                {
                    priceVO item = searchResults.First();

                    BriviRen.Framework.LogUtil.WriteLog("Open priceCode view", LogCategory.General, TraceEventType.Verbose);
                    DisplayPriceCodeViewModel priceDetail = MainView.GetMDIView<DisplayPriceCodeViewModel>();
                    if (priceDetail == null)
                    {
                        BriviRen.Framework.LogUtil.WriteLog("priceCode view not show. Create new view", LogCategory.General, TraceEventType.Verbose);
                        priceDetail = new DisplayPriceCodeViewModel(item);
                    }
                    else
                    {
                        BriviRen.Framework.LogUtil.WriteLog("Get price data", LogCategory.General, TraceEventType.Verbose);
                        // A reused tab is refreshed with the same empty criteria. The chosen item
                        // is passed only when a new tab is created.
                        priceDetail.GetPages(SCO);
                        priceDetail.GetPriceRulesList();
                    }
                    // The price code view is opened read-only from this screen.
                    priceDetail.IsEnable = false;
                    MainView.ActivateItem(priceDetail);
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END SearchPriceByCode", LogCategory.General, TraceEventType.Information);
        }

        public void LoadBrandList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadBrandList", LogCategory.General, TraceEventType.Information);

            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // The brand combo's selection feeds AssignValue, which copies its categoryCode into
            // NewItemDTO.brandCode.
            BrandsList = masterDataService.GetCategoryByClass("BRAND");
            BriviRen.Framework.LogUtil.WriteLog("END LoadBrandList", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Runs the same non-deleted inventory search as LoadInventoryList, but fills
        /// InventoryList. That is the list passed to the DTO mapping in the constructor.
        /// </summary>
        public void LoadCounterList()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadCounterList", LogCategory.General, TraceEventType.Information);

            inventorySCO SCO = new inventorySCO();
            SCO.deleteFlag = false;
            SCO.deleteFlagSpecified = true;
            BriviRen.Framework.LogUtil.WriteLog("Search Counter List", LogCategory.General, TraceEventType.Verbose);

            inventoryVO[] inventoryList = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(SCO);
            if (inventoryList != null)
            {
                // AddRange appends to the list Init created, so calling this twice would list each
                // inventory twice.
                InventoryList.AddRange(inventoryList);
            }
            BriviRen.Framework.LogUtil.WriteLog("END LoadCounterList", LogCategory.General, TraceEventType.Information);
        }
        private void InitItemHistory()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN InitItemHistory", LogCategory.General, TraceEventType.Information);
            _searchItemHistory = new itemHistorySCO();
            // LoadItemHistory overwrites currentPage on every load, so this value holds only until
            // the first fetch.
            _searchItemHistory.currentPage = PageSelected;
            // GetPages divides the record count by the same Constants.MAX_RECORD, which keeps the
            // page count consistent with the page size.
            _searchItemHistory.maxResult = Constants.MAX_RECORD;
            // Every sub-criteria object is created here, so SearchHistory and LoadItemHistory can
            // set their fields without null checks.
            _searchItemHistory.transactionType = new BriviRen.WSProxy.WcfCatalogService.searchNumberVO();
            _searchItemHistory.fromInv = new BriviRen.WSProxy.WcfCatalogService.searchTextVO();
            _searchItemHistory.toInv = new BriviRen.WSProxy.WcfCatalogService.searchTextVO();
            _searchItemHistory.date = new BriviRen.WSProxy.WcfCatalogService.searchDateVO();
            BriviRen.Framework.LogUtil.WriteLog("END InitItemHistory", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Rebuilds the history search from scratch each time, so filters cleared on screen do not
        /// linger in the request. It then loads the first page and recounts the pages.
        /// </summary>
        public void SearchHistory()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN SearchHistory", LogCategory.General, TraceEventType.Information);

            try
            {
                // The page is reset before InitItemHistory runs, so the new search object starts
                // on the first page.
                PageSelected = 1;
                InitItemHistory();

                // A date bound counts only when its *Specified flag is set. This follows the WCF
                // proxy convention for optional value types, so a null date leaves that side of
                // the range open.
                if (FromDate.HasValue)
                {
                    _searchItemHistory.date.ge = FromDate.Value;
                    _searchItemHistory.date.geSpecified = true;
                }
                else
                {
                    _searchItemHistory.date.geSpecified = false;
                }
                if (ToDate.HasValue)
                {
                    _searchItemHistory.date.le = ToDate.Value;
                    _searchItemHistory.date.leSpecified = true;
                }
                else
                {
                    _searchItemHistory.date.leSpecified = false;
                }

                // Inventory filters come from a ';'-joined multi-select string. A null or empty
                // string sends no IN filter.
                if (FromInventoryList != null && FromInventoryList != "")
                {
                    // For example, "A01;B02" becomes {"A01","B02"}. Split keeps empty pieces, so
                    // "A01;;B02" would send an empty string as a third value.
                    string[] fromInvNoList = FromInventoryList.Split(';');
                    _searchItemHistory.fromInv.@in = fromInvNoList;
                }
                else
                {
                    _searchItemHistory.fromInv.@in = null;
                }

                if (ToInventoryList != null && ToInventoryList != "")
                {
                    string[] toInvNoList = ToInventoryList.Split(';');
                    _searchItemHistory.toInv.@in = toInvNoList;
                }
                else
                {
                    _searchItemHistory.toInv.@in = null;
                }

                // Transaction types arrive as ';'-joined display names and are mapped back to
                // numeric codes by name. A name with no match leaves a null entry in the code
                // array.
                if (TransactionTypeSelected != null && TransactionTypeSelected != "")
                {
                    // For example, two names joined by ';' give a two-slot code array. Each slot
                    // is filled by the first type whose name matches exactly.
                    string[] TransactionTypeNameList = TransactionTypeSelected.Split(';');
                    double?[] TransactionTypeCodeList = new double?[TransactionTypeNameList.Length];
                    for (int i = 0; i < TransactionTypeNameList.Length; i++)
                    {
                        foreach (var item in TransactionTypeList)
                        {
                            if ((TransactionTypeNameList[i]).Equals(item.name))
                            {
                                // The type's string code is parsed into a double for the numeric
                                // IN filter.
                                TransactionTypeCodeList[i] = Convert.ToDouble(item.code);
                                break;
                            }
                        }
                    }
                    _searchItemHistory.transactionType.@in = TransactionTypeCodeList;
                }

                // LoadItemHistory runs synchronously here, while GetPages only queues its count.
                LoadItemHistory();
                GetPages();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END SearchHistory", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Fetches one page of the item's history and fills each row's TypeDescription from the
        /// loaded transaction type names. An empty or missing list shows "data not found"
        /// asynchronously on the UI dispatcher and returns early.
        /// </summary>
        public void LoadItemHistory()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadItemHistory", LogCategory.General, TraceEventType.Information);

            try
            {
                // The page number is copied in on every load because paging commands change
                // PageSelected after the search object is built.
                _searchItemHistory.currentPage = PageSelected;
                // Deleted history rows are excluded through the Specified pair, in the same way as
                // the inventory searches.
                _searchItemHistory.deleteFlag = false;
                _searchItemHistory.deleteFlagSpecified = true;
                // History is keyed by NewItemDTO.sku, not by NewItem.
                _searchItemHistory.sku = NewItemDTO.sku;
                BriviRen.Framework.LogUtil.WriteLog(String.Format("Search History of Item: {0}", NewItemDTO.sku), LogCategory.General, TraceEventType.Verbose);

                // Setting ItemHistory raises its notices before the type names below are filled
                // in. The rows are then updated in place.
                ItemHistory = dataService.GetItemHistoryDetail(_searchItemHistory);

                if (ItemHistory != null)
                {
                    if (ItemHistory.transactionList != null)
                    {

                        // Matches each row's numeric type to a type code by string comparison.
                        // This relies on type.ToString() producing exactly the text form stored in
                        // code.
                        for (int i = 0; i < ItemHistory.transactionList.Count(); i++)
                        {
                            foreach (var item in TransactionTypeList)
                            {
                                // There is no break, so if two types share a code the last match
                                // in TransactionTypeList wins. For example, a row with type 3 is
                                // compared against the code string "3".
                                if (item.code.Equals(ItemHistory.transactionList[i].type.ToString()))
                                {
                                    ItemHistory.transactionList[i].TypeDescription = item.name;
                                }
                            }
                        }

                        if (ItemHistory.transactionList.Count() == 0)
                        {
                            BriviRen.Framework.LogUtil.WriteLog("Data Not Found", LogCategory.General, TraceEventType.Verbose);

                            Action action = () =>
                            {
                                DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                            };
                            // The message box is posted through UIDispatcher rather than shown
                            // inline, because LoadItemHistory can be reached from non-UI paths.
                            UIDispatcher.BeginInvoke(action);
                            // Clears the busy indicator before returning early. The early return
                            // also skips the CanGo notices at the end of the method.
                            IsBusy = Visibility.Collapsed;
                            return;
                        }
                    }
                    else
                    {
                        BriviRen.Framework.LogUtil.WriteLog("Data Not Found", LogCategory.General, TraceEventType.Verbose);

                        Action action = () =>
                        {
                            DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                        };
                        UIDispatcher.BeginInvoke(action);
                        IsBusy = Visibility.Collapsed;
                        return;
                    }

                }

                // Refreshes Next and Last after each page load, because a background count may
                // have changed MAX_PAGE in the meantime.
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (EndpointNotFoundException ex)
            {
                String warningContent = LanguageResource.ServerDisconnect;
                DialogHelper.ShowWarningMessage(warningContent);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END LoadItemHistory", LogCategory.General, TraceEventType.Information);

        }

        public void SelectTabView(object sender, SelectionChangedEventArgs e)
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN SelectTabView", LogCategory.General, TraceEventType.Information);

            // SelectionChanged bubbles up from inner selectors such as combo boxes. Only events
            // raised by the TabControl itself count as tab switches.
            if (e.OriginalSource is TabControl)
            {
                // The sender is read as the TabControl, and its SelectedIndex decides which tab's
                // loading runs.
                int tabIndex = (sender as TabControl).SelectedIndex;
                this.indexTab = tabIndex;
                LoadView(tabIndex);
            }
            BriviRen.Framework.LogUtil.WriteLog("END SelectTabView", LogCategory.General, TraceEventType.Information);
        }

        private int indexTab;

        /// <summary>
        /// Tab index 4 is the history tab. Selecting it reruns the history search on every
        /// activation, and the hard-coded index must follow the tab order in the view.
        /// </summary>
        private void LoadView(int selectedTab)
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN LoadView", LogCategory.General, TraceEventType.Information);

            if (selectedTab == 4)//tab history
            {
                BriviRen.Framework.LogUtil.WriteLog("selectedTab is History tab", LogCategory.General, TraceEventType.Verbose);
                SearchHistory();
            }

            BriviRen.Framework.LogUtil.WriteLog("END LoadView", LogCategory.General, TraceEventType.Information);
        }

        public void OnSelectedDepartment(categoryVO _selectedDepartment)
        {


        }
        public void OnSelectedSubDepartment(categoryVO _selectedSubDepartment)
        {

        }
        public void OnSelectedClass(categoryVO _selectedClass)
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN OnSelectedClass", LogCategory.General, TraceEventType.Information);

            BriviRen.Framework.LogUtil.WriteLog("END OnSelectedClass", LogCategory.General, TraceEventType.Information);
        }

        public void File_OpenDlgImage()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN File_OpenDlgImage", LogCategory.General, TraceEventType.Information);
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // Offers a single filter entry that shows BMP, JPG, GIF and PNG files together.
                dlg.Filter = "(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";

                DialogHelper.ShowOpenFileDialog(dlg);
                // Called straight after the file dialog closes; the reason is not visible in this
                // file.
                App._fpreset();

                // FileName stays empty when the dialog is cancelled, so the whitespace check
                // leaves both the preview and the DTO unchanged.
                String filename = dlg.FileName;
                if (!string.IsNullOrWhiteSpace(filename))
                {
                    ImagePath = filename;
                    // The preview shows the full path, but only the bare file name is stored on
                    // the item.
                    NewItemDTO.imagePath1 = dlg.SafeFileName;
                }
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END File_OpenDlgImage", LogCategory.General, TraceEventType.Information);

        }

        /// <summary>
        /// Re-raises SelectedItem so bindings and validation re-read it after each key press.
        /// </summary>
        public void KeyUp()
        {
            BriviRen.Framework.LogUtil.WriteLog("BEGIN KeyUp", LogCategory.General, TraceEventType.Information);

            try
            {
                NotifyOfPropertyChange(() => SelectedItem);
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
            BriviRen.Framework.LogUtil.WriteLog("END KeyUp", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Returns null so that no object-level error is reported. Only the per-property messages
        /// from the indexer count.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// IDataErrorInfo indexer that validates only while _getError is true, which Save sets
        /// around ReValidate. Outside that window every property reports no error. Any non-null
        /// result latches _hasError, and only Save clears it.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = null;
                if (_getError)
                {
                    var dom = LanguageDOM.GetLanguageInstance((XmlDataProvider)Application.Current.Resources["Language"]);
                    switch (propertyName)
                    {
                        // Unit and Status are listed with no rule. Any property not listed in the
                        // switch also yields null.
                        case "SelectedUnit":
                            break;

                        case "SelectedStatus":
                            break;

                        case "SelectedType":
                            // An item counts as missing a type only when nothing is selected and
                            // the item has no type yet, which is a negative itemType. A previously
                            // saved type therefore passes even with an empty combo box.
                            if (SelectedType == null && SelectedItem.itemType < 0)
                                result = LanguageResource.MustChooseType;
                            break;

                        case "SelectedBrand":
                            // A brand is required unless the item already carries a brand code.
                            if (SelectedBrand == null && string.IsNullOrEmpty(SelectedItem.brandCode))
                                result = LanguageResource.MustChooseBrand;
                            break;

                        case "SelectedCountry":
                            // An origin country is required unless countryOrg is already filled on
                            // the item.
                            if (SelectedCountry == null && string.IsNullOrEmpty(SelectedItem.countryOrg))
                                result = LanguageResource.MustChooseOrigin;
                            break;

                    }
                }
                // Makes WPF re-query command CanExecute states each time a property is validated,
                // so buttons reflect the current error state.
                CommandManager.InvalidateRequerySuggested();
                // Only a non-null message latches _hasError. A later call that returns null does
                // not clear it.
                if (result != null)
                {
                    _hasError = true;
                }
                return result;
            }
        }
    }
}
