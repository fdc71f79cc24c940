namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class provinceVO : baseVO {
        private string countryCodeField;
        private string provinceCodeField;
        private string provinceNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string countryCode {
            get { return countryCodeField; }
            set { countryCodeField = value; RaisePropertyChanged("countryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string provinceCode {
            get { return provinceCodeField; }
            set { provinceCodeField = value; RaisePropertyChanged("provinceCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string provinceName {
            get { return provinceNameField; }
            set { provinceNameField = value; RaisePropertyChanged("provinceName"); }
        }
    }
}
