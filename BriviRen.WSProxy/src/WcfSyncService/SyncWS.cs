namespace BriviRen.WSProxy.WcfSyncService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.example/", ConfigurationName="WcfSyncService.SyncWS")]
    public interface SyncWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfSyncService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriviRen.WSProxy.WcfSyncService.checkDownloadsResponse checkDownloads(BriviRen.WSProxy.WcfSyncService.checkDownloads request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfSyncService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriviRen.WSProxy.WcfSyncService.downloadDataResponse downloadData(BriviRen.WSProxy.WcfSyncService.downloadData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfSyncService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriviRen.WSProxy.WcfSyncService.updateDownloadStatusResponse updateDownloadStatus(BriviRen.WSProxy.WcfSyncService.updateDownloadStatus request);
    }
}
