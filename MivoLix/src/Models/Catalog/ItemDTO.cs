/*
 * Holds one catalog item as a bindable object: every public property setter stores its backing
 * field and raises a change notification. GetDataFromItemVO fills the object from a service itemVO
 * and rebuilds the ingredient rows through ItemIngredientDTO, resolving each row against a
 * category list the caller passes in. PutItemVO turns the scalar fields back into a new itemVO.
 * Validation runs through IDataErrorInfo, whose indexer defers to the OnGetError callback and
 * remembers one error in FistError. Each value-typed field has a Specified flag that is read from
 * the record on the way in but set to true on the way out.
 */
using Caliburn.Micro;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.ComponentModel;

namespace MivoLix.Models.Catalog
{
    /// <summary>
    /// Derives from PropertyChangedBase for NotifyOfPropertyChange and implements IDataErrorInfo,
    /// so bindings that validate can ask for per-property errors through the indexer.
    /// </summary>
    public class ItemDTO : PropertyChangedBase, IDataErrorInfo
    {
        private string abcIndicatorField;

        private string axeCodeField;

        /// <summary>
        /// A DateTime field defaults to DateTime.MinValue, and PutItemVO copies that value out with
        /// its flag set to true when nothing was loaded.
        /// </summary>
        private System.DateTime barcodeReprintDateField;

        /// <summary>
        /// Each FieldSpecified flag pairs with the value field above it. GetDataFromItemVO copies
        /// the record's flag in, but PutItemVO ignores it and sets the outgoing flag to true, so a
        /// zero or default value is flagged as specified too.
        /// </summary>
        private bool barcodeReprintDateFieldSpecified;

        private bool barcodeReprintFlagField;

        private string baseUomField;

        private string brandCodeField;

        private string categoryCodeField;

        private string countryOrgField;

        /// <summary>
        /// No check ties defaultMaxQtyField to defaultMinQtyField, so a maximum below the minimum
        /// is stored as given.
        /// </summary>
        private decimal defaultMaxQtyField;

        private bool defaultMaxQtyFieldSpecified;

        private decimal defaultMinQtyField;

        private bool defaultMinQtyFieldSpecified;

        private bool deleteFlagField;

        private string descriptionField;

        private string franchiseCodeField;

        private string functionCodeField;

        private string imagePath1Field;

        private string imagePath2Field;

        private string imagePath3Field;

        private long itemIdField;

        private bool itemIdFieldSpecified;
        /// <summary>
        /// Backs ItemIngredient and stays null until GetDataFromItemVO runs. Each call replaces it
        /// with a fresh collection rather than clearing the old one.
        /// </summary>
        private BindableCollection<ItemIngredientDTO> itemIngredientVOsField;

        private string itemNameEnField;

        private string itemNameVnField;

        private string itemStatusField;

        private int itemTypeField;

        private bool itemTypeFieldSpecified;
        /// <summary>
        /// Backs ReorderPoint. Neither GetDataFromItemVO nor PutItemVO reads or writes it, so it
        /// keeps whatever was last assigned through the property.
        /// </summary>
        private BindableCollection<ReorderPointsDTO> reorderPointVOsField;

        private System.DateTime lastExportDateField;

        private bool lastExportDateFieldSpecified;

        private string materialTypeField;

        private string noteField;

        private string nuanceCodeField;

        /// <summary>
        /// Holds the record's array by reference: GetDataFromItemVO assigns the same array, so
        /// changes to its elements show on both sides.
        /// </summary>
        private serviceDetailVO[] serviceDetailVOsField;

        private string elredexCodeField;

        private string productClassField;

        private string referenceCodeField;

        private string skuField;

        private string subAxeCodeField;

        private string subFranchiseCodeField;

        private string upcField;

        private System.DateTime updateDateField;

        private bool updateDateFieldSpecified;

        /// <summary>
        /// volume and volumeUnit are stored independently, and nothing checks that a unit is
        /// present when volume is non-zero.
        /// </summary>
        private decimal volumeField;

        private bool volumeFieldSpecified;

        private string volumeUnitField;

        private decimal weightField;

        private bool weightFieldSpecified;

        private string weightUnitField;

        /// <summary>
        /// Callback signature for validation: given this object and a property name, it returns the
        /// error text for that property or null when there is none.
        /// </summary>
        public delegate string GetErrorDelegate(ItemDTO sender, string PropertyName);

