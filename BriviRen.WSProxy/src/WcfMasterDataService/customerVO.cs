namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class customerVO : baseVO {
        private string customerCodeField;
        private string firstNameField;
        private string lastNameField;
        private string tel1Field;
        private string tel2Field;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string tel1 {
            get { return tel1Field; }
            set { tel1Field = value; RaisePropertyChanged("tel1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string tel2 {
            get { return tel2Field; }
            set { tel2Field = value; RaisePropertyChanged("tel2"); }
        }
    }
}
