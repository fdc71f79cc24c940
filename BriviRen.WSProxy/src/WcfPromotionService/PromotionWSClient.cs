namespace BriviRen.WSProxy.WcfPromotionService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PromotionWSClient : System.ServiceModel.ClientBase<PromotionWS>, PromotionWS {
        public PromotionWSClient() {
        }
        
        public PromotionWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PromotionWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PromotionWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PromotionWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePromotionAccordingSearchConditionResponse PromotionWS.deletePromotionAccordingSearchCondition(deletePromotionAccordingSearchCondition request) {
            return base.Channel.deletePromotionAccordingSearchCondition(request);
        }
        
        public bool deletePromotionAccordingSearchCondition(promotionRuleSCO searchCriteria) {
            deletePromotionAccordingSearchCondition inValue = new deletePromotionAccordingSearchCondition();
            inValue.searchCriteria = searchCriteria;
            deletePromotionAccordingSearchConditionResponse retVal = ((PromotionWS)(this)).deletePromotionAccordingSearchCondition(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchPromotionResponse PromotionWS.searchPromotion(searchPromotion request) {
            return base.Channel.searchPromotion(request);
        }
        
        public promotionRuleVO[] searchPromotion(promotionRuleSCO searchCriteria) {
            searchPromotion inValue = new searchPromotion();
            inValue.searchCriteria = searchCriteria;
            searchPromotionResponse retVal = ((PromotionWS)(this)).searchPromotion(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteVoucherResponse PromotionWS.deleteVoucher(deleteVoucher request) {
            return base.Channel.deleteVoucher(request);
        }
        
        public void deleteVoucher(long voucherId) {
            deleteVoucher inValue = new deleteVoucher();
            inValue.voucherId = voucherId;
            deleteVoucherResponse retVal = ((PromotionWS)(this)).deleteVoucher(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        submitPromotionResponse PromotionWS.submitPromotion(submitPromotion request) {
            return base.Channel.submitPromotion(request);
        }
        
        public dataFile submitPromotion(promotionRuleVO promotionRuleVO) {
            submitPromotion inValue = new submitPromotion();
            inValue.promotionRuleVO = promotionRuleVO;
            submitPromotionResponse retVal = ((PromotionWS)(this)).submitPromotion(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        countPromotionResponse PromotionWS.countPromotion(countPromotion request) {
            return base.Channel.countPromotion(request);
        }
        
        public long countPromotion(promotionRuleSCO searchCriteria) {
            countPromotion inValue = new countPromotion();
            inValue.searchCriteria = searchCriteria;
            countPromotionResponse retVal = ((PromotionWS)(this)).countPromotion(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updatePromotionAllocatedResponse PromotionWS.updatePromotionAllocated(updatePromotionAllocated request) {
            return base.Channel.updatePromotionAllocated(request);
        }
        
        public void updatePromotionAllocated(long promotionId, dataFile dataFile) {
            updatePromotionAllocated inValue = new updatePromotionAllocated();
            inValue.promotionId = promotionId;
            inValue.dataFile = dataFile;
            updatePromotionAllocatedResponse retVal = ((PromotionWS)(this)).updatePromotionAllocated(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        importPromotionResponse PromotionWS.importPromotion(importPromotion request) {
            return base.Channel.importPromotion(request);
        }
        
        public void importPromotion(dataFile dataFile, long jobId) {
            importPromotion inValue = new importPromotion();
            inValue.dataFile = dataFile;
            inValue.jobId = jobId;
            importPromotionResponse retVal = ((PromotionWS)(this)).importPromotion(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        generateVoucherResponse PromotionWS.generateVoucher(generateVoucher request) {
            return base.Channel.generateVoucher(request);
        }
        
        public voucherGiftVO[] generateVoucher(voucherMasterVO voucherMasterVO) {
            generateVoucher inValue = new generateVoucher();
            inValue.voucherMasterVO = voucherMasterVO;
            generateVoucherResponse retVal = ((PromotionWS)(this)).generateVoucher(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        submitVoucherResponse PromotionWS.submitVoucher(submitVoucher request) {
            return base.Channel.submitVoucher(request);
        }
        
        public dataFile submitVoucher(voucherMasterVO voucherMasterVO) {
            submitVoucher inValue = new submitVoucher();
            inValue.voucherMasterVO = voucherMasterVO;
            submitVoucherResponse retVal = ((PromotionWS)(this)).submitVoucher(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updatePromotionResponse PromotionWS.updatePromotion(updatePromotion request) {
            return base.Channel.updatePromotion(request);
        }
        
        public void updatePromotion(promotionRuleVO promotion) {
            updatePromotion inValue = new updatePromotion();
            inValue.promotion = promotion;
            updatePromotionResponse retVal = ((PromotionWS)(this)).updatePromotion(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteVoucherRequestResponse PromotionWS.deleteVoucherRequest(deleteVoucherRequest request) {
            return base.Channel.deleteVoucherRequest(request);
        }
        
        public void deleteVoucherRequest(string voucherCode) {
            deleteVoucherRequest inValue = new deleteVoucherRequest();
            inValue.voucherCode = voucherCode;
            deleteVoucherRequestResponse retVal = ((PromotionWS)(this)).deleteVoucherRequest(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getPromotionByCodeResponse PromotionWS.getPromotionByCode(getPromotionByCode request) {
            return base.Channel.getPromotionByCode(request);
        }
        
        public promotionRuleVO getPromotionByCode(string code) {
            getPromotionByCode inValue = new getPromotionByCode();
            inValue.code = code;
            getPromotionByCodeResponse retVal = ((PromotionWS)(this)).getPromotionByCode(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        importVoucherResponse PromotionWS.importVoucher(importVoucher request) {
            return base.Channel.importVoucher(request);
        }
        
        public errorImportVO[] importVoucher(voucherGiftVO[] couponGifts) {
            importVoucher inValue = new importVoucher();
            inValue.couponGifts = couponGifts;
            importVoucherResponse retVal = ((PromotionWS)(this)).importVoucher(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        countVoucherResponse PromotionWS.countVoucher(countVoucher request) {
            return base.Channel.countVoucher(request);
        }
        
        public long countVoucher(voucherMasterSCO searchCriteria) {
            countVoucher inValue = new countVoucher();
            inValue.searchCriteria = searchCriteria;
            countVoucherResponse retVal = ((PromotionWS)(this)).countVoucher(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePromotionsResponse PromotionWS.deletePromotions(deletePromotions request) {
            return base.Channel.deletePromotions(request);
        }
        
        public void deletePromotions(long[] ids) {
            deletePromotions inValue = new deletePromotions();
            inValue.ids = ids;
            deletePromotionsResponse retVal = ((PromotionWS)(this)).deletePromotions(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getPromotionResponse PromotionWS.getPromotion(getPromotion request) {
            return base.Channel.getPromotion(request);
        }
        
        public promotionRuleVO getPromotion(long id) {
            getPromotion inValue = new getPromotion();
            inValue.id = id;
            getPromotionResponse retVal = ((PromotionWS)(this)).getPromotion(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        addPromotionResponse PromotionWS.addPromotion(addPromotion request) {
            return base.Channel.addPromotion(request);
        }
        
        public long addPromotion(promotionRuleVO promotion) {
            addPromotion inValue = new addPromotion();
            inValue.promotion = promotion;
            addPromotionResponse retVal = ((PromotionWS)(this)).addPromotion(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        searchVoucherResponse PromotionWS.searchVoucher(searchVoucher request) {
            return base.Channel.searchVoucher(request);
        }
        
        public voucherMasterVO[] searchVoucher(voucherMasterSCO searchCriteria) {
            searchVoucher inValue = new searchVoucher();
            inValue.searchCriteria = searchCriteria;
            searchVoucherResponse retVal = ((PromotionWS)(this)).searchVoucher(inValue);
            return retVal.@return;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePromotionResponse PromotionWS.deletePromotion(deletePromotion request) {
            return base.Channel.deletePromotion(request);
        }
        
        public void deletePromotion(long id) {
            deletePromotion inValue = new deletePromotion();
            inValue.id = id;
            deletePromotionResponse retVal = ((PromotionWS)(this)).deletePromotion(inValue);
        }
    }
}
