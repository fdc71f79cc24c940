namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class configVO : baseVO {
        private bool allowChangeSyncConfigFlagField;
        private string configKeyField;
        private string configValueField;
        private bool syncConfigFlagField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public bool allowChangeSyncConfigFlag {
            get { return allowChangeSyncConfigFlagField; }
            set { allowChangeSyncConfigFlagField = value; RaisePropertyChanged("allowChangeSyncConfigFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string configKey {
            get { return configKeyField; }
            set { configKeyField = value; RaisePropertyChanged("configKey"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string configValue {
            get { return configValueField; }
            set { configValueField = value; RaisePropertyChanged("configValue"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool syncConfigFlag {
            get { return syncConfigFlagField; }
            set { syncConfigFlagField = value; RaisePropertyChanged("syncConfigFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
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
