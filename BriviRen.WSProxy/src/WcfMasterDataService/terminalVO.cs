namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class terminalVO : baseVO {
        private string clientTypeField;
        private string clientVersionField;
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string dbCodeField;
        private string dbVersionField;
        private long idleTimeField;
        private terminalNoteVO noteField;
        private string posIdField;
        private string storeCodeField;
        private string storeNameField;
        private int syncStatusField;
        private string terminalCodeField;
        private int terminalIdField;
        private int terminalStatusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string clientType {
            get { return clientTypeField; }
            set { clientTypeField = value; RaisePropertyChanged("clientType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string clientVersion {
            get { return clientVersionField; }
            set { clientVersionField = value; RaisePropertyChanged("clientVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified {
            get { return createDateFieldSpecified; }
            set { createDateFieldSpecified = value; RaisePropertyChanged("createDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string dbCode {
            get { return dbCodeField; }
            set { dbCodeField = value; RaisePropertyChanged("dbCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string dbVersion {
            get { return dbVersionField; }
            set { dbVersionField = value; RaisePropertyChanged("dbVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public long idleTime {
            get { return idleTimeField; }
            set { idleTimeField = value; RaisePropertyChanged("idleTime"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public terminalNoteVO note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string posId {
            get { return posIdField; }
            set { posIdField = value; RaisePropertyChanged("posId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string storeName {
            get { return storeNameField; }
            set { storeNameField = value; RaisePropertyChanged("storeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int syncStatus {
            get { return syncStatusField; }
            set { syncStatusField = value; RaisePropertyChanged("syncStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string terminalCode {
            get { return terminalCodeField; }
            set { terminalCodeField = value; RaisePropertyChanged("terminalCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int terminalId {
            get { return terminalIdField; }
            set { terminalIdField = value; RaisePropertyChanged("terminalId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public int terminalStatus {
            get { return terminalStatusField; }
            set { terminalStatusField = value; RaisePropertyChanged("terminalStatus"); }
        }
    }
}
