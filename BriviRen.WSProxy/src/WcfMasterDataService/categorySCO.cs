namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class categorySCO : baseSCO {
        private bool authorizeField;
        private string categoryClassField;
        private string[] categoryCodesField;
        private string[] parentCodesField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public bool authorize {
            get { return authorizeField; }
            set { authorizeField = value; RaisePropertyChanged("authorize"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string categoryClass {
            get { return categoryClassField; }
            set { categoryClassField = value; RaisePropertyChanged("categoryClass"); }
        }

        [System.Xml.Serialization.XmlElement("categoryCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string[] categoryCodes {
            get { return categoryCodesField; }
            set { categoryCodesField = value; RaisePropertyChanged("categoryCodes"); }
        }

        [System.Xml.Serialization.XmlElement("parentCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] parentCodes {
            get { return parentCodesField; }
            set { parentCodesField = value; RaisePropertyChanged("parentCodes"); }
        }
    }
}
