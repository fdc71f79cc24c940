/*
 * Backs the tab that creates a new service item or edits an existing one. The parameterless
 * constructor starts from an empty ItemDTO, while the itemVO constructor sets IsEdit and fills the
 * DTO through ConvertToItemDTO. Both constructors queue LoadDefaultData on a dispatcher, which
 * loads the brands and preselects the saved brand. Ingredient rows live in IngredientDtoList, and
 * each row is hooked to OnSearchSku, so entering a Sku fills that row from the catalog. Save turns
 * the DTO and the current brand, axis and franchise selections into an itemVO and an optional
 * priceVO, adds or updates them through dataService, can copy an edit to related services, then
 * closes the tab and raises OnServiceChanged.
 */
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.ComponentModel;
using System.Collections.Specialized;

using System.ServiceModel;
using BriviRen.Framework;
using MivoLix.Models.Catalog;
using BriviRen.WSProxy.WcfCatalogService;
using Caliburn.Micro;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.Models.Service;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Common;
using ItemDTO = MivoLix.Models.Service.ItemDTO;
using BusinessException = BriviRen.WSProxy.WcfCatalogService.BusinessException;

namespace MivoLix.Views
{
    public class AddNewServiceViewModel : MDITabViewBase<BriviRen.Services.CatalogServices.ICatalogService>
    {
        public delegate void ServiceChangedHandler();
        /// <summary>
        /// Raised at the end of a successful Save, after the tab has been asked to close.
        /// Subscribers receive no arguments.
        /// </summary>
        public event ServiceChangedHandler OnServiceChanged;

        /// <summary>
        /// Runs LoadDefaultData as a queued job. Each constructor creates it.
        /// </summary>
        private CALDAVIODispatcher dispatcher;

        ISSMMasterDataService masterService;

        /// <summary>
        /// Backing field of ItemDTO, which holds the form's editable state. Save reads it, and in
        /// edit mode ConvertToItemDTO produces it.
        /// </summary>
        ItemDTO itemDTO;

        /// <summary>
        /// Ingredient rows of the service. ConvertToItemVO turns only rows with ItemId above 0 into
        /// serviceDetailVO entries.
        /// </summary>
        private BindableCollection<ItemDTO> _ingredientDtoList;

