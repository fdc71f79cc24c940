namespace BriviRen.WSProxy.WcfSyncService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkDownloads", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class checkDownloads {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.checkDownloadCriteria searchCriteria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.dataFile arg1;
        
        public checkDownloads() {
        }
        
        public checkDownloads(BriviRen.WSProxy.WcfSyncService.checkDownloadCriteria searchCriteria, BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            this.searchCriteria = searchCriteria;
            this.arg1 = arg1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkDownloadsResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class checkDownloadsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.dataFile arg1;
        
        public checkDownloadsResponse() {
        }
        
        public checkDownloadsResponse(BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            this.arg1 = arg1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="downloadData", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class downloadData {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.getDownloadCriteria searchCriteria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.dataFile arg1;
        
        public downloadData() {
        }
        
        public downloadData(BriviRen.WSProxy.WcfSyncService.getDownloadCriteria searchCriteria, BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            this.searchCriteria = searchCriteria;
            this.arg1 = arg1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="downloadDataResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class downloadDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfSyncService.dataFile arg1;
        
        public downloadDataResponse() {
        }
        
        public downloadDataResponse(BriviRen.WSProxy.WcfSyncService.dataFile arg1) {
            this.arg1 = arg1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateDownloadStatus", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateDownloadStatus {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tableName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dbCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status;
        
        public updateDownloadStatus() {
        }
        
        public updateDownloadStatus(string tableName, string dbCode, string status) {
            this.tableName = tableName;
            this.dbCode = dbCode;
            this.status = status;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateDownloadStatusResponse", WrapperNamespace="http://webservices.rms.briviren.example/", IsWrapped=true)]
    public partial class updateDownloadStatusResponse {
        
        public updateDownloadStatusResponse() {
        }
    }
}
