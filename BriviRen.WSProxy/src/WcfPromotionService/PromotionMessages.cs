#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPromotionService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotionAccordingSearchCondition", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotionAccordingSearchCondition {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria;
        
        public deletePromotionAccordingSearchCondition() {
        }
        
        public deletePromotionAccordingSearchCondition(BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotionAccordingSearchConditionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotionAccordingSearchConditionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool @return;
        
        public deletePromotionAccordingSearchConditionResponse() {
        }
        
        public deletePromotionAccordingSearchConditionResponse(bool @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria;
        
        public searchPromotion() {
        }
        
        public searchPromotion(BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchPromotionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO[] @return;
        
        public searchPromotionResponse() {
        }
        
        public searchPromotionResponse(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long voucherId;
        
        public deleteVoucher() {
        }
        
        public deleteVoucher(long voucherId) {
            this.voucherId = voucherId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVoucherResponse {
        
        public deleteVoucherResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class submitPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotionRuleVO;
        
        public submitPromotion() {
        }
        
        public submitPromotion(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotionRuleVO) {
            this.promotionRuleVO = promotionRuleVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class submitPromotionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.dataFile @return;
        
        public submitPromotionResponse() {
        }
        
        public submitPromotionResponse(BriviRen.WSProxy.WcfPromotionService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria;
        
        public countPromotion() {
        }
        
        public countPromotion(BriviRen.WSProxy.WcfPromotionService.promotionRuleSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countPromotionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countPromotionResponse() {
        }
        
        public countPromotionResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePromotionAllocated", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePromotionAllocated {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long promotionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.dataFile dataFile;
        
        public updatePromotionAllocated() {
        }
        
        public updatePromotionAllocated(long promotionId, BriviRen.WSProxy.WcfPromotionService.dataFile dataFile) {
            this.promotionId = promotionId;
            this.dataFile = dataFile;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePromotionAllocatedResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePromotionAllocatedResponse {
        
        public updatePromotionAllocatedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.dataFile dataFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long jobId;
        
        public importPromotion() {
        }
        
        public importPromotion(BriviRen.WSProxy.WcfPromotionService.dataFile dataFile, long jobId) {
            this.dataFile = dataFile;
            this.jobId = jobId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importPromotionResponse {
        
        public importPromotionResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherMasterVO voucherMasterVO;
        
        public generateVoucher() {
        }
        
        public generateVoucher(BriviRen.WSProxy.WcfPromotionService.voucherMasterVO voucherMasterVO) {
            this.voucherMasterVO = voucherMasterVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class generateVoucherResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherGiftVO[] @return;
        
        public generateVoucherResponse() {
        }
        
        public generateVoucherResponse(BriviRen.WSProxy.WcfPromotionService.voucherGiftVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class submitVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherMasterVO voucherMasterVO;
        
        public submitVoucher() {
        }
        
        public submitVoucher(BriviRen.WSProxy.WcfPromotionService.voucherMasterVO voucherMasterVO) {
            this.voucherMasterVO = voucherMasterVO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class submitVoucherResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.dataFile @return;
        
        public submitVoucherResponse() {
        }
        
        public submitVoucherResponse(BriviRen.WSProxy.WcfPromotionService.dataFile @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotion;
        
        public updatePromotion() {
        }
        
        public updatePromotion(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotion) {
            this.promotion = promotion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updatePromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class updatePromotionResponse {
        
        public updatePromotionResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVoucherRequest", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVoucherRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string voucherCode;
        
        public deleteVoucherRequest() {
        }
        
        public deleteVoucherRequest(string voucherCode) {
            this.voucherCode = voucherCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteVoucherRequestResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deleteVoucherRequestResponse {
        
        public deleteVoucherRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPromotionByCode", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPromotionByCode {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string code;
        
        public getPromotionByCode() {
        }
        
        public getPromotionByCode(string code) {
            this.code = code;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPromotionByCodeResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPromotionByCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO @return;
        
        public getPromotionByCodeResponse() {
        }
        
        public getPromotionByCodeResponse(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("couponGifts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherGiftVO[] couponGifts;
        
        public importVoucher() {
        }
        
        public importVoucher(BriviRen.WSProxy.WcfPromotionService.voucherGiftVO[] couponGifts) {
            this.couponGifts = couponGifts;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="importVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class importVoucherResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.errorImportVO[] @return;
        
        public importVoucherResponse() {
        }
        
        public importVoucherResponse(BriviRen.WSProxy.WcfPromotionService.errorImportVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherMasterSCO searchCriteria;
        
        public countVoucher() {
        }
        
        public countVoucher(BriviRen.WSProxy.WcfPromotionService.voucherMasterSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="countVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class countVoucherResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public countVoucherResponse() {
        }
        
        public countVoucherResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotions", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotions {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] ids;
        
        public deletePromotions() {
        }
        
        public deletePromotions(long[] ids) {
            this.ids = ids;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotionsResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotionsResponse {
        
        public deletePromotionsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public getPromotion() {
        }
        
        public getPromotion(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class getPromotionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO @return;
        
        public getPromotionResponse() {
        }
        
        public getPromotionResponse(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotion;
        
        public addPromotion() {
        }
        
        public addPromotion(BriviRen.WSProxy.WcfPromotionService.promotionRuleVO promotion) {
            this.promotion = promotion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addPromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class addPromotionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long @return;
        
        public addPromotionResponse() {
        }
        
        public addPromotionResponse(long @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchVoucher", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchVoucher {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherMasterSCO searchCriteria;
        
        public searchVoucher() {
        }
        
        public searchVoucher(BriviRen.WSProxy.WcfPromotionService.voucherMasterSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchVoucherResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class searchVoucherResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfPromotionService.voucherMasterVO[] @return;
        
        public searchVoucherResponse() {
        }
        
        public searchVoucherResponse(BriviRen.WSProxy.WcfPromotionService.voucherMasterVO[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotion", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotion {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        public deletePromotion() {
        }
        
        public deletePromotion(long id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deletePromotionResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class deletePromotionResponse {
        
        public deletePromotionResponse() {
        }
    }
}

#pragma warning restore 1591
