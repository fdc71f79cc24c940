namespace BriviRen.WSProxy.WcfCustomerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfCustomerService.CustomerWS")]
    public interface CustomerWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countMembershipHistoryResponse countMembershipHistory(BriviRen.WSProxy.WcfCustomerService.countMembershipHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countPurchaseHistoryResponse countPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.countPurchaseHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerResponse updateCustomer(BriviRen.WSProxy.WcfCustomerService.updateCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistoryResponse searchGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.searchGiftServiceCardHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countGiftHistoryResponse countGiftHistory(BriviRen.WSProxy.WcfCustomerService.countGiftHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.getCustomerByCodeResponse getCustomerByCode(BriviRen.WSProxy.WcfCustomerService.getCustomerByCode request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistoryResponse countGiftServiceCardHistory(BriviRen.WSProxy.WcfCustomerService.countGiftServiceCardHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.getCustomerResponse getCustomer(BriviRen.WSProxy.WcfCustomerService.getCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.customerNotGetBackSchedulerResponse customerNotGetBackScheduler(BriviRen.WSProxy.WcfCustomerService.customerNotGetBackScheduler request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosingResponse searchCustomersForClosing(BriviRen.WSProxy.WcfCustomerService.searchCustomersForClosing request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.updateFeedbackResponse updateFeedback(BriviRen.WSProxy.WcfCustomerService.updateFeedback request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.addCustomerResponse addCustomer(BriviRen.WSProxy.WcfCustomerService.addCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersResponse searchCustomers(BriviRen.WSProxy.WcfCustomerService.searchCustomers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchGiftHistoryResponse searchGiftHistory(BriviRen.WSProxy.WcfCustomerService.searchGiftHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchMembershipHistoryResponse searchMembershipHistory(BriviRen.WSProxy.WcfCustomerService.searchMembershipHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countCustomersForAddingResponse countCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.countCustomersForAdding request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.mergeCustomerResponse mergeCustomer(BriviRen.WSProxy.WcfCustomerService.mergeCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countMemberCardResponse countMemberCard(BriviRen.WSProxy.WcfCustomerService.countMemberCard request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomerResponse addOnetimeCustomer(BriviRen.WSProxy.WcfCustomerService.addOnetimeCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countFeedbackResponse countFeedback(BriviRen.WSProxy.WcfCustomerService.countFeedback request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryResponse countPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.countPurchasingHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.generateConsentUrlResponse generateConsentUrl(BriviRen.WSProxy.WcfCustomerService.generateConsentUrl request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItemResponse searchPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.searchPurchasingHistoryItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.exportCustomersResponse exportCustomers(BriviRen.WSProxy.WcfCustomerService.exportCustomers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItemResponse countPurchasingHistoryItem(BriviRen.WSProxy.WcfCustomerService.countPurchasingHistoryItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchMemberCardResponse searchMemberCard(BriviRen.WSProxy.WcfCustomerService.searchMemberCard request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.addRewardHistoryResponse addRewardHistory(BriviRen.WSProxy.WcfCustomerService.addRewardHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComingResponse detectCustomerWithBirthdayComing(BriviRen.WSProxy.WcfCustomerService.detectCustomerWithBirthdayComing request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countEarningPointsResponse countEarningPoints(BriviRen.WSProxy.WcfCustomerService.countEarningPoints request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevelResponse updateCustomerMembershipLevel(BriviRen.WSProxy.WcfCustomerService.updateCustomerMembershipLevel request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.deleteCustomerResponse deleteCustomer(BriviRen.WSProxy.WcfCustomerService.deleteCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.getEarningPointResponse getEarningPoint(BriviRen.WSProxy.WcfCustomerService.getEarningPoint request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchEarningPointsResponse searchEarningPoints(BriviRen.WSProxy.WcfCustomerService.searchEarningPoints request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.generateMemberCardResponse generateMemberCard(BriviRen.WSProxy.WcfCustomerService.generateMemberCard request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomerResponse checkDupliatedCustomer(BriviRen.WSProxy.WcfCustomerService.checkDupliatedCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.deleteFeedbackResponse deleteFeedback(BriviRen.WSProxy.WcfCustomerService.deleteFeedback request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistoryResponse deleteMembershipHistory(BriviRen.WSProxy.WcfCustomerService.deleteMembershipHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchFeedbackResponse searchFeedback(BriviRen.WSProxy.WcfCustomerService.searchFeedback request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevelResponse checkAndChangeMemberLevel(BriviRen.WSProxy.WcfCustomerService.checkAndChangeMemberLevel request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.countCustomersResponse countCustomers(BriviRen.WSProxy.WcfCustomerService.countCustomers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.generateMemberCardIDResponse generateMemberCardID(BriviRen.WSProxy.WcfCustomerService.generateMemberCardID request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.adjustEarningPointResponse adjustEarningPoint(BriviRen.WSProxy.WcfCustomerService.adjustEarningPoint request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlagResponse updateCustomerLoyaltyFlag(BriviRen.WSProxy.WcfCustomerService.updateCustomerLoyaltyFlag request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistoryResponse searchPurchaseHistory(BriviRen.WSProxy.WcfCustomerService.searchPurchaseHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.addFeedbackResponse addFeedback(BriviRen.WSProxy.WcfCustomerService.addFeedback request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.deleteCustomersResponse deleteCustomers(BriviRen.WSProxy.WcfCustomerService.deleteCustomers request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfCustomerService.importAdjustCustomerResponse importAdjustCustomer(BriviRen.WSProxy.WcfCustomerService.importAdjustCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCustomerService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCustomerService.searchCustomersForAddingResponse searchCustomersForAdding(BriviRen.WSProxy.WcfCustomerService.searchCustomersForAdding request);
    }
}
