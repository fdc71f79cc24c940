#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfUserService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    [System.Xml.Serialization.XmlInclude(typeof(approvalVO))]
    [System.Xml.Serialization.XmlInclude(typeof(errorImportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(operationVO))]
    [System.Xml.Serialization.XmlInclude(typeof(roleItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(roleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(saleTargetVO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffDocVO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffUniformVO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffVO))]
    [System.Xml.Serialization.XmlInclude(typeof(userLoginVO))]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    [System.Xml.Serialization.XmlInclude(typeof(approvalSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(roleSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(saleTargetSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(staffSCO))]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class searchDateVO : object, System.ComponentModel.INotifyPropertyChanged {

        private System.DateTime geField;
        private bool geFieldSpecified;
        private System.DateTime leField;
        private bool leFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime ge {
            get { return geField; }
            set { geField = value; RaisePropertyChanged("ge"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool geSpecified {
            get { return geFieldSpecified; }
            set { geFieldSpecified = value; RaisePropertyChanged("geSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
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
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class approvalSCO : baseSCO {

        private searchDateVO approvedDateField;
        private searchTextVO approverCodeField;
        private searchTextVO aprovalStatusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO approvedDate {
            get { return approvedDateField; }
            set { approvedDateField = value; RaisePropertyChanged("approvedDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO approverCode {
            get { return approverCodeField; }
            set { approverCodeField = value; RaisePropertyChanged("approverCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO aprovalStatus {
            get { return aprovalStatusField; }
            set { aprovalStatusField = value; RaisePropertyChanged("aprovalStatus"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class approvalVO : baseVO {

        private long approvalIdField;
        private bool approvalIdFieldSpecified;
        private string approverCodeField;
        private string approverNameField;
        private string approverTitleCodeField;
        private string aprovalStatusField;
        private string commentField;
        private System.DateTime createdDateField;
        private string dataField;
        private string moduleField;
        private string refDocNumberField;
        private string requesterCodeField;
        private string requesterTitleCodeField;
        private int sequenceField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public long approvalId {
            get { return approvalIdField; }
            set { approvalIdField = value; RaisePropertyChanged("approvalId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool approvalIdSpecified {
            get { return approvalIdFieldSpecified; }
            set { approvalIdFieldSpecified = value; RaisePropertyChanged("approvalIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string approverCode {
            get { return approverCodeField; }
            set { approverCodeField = value; RaisePropertyChanged("approverCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string approverName {
            get { return approverNameField; }
            set { approverNameField = value; RaisePropertyChanged("approverName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string approverTitleCode {
            get { return approverTitleCodeField; }
            set { approverTitleCodeField = value; RaisePropertyChanged("approverTitleCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string aprovalStatus {
            get { return aprovalStatusField; }
            set { aprovalStatusField = value; RaisePropertyChanged("aprovalStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string comment {
            get { return commentField; }
            set { commentField = value; RaisePropertyChanged("comment"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string data {
            get { return dataField; }
            set { dataField = value; RaisePropertyChanged("data"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string module {
            get { return moduleField; }
            set { moduleField = value; RaisePropertyChanged("module"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string refDocNumber {
            get { return refDocNumberField; }
            set { refDocNumberField = value; RaisePropertyChanged("refDocNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string requesterCode {
            get { return requesterCodeField; }
            set { requesterCodeField = value; RaisePropertyChanged("requesterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string requesterTitleCode {
            get { return requesterTitleCodeField; }
            set { requesterTitleCodeField = value; RaisePropertyChanged("requesterTitleCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int sequence {
            get { return sequenceField; }
            set { sequenceField = value; RaisePropertyChanged("sequence"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class errorImportVO : baseVO {

        private string errorCodeField;
        private string errorDescriptionField;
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
        public string errorDescription {
            get { return errorDescriptionField; }
            set { errorDescriptionField = value; RaisePropertyChanged("errorDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string fieldName {
            get { return fieldNameField; }
            set { fieldNameField = value; RaisePropertyChanged("fieldName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int lineNumber {
            get { return lineNumberField; }
            set { lineNumberField = value; RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string sheet {
            get { return sheetField; }
            set { sheetField = value; RaisePropertyChanged("sheet"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string value {
            get { return valueField; }
            set { valueField = value; RaisePropertyChanged("value"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class operationVO : baseVO {

        private string descriptionField;
        private string moduleNameField;
        private int operationIdField;
        private string operationNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string moduleName {
            get { return moduleNameField; }
            set { moduleNameField = value; RaisePropertyChanged("moduleName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int operationId {
            get { return operationIdField; }
            set { operationIdField = value; RaisePropertyChanged("operationId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string operationName {
            get { return operationNameField; }
            set { operationNameField = value; RaisePropertyChanged("operationName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class roleItemVO : baseVO {

        private int operationIdField;
        private bool operationIdFieldSpecified;
        private int roleIdField;
        private bool roleIdFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int operationId {
            get { return operationIdField; }
            set { operationIdField = value; RaisePropertyChanged("operationId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool operationIdSpecified {
            get { return operationIdFieldSpecified; }
            set { operationIdFieldSpecified = value; RaisePropertyChanged("operationIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int roleId {
            get { return roleIdField; }
            set { roleIdField = value; RaisePropertyChanged("roleId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool roleIdSpecified {
            get { return roleIdFieldSpecified; }
            set { roleIdFieldSpecified = value; RaisePropertyChanged("roleIdSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class roleSCO : baseSCO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class roleVO : baseVO {

        private string channelField;
        private string descriptionField;
        private string noteField;
        private int roleIdField;
        private bool roleIdFieldSpecified;
        private roleItemVO[] roleItemListField;
        private string roleNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string channel {
            get { return channelField; }
            set { channelField = value; RaisePropertyChanged("channel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int roleId {
            get { return roleIdField; }
            set { roleIdField = value; RaisePropertyChanged("roleId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool roleIdSpecified {
            get { return roleIdFieldSpecified; }
            set { roleIdFieldSpecified = value; RaisePropertyChanged("roleIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("roleItemList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public roleItemVO[] roleItemList {
            get { return roleItemListField; }
            set { roleItemListField = value; RaisePropertyChanged("roleItemList"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string roleName {
            get { return roleNameField; }
            set { roleNameField = value; RaisePropertyChanged("roleName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class saleTargetSCO : baseSCO {

        private searchTextVO counterField;
        private searchNumberVO monthField;
        private System.Nullable<int> yearField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO counter {
            get { return counterField; }
            set { counterField = value; RaisePropertyChanged("counter"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchNumberVO month {
            get { return monthField; }
            set { monthField = value; RaisePropertyChanged("month"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public System.Nullable<int> year {
            get { return yearField; }
            set { yearField = value; RaisePropertyChanged("year"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class saleTargetVO : baseVO {

        private string counterCodeField;
        private int monthField;
        private long saleTargetIdField;
        private int yearField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int month {
            get { return monthField; }
            set { monthField = value; RaisePropertyChanged("month"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long saleTargetId {
            get { return saleTargetIdField; }
            set { saleTargetIdField = value; RaisePropertyChanged("saleTargetId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int year {
            get { return yearField; }
            set { yearField = value; RaisePropertyChanged("year"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class staffDocVO : baseVO {

        private string docNameField;
        private string docNoField;
        private string docTypeStringField;
        private System.DateTime expiredDateField;
        private bool expiredDateFieldSpecified;
        private System.DateTime issuedDateField;
        private bool issuedDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string docName {
            get { return docNameField; }
            set { docNameField = value; RaisePropertyChanged("docName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string docNo {
            get { return docNoField; }
            set { docNoField = value; RaisePropertyChanged("docNo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string docTypeString {
            get { return docTypeStringField; }
            set { docTypeStringField = value; RaisePropertyChanged("docTypeString"); }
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
        public System.DateTime issuedDate {
            get { return issuedDateField; }
            set { issuedDateField = value; RaisePropertyChanged("issuedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool issuedDateSpecified {
            get { return issuedDateFieldSpecified; }
            set { issuedDateFieldSpecified = value; RaisePropertyChanged("issuedDateSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class staffHistoryVO : baseVO {

        private string companyNameField;
        private string counterField;
        private string divisionField;
        private System.DateTime fromDateField;
        private bool fromDateFieldSpecified;
        private string noteField;
        private long staffHistoryIdField;
        private bool staffHistoryIdFieldSpecified;
        private string titleField;
        private string TitleTypeStringField;
        private System.DateTime toDateField;
        private bool toDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string companyName {
            get { return companyNameField; }
            set { companyNameField = value; RaisePropertyChanged("companyName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string counter {
            get { return counterField; }
            set { counterField = value; RaisePropertyChanged("counter"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string division {
            get { return divisionField; }
            set { divisionField = value; RaisePropertyChanged("division"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime fromDate {
            get { return fromDateField; }
            set { fromDateField = value; RaisePropertyChanged("fromDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool fromDateSpecified {
            get { return fromDateFieldSpecified; }
            set { fromDateFieldSpecified = value; RaisePropertyChanged("fromDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public long staffHistoryId {
            get { return staffHistoryIdField; }
            set { staffHistoryIdField = value; RaisePropertyChanged("staffHistoryId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool staffHistoryIdSpecified {
            get { return staffHistoryIdFieldSpecified; }
            set { staffHistoryIdFieldSpecified = value; RaisePropertyChanged("staffHistoryIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string title {
            get { return titleField; }
            set { titleField = value; RaisePropertyChanged("title"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string TitleTypeString {
            get { return TitleTypeStringField; }
            set { TitleTypeStringField = value; RaisePropertyChanged("TitleTypeString"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public System.DateTime toDate {
            get { return toDateField; }
            set { toDateField = value; RaisePropertyChanged("toDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool toDateSpecified {
            get { return toDateFieldSpecified; }
            set { toDateFieldSpecified = value; RaisePropertyChanged("toDateSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class staffSCO : baseSCO {

        private string[] brandCodesField;
        private string[] counterCodesField;
        private searchTextVO firstNameField;
        private searchTextVO lastNameField;
        private searchTextVO nicknameField;
        private searchTextVO staffCodeField;
        private searchNumberVO statusCodeField;
        private searchTextVO telephoneField;
        private searchTextVO titleCodesField;

        [System.Xml.Serialization.XmlElement("brandCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] brandCodes {
            get { return brandCodesField; }
            set { brandCodesField = value; RaisePropertyChanged("brandCodes"); }
        }

        [System.Xml.Serialization.XmlElement("counterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO nickname {
            get { return nicknameField; }
            set { nicknameField = value; RaisePropertyChanged("nickname"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO staffCode {
            get { return staffCodeField; }
            set { staffCodeField = value; RaisePropertyChanged("staffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchNumberVO statusCode {
            get { return statusCodeField; }
            set { statusCodeField = value; RaisePropertyChanged("statusCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO telephone {
            get { return telephoneField; }
            set { telephoneField = value; RaisePropertyChanged("telephone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchTextVO titleCodes {
            get { return titleCodesField; }
            set { titleCodesField = value; RaisePropertyChanged("titleCodes"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class staffUniformVO : baseVO {

        private string uniformCodeField;
        private string uniformSizeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string uniformCode {
            get { return uniformCodeField; }
            set { uniformCodeField = value; RaisePropertyChanged("uniformCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string uniformSize {
            get { return uniformSizeField; }
            set { uniformSizeField = value; RaisePropertyChanged("uniformSize"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class staffVO : baseVO {

        private int accountStatusField;
        private bool accountStatusFieldSpecified;
        private string address1Field;
        private string address2Field;
        private string approvedPasswordField;
        private System.DateTime birthdayField;
        private bool birthdayFieldSpecified;
        private string[] brandCodesField;
        private string[] channelsField;
        private string[] counterCodesField;
        private bool deleteFlagField;
        private staffDocVO[] docVOsField;
        private string email1Field;
        private string email2Field;
        private string firstNameField;
        private int genderField;
        private bool genderFieldSpecified;
        private staffHistoryVO[] historyVOsField;
        private dataFile imageFileField;
        private string imagePathField;
        private System.DateTime joinDateField;
        private bool joinDateFieldSpecified;
        private string lastNameField;
        private System.DateTime leaveDateField;
        private bool leaveDateFieldSpecified;
        private string managerCodeField;
        private int maritalStatusField;
        private bool maritalStatusFieldSpecified;
        private string nationalityField;
        private string nicknameField;
        private string noteField;
        private string passwordField;
        private string pidField;
        private string pidIssuedByField;
        private System.DateTime pidIssuedDateField;
        private bool pidIssuedDateFieldSpecified;
        private string[] rolesField;
        private string staffCodeField;
        private long staffIdField;
        private bool staffIdFieldSpecified;
        private staffUniformVO[] staffUniformVOsField;
        private int statusField;
        private string tel1Field;
        private string tel2Field;
        private string tel3Field;
        private string titleField;
        private string titleNameField;
        private string[] titlesField;
        private System.DateTime updateDateField;
        private string userNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int accountStatus {
            get { return accountStatusField; }
            set { accountStatusField = value; RaisePropertyChanged("accountStatus"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool accountStatusSpecified {
            get { return accountStatusFieldSpecified; }
            set { accountStatusFieldSpecified = value; RaisePropertyChanged("accountStatusSpecified"); }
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string approvedPassword {
            get { return approvedPasswordField; }
            set { approvedPasswordField = value; RaisePropertyChanged("approvedPassword"); }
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

        [System.Xml.Serialization.XmlElement("brandCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public string[] brandCodes {
            get { return brandCodesField; }
            set { brandCodesField = value; RaisePropertyChanged("brandCodes"); }
        }

        [System.Xml.Serialization.XmlElement("channels", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public string[] channels {
            get { return channelsField; }
            set { channelsField = value; RaisePropertyChanged("channels"); }
        }

        [System.Xml.Serialization.XmlElement("counterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 7)]
        public string[] counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement("docVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 9)]
        public staffDocVO[] docVOs {
            get { return docVOsField; }
            set { docVOsField = value; RaisePropertyChanged("docVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string email1 {
            get { return email1Field; }
            set { email1Field = value; RaisePropertyChanged("email1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string email2 {
            get { return email2Field; }
            set { email2Field = value; RaisePropertyChanged("email2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string firstName {
            get { return firstNameField; }
            set { firstNameField = value; RaisePropertyChanged("firstName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public int gender {
            get { return genderField; }
            set { genderField = value; RaisePropertyChanged("gender"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool genderSpecified {
            get { return genderFieldSpecified; }
            set { genderFieldSpecified = value; RaisePropertyChanged("genderSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("historyVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 14)]
        public staffHistoryVO[] historyVOs {
            get { return historyVOsField; }
            set { historyVOsField = value; RaisePropertyChanged("historyVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public dataFile imageFile {
            get { return imageFileField; }
            set { imageFileField = value; RaisePropertyChanged("imageFile"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string imagePath {
            get { return imagePathField; }
            set { imagePathField = value; RaisePropertyChanged("imagePath"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public System.DateTime joinDate {
            get { return joinDateField; }
            set { joinDateField = value; RaisePropertyChanged("joinDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool joinDateSpecified {
            get { return joinDateFieldSpecified; }
            set { joinDateFieldSpecified = value; RaisePropertyChanged("joinDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string lastName {
            get { return lastNameField; }
            set { lastNameField = value; RaisePropertyChanged("lastName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public System.DateTime leaveDate {
            get { return leaveDateField; }
            set { leaveDateField = value; RaisePropertyChanged("leaveDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool leaveDateSpecified {
            get { return leaveDateFieldSpecified; }
            set { leaveDateFieldSpecified = value; RaisePropertyChanged("leaveDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string managerCode {
            get { return managerCodeField; }
            set { managerCodeField = value; RaisePropertyChanged("managerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public int maritalStatus {
            get { return maritalStatusField; }
            set { maritalStatusField = value; RaisePropertyChanged("maritalStatus"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maritalStatusSpecified {
            get { return maritalStatusFieldSpecified; }
            set { maritalStatusFieldSpecified = value; RaisePropertyChanged("maritalStatusSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string nationality {
            get { return nationalityField; }
            set { nationalityField = value; RaisePropertyChanged("nationality"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string nickname {
            get { return nicknameField; }
            set { nicknameField = value; RaisePropertyChanged("nickname"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string password {
            get { return passwordField; }
            set { passwordField = value; RaisePropertyChanged("password"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string pid {
            get { return pidField; }
            set { pidField = value; RaisePropertyChanged("pid"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string pidIssuedBy {
            get { return pidIssuedByField; }
            set { pidIssuedByField = value; RaisePropertyChanged("pidIssuedBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public System.DateTime pidIssuedDate {
            get { return pidIssuedDateField; }
            set { pidIssuedDateField = value; RaisePropertyChanged("pidIssuedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool pidIssuedDateSpecified {
            get { return pidIssuedDateFieldSpecified; }
            set { pidIssuedDateFieldSpecified = value; RaisePropertyChanged("pidIssuedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("roles", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 29)]
        public string[] roles {
            get { return rolesField; }
            set { rolesField = value; RaisePropertyChanged("roles"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public string staffCode {
            get { return staffCodeField; }
            set { staffCodeField = value; RaisePropertyChanged("staffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public long staffId {
            get { return staffIdField; }
            set { staffIdField = value; RaisePropertyChanged("staffId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool staffIdSpecified {
            get { return staffIdFieldSpecified; }
            set { staffIdFieldSpecified = value; RaisePropertyChanged("staffIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("staffUniformVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 32)]
        public staffUniformVO[] staffUniformVOs {
            get { return staffUniformVOsField; }
            set { staffUniformVOsField = value; RaisePropertyChanged("staffUniformVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public string tel1 {
            get { return tel1Field; }
            set { tel1Field = value; RaisePropertyChanged("tel1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public string tel2 {
            get { return tel2Field; }
            set { tel2Field = value; RaisePropertyChanged("tel2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public string tel3 {
            get { return tel3Field; }
            set { tel3Field = value; RaisePropertyChanged("tel3"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public string title {
            get { return titleField; }
            set { titleField = value; RaisePropertyChanged("title"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public string titleName {
            get { return titleNameField; }
            set { titleNameField = value; RaisePropertyChanged("titleName"); }
        }

        [System.Xml.Serialization.XmlElement("titles", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 39)]
        public string[] titles {
            get { return titlesField; }
            set { titlesField = value; RaisePropertyChanged("titles"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 40)]
        public System.DateTime updateDate {
            get { return updateDateField; }
            set { updateDateField = value; RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 41)]
        public string userName {
            get { return userNameField; }
            set { userNameField = value; RaisePropertyChanged("userName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class userLoginVO : baseVO {

        private string[] counterCodesField;
        private string firstnameField;
        private long idField;
        private string lastnameField;
        private string passwordField;
        private string[] pharmacyAuthoritiesField;
        private string[] retailAuthoritiesField;
        private string[] rolesField;
        private string staffCodeField;
        private string titleField;
        private string typeField;
        private string usernameField;

        [System.Xml.Serialization.XmlElement("counterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string firstname {
            get { return firstnameField; }
            set { firstnameField = value; RaisePropertyChanged("firstname"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long id {
            get { return idField; }
            set { idField = value; RaisePropertyChanged("id"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string lastname {
            get { return lastnameField; }
            set { lastnameField = value; RaisePropertyChanged("lastname"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string password {
            get { return passwordField; }
            set { passwordField = value; RaisePropertyChanged("password"); }
        }

        [System.Xml.Serialization.XmlElement("pharmacyAuthorities", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public string[] pharmacyAuthorities {
            get { return pharmacyAuthoritiesField; }
            set { pharmacyAuthoritiesField = value; RaisePropertyChanged("pharmacyAuthorities"); }
        }

        [System.Xml.Serialization.XmlElement("retailAuthorities", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public string[] retailAuthorities {
            get { return retailAuthoritiesField; }
            set { retailAuthoritiesField = value; RaisePropertyChanged("retailAuthorities"); }
        }

        [System.Xml.Serialization.XmlElement("roles", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 7)]
        public string[] roles {
            get { return rolesField; }
            set { rolesField = value; RaisePropertyChanged("roles"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string staffCode {
            get { return staffCodeField; }
            set { staffCodeField = value; RaisePropertyChanged("staffCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string title {
            get { return titleField; }
            set { titleField = value; RaisePropertyChanged("title"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string type {
            get { return typeField; }
            set { typeField = value; RaisePropertyChanged("type"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string username {
            get { return usernameField; }
            set { usernameField = value; RaisePropertyChanged("username"); }
        }
    }
}
