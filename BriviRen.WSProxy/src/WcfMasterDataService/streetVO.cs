namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class streetVO : baseVO {
        private string cityNameField;
        private string countryNameField;
        private string districtNameField;
        private string provinceNameField;
        private string streetCodeField;
        private string streetNameField;
        private string wardCodeField;
        private string wardNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string cityName {
            get { return cityNameField; }
            set { cityNameField = value; RaisePropertyChanged("cityName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string countryName {
            get { return countryNameField; }
            set { countryNameField = value; RaisePropertyChanged("countryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string districtName {
            get { return districtNameField; }
            set { districtNameField = value; RaisePropertyChanged("districtName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string provinceName {
            get { return provinceNameField; }
            set { provinceNameField = value; RaisePropertyChanged("provinceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string streetCode {
            get { return streetCodeField; }
            set { streetCodeField = value; RaisePropertyChanged("streetCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string streetName {
            get { return streetNameField; }
            set { streetNameField = value; RaisePropertyChanged("streetName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string wardCode {
            get { return wardCodeField; }
            set { wardCodeField = value; RaisePropertyChanged("wardCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string wardName {
            get { return wardNameField; }
            set { wardNameField = value; RaisePropertyChanged("wardName"); }
        }
    }
}
