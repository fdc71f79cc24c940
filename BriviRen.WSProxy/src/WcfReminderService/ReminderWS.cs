namespace BriviRen.WSProxy.WcfReminderService {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfReminderService.ReminderWS")]
    public interface ReminderWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        WcfReminderService.countReminderResponse countReminder(WcfReminderService.countReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.countReminderResponse> countReminderAsync(WcfReminderService.countReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReminderService.searchMReminderResponse searchMReminder(WcfReminderService.searchMReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.searchMReminderResponse> searchMReminderAsync(WcfReminderService.searchMReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        WcfReminderService.updateReminderResponse updateReminder(WcfReminderService.updateReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.updateReminderResponse> updateReminderAsync(WcfReminderService.updateReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReminderService.countMReminderResponse countMReminder(WcfReminderService.countMReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.countMReminderResponse> countMReminderAsync(WcfReminderService.countMReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        WcfReminderService.updateReminderStatusResponse updateReminderStatus(WcfReminderService.updateReminderStatus request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.updateReminderStatusResponse> updateReminderStatusAsync(WcfReminderService.updateReminderStatus request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        WcfReminderService.deleteReminderResponse deleteReminder(WcfReminderService.deleteReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.deleteReminderResponse> deleteReminderAsync(WcfReminderService.deleteReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        WcfReminderService.getReminderFileResponse getReminderFile(WcfReminderService.getReminderFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.getReminderFileResponse> getReminderFileAsync(WcfReminderService.getReminderFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReminderService.searchReminderResponse searchReminder(WcfReminderService.searchReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.searchReminderResponse> searchReminderAsync(WcfReminderService.searchReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReminderService.addNewReminderResponse addNewReminder(WcfReminderService.addNewReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.addNewReminderResponse> addNewReminderAsync(WcfReminderService.addNewReminder request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WcfReminderService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WcfReminderService.baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        WcfReminderService.searchReminderByUserResponse searchReminderByUser(WcfReminderService.searchReminderByUser request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<WcfReminderService.searchReminderByUserResponse> searchReminderByUserAsync(WcfReminderService.searchReminderByUser request);
    }
}
