namespace BriviRen.WSProxy.WcfSyncService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SyncWSClient : System.ServiceModel.ClientBase<SyncWS>, SyncWS {
        
        public SyncWSClient() {
        }
        
        public SyncWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfSyncService.checkDownloadsResponse BriviRen.WSProxy.WcfSyncService.SyncWS.checkDownloads(BriviRen.WSProxy.WcfSyncService.checkDownloads request) {
            return base.Channel.checkDownloads(request);
        }
        
        public void checkDownloads(BriviRen.WSProxy.WcfSyncService.checkDownloadCriteria searchCriteria, ref BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            BriviRen.WSProxy.WcfSyncService.checkDownloads inValue = new BriviRen.WSProxy.WcfSyncService.checkDownloads();
            inValue.searchCriteria = searchCriteria;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfSyncService.checkDownloadsResponse retVal = ((BriviRen.WSProxy.WcfSyncService.SyncWS)(this)).checkDownloads(inValue);
            arg1 = retVal.arg1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfSyncService.downloadDataResponse BriviRen.WSProxy.WcfSyncService.SyncWS.downloadData(BriviRen.WSProxy.WcfSyncService.downloadData request) {
            return base.Channel.downloadData(request);
        }
        
        public void downloadData(BriviRen.WSProxy.WcfSyncService.getDownloadCriteria searchCriteria, ref BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            BriviRen.WSProxy.WcfSyncService.downloadData inValue = new BriviRen.WSProxy.WcfSyncService.downloadData();
            inValue.searchCriteria = searchCriteria;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfSyncService.downloadDataResponse retVal = ((BriviRen.WSProxy.WcfSyncService.SyncWS)(this)).downloadData(inValue);
            arg1 = retVal.arg1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfSyncService.updateDownloadStatusResponse BriviRen.WSProxy.WcfSyncService.SyncWS.updateDownloadStatus(BriviRen.WSProxy.WcfSyncService.updateDownloadStatus request) {
            return base.Channel.updateDownloadStatus(request);
        }
        
        public void updateDownloadStatus(string tableName, string dbCode, string status) {
            BriviRen.WSProxy.WcfSyncService.updateDownloadStatus inValue = new BriviRen.WSProxy.WcfSyncService.updateDownloadStatus();
            inValue.tableName = tableName;
            inValue.dbCode = dbCode;
            inValue.status = status;
            ((BriviRen.WSProxy.WcfSyncService.SyncWS)(this)).updateDownloadStatus(inValue);
        }
    }
}
