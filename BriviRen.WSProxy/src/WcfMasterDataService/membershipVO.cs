namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class membershipVO : baseVO {
        private string brandCodeField;
        private string descriptionField;
        private string membershipCodeField;
        private string membershipNameField;
        private int pointRuleAmountField;
        private bool pointRuleAmountFieldSpecified;
        private string storeCodesField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string membershipCode {
            get { return membershipCodeField; }
            set { membershipCodeField = value; RaisePropertyChanged("membershipCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string membershipName {
            get { return membershipNameField; }
            set { membershipNameField = value; RaisePropertyChanged("membershipName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int pointRuleAmount {
            get { return pointRuleAmountField; }
            set { pointRuleAmountField = value; RaisePropertyChanged("pointRuleAmount"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool pointRuleAmountSpecified {
            get { return pointRuleAmountFieldSpecified; }
            set { pointRuleAmountFieldSpecified = value; RaisePropertyChanged("pointRuleAmountSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string storeCodes {
            get { return storeCodesField; }
            set { storeCodesField = value; RaisePropertyChanged("storeCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return updateDateFieldSpecified; }
            set { updateDateFieldSpecified = value; RaisePropertyChanged("updateDateSpecified"); }
        }
    }
}
