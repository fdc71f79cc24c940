namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class poItemMappingVO : baseVO {
        private string[] briefNamesField;
        private poItemMappingDetailVO[] itemMappingListField;

        [System.Xml.Serialization.XmlElement("briefNames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] briefNames {
            get { return briefNamesField; }
            set { briefNamesField = value; RaisePropertyChanged("briefNames"); }
        }

        [System.Xml.Serialization.XmlElement("itemMappingList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public poItemMappingDetailVO[] itemMappingList {
            get { return itemMappingListField; }
            set { itemMappingListField = value; RaisePropertyChanged("itemMappingList"); }
        }
    }
}
