namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    [System.Xml.Serialization.XmlInclude(typeof(categorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(countrySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(creditCardTypeSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(districtSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(membershipLevelSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(membershipSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(mobileSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(paymentTypeSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(provinceSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(streetSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(terminalSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(wardSCO))]
    public partial class baseSCO : object, System.ComponentModel.INotifyPropertyChanged {
        private string advancedSearchTextField;
        private string channelField;
        private int currentPageField;
        private bool deleteFlagField;
        private bool deleteFlagFieldSpecified;
        private int maxResultField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string advancedSearchText {
            get { return advancedSearchTextField; }
            set { advancedSearchTextField = value; RaisePropertyChanged("advancedSearchText"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string channel {
            get { return channelField; }
            set { channelField = value; RaisePropertyChanged("channel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int currentPage {
            get { return currentPageField; }
            set { currentPageField = value; RaisePropertyChanged("currentPage"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deleteFlagSpecified {
            get { return deleteFlagFieldSpecified; }
            set { deleteFlagFieldSpecified = value; RaisePropertyChanged("deleteFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int maxResult {
            get { return maxResultField; }
            set { maxResultField = value; RaisePropertyChanged("maxResult"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
