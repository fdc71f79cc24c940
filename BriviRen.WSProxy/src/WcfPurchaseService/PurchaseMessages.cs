#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPurchaseService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceiptItems", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceiptItems {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria;
        
        public countReceiptItems() {
        }
        
        public countReceiptItems(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceiptItemsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceiptItemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countReceiptItemsResponse() {
        }
        
        public countReceiptItemsResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0;
        
        public convertToPurchaseOrder() {
        }
        
        public convertToPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToPurchaseOrderResponse {
        
        public convertToPurchaseOrderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getVariance() {
        }
        
        public getVariance(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getVarianceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO @return;
        
        public getVarianceResponse() {
        }
        
        public getVarianceResponse(BriviRen.WSProxy.WcfPurchaseService.varianceVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO;
        
        public updateVariance() {
        }
        
        public updateVariance(BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO) {
            this.VarianceVO = VarianceVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateVarianceResponse {
        
        public updateVarianceResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countASN", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countASN {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria;
        
        public countASN() {
        }
        
        public countASN(BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countASNResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countASNResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countASNResponse() {
        }
        
        public countASNResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrders", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrders {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] ids;
        
        public deletePurchaseOrders() {
        }
        
        public deletePurchaseOrders(long[] ids) {
            this.ids = ids;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrdersResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrdersResponse {
        
        public deletePurchaseOrdersResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO;
        
        public updatePoRequest() {
        }
        
        public updatePoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            this.PoRequestVO = PoRequestVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePoRequestResponse {
        
        public updatePoRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importPurchaseOrder() {
        }
        
        public importPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPurchaseOrderResponse {
        
        public importPurchaseOrderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMatchedVariances", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getMatchedVariances {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string brandCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long replenishId;
        
        public getMatchedVariances() {
        }
        
        public getMatchedVariances(string brandCode, long replenishId) {
            this.brandCode = brandCode;
            this.replenishId = replenishId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMatchedVariancesResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getMatchedVariancesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] @return;
        
        public getMatchedVariancesResponse() {
        }
        
        public getMatchedVariancesResponse(BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria;
        
        public searchPurchaseOrder() {
        }
        
        public searchPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPurchaseOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] @return;
        
        public searchPurchaseOrderResponse() {
        }
        
        public searchPurchaseOrderResponse(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO;
        
        public countReplenishmentProgram() {
        }
        
        public countReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO) {
            this.ProgramSCO = ProgramSCO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countReplenishmentProgramResponse() {
        }
        
        public countReplenishmentProgramResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO;
        
        public searchVariance() {
        }
        
        public searchVariance(BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO) {
            this.VarianceSCO = VarianceSCO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchVarianceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO[] @return;
        
        public searchVarianceResponse() {
        }
        
        public searchVarianceResponse(BriviRen.WSProxy.WcfPurchaseService.varianceVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoPlanningByVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoPlanningByVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        public getPoPlanningByVariance() {
        }
        
        public getPoPlanningByVariance(long arg0, string arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoPlanningByVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoPlanningByVarianceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO @return;
        
        public getPoPlanningByVarianceResponse() {
        }
        
        public getPoPlanningByVarianceResponse(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria;
        
        public countPurchaseOrder() {
        }
        
        public countPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPurchaseOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPurchaseOrderResponse() {
        }
        
        public countPurchaseOrderResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getReplenishmentProgram() {
        }
        
        public getReplenishmentProgram(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO @return;
        
        public getReplenishmentProgramResponse() {
        }
        
        public getReplenishmentProgramResponse(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getPoPlanning() {
        }
        
        public getPoPlanning(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoPlanningResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO @return;
        
        public getPoPlanningResponse() {
        }
        
        public getPoPlanningResponse(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePurchaseOrderItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePurchaseOrderItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("purchaseOrderId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderDetailVO[] purchaseOrderId;
        
        public updatePurchaseOrderItem() {
        }
        
        public updatePurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderDetailVO[] purchaseOrderId) {
            this.purchaseOrderId = purchaseOrderId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePurchaseOrderItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePurchaseOrderItemResponse {
        
        public updatePurchaseOrderItemResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deleteReplenishmentProgram() {
        }
        
        public deleteReplenishmentProgram(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteReplenishmentProgramResponse {
        
        public deleteReplenishmentProgramResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addGoodsReceipt", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addGoodsReceipt {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO goodsReceipt;
        
        public addGoodsReceipt() {
        }
        
        public addGoodsReceipt(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO goodsReceipt) {
            this.goodsReceipt = goodsReceipt;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addGoodsReceiptResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addGoodsReceiptResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO @return;
        
        public addGoodsReceiptResponse() {
        }
        
        public addGoodsReceiptResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deleteVariance() {
        }
        
        public deleteVariance(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVarianceResponse {
        
        public deleteVarianceResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO;
        
        public addReplenishmentProgram() {
        }
        
        public addReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            this.ReplenishmentProgramVO = ReplenishmentProgramVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addReplenishmentProgramResponse() {
        }
        
        public addReplenishmentProgramResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria;
        
        public countPoRequest() {
        }
        
        public countPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPoRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPoRequestResponse() {
        }
        
        public countPoRequestResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deletePoRequest() {
        }
        
        public deletePoRequest(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePoRequestResponse {
        
        public deletePoRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="savePOs", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class savePOs {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("arg0", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] arg0;
        
        public savePOs() {
        }
        
        public savePOs(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO[] arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="savePOsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class savePOsResponse {
        
        public savePOsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO purchaseOrder;
        
        public updatePurchaseOrder() {
        }
        
        public updatePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO purchaseOrder) {
            this.purchaseOrder = purchaseOrder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePurchaseOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile @return;
        
        public updatePurchaseOrderResponse() {
        }
        
        public updatePurchaseOrderResponse(BriviRen.WSProxy.WcfPurchaseService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO;
        
        public countVariance() {
        }
        
        public countVariance(BriviRen.WSProxy.WcfPurchaseService.varianceSCO VarianceSCO) {
            this.VarianceSCO = VarianceSCO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countVarianceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countVarianceResponse() {
        }
        
        public countVarianceResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="savePoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class savePoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO;
        
        public savePoRequest() {
        }
        
        public savePoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            this.PoRequestVO = PoRequestVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="savePoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class savePoRequestResponse {
        
        public savePoRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO;
        
        public searchReplenishmentProgram() {
        }
        
        public searchReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramSCO ProgramSCO) {
            this.ProgramSCO = ProgramSCO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO[] @return;
        
        public searchReplenishmentProgramResponse() {
        }
        
        public searchReplenishmentProgramResponse(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO;
        
        public addPoRequest() {
        }
        
        public addPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestVO PoRequestVO) {
            this.PoRequestVO = PoRequestVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPoRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addPoRequestResponse() {
        }
        
        public addPoRequestResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDetailItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getDetailItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        public getDetailItem() {
        }
        
        public getDetailItem(string arg0, string arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDetailItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getDetailItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestDetailVO @return;
        
        public getDetailItemResponse() {
        }
        
        public getDetailItemResponse(BriviRen.WSProxy.WcfPurchaseService.poRequestDetailVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateGRFromFile", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateGRFromFile {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("items", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.grImportItemVO[] items;
        
        public generateGRFromFile() {
        }
        
        public generateGRFromFile(BriviRen.WSProxy.WcfPurchaseService.grImportItemVO[] items) {
            this.items = items;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateGRFromFileResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateGRFromFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return;
        
        public generateGRFromFileResponse() {
        }
        
        public generateGRFromFileResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getPurchaseOrder() {
        }
        
        public getPurchaseOrder(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPurchaseOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO @return;
        
        public getPurchaseOrderResponse() {
        }
        
        public getPurchaseOrderResponse(BriviRen.WSProxy.WcfPurchaseService.purchaseOrderVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importReceipts", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importReceipts {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importReceipts() {
        }
        
        public importReceipts(BriviRen.WSProxy.WcfPurchaseService.dataFile file, long jobId) {
            this.file = file;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importReceiptsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importReceiptsResponse {
        
        public importReceiptsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importASN", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importASN {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importASN() {
        }
        
        public importASN(BriviRen.WSProxy.WcfPurchaseService.dataFile file, long jobId) {
            this.file = file;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importASNResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importASNResponse {
        
        public importASNResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceipts", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceipts {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria;
        
        public countReceipts() {
        }
        
        public countReceipts(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceiptsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceiptsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countReceiptsResponse() {
        }
        
        public countReceiptsResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSitMapping", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getSitMapping {
        
        public getSitMapping() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSitMappingResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getSitMappingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.sitVO[] @return;
        
        public getSitMappingResponse() {
        }
        
        public getSitMappingResponse(BriviRen.WSProxy.WcfPurchaseService.sitVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToMultiPurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToMultiPurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal arg1;
        
        public convertToMultiPurchaseOrder() {
        }
        
        public convertToMultiPurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.poRequestVO arg0, decimal arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToMultiPurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToMultiPurchaseOrderResponse {
        
        public convertToMultiPurchaseOrderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.itemSCO arg0;
        
        public searchItem() {
        }
        
        public searchItem(BriviRen.WSProxy.WcfPurchaseService.itemSCO arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.itemDetailVO[] @return;
        
        public searchItemResponse() {
        }
        
        public searchItemResponse(BriviRen.WSProxy.WcfPurchaseService.itemDetailVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="refreshRational", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class refreshRational {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("arg2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] arg2;
        
        public refreshRational() {
        }
        
        public refreshRational(long arg0, string arg1, long[] arg2) {
            this.arg0 = arg0;
            this.arg1 = arg1;
            this.arg2 = arg2;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="refreshRationalResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class refreshRationalResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] @return;
        
        public refreshRationalResponse() {
        }
        
        public refreshRationalResponse(BriviRen.WSProxy.WcfPurchaseService.ppItemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteGoodsReceipt", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteGoodsReceipt {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;
        
        public deleteGoodsReceipt() {
        }
        
        public deleteGoodsReceipt(string arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteGoodsReceiptResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteGoodsReceiptResponse {
        
        public deleteGoodsReceiptResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getGoodsReceipt", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getGoodsReceipt {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getGoodsReceipt() {
        }
        
        public getGoodsReceipt(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getGoodsReceiptResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getGoodsReceiptResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO @return;
        
        public getGoodsReceiptResponse() {
        }
        
        public getGoodsReceiptResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deletePurchaseOrder() {
        }
        
        public deletePurchaseOrder(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrderResponse {
        
        public deletePurchaseOrderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDONoList", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getDONoList {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arg1;
        
        public getDONoList() {
        }
        
        public getDONoList(string arg0, int arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDONoListResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getDONoListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
        
        public getDONoListResponse() {
        }
        
        public getDONoListResponse(string[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importSitMapping", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importSitMapping {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("arg0", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.sitVO[] arg0;
        
        public importSitMapping() {
        }
        
        public importSitMapping(BriviRen.WSProxy.WcfPurchaseService.sitVO[] arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importSitMappingResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importSitMappingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return;
        
        public importSitMappingResponse() {
        }
        
        public importSitMappingResponse(BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO;
        
        public updateReplenishmentProgram() {
        }
        
        public updateReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            this.ReplenishmentProgramVO = ReplenishmentProgramVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updateReplenishmentProgramResponse {
        
        public updateReplenishmentProgramResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getGoodsReceiptInfoForDiscrepancyReport", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getGoodsReceiptInfoForDiscrepancyReport {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getGoodsReceiptInfoForDiscrepancyReport() {
        }
        
        public getGoodsReceiptInfoForDiscrepancyReport(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getGoodsReceiptInfoForDiscrepancyReportResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getGoodsReceiptInfoForDiscrepancyReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptDiscrepancyReportVO[] @return;
        
        public getGoodsReceiptInfoForDiscrepancyReportResponse() {
        }
        
        public getGoodsReceiptInfoForDiscrepancyReportResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptDiscrepancyReportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importDKSHShipment", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importDKSHShipment {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg1;
        
        public importDKSHShipment() {
        }
        
        public importDKSHShipment(BriviRen.WSProxy.WcfPurchaseService.dataFile arg0, long arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importDKSHShipmentResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importDKSHShipmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return;
        
        public importDKSHShipmentResponse() {
        }
        
        public importDKSHShipmentResponse(BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria;
        
        public searchPoRequest() {
        }
        
        public searchPoRequest(BriviRen.WSProxy.WcfPurchaseService.poRequestSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPoRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO[] @return;
        
        public searchPoRequestResponse() {
        }
        
        public searchPoRequestResponse(BriviRen.WSProxy.WcfPurchaseService.poRequestVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="previewReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class previewReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO;
        
        public previewReplenishmentProgram() {
        }
        
        public previewReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            this.ReplenishmentProgramVO = ReplenishmentProgramVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="previewReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class previewReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile @return;
        
        public previewReplenishmentProgramResponse() {
        }
        
        public previewReplenishmentProgramResponse(BriviRen.WSProxy.WcfPurchaseService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReceiptItems", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReceiptItems {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria;
        
        public searchReceiptItems() {
        }
        
        public searchReceiptItems(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReceiptItemsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReceiptItemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return;
        
        public searchReceiptItemsResponse() {
        }
        
        public searchReceiptItemsResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateGRFromAsn", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateGRFromAsn {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("asnNo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] asnNo;
        
        public generateGRFromAsn() {
        }
        
        public generateGRFromAsn(string[] asnNo) {
            this.asnNo = asnNo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateGRFromAsnResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateGRFromAsnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return;
        
        public generateGRFromAsnResponse() {
        }
        
        public generateGRFromAsnResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptItemVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="appendPurchaseOrderItem", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class appendPurchaseOrderItem {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long purchaseOrderId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public appendPurchaseOrderItem() {
        }
        
        public appendPurchaseOrderItem(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long purchaseOrderId, long jobId) {
            this.dataFile = dataFile;
            this.purchaseOrderId = purchaseOrderId;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="appendPurchaseOrderItemResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class appendPurchaseOrderItemResponse {
        
        public appendPurchaseOrderItemResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getPoRequest() {
        }
        
        public getPoRequest(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPoRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPoRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poRequestVO @return;
        
        public getPoRequestResponse() {
        }
        
        public getPoRequestResponse(BriviRen.WSProxy.WcfPurchaseService.poRequestVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importMGoodsReceipts", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importMGoodsReceipts {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg1;
        
        public importMGoodsReceipts() {
        }
        
        public importMGoodsReceipts(BriviRen.WSProxy.WcfPurchaseService.dataFile arg0, long arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importMGoodsReceiptsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importMGoodsReceiptsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return;
        
        public importMGoodsReceiptsResponse() {
        }
        
        public importMGoodsReceiptsResponse(BriviRen.WSProxy.WcfPurchaseService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReceipts", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReceipts {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria;
        
        public searchReceipts() {
        }
        
        public searchReceipts(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchReceiptsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchReceiptsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO[] @return;
        
        public searchReceiptsResponse() {
        }
        
        public searchReceiptsResponse(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calAmso", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class calAmso {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("arg1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] arg1;
        
        public calAmso() {
        }
        
        public calAmso(int arg0, string[] arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calAmsoResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class calAmsoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal @return;
        
        public calAmsoResponse() {
        }
        
        public calAmsoResponse(decimal @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToPurchaseRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToPurchaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO arg0;
        
        public convertToPurchaseRequest() {
        }
        
        public convertToPurchaseRequest(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="convertToPurchaseRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class convertToPurchaseRequestResponse {
        
        public convertToPurchaseRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="runReplenishmentProgram", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class runReplenishmentProgram {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO;
        
        public runReplenishmentProgram() {
        }
        
        public runReplenishmentProgram(BriviRen.WSProxy.WcfPurchaseService.replenishmentProgramVO ReplenishmentProgramVO) {
            this.ReplenishmentProgramVO = ReplenishmentProgramVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="runReplenishmentProgramResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class runReplenishmentProgramResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public runReplenishmentProgramResponse() {
        }
        
        public runReplenishmentProgramResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrderDetail", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrderDetail {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;
        
        public deletePurchaseOrderDetail() {
        }
        
        public deletePurchaseOrderDetail(long arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePurchaseOrderDetailResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePurchaseOrderDetailResponse {
        
        public deletePurchaseOrderDetailResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calSit", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class calSit {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("arg0", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] arg0;
        
        public calSit() {
        }
        
        public calSit(string[] arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calSitResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class calSitResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal @return;
        
        public calSitResponse() {
        }
        
        public calSitResponse(decimal @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchASN", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchASN {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria;
        
        public searchASN() {
        }
        
        public searchASN(BriviRen.WSProxy.WcfPurchaseService.asnSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchASNResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchASNResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.asnVO[] @return;
        
        public searchASNResponse() {
        }
        
        public searchASNResponse(BriviRen.WSProxy.WcfPurchaseService.asnVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteASN", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteASN {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] ids;
        
        public deleteASN() {
        }
        
        public deleteASN(long[] ids) {
            this.ids = ids;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteASNResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteASNResponse {
        
        public deleteASNResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getASN", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getASN {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getASN() {
        }
        
        public getASN(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getASNResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getASNResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.asnVO @return;
        
        public getASNResponse() {
        }
        
        public getASNResponse(BriviRen.WSProxy.WcfPurchaseService.asnVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceivedQty", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceivedQty {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO arg0;
        
        public countReceivedQty() {
        }
        
        public countReceivedQty(BriviRen.WSProxy.WcfPurchaseService.goodsReceiptSCO arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countReceivedQtyResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countReceivedQtyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal @return;
        
        public countReceivedQtyResponse() {
        }
        
        public countReceivedQtyResponse(decimal @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="replacePurchaseOrder", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class replacePurchaseOrder {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long purchaseOrderId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public replacePurchaseOrder() {
        }
        
        public replacePurchaseOrder(BriviRen.WSProxy.WcfPurchaseService.dataFile dataFile, long purchaseOrderId, long jobId) {
            this.dataFile = dataFile;
            this.purchaseOrderId = purchaseOrderId;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="replacePurchaseOrderResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class replacePurchaseOrderResponse {
        
        public replacePurchaseOrderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addVariance", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addVariance {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO;
        
        public addVariance() {
        }
        
        public addVariance(BriviRen.WSProxy.WcfPurchaseService.varianceVO VarianceVO) {
            this.VarianceVO = VarianceVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addVarianceResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addVarianceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addVarianceResponse() {
        }
        
        public addVarianceResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO;
        
        public addPoPlanning() {
        }
        
        public addPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO) {
            this.PoPlanningVO = PoPlanningVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPoPlanningResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addPoPlanningResponse() {
        }
        
        public addPoPlanningResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO;
        
        public updatePoPlanning() {
        }
        
        public updatePoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO PoPlanningVO) {
            this.PoPlanningVO = PoPlanningVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePoPlanningResponse {
        
        public updatePoPlanningResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria;
        
        public countPoPlanning() {
        }
        
        public countPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPoPlanningResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPoPlanningResponse() {
        }
        
        public countPoPlanningResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria;
        
        public searchPoPlanning() {
        }
        
        public searchPoPlanning(BriviRen.WSProxy.WcfPurchaseService.poPlanningSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPoPlanningResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPurchaseService.poPlanningVO[] @return;
        
        public searchPoPlanningResponse() {
        }
        
        public searchPoPlanningResponse(BriviRen.WSProxy.WcfPurchaseService.poPlanningVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePoPlanning", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePoPlanning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deletePoPlanning() {
        }
        
        public deletePoPlanning(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePoPlanningResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePoPlanningResponse {
        
        public deletePoPlanningResponse() {
        }
    }
}

#pragma warning restore 1591
