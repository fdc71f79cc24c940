/*
 * ItemDetailDTO extends ItemDTO with display descriptions and the current price for a catalog
 * item, and converts between itself and the catalog service's itemDetailVO. Each property setter
 * stores the value and then raises a change notification through NotifyOfPropertyChange, so
 * anything bound to it can refresh. PutItemDetailVO builds a new VO from this object and its
 * ingredient and reorder-point children, ready to be sent for saving. GetDataFromItemDetailVO goes
 * the other way: it overwrites this object from a VO, matches several string fields against
 * caller-supplied lookup lists, and rebuilds both child collections. Both methods write a BEGIN
 * and an END log entry around their work.
 */
namespace MivoLix.Models.Catalog {
    using System;
    using Caliburn.Micro;
    using BriviRen.Framework;
    using System.Linq;
    using BriviRen.WSProxy.WcfCatalogService;
    using BriviRen.WSProxy.WcfMasterDataService;
    using System.ComponentModel.DataAnnotations;
    using BriviRen.WSProxy.WcfInventoryService;
    using System.Linq.Expressions;
    using BriviRen.Common;
    using itemDetailVO = BriviRen.WSProxy.WcfCatalogService.itemDetailVO;

    /// <summary>
    /// Most codes, quantities and the ItemIngredient and ReorderPoint collections used below come
    /// from the ItemDTO base, and only the description fields and currentPrice live here.
    /// </summary>
    public class ItemDetailDTO : ItemDTO {

        private string baseSellOutGroupField;

        private string axeDescriptionField;

        private string baseUomDescriptionField;

        private string brandDescriptionField;

        private string categoryDescriptionField;

        /// <summary>
        /// Holds the service's priceVO type directly, and it is assigned without conversion in both
        /// directions.
        /// </summary>
        private BriviRen.WSProxy.WcfCatalogService.priceVO currentPriceField;

        private string franchiseDescriptionField;

        private string functionDescriptionField;

        private string nuanceDescriptionField;

        private string referenceDescriptionField;

        private string signatureDescriptionField;

        private string statusDescriptionField;

        private string subAxeDescriptionField;

        private string subBrandDescriptionField;

        private string subFranchiseDescriptionField;

        public string baseSellOutGroup {
            get {
                return baseSellOutGroupField;
            }
            set {
                baseSellOutGroupField = value;
                // This setter names the property through a lambda, while the others pass string
                // literals; a literal must match the property name exactly, or listeners are told
                // about a property that does not exist and never refresh.
                NotifyOfPropertyChange(() => baseSellOutGroup);
            }
        }
        public string axeDescription {
            get {
                return this.axeDescriptionField;
            }
            set {
                this.axeDescriptionField = value;
                // The string literal here must be kept in step with the property name by hand if
                // the property is renamed.
                NotifyOfPropertyChange("axeDescription");
            }
        }

        public string baseUomDescription {
            get {
                return this.baseUomDescriptionField;
            }
            set {
                this.baseUomDescriptionField = value;
                NotifyOfPropertyChange("baseUomDescription");
            }
        }

        public string brandDescription {
            get {
                return this.brandDescriptionField;
            }
            set {
                this.brandDescriptionField = value;
                NotifyOfPropertyChange("brandDescription");
            }
        }

        public string categoryDescription {
            get {
                return this.categoryDescriptionField;
            }
            set {
                this.categoryDescriptionField = value;
                NotifyOfPropertyChange("categoryDescription");
            }
        }

        public BriviRen.WSProxy.WcfCatalogService.priceVO currentPrice {
            get {
                return this.currentPriceField;
            }
            set {
                this.currentPriceField = value;
                NotifyOfPropertyChange("currentPrice");
            }
        }

        public string franchiseDescription {
            get {
                return this.franchiseDescriptionField;
            }
            set {
                this.franchiseDescriptionField = value;
                NotifyOfPropertyChange("franchiseDescription");
            }
        }

        public string functionDescription {
            get {
                return this.functionDescriptionField;
            }
            set {
                this.functionDescriptionField = value;
                NotifyOfPropertyChange("functionDescription");
            }
        }