        private bool _isEdit = false;
        /// <summary>
        /// True only for an instance built from an existing itemVO. It decides between AddItem and
        /// UpdateItem in Save, whether the related-services step runs, and which textbox gets
        /// focus.
        /// </summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                NotifyOfPropertyChange(() => IsEdit);
            }
        }

        /// <summary>
        /// Set by Authorize from the security service for the service-list operation.
        /// </summary>
        public bool CanViewList
        {
            get;
            set;
        }

        public bool IsCopy
        {
            get;
            set;
        }

        /// <summary>
        /// New-service mode, where IsEdit stays false and the form starts from an empty ItemDTO.
        /// The CollectionChanged handler is attached before any rows exist, so every row added
        /// later gets its Index and its Sku lookup.
        /// </summary>
        public AddNewServiceViewModel()
        {
            DisplayName = LanguageResource.GetLanguage("AddNewService");
            this.IconLogo = @"../../../images/NavigatorIcon/NewIcon/service_add.png";

            Authorize();

            dispatcher = new CALDAVIODispatcher(true);
            masterService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            IngredientDtoList = new BindableCollection<ItemDTO>();
            IngredientDtoList.CollectionChanged += IngredientDtoList_CollectionChanged;

            ItemDTO = new ItemDTO();

            // init
            dispatcher.AddJob(
                new JobWithoutParam(LoadDefaultData));
        }

        /// <summary>
        /// Edit mode loads the item's fields and ingredient rows through ConvertToItemDTO before
        /// CollectionChanged is subscribed. ConvertToItemDTO already attaches OnSearchSku and sets
        /// Index for each row, so subscribing first would attach OnSearchSku a second time to the
        /// loaded rows.
        /// </summary>
        public AddNewServiceViewModel(itemVO item)
        {
            this.IsEdit = true;

            DisplayName = LanguageResource.GetLanguage("EditService");
            this.IconLogo = @"../../../images/NavigatorIcon/NewIcon/service_edit.png";

            Authorize();

            dispatcher = new CALDAVIODispatcher(true);
            masterService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();

            IngredientDtoList = new BindableCollection<ItemDTO>();

            ItemDTO = ConvertToItemDTO(item);

            IngredientDtoList.CollectionChanged += IngredientDtoList_CollectionChanged;

            // init
            dispatcher.AddJob(
                new JobWithoutParam(LoadDefaultData));
        }

        /// <summary>
        /// Called once in each constructor, and this class does not set CanViewList anywhere else.
        /// </summary>
        private void Authorize()
        {
            CanViewList = securityService.Authorize(MivoLix.ListOperationName_New.V_Service_L);
        }

        /// <summary>
        /// Brand choices come from master data. The selections are read by ConvertToItemVO, where a
        /// null axis or franchise selection falls back to the value in ItemDTO.
        /// </summary>
        private BindableCollection<itemClassVO> _brandsList;
        private itemClassVO _selectedBrand;

        private itemClassVO _selectedAxis;

        private BindableCollection<itemClassVO> _franchiseList;
        private itemClassVO _selectedFranchise;

        public string KeywordServiceSearch
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this property raises a change notification even when the same instance is
        /// assigned, and Revalidate relies on that.
        /// </summary>
        public ItemDTO ItemDTO
        {
            get
            {
                return itemDTO;
            }
            set
            {
                itemDTO = value;
                NotifyOfPropertyChange(() => ItemDTO);
            }
        }

        public BindableCollection<itemClassVO> BrandList
        {
            get
            {
                return _brandsList;
            }
            set
            {
                _brandsList = value;
                NotifyOfPropertyChange(() => BrandList);
            }
        }

        public itemClassVO SelectedBrand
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

        public itemClassVO SelectedAxis
        {
            get
            {
                return _selectedAxis;
            }
            set
            {
                _selectedAxis = value;
                NotifyOfPropertyChange(() => SelectedAxis);
            }
        }

        public itemClassVO SelectedFranchise
        {
            get
            {
                return _selectedFranchise;
            }
            set
            {
                _selectedFranchise = value;
                NotifyOfPropertyChange(() => SelectedFranchise);
            }
        }

        public BindableCollection<ItemDTO> IngredientDtoList
        {
            get
            {
                return _ingredientDtoList;
            }
            set
            {
                _ingredientDtoList = value;
                NotifyOfPropertyChange(() => IngredientDtoList);
            }
        }

        private ItemDTO _selectedIngredient;

        /// <summary>
        /// The row chosen in the ingredient grid, which OnDeleteService removes.
        /// </summary>
        public ItemDTO SelectedIngredient
        {
            get
            {
                return _selectedIngredient;
            }
            set
            {
                _selectedIngredient = value;
                NotifyOfPropertyChange(() => SelectedIngredient);
            }
        }

        #region Load Data

        public ICommand SearchCmd { get; set; }

        /// <summary>
        /// Runs as the dispatcher job queued by the constructors. Any exception is logged under the
        /// Security category and swallowed, leaving the brand unselected. This includes a null
        /// BrandList after the service returned nothing, or more than one brand with the saved code
        /// (SingleOrDefault).
        /// </summary>
        public void LoadDefaultData()
        {
            try
            {
                LoadBrand();

                if (!string.IsNullOrEmpty(ItemDTO.Brand))
                {
                    // Preselects the stored brand in edit mode. When nothing matches,
                    // SelectedBrand becomes null.
                    SelectedBrand = BrandList.Where(x => x.categoryCode == ItemDTO.Brand).SingleOrDefault();
                }
            } catch (Exception e)
            {
                logWriter.Write(string.Format("AddNewServiceViewModel::Init() exception {0}", e.ToString()), "Security");
            }
        }

        #region LoadData
        /// <summary>
        /// Replaces BrandList only when the service returns an array. A null result leaves any
        /// earlier list in place.
        /// </summary>
        private void LoadBrand()
        {
            ISSMMasterDataService masterService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>();
            itemClassVO[] B_list = masterService.GetProductHierarchyByClass("BRAND");
            if (B_list != null)
            {
                BrandList = new BindableCollection<itemClassVO>(B_list);
            }
        }

        #endregion

        #endregion

        #region Save, Delete, Close, AddItem

        /// <summary>
        /// Validation runs first, and when ItemDTO is not valid nothing is saved and no message is
        /// shown here. On success the steps run in this order: the item, the price, the related
        /// services, then closing the tab and raising OnServiceChanged.
        /// </summary>
        public void Save()
        {
            logWriter.Write("Begin add service", "General", 2);

            // Revalidate raises a change notification for ItemDTO while Validate is on, and
            // IsValid is read afterwards.
            ItemDTO.Validate = true;
            Revalidate();
            ItemDTO.Validate = false;

            try
            {
                if (ItemDTO.IsValid)
                {
                    itemVO item = ConvertToItemVO(ItemDTO);
                    // Null unless CanAddPrice is true (see GetPriceVO).
                    priceVO price = GetPriceVO(ItemDTO);

                    if (!IsEdit)
                    {
                        itemVO rItem = dataService.AddItem(item);
                        // When AddItem returns null, no price is saved for the new item.
                        if (rItem == null)
                        {
                            price = null;
                        }
                    }
                    else
                    {
                        dataService.UpdateItem(item);
                    }
                    if (price != null)
                    {
                        // ConvertToItemVO sets itemType to 1, so the price note is set to "1"
                        // here.
                        if (item.itemType.Equals(1))
                        {
                            price.note = 1.ToString();
                        }

                        dataService.AddPrice(price);
                    }

                    if (IsEdit)
                    {
                        // In edit mode the user picks which related services receive the same
                        // settings.
                        itemVO[] lstItem = dataService.getRelatedServices(item.sku);
                        if (lstItem != null)
                        {
                            MivoLix.Views.Catalog.DialogForChooseServices dlg = new MivoLix.Views.Catalog.DialogForChooseServices();
                            dlg.SetItemSources(lstItem.ToList());
                            bool? result = DialogHelper.ShowDialog(dlg);
                            // The copy is applied only when the dialog returns true and has a
                            // selection. Cancel, or a dialog closed without a result, skips it.
                            if (result.HasValue && (result.Value) && dlg.SelectedItems != null)
                            {
                                foreach (itemVO itm in dlg.SelectedItems)
                                {
                                    // Each selected service gets a fresh conversion of the same
                                    // DTO with only the sku swapped. Its names, times, codes,
                                    // directions and ingredients are therefore overwritten.
                                    itemVO updatedService = ConvertToItemVO(ItemDTO);
                                    updatedService.sku = itm.sku;
                                    dataService.UpdateItem(updatedService);

                                }
                            }
                        }
                    }

                    // Reached only when no call above threw.
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MsgDataSavedSuccess"));
                    TryClose();

                    if (OnServiceChanged != null)
                    {
                        OnServiceChanged();
                    }

                }
            }
            catch (Exception ex)
            {
                // The failure text is set in both branches but shown only for non-fault
                // exceptions.
                CurrentTaskStatus = LanguageResource.Failed;

                FaultException<BusinessException> myEx = ex as FaultException<BusinessException>;
                if (myEx != null)
                {
                    // ERR_004 gets a formatted input message that names the service ID field.
                    // Other business codes are translated through WSErrorCode into a language key.
                    if (myEx.Detail.errorCode.Equals("ERR_004"))
                    {
                        string error = LanguageResource.GetLanguage("MSG_INP_002");
                        string componentError = LanguageResource.GetLanguage("ServiceID");
                        DialogHelper.ShowErrorMessage(string.Format(error, componentError));
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(myEx.Detail.errorCode)));
                    }
                }
                else
                {
                    DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                    logWriter.Write("End add service", "General", 2);
                    // The UI Policy decides whether the exception is rethrown, and the bare throw
                    // keeps the original stack trace.
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a price row for the service's sku that starts now. It carries PriceId, which
        /// ConvertToItemDTO fills from the current price in edit mode. RegularPrice must have a
        /// value whenever CanAddPrice is true, or .Value throws.
        /// </summary>
        private priceVO GetPriceVO(ItemDTO ItemDto)
        {
            priceVO price = null;
            if (ItemDto.CanAddPrice)
            {
                price = new priceVO();
                price.priceId = ItemDto.PriceId;
                price.priceIdSpecified = true;

                price.sku = ItemDto.ServiceId;
                price.startDate = DateTime.Now;
                price.startDateSpecified = true;
                price.price = ItemDto.RegularPrice.Value;
                price.priceSpecified = true;
            }

            return price;
        }

        /// <summary>
        /// Builds the web-service item from the DTO. Time and AdditionalServiceTime must have
        /// values or .Value throws. Brand, axis and franchise codes come from the current
        /// selections; axis and franchise fall back to the DTO when nothing is selected.
        /// </summary>
        private itemVO ConvertToItemVO(ItemDTO ItemDTO)
        {
            itemVO item = new itemVO();
            item.sku = ItemDTO.ServiceId;
            item.itemNameEn = ItemDTO.ServiceEN;
            item.itemNameVn = ItemDTO.ServiceVN;
            item.itemType = 1;
            item.volume = ItemDTO.Time.Value;
            item.volumeSpecified = true;
            item.itemTypeSpecified = true;
            item.note = ItemDTO.Note;

            item.weight = ItemDTO.AdditionalServiceTime.Value;
            item.weightSpecified = true;
            if (SelectedBrand != null)
            {
                item.brandCode = SelectedBrand.categoryCode;
            }

            if (SelectedAxis != null)
            {
                item.axeCode = SelectedAxis.categoryCode;
            }
            else
            {
                item.axeCode = ItemDTO.Axis;
            }

            if (SelectedFranchise != null)
            {
                item.franchiseCode = SelectedFranchise.categoryCode;
            }
            else
            {
                item.franchiseCode = ItemDTO.Franchise;
            }

            // Directions are stored as one string joined by '|', so the descriptions "Wash" and
            // "Dry" become "Wash|Dry". ConvertToItemDTO splits this string back, so a description
            // that itself contains '|' comes back as two directions.
            item.description = string.Join("|",ItemDTO.LstDirection.Select(x => x.Description));

            // The array is sized to the full row count. A row whose ItemId is 0 or less (for
            // example -1 after a failed Sku lookup) leaves its slot null, so with three rows where
            // the second lookup failed the result is [detail, null, detail].
            serviceDetailVO[] serviceDetail = new serviceDetailVO[IngredientDtoList.Count];

            int i = 0;
            foreach (ItemDTO ingredient in IngredientDtoList)
            {
                if (ingredient.ItemId > 0)
                {
                    serviceDetailVO sdItem = new serviceDetailVO();
                    sdItem.serviceDetailId = ingredient.ItemId;
                    sdItem.serviceDetailIdSpecified = true;
                    sdItem.sku = ingredient.Sku;
                    sdItem.quantity = ingredient.Quantity;
                    sdItem.quantitySpecified = true;
                    serviceDetail[i] = sdItem;
                }
                i++;
            }
            item.serviceDetailVOs = serviceDetail;


            return item;
        }

        /// <summary>
        /// Closes the tab without saving.
        /// </summary>
        public void Close()
        {
            TryClose();
        }
        #endregion

        #region OnChanged properties

        /// <summary>
        /// Attached to every ingredient row. It reacts only to a change of Sku and refills that row
        /// from the catalog.
        /// </summary>
        public void OnSearchSku(object sender, PropertyChangedEventArgs arg)
        {
            ItemDTO pDto = sender as ItemDTO;
            if (arg.PropertyName.Equals("Sku"))
            {
                // Exact-match search on the sku among items that are not flagged deleted and have
                // itemType 0.
                itemSCO criteria = new itemSCO();
                criteria.deleteFlag = false;
                criteria.deleteFlagSpecified = true;
                criteria.itemType = 0;
                criteria.itemTypeSpecified = true;
                searchTextVO sku = new searchTextVO();
                sku.eq = pDto.Sku;
                criteria.sku = sku;

                itemDetailVO[] item = dataService.searchItem(criteria);

                // Only the first match is used. Price per unit is the price divided by the volume,
                // rounded to 2 places, so 100 over 3 gives 33.33. A zero volume leaves
                // PricePerUnit as it was.
                if (item != null)
                {
                    pDto.ItemId = item[0].itemId;
                    pDto.ServiceEN = item[0].itemNameEn;

                    if (item[0].currentPrice != null)
                    {
                        pDto.StdPrice = item[0].currentPrice.price;
                        if (decimal.Zero != item[0].volume)
                        {
                            pDto.PricePerUnit = Math.Round(item[0].currentPrice.price / item[0].volume, 2);
                        }
                    }
                    pDto.StdUnit = item[0].volume;
                    pDto.Unit = item[0].volumeUnit;
                    // Quantity is reset to 0 on every lookup, whether or not an item was found.
                    pDto.Quantity = 0;
                }
                else
                {
                    // With no match the row gets ItemId -1, which ConvertToItemVO skips, and its
                    // display fields are cleared.
                    pDto.ItemId = -1;
                    pDto.ServiceEN = string.Empty;
                    pDto.StdPrice = decimal.Zero;
                    pDto.PricePerUnit = decimal.Zero;
                    pDto.StdUnit = decimal.Zero;
                    pDto.Unit = string.Empty;
                    pDto.Quantity = 0;
                }


            }

        }

        #endregion

        #region Fill Data

        /// <summary>
        /// Besides returning the DTO, this method appends the item's ingredient rows to
        /// IngredientDtoList and calls dataService for the current price. The sku fills both
        /// ServiceId and Sku.
        /// </summary>
        public ItemDTO ConvertToItemDTO(itemVO item)
        {
            ItemDTO itemDto = new ItemDTO();
            itemDto.ItemId = item.itemId;
            itemDto.ServiceId = item.sku;
            itemDto.Sku = item.sku;
            itemDto.ServiceEN = item.itemNameEn;
            itemDto.ServiceVN = item.itemNameVn;
            itemDto.Brand = item.brandCode;

            // The cast truncates, so a weight of 15.9 becomes 15.
            itemDto.AdditionalServiceTime = (int) item.weight;
            itemDto.Axis = item.axeCode;
            itemDto.Franchise = item.franchiseCode;
            priceVO price = dataService.getPriceByCode(item.sku);
            if (price != null)
            {
                itemDto.StdPrice = price.price;
                itemDto.RegularPrice = price.price;
                itemDto.OldPrice = price.price;
                itemDto.PriceId = price.priceId;
            }
            // Volume feeds two fields, StdUnit rounded to 2 places and Time truncated. For
            // example, 45.678 gives StdUnit 45.68 and Time 45.
            itemDto.StdUnit = Math.Round(item.volume, 2);
            itemDto.Time = (int) item.volume;
            // Computed only when the price is positive and the unit is nonzero. For example, a
            // price of 90 over a StdUnit of 45 gives 2.
            if (itemDto.StdPrice > decimal.Zero && itemDto.StdUnit != decimal.Zero)
            {
                itemDto.PricePerUnit = Math.Round(itemDto.StdPrice / itemDto.StdUnit, 2);
            }
            itemDto.Unit = item.volumeUnit;

            if (item.serviceDetailVOs != null)
            {
                for (int i = 0; i < item.serviceDetailVOs.Length; i++)
                {
                    serviceDetailVO serviceDtlVO = item.serviceDetailVOs[i];
                    ItemDTO ingredient = new ItemDTO();
                    // Index is 1-based, matching what IngredientDtoList_CollectionChanged assigns
                    // to added rows.
                    ingredient.Index = i + 1;
                    ingredient.ItemId = serviceDtlVO.serviceDetailId;
                    ingredient.Sku = serviceDtlVO.sku;

                    ingredient.Quantity = Math.Round(serviceDtlVO.quantity,2);
                    if (serviceDtlVO.itemVO != null)
                    {
                        ingredient.ServiceEN = serviceDtlVO.itemVO.itemNameEn;
                        ingredient.ServiceVN = serviceDtlVO.itemVO.itemNameVn;
                        if (serviceDtlVO.itemVO.currentPrice != null)
                        {
                            ingredient.StdPrice = serviceDtlVO.itemVO.currentPrice.price;
                            if (serviceDtlVO.itemVO.volume != decimal.Zero)
                            {
                                ingredient.PricePerUnit = Math.Round(serviceDtlVO.itemVO.currentPrice.price / serviceDtlVO.itemVO.volume, 2);
                            }

                        }
                        ingredient.StdUnit = Math.Round(serviceDtlVO.itemVO.volume, 2);
                        ingredient.Unit = serviceDtlVO.itemVO.volumeUnit;
                    }
                    // Hooked here because the edit constructor has not yet subscribed the
                    // CollectionChanged handler when it runs this method.
                    ingredient.PropertyChanged += OnSearchSku;
                    IngredientDtoList.Add(ingredient);
                }
            }

            // Rebuilds the directions from the '|'-joined text written by ConvertToItemVO.
            if (item.description != null)
            {
                string[] description = item.description.Split('|');
                for (int i = 0; i < description.Length; i++)
                {
                    DirectionDTO direction = new DirectionDTO();
                    direction.Description = description[i];
                    itemDto.LstDirection.Add(direction);
                }
            }

            itemDto.Note = item.note;

            return itemDto;
        }
        #endregion

        #region LostFocus events\

        /// <summary>
        /// Setting Handled to true discards the typed text. Char.IsNumber also accepts non-ASCII
        /// numeric characters, not only the digits 0 to 9.
        /// </summary>
        public void ValidateNumber(TextCompositionEventArgs e)
        {
            // Input is accepted only when every character of e.Text is a number.
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(Char.IsNumber))
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        #endregion

        //Solution for trigger binding which is not be supported in xaml 
        public void IngredientDtoList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Runs on every add, remove or reset. The last row gets an Index equal to the count,
            // so a newly added third row gets 3, and it is hooked to OnSearchSku so its Sku is
            // looked up.
            if (IngredientDtoList.Count > 0)
            {
                IngredientDtoList.Last().Index = IngredientDtoList.Count;
                IngredientDtoList.Last().PropertyChanged += OnSearchSku;
            }
        }

        /// <summary>
        /// Reassigns ItemDTO to itself so the setter raises PropertyChanged and bindings re-read
        /// the object. Save calls this while Validate is true.
        /// </summary>
        public void Revalidate()
        {
            ItemDTO = ItemDTO;
        }

        #region Grid methods
        /// <summary>
        /// Delete serivce in list Ingredient
        /// </summary>
        public void OnDeleteService()
        {
            // Does nothing when no row is selected. Refresh raises a reset notification so the
            // grid redraws.
            if (SelectedIngredient != null)
            {
                IngredientDtoList.Remove(SelectedIngredient);
                IngredientDtoList.Refresh();

            }
        }
        #endregion


        //Set focus on service code or service id
        public void ServiceViewLoaded(Object view)
        {
            // Focuses the English name box when editing and the service ID box for a new service.
            // A view of any other type is ignored.
            AddNewServiceView serviceView = view as AddNewServiceView;
            if (serviceView != null)
            {
                if (IsEdit)
                {
                    serviceView.txtServiceEN.Focus();
                }
                else
                {
                    serviceView.txtServiceId.Focus();
                }
            }
        }
    }
}
