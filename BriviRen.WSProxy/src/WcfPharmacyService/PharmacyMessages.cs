#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPharmacyService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCompetitor", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getCompetitor {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getCompetitor() {
        }
        
        public getCompetitor(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCompetitorResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getCompetitorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.competitorVO @return;
        
        public getCompetitorResponse() {
        }
        
        public getCompetitorResponse(BriviRen.WSProxy.WcfPharmacyService.competitorVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMSaleTargetFile", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getMSaleTargetFile {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long saleTargetId;
        
        public getMSaleTargetFile() {
        }
        
        public getMSaleTargetFile(long saleTargetId) {
            this.saleTargetId = saleTargetId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMSaleTargetFileResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getMSaleTargetFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.dataFile @return;
        
        public getMSaleTargetFileResponse() {
        }
        
        public getMSaleTargetFileResponse(BriviRen.WSProxy.WcfPharmacyService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countCompetitor", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countCompetitor {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.competitorSCO searchCriteria;
        
        public countCompetitor() {
        }
        
        public countCompetitor(BriviRen.WSProxy.WcfPharmacyService.competitorSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countCompetitorResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countCompetitorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countCompetitorResponse() {
        }
        
        public countCompetitorResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPOD", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class addPOD {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.podVO podVO;
        
        public addPOD() {
        }
        
        public addPOD(BriviRen.WSProxy.WcfPharmacyService.podVO podVO) {
            this.podVO = podVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPODResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class addPODResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addPODResponse() {
        }
        
        public addPODResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countSaleTarget", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countSaleTarget {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.saleTargetSCO searchCriteria;
        
        public countSaleTarget() {
        }
        
        public countSaleTarget(BriviRen.WSProxy.WcfPharmacyService.saleTargetSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countSaleTargetResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countSaleTargetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countSaleTargetResponse() {
        }
        
        public countSaleTargetResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteMSaleTarget", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deleteMSaleTarget {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;
        
        public deleteMSaleTarget() {
        }
        
        public deleteMSaleTarget(long arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteMSaleTargetResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deleteMSaleTargetResponse {
        
        public deleteMSaleTargetResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchCompetitor", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchCompetitor {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.competitorSCO searchCriteria;
        
        public searchCompetitor() {
        }
        
        public searchCompetitor(BriviRen.WSProxy.WcfPharmacyService.competitorSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchCompetitorResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchCompetitorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.competitorVO[] @return;
        
        public searchCompetitorResponse() {
        }
        
        public searchCompetitorResponse(BriviRen.WSProxy.WcfPharmacyService.competitorVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getInventoryLocations", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getInventoryLocations {
        
        public getInventoryLocations() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getInventoryLocationsResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class getInventoryLocationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.inventoryLocationVO[] @return;
        
        public getInventoryLocationsResponse() {
        }
        
        public getInventoryLocationsResponse(BriviRen.WSProxy.WcfPharmacyService.inventoryLocationVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importInventoryLocation", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class importInventoryLocation {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("arg0", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.inventoryLocationVO[] arg0;
        
        public importInventoryLocation() {
        }
        
        public importInventoryLocation(BriviRen.WSProxy.WcfPharmacyService.inventoryLocationVO[] arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importInventoryLocationResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class importInventoryLocationResponse {
        
        public importInventoryLocationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSaleTarget", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchSaleTarget {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.saleTargetSCO searchCriteria;
        
        public searchSaleTarget() {
        }
        
        public searchSaleTarget(BriviRen.WSProxy.WcfPharmacyService.saleTargetSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSaleTargetResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchSaleTargetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.mSaleTargetVO[] @return;
        
        public searchSaleTargetResponse() {
        }
        
        public searchSaleTargetResponse(BriviRen.WSProxy.WcfPharmacyService.mSaleTargetVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePodPhoto", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deletePodPhoto {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        public deletePodPhoto() {
        }
        
        public deletePodPhoto(int arg0, string arg1) {
            this.arg0 = arg0;
            this.arg1 = arg1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePodPhotoResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deletePodPhotoResponse {
        
        public deletePodPhotoResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchCustomer", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchCustomer {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.customerSCO searchCriteria;
        
        public searchCustomer() {
        }
        
        public searchCustomer(BriviRen.WSProxy.WcfPharmacyService.customerSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchCustomerResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchCustomerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.customerVO[] @return;
        
        public searchCustomerResponse() {
        }
        
        public searchCustomerResponse(BriviRen.WSProxy.WcfPharmacyService.customerVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCompetitor", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deleteCompetitor {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long arg0;
        
        public deleteCompetitor() {
        }
        
        public deleteCompetitor(long arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCompetitorResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deleteCompetitorResponse {
        
        public deleteCompetitorResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCompetitor", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateCompetitor {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.competitorVO competitorVO;
        
        public updateCompetitor() {
        }
        
        public updateCompetitor(BriviRen.WSProxy.WcfPharmacyService.competitorVO competitorVO) {
            this.competitorVO = competitorVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCompetitorResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateCompetitorResponse {
        
        public updateCompetitorResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchMobileResource", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchMobileResource {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.mobileResourceSCO arg0;
        
        public searchMobileResource() {
        }
        
        public searchMobileResource(BriviRen.WSProxy.WcfPharmacyService.mobileResourceSCO arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchMobileResourceResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchMobileResourceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.mobileResourceVO[] @return;
        
        public searchMobileResourceResponse() {
        }
        
        public searchMobileResourceResponse(BriviRen.WSProxy.WcfPharmacyService.mobileResourceVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addSurvey", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class addSurvey {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.surveyVO surveyVO;
        
        public addSurvey() {
        }
        
        public addSurvey(BriviRen.WSProxy.WcfPharmacyService.surveyVO surveyVO) {
            this.surveyVO = surveyVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addSurveyResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class addSurveyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addSurveyResponse() {
        }
        
        public addSurveyResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPod", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchPod {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.podSCO searchCriteria;
        
        public searchPod() {
        }
        
        public searchPod(BriviRen.WSProxy.WcfPharmacyService.podSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPodResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class searchPodResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.podVO[] @return;
        
        public searchPodResponse() {
        }
        
        public searchPodResponse(BriviRen.WSProxy.WcfPharmacyService.podVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateSurvey", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateSurvey {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.surveyVO surveyVO;
        
        public updateSurvey() {
        }
        
        public updateSurvey(BriviRen.WSProxy.WcfPharmacyService.surveyVO surveyVO) {
            this.surveyVO = surveyVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateSurveyResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateSurveyResponse {
        
        public updateSurveyResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPOD", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countPOD {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPharmacyService.podSCO searchCriteria;
        
        public countPOD() {
        }
        
        public countPOD(BriviRen.WSProxy.WcfPharmacyService.podSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPODResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class countPODResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPODResponse() {
        }
        
        public countPODResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePod", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deletePod {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int arg0;
        
        public deletePod() {
        }
        
        public deletePod(int arg0) {
            this.arg0 = arg0;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePodResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class deletePodResponse {
        
        public deletePodResponse() {
        }
    }
}

#pragma warning restore 1591
