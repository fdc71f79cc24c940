namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class paymentTypeVO : baseVO {
        private int actionTypeField;
        private string iconPathField;
        private string paymentTypeGroupCodeField;
        private int paymentTypeIdField;
        private string paymentTypeNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int actionType {
            get { return actionTypeField; }
            set { actionTypeField = value; RaisePropertyChanged("actionType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string iconPath {
            get { return iconPathField; }
            set { iconPathField = value; RaisePropertyChanged("iconPath"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string paymentTypeGroupCode {
            get { return paymentTypeGroupCodeField; }
            set { paymentTypeGroupCodeField = value; RaisePropertyChanged("paymentTypeGroupCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int paymentTypeId {
            get { return paymentTypeIdField; }
            set { paymentTypeIdField = value; RaisePropertyChanged("paymentTypeId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string paymentTypeName {
            get { return paymentTypeNameField; }
            set { paymentTypeNameField = value; RaisePropertyChanged("paymentTypeName"); }
        }
    }
}
