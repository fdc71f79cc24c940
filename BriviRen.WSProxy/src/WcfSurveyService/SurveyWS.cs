namespace BriviRen.WSProxy.WcfSurveyService {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfSurveyService.SurveyWS")]
    public interface SurveyWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.getExportSurveyResultResponse getExportSurveyResult(WcfSurveyService.getExportSurveyResult request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.getSurveyResultDetailListResponse getSurveyResultDetailList(WcfSurveyService.getSurveyResultDetailList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.searchSurveyResponse searchSurvey(WcfSurveyService.searchSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.getExportCustomerCallingResponse getExportCustomerCalling(WcfSurveyService.getExportCustomerCalling request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.countQuestionResponse countQuestion(WcfSurveyService.countQuestion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.searchCustomerCallingResponse searchCustomerCalling(WcfSurveyService.searchCustomerCalling request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.updateQuestionResponse updateQuestion(WcfSurveyService.updateQuestion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.deleteQuestionResponse deleteQuestion(WcfSurveyService.deleteQuestion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.addSurveyResultResponse addSurveyResult(WcfSurveyService.addSurveyResult request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        void generateCustomerCalling();
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.getSurveyResponse getSurvey(WcfSurveyService.getSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.countCustomerCallingResponse countCustomerCalling(WcfSurveyService.countCustomerCalling request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.addQuestionResponse addQuestion(WcfSurveyService.addQuestion request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.deleteCustomerCallingResponse deleteCustomerCalling(WcfSurveyService.deleteCustomerCalling request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.addSurveyResponse addSurvey(WcfSurveyService.addSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.updateSurveyResponse updateSurvey(WcfSurveyService.updateSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.getCallingSurveyResponse getCallingSurvey(WcfSurveyService.getCallingSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfSurveyService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.countSurveyResponse countSurvey(WcfSurveyService.countSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        WcfSurveyService.deleteSurveyResponse deleteSurvey(WcfSurveyService.deleteSurvey request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfSurveyService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfSurveyService.searchQuestionResponse searchQuestion(WcfSurveyService.searchQuestion request);
    }
}
