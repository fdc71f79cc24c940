#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfCatalogService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CatalogWSClient : System.ServiceModel.ClientBase<BriviRen.WSProxy.WcfCatalogService.CatalogWS>, BriviRen.WSProxy.WcfCatalogService.CatalogWS {
        
        public CatalogWSClient() {
        }
        
        public CatalogWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CatalogWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CatalogWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CatalogWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getItemDetailBySkuResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getItemDetailBySku(BriviRen.WSProxy.WcfCatalogService.getItemDetailBySku request) {
            return base.Channel.getItemDetailBySku(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemDetailVO getItemDetailBySku(string sku) {
            BriviRen.WSProxy.WcfCatalogService.getItemDetailBySku inValue = new BriviRen.WSProxy.WcfCatalogService.getItemDetailBySku();
            inValue.sku = sku;
            BriviRen.WSProxy.WcfCatalogService.getItemDetailBySkuResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getItemDetailBySku(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.deleteItemsResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.deleteItems(BriviRen.WSProxy.WcfCatalogService.deleteItems request) {
            return base.Channel.deleteItems(request);
        }
        
        public void deleteItems(long[] ids) {
            BriviRen.WSProxy.WcfCatalogService.deleteItems inValue = new BriviRen.WSProxy.WcfCatalogService.deleteItems();
            inValue.ids = ids;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).deleteItems(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.countItemHistoryResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.countItemHistory(BriviRen.WSProxy.WcfCatalogService.countItemHistory request) {
            return base.Channel.countItemHistory(request);
        }
        
        public long countItemHistory(BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.countItemHistory inValue = new BriviRen.WSProxy.WcfCatalogService.countItemHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.countItemHistoryResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).countItemHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchItem(BriviRen.WSProxy.WcfCatalogService.searchItem request) {
            return base.Channel.searchItem(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemDetailVO[] searchItem(BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.searchItem inValue = new BriviRen.WSProxy.WcfCatalogService.searchItem();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.searchItemResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importItemInfoResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importItemInfo(BriviRen.WSProxy.WcfCatalogService.importItemInfo request) {
            return base.Channel.importItemInfo(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.errorImportVO[] importItemInfo(BriviRen.WSProxy.WcfCatalogService.itemExternalInfoVO[] items) {
            BriviRen.WSProxy.WcfCatalogService.importItemInfo inValue = new BriviRen.WSProxy.WcfCatalogService.importItemInfo();
            inValue.items = items;
            BriviRen.WSProxy.WcfCatalogService.importItemInfoResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importItemInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importProductClassResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importProductClass(BriviRen.WSProxy.WcfCatalogService.importProductClass request) {
            return base.Channel.importProductClass(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.dataFile importProductClass(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            BriviRen.WSProxy.WcfCatalogService.importProductClass inValue = new BriviRen.WSProxy.WcfCatalogService.importProductClass();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfCatalogService.importProductClassResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importProductClass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.updatePriceResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.updatePrice(BriviRen.WSProxy.WcfCatalogService.updatePrice request) {
            return base.Channel.updatePrice(request);
        }
        
        public void updatePrice(BriviRen.WSProxy.WcfCatalogService.priceVO price) {
            BriviRen.WSProxy.WcfCatalogService.updatePrice inValue = new BriviRen.WSProxy.WcfCatalogService.updatePrice();
            inValue.price = price;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).updatePrice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.deleteItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.deleteItem(BriviRen.WSProxy.WcfCatalogService.deleteItem request) {
            return base.Channel.deleteItem(request);
        }
        
        public void deleteItem(long id) {
            BriviRen.WSProxy.WcfCatalogService.deleteItem inValue = new BriviRen.WSProxy.WcfCatalogService.deleteItem();
            inValue.id = id;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).deleteItem(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.updateItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.updateItem(BriviRen.WSProxy.WcfCatalogService.updateItem request) {
            return base.Channel.updateItem(request);
        }
        
        public void updateItem(BriviRen.WSProxy.WcfCatalogService.itemVO item) {
            BriviRen.WSProxy.WcfCatalogService.updateItem inValue = new BriviRen.WSProxy.WcfCatalogService.updateItem();
            inValue.item = item;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).updateItem(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.addPriceResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.addPrice(BriviRen.WSProxy.WcfCatalogService.addPrice request) {
            return base.Channel.addPrice(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.priceVO addPrice(BriviRen.WSProxy.WcfCatalogService.priceVO price) {
            BriviRen.WSProxy.WcfCatalogService.addPrice inValue = new BriviRen.WSProxy.WcfCatalogService.addPrice();
            inValue.price = price;
            BriviRen.WSProxy.WcfCatalogService.addPriceResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).addPrice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getCurrentPriceResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getCurrentPrice(BriviRen.WSProxy.WcfCatalogService.getCurrentPrice request) {
            return base.Channel.getCurrentPrice(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.priceVO getCurrentPrice(string sku) {
            BriviRen.WSProxy.WcfCatalogService.getCurrentPrice inValue = new BriviRen.WSProxy.WcfCatalogService.getCurrentPrice();
            inValue.sku = sku;
            BriviRen.WSProxy.WcfCatalogService.getCurrentPriceResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getCurrentPrice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchItemMappingResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchItemMapping(BriviRen.WSProxy.WcfCatalogService.searchItemMapping request) {
            return base.Channel.searchItemMapping(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] searchItemMapping() {
            BriviRen.WSProxy.WcfCatalogService.searchItemMapping inValue = new BriviRen.WSProxy.WcfCatalogService.searchItemMapping();
            BriviRen.WSProxy.WcfCatalogService.searchItemMappingResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchItemMapping(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getRelatedServicesResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getRelatedServices(BriviRen.WSProxy.WcfCatalogService.getRelatedServices request) {
            return base.Channel.getRelatedServices(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemVO[] getRelatedServices(string sku) {
            BriviRen.WSProxy.WcfCatalogService.getRelatedServices inValue = new BriviRen.WSProxy.WcfCatalogService.getRelatedServices();
            inValue.sku = sku;
            BriviRen.WSProxy.WcfCatalogService.getRelatedServicesResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getRelatedServices(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.exportProductClassResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.exportProductClass(BriviRen.WSProxy.WcfCatalogService.exportProductClass request) {
            return base.Channel.exportProductClass(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.dataFile exportProductClass() {
            BriviRen.WSProxy.WcfCatalogService.exportProductClass inValue = new BriviRen.WSProxy.WcfCatalogService.exportProductClass();
            BriviRen.WSProxy.WcfCatalogService.exportProductClassResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).exportProductClass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getItemByCodeResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getItemByCode(BriviRen.WSProxy.WcfCatalogService.getItemByCode request) {
            return base.Channel.getItemByCode(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemVO getItemByCode(string code) {
            BriviRen.WSProxy.WcfCatalogService.getItemByCode inValue = new BriviRen.WSProxy.WcfCatalogService.getItemByCode();
            inValue.code = code;
            BriviRen.WSProxy.WcfCatalogService.getItemByCodeResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getItemByCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importItemMappingResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importItemMapping(BriviRen.WSProxy.WcfCatalogService.importItemMapping request) {
            return base.Channel.importItemMapping(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.errorImportVO[] importItemMapping(BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] items) {
            BriviRen.WSProxy.WcfCatalogService.importItemMapping inValue = new BriviRen.WSProxy.WcfCatalogService.importItemMapping();
            inValue.items = items;
            BriviRen.WSProxy.WcfCatalogService.importItemMappingResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importItemMapping(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.addItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.addItem(BriviRen.WSProxy.WcfCatalogService.addItem request) {
            return base.Channel.addItem(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemVO addItem(BriviRen.WSProxy.WcfCatalogService.itemVO item) {
            BriviRen.WSProxy.WcfCatalogService.addItem inValue = new BriviRen.WSProxy.WcfCatalogService.addItem();
            inValue.item = item;
            BriviRen.WSProxy.WcfCatalogService.addItemResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).addItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchItemHistoryResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchItemHistory(BriviRen.WSProxy.WcfCatalogService.searchItemHistory request) {
            return base.Channel.searchItemHistory(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemHistoryVO searchItemHistory(BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.searchItemHistory inValue = new BriviRen.WSProxy.WcfCatalogService.searchItemHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.searchItemHistoryResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchItemHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importPriceRulesResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importPriceRules(BriviRen.WSProxy.WcfCatalogService.importPriceRules request) {
            return base.Channel.importPriceRules(request);
        }
        
        public void importPriceRules(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            BriviRen.WSProxy.WcfCatalogService.importPriceRules inValue = new BriviRen.WSProxy.WcfCatalogService.importPriceRules();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importPriceRules(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getItem(BriviRen.WSProxy.WcfCatalogService.getItem request) {
            return base.Channel.getItem(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemVO getItem(long id) {
            BriviRen.WSProxy.WcfCatalogService.getItem inValue = new BriviRen.WSProxy.WcfCatalogService.getItem();
            inValue.id = id;
            BriviRen.WSProxy.WcfCatalogService.getItemResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.countItemResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.countItem(BriviRen.WSProxy.WcfCatalogService.countItem request) {
            return base.Channel.countItem(request);
        }
        
        public long countItem(BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.countItem inValue = new BriviRen.WSProxy.WcfCatalogService.countItem();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.countItemResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).countItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.countPriceResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.countPrice(BriviRen.WSProxy.WcfCatalogService.countPrice request) {
            return base.Channel.countPrice(request);
        }
        
        public long countPrice(BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.countPrice inValue = new BriviRen.WSProxy.WcfCatalogService.countPrice();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.countPriceResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).countPrice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importItemsResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importItems(BriviRen.WSProxy.WcfCatalogService.importItems request) {
            return base.Channel.importItems(request);
        }
        
        public void importItems(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            BriviRen.WSProxy.WcfCatalogService.importItems inValue = new BriviRen.WSProxy.WcfCatalogService.importItems();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importItems(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.importMarketingPHResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.importMarketingPH(BriviRen.WSProxy.WcfCatalogService.importMarketingPH request) {
            return base.Channel.importMarketingPH(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.dataFile importMarketingPH(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            BriviRen.WSProxy.WcfCatalogService.importMarketingPH inValue = new BriviRen.WSProxy.WcfCatalogService.importMarketingPH();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfCatalogService.importMarketingPHResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).importMarketingPH(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchPriceResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchPrice(BriviRen.WSProxy.WcfCatalogService.searchPrice request) {
            return base.Channel.searchPrice(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.priceVO[] searchPrice(BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.searchPrice inValue = new BriviRen.WSProxy.WcfCatalogService.searchPrice();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.searchPriceResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchPrice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequestResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequest request) {
            return base.Channel.searchSubstitutionRequest(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO[] searchSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequest inValue = new BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequest();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequestResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchSubstitutionRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequestResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.countSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequest request) {
            return base.Channel.countSubstitutionRequest(request);
        }
        
        public long countSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequest inValue = new BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequest();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequestResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).countSubstitutionRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequestResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.getSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequest request) {
            return base.Channel.getSubstitutionRequest(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO getSubstitutionRequest(long id) {
            BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequest inValue = new BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequest();
            inValue.id = id;
            BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequestResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).getSubstitutionRequest(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequestResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.saveSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequest request) {
            return base.Channel.saveSubstitutionRequest(request);
        }
        
        public void saveSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO request) {
            BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequest inValue = new BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequest();
            inValue.request = request;
            BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequestResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).saveSubstitutionRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequestResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.deleteSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequest request) {
            return base.Channel.deleteSubstitutionRequest(request);
        }
        
        public void deleteSubstitutionRequest(long id) {
            BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequest inValue = new BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequest();
            inValue.id = id;
            BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequestResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).deleteSubstitutionRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.searchItemSubstitutionResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.searchItemSubstitution(BriviRen.WSProxy.WcfCatalogService.searchItemSubstitution request) {
            return base.Channel.searchItemSubstitution(request);
        }
        
        public BriviRen.WSProxy.WcfCatalogService.itemSubstitutionVO[] searchItemSubstitution(BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.searchItemSubstitution inValue = new BriviRen.WSProxy.WcfCatalogService.searchItemSubstitution();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.searchItemSubstitutionResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).searchItemSubstitution(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCatalogService.countItemSubstitutionResponse BriviRen.WSProxy.WcfCatalogService.CatalogWS.countItemSubstitution(BriviRen.WSProxy.WcfCatalogService.countItemSubstitution request) {
            return base.Channel.countItemSubstitution(request);
        }
        
        public long countItemSubstitution(BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria) {
            BriviRen.WSProxy.WcfCatalogService.countItemSubstitution inValue = new BriviRen.WSProxy.WcfCatalogService.countItemSubstitution();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCatalogService.countItemSubstitutionResponse retVal = ((BriviRen.WSProxy.WcfCatalogService.CatalogWS)(this)).countItemSubstitution(inValue);
            return retVal.@return;
        }
    }
}

#pragma warning restore 1591