        public string nuanceDescription {
            get {
                return this.nuanceDescriptionField;
            }
            set {
                this.nuanceDescriptionField = value;
                NotifyOfPropertyChange("nuanceDescription");
            }
        }

        public string referenceDescription {
            get {
                return this.referenceDescriptionField;
            }
            set {
                this.referenceDescriptionField = value;
                NotifyOfPropertyChange("referenceDescription");
            }
        }

        public string signatureDescription {
            get {
                return this.signatureDescriptionField;
            }
            set {
                this.signatureDescriptionField = value;
                NotifyOfPropertyChange("signatureDescription");
            }
        }

        public string statusDescription {
            get {
                return this.statusDescriptionField;
            }
            set {
                this.statusDescriptionField = value;
                NotifyOfPropertyChange("statusDescription");
            }
        }

        public string subAxeDescription {
            get {
                return this.subAxeDescriptionField;
            }
            set {
                this.subAxeDescriptionField = value;
                NotifyOfPropertyChange("subAxeDescription");
            }
        }

        public string subBrandDescription {
            get {
                return this.subBrandDescriptionField;
            }
            set {
                this.subBrandDescriptionField = value;
                NotifyOfPropertyChange("subBrandDescription");
            }
        }

        public string subFranchiseDescription {
            get {
                return this.subFranchiseDescriptionField;
            }
            set {
                this.subFranchiseDescriptionField = value;
                NotifyOfPropertyChange("subFranchiseDescription");
            }
        }

