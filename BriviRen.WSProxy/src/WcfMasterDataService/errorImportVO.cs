namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class errorImportVO : baseVO {
        private string errorCodeField;
        private string fieldNameField;
        private int lineNumberField;
        private string sheetField;
        private string valueField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string errorCode {
            get { return errorCodeField; }
            set { errorCodeField = value; RaisePropertyChanged("errorCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string fieldName {
            get { return fieldNameField; }
            set { fieldNameField = value; RaisePropertyChanged("fieldName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int lineNumber {
            get { return lineNumberField; }
            set { lineNumberField = value; RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string sheet {
            get { return sheetField; }
            set { sheetField = value; RaisePropertyChanged("sheet"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string value {
            get { return valueField; }
            set { valueField = value; RaisePropertyChanged("value"); }
        }
    }
}
