namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class mobileVO : baseVO {
        private string appVersionField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private string dbVersionField;
        private string emeiField;
        private int mobileIdField;
        private bool mobileIdFieldSpecified;
        private string nextAppVersionField;
        private string nextDbVersionField;
        private string noteField;
        private string passwordField;
        private int statusField;
        private bool statusFieldSpecified;
        private string terminalCodeField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string appVersion {
            get { return appVersionField; }
            set { appVersionField = value; RaisePropertyChanged("appVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified {
            get { return createdDateFieldSpecified; }
            set { createdDateFieldSpecified = value; RaisePropertyChanged("createdDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string dbVersion {
            get { return dbVersionField; }
            set { dbVersionField = value; RaisePropertyChanged("dbVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string emei {
            get { return emeiField; }
            set { emeiField = value; RaisePropertyChanged("emei"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int mobileId {
            get { return mobileIdField; }
            set { mobileIdField = value; RaisePropertyChanged("mobileId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool mobileIdSpecified {
            get { return mobileIdFieldSpecified; }
            set { mobileIdFieldSpecified = value; RaisePropertyChanged("mobileIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string nextAppVersion {
            get { return nextAppVersionField; }
            set { nextAppVersionField = value; RaisePropertyChanged("nextAppVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string nextDbVersion {
            get { return nextDbVersionField; }
            set { nextDbVersionField = value; RaisePropertyChanged("nextDbVersion"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string password {
            get { return passwordField; }
            set { passwordField = value; RaisePropertyChanged("password"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified {
            get { return statusFieldSpecified; }
            set { statusFieldSpecified = value; RaisePropertyChanged("statusSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string terminalCode {
            get { return terminalCodeField; }
            set { terminalCodeField = value; RaisePropertyChanged("terminalCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return updateDateFieldSpecified; }
            set { updateDateFieldSpecified = value; RaisePropertyChanged("updateDateSpecified"); }
        }
    }
}