        /// <summary>
        /// Copy Item Detail DTO to Item Detail VO to save in db
        /// </summary>
        /// <returns>Item data to save to db</returns>
        public itemDetailVO PutItemDetailVO() {
            LogUtil.WriteLog("BEGIN PutItemDetailVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);

            // The VO is built fresh on every call, so changes made to it afterward do not flow
            // back into this DTO.
            itemDetailVO retVal = new itemDetailVO();
            retVal.itemId = this.itemId;
            retVal.baseSellOutGroup = this.baseSellOutGroup;
            retVal.abcIndicator = this.abcIndicator;
            retVal.axeCode = this.axeCode;
            retVal.axeDescription = this.axeDescription;
            retVal.barcodeReprintDate = this.barcodeReprintDate;
            retVal.baseUom = this.baseUom;
            retVal.baseUomDescription = this.baseUomDescription;
            retVal.brandCode = this.brandCode;
            retVal.brandDescription = this.brandDescription;
            retVal.categoryCode = this.categoryCode;
            retVal.categoryDescription = this.categoryDescription;
            retVal.countryOrg = this.countryOrg;
            retVal.currentPrice = this.currentPrice;
            retVal.defaultMaxQty = this.defaultMaxQty;
            // In XmlSerializer-style proxies, a value member with a companion Specified flag is
            // serialized only when the flag is true, so this sends defaultMaxQty even when it is
            // 0.
            retVal.defaultMaxQtySpecified = true;
            retVal.defaultMinQty = this.defaultMinQty;
            retVal.defaultMinQtySpecified = true;
            retVal.description = this.description;
            retVal.franchiseCode = this.franchiseCode;
            retVal.franchiseDescription = this.franchiseDescription;
            retVal.functionCode = this.functionCode;
            retVal.functionDescription = this.functionDescription;
            retVal.imagePath1 = this.imagePath1;
            retVal.itemNameEn = this.itemNameEn;
            retVal.itemNameVn = this.itemNameVn;
            retVal.itemStatus = this.itemStatus;
            retVal.itemType = this.itemType;
            retVal.lastExportDate = this.lastExportDate;
            // lastExportDate is marked as specified no matter what value it holds, so a default
            // date is sent rather than omitted.
            retVal.lastExportDateSpecified = true;
            retVal.materialType = this.materialType;
            retVal.note = this.note;
            retVal.nuanceCode = this.nuanceCode;
            retVal.nuanceDescription = this.nuanceDescription;
            retVal.elredexCode = this.elredexCode;
            retVal.productClass = this.productClass;
            retVal.referenceCode = this.referenceCode;
            retVal.referenceDescription = this.referenceDescription;
            retVal.statusDescription = this.statusDescription;
            retVal.subAxeCode = this.subAxeCode;
            retVal.subAxeDescription = this.subAxeDescription;
            retVal.subBrandDescription = this.subBrandDescription;
            retVal.subFranchiseCode = this.subFranchiseCode;
            retVal.subFranchiseDescription = this.subFranchiseDescription;
            retVal.upc = this.upc;
            retVal.sku = this.sku;
            retVal.volumeUnit = this.volumeUnit;
            retVal.weightUnit = this.weightUnit;
            // Marking itemId as specified sends it even when it is 0.
            retVal.itemIdSpecified = true;
            retVal.sku = this.sku;
            retVal.itemType = this.itemType;
            retVal.itemTypeSpecified = true;
            // The save date is not taken from the DTO. It is stamped with DateTime.Today, which is
            // the local date with a midnight time, so two saves on the same day record the same
            // value.
            retVal.updateDate = DateTime.Today;
            retVal.updateDateSpecified = true;
            retVal.volume = this.volume;
            retVal.volumeSpecified = true;
            retVal.weight = this.weight;
            retVal.weightSpecified = true;

            // When ItemIngredient is null, itemIngredientVOs is left at its default. When it is
            // empty, it becomes a zero-length array. Otherwise the array is sized to Count and
            // filled in enumeration order; for example, three ingredients fill indexes 0, 1 and 2.
            if (this.ItemIngredient != null) {
                retVal.itemIngredientVOs = new BriviRen.WSProxy.WcfCatalogService.itemIngredientVO[this.ItemIngredient.Count];
                int count = 0;
                foreach (ItemIngredientDTO item in this.ItemIngredient) {
                    retVal.itemIngredientVOs[count] = item.PutItemIngredientVO();
                    count++;
                }
            }
            // Reorder points follow the same rule as ingredients: null leaves the array unset, and
            // otherwise each child converts itself through PutReoderPointsVO into the next slot.
            if (this.ReorderPoint != null) {
                retVal.reorderPointVOs = new BriviRen.WSProxy.WcfCatalogService.reorderPointsVO[this.ReorderPoint.Count];
                int count = 0;
                foreach (ReorderPointsDTO item in this.ReorderPoint) {
                    retVal.reorderPointVOs[count] = item.PutReoderPointsVO();
                    count++;
                }
            }

            // The END entry is written only on success, because an exception from a child
            // conversion skips it.
            LogUtil.WriteLog("END PutItemDetailVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return retVal;
        }

        /// <summary>
        /// Copy Item Detail VO to Item Detail DTO to show on View
        /// </summary>
        /// <param name="item">data got from db</param>
        public void GetDataFromItemDetailVO(itemDetailVO item,
            BriviRen.WSProxy.WcfMasterDataService.categoryVO[] IngredientsList,
            BindableCollection<inventoryVO> InventoryList,
            BindableCollection<string> BaseSellOutList,
            BindableCollection<string> ProductClassList,
            BindableCollection<string> VolumeUnitList,
            BindableCollection<string> WeightUnitList) {
            // item and the four string lookup lists must not be null. item is dereferenced at
            // once, and calling Where on a null list throws. IngredientsList and InventoryList are
            // only passed through, and only when the VO carries children.
            LogUtil.WriteLog("BEGIN GetDataFromItemDetailVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);

            // The Specified flags on the VO are not read, so a value the service left unspecified
            // arrives as that member's default.
            this.itemId = item.itemId;
            // The stored value is the list's own matching entry, or null when nothing matches, so
            // a value missing from the list clears the field. The comparison uses string.Equals,
            // which is ordinal and case-sensitive: with a list of "A" and "B", a VO value of "b"
            // gives null. A null entry in the list would throw here.
            this.baseSellOutGroup = BaseSellOutList.Where(x => x.Equals(item.baseSellOutGroup)).FirstOrDefault();
            this.abcIndicator = item.abcIndicator;
            this.axeCode = item.axeCode;
            this.axeDescription = item.axeDescription;
            this.barcodeReprintDate = item.barcodeReprintDate;
            this.baseUom = item.baseUom;
            this.baseUomDescription = item.baseUomDescription;
            this.brandCode = item.brandCode;
            this.brandDescription = item.brandDescription;
            this.categoryCode = item.categoryCode;
            this.categoryDescription = item.categoryDescription;
            this.countryOrg = item.countryOrg;
            // currentPrice is taken as-is from the VO, just as PutItemDetailVO sends it back
            // unchanged.
            this.currentPrice = item.currentPrice;
            this.defaultMaxQty = item.defaultMaxQty;
            this.defaultMinQty = item.defaultMinQty;
            this.description = item.description;
            this.franchiseCode = item.franchiseCode;
            this.franchiseDescription = item.franchiseDescription;
            this.functionCode = item.functionCode;
            this.functionDescription = item.functionDescription;
            this.imagePath1 = item.imagePath1;
            this.itemNameEn = item.itemNameEn;
            this.itemNameVn = item.itemNameVn;
            this.itemStatus = item.itemStatus;
            this.itemType = item.itemType;
            this.lastExportDate = item.lastExportDate;
            this.materialType = item.materialType;
            this.note = item.note;
            this.nuanceCode = item.nuanceCode;
            this.nuanceDescription = item.nuanceDescription;
            this.elredexCode = item.elredexCode;
            // productClass is resolved against ProductClassList with the same exact-match rule, so
            // an unknown class becomes null.
            this.productClass = ProductClassList.Where(x => x.Equals(item.productClass)).FirstOrDefault();
            this.referenceCode = item.referenceCode;
            this.referenceDescription = item.referenceDescription;
            this.statusDescription = item.statusDescription;
            this.subAxeCode = item.subAxeCode;
            this.subAxeDescription = item.subAxeDescription;
            this.subBrandDescription = item.subBrandDescription;
            this.subFranchiseCode = item.subFranchiseCode;
            this.subFranchiseDescription = item.subFranchiseDescription;
            this.upc = item.upc;
            this.sku = item.sku;
            this.itemType = item.itemType;
            this.weight = item.weight;
            // Both unit fields are resolved against their own lists, while the weight and volume
            // numbers are copied directly. A unit missing from its list therefore leaves a number
            // with a null unit.
            this.weightUnit = WeightUnitList.Where(x => x.Equals(item.weightUnit)).FirstOrDefault();
            this.volumeUnit = VolumeUnitList.Where(x => x.Equals(item.volumeUnit)).FirstOrDefault();
            this.volume = item.volume;

            // New collections replace the old ones on every call, so loading twice does not append
            // to earlier children. When the VO has no children, the result is an empty collection
            // rather than null, unlike the null check in PutItemDetailVO.
            this.ItemIngredient = new BindableCollection<ItemIngredientDTO>();
            if (item.itemIngredientVOs != null) {
                // Apply runs the action for each element of the array in order. Each child fills
                // itself from its VO using IngredientsList, and is then added in the same order as
                // the array.
                item.itemIngredientVOs.Apply(x => {
                    ItemIngredientDTO itemDTO = new ItemIngredientDTO();
                    itemDTO.GetDataFromItemIngredientVO(x, IngredientsList);
                    this.ItemIngredient.Add(itemDTO);
                });
            }

            this.ReorderPoint = new BindableCollection<ReorderPointsDTO>();
            if (item.reorderPointVOs != null) {
                // Each reorder point is converted with InventoryList, and the results keep the
                // order of reorderPointVOs.
                item.reorderPointVOs.Apply(x => {
                    ReorderPointsDTO reorderPointsDTO = new ReorderPointsDTO();
                    reorderPointsDTO.GetDataFromReorderPointVO(x, InventoryList);
                    this.ReorderPoint.Add(reorderPointsDTO);
                });
            }

            // As in PutItemDetailVO, this END entry is reached only if no conversion above throws.
            LogUtil.WriteLog("END GetDataFromItemDetailVO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
    }

}
