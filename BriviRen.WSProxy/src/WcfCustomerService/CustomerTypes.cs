#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfCustomerService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(attachmentVO))]
    [System.Xml.Serialization.XmlInclude(typeof(customerPurchaseHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(customerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(eWalletItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(eWalletVO))]
    [System.Xml.Serialization.XmlInclude(typeof(earningPointHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(earningPointVO))]
    [System.Xml.Serialization.XmlInclude(typeof(extraInfoSchedulerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(feedbackVO))]
    [System.Xml.Serialization.XmlInclude(typeof(feedbackVOView))]
    [System.Xml.Serialization.XmlInclude(typeof(memberCardVO))]
    [System.Xml.Serialization.XmlInclude(typeof(membershipHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(onetimeCustomerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(purchasingHistoryItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(purchasingHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(rewardHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(schedulerVO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffVO))]
    [System.Xml.Serialization.XmlInclude(typeof(typeVO))]
    public partial class baseVO : object, System.ComponentModel.INotifyPropertyChanged {
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return updateDateFieldSpecified; }
            set { updateDateFieldSpecified = value; RaisePropertyChanged("updateDateSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(customerSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(eWalletSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(earningPointHistorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(feedbackSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(giftHistorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(memberCardSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(membershipHistorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(saleReceiptSCO))]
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

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class dataFile : object, System.ComponentModel.INotifyPropertyChanged {
        private string extensionField;
        private byte[] fileField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string extension {
            get { return extensionField; }
            set { extensionField = value; RaisePropertyChanged("extension"); }
        }

        [System.Xml.Serialization.XmlElement("file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public byte[] file {
            get { return fileField; }
            set { fileField = value; RaisePropertyChanged("file"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class BusinessException : object, System.ComponentModel.INotifyPropertyChanged {
        private string errorCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string errorCode {
            get { return errorCodeField; }
            set { errorCodeField = value; RaisePropertyChanged("errorCode"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchTextVO : object, System.ComponentModel.INotifyPropertyChanged {
        private string eqField;
        private string[] inField;
        private string likeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string eq {
            get { return eqField; }
            set { eqField = value; RaisePropertyChanged("eq"); }
        }

        [System.Xml.Serialization.XmlElement("in", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] @in {
            get { return inField; }
            set { inField = value; RaisePropertyChanged("in"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string like {
            get { return likeField; }
            set { likeField = value; RaisePropertyChanged("like"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchDateVO : object, System.ComponentModel.INotifyPropertyChanged {
        private System.DateTime eqField;
        private bool eqFieldSpecified;
        private System.DateTime geField;
        private bool geFieldSpecified;
        private System.DateTime leField;
        private bool leFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime eq {
            get { return eqField; }
            set { eqField = value; RaisePropertyChanged("eq"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eqSpecified {
            get { return eqFieldSpecified; }
            set { eqFieldSpecified = value; RaisePropertyChanged("eqSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime ge {
            get { return geField; }
            set { geField = value; RaisePropertyChanged("ge"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool geSpecified {
            get { return geFieldSpecified; }
            set { geFieldSpecified = value; RaisePropertyChanged("geSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime le {
            get { return leField; }
            set { leField = value; RaisePropertyChanged("le"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool leSpecified {
            get { return leFieldSpecified; }
            set { leFieldSpecified = value; RaisePropertyChanged("leSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchNumberVO : object, System.ComponentModel.INotifyPropertyChanged {
        private double eqField;
        private bool eqFieldSpecified;
        private double geField;
        private bool geFieldSpecified;
        private double leField;
        private bool leFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public double eq {
            get { return eqField; }
            set { eqField = value; RaisePropertyChanged("eq"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eqSpecified {
            get { return eqFieldSpecified; }
            set { eqFieldSpecified = value; RaisePropertyChanged("eqSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public double ge {
            get { return geField; }
            set { geField = value; RaisePropertyChanged("ge"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool geSpecified {
            get { return geFieldSpecified; }
            set { geFieldSpecified = value; RaisePropertyChanged("geSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public double le {
            get { return leField; }
            set { leField = value; RaisePropertyChanged("le"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool leSpecified {
            get { return leFieldSpecified; }
            set { leFieldSpecified = value; RaisePropertyChanged("leSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchSeparatedDateVO : object, System.ComponentModel.INotifyPropertyChanged {
        private int dayField;
        private bool dayFieldSpecified;
        private int monthField;
        private bool monthFieldSpecified;
        private int yearField;
        private bool yearFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int day {
            get { return dayField; }
            set { dayField = value; RaisePropertyChanged("day"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool daySpecified {
            get { return dayFieldSpecified; }
            set { dayFieldSpecified = value; RaisePropertyChanged("daySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int month {
            get { return monthField; }
            set { monthField = value; RaisePropertyChanged("month"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool monthSpecified {
            get { return monthFieldSpecified; }
            set { monthFieldSpecified = value; RaisePropertyChanged("monthSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int year {
            get { return yearField; }
            set { yearField = value; RaisePropertyChanged("year"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool yearSpecified {
            get { return yearFieldSpecified; }
            set { yearFieldSpecified = value; RaisePropertyChanged("yearSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class attachmentVO : baseVO {
        private long attachmentIdField;
        private int attachmentTypeField;
        private string dataFileField;
        private string fileNameField;
        private string fullPathField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public long attachmentId {
            get { return attachmentIdField; }
            set { attachmentIdField = value; RaisePropertyChanged("attachmentId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int attachmentType {
            get { return attachmentTypeField; }
            set { attachmentTypeField = value; RaisePropertyChanged("attachmentType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string dataFile {
            get { return dataFileField; }
            set { dataFileField = value; RaisePropertyChanged("dataFile"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string fileName {
            get { return fileNameField; }
            set { fileNameField = value; RaisePropertyChanged("fileName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string fullPath {
            get { return fullPathField; }
            set { fullPathField = value; RaisePropertyChanged("fullPath"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class consentDetailVO : object, System.ComponentModel.INotifyPropertyChanged {
        private bool allowedFlagField;
        private bool allowedFlagFieldSpecified;
        private string consentTypeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public bool allowedFlag {
            get { return allowedFlagField; }
            set { allowedFlagField = value; RaisePropertyChanged("allowedFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool allowedFlagSpecified {
            get { return allowedFlagFieldSpecified; }
            set { allowedFlagFieldSpecified = value; RaisePropertyChanged("allowedFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string consentType {
            get { return consentTypeField; }
            set { consentTypeField = value; RaisePropertyChanged("consentType"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class consentFormVO : object, System.ComponentModel.INotifyPropertyChanged {
        private consentDetailVO[] consentDetailsField;

        [System.Xml.Serialization.XmlElement("consentDetails", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public consentDetailVO[] consentDetails {
            get { return consentDetailsField; }
            set { consentDetailsField = value; RaisePropertyChanged("consentDetails"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class customerExtraInfoVO : object, System.ComponentModel.INotifyPropertyChanged {
        private consentFormVO consentFormVOField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public consentFormVO consentFormVO {
            get { return consentFormVOField; }
            set { consentFormVOField = value; RaisePropertyChanged("consentFormVO"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class customerPurchaseHistoryVO : baseVO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class customerSCO : baseSCO {
        private searchTextVO addressField;
        private searchTextVO allergiesField;
        private bool allowContactedFlagField;
        private bool allowContactedFlagFieldSpecified;
        private searchTextVO baCodesField;
        private searchTextVO brandField;
        private searchDateVO calculationDateField;
        private string[] consentAtField;
        private searchTextVO counterBrandField;
        private searchTextVO countryField;
        private searchDateVO createDateField;
        private searchNumberVO currentPointsField;
        private searchTextVO customerCodeField;
        private searchTextVO customerGroupField;
        private searchTextVO districtField;
        private searchSeparatedDateVO dobField;
        private searchTextVO firstNameField;
        private searchTextVO franchiseField;
        private searchTextVO fullNameField;
        private searchTextVO introducerCodeField;
        private searchTextVO lastNameField;
        private searchDateVO lastTransactionDateField;
        private searchTextVO membershipCodeField;
        private searchTextVO membershipLevelCodeField;
        private System.Nullable<int>[] monthOfBirthField;
        private searchTextVO noteField;
        private searchTextVO phoneField;
        private searchTextVO provinceField;
        private searchNumberVO sexField;
        private searchTextVO skinConcernField;
        private searchTextVO skinTypeField;
        private searchTextVO storeCodeField;
        private searchTextVO wardField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO address {
            get { return addressField; }
            set { addressField = value; RaisePropertyChanged("address"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO allergies {
            get { return allergiesField; }
            set { allergiesField = value; RaisePropertyChanged("allergies"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool allowContactedFlag {
            get { return allowContactedFlagField; }
            set { allowContactedFlagField = value; RaisePropertyChanged("allowContactedFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool allowContactedFlagSpecified {
            get { return allowContactedFlagFieldSpecified; }
            set { allowContactedFlagFieldSpecified = value; RaisePropertyChanged("allowContactedFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO baCodes {
            get { return baCodesField; }
            set { baCodesField = value; RaisePropertyChanged("baCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO brand {
            get { return brandField; }
            set { brandField = value; RaisePropertyChanged("brand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchDateVO calculationDate {
            get { return calculationDateField; }
            set { calculationDateField = value; RaisePropertyChanged("calculationDate"); }
        }

        [System.Xml.Serialization.XmlElement("consentAt", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public string[] consentAt {
            get { return consentAtField; }
            set { consentAtField = value; RaisePropertyChanged("consentAt"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO counterBrand {
            get { return counterBrandField; }
            set { counterBrandField = value; RaisePropertyChanged("counterBrand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchTextVO country {
            get { return countryField; }
            set { countryField = value; RaisePropertyChanged("country"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public searchDateVO createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public searchNumberVO currentPoints {
            get { return currentPointsField; }
            set { currentPointsField = value; RaisePropertyChanged("currentPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public searchTextVO customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public searchTextVO customerGroup {
            get { return customerGroupField; }
            set { customerGroupField = value; RaisePropertyChanged("customerGroup"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public searchTextVO district {
            get { return districtField; }
            set { districtField = value; RaisePropertyChanged("district"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public searchSeparatedDateVO dob {
            get { return dobField; }
            set { dobField = value; RaisePropertyChanged("dob"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public searchTextVO firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public searchTextVO franchise {
            get { return franchiseField; }
            set { franchiseField = value; RaisePropertyChanged("franchise"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public searchTextVO fullName {
            get { return fullNameField; }
            set { fullNameField = value; RaisePropertyChanged("fullName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public searchTextVO introducerCode {
            get { return introducerCodeField; }
            set { introducerCodeField = value; RaisePropertyChanged("introducerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public searchTextVO lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public searchDateVO lastTransactionDate {
            get { return lastTransactionDateField; }
            set { lastTransactionDateField = value; RaisePropertyChanged("lastTransactionDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public searchTextVO membershipCode {
            get { return membershipCodeField; }
            set { membershipCodeField = value; RaisePropertyChanged("membershipCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public searchTextVO membershipLevelCode {
            get { return membershipLevelCodeField; }
            set { membershipLevelCodeField = value; RaisePropertyChanged("membershipLevelCode"); }
        }

        [System.Xml.Serialization.XmlElement("monthOfBirth", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 23)]
        public System.Nullable<int>[] monthOfBirth {
            get { return monthOfBirthField; }
            set { monthOfBirthField = value; RaisePropertyChanged("monthOfBirth"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public searchTextVO note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public searchTextVO phone {
            get { return phoneField; }
            set { phoneField = value; RaisePropertyChanged("phone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public searchTextVO province {
            get { return provinceField; }
            set { provinceField = value; RaisePropertyChanged("province"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public searchNumberVO sex {
            get { return sexField; }
            set { sexField = value; RaisePropertyChanged("sex"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public searchTextVO skinConcern {
            get { return skinConcernField; }
            set { skinConcernField = value; RaisePropertyChanged("skinConcern"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public searchTextVO skinType {
            get { return skinTypeField; }
            set { skinTypeField = value; RaisePropertyChanged("skinType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public searchTextVO storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public searchTextVO ward {
            get { return wardField; }
            set { wardField = value; RaisePropertyChanged("ward"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class customerVO : baseVO {
        private string address1Field;
        private string address2Field;
        private string allergiesInfoField;
        private bool allowContactedFlagField;
        private attachmentVO[] attachmentsField;
        private string baCodeField;
        private string baNameField;
        private System.DateTime birthdayField;
        private bool birthdayFieldSpecified;
        private int birthdayDayField;
        private bool birthdayDayFieldSpecified;
        private int birthdayMonthField;
        private bool birthdayMonthFieldSpecified;
        private int birthdayYearField;
        private bool birthdayYearFieldSpecified;
        private string birthPlaceField;
        private string brandCodeField;
        private bool changeChannelFlagField;
        private string channelField;
        private string channelNameField;
        private string companyNameField;
        private int consentAtField;
        private bool consentAtFieldSpecified;
        private string consentAtNameField;
        private System.DateTime consentDateField;
        private bool consentDateFieldSpecified;
        private string countryField;
        private string createdByField;
        private System.DateTime crmJoinDateField;
        private bool crmJoinDateFieldSpecified;
        private string crpvCustomerCodeField;
        private membershipHistoryVO currentLevelField;
        private string customerCodeField;
        private customerExtraInfoVO customerExtraInfoField;
        private string customerGroupCodeField;
        private string customerGroupNameField;
        private long customerIdField;
        private bool customerIdFieldSpecified;
        private int customerTypeField;
        private bool deleteFlagField;
        private bool dirtyFlagField;
        private string districtField;
        private string emailField;
        private string facebookIdField;
        private string faxField;
        private string firstNameField;
        private string fullNameField;
        private dataFile imageFileField;
        private string imagePathField;
        private string interestedInField;
        private string joinClubsField;
        private System.DateTime joinDateField;
        private bool joinDateFieldSpecified;
        private string lastNameField;
        private System.DateTime lastVisitedDateField;
        private bool lastVisitedDateFieldSpecified;
        private bool loyaltyFlagField;
        private string memberCardNumberField;
        private membershipHistoryVO[] membershipHistoryListField;
        private string middleNameField;
        private string noteField;
        private string passportNumberField;
        private string personalIdField;
        private string provinceField;
        private string referalCodeField;
        private string regionCodeField;
        private string regionNameField;
        private string sBirthdayField;
        private int sexField;
        private string skinConcernField;
        private string skinTypeField;
        private string sourceOriginField;
        private int statusField;
        private string storeCodeField;
        private string streetField;
        private string tel1Field;
        private string tel2Field;
        private string tel3Field;
        private string titleField;
        private string wardField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string address1 {
            get { return address1Field; }
            set { address1Field = value; RaisePropertyChanged("address1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string address2 {
            get { return address2Field; }
            set { address2Field = value; RaisePropertyChanged("address2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string allergiesInfo {
            get { return allergiesInfoField; }
            set { allergiesInfoField = value; RaisePropertyChanged("allergiesInfo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool allowContactedFlag {
            get { return allowContactedFlagField; }
            set { allowContactedFlagField = value; RaisePropertyChanged("allowContactedFlag"); }
        }

        [System.Xml.Serialization.XmlElement("attachments", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public attachmentVO[] attachments {
            get { return attachmentsField; }
            set { attachmentsField = value; RaisePropertyChanged("attachments"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string baCode {
            get { return baCodeField; }
            set { baCodeField = value; RaisePropertyChanged("baCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string baName {
            get { return baNameField; }
            set { baNameField = value; RaisePropertyChanged("baName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public System.DateTime birthday {
            get { return birthdayField; }
            set { birthdayField = value; RaisePropertyChanged("birthday"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool birthdaySpecified {
            get { return birthdayFieldSpecified; }
            set { birthdayFieldSpecified = value; RaisePropertyChanged("birthdaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public int birthdayDay {
            get { return birthdayDayField; }
            set { birthdayDayField = value; RaisePropertyChanged("birthdayDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool birthdayDaySpecified {
            get { return birthdayDayFieldSpecified; }
            set { birthdayDayFieldSpecified = value; RaisePropertyChanged("birthdayDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int birthdayMonth {
            get { return birthdayMonthField; }
            set { birthdayMonthField = value; RaisePropertyChanged("birthdayMonth"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool birthdayMonthSpecified {
            get { return birthdayMonthFieldSpecified; }
            set { birthdayMonthFieldSpecified = value; RaisePropertyChanged("birthdayMonthSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int birthdayYear {
            get { return birthdayYearField; }
            set { birthdayYearField = value; RaisePropertyChanged("birthdayYear"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool birthdayYearSpecified {
            get { return birthdayYearFieldSpecified; }
            set { birthdayYearFieldSpecified = value; RaisePropertyChanged("birthdayYearSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string birthPlace {
            get { return birthPlaceField; }
            set { birthPlaceField = value; RaisePropertyChanged("birthPlace"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public bool changeChannelFlag {
            get { return changeChannelFlagField; }
            set { changeChannelFlagField = value; RaisePropertyChanged("changeChannelFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string channel {
            get { return channelField; }
            set { channelField = value; RaisePropertyChanged("channel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string channelName {
            get { return channelNameField; }
            set { channelNameField = value; RaisePropertyChanged("channelName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string companyName {
            get { return companyNameField; }
            set { companyNameField = value; RaisePropertyChanged("companyName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public int consentAt {
            get { return consentAtField; }
            set { consentAtField = value; RaisePropertyChanged("consentAt"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool consentAtSpecified {
            get { return consentAtFieldSpecified; }
            set { consentAtFieldSpecified = value; RaisePropertyChanged("consentAtSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string consentAtName {
            get { return consentAtNameField; }
            set { consentAtNameField = value; RaisePropertyChanged("consentAtName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public System.DateTime consentDate {
            get { return consentDateField; }
            set { consentDateField = value; RaisePropertyChanged("consentDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool consentDateSpecified {
            get { return consentDateFieldSpecified; }
            set { consentDateFieldSpecified = value; RaisePropertyChanged("consentDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string country {
            get { return countryField; }
            set { countryField = value; RaisePropertyChanged("country"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string createdBy {
            get { return createdByField; }
            set { createdByField = value; RaisePropertyChanged("createdBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public System.DateTime crmJoinDate {
            get { return crmJoinDateField; }
            set { crmJoinDateField = value; RaisePropertyChanged("crmJoinDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool crmJoinDateSpecified {
            get { return crmJoinDateFieldSpecified; }
            set { crmJoinDateFieldSpecified = value; RaisePropertyChanged("crmJoinDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string crpvCustomerCode {
            get { return crpvCustomerCodeField; }
            set { crpvCustomerCodeField = value; RaisePropertyChanged("crpvCustomerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public membershipHistoryVO currentLevel {
            get { return currentLevelField; }
            set { currentLevelField = value; RaisePropertyChanged("currentLevel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public customerExtraInfoVO customerExtraInfo {
            get { return customerExtraInfoField; }
            set { customerExtraInfoField = value; RaisePropertyChanged("customerExtraInfo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string customerGroupCode {
            get { return customerGroupCodeField; }
            set { customerGroupCodeField = value; RaisePropertyChanged("customerGroupCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string customerGroupName {
            get { return customerGroupNameField; }
            set { customerGroupNameField = value; RaisePropertyChanged("customerGroupName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public long customerId {
            get { return customerIdField; }
            set { customerIdField = value; RaisePropertyChanged("customerId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool customerIdSpecified {
            get { return customerIdFieldSpecified; }
            set { customerIdFieldSpecified = value; RaisePropertyChanged("customerIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public int customerType {
            get { return customerTypeField; }
            set { customerTypeField = value; RaisePropertyChanged("customerType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public bool dirtyFlag {
            get { return dirtyFlagField; }
            set { dirtyFlagField = value; RaisePropertyChanged("dirtyFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public string district {
            get { return districtField; }
            set { districtField = value; RaisePropertyChanged("district"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public string email {
            get { return emailField; }
            set { emailField = value; RaisePropertyChanged("email"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public string facebookId {
            get { return facebookIdField; }
            set { facebookIdField = value; RaisePropertyChanged("facebookId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public string fax {
            get { return faxField; }
            set { faxField = value; RaisePropertyChanged("fax"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public string firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public string fullName {
            get { return fullNameField; }
            set { fullNameField = value; RaisePropertyChanged("fullName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 39)]
        public dataFile imageFile {
            get { return imageFileField; }
            set { imageFileField = value; RaisePropertyChanged("imageFile"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 40)]
        public string imagePath {
            get { return imagePathField; }
            set { imagePathField = value; RaisePropertyChanged("imagePath"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 41)]
        public string interestedIn {
            get { return interestedInField; }
            set { interestedInField = value; RaisePropertyChanged("interestedIn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 42)]
        public string joinClubs {
            get { return joinClubsField; }
            set { joinClubsField = value; RaisePropertyChanged("joinClubs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 43)]
        public System.DateTime joinDate {
            get { return joinDateField; }
            set { joinDateField = value; RaisePropertyChanged("joinDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool joinDateSpecified {
            get { return joinDateFieldSpecified; }
            set { joinDateFieldSpecified = value; RaisePropertyChanged("joinDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 44)]
        public string lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 45)]
        public System.DateTime lastVisitedDate {
            get { return lastVisitedDateField; }
            set { lastVisitedDateField = value; RaisePropertyChanged("lastVisitedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool lastVisitedDateSpecified {
            get { return lastVisitedDateFieldSpecified; }
            set { lastVisitedDateFieldSpecified = value; RaisePropertyChanged("lastVisitedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 46)]
        public bool loyaltyFlag {
            get { return loyaltyFlagField; }
            set { loyaltyFlagField = value; RaisePropertyChanged("loyaltyFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 47)]
        public string memberCardNumber {
            get { return memberCardNumberField; }
            set { memberCardNumberField = value; RaisePropertyChanged("memberCardNumber"); }
        }

        [System.Xml.Serialization.XmlElement("membershipHistoryList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 48)]
        public membershipHistoryVO[] membershipHistoryList {
            get { return membershipHistoryListField; }
            set { membershipHistoryListField = value; RaisePropertyChanged("membershipHistoryList"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 49)]
        public string middleName {
            get { return middleNameField; }
            set { middleNameField = value; RaisePropertyChanged("middleName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 50)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 51)]
        public string passportNumber {
            get { return passportNumberField; }
            set { passportNumberField = value; RaisePropertyChanged("passportNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 52)]
        public string personalId {
            get { return personalIdField; }
            set { personalIdField = value; RaisePropertyChanged("personalId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 53)]
        public string province {
            get { return provinceField; }
            set { provinceField = value; RaisePropertyChanged("province"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 54)]
        public string referalCode {
            get { return referalCodeField; }
            set { referalCodeField = value; RaisePropertyChanged("referalCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 55)]
        public string regionCode {
            get { return regionCodeField; }
            set { regionCodeField = value; RaisePropertyChanged("regionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 56)]
        public string regionName {
            get { return regionNameField; }
            set { regionNameField = value; RaisePropertyChanged("regionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 57)]
        public string sBirthday {
            get { return sBirthdayField; }
            set { sBirthdayField = value; RaisePropertyChanged("sBirthday"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 58)]
        public int sex {
            get { return sexField; }
            set { sexField = value; RaisePropertyChanged("sex"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 59)]
        public string skinConcern {
            get { return skinConcernField; }
            set { skinConcernField = value; RaisePropertyChanged("skinConcern"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 60)]
        public string skinType {
            get { return skinTypeField; }
            set { skinTypeField = value; RaisePropertyChanged("skinType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 61)]
        public string sourceOrigin {
            get { return sourceOriginField; }
            set { sourceOriginField = value; RaisePropertyChanged("sourceOrigin"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 62)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 63)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 64)]
        public string street {
            get { return streetField; }
            set { streetField = value; RaisePropertyChanged("street"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 65)]
        public string tel1 {
            get { return tel1Field; }
            set { tel1Field = value; RaisePropertyChanged("tel1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 66)]
        public string tel2 {
            get { return tel2Field; }
            set { tel2Field = value; RaisePropertyChanged("tel2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 67)]
        public string tel3 {
            get { return tel3Field; }
            set { tel3Field = value; RaisePropertyChanged("tel3"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 68)]
        public string title {
            get { return titleField; }
            set { titleField = value; RaisePropertyChanged("title"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 69)]
        public string ward {
            get { return wardField; }
            set { wardField = value; RaisePropertyChanged("ward"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class earningPointHistorySCO : baseSCO {
        private searchTextVO associationCodeField;
        private searchDateVO createdDateField;
        private string customerCodeField;
        private int earningTypeField;
        private bool earningTypeFieldSpecified;
        private searchTextVO storeCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO associationCode {
            get { return associationCodeField; }
            set { associationCodeField = value; RaisePropertyChanged("associationCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int earningType {
            get { return earningTypeField; }
            set { earningTypeField = value; RaisePropertyChanged("earningType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool earningTypeSpecified {
            get { return earningTypeFieldSpecified; }
            set { earningTypeFieldSpecified = value; RaisePropertyChanged("earningTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class earningPointHistoryVO : baseVO {
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private string customerCodeField;
        private sbyte earningTypeField;
        private string levelCodeField;
        private string refDocNumberField;
        private string storeCodeField;
        private string transactionNumberField;
        private decimal valueField;
        private bool valueFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified {
            get { return createdDateFieldSpecified; }
            set { createdDateFieldSpecified = value; RaisePropertyChanged("createdDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public sbyte earningType {
            get { return earningTypeField; }
            set { earningTypeField = value; RaisePropertyChanged("earningType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string levelCode {
            get { return levelCodeField; }
            set { levelCodeField = value; RaisePropertyChanged("levelCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string refDocNumber {
            get { return refDocNumberField; }
            set { refDocNumberField = value; RaisePropertyChanged("refDocNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string transactionNumber {
            get { return transactionNumberField; }
            set { transactionNumberField = value; RaisePropertyChanged("transactionNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public decimal value {
            get { return valueField; }
            set { valueField = value; RaisePropertyChanged("value"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool valueSpecified {
            get { return valueFieldSpecified; }
            set { valueFieldSpecified = value; RaisePropertyChanged("valueSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class earningPointVO : baseVO {
        private decimal earningPointsField;
        private decimal totalPointsField;
        private decimal usedPointsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal earningPoints {
            get { return earningPointsField; }
            set { earningPointsField = value; RaisePropertyChanged("earningPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal totalPoints {
            get { return totalPointsField; }
            set { totalPointsField = value; RaisePropertyChanged("totalPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal usedPoints {
            get { return usedPointsField; }
            set { usedPointsField = value; RaisePropertyChanged("usedPoints"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class eWalletItemVO : baseVO {
        private System.DateTime createdDateField;
        private System.DateTime expiredDateField;
        private string serviceNameField;
        private string serviceSkuField;
        private decimal valueField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime expiredDate {
            get { return expiredDateField; }
            set { expiredDateField = value; RaisePropertyChanged("expiredDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string serviceName {
            get { return serviceNameField; }
            set { serviceNameField = value; RaisePropertyChanged("serviceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string serviceSku {
            get { return serviceSkuField; }
            set { serviceSkuField = value; RaisePropertyChanged("serviceSku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public decimal value {
            get { return valueField; }
            set { valueField = value; RaisePropertyChanged("value"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class eWalletSCO : baseSCO {
        private searchDateVO createdDateField;
        private string customerCodeField;
        private searchTextVO seviceSkusField;
        private int transactionTypeField;
        private bool transactionTypeFieldSpecified;
        private int voucherGiftTypeField;
        private bool voucherGiftTypeFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO seviceSkus {
            get { return seviceSkusField; }
            set { seviceSkusField = value; RaisePropertyChanged("seviceSkus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int transactionType {
            get { return transactionTypeField; }
            set { transactionTypeField = value; RaisePropertyChanged("transactionType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool transactionTypeSpecified {
            get { return transactionTypeFieldSpecified; }
            set { transactionTypeFieldSpecified = value; RaisePropertyChanged("transactionTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int voucherGiftType {
            get { return voucherGiftTypeField; }
            set { voucherGiftTypeField = value; RaisePropertyChanged("voucherGiftType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool voucherGiftTypeSpecified {
            get { return voucherGiftTypeFieldSpecified; }
            set { voucherGiftTypeFieldSpecified = value; RaisePropertyChanged("voucherGiftTypeSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class eWalletVO : baseVO {
        private System.DateTime expiredDateField;
        private eWalletItemVO[] historiesField;
        private decimal valueField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime expiredDate {
            get { return expiredDateField; }
            set { expiredDateField = value; RaisePropertyChanged("expiredDate"); }
        }

        [System.Xml.Serialization.XmlElement("histories", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public eWalletItemVO[] histories {
            get { return historiesField; }
            set { historiesField = value; RaisePropertyChanged("histories"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal value {
            get { return valueField; }
            set { valueField = value; RaisePropertyChanged("value"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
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

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class feedbackSCO : baseSCO {
        private string accountableStaffCodeField;
        private string assignedStaffCodeField;
        private string customerCodeField;
        private string customerNameField;
        private string customerPhoneField;
        private int feedbackCategoryField;
        private bool feedbackCategoryFieldSpecified;
        private long feedbackIdField;
        private bool feedbackIdFieldSpecified;
        private string feedbackNumberField;
        private int feedbackTypeField;
        private bool feedbackTypeFieldSpecified;
        private int priorityField;
        private bool priorityFieldSpecified;
        private System.DateTime receivedDateField;
        private bool receivedDateFieldSpecified;
        private System.DateTime resolvedDateField;
        private bool resolvedDateFieldSpecified;
        private int statusField;
        private bool statusFieldSpecified;
        private string[] storeCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string accountableStaffCode {
            get { return accountableStaffCodeField; }
            set { accountableStaffCodeField = value; RaisePropertyChanged("accountableStaffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string assignedStaffCode {
            get { return assignedStaffCodeField; }
            set { assignedStaffCodeField = value; RaisePropertyChanged("assignedStaffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string customerName {
            get { return customerNameField; }
            set { customerNameField = value; RaisePropertyChanged("customerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string customerPhone {
            get { return customerPhoneField; }
            set { customerPhoneField = value; RaisePropertyChanged("customerPhone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int feedbackCategory {
            get { return feedbackCategoryField; }
            set { feedbackCategoryField = value; RaisePropertyChanged("feedbackCategory"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackCategorySpecified {
            get { return feedbackCategoryFieldSpecified; }
            set { feedbackCategoryFieldSpecified = value; RaisePropertyChanged("feedbackCategorySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public long feedbackId {
            get { return feedbackIdField; }
            set { feedbackIdField = value; RaisePropertyChanged("feedbackId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackIdSpecified {
            get { return feedbackIdFieldSpecified; }
            set { feedbackIdFieldSpecified = value; RaisePropertyChanged("feedbackIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string feedbackNumber {
            get { return feedbackNumberField; }
            set { feedbackNumberField = value; RaisePropertyChanged("feedbackNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public int feedbackType {
            get { return feedbackTypeField; }
            set { feedbackTypeField = value; RaisePropertyChanged("feedbackType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackTypeSpecified {
            get { return feedbackTypeFieldSpecified; }
            set { feedbackTypeFieldSpecified = value; RaisePropertyChanged("feedbackTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int priority {
            get { return priorityField; }
            set { priorityField = value; RaisePropertyChanged("priority"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool prioritySpecified {
            get { return priorityFieldSpecified; }
            set { priorityFieldSpecified = value; RaisePropertyChanged("prioritySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public System.DateTime receivedDate {
            get { return receivedDateField; }
            set { receivedDateField = value; RaisePropertyChanged("receivedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool receivedDateSpecified {
            get { return receivedDateFieldSpecified; }
            set { receivedDateFieldSpecified = value; RaisePropertyChanged("receivedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public System.DateTime resolvedDate {
            get { return resolvedDateField; }
            set { resolvedDateField = value; RaisePropertyChanged("resolvedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool resolvedDateSpecified {
            get { return resolvedDateFieldSpecified; }
            set { resolvedDateFieldSpecified = value; RaisePropertyChanged("resolvedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified {
            get { return statusFieldSpecified; }
            set { statusFieldSpecified = value; RaisePropertyChanged("statusSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("storeCode", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 13)]
        public string[] storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class feedbackVO : baseVO {
        private string accountableStaffCodeField;
        private string actionDescriptionField;
        private string assignedStaffCodeField;
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string customerCodeField;
        private bool deleteFlagField;
        private string descriptionField;
        private int feedbackCategoryField;
        private bool feedbackCategoryFieldSpecified;
        private long feedbackIdField;
        private bool feedbackIdFieldSpecified;
        private string feedbackNumberField;
        private int feedbackTypeField;
        private bool feedbackTypeFieldSpecified;
        private string noteField;
        private int priorityField;
        private bool priorityFieldSpecified;
        private System.DateTime receivedDateField;
        private bool receivedDateFieldSpecified;
        private System.DateTime resolvedDateField;
        private bool resolvedDateFieldSpecified;
        private int statusField;
        private bool statusFieldSpecified;
        private string storeCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string accountableStaffCode {
            get { return accountableStaffCodeField; }
            set { accountableStaffCodeField = value; RaisePropertyChanged("accountableStaffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string actionDescription {
            get { return actionDescriptionField; }
            set { actionDescriptionField = value; RaisePropertyChanged("actionDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string assignedStaffCode {
            get { return assignedStaffCodeField; }
            set { assignedStaffCodeField = value; RaisePropertyChanged("assignedStaffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified {
            get { return createDateFieldSpecified; }
            set { createDateFieldSpecified = value; RaisePropertyChanged("createDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public int feedbackCategory {
            get { return feedbackCategoryField; }
            set { feedbackCategoryField = value; RaisePropertyChanged("feedbackCategory"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackCategorySpecified {
            get { return feedbackCategoryFieldSpecified; }
            set { feedbackCategoryFieldSpecified = value; RaisePropertyChanged("feedbackCategorySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public long feedbackId {
            get { return feedbackIdField; }
            set { feedbackIdField = value; RaisePropertyChanged("feedbackId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackIdSpecified {
            get { return feedbackIdFieldSpecified; }
            set { feedbackIdFieldSpecified = value; RaisePropertyChanged("feedbackIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string feedbackNumber {
            get { return feedbackNumberField; }
            set { feedbackNumberField = value; RaisePropertyChanged("feedbackNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int feedbackType {
            get { return feedbackTypeField; }
            set { feedbackTypeField = value; RaisePropertyChanged("feedbackType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool feedbackTypeSpecified {
            get { return feedbackTypeFieldSpecified; }
            set { feedbackTypeFieldSpecified = value; RaisePropertyChanged("feedbackTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int priority {
            get { return priorityField; }
            set { priorityField = value; RaisePropertyChanged("priority"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool prioritySpecified {
            get { return priorityFieldSpecified; }
            set { priorityFieldSpecified = value; RaisePropertyChanged("prioritySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public System.DateTime receivedDate {
            get { return receivedDateField; }
            set { receivedDateField = value; RaisePropertyChanged("receivedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool receivedDateSpecified {
            get { return receivedDateFieldSpecified; }
            set { receivedDateFieldSpecified = value; RaisePropertyChanged("receivedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public System.DateTime resolvedDate {
            get { return resolvedDateField; }
            set { resolvedDateField = value; RaisePropertyChanged("resolvedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool resolvedDateSpecified {
            get { return resolvedDateFieldSpecified; }
            set { resolvedDateFieldSpecified = value; RaisePropertyChanged("resolvedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified {
            get { return statusFieldSpecified; }
            set { statusFieldSpecified = value; RaisePropertyChanged("statusSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class feedbackVOView : baseVO {
        private staffVO accountableStaffVOField;
        private string actionDescriptionField;
        private staffVO assignedStaffVOField;
        private customerVO customerVOField;
        private string descriptionField;
        private typeVO feedbackCategoryField;
        private long feedbackIdField;
        private string feedbackNumberField;
        private typeVO feedbackTypeField;
        private string noteField;
        private typeVO priorityField;
        private System.DateTime receivedDateField;
        private bool receivedDateFieldSpecified;
        private System.DateTime resolvedDateField;
        private bool resolvedDateFieldSpecified;
        private typeVO statusField;
        private string storeCodeField;
        private string storeNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public staffVO accountableStaffVO {
            get { return accountableStaffVOField; }
            set { accountableStaffVOField = value; RaisePropertyChanged("accountableStaffVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string actionDescription {
            get { return actionDescriptionField; }
            set { actionDescriptionField = value; RaisePropertyChanged("actionDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public staffVO assignedStaffVO {
            get { return assignedStaffVOField; }
            set { assignedStaffVOField = value; RaisePropertyChanged("assignedStaffVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public customerVO customerVO {
            get { return customerVOField; }
            set { customerVOField = value; RaisePropertyChanged("customerVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public typeVO feedbackCategory {
            get { return feedbackCategoryField; }
            set { feedbackCategoryField = value; RaisePropertyChanged("feedbackCategory"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public long feedbackId {
            get { return feedbackIdField; }
            set { feedbackIdField = value; RaisePropertyChanged("feedbackId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string feedbackNumber {
            get { return feedbackNumberField; }
            set { feedbackNumberField = value; RaisePropertyChanged("feedbackNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public typeVO feedbackType {
            get { return feedbackTypeField; }
            set { feedbackTypeField = value; RaisePropertyChanged("feedbackType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public typeVO priority {
            get { return priorityField; }
            set { priorityField = value; RaisePropertyChanged("priority"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public System.DateTime receivedDate {
            get { return receivedDateField; }
            set { receivedDateField = value; RaisePropertyChanged("receivedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool receivedDateSpecified {
            get { return receivedDateFieldSpecified; }
            set { receivedDateFieldSpecified = value; RaisePropertyChanged("receivedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public System.DateTime resolvedDate {
            get { return resolvedDateField; }
            set { resolvedDateField = value; RaisePropertyChanged("resolvedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool resolvedDateSpecified {
            get { return resolvedDateFieldSpecified; }
            set { resolvedDateFieldSpecified = value; RaisePropertyChanged("resolvedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public typeVO status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string storeName {
            get { return storeNameField; }
            set { storeNameField = value; RaisePropertyChanged("storeName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class giftHistorySCO : baseSCO {
        private searchTextVO associationCodeField;
        private searchDateVO createDateField;
        private string customerCodeField;
        private string itemNameField;
        private string skuField;
        private searchTextVO storeCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO associationCode {
            get { return associationCodeField; }
            set { associationCodeField = value; RaisePropertyChanged("associationCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string itemName {
            get { return itemNameField; }
            set { itemNameField = value; RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class memberCardSCO : baseSCO {
        private string memberCardCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string memberCardCode {
            get { return memberCardCodeField; }
            set { memberCardCodeField = value; RaisePropertyChanged("memberCardCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class memberCardVO : baseVO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class membershipHistorySCO : baseSCO {
        private string customerCodeField;
        private string membershipCodeField;
        private int statusField;
        private bool statusFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string membershipCode {
            get { return membershipCodeField; }
            set { membershipCodeField = value; RaisePropertyChanged("membershipCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified {
            get { return statusFieldSpecified; }
            set { statusFieldSpecified = value; RaisePropertyChanged("statusSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class membershipHistoryVO : baseVO {
        private decimal accumulationPointsField;
        private string createdByField;
        private System.DateTime effectedDateField;
        private bool effectedDateFieldSpecified;
        private System.DateTime expiredDateField;
        private bool expiredDateFieldSpecified;
        private string membershipCodeField;
        private membershipLevelVO membershipLevelVOField;
        private decimal redeemPointsField;
        private decimal remainPointsField;
        private decimal totalPointsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal accumulationPoints {
            get { return accumulationPointsField; }
            set { accumulationPointsField = value; RaisePropertyChanged("accumulationPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string createdBy {
            get { return createdByField; }
            set { createdByField = value; RaisePropertyChanged("createdBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime effectedDate {
            get { return effectedDateField; }
            set { effectedDateField = value; RaisePropertyChanged("effectedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool effectedDateSpecified {
            get { return effectedDateFieldSpecified; }
            set { effectedDateFieldSpecified = value; RaisePropertyChanged("effectedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime expiredDate {
            get { return expiredDateField; }
            set { expiredDateField = value; RaisePropertyChanged("expiredDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool expiredDateSpecified {
            get { return expiredDateFieldSpecified; }
            set { expiredDateFieldSpecified = value; RaisePropertyChanged("expiredDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string membershipCode {
            get { return membershipCodeField; }
            set { membershipCodeField = value; RaisePropertyChanged("membershipCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public membershipLevelVO membershipLevelVO {
            get { return membershipLevelVOField; }
            set { membershipLevelVOField = value; RaisePropertyChanged("membershipLevelVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public decimal redeemPoints {
            get { return redeemPointsField; }
            set { redeemPointsField = value; RaisePropertyChanged("redeemPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public decimal remainPoints {
            get { return remainPointsField; }
            set { remainPointsField = value; RaisePropertyChanged("remainPoints"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public decimal totalPoints {
            get { return totalPointsField; }
            set { totalPointsField = value; RaisePropertyChanged("totalPoints"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class membershipLevelVO : object, System.ComponentModel.INotifyPropertyChanged {
        private int expireDurationField;
        private string levelNameField;
        private string membershipCodeField;
        private int membershipLevelIdField;
        private bool membershipLevelIdFieldSpecified;
        private string membershipNameField;
        private decimal startPointsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int expireDuration {
            get { return expireDurationField; }
            set { expireDurationField = value; RaisePropertyChanged("expireDuration"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string levelName {
            get { return levelNameField; }
            set { levelNameField = value; RaisePropertyChanged("levelName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string membershipCode {
            get { return membershipCodeField; }
            set { membershipCodeField = value; RaisePropertyChanged("membershipCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int membershipLevelId {
            get { return membershipLevelIdField; }
            set { membershipLevelIdField = value; RaisePropertyChanged("membershipLevelId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool membershipLevelIdSpecified {
            get { return membershipLevelIdFieldSpecified; }
            set { membershipLevelIdFieldSpecified = value; RaisePropertyChanged("membershipLevelIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string membershipName {
            get { return membershipNameField; }
            set { membershipNameField = value; RaisePropertyChanged("membershipName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal startPoints {
            get { return startPointsField; }
            set { startPointsField = value; RaisePropertyChanged("startPoints"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class onetimeCustomerVO : baseVO {
        private string address1Field;
        private string address2Field;
        private string allergiesInfoField;
        private string baCodeField;
        private System.DateTime birthdayField;
        private bool birthdayFieldSpecified;
        private string birthPlaceField;
        private string companyNameField;
        private string countryField;
        private string createdByField;
        private string customerCodeField;
        private string customerGroupCodeField;
        private long customerIdField;
        private bool customerIdFieldSpecified;
        private int customerTypeField;
        private bool deleteFlagField;
        private string districtField;
        private string emailField;
        private string facebookIdField;
        private string faxField;
        private string firstNameField;
        private string fullNameField;
        private string imagePathField;
        private string interestedInField;
        private System.DateTime joinDateField;
        private bool joinDateFieldSpecified;
        private string lastNameField;
        private System.DateTime lastVisitedDateField;
        private bool lastVisitedDateFieldSpecified;
        private string middleNameField;
        private string noteField;
        private string passportNumberField;
        private string personalIdField;
        private string provinceField;
        private string referalCodeField;
        private int sexField;
        private string skinConcernField;
        private string skinTypeField;
        private string sourceOriginField;
        private int statusField;
        private string storeCodeField;
        private string streetField;
        private string tel1Field;
        private string tel2Field;
        private string tel3Field;
        private string titleField;
        private string wardField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string address1 {
            get { return address1Field; }
            set { address1Field = value; RaisePropertyChanged("address1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string address2 {
            get { return address2Field; }
            set { address2Field = value; RaisePropertyChanged("address2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string allergiesInfo {
            get { return allergiesInfoField; }
            set { allergiesInfoField = value; RaisePropertyChanged("allergiesInfo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string baCode {
            get { return baCodeField; }
            set { baCodeField = value; RaisePropertyChanged("baCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public System.DateTime birthday {
            get { return birthdayField; }
            set { birthdayField = value; RaisePropertyChanged("birthday"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool birthdaySpecified {
            get { return birthdayFieldSpecified; }
            set { birthdayFieldSpecified = value; RaisePropertyChanged("birthdaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string birthPlace {
            get { return birthPlaceField; }
            set { birthPlaceField = value; RaisePropertyChanged("birthPlace"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string companyName {
            get { return companyNameField; }
            set { companyNameField = value; RaisePropertyChanged("companyName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string country {
            get { return countryField; }
            set { countryField = value; RaisePropertyChanged("country"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string createdBy {
            get { return createdByField; }
            set { createdByField = value; RaisePropertyChanged("createdBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string customerGroupCode {
            get { return customerGroupCodeField; }
            set { customerGroupCodeField = value; RaisePropertyChanged("customerGroupCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public long customerId {
            get { return customerIdField; }
            set { customerIdField = value; RaisePropertyChanged("customerId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool customerIdSpecified {
            get { return customerIdFieldSpecified; }
            set { customerIdFieldSpecified = value; RaisePropertyChanged("customerIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int customerType {
            get { return customerTypeField; }
            set { customerTypeField = value; RaisePropertyChanged("customerType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string district {
            get { return districtField; }
            set { districtField = value; RaisePropertyChanged("district"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string email {
            get { return emailField; }
            set { emailField = value; RaisePropertyChanged("email"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string facebookId {
            get { return facebookIdField; }
            set { facebookIdField = value; RaisePropertyChanged("facebookId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string fax {
            get { return faxField; }
            set { faxField = value; RaisePropertyChanged("fax"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string fullName {
            get { return fullNameField; }
            set { fullNameField = value; RaisePropertyChanged("fullName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string imagePath {
            get { return imagePathField; }
            set { imagePathField = value; RaisePropertyChanged("imagePath"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string interestedIn {
            get { return interestedInField; }
            set { interestedInField = value; RaisePropertyChanged("interestedIn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public System.DateTime joinDate {
            get { return joinDateField; }
            set { joinDateField = value; RaisePropertyChanged("joinDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool joinDateSpecified {
            get { return joinDateFieldSpecified; }
            set { joinDateFieldSpecified = value; RaisePropertyChanged("joinDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public System.DateTime lastVisitedDate {
            get { return lastVisitedDateField; }
            set { lastVisitedDateField = value; RaisePropertyChanged("lastVisitedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool lastVisitedDateSpecified {
            get { return lastVisitedDateFieldSpecified; }
            set { lastVisitedDateFieldSpecified = value; RaisePropertyChanged("lastVisitedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string middleName {
            get { return middleNameField; }
            set { middleNameField = value; RaisePropertyChanged("middleName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string passportNumber {
            get { return passportNumberField; }
            set { passportNumberField = value; RaisePropertyChanged("passportNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string personalId {
            get { return personalIdField; }
            set { personalIdField = value; RaisePropertyChanged("personalId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public string province {
            get { return provinceField; }
            set { provinceField = value; RaisePropertyChanged("province"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public string referalCode {
            get { return referalCodeField; }
            set { referalCodeField = value; RaisePropertyChanged("referalCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public int sex {
            get { return sexField; }
            set { sexField = value; RaisePropertyChanged("sex"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public string skinConcern {
            get { return skinConcernField; }
            set { skinConcernField = value; RaisePropertyChanged("skinConcern"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public string skinType {
            get { return skinTypeField; }
            set { skinTypeField = value; RaisePropertyChanged("skinType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public string sourceOrigin {
            get { return sourceOriginField; }
            set { sourceOriginField = value; RaisePropertyChanged("sourceOrigin"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public string street {
            get { return streetField; }
            set { streetField = value; RaisePropertyChanged("street"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public string tel1 {
            get { return tel1Field; }
            set { tel1Field = value; RaisePropertyChanged("tel1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 39)]
        public string tel2 {
            get { return tel2Field; }
            set { tel2Field = value; RaisePropertyChanged("tel2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 40)]
        public string tel3 {
            get { return tel3Field; }
            set { tel3Field = value; RaisePropertyChanged("tel3"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 41)]
        public string title {
            get { return titleField; }
            set { titleField = value; RaisePropertyChanged("title"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 42)]
        public string ward {
            get { return wardField; }
            set { wardField = value; RaisePropertyChanged("ward"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class purchasingHistoryItemVO : baseVO {
        private System.DateTime createDateField;
        private string itemNameField;
        private decimal quantityField;
        private decimal realAmountField;
        private string receiptNumberField;
        private string salemanField;
        private decimal salePriceVndField;
        private long saleReceiptIdField;
        private string skuField;
        private string storeField;
        private decimal totalField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string itemName {
            get { return itemNameField; }
            set { itemNameField = value; RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal quantity {
            get { return quantityField; }
            set { quantityField = value; RaisePropertyChanged("quantity"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal realAmount {
            get { return realAmountField; }
            set { realAmountField = value; RaisePropertyChanged("realAmount"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string saleman {
            get { return salemanField; }
            set { salemanField = value; RaisePropertyChanged("saleman"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public decimal salePriceVnd {
            get { return salePriceVndField; }
            set { salePriceVndField = value; RaisePropertyChanged("salePriceVnd"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public long saleReceiptId {
            get { return saleReceiptIdField; }
            set { saleReceiptIdField = value; RaisePropertyChanged("saleReceiptId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string store {
            get { return storeField; }
            set { storeField = value; RaisePropertyChanged("store"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal total {
            get { return totalField; }
            set { totalField = value; RaisePropertyChanged("total"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class purchasingHistoryVO : baseVO {
        private purchasingHistoryItemVO[] purchasingHistoryItemVOsField;
        private decimal totalAmountField;

        [System.Xml.Serialization.XmlElement("purchasingHistoryItemVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public purchasingHistoryItemVO[] purchasingHistoryItemVOs {
            get { return purchasingHistoryItemVOsField; }
            set { purchasingHistoryItemVOsField = value; RaisePropertyChanged("purchasingHistoryItemVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal totalAmount {
            get { return totalAmountField; }
            set { totalAmountField = value; RaisePropertyChanged("totalAmount"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class rewardHistoryVO : baseVO {
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string customerCodeField;
        private int pointsField;
        private bool pointsFieldSpecified;
        private string receiptNumberField;
        private string refCustomerCodeField;
        private string rewardNumberField;
        private int rewardStatusField;
        private bool rewardStatusFieldSpecified;
        private string[] usedInfoField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified {
            get { return createDateFieldSpecified; }
            set { createDateFieldSpecified = value; RaisePropertyChanged("createDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int points {
            get { return pointsField; }
            set { pointsField = value; RaisePropertyChanged("points"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool pointsSpecified {
            get { return pointsFieldSpecified; }
            set { pointsFieldSpecified = value; RaisePropertyChanged("pointsSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string refCustomerCode {
            get { return refCustomerCodeField; }
            set { refCustomerCodeField = value; RaisePropertyChanged("refCustomerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string rewardNumber {
            get { return rewardNumberField; }
            set { rewardNumberField = value; RaisePropertyChanged("rewardNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public int rewardStatus {
            get { return rewardStatusField; }
            set { rewardStatusField = value; RaisePropertyChanged("rewardStatus"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rewardStatusSpecified {
            get { return rewardStatusFieldSpecified; }
            set { rewardStatusFieldSpecified = value; RaisePropertyChanged("rewardStatusSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("usedInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 7)]
        public string[] usedInfo {
            get { return usedInfoField; }
            set { usedInfoField = value; RaisePropertyChanged("usedInfo"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class saleReceiptSCO : baseSCO {
        private searchTextVO associationCodeField;
        private searchTextVO counterCodeField;
        private searchDateVO createdDateField;
        private string customerCodeField;
        private string itemNameField;
        private int operatorField;
        private long saleReceiptIdField;
        private bool saleReceiptIdFieldSpecified;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO associationCode {
            get { return associationCodeField; }
            set { associationCodeField = value; RaisePropertyChanged("associationCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string itemName {
            get { return itemNameField; }
            set { itemNameField = value; RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int @operator {
            get { return operatorField; }
            set { operatorField = value; RaisePropertyChanged("operator"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public long saleReceiptId {
            get { return saleReceiptIdField; }
            set { saleReceiptIdField = value; RaisePropertyChanged("saleReceiptId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool saleReceiptIdSpecified {
            get { return saleReceiptIdFieldSpecified; }
            set { saleReceiptIdFieldSpecified = value; RaisePropertyChanged("saleReceiptIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class schedulerVO : baseVO {
        private string configKeyField;
        private extraInfoSchedulerVO[] extraInfoSchedulerVOsField;
        private bool runableField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string configKey {
            get { return configKeyField; }
            set { configKeyField = value; RaisePropertyChanged("configKey"); }
        }

        [System.Xml.Serialization.XmlElement("extraInfoSchedulerVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public extraInfoSchedulerVO[] extraInfoSchedulerVOs {
            get { return extraInfoSchedulerVOsField; }
            set { extraInfoSchedulerVOsField = value; RaisePropertyChanged("extraInfoSchedulerVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool runable {
            get { return runableField; }
            set { runableField = value; RaisePropertyChanged("runable"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class staffVO : baseVO {
        private int accountStatusField;
        private string address1Field;
        private string address2Field;
        private string[] counterCodesField;
        private string email1Field;
        private string email2Field;
        private string firstNameField;
        private string lastNameField;
        private string staffCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int accountStatus {
            get { return accountStatusField; }
            set { accountStatusField = value; RaisePropertyChanged("accountStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string address1 {
            get { return address1Field; }
            set { address1Field = value; RaisePropertyChanged("address1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string address2 {
            get { return address2Field; }
            set { address2Field = value; RaisePropertyChanged("address2"); }
        }

        [System.Xml.Serialization.XmlElement("counterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string email1 {
            get { return email1Field; }
            set { email1Field = value; RaisePropertyChanged("email1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string email2 {
            get { return email2Field; }
            set { email2Field = value; RaisePropertyChanged("email2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string staffCode {
            get { return staffCodeField; }
            set { staffCodeField = value; RaisePropertyChanged("staffCode"); }
        }
    }
}

#pragma warning restore 1591
