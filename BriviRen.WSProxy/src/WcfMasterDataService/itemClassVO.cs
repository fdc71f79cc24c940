namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class itemClassVO : baseVO {
        private string categoryCodeField;
        private string categoryNameField;
        private string classCodeField;
        private string classNameField;
        private string posNameField;
        private string sapCodeField;
        private string sapNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string categoryCode {
            get { return categoryCodeField; }
            set { categoryCodeField = value; RaisePropertyChanged("categoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string categoryName {
            get { return categoryNameField; }
            set { categoryNameField = value; RaisePropertyChanged("categoryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string classCode {
            get { return classCodeField; }
            set { classCodeField = value; RaisePropertyChanged("classCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string className {
            get { return classNameField; }
            set { classNameField = value; RaisePropertyChanged("className"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string posName {
            get { return posNameField; }
            set { posNameField = value; RaisePropertyChanged("posName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string sapCode {
            get { return sapCodeField; }
            set { sapCodeField = value; RaisePropertyChanged("sapCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string sapName {
            get { return sapNameField; }
            set { sapNameField = value; RaisePropertyChanged("sapName"); }
        }
    }
}
