#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPromotionService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfPromotionService.PromotionWS")]
    public interface PromotionWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.deletePromotionAccordingSearchConditionResponse deletePromotionAccordingSearchCondition(BriviRen.WSProxy.WcfPromotionService.deletePromotionAccordingSearchCondition request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.searchPromotionResponse searchPromotion(BriviRen.WSProxy.WcfPromotionService.searchPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.deleteVoucherResponse deleteVoucher(BriviRen.WSProxy.WcfPromotionService.deleteVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.submitPromotionResponse submitPromotion(BriviRen.WSProxy.WcfPromotionService.submitPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.countPromotionResponse countPromotion(BriviRen.WSProxy.WcfPromotionService.countPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.updatePromotionAllocatedResponse updatePromotionAllocated(BriviRen.WSProxy.WcfPromotionService.updatePromotionAllocated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.importPromotionResponse importPromotion(BriviRen.WSProxy.WcfPromotionService.importPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.generateVoucherResponse generateVoucher(BriviRen.WSProxy.WcfPromotionService.generateVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.submitVoucherResponse submitVoucher(BriviRen.WSProxy.WcfPromotionService.submitVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.updatePromotionResponse updatePromotion(BriviRen.WSProxy.WcfPromotionService.updatePromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.deleteVoucherRequestResponse deleteVoucherRequest(BriviRen.WSProxy.WcfPromotionService.deleteVoucherRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.getPromotionByCodeResponse getPromotionByCode(BriviRen.WSProxy.WcfPromotionService.getPromotionByCode request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.importVoucherResponse importVoucher(BriviRen.WSProxy.WcfPromotionService.importVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.countVoucherResponse countVoucher(BriviRen.WSProxy.WcfPromotionService.countVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.deletePromotionsResponse deletePromotions(BriviRen.WSProxy.WcfPromotionService.deletePromotions request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.getPromotionResponse getPromotion(BriviRen.WSProxy.WcfPromotionService.getPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.addPromotionResponse addPromotion(BriviRen.WSProxy.WcfPromotionService.addPromotion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPromotionService.searchVoucherResponse searchVoucher(BriviRen.WSProxy.WcfPromotionService.searchVoucher request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPromotionService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPromotionService.deletePromotionResponse deletePromotion(BriviRen.WSProxy.WcfPromotionService.deletePromotion request);
    }
}

#pragma warning restore 1591
