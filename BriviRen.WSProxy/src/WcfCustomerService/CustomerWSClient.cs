namespace BriviRen.WSProxy.WcfCustomerService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerWSClient : System.ServiceModel.ClientBase<CustomerWS>, CustomerWS {
        
        public CustomerWSClient() {
        }
        
        public CustomerWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CustomerWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CustomerWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countMembershipHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countMembershipHistory(BriviRen.WSProxy.WcfCustomerService.countMembershipHistory request) {
            return base.Channel.countMembershipHistory(request);
        }
        
        public long countMembershipHistory(BriviRen.WSProxy.WcfCustomerService.membershipHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countMembershipHistory inValue = new BriviRen.WSProxy.WcfCustomerService.countMembershipHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countMembershipHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countMembershipHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countPurchaseHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.countPurchaseHistory request) {
            return base.Channel.countPurchaseHistory(request);
        }
        
        public long countPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countPurchaseHistory inValue = new BriviRen.WSProxy.WcfCustomerService.countPurchaseHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countPurchaseHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countPurchaseHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.updateCustomer(BriviRen.WSProxy.WcfCustomerService.updateCustomer request) {
            return base.Channel.updateCustomer(request);
        }
        
        public void updateCustomer(BriviRen.WSProxy.WcfCustomerService.customerVO customer) {
            BriviRen.WSProxy.WcfCustomerService.updateCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.updateCustomer();
            inValue.customer = customer;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).updateCustomer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistory request) {
            return base.Channel.searchGiftServiceCardHistory(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.eWalletVO searchGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.eWalletSCO eWalletSCO) {
            BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistory inValue = new BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistory();
            inValue.eWalletSCO = eWalletSCO;
            BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchGiftServiceCardHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countGiftHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countGiftHistory(BriviRen.WSProxy.WcfCustomerService.countGiftHistory request) {
            return base.Channel.countGiftHistory(request);
        }
        
        public long countGiftHistory(BriviRen.WSProxy.WcfCustomerService.giftHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countGiftHistory inValue = new BriviRen.WSProxy.WcfCustomerService.countGiftHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countGiftHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countGiftHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.getCustomerByCodeResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.getCustomerByCode(BriviRen.WSProxy.WcfCustomerService.getCustomerByCode request) {
            return base.Channel.getCustomerByCode(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO getCustomerByCode(string code) {
            BriviRen.WSProxy.WcfCustomerService.getCustomerByCode inValue = new BriviRen.WSProxy.WcfCustomerService.getCustomerByCode();
            inValue.code = code;
            BriviRen.WSProxy.WcfCustomerService.getCustomerByCodeResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).getCustomerByCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistory request) {
            return base.Channel.countGiftServiceCardHistory(request);
        }
        
        public long countGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.eWalletSCO eWalletSCO) {
            BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistory inValue = new BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistory();
            inValue.eWalletSCO = eWalletSCO;
            BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countGiftServiceCardHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.getCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.getCustomer(BriviRen.WSProxy.WcfCustomerService.getCustomer request) {
            return base.Channel.getCustomer(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO getCustomer(long id) {
            BriviRen.WSProxy.WcfCustomerService.getCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.getCustomer();
            inValue.id = id;
            BriviRen.WSProxy.WcfCustomerService.getCustomerResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).getCustomer(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.customerNotGetBackSchedulerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.customerNotGetBackScheduler(BriviRen.WSProxy.WcfCustomerService.customerNotGetBackScheduler request) {
            return base.Channel.customerNotGetBackScheduler(request);
        }
        
        public void customerNotGetBackScheduler(BriviRen.WSProxy.WcfCustomerService.schedulerVO schedulerVO, bool runImmediate) {
            BriviRen.WSProxy.WcfCustomerService.customerNotGetBackScheduler inValue = new BriviRen.WSProxy.WcfCustomerService.customerNotGetBackScheduler();
            inValue.schedulerVO = schedulerVO;
            inValue.runImmediate = runImmediate;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).customerNotGetBackScheduler(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosingResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchCustomersForClosing(BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosing request) {
            return base.Channel.searchCustomersForClosing(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO[] searchCustomersForClosing(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosing inValue = new BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosing();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosingResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchCustomersForClosing(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.updateFeedbackResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.updateFeedback(BriviRen.WSProxy.WcfCustomerService.updateFeedback request) {
            return base.Channel.updateFeedback(request);
        }
        
        public void updateFeedback(BriviRen.WSProxy.WcfCustomerService.feedbackVO feedback) {
            BriviRen.WSProxy.WcfCustomerService.updateFeedback inValue = new BriviRen.WSProxy.WcfCustomerService.updateFeedback();
            inValue.feedback = feedback;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).updateFeedback(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.addCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.addCustomer(BriviRen.WSProxy.WcfCustomerService.addCustomer request) {
            return base.Channel.addCustomer(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO addCustomer(BriviRen.WSProxy.WcfCustomerService.customerVO customer) {
            BriviRen.WSProxy.WcfCustomerService.addCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.addCustomer();
            inValue.customer = customer;
            BriviRen.WSProxy.WcfCustomerService.addCustomerResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).addCustomer(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchCustomers(BriviRen.WSProxy.WcfCustomerService.searchCustomers request) {
            return base.Channel.searchCustomers(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO[] searchCustomers(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchCustomers inValue = new BriviRen.WSProxy.WcfCustomerService.searchCustomers();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchCustomersResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchCustomers(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchGiftHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchGiftHistory(BriviRen.WSProxy.WcfCustomerService.searchGiftHistory request) {
            return base.Channel.searchGiftHistory(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerPurchaseHistoryVO[] searchGiftHistory(BriviRen.WSProxy.WcfCustomerService.giftHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchGiftHistory inValue = new BriviRen.WSProxy.WcfCustomerService.searchGiftHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchGiftHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchGiftHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchMembershipHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchMembershipHistory(BriviRen.WSProxy.WcfCustomerService.searchMembershipHistory request) {
            return base.Channel.searchMembershipHistory(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.membershipHistoryVO[] searchMembershipHistory(BriviRen.WSProxy.WcfCustomerService.membershipHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchMembershipHistory inValue = new BriviRen.WSProxy.WcfCustomerService.searchMembershipHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchMembershipHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchMembershipHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countCustomersForAddingResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.countCustomersForAdding request) {
            return base.Channel.countCustomersForAdding(request);
        }
        
        public long countCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countCustomersForAdding inValue = new BriviRen.WSProxy.WcfCustomerService.countCustomersForAdding();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countCustomersForAddingResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countCustomersForAdding(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.mergeCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.mergeCustomer(BriviRen.WSProxy.WcfCustomerService.mergeCustomer request) {
            return base.Channel.mergeCustomer(request);
        }
        
        public void mergeCustomer(string desCustomerCode, string srcCustomerCode) {
            BriviRen.WSProxy.WcfCustomerService.mergeCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.mergeCustomer();
            inValue.desCustomerCode = desCustomerCode;
            inValue.srcCustomerCode = srcCustomerCode;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).mergeCustomer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countMemberCardResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countMemberCard(BriviRen.WSProxy.WcfCustomerService.countMemberCard request) {
            return base.Channel.countMemberCard(request);
        }
        
        public long countMemberCard(BriviRen.WSProxy.WcfCustomerService.memberCardSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countMemberCard inValue = new BriviRen.WSProxy.WcfCustomerService.countMemberCard();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countMemberCardResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countMemberCard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.addOnetimeCustomer(BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomer request) {
            return base.Channel.addOnetimeCustomer(request);
        }
        
        public void addOnetimeCustomer(BriviRen.WSProxy.WcfCustomerService.onetimeCustomerVO onetimeCustomerVO) {
            BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomer();
            inValue.onetimeCustomerVO = onetimeCustomerVO;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).addOnetimeCustomer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countFeedbackResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countFeedback(BriviRen.WSProxy.WcfCustomerService.countFeedback request) {
            return base.Channel.countFeedback(request);
        }
        
        public long countFeedback(BriviRen.WSProxy.WcfCustomerService.feedbackSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countFeedback inValue = new BriviRen.WSProxy.WcfCustomerService.countFeedback();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countFeedbackResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countFeedback(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.countPurchasingHistory request) {
            return base.Channel.countPurchasingHistory(request);
        }
        
        public long countPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countPurchasingHistory inValue = new BriviRen.WSProxy.WcfCustomerService.countPurchasingHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countPurchasingHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.generateConsentUrlResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.generateConsentUrl(BriviRen.WSProxy.WcfCustomerService.generateConsentUrl request) {
            return base.Channel.generateConsentUrl(request);
        }
        
        public string generateConsentUrl(BriviRen.WSProxy.WcfCustomerService.customerVO customerVO) {
            BriviRen.WSProxy.WcfCustomerService.generateConsentUrl inValue = new BriviRen.WSProxy.WcfCustomerService.generateConsentUrl();
            inValue.customerVO = customerVO;
            BriviRen.WSProxy.WcfCustomerService.generateConsentUrlResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).generateConsentUrl(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItemResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItem request) {
            return base.Channel.searchPurchasingHistoryItem(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.purchasingHistoryVO searchPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItem inValue = new BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItem();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItemResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchPurchasingHistoryItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.exportCustomersResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.exportCustomers(BriviRen.WSProxy.WcfCustomerService.exportCustomers request) {
            return base.Channel.exportCustomers(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.dataFile exportCustomers(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.exportCustomers inValue = new BriviRen.WSProxy.WcfCustomerService.exportCustomers();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.exportCustomersResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).exportCustomers(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItemResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItem request) {
            return base.Channel.countPurchasingHistoryItem(request);
        }
        
        public long countPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItem inValue = new BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItem();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItemResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countPurchasingHistoryItem(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchMemberCardResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchMemberCard(BriviRen.WSProxy.WcfCustomerService.searchMemberCard request) {
            return base.Channel.searchMemberCard(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.memberCardVO[] searchMemberCard(BriviRen.WSProxy.WcfCustomerService.memberCardSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchMemberCard inValue = new BriviRen.WSProxy.WcfCustomerService.searchMemberCard();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchMemberCardResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchMemberCard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.addRewardHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.addRewardHistory(BriviRen.WSProxy.WcfCustomerService.addRewardHistory request) {
            return base.Channel.addRewardHistory(request);
        }
        
        public void addRewardHistory(BriviRen.WSProxy.WcfCustomerService.rewardHistoryVO arg0) {
            BriviRen.WSProxy.WcfCustomerService.addRewardHistory inValue = new BriviRen.WSProxy.WcfCustomerService.addRewardHistory();
            inValue.arg0 = arg0;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).addRewardHistory(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComingResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.detectCustomerWithBirthdayComing(BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComing request) {
            return base.Channel.detectCustomerWithBirthdayComing(request);
        }
        
        public long detectCustomerWithBirthdayComing() {
            BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComing inValue = new BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComing();
            BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComingResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).detectCustomerWithBirthdayComing(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countEarningPointsResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countEarningPoints(BriviRen.WSProxy.WcfCustomerService.countEarningPoints request) {
            return base.Channel.countEarningPoints(request);
        }
        
        public long countEarningPoints(BriviRen.WSProxy.WcfCustomerService.earningPointHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countEarningPoints inValue = new BriviRen.WSProxy.WcfCustomerService.countEarningPoints();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countEarningPointsResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countEarningPoints(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevelResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.updateCustomerMembershipLevel(BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevel request) {
            return base.Channel.updateCustomerMembershipLevel(request);
        }
        
        public void updateCustomerMembershipLevel(string customerCode, string levelCode) {
            BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevel inValue = new BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevel();
            inValue.customerCode = customerCode;
            inValue.levelCode = levelCode;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).updateCustomerMembershipLevel(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.deleteCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.deleteCustomer(BriviRen.WSProxy.WcfCustomerService.deleteCustomer request) {
            return base.Channel.deleteCustomer(request);
        }
        
        public void deleteCustomer(long id) {
            BriviRen.WSProxy.WcfCustomerService.deleteCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.deleteCustomer();
            inValue.id = id;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).deleteCustomer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.getEarningPointResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.getEarningPoint(BriviRen.WSProxy.WcfCustomerService.getEarningPoint request) {
            return base.Channel.getEarningPoint(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.earningPointVO getEarningPoint(string customerCode, System.DateTime date) {
            BriviRen.WSProxy.WcfCustomerService.getEarningPoint inValue = new BriviRen.WSProxy.WcfCustomerService.getEarningPoint();
            inValue.customerCode = customerCode;
            inValue.date = date;
            BriviRen.WSProxy.WcfCustomerService.getEarningPointResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).getEarningPoint(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchEarningPointsResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchEarningPoints(BriviRen.WSProxy.WcfCustomerService.searchEarningPoints request) {
            return base.Channel.searchEarningPoints(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.earningPointHistoryVO[] searchEarningPoints(BriviRen.WSProxy.WcfCustomerService.earningPointHistorySCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchEarningPoints inValue = new BriviRen.WSProxy.WcfCustomerService.searchEarningPoints();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchEarningPointsResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchEarningPoints(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.generateMemberCardResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.generateMemberCard(BriviRen.WSProxy.WcfCustomerService.generateMemberCard request) {
            return base.Channel.generateMemberCard(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.memberCardVO[] generateMemberCard(BriviRen.WSProxy.WcfCustomerService.memberCardSCO searchCriteria, int task) {
            BriviRen.WSProxy.WcfCustomerService.generateMemberCard inValue = new BriviRen.WSProxy.WcfCustomerService.generateMemberCard();
            inValue.searchCriteria = searchCriteria;
            inValue.task = task;
            BriviRen.WSProxy.WcfCustomerService.generateMemberCardResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).generateMemberCard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.checkDupliatedCustomer(BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomer request) {
            return base.Channel.checkDupliatedCustomer(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO[] checkDupliatedCustomer(string[] fields, BriviRen.WSProxy.WcfCustomerService.customerVO baseCustomerVO) {
            BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomer();
            inValue.fields = fields;
            inValue.baseCustomerVO = baseCustomerVO;
            BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomerResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).checkDupliatedCustomer(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.deleteFeedbackResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.deleteFeedback(BriviRen.WSProxy.WcfCustomerService.deleteFeedback request) {
            return base.Channel.deleteFeedback(request);
        }
        
        public void deleteFeedback(long id) {
            BriviRen.WSProxy.WcfCustomerService.deleteFeedback inValue = new BriviRen.WSProxy.WcfCustomerService.deleteFeedback();
            inValue.id = id;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).deleteFeedback(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.deleteMembershipHistory(BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistory request) {
            return base.Channel.deleteMembershipHistory(request);
        }
        
        public void deleteMembershipHistory(string arg0) {
            BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistory inValue = new BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistory();
            inValue.arg0 = arg0;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).deleteMembershipHistory(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchFeedbackResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchFeedback(BriviRen.WSProxy.WcfCustomerService.searchFeedback request) {
            return base.Channel.searchFeedback(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.feedbackVOView[] searchFeedback(BriviRen.WSProxy.WcfCustomerService.feedbackSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchFeedback inValue = new BriviRen.WSProxy.WcfCustomerService.searchFeedback();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchFeedbackResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchFeedback(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevelResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.checkAndChangeMemberLevel(BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevel request) {
            return base.Channel.checkAndChangeMemberLevel(request);
        }
        
        public long checkAndChangeMemberLevel() {
            BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevel inValue = new BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevel();
            BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevelResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).checkAndChangeMemberLevel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.countCustomersResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.countCustomers(BriviRen.WSProxy.WcfCustomerService.countCustomers request) {
            return base.Channel.countCustomers(request);
        }
        
        public long countCustomers(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.countCustomers inValue = new BriviRen.WSProxy.WcfCustomerService.countCustomers();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.countCustomersResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).countCustomers(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.generateMemberCardIDResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.generateMemberCardID(BriviRen.WSProxy.WcfCustomerService.generateMemberCardID request) {
            return base.Channel.generateMemberCardID(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO[] generateMemberCardID(string[] customerCodes) {
            BriviRen.WSProxy.WcfCustomerService.generateMemberCardID inValue = new BriviRen.WSProxy.WcfCustomerService.generateMemberCardID();
            inValue.customerCodes = customerCodes;
            BriviRen.WSProxy.WcfCustomerService.generateMemberCardIDResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).generateMemberCardID(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.adjustEarningPointResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.adjustEarningPoint(BriviRen.WSProxy.WcfCustomerService.adjustEarningPoint request) {
            return base.Channel.adjustEarningPoint(request);
        }
        
        public void adjustEarningPoint(BriviRen.WSProxy.WcfCustomerService.earningPointHistoryVO earningPointHistoryVO) {
            BriviRen.WSProxy.WcfCustomerService.adjustEarningPoint inValue = new BriviRen.WSProxy.WcfCustomerService.adjustEarningPoint();
            inValue.earningPointHistoryVO = earningPointHistoryVO;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).adjustEarningPoint(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlagResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.updateCustomerLoyaltyFlag(BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlag request) {
            return base.Channel.updateCustomerLoyaltyFlag(request);
        }
        
        public void updateCustomerLoyaltyFlag(string customerCode, bool loyaltyFlag) {
            BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlag inValue = new BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlag();
            inValue.customerCode = customerCode;
            inValue.loyaltyFlag = loyaltyFlag;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).updateCustomerLoyaltyFlag(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistoryResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistory request) {
            return base.Channel.searchPurchaseHistory(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerPurchaseHistoryVO[] searchPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistory inValue = new BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistoryResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchPurchaseHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.addFeedbackResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.addFeedback(BriviRen.WSProxy.WcfCustomerService.addFeedback request) {
            return base.Channel.addFeedback(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.feedbackVO addFeedback(BriviRen.WSProxy.WcfCustomerService.feedbackVO feedback) {
            BriviRen.WSProxy.WcfCustomerService.addFeedback inValue = new BriviRen.WSProxy.WcfCustomerService.addFeedback();
            inValue.feedback = feedback;
            BriviRen.WSProxy.WcfCustomerService.addFeedbackResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).addFeedback(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.deleteCustomersResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.deleteCustomers(BriviRen.WSProxy.WcfCustomerService.deleteCustomers request) {
            return base.Channel.deleteCustomers(request);
        }
        
        public void deleteCustomers(long[] ids) {
            BriviRen.WSProxy.WcfCustomerService.deleteCustomers inValue = new BriviRen.WSProxy.WcfCustomerService.deleteCustomers();
            inValue.ids = ids;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).deleteCustomers(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.importAdjustCustomerResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.importAdjustCustomer(BriviRen.WSProxy.WcfCustomerService.importAdjustCustomer request) {
            return base.Channel.importAdjustCustomer(request);
        }
        
        public void importAdjustCustomer(BriviRen.WSProxy.WcfCustomerService.dataFile arg0, long arg1) {
            BriviRen.WSProxy.WcfCustomerService.importAdjustCustomer inValue = new BriviRen.WSProxy.WcfCustomerService.importAdjustCustomer();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).importAdjustCustomer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersForAddingResponse BriviRen.WSProxy.WcfCustomerService.CustomerWS.searchCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.searchCustomersForAdding request) {
            return base.Channel.searchCustomersForAdding(request);
        }
        
        public BriviRen.WSProxy.WcfCustomerService.customerVO[] searchCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            BriviRen.WSProxy.WcfCustomerService.searchCustomersForAdding inValue = new BriviRen.WSProxy.WcfCustomerService.searchCustomersForAdding();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfCustomerService.searchCustomersForAddingResponse retVal = ((BriviRen.WSProxy.WcfCustomerService.CustomerWS)(this)).searchCustomersForAdding(inValue);
            return retVal.@return;
        }
    }
}