        /// <summary>
        /// This is a public field, not an event, so assigning to it replaces any earlier handler.
        /// While it is null, the indexer reports no error for any property.
        /// </summary>
        public GetErrorDelegate OnGetError;
        #region Properties

        /// <summary>
        /// Every setter below raises a notification even when the value is unchanged, and names the
        /// property in a string literal. Renaming a property means updating its literal, or
        /// bindings stop refreshing.
        /// </summary>
        public string abcIndicator
        {
            get => abcIndicatorField;
            set
            {
                abcIndicatorField = value;
                NotifyOfPropertyChange("abcIndicator");
            }
        }

        public string axeCode
        {
            get => axeCodeField;
            set
            {
                axeCodeField = value;
                NotifyOfPropertyChange("axeCode");
            }
        }

        public System.DateTime barcodeReprintDate
        {
            get => barcodeReprintDateField;
            set
            {
                barcodeReprintDateField = value;
                NotifyOfPropertyChange("barcodeReprintDate");
            }
        }

        public bool barcodeReprintDateSpecified
        {
            get => barcodeReprintDateFieldSpecified;
            set
            {
                barcodeReprintDateFieldSpecified = value;
                NotifyOfPropertyChange("barcodeReprintDateSpecified");
            }
        }

        public bool barcodeReprintFlag
        {
            get => barcodeReprintFlagField;
            set
            {
                barcodeReprintFlagField = value;
                NotifyOfPropertyChange("barcodeReprintFlag");
            }
        }

        public string baseUom
        {
            get => baseUomField;
            set
            {
                baseUomField = value;
                NotifyOfPropertyChange("baseUom");
            }
        }

        public string brandCode
        {
            get => brandCodeField;
            set
            {
                brandCodeField = value;
                NotifyOfPropertyChange("brandCode");
            }
        }

        public string categoryCode
        {
            get => categoryCodeField;
            set
            {
                categoryCodeField = value;
                NotifyOfPropertyChange("categoryCode");
            }
        }

        public string countryOrg
        {
            get => countryOrgField;
            set
            {
                countryOrgField = value;
                NotifyOfPropertyChange("countryOrg");
            }
        }

        public decimal defaultMaxQty
        {
            get => defaultMaxQtyField;
            set
            {
                defaultMaxQtyField = value;
                NotifyOfPropertyChange("defaultMaxQty");
            }
        }

        public bool defaultMaxQtySpecified
        {
            get => defaultMaxQtyFieldSpecified;
            set
            {
                defaultMaxQtyFieldSpecified = value;
                NotifyOfPropertyChange("defaultMaxQtySpecified");
            }
        }

        public decimal defaultMinQty
        {
            get => defaultMinQtyField;
            set
            {
                defaultMinQtyField = value;
                NotifyOfPropertyChange("defaultMinQty");
            }
        }

        public bool defaultMinQtySpecified
        {
            get => defaultMinQtyFieldSpecified;
            set
            {
                defaultMinQtyFieldSpecified = value;
                NotifyOfPropertyChange("defaultMinQtySpecified");
            }
        }

        public bool deleteFlag
        {
            get => deleteFlagField;
            set
            {
                deleteFlagField = value;
                NotifyOfPropertyChange("deleteFlag");
            }
        }

        public string description
        {
            get => descriptionField;
            set
            {
                descriptionField = value;
                NotifyOfPropertyChange("description");
            }
        }

        public string franchiseCode
        {
            get => franchiseCodeField;
            set
            {
                franchiseCodeField = value;
                NotifyOfPropertyChange("franchiseCode");
            }
        }

        public string functionCode
        {
            get => functionCodeField;
            set
            {
                functionCodeField = value;
                NotifyOfPropertyChange("functionCode");
            }
        }

        public string imagePath1
        {
            get => imagePath1Field;
            set
            {
                imagePath1Field = value;
                NotifyOfPropertyChange("imagePath1");
            }
        }

        public string imagePath2
        {
            get => imagePath2Field;
            set
            {
                imagePath2Field = value;
                NotifyOfPropertyChange("imagePath2");
            }
        }

        public string imagePath3
        {
            get => imagePath3Field;
            set
            {
                imagePath3Field = value;
                NotifyOfPropertyChange("imagePath3");
            }
        }

        public long itemId
        {
            get => itemIdField;
            set
            {
                itemIdField = value;
                NotifyOfPropertyChange("itemId");
            }
        }

