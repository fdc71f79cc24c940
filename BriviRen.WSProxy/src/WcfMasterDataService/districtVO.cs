namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class districtVO : baseVO {
        private string districtCodeField;
        private string districtNameField;
        private string provinceCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string districtCode {
            get { return districtCodeField; }
            set { districtCodeField = value; RaisePropertyChanged("districtCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string districtName {
            get { return districtNameField; }
            set { districtNameField = value; RaisePropertyChanged("districtName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string provinceCode {
            get { return provinceCodeField; }
            set { provinceCodeField = value; RaisePropertyChanged("provinceCode"); }
        }
    }
}
