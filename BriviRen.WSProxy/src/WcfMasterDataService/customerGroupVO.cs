namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class customerGroupVO : baseVO {
        private int customerGroupIdField;
        private bool customerGroupIdFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int customerGroupId {
            get { return customerGroupIdField; }
            set { customerGroupIdField = value; RaisePropertyChanged("customerGroupId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool customerGroupIdSpecified {
            get { return customerGroupIdFieldSpecified; }
            set { customerGroupIdFieldSpecified = value; RaisePropertyChanged("customerGroupIdSpecified"); }
        }
    }
}