        public bool itemIdSpecified
        {
            get => itemIdFieldSpecified;
            set
            {
                itemIdFieldSpecified = value;
                NotifyOfPropertyChange("itemIdSpecified");
            }
        }

        /// <summary>
        /// The notification string must match the property name, which differs from the backing
        /// field's name here. A mismatch would leave bindings on ItemIngredient stale.
        /// </summary>
        public BindableCollection<ItemIngredientDTO> ItemIngredient
        {
            get => itemIngredientVOsField;
            set
            {
                itemIngredientVOsField = value;
                NotifyOfPropertyChange("ItemIngredient");
            }
        }

        public string itemNameEn
        {
            get => itemNameEnField;
            set
            {
                itemNameEnField = value;
                NotifyOfPropertyChange("itemNameEn");
            }
        }

        public string itemNameVn
        {
            get => itemNameVnField;
            set
            {
                itemNameVnField = value;
                NotifyOfPropertyChange("itemNameVn");
            }
        }

        public string itemStatus
        {
            get => itemStatusField;
            set
            {
                itemStatusField = value;
                NotifyOfPropertyChange("itemStatus");
            }
        }

        public int itemType
        {
            get => itemTypeField;
            set
            {
                itemTypeField = value;
                NotifyOfPropertyChange("itemType");
            }
        }

        public bool itemTypeSpecified
        {
            get => itemTypeFieldSpecified;
            set
            {
                itemTypeFieldSpecified = value;
                NotifyOfPropertyChange("itemTypeSpecified");
            }
        }

        public System.DateTime lastExportDate
        {
            get => lastExportDateField;
            set
            {
                lastExportDateField = value;
                NotifyOfPropertyChange("lastExportDate");
            }
        }

        public bool lastExportDateSpecified
        {
            get => lastExportDateFieldSpecified;
            set
            {
                lastExportDateFieldSpecified = value;
                NotifyOfPropertyChange("lastExportDateSpecified");
            }
        }

        public string materialType
        {
            get => materialTypeField;
            set
            {
                materialTypeField = value;
                NotifyOfPropertyChange("materialType");
            }
        }

        public string note
        {
            get => noteField;
            set
            {
                noteField = value;
                NotifyOfPropertyChange("note");
            }
        }

        public string nuanceCode
        {
            get => nuanceCodeField;
            set
            {
                nuanceCodeField = value;
                NotifyOfPropertyChange("nuanceCode");
            }
        }

        public string elredexCode
        {
            get => elredexCodeField;
            set
            {
                elredexCodeField = value;
                NotifyOfPropertyChange("elredexCode");
            }
        }

        public string productClass
        {
            get => productClassField;
            set
            {
                productClassField = value;
                NotifyOfPropertyChange("productClass");
            }
        }

