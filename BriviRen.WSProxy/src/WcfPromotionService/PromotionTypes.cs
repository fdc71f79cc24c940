#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPromotionService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(approvalVO))]
    [System.Xml.Serialization.XmlInclude(typeof(attachmentVO))]
    [System.Xml.Serialization.XmlInclude(typeof(errorImportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(promotionRuleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(voucherGiftVO))]
    [System.Xml.Serialization.XmlInclude(typeof(voucherMasterVO))]
    public partial class baseVO : object, System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlInclude(typeof(promotionRuleSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(voucherMasterSCO))]
    public partial class baseSCO : object, System.ComponentModel.INotifyPropertyChanged {
        private int currentPageField;
        private bool deleteFlagField;
        private bool deleteFlagFieldSpecified;
        private int maxResultField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int currentPage {
            get { return currentPageField; }
            set { currentPageField = value; RaisePropertyChanged("currentPage"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deleteFlagSpecified {
            get { return deleteFlagFieldSpecified; }
            set { deleteFlagFieldSpecified = value; RaisePropertyChanged("deleteFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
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
    public partial class dataFile : object, System.ComponentModel.INotifyPropertyChanged {
        private string extensionField;
        private byte[] fileField;
        private string fileNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string extension {
            get { return extensionField; }
            set { extensionField = value; RaisePropertyChanged("extension"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
        public byte[] file {
            get { return fileField; }
            set { fileField = value; RaisePropertyChanged("file"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string fileName {
            get { return fileNameField; }
            set { fileNameField = value; RaisePropertyChanged("fileName"); }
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
    public partial class searchNumberVO : object, System.ComponentModel.INotifyPropertyChanged {
        private double eqField;
        private bool eqFieldSpecified;
        private System.Nullable<double>[] inField;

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

        [System.Xml.Serialization.XmlElement("in", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public System.Nullable<double>[] @in {
            get { return inField; }
            set { inField = value; RaisePropertyChanged("in"); }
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
    public partial class approvalVO : baseVO {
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
    public partial class errorImportVO : baseVO {
        private string errorCodeField;
        private string fieldNameField;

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
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class promotionRuleSCO : baseSCO {
        private searchDateVO availableDateField;
        private searchTextVO axisCodesField;
        private searchTextVO brandCodesField;
        private searchTextVO categoryCodesField;
        private searchTextVO counterCodesField;
        private searchTextVO franchiseCodesField;
        private searchTextVO functionCodesField;
        private searchTextVO promotionCodeField;
        private searchTextVO promotionNameField;
        private int promotionTypeField;
        private bool promotionTypeFieldSpecified;
        private searchTextVO schemaGroupField;
        private searchTextVO skuField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO availableDate {
            get { return availableDateField; }
            set { availableDateField = value; RaisePropertyChanged("availableDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO axisCodes {
            get { return axisCodesField; }
            set { axisCodesField = value; RaisePropertyChanged("axisCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO brandCodes {
            get { return brandCodesField; }
            set { brandCodesField = value; RaisePropertyChanged("brandCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO categoryCodes {
            get { return categoryCodesField; }
            set { categoryCodesField = value; RaisePropertyChanged("categoryCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO franchiseCodes {
            get { return franchiseCodesField; }
            set { franchiseCodesField = value; RaisePropertyChanged("franchiseCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchTextVO functionCodes {
            get { return functionCodesField; }
            set { functionCodesField = value; RaisePropertyChanged("functionCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO promotionCode {
            get { return promotionCodeField; }
            set { promotionCodeField = value; RaisePropertyChanged("promotionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchTextVO promotionName {
            get { return promotionNameField; }
            set { promotionNameField = value; RaisePropertyChanged("promotionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int promotionType {
            get { return promotionTypeField; }
            set { promotionTypeField = value; RaisePropertyChanged("promotionType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool promotionTypeSpecified {
            get { return promotionTypeFieldSpecified; }
            set { promotionTypeFieldSpecified = value; RaisePropertyChanged("promotionTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public searchTextVO schemaGroup {
            get { return schemaGroupField; }
            set { schemaGroupField = value; RaisePropertyChanged("schemaGroup"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public searchTextVO sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public searchNumberVO status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class promotionRuleVO : baseVO {
        private byte[] allocationDataField;
        private attachmentVO[] attachmentsField;
        private string nameField;
        private approvalVO nextApprovalField;
        private string noteField;
        private string promotionRuleCodeField;
        private long promotionRuleIdField;
        private bool promotionRuleIdFieldSpecified;
        private int promotionTypeField;
        private bool promotionTypeFieldSpecified;
        private approvalVO rejectedApprovalField;
        private byte[] ruleDataField;
        private string[] schemaGroupsField;
        private int statusField;
        private string statusNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 0)]
        public byte[] allocationData {
            get { return allocationDataField; }
            set { allocationDataField = value; RaisePropertyChanged("allocationData"); }
        }

        [System.Xml.Serialization.XmlElement("attachments", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public attachmentVO[] attachments {
            get { return attachmentsField; }
            set { attachmentsField = value; RaisePropertyChanged("attachments"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string name {
            get { return nameField; }
            set { nameField = value; RaisePropertyChanged("name"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public approvalVO nextApproval {
            get { return nextApprovalField; }
            set { nextApprovalField = value; RaisePropertyChanged("nextApproval"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string promotionRuleCode {
            get { return promotionRuleCodeField; }
            set { promotionRuleCodeField = value; RaisePropertyChanged("promotionRuleCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public long promotionRuleId {
            get { return promotionRuleIdField; }
            set { promotionRuleIdField = value; RaisePropertyChanged("promotionRuleId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool promotionRuleIdSpecified {
            get { return promotionRuleIdFieldSpecified; }
            set { promotionRuleIdFieldSpecified = value; RaisePropertyChanged("promotionRuleIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public int promotionType {
            get { return promotionTypeField; }
            set { promotionTypeField = value; RaisePropertyChanged("promotionType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool promotionTypeSpecified {
            get { return promotionTypeFieldSpecified; }
            set { promotionTypeFieldSpecified = value; RaisePropertyChanged("promotionTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public approvalVO rejectedApproval {
            get { return rejectedApprovalField; }
            set { rejectedApprovalField = value; RaisePropertyChanged("rejectedApproval"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 9)]
        public byte[] ruleData {
            get { return ruleDataField; }
            set { ruleDataField = value; RaisePropertyChanged("ruleData"); }
        }

        [System.Xml.Serialization.XmlElement("schemaGroups", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 10)]
        public string[] schemaGroups {
            get { return schemaGroupsField; }
            set { schemaGroupsField = value; RaisePropertyChanged("schemaGroups"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string statusName {
            get { return statusNameField; }
            set { statusNameField = value; RaisePropertyChanged("statusName"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<string> SchemaGroupNameList { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class voucherGiftVO : baseVO {
        private decimal availableValueField;
        private bool availableValueFieldSpecified;
        private string customerCodeField;
        private string customerNameField;
        private string customerPhoneField;
        private bool deleteFlagField;
        private int effectedDayField;
        private bool effectedDayFieldSpecified;
        private int expiredDurationField;
        private bool expiredDurationFieldSpecified;
        private string refSkuField;
        private int statusField;
        private string statusDescriptionField;
        private string storeCodeField;
        private decimal totalValueField;
        private bool totalValueFieldSpecified;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;
        private string usedCustomerCodeField;
        private string usedCustomerNameField;
        private string usedCustomerPhoneField;
        private System.DateTime validFromField;
        private bool validFromFieldSpecified;
        private System.DateTime validToField;
        private bool validToFieldSpecified;
        private string voucherGiftCodeField;
        private long voucherGiftIdField;
        private bool voucherGiftIdFieldSpecified;
        private string voucherGiftNameField;
        private int voucherGiftTypeField;
        private bool voucherGiftTypeFieldSpecified;
        private int voucherTypeField;
        private string voucherTypeDescriptionField;
        private decimal voucherValueField;
        private bool voucherValueFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal availableValue {
            get { return availableValueField; }
            set { availableValueField = value; RaisePropertyChanged("availableValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool availableValueSpecified {
            get { return availableValueFieldSpecified; }
            set { availableValueFieldSpecified = value; RaisePropertyChanged("availableValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerName {
            get { return customerNameField; }
            set { customerNameField = value; RaisePropertyChanged("customerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string customerPhone {
            get { return customerPhoneField; }
            set { customerPhoneField = value; RaisePropertyChanged("customerPhone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int effectedDay {
            get { return effectedDayField; }
            set { effectedDayField = value; RaisePropertyChanged("effectedDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool effectedDaySpecified {
            get { return effectedDayFieldSpecified; }
            set { effectedDayFieldSpecified = value; RaisePropertyChanged("effectedDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public int expiredDuration {
            get { return expiredDurationField; }
            set { expiredDurationField = value; RaisePropertyChanged("expiredDuration"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool expiredDurationSpecified {
            get { return expiredDurationFieldSpecified; }
            set { expiredDurationFieldSpecified = value; RaisePropertyChanged("expiredDurationSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string refSku {
            get { return refSkuField; }
            set { refSkuField = value; RaisePropertyChanged("refSku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string statusDescription {
            get { return statusDescriptionField; }
            set { statusDescriptionField = value; RaisePropertyChanged("statusDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public decimal totalValue {
            get { return totalValueField; }
            set { totalValueField = value; RaisePropertyChanged("totalValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalValueSpecified {
            get { return totalValueFieldSpecified; }
            set { totalValueFieldSpecified = value; RaisePropertyChanged("totalValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return updateDateFieldSpecified; }
            set { updateDateFieldSpecified = value; RaisePropertyChanged("updateDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string usedCustomerCode {
            get { return usedCustomerCodeField; }
            set { usedCustomerCodeField = value; RaisePropertyChanged("usedCustomerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string usedCustomerName {
            get { return usedCustomerNameField; }
            set { usedCustomerNameField = value; RaisePropertyChanged("usedCustomerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string usedCustomerPhone {
            get { return usedCustomerPhoneField; }
            set { usedCustomerPhoneField = value; RaisePropertyChanged("usedCustomerPhone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public System.DateTime validFrom {
            get { return validFromField; }
            set { validFromField = value; RaisePropertyChanged("validFrom"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validFromSpecified {
            get { return validFromFieldSpecified; }
            set { validFromFieldSpecified = value; RaisePropertyChanged("validFromSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public System.DateTime validTo {
            get { return validToField; }
            set { validToField = value; RaisePropertyChanged("validTo"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validToSpecified {
            get { return validToFieldSpecified; }
            set { validToFieldSpecified = value; RaisePropertyChanged("validToSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string voucherGiftCode {
            get { return voucherGiftCodeField; }
            set { voucherGiftCodeField = value; RaisePropertyChanged("voucherGiftCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public long voucherGiftId {
            get { return voucherGiftIdField; }
            set { voucherGiftIdField = value; RaisePropertyChanged("voucherGiftId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool voucherGiftIdSpecified {
            get { return voucherGiftIdFieldSpecified; }
            set { voucherGiftIdFieldSpecified = value; RaisePropertyChanged("voucherGiftIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string voucherGiftName {
            get { return voucherGiftNameField; }
            set { voucherGiftNameField = value; RaisePropertyChanged("voucherGiftName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public int voucherGiftType {
            get { return voucherGiftTypeField; }
            set { voucherGiftTypeField = value; RaisePropertyChanged("voucherGiftType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool voucherGiftTypeSpecified {
            get { return voucherGiftTypeFieldSpecified; }
            set { voucherGiftTypeFieldSpecified = value; RaisePropertyChanged("voucherGiftTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public int voucherType {
            get { return voucherTypeField; }
            set { voucherTypeField = value; RaisePropertyChanged("voucherType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string voucherTypeDescription {
            get { return voucherTypeDescriptionField; }
            set { voucherTypeDescriptionField = value; RaisePropertyChanged("voucherTypeDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public decimal voucherValue {
            get { return voucherValueField; }
            set { voucherValueField = value; RaisePropertyChanged("voucherValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool voucherValueSpecified {
            get { return voucherValueFieldSpecified; }
            set { voucherValueFieldSpecified = value; RaisePropertyChanged("voucherValueSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class voucherMasterSCO : baseSCO {
        private searchNumberVO statusField;
        private searchDateVO validFromField;
        private searchDateVO validToField;
        private searchTextVO voucherCodeField;
        private searchTextVO voucherNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchNumberVO status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO validFrom {
            get { return validFromField; }
            set { validFromField = value; RaisePropertyChanged("validFrom"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchDateVO validTo {
            get { return validToField; }
            set { validToField = value; RaisePropertyChanged("validTo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO voucherCode {
            get { return voucherCodeField; }
            set { voucherCodeField = value; RaisePropertyChanged("voucherCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO voucherName {
            get { return voucherNameField; }
            set { voucherNameField = value; RaisePropertyChanged("voucherName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class voucherMasterVO : baseVO {
        private int statusField;
        private string voucherCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string voucherCode {
            get { return voucherCodeField; }
            set { voucherCodeField = value; RaisePropertyChanged("voucherCode"); }
        }
    }
}

#pragma warning restore 1591
