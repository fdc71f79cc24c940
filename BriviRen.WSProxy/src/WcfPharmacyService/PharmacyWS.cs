#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPharmacyService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.example/", ConfigurationName="WcfPharmacyService.PharmacyWS")]
    public interface PharmacyWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.getCompetitorResponse getCompetitor(BriviRen.WSProxy.WcfPharmacyService.getCompetitor request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.getMSaleTargetFileResponse getMSaleTargetFile(BriviRen.WSProxy.WcfPharmacyService.getMSaleTargetFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.countCompetitorResponse countCompetitor(BriviRen.WSProxy.WcfPharmacyService.countCompetitor request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.addPODResponse addPOD(BriviRen.WSProxy.WcfPharmacyService.addPOD request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.countSaleTargetResponse countSaleTarget(BriviRen.WSProxy.WcfPharmacyService.countSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.deleteMSaleTargetResponse deleteMSaleTarget(BriviRen.WSProxy.WcfPharmacyService.deleteMSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.searchCompetitorResponse searchCompetitor(BriviRen.WSProxy.WcfPharmacyService.searchCompetitor request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.getInventoryLocationsResponse getInventoryLocations(BriviRen.WSProxy.WcfPharmacyService.getInventoryLocations request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.importInventoryLocationResponse importInventoryLocation(BriviRen.WSProxy.WcfPharmacyService.importInventoryLocation request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.searchSaleTargetResponse searchSaleTarget(BriviRen.WSProxy.WcfPharmacyService.searchSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.deletePodPhotoResponse deletePodPhoto(BriviRen.WSProxy.WcfPharmacyService.deletePodPhoto request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.searchCustomerResponse searchCustomer(BriviRen.WSProxy.WcfPharmacyService.searchCustomer request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.deleteCompetitorResponse deleteCompetitor(BriviRen.WSProxy.WcfPharmacyService.deleteCompetitor request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.updateCompetitorResponse updateCompetitor(BriviRen.WSProxy.WcfPharmacyService.updateCompetitor request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.searchMobileResourceResponse searchMobileResource(BriviRen.WSProxy.WcfPharmacyService.searchMobileResource request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.addSurveyResponse addSurvey(BriviRen.WSProxy.WcfPharmacyService.addSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.searchPodResponse searchPod(BriviRen.WSProxy.WcfPharmacyService.searchPod request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.updateSurveyResponse updateSurvey(BriviRen.WSProxy.WcfPharmacyService.updateSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfPharmacyService.countPODResponse countPOD(BriviRen.WSProxy.WcfPharmacyService.countPOD request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfPharmacyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        BriviRen.WSProxy.WcfPharmacyService.deletePodResponse deletePod(BriviRen.WSProxy.WcfPharmacyService.deletePod request);
    }
}

#pragma warning restore 1591