        public string referenceCode
        {
            get => referenceCodeField;
            set
            {
                referenceCodeField = value;
                NotifyOfPropertyChange("referenceCode");
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises this notification. Adding or removing rows
        /// raises only the collection's own change events.
        /// </summary>
        public BindableCollection<ReorderPointsDTO> ReorderPoint
        {
            get => reorderPointVOsField;
            set
            {
                reorderPointVOsField = value;
                NotifyOfPropertyChange("ReorderPoint");
            }
        }

        /// <summary>
        /// Arrays raise no change events, so editing an element in place leaves bound views
        /// unaware. Only reassigning the property notifies.
        /// </summary>
        public serviceDetailVO[] serviceDetailVOs
        {
            get => serviceDetailVOsField;
            set
            {
                serviceDetailVOsField = value;
                NotifyOfPropertyChange("serviceDetailVOs");
            }
        }

        public string sku
        {
            get => skuField;
            set
            {
                skuField = value;
                NotifyOfPropertyChange("sku");
            }
        }

        public string subAxeCode
        {
            get => subAxeCodeField;
            set
            {
                subAxeCodeField = value;
                NotifyOfPropertyChange("subAxeCode");
            }
        }

        public string subFranchiseCode
        {
            get => subFranchiseCodeField;
            set
            {
                subFranchiseCodeField = value;
                NotifyOfPropertyChange("subFranchiseCode");
            }
        }

        public string upc
        {
            get => upcField;
            set
            {
                upcField = value;
                NotifyOfPropertyChange("upc");
            }
        }

        public System.DateTime updateDate
        {
            get => updateDateField;
            set
            {
                updateDateField = value;
                NotifyOfPropertyChange("updateDate");
            }
        }

        public bool updateDateSpecified
        {
            get => updateDateFieldSpecified;
            set
            {
                updateDateFieldSpecified = value;
                NotifyOfPropertyChange("updateDateSpecified");
            }
        }

        public decimal volume
        {
            get => volumeField;
            set
            {
                volumeField = value;
                NotifyOfPropertyChange("volume");
            }
        }

        public bool volumeSpecified
        {
            get => volumeFieldSpecified;
            set
            {
                volumeFieldSpecified = value;
                NotifyOfPropertyChange("volumeSpecified");
            }
        }

        public string volumeUnit
        {
            get => volumeUnitField;
            set
            {
                volumeUnitField = value;
                NotifyOfPropertyChange("volumeUnit");
            }
        }

        public decimal weight
        {
            get => weightField;
            set
            {
                weightField = value;
                NotifyOfPropertyChange("weight");
            }
        }

        public bool weightSpecified
        {
            get => weightFieldSpecified;
            set
            {
                weightFieldSpecified = value;
                NotifyOfPropertyChange("weightSpecified");
            }
        }

        public string weightUnit
        {
            get => weightUnitField;
            set
            {
                weightUnitField = value;
                NotifyOfPropertyChange("weightUnit");
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Builds a fresh itemVO from the scalar properties. The ItemIngredient and ReorderPoint
        /// collections are not carried over; each ingredient row can produce its own record through
        /// ItemIngredientDTO.PutItemIngredientVO.
        /// </summary>
        public itemVO PutItemVO()
        {
            // serviceDetailVOs is not copied, so the record leaves it at its default.
            var itemVO = new itemVO()
            {
                abcIndicator = this.abcIndicator,
                axeCode = this.axeCode,
                barcodeReprintDate = this.barcodeReprintDate,
                barcodeReprintDateSpecified = true,
                barcodeReprintFlag = this.barcodeReprintFlag,
                baseUom = this.baseUom,
                brandCode = this.brandCode,
                categoryCode = this.categoryCode,
                countryOrg = this.countryOrg,
                defaultMaxQty = this.defaultMaxQty,
                defaultMaxQtySpecified = true,
                defaultMinQty = this.defaultMinQty,
                defaultMinQtySpecified = true,
                deleteFlag = this.deleteFlag,
                description = this.description,
                franchiseCode = this.franchiseCode,
                functionCode = this.functionCode,
                imagePath1 = this.imagePath1,
                imagePath2 = this.imagePath2,
                imagePath3 = this.imagePath3,
                itemId = this.itemId,
                itemIdSpecified = true,
                itemNameEn = this.itemNameEn,
                itemNameVn = this.itemNameVn,
                itemStatus = this.itemStatus,
                itemType = this.itemType,
                lastExportDate = this.lastExportDate,
                lastExportDateSpecified = true,
                itemTypeSpecified = true,
                materialType = this.materialType,
                note = this.note,
                nuanceCode = this.nuanceCode,
                elredexCode = this.elredexCode,
                productClass = this.productClass,
                referenceCode = this.referenceCode,
                sku = this.sku,
                subAxeCode = this.subAxeCode,
                subFranchiseCode = this.subFranchiseCode,
                upc = this.upc,
                updateDate = this.updateDate,
                updateDateSpecified = true,
                volume = this.volume,
                volumeSpecified = true,
                volumeUnit = this.volumeUnit,
                weight = this.weight,
                weightSpecified = true,
                weightUnit = this.weightUnit
            };
            return itemVO;
        }

        /// <summary>
        /// Runs every copy through the property setters, so one change notification fires per
        /// property. IngredientsList is handed to each ingredient row for lookup, and ReorderPoint
        /// is left untouched.
        /// </summary>
        public void GetDataFromItemVO(itemVO item, categoryVO[] IngredientsList)
        {
            // The try also covers the per-row calls in the loop. A null item fails on its first
            // read, and a null IngredientsList fails on the first ingredient row.
            try
            {
                // Every property is read from the record, then the ingredient list is rebuilt.
                this.abcIndicator = item.abcIndicator;
                this.axeCode = item.axeCode;
                this.barcodeReprintDate = item.barcodeReprintDate;
                this.barcodeReprintDateSpecified = item.barcodeReprintDateSpecified;
                this.barcodeReprintFlag = item.barcodeReprintFlag;
                this.baseUom = item.baseUom;
                this.brandCode = item.brandCode;
                this.categoryCode = item.categoryCode;
                this.countryOrg = item.countryOrg;
                this.defaultMaxQty = item.defaultMaxQty;
                this.defaultMaxQtySpecified = item.defaultMaxQtySpecified;
                this.defaultMinQty = item.defaultMinQty;
                this.defaultMinQtySpecified = item.defaultMinQtySpecified;
                this.deleteFlag = item.deleteFlag;
                this.description = item.description;
                this.franchiseCode = item.franchiseCode;
                this.functionCode = item.functionCode;
                this.imagePath1 = item.imagePath1;
                this.imagePath2 = item.imagePath2;
                this.imagePath3 = item.imagePath3;
                this.itemId = item.itemId;
                this.itemIdSpecified = item.itemIdSpecified;
                this.itemNameEn = item.itemNameEn;
                this.itemNameVn = item.itemNameVn;
                this.itemStatus = item.itemStatus;
                this.itemType = item.itemType;
                this.itemTypeSpecified = item.itemTypeSpecified;
                this.lastExportDate = item.lastExportDate;
                this.lastExportDateSpecified = item.lastExportDateSpecified;
                this.materialType = item.materialType;
                this.note = item.note;
                this.nuanceCode = item.nuanceCode;
                this.elredexCode = item.elredexCode;
                this.productClass = item.productClass;
                this.referenceCode = item.referenceCode;
                // Assigns the same array rather than a copy, so later edits to its elements affect
                // the record as well.
                this.serviceDetailVOs = item.serviceDetailVOs;
                this.sku = item.sku;
                this.subAxeCode = item.subAxeCode;
                this.subFranchiseCode = item.subFranchiseCode;
                this.upc = item.upc;
                this.updateDate = item.updateDate;
                this.updateDateSpecified = item.updateDateSpecified;
                this.volume = item.volume;
                this.volumeSpecified = item.volumeSpecified;
                this.volumeUnit = item.volumeUnit;
                this.weight = item.weight;
                this.weightSpecified = item.weightSpecified;
                this.weightUnit = item.weightUnit;
                // Replacing rather than clearing means a record with a null ingredient list still
                // yields an empty, non-null collection. Views bound to the old collection are
                // switched over by the property notification.
                this.ItemIngredient = new BindableCollection<ItemIngredientDTO>();
                if(item.itemIngredientVOs != null)
                    item.itemIngredientVOs.Apply(x =>
                    {
                        // A row whose ingredientCode matches nothing in IngredientsList is still
                        // added, with its Ingredient left null.
                        var itemDTO = new ItemIngredientDTO();
                        itemDTO.GetDataFromItemIngredientVO(x, IngredientsList);
                        ItemIngredient.Add(itemDTO);
                    });
            }
            catch(Exception e)
            {
                // Errors go to the "POS" exception policy instead of propagating, so a failure
                // leaves the object partly filled: properties copied before the fault set and the
                // ingredient list holding only the rows added before the fault.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(e, "POS");
            }
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// _error and _propertyError together remember one reported error and the property that
        /// produced it. They change only as the indexer allows.
        /// </summary>
        private string _error = null;
        /// <summary>
        /// Setting FistError directly does not change _propertyError, so the indexer still ties
        /// later updates to the old property.
        /// </summary>
        public string FistError { get => _error; set => _error = value; }
        /// <summary>
        /// The object-level error is always null; all errors come per property through the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        private string _propertyError = null;
        /// <summary>
        /// Gets each property's error from OnGetError and keeps the first non-null one in _error.
        /// Example: query A returns "bad", so _error becomes "bad" for A. Query B then returns
        /// "worse" and _error stays "bad". Query A again returns null, which clears _error, and the
        /// next query, say B, takes over.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Without a callback, result stays null, which the rest of the getter treats as no
                // error.
                string result = null;
                if (OnGetError != null)
                {
                    result = OnGetError(this, columnName);
                }
   
                if (_error != null)
                {
                    // Only the property that set the error may replace or clear it. Errors from
                    // other properties are returned but not remembered.
                    if (columnName.Equals(_propertyError))
                    {
                        _error = result;
                        _propertyError = columnName;
                    }
                }
                else
                {
                    // While nothing is remembered, every query overwrites both fields, even with a
                    // null result, so _propertyError tracks the last property queried.
                    _error = result;
                    _propertyError = columnName;
                }
                return result;
            }
        }
        #endregion
    }
}
