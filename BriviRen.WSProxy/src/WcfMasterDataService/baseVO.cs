namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    [System.Xml.Serialization.XmlInclude(typeof(boostConfigVO))]
    [System.Xml.Serialization.XmlInclude(typeof(categoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(configVO))]
    [System.Xml.Serialization.XmlInclude(typeof(countryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(creditCardTypeVO))]
    [System.Xml.Serialization.XmlInclude(typeof(customerGroupVO))]
    [System.Xml.Serialization.XmlInclude(typeof(customerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(districtVO))]
    [System.Xml.Serialization.XmlInclude(typeof(errorImportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(extraInfoSchedulerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemClassVO))]
    [System.Xml.Serialization.XmlInclude(typeof(jobVO))]
    [System.Xml.Serialization.XmlInclude(typeof(membershipVO))]
    [System.Xml.Serialization.XmlInclude(typeof(mobileVO))]
    [System.Xml.Serialization.XmlInclude(typeof(paymentTypeVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poItemMappingDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poItemMappingVO))]
    [System.Xml.Serialization.XmlInclude(typeof(provinceVO))]
    [System.Xml.Serialization.XmlInclude(typeof(runningTimeVO))]
    [System.Xml.Serialization.XmlInclude(typeof(schedulerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(sequenceVO))]
    [System.Xml.Serialization.XmlInclude(typeof(streetVO))]
    [System.Xml.Serialization.XmlInclude(typeof(terminalNoteVO))]
    [System.Xml.Serialization.XmlInclude(typeof(terminalVO))]
    [System.Xml.Serialization.XmlInclude(typeof(typeVO))]
    [System.Xml.Serialization.XmlInclude(typeof(validateDataResultVO))]
    [System.Xml.Serialization.XmlInclude(typeof(wardVO))]
    public partial class baseVO : object, System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
