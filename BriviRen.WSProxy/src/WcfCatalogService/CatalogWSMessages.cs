#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfCatalogService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItemDetailBySku", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItemDetailBySku {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sku;
        
        public getItemDetailBySku() {
        }
        
        public getItemDetailBySku(string sku) {
            this.sku = sku;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItemDetailBySkuResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItemDetailBySkuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemDetailVO @return;
        
        public getItemDetailBySkuResponse() {
        }
        
        public getItemDetailBySkuResponse(BriviRen.WSProxy.WcfCatalogService.itemDetailVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteItems", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteItems {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] ids;
        
        public deleteItems() {
        }
        
        public deleteItems(long[] ids) {
            this.ids = ids;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteItemsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteItemsResponse {
        
        public deleteItemsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItemHistory", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItemHistory {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria;
        
        public countItemHistory() {
        }
        
        public countItemHistory(BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItemHistoryResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItemHistoryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countItemHistoryResponse() {
        }
        
        public countItemHistoryResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria;
        
        public searchItem() {
        }
        
        public searchItem(BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemDetailVO[] @return;
        
        public searchItemResponse() {
        }
        
        public searchItemResponse(BriviRen.WSProxy.WcfCatalogService.itemDetailVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItemInfo", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItemInfo {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("items", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemExternalInfoVO[] items;
        
        public importItemInfo() {
        }
        
        public importItemInfo(BriviRen.WSProxy.WcfCatalogService.itemExternalInfoVO[] items) {
            this.items = items;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItemInfoResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItemInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.errorImportVO[] @return;
        
        public importItemInfoResponse() {
        }
        
        public importItemInfoResponse(BriviRen.WSProxy.WcfCatalogService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importProductClass", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importProductClass {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importProductClass() {
        }
        
        public importProductClass(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importProductClassResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importProductClassResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile @return;
        
        public importProductClassResponse() {
        }
        
        public importProductClassResponse(BriviRen.WSProxy.WcfCatalogService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePrice", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePrice {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceVO price;
        
        public updatePrice() {
        }
        
        public updatePrice(BriviRen.WSProxy.WcfCatalogService.priceVO price) {
            this.price = price;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePriceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePriceResponse {
        
        public updatePriceResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deleteItem() {
        }
        
        public deleteItem(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteItemResponse {
        
        public deleteItemResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO item;
        
        public updateItem() {
        }
        
        public updateItem(BriviRen.WSProxy.WcfCatalogService.itemVO item) {
            this.item = item;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateItemResponse {
        
        public updateItemResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPrice", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPrice {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceVO price;
        
        public addPrice() {
        }
        
        public addPrice(BriviRen.WSProxy.WcfCatalogService.priceVO price) {
            this.price = price;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPriceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceVO @return;
        
        public addPriceResponse() {
        }
        
        public addPriceResponse(BriviRen.WSProxy.WcfCatalogService.priceVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrentPrice", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getCurrentPrice {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sku;
        
        public getCurrentPrice() {
        }
        
        public getCurrentPrice(string sku) {
            this.sku = sku;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrentPriceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getCurrentPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceVO @return;
        
        public getCurrentPriceResponse() {
        }
        
        public getCurrentPriceResponse(BriviRen.WSProxy.WcfCatalogService.priceVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemMapping", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemMapping {
        
        public searchItemMapping() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemMappingResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemMappingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] @return;
        
        public searchItemMappingResponse() {
        }
        
        public searchItemMappingResponse(BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRelatedServices", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getRelatedServices {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sku;
        
        public getRelatedServices() {
        }
        
        public getRelatedServices(string sku) {
            this.sku = sku;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRelatedServicesResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getRelatedServicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO[] @return;
        
        public getRelatedServicesResponse() {
        }
        
        public getRelatedServicesResponse(BriviRen.WSProxy.WcfCatalogService.itemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="exportProductClass", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class exportProductClass {
        
        public exportProductClass() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="exportProductClassResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class exportProductClassResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile @return;
        
        public exportProductClassResponse() {
        }
        
        public exportProductClassResponse(BriviRen.WSProxy.WcfCatalogService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItemByCode", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItemByCode {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string code;
        
        public getItemByCode() {
        }
        
        public getItemByCode(string code) {
            this.code = code;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItemByCodeResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItemByCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO @return;
        
        public getItemByCodeResponse() {
        }
        
        public getItemByCodeResponse(BriviRen.WSProxy.WcfCatalogService.itemVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItemMapping", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItemMapping {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("items", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] items;
        
        public importItemMapping() {
        }
        
        public importItemMapping(BriviRen.WSProxy.WcfCatalogService.itemMappingVO[] items) {
            this.items = items;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItemMappingResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItemMappingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.errorImportVO[] @return;
        
        public importItemMappingResponse() {
        }
        
        public importItemMappingResponse(BriviRen.WSProxy.WcfCatalogService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO item;
        
        public addItem() {
        }
        
        public addItem(BriviRen.WSProxy.WcfCatalogService.itemVO item) {
            this.item = item;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO @return;
        
        public addItemResponse() {
        }
        
        public addItemResponse(BriviRen.WSProxy.WcfCatalogService.itemVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemHistory", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemHistory {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria;
        
        public searchItemHistory() {
        }
        
        public searchItemHistory(BriviRen.WSProxy.WcfCatalogService.itemHistorySCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemHistoryResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemHistoryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemHistoryVO @return;
        
        public searchItemHistoryResponse() {
        }
        
        public searchItemHistoryResponse(BriviRen.WSProxy.WcfCatalogService.itemHistoryVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPriceRules", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPriceRules {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importPriceRules() {
        }
        
        public importPriceRules(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPriceRulesResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPriceRulesResponse {
        
        public importPriceRulesResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getItem() {
        }
        
        public getItem(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemVO @return;
        
        public getItemResponse() {
        }
        
        public getItemResponse(BriviRen.WSProxy.WcfCatalogService.itemVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria;
        
        public countItem() {
        }
        
        public countItem(BriviRen.WSProxy.WcfCatalogService.itemSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countItemResponse() {
        }
        
        public countItemResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPrice", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPrice {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria;
        
        public countPrice() {
        }
        
        public countPrice(BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPriceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPriceResponse() {
        }
        
        public countPriceResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItems", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItems {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importItems() {
        }
        
        public importItems(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importItemsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importItemsResponse {
        
        public importItemsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importMarketingPH", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importMarketingPH {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importMarketingPH() {
        }
        
        public importMarketingPH(BriviRen.WSProxy.WcfCatalogService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importMarketingPHResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importMarketingPHResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.dataFile @return;
        
        public importMarketingPHResponse() {
        }
        
        public importMarketingPHResponse(BriviRen.WSProxy.WcfCatalogService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPrice", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPrice {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria;
        
        public searchPrice() {
        }
        
        public searchPrice(BriviRen.WSProxy.WcfCatalogService.priceSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPriceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.priceVO[] @return;
        
        public searchPriceResponse() {
        }
        
        public searchPriceResponse(BriviRen.WSProxy.WcfCatalogService.priceVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSubstitutionRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchSubstitutionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria;
        
        public searchSubstitutionRequest() {
        }
        
        public searchSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSubstitutionRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchSubstitutionRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO[] @return;
        
        public searchSubstitutionRequestResponse() {
        }
        
        public searchSubstitutionRequestResponse(BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countSubstitutionRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countSubstitutionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria;
        
        public countSubstitutionRequest() {
        }
        
        public countSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countSubstitutionRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countSubstitutionRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countSubstitutionRequestResponse() {
        }
        
        public countSubstitutionRequestResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubstitutionRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getSubstitutionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getSubstitutionRequest() {
        }
        
        public getSubstitutionRequest(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubstitutionRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getSubstitutionRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO @return;
        
        public getSubstitutionRequestResponse() {
        }
        
        public getSubstitutionRequestResponse(BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveSubstitutionRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class saveSubstitutionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO request;
        
        public saveSubstitutionRequest() {
        }
        
        public saveSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.substitutionRequestVO request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveSubstitutionRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class saveSubstitutionRequestResponse {
        
        public saveSubstitutionRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteSubstitutionRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteSubstitutionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deleteSubstitutionRequest() {
        }
        
        public deleteSubstitutionRequest(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteSubstitutionRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteSubstitutionRequestResponse {
        
        public deleteSubstitutionRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemSubstitution", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemSubstitution {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria;
        
        public searchItemSubstitution() {
        }
        
        public searchItemSubstitution(BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemSubstitutionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemSubstitutionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemSubstitutionVO[] @return;
        
        public searchItemSubstitutionResponse() {
        }
        
        public searchItemSubstitutionResponse(BriviRen.WSProxy.WcfCatalogService.itemSubstitutionVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItemSubstitution", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItemSubstitution {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria;
        
        public countItemSubstitution() {
        }
        
        public countItemSubstitution(BriviRen.WSProxy.WcfCatalogService.itemSubstitutionSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countItemSubstitutionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countItemSubstitutionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countItemSubstitutionResponse() {
        }
        
        public countItemSubstitutionResponse(long @return) {
            this.@return = @return;
        }
    }
}

#pragma warning restore 1591
