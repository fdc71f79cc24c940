namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class creditCardTypeVO : baseVO {
        private int creditCardTypeIdField;
        private string creditCardTypeNameField;
        private string iconPathField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int creditCardTypeId {
            get { return creditCardTypeIdField; }
            set { creditCardTypeIdField = value; RaisePropertyChanged("creditCardTypeId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string creditCardTypeName {
            get { return creditCardTypeNameField; }
            set { creditCardTypeNameField = value; RaisePropertyChanged("creditCardTypeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string iconPath {
            get { return iconPathField; }
            set { iconPathField = value; RaisePropertyChanged("iconPath"); }
        }
    }
}
