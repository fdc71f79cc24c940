namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class poItemMappingDetailVO : baseVO {
        private string briefNameField;
        private int lineNumberField;
        private string newSkuField;
        private string oldSkuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string briefName {
            get { return briefNameField; }
            set { briefNameField = value; RaisePropertyChanged("briefName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int lineNumber {
            get { return lineNumberField; }
            set { lineNumberField = value; RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string newSku {
            get { return newSkuField; }
            set { newSkuField = value; RaisePropertyChanged("newSku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string oldSku {
            get { return oldSkuField; }
            set { oldSkuField = value; RaisePropertyChanged("oldSku"); }
        }
    }
}
