namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class terminalNoteVO : baseVO {
        private int deadQueueItemNumField;
        private int remainQueueItemNumField;
        private string syncAppStatusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int deadQueueItemNum {
            get { return deadQueueItemNumField; }
            set { deadQueueItemNumField = value; RaisePropertyChanged("deadQueueItemNum"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int remainQueueItemNum {
            get { return remainQueueItemNumField; }
            set { remainQueueItemNumField = value; RaisePropertyChanged("remainQueueItemNum"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string syncAppStatus {
            get { return syncAppStatusField; }
            set { syncAppStatusField = value; RaisePropertyChanged("syncAppStatus"); }
        }
    }
}
