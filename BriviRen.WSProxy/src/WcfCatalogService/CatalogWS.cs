#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfCatalogService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfCatalogService.CatalogWS")]
    public interface CatalogWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getItemDetailBySkuResponse getItemDetailBySku(BriviRen.WSProxy.WcfCatalogService.getItemDetailBySku request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.deleteItemsResponse deleteItems(BriviRen.WSProxy.WcfCatalogService.deleteItems request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.countItemHistoryResponse countItemHistory(BriviRen.WSProxy.WcfCatalogService.countItemHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchItemResponse searchItem(BriviRen.WSProxy.WcfCatalogService.searchItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.importItemInfoResponse importItemInfo(BriviRen.WSProxy.WcfCatalogService.importItemInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.importProductClassResponse importProductClass(BriviRen.WSProxy.WcfCatalogService.importProductClass request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.updatePriceResponse updatePrice(BriviRen.WSProxy.WcfCatalogService.updatePrice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.deleteItemResponse deleteItem(BriviRen.WSProxy.WcfCatalogService.deleteItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.updateItemResponse updateItem(BriviRen.WSProxy.WcfCatalogService.updateItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.addPriceResponse addPrice(BriviRen.WSProxy.WcfCatalogService.addPrice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getCurrentPriceResponse getCurrentPrice(BriviRen.WSProxy.WcfCatalogService.getCurrentPrice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchItemMappingResponse searchItemMapping(BriviRen.WSProxy.WcfCatalogService.searchItemMapping request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getRelatedServicesResponse getRelatedServices(BriviRen.WSProxy.WcfCatalogService.getRelatedServices request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.exportProductClassResponse exportProductClass(BriviRen.WSProxy.WcfCatalogService.exportProductClass request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getItemByCodeResponse getItemByCode(BriviRen.WSProxy.WcfCatalogService.getItemByCode request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.importItemMappingResponse importItemMapping(BriviRen.WSProxy.WcfCatalogService.importItemMapping request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.addItemResponse addItem(BriviRen.WSProxy.WcfCatalogService.addItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchItemHistoryResponse searchItemHistory(BriviRen.WSProxy.WcfCatalogService.searchItemHistory request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.importPriceRulesResponse importPriceRules(BriviRen.WSProxy.WcfCatalogService.importPriceRules request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getItemResponse getItem(BriviRen.WSProxy.WcfCatalogService.getItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.countItemResponse countItem(BriviRen.WSProxy.WcfCatalogService.countItem request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.countPriceResponse countPrice(BriviRen.WSProxy.WcfCatalogService.countPrice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.importItemsResponse importItems(BriviRen.WSProxy.WcfCatalogService.importItems request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.importMarketingPHResponse importMarketingPH(BriviRen.WSProxy.WcfCatalogService.importMarketingPH request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchPriceResponse searchPrice(BriviRen.WSProxy.WcfCatalogService.searchPrice request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequestResponse searchSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.searchSubstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequestResponse countSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.countSubstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequestResponse getSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.getSubstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequestResponse saveSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.saveSubstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequestResponse deleteSubstitutionRequest(BriviRen.WSProxy.WcfCatalogService.deleteSubstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.searchItemSubstitutionResponse searchItemSubstitution(BriviRen.WSProxy.WcfCatalogService.searchItemSubstitution request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BriviRen.WSProxy.WcfCatalogService.baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfCatalogService.countItemSubstitutionResponse countItemSubstitution(BriviRen.WSProxy.WcfCatalogService.countItemSubstitution request);
    }
}

#pragma warning restore 1591
