namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class extraInfoSchedulerVO : baseVO {
        private string counterCodeField;
        private string monthField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string month {
            get { return monthField; }
            set { monthField = value; RaisePropertyChanged("month"); }
        }
    }
}
