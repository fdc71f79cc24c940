namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class boostConfigVO : baseVO {
        private string configKeyField;
        private string configValueField;

        /// <summary>Which boost export setting this is: EXPORT_HOUR, EXPORT_MINUTE or EXPORT_PATH (Constants.BOOST_CONFIG_*).</summary>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string configKey {
            get { return configKeyField; }
            set { configKeyField = value; RaisePropertyChanged("configKey"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string configValue {
            get { return configValueField; }
            set { configValueField = value; RaisePropertyChanged("configValue"); }
        }
    }
}
