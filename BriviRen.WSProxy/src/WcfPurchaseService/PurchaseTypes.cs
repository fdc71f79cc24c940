#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfPurchaseService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(asnDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(errorImportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(goodsReceiptDiscrepancyReportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(goodsReceiptItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(goodsReceiptVO))]
    [System.Xml.Serialization.XmlInclude(typeof(grImportItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(masterRuleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(parameterVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poPlanningDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poPlanningVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poRequestDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(poRequestVO))]
    [System.Xml.Serialization.XmlInclude(typeof(ppItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(priceVO))]
    [System.Xml.Serialization.XmlInclude(typeof(purchaseOrderDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(purchaseOrderVO))]
    [System.Xml.Serialization.XmlInclude(typeof(rationalVO))]
    [System.Xml.Serialization.XmlInclude(typeof(replenishmentContentVO))]
    [System.Xml.Serialization.XmlInclude(typeof(replenishmentScheduleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(scdVO))]
    [System.Xml.Serialization.XmlInclude(typeof(sitVO))]
    [System.Xml.Serialization.XmlInclude(typeof(specialRuleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(varianceExcludedItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(varianceRuleVO))]
    [System.Xml.Serialization.XmlInclude(typeof(varianceVO))]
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
    [System.Xml.Serialization.XmlInclude(typeof(asnSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(goodsReceiptSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(poPlanningSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(poRequestSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(purchaseOrderSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(replenishmentProgramSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(varianceSCO))]
    public partial class baseSCO : object, System.ComponentModel.INotifyPropertyChanged {
        private string channelField;
        private int currentPageField;
        private bool deleteFlagField;
        private bool deleteFlagFieldSpecified;
        private int maxResultField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string channel {
            get { return channelField; }
            set { channelField = value; RaisePropertyChanged("channel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int currentPage {
            get { return currentPageField; }
            set { currentPageField = value; RaisePropertyChanged("currentPage"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool deleteFlag {
            get { return deleteFlagField; }
            set { deleteFlagField = value; RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deleteFlagSpecified {
            get { return deleteFlagFieldSpecified; }
            set { deleteFlagFieldSpecified = value; RaisePropertyChanged("deleteFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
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

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class asnDetailVO : baseVO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class asnSCO : baseSCO {
        private searchTextVO asnNumberField;
        private searchTextVO counterCodeField;
        private searchDateVO deliveredDateField;
        private searchDateVO doCreatedDateField;
        private searchTextVO doNumberField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO asnNumber {
            get { return asnNumberField; }
            set { asnNumberField = value; RaisePropertyChanged("asnNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchDateVO deliveredDate {
            get { return deliveredDateField; }
            set { deliveredDateField = value; RaisePropertyChanged("deliveredDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchDateVO doCreatedDate {
            get { return doCreatedDateField; }
            set { doCreatedDateField = value; RaisePropertyChanged("doCreatedDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO doNumber {
            get { return doNumberField; }
            set { doNumberField = value; RaisePropertyChanged("doNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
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
    public partial class goodsReceiptDiscrepancyReportVO : baseVO {
        private decimal confirmedQtyField;
        private bool confirmedQtyFieldSpecified;
        private decimal confirmedValueField;
        private bool confirmedValueFieldSpecified;
        private decimal deliveredQtyField;
        private bool deliveredQtyFieldSpecified;
        private decimal deliveredValueField;
        private bool deliveredValueFieldSpecified;
        private decimal deliveredVsConfirmedQtyDiffField;
        private bool deliveredVsConfirmedQtyDiffFieldSpecified;
        private decimal deliveredVsConfirmedValueField;
        private bool deliveredVsConfirmedValueFieldSpecified;
        private string itemNameEnField;
        private string itemNameVnField;
        private string noteField;
        private decimal orderedQtyField;
        private bool orderedQtyFieldSpecified;
        private decimal orderedValueField;
        private bool orderedValueFieldSpecified;
        private decimal orderedVsDeliveredQtyDiffField;
        private bool orderedVsDeliveredQtyDiffFieldSpecified;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal confirmedQty {
            get { return confirmedQtyField; }
            set { confirmedQtyField = value; RaisePropertyChanged("confirmedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool confirmedQtySpecified {
            get { return confirmedQtyFieldSpecified; }
            set { confirmedQtyFieldSpecified = value; RaisePropertyChanged("confirmedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal confirmedValue {
            get { return confirmedValueField; }
            set { confirmedValueField = value; RaisePropertyChanged("confirmedValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool confirmedValueSpecified {
            get { return confirmedValueFieldSpecified; }
            set { confirmedValueFieldSpecified = value; RaisePropertyChanged("confirmedValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal deliveredQty {
            get { return deliveredQtyField; }
            set { deliveredQtyField = value; RaisePropertyChanged("deliveredQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deliveredQtySpecified {
            get { return deliveredQtyFieldSpecified; }
            set { deliveredQtyFieldSpecified = value; RaisePropertyChanged("deliveredQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal deliveredValue {
            get { return deliveredValueField; }
            set { deliveredValueField = value; RaisePropertyChanged("deliveredValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deliveredValueSpecified {
            get { return deliveredValueFieldSpecified; }
            set { deliveredValueFieldSpecified = value; RaisePropertyChanged("deliveredValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public decimal deliveredVsConfirmedQtyDiff {
            get { return deliveredVsConfirmedQtyDiffField; }
            set { deliveredVsConfirmedQtyDiffField = value; RaisePropertyChanged("deliveredVsConfirmedQtyDiff"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deliveredVsConfirmedQtyDiffSpecified {
            get { return deliveredVsConfirmedQtyDiffFieldSpecified; }
            set { deliveredVsConfirmedQtyDiffFieldSpecified = value; RaisePropertyChanged("deliveredVsConfirmedQtyDiffSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal deliveredVsConfirmedValue {
            get { return deliveredVsConfirmedValueField; }
            set { deliveredVsConfirmedValueField = value; RaisePropertyChanged("deliveredVsConfirmedValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deliveredVsConfirmedValueSpecified {
            get { return deliveredVsConfirmedValueFieldSpecified; }
            set { deliveredVsConfirmedValueFieldSpecified = value; RaisePropertyChanged("deliveredVsConfirmedValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public decimal orderedQty {
            get { return orderedQtyField; }
            set { orderedQtyField = value; RaisePropertyChanged("orderedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderedQtySpecified {
            get { return orderedQtyFieldSpecified; }
            set { orderedQtyFieldSpecified = value; RaisePropertyChanged("orderedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal orderedValue {
            get { return orderedValueField; }
            set { orderedValueField = value; RaisePropertyChanged("orderedValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderedValueSpecified {
            get { return orderedValueFieldSpecified; }
            set { orderedValueFieldSpecified = value; RaisePropertyChanged("orderedValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public decimal orderedVsDeliveredQtyDiff {
            get { return orderedVsDeliveredQtyDiffField; }
            set { orderedVsDeliveredQtyDiffField = value; RaisePropertyChanged("orderedVsDeliveredQtyDiff"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderedVsDeliveredQtyDiffSpecified {
            get { return orderedVsDeliveredQtyDiffFieldSpecified; }
            set { orderedVsDeliveredQtyDiffFieldSpecified = value; RaisePropertyChanged("orderedVsDeliveredQtyDiffSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class goodsReceiptItemVO : baseVO {
        private decimal amountField;
        private bool amountFieldSpecified;
        private string asnNumbersField;
        private string counterCodeNameField;
        private System.DateTime deliveredDateField;
        private bool deliveredDateFieldSpecified;
        private string doCreatedDatesField;
        private string doNumbersField;
        private decimal doQuantityField;
        private bool doQuantityFieldSpecified;
        private string invoiceNoField;
        private itemDetailVO itemVOField;
        private string noteField;
        private decimal priceField;
        private bool priceFieldSpecified;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private string skuField;
        private string storeCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal amount {
            get { return amountField; }
            set { amountField = value; RaisePropertyChanged("amount"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool amountSpecified {
            get { return amountFieldSpecified; }
            set { amountFieldSpecified = value; RaisePropertyChanged("amountSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string asnNumbers {
            get { return asnNumbersField; }
            set { asnNumbersField = value; RaisePropertyChanged("asnNumbers"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string counterCodeName {
            get { return counterCodeNameField; }
            set { counterCodeNameField = value; RaisePropertyChanged("counterCodeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime deliveredDate {
            get { return deliveredDateField; }
            set { deliveredDateField = value; RaisePropertyChanged("deliveredDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deliveredDateSpecified {
            get { return deliveredDateFieldSpecified; }
            set { deliveredDateFieldSpecified = value; RaisePropertyChanged("deliveredDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string doCreatedDates {
            get { return doCreatedDatesField; }
            set { doCreatedDatesField = value; RaisePropertyChanged("doCreatedDates"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string doNumbers {
            get { return doNumbersField; }
            set { doNumbersField = value; RaisePropertyChanged("doNumbers"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public decimal doQuantity {
            get { return doQuantityField; }
            set { doQuantityField = value; RaisePropertyChanged("doQuantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool doQuantitySpecified {
            get { return doQuantityFieldSpecified; }
            set { doQuantityFieldSpecified = value; RaisePropertyChanged("doQuantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string invoiceNo {
            get { return invoiceNoField; }
            set { invoiceNoField = value; RaisePropertyChanged("invoiceNo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public itemDetailVO itemVO {
            get { return itemVOField; }
            set { itemVOField = value; RaisePropertyChanged("itemVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal price {
            get { return priceField; }
            set { priceField = value; RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return priceFieldSpecified; }
            set { priceFieldSpecified = value; RaisePropertyChanged("priceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public decimal quantity {
            get { return quantityField; }
            set { quantityField = value; RaisePropertyChanged("quantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified {
            get { return quantityFieldSpecified; }
            set { quantityFieldSpecified = value; RaisePropertyChanged("quantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        /// <summary>
        /// Absolute difference between the received and the delivered quantity (client side, not sent).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal GapQty {
            get { return System.Math.Abs(quantity - doQuantity); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class goodsReceiptSCO : baseSCO {
        private searchDateVO actualDateField;
        private searchDateVO dateField;
        private searchTextVO inventoryCodeField;
        private searchTextVO receiptNumberField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO actualDate {
            get { return actualDateField; }
            set { actualDateField = value; RaisePropertyChanged("actualDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO date {
            get { return dateField; }
            set { dateField = value; RaisePropertyChanged("date"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO inventoryCode {
            get { return inventoryCodeField; }
            set { inventoryCodeField = value; RaisePropertyChanged("inventoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class goodsReceiptVO : baseVO {
        private System.DateTime actualReceivingDateField;
        private bool actualReceivingDateFieldSpecified;
        private string asnNumbersField;
        private string channelField;
        private string doNumbersField;
        private long goodsReceiptIdField;
        private bool goodsReceiptIdFieldSpecified;
        private goodsReceiptItemVO[] goodsReceiptItemsField;
        private string inventoryCodeField;
        private string inventoryCodeNameField;
        private string inventoryNameField;
        private string noteField;
        private string receiptNameField;
        private string receiptNumberField;
        private string receiverCodeField;
        private System.DateTime receivingDateField;
        private bool receivingDateFieldSpecified;
        private decimal totalDoQtyField;
        private bool totalDoQtyFieldSpecified;
        private decimal totalQtyField;
        private bool totalQtyFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime actualReceivingDate {
            get { return actualReceivingDateField; }
            set { actualReceivingDateField = value; RaisePropertyChanged("actualReceivingDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool actualReceivingDateSpecified {
            get { return actualReceivingDateFieldSpecified; }
            set { actualReceivingDateFieldSpecified = value; RaisePropertyChanged("actualReceivingDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string asnNumbers {
            get { return asnNumbersField; }
            set { asnNumbersField = value; RaisePropertyChanged("asnNumbers"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string channel {
            get { return channelField; }
            set { channelField = value; RaisePropertyChanged("channel"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string doNumbers {
            get { return doNumbersField; }
            set { doNumbersField = value; RaisePropertyChanged("doNumbers"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public long goodsReceiptId {
            get { return goodsReceiptIdField; }
            set { goodsReceiptIdField = value; RaisePropertyChanged("goodsReceiptId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool goodsReceiptIdSpecified {
            get { return goodsReceiptIdFieldSpecified; }
            set { goodsReceiptIdFieldSpecified = value; RaisePropertyChanged("goodsReceiptIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("goodsReceiptItems", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public goodsReceiptItemVO[] goodsReceiptItems {
            get { return goodsReceiptItemsField; }
            set { goodsReceiptItemsField = value; RaisePropertyChanged("goodsReceiptItems"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string inventoryCode {
            get { return inventoryCodeField; }
            set { inventoryCodeField = value; RaisePropertyChanged("inventoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string inventoryCodeName {
            get { return inventoryCodeNameField; }
            set { inventoryCodeNameField = value; RaisePropertyChanged("inventoryCodeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string inventoryName {
            get { return inventoryNameField; }
            set { inventoryNameField = value; RaisePropertyChanged("inventoryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string receiptName {
            get { return receiptNameField; }
            set { receiptNameField = value; RaisePropertyChanged("receiptName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string receiverCode {
            get { return receiverCodeField; }
            set { receiverCodeField = value; RaisePropertyChanged("receiverCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public System.DateTime receivingDate {
            get { return receivingDateField; }
            set { receivingDateField = value; RaisePropertyChanged("receivingDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool receivingDateSpecified {
            get { return receivingDateFieldSpecified; }
            set { receivingDateFieldSpecified = value; RaisePropertyChanged("receivingDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public decimal totalDoQty {
            get { return totalDoQtyField; }
            set { totalDoQtyField = value; RaisePropertyChanged("totalDoQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalDoQtySpecified {
            get { return totalDoQtyFieldSpecified; }
            set { totalDoQtyFieldSpecified = value; RaisePropertyChanged("totalDoQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public decimal totalQty {
            get { return totalQtyField; }
            set { totalQtyField = value; RaisePropertyChanged("totalQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalQtySpecified {
            get { return totalQtyFieldSpecified; }
            set { totalQtyFieldSpecified = value; RaisePropertyChanged("totalQtySpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class grImportItemVO : baseVO {
        private decimal qtyField;
        private bool qtyFieldSpecified;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal qty {
            get { return qtyField; }
            set { qtyField = value; RaisePropertyChanged("qty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool qtySpecified {
            get { return qtyFieldSpecified; }
            set { qtyFieldSpecified = value; RaisePropertyChanged("qtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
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
    [System.Xml.Serialization.XmlInclude(typeof(itemDetailVO))]
    public partial class itemVO : baseVO {
        private string itemNameEnField;
        private string itemNameVnField;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemDetailVO : itemVO {
        private priceVO currentPriceField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public priceVO currentPrice {
            get { return currentPriceField; }
            set { currentPriceField = value; RaisePropertyChanged("currentPrice"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class priceVO : baseVO {
        private decimal priceField;
        private bool priceFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal price {
            get { return priceField; }
            set { priceField = value; RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return priceFieldSpecified; }
            set { priceFieldSpecified = value; RaisePropertyChanged("priceSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemSCO : baseSCO {
        private searchTextVO brandCodeField;
        private searchTextVO itemStatusField;
        private int itemTypeField;
        private bool itemTypeFieldSpecified;
        private searchTextVO materialTypeField;
        private searchTextVO skuField;
        private searchTextVO upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO itemStatus {
            get { return itemStatusField; }
            set { itemStatusField = value; RaisePropertyChanged("itemStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int itemType {
            get { return itemTypeField; }
            set { itemTypeField = value; RaisePropertyChanged("itemType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemTypeSpecified {
            get { return itemTypeFieldSpecified; }
            set { itemTypeFieldSpecified = value; RaisePropertyChanged("itemTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO materialType {
            get { return materialTypeField; }
            set { materialTypeField = value; RaisePropertyChanged("materialType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class masterRuleVO : baseVO {
        private long amsoField;
        private bool amsoFieldSpecified;
        private string maxFField;
        private string minFField;
        private long rcdField;
        private bool rcdFieldSpecified;
        private string repFField;
        private long rltField;
        private bool rltFieldSpecified;
        private scdVO[] scdListField;
        private bool useCurrentStockField;
        private bool useGoodsInStransitFlagField;
        private bool useMerchandizingStockField;
        private bool useStockWarehourseFlagField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public long amso {
            get { return amsoField; }
            set { amsoField = value; RaisePropertyChanged("amso"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool amsoSpecified {
            get { return amsoFieldSpecified; }
            set { amsoFieldSpecified = value; RaisePropertyChanged("amsoSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string maxF {
            get { return maxFField; }
            set { maxFField = value; RaisePropertyChanged("maxF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string minF {
            get { return minFField; }
            set { minFField = value; RaisePropertyChanged("minF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public long rcd {
            get { return rcdField; }
            set { rcdField = value; RaisePropertyChanged("rcd"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rcdSpecified {
            get { return rcdFieldSpecified; }
            set { rcdFieldSpecified = value; RaisePropertyChanged("rcdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string repF {
            get { return repFField; }
            set { repFField = value; RaisePropertyChanged("repF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public long rlt {
            get { return rltField; }
            set { rltField = value; RaisePropertyChanged("rlt"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rltSpecified {
            get { return rltFieldSpecified; }
            set { rltFieldSpecified = value; RaisePropertyChanged("rltSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("scdList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public scdVO[] scdList {
            get { return scdListField; }
            set { scdListField = value; RaisePropertyChanged("scdList"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public bool useCurrentStock {
            get { return useCurrentStockField; }
            set { useCurrentStockField = value; RaisePropertyChanged("useCurrentStock"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public bool useGoodsInStransitFlag {
            get { return useGoodsInStransitFlagField; }
            set { useGoodsInStransitFlagField = value; RaisePropertyChanged("useGoodsInStransitFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public bool useMerchandizingStock {
            get { return useMerchandizingStockField; }
            set { useMerchandizingStockField = value; RaisePropertyChanged("useMerchandizingStock"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public bool useStockWarehourseFlag {
            get { return useStockWarehourseFlagField; }
            set { useStockWarehourseFlagField = value; RaisePropertyChanged("useStockWarehourseFlag"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class parameterVO : baseVO {
        private string maxFField;
        private string minFField;
        private string repFField;
        private long varianceIdField;
        private bool varianceIdFieldSpecified;
        private string varianceNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string maxF {
            get { return maxFField; }
            set { maxFField = value; RaisePropertyChanged("maxF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string minF {
            get { return minFField; }
            set { minFField = value; RaisePropertyChanged("minF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string repF {
            get { return repFField; }
            set { repFField = value; RaisePropertyChanged("repF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public long varianceId {
            get { return varianceIdField; }
            set { varianceIdField = value; RaisePropertyChanged("varianceId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool varianceIdSpecified {
            get { return varianceIdFieldSpecified; }
            set { varianceIdFieldSpecified = value; RaisePropertyChanged("varianceIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string varianceName {
            get { return varianceNameField; }
            set { varianceNameField = value; RaisePropertyChanged("varianceName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class poPlanningDetailVO : baseVO {
        private decimal averageQtyField;
        private bool averageQtyFieldSpecified;
        private string barcodeField;
        private string counterAbbField;
        private string counterBrandField;
        private string counterCodeField;
        private string counterNameField;
        private string counterSapCodeField;
        private string countryOrgField;
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string elredexCodeField;
        private decimal elredexPriceField;
        private bool elredexPriceFieldSpecified;
        private decimal finalSitField;
        private bool finalSitFieldSpecified;
        private decimal gitField;
        private bool gitFieldSpecified;
        private string itemNameEnField;
        private string itemNameVnField;
        private string itemStatusField;
        private decimal maxDayField;
        private bool maxDayFieldSpecified;
        private decimal maxQtyField;
        private bool maxQtyFieldSpecified;
        private decimal merchandizingQtyField;
        private bool merchandizingQtyFieldSpecified;
        private decimal minDayField;
        private bool minDayFieldSpecified;
        private decimal minQtyField;
        private bool minQtyFieldSpecified;
        private string notesField;
        private decimal orderedQtyField;
        private bool orderedQtyFieldSpecified;
        private long poPlanningDetailIdField;
        private bool poPlanningDetailIdFieldSpecified;
        private decimal priceField;
        private bool priceFieldSpecified;
        private string productClassField;
        private decimal proposedQtyField;
        private bool proposedQtyFieldSpecified;
        private decimal realQtyField;
        private bool realQtyFieldSpecified;
        private string regionNameField;
        private long rltField;
        private bool rltFieldSpecified;
        private decimal sitDayField;
        private bool sitDayFieldSpecified;
        private decimal sitValueField;
        private bool sitValueFieldSpecified;
        private string skuField;
        private int stockCoverageDaysField;
        private decimal swhField;
        private bool swhFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal averageQty {
            get { return averageQtyField; }
            set { averageQtyField = value; RaisePropertyChanged("averageQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool averageQtySpecified {
            get { return averageQtyFieldSpecified; }
            set { averageQtyFieldSpecified = value; RaisePropertyChanged("averageQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string barcode {
            get { return barcodeField; }
            set { barcodeField = value; RaisePropertyChanged("barcode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string counterAbb {
            get { return counterAbbField; }
            set { counterAbbField = value; RaisePropertyChanged("counterAbb"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string counterBrand {
            get { return counterBrandField; }
            set { counterBrandField = value; RaisePropertyChanged("counterBrand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string counterName {
            get { return counterNameField; }
            set { counterNameField = value; RaisePropertyChanged("counterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string counterSapCode {
            get { return counterSapCodeField; }
            set { counterSapCodeField = value; RaisePropertyChanged("counterSapCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string countryOrg {
            get { return countryOrgField; }
            set { countryOrgField = value; RaisePropertyChanged("countryOrg"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public System.DateTime createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified {
            get { return createDateFieldSpecified; }
            set { createDateFieldSpecified = value; RaisePropertyChanged("createDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string elredexCode {
            get { return elredexCodeField; }
            set { elredexCodeField = value; RaisePropertyChanged("elredexCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal elredexPrice {
            get { return elredexPriceField; }
            set { elredexPriceField = value; RaisePropertyChanged("elredexPrice"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool elredexPriceSpecified {
            get { return elredexPriceFieldSpecified; }
            set { elredexPriceFieldSpecified = value; RaisePropertyChanged("elredexPriceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public decimal finalSit {
            get { return finalSitField; }
            set { finalSitField = value; RaisePropertyChanged("finalSit"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool finalSitSpecified {
            get { return finalSitFieldSpecified; }
            set { finalSitFieldSpecified = value; RaisePropertyChanged("finalSitSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public decimal git {
            get { return gitField; }
            set { gitField = value; RaisePropertyChanged("git"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool gitSpecified {
            get { return gitFieldSpecified; }
            set { gitFieldSpecified = value; RaisePropertyChanged("gitSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string itemStatus {
            get { return itemStatusField; }
            set { itemStatusField = value; RaisePropertyChanged("itemStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public decimal maxDay {
            get { return maxDayField; }
            set { maxDayField = value; RaisePropertyChanged("maxDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxDaySpecified {
            get { return maxDayFieldSpecified; }
            set { maxDayFieldSpecified = value; RaisePropertyChanged("maxDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public decimal maxQty {
            get { return maxQtyField; }
            set { maxQtyField = value; RaisePropertyChanged("maxQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxQtySpecified {
            get { return maxQtyFieldSpecified; }
            set { maxQtyFieldSpecified = value; RaisePropertyChanged("maxQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public decimal merchandizingQty {
            get { return merchandizingQtyField; }
            set { merchandizingQtyField = value; RaisePropertyChanged("merchandizingQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool merchandizingQtySpecified {
            get { return merchandizingQtyFieldSpecified; }
            set { merchandizingQtyFieldSpecified = value; RaisePropertyChanged("merchandizingQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public decimal minDay {
            get { return minDayField; }
            set { minDayField = value; RaisePropertyChanged("minDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool minDaySpecified {
            get { return minDayFieldSpecified; }
            set { minDayFieldSpecified = value; RaisePropertyChanged("minDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public decimal minQty {
            get { return minQtyField; }
            set { minQtyField = value; RaisePropertyChanged("minQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool minQtySpecified {
            get { return minQtyFieldSpecified; }
            set { minQtyFieldSpecified = value; RaisePropertyChanged("minQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string notes {
            get { return notesField; }
            set { notesField = value; RaisePropertyChanged("notes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public decimal orderedQty {
            get { return orderedQtyField; }
            set { orderedQtyField = value; RaisePropertyChanged("orderedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderedQtySpecified {
            get { return orderedQtyFieldSpecified; }
            set { orderedQtyFieldSpecified = value; RaisePropertyChanged("orderedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public long poPlanningDetailId {
            get { return poPlanningDetailIdField; }
            set { poPlanningDetailIdField = value; RaisePropertyChanged("poPlanningDetailId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool poPlanningDetailIdSpecified {
            get { return poPlanningDetailIdFieldSpecified; }
            set { poPlanningDetailIdFieldSpecified = value; RaisePropertyChanged("poPlanningDetailIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public decimal price {
            get { return priceField; }
            set { priceField = value; RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return priceFieldSpecified; }
            set { priceFieldSpecified = value; RaisePropertyChanged("priceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string productClass {
            get { return productClassField; }
            set { productClassField = value; RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public decimal proposedQty {
            get { return proposedQtyField; }
            set { proposedQtyField = value; RaisePropertyChanged("proposedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool proposedQtySpecified {
            get { return proposedQtyFieldSpecified; }
            set { proposedQtyFieldSpecified = value; RaisePropertyChanged("proposedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public decimal realQty {
            get { return realQtyField; }
            set { realQtyField = value; RaisePropertyChanged("realQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool realQtySpecified {
            get { return realQtyFieldSpecified; }
            set { realQtyFieldSpecified = value; RaisePropertyChanged("realQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string regionName {
            get { return regionNameField; }
            set { regionNameField = value; RaisePropertyChanged("regionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public long rlt {
            get { return rltField; }
            set { rltField = value; RaisePropertyChanged("rlt"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rltSpecified {
            get { return rltFieldSpecified; }
            set { rltFieldSpecified = value; RaisePropertyChanged("rltSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public decimal sitDay {
            get { return sitDayField; }
            set { sitDayField = value; RaisePropertyChanged("sitDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sitDaySpecified {
            get { return sitDayFieldSpecified; }
            set { sitDayFieldSpecified = value; RaisePropertyChanged("sitDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public decimal sitValue {
            get { return sitValueField; }
            set { sitValueField = value; RaisePropertyChanged("sitValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sitValueSpecified {
            get { return sitValueFieldSpecified; }
            set { sitValueFieldSpecified = value; RaisePropertyChanged("sitValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public int stockCoverageDays {
            get { return stockCoverageDaysField; }
            set { stockCoverageDaysField = value; RaisePropertyChanged("stockCoverageDays"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public decimal swh {
            get { return swhField; }
            set { swhField = value; RaisePropertyChanged("swh"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool swhSpecified {
            get { return swhFieldSpecified; }
            set { swhFieldSpecified = value; RaisePropertyChanged("swhSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class poPlanningVO : baseVO {
        private string assigneeCodeField;
        private string assigneeNameField;
        private string brandCodeField;
        private string brandNameField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private int monthField;
        private string plannerCodeField;
        private string plannerNameField;
        private poPlanningDetailVO[] poPlanningDetailVOsField;
        private long poPlanningIdField;
        private bool poPlanningIdFieldSpecified;
        private string poPlanningNumberField;
        private int poPlanningTypeField;
        private decimal saleOutTargetField;
        private bool saleOutTargetFieldSpecified;
        private int yearField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string assigneeCode {
            get { return assigneeCodeField; }
            set { assigneeCodeField = value; RaisePropertyChanged("assigneeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string assigneeName {
            get { return assigneeNameField; }
            set { assigneeNameField = value; RaisePropertyChanged("assigneeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string brandName {
            get { return brandNameField; }
            set { brandNameField = value; RaisePropertyChanged("brandName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified {
            get { return createdDateFieldSpecified; }
            set { createdDateFieldSpecified = value; RaisePropertyChanged("createdDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int month {
            get { return monthField; }
            set { monthField = value; RaisePropertyChanged("month"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string plannerCode {
            get { return plannerCodeField; }
            set { plannerCodeField = value; RaisePropertyChanged("plannerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string plannerName {
            get { return plannerNameField; }
            set { plannerNameField = value; RaisePropertyChanged("plannerName"); }
        }

        [System.Xml.Serialization.XmlElement("poPlanningDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 8)]
        public poPlanningDetailVO[] poPlanningDetailVOs {
            get { return poPlanningDetailVOsField; }
            set { poPlanningDetailVOsField = value; RaisePropertyChanged("poPlanningDetailVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public long poPlanningId {
            get { return poPlanningIdField; }
            set { poPlanningIdField = value; RaisePropertyChanged("poPlanningId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool poPlanningIdSpecified {
            get { return poPlanningIdFieldSpecified; }
            set { poPlanningIdFieldSpecified = value; RaisePropertyChanged("poPlanningIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string poPlanningNumber {
            get { return poPlanningNumberField; }
            set { poPlanningNumberField = value; RaisePropertyChanged("poPlanningNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public int poPlanningType {
            get { return poPlanningTypeField; }
            set { poPlanningTypeField = value; RaisePropertyChanged("poPlanningType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public decimal saleOutTarget {
            get { return saleOutTargetField; }
            set { saleOutTargetField = value; RaisePropertyChanged("saleOutTarget"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool saleOutTargetSpecified {
            get { return saleOutTargetFieldSpecified; }
            set { saleOutTargetFieldSpecified = value; RaisePropertyChanged("saleOutTargetSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public int year {
            get { return yearField; }
            set { yearField = value; RaisePropertyChanged("year"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class poRequestDetailVO : baseVO {
        private string approveCommentField;
        private decimal approvedQtyField;
        private bool approvedQtyFieldSpecified;
        private decimal avgQtyField;
        private bool avgQtyFieldSpecified;
        private string barcodeField;
        private string counterAbbField;
        private string counterBrandField;
        private string counterCodeField;
        private string counterNameField;
        private string counterSapCodeField;
        private string countryOrgField;
        private string dpNoteField;
        private string elredexCodeField;
        private decimal elredexPriceField;
        private bool elredexPriceFieldSpecified;
        private decimal finalSitDaysField;
        private bool finalSitDaysFieldSpecified;
        private string franchiseField;
        private decimal gitField;
        private bool gitFieldSpecified;
        private string itemNameEnField;
        private string itemNameVnField;
        private decimal maxDayField;
        private bool maxDayFieldSpecified;
        private string maxFField;
        private decimal minDayField;
        private bool minDayFieldSpecified;
        private string minFField;
        private string noteField;
        private decimal orderedQtyField;
        private bool orderedQtyFieldSpecified;
        private long poRequestDetailIdField;
        private bool poRequestDetailIdFieldSpecified;
        private decimal priceField;
        private bool priceFieldSpecified;
        private string productClassField;
        private decimal realQtyField;
        private bool realQtyFieldSpecified;
        private string repFField;
        private decimal requestQtyField;
        private bool requestQtyFieldSpecified;
        private string reviewerNameField;
        private long rltField;
        private bool rltFieldSpecified;
        private bool sitDayViolationFlagField;
        private string skuField;
        private int statusField;
        private decimal suggestedQtyField;
        private bool suggestedQtyFieldSpecified;
        private decimal swhField;
        private bool swhFieldSpecified;
        private string upcField;
        private string varianceNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string approveComment {
            get { return approveCommentField; }
            set { approveCommentField = value; RaisePropertyChanged("approveComment"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal approvedQty {
            get { return approvedQtyField; }
            set { approvedQtyField = value; RaisePropertyChanged("approvedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool approvedQtySpecified {
            get { return approvedQtyFieldSpecified; }
            set { approvedQtyFieldSpecified = value; RaisePropertyChanged("approvedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal avgQty {
            get { return avgQtyField; }
            set { avgQtyField = value; RaisePropertyChanged("avgQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool avgQtySpecified {
            get { return avgQtyFieldSpecified; }
            set { avgQtyFieldSpecified = value; RaisePropertyChanged("avgQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string barcode {
            get { return barcodeField; }
            set { barcodeField = value; RaisePropertyChanged("barcode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string counterAbb {
            get { return counterAbbField; }
            set { counterAbbField = value; RaisePropertyChanged("counterAbb"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string counterBrand {
            get { return counterBrandField; }
            set { counterBrandField = value; RaisePropertyChanged("counterBrand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string counterName {
            get { return counterNameField; }
            set { counterNameField = value; RaisePropertyChanged("counterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string counterSapCode {
            get { return counterSapCodeField; }
            set { counterSapCodeField = value; RaisePropertyChanged("counterSapCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string countryOrg {
            get { return countryOrgField; }
            set { countryOrgField = value; RaisePropertyChanged("countryOrg"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string dpNote {
            get { return dpNoteField; }
            set { dpNoteField = value; RaisePropertyChanged("dpNote"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string elredexCode {
            get { return elredexCodeField; }
            set { elredexCodeField = value; RaisePropertyChanged("elredexCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public decimal elredexPrice {
            get { return elredexPriceField; }
            set { elredexPriceField = value; RaisePropertyChanged("elredexPrice"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool elredexPriceSpecified {
            get { return elredexPriceFieldSpecified; }
            set { elredexPriceFieldSpecified = value; RaisePropertyChanged("elredexPriceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public decimal finalSitDays {
            get { return finalSitDaysField; }
            set { finalSitDaysField = value; RaisePropertyChanged("finalSitDays"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool finalSitDaysSpecified {
            get { return finalSitDaysFieldSpecified; }
            set { finalSitDaysFieldSpecified = value; RaisePropertyChanged("finalSitDaysSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string franchise {
            get { return franchiseField; }
            set { franchiseField = value; RaisePropertyChanged("franchise"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public decimal git {
            get { return gitField; }
            set { gitField = value; RaisePropertyChanged("git"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool gitSpecified {
            get { return gitFieldSpecified; }
            set { gitFieldSpecified = value; RaisePropertyChanged("gitSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public decimal maxDay {
            get { return maxDayField; }
            set { maxDayField = value; RaisePropertyChanged("maxDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxDaySpecified {
            get { return maxDayFieldSpecified; }
            set { maxDayFieldSpecified = value; RaisePropertyChanged("maxDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string maxF {
            get { return maxFField; }
            set { maxFField = value; RaisePropertyChanged("maxF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public decimal minDay {
            get { return minDayField; }
            set { minDayField = value; RaisePropertyChanged("minDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool minDaySpecified {
            get { return minDayFieldSpecified; }
            set { minDayFieldSpecified = value; RaisePropertyChanged("minDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string minF {
            get { return minFField; }
            set { minFField = value; RaisePropertyChanged("minF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public decimal orderedQty {
            get { return orderedQtyField; }
            set { orderedQtyField = value; RaisePropertyChanged("orderedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderedQtySpecified {
            get { return orderedQtyFieldSpecified; }
            set { orderedQtyFieldSpecified = value; RaisePropertyChanged("orderedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public long poRequestDetailId {
            get { return poRequestDetailIdField; }
            set { poRequestDetailIdField = value; RaisePropertyChanged("poRequestDetailId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool poRequestDetailIdSpecified {
            get { return poRequestDetailIdFieldSpecified; }
            set { poRequestDetailIdFieldSpecified = value; RaisePropertyChanged("poRequestDetailIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public decimal price {
            get { return priceField; }
            set { priceField = value; RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return priceFieldSpecified; }
            set { priceFieldSpecified = value; RaisePropertyChanged("priceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string productClass {
            get { return productClassField; }
            set { productClassField = value; RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public decimal realQty {
            get { return realQtyField; }
            set { realQtyField = value; RaisePropertyChanged("realQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool realQtySpecified {
            get { return realQtyFieldSpecified; }
            set { realQtyFieldSpecified = value; RaisePropertyChanged("realQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string repF {
            get { return repFField; }
            set { repFField = value; RaisePropertyChanged("repF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public decimal requestQty {
            get { return requestQtyField; }
            set { requestQtyField = value; RaisePropertyChanged("requestQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool requestQtySpecified {
            get { return requestQtyFieldSpecified; }
            set { requestQtyFieldSpecified = value; RaisePropertyChanged("requestQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public string reviewerName {
            get { return reviewerNameField; }
            set { reviewerNameField = value; RaisePropertyChanged("reviewerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public long rlt {
            get { return rltField; }
            set { rltField = value; RaisePropertyChanged("rlt"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rltSpecified {
            get { return rltFieldSpecified; }
            set { rltFieldSpecified = value; RaisePropertyChanged("rltSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public bool sitDayViolationFlag {
            get { return sitDayViolationFlagField; }
            set { sitDayViolationFlagField = value; RaisePropertyChanged("sitDayViolationFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public decimal suggestedQty {
            get { return suggestedQtyField; }
            set { suggestedQtyField = value; RaisePropertyChanged("suggestedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool suggestedQtySpecified {
            get { return suggestedQtyFieldSpecified; }
            set { suggestedQtyFieldSpecified = value; RaisePropertyChanged("suggestedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public decimal swh {
            get { return swhField; }
            set { swhField = value; RaisePropertyChanged("swh"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool swhSpecified {
            get { return swhFieldSpecified; }
            set { swhFieldSpecified = value; RaisePropertyChanged("swhSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public string upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public string varianceName {
            get { return varianceNameField; }
            set { varianceNameField = value; RaisePropertyChanged("varianceName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class poPlanningSCO : baseSCO {
        private searchTextVO assigneeField;
        private searchTextVO brandField;
        private searchDateVO createdDateField;
        private searchTextVO plannerField;
        private searchTextVO poPlanningNumberField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO assignee {
            get { return assigneeField; }
            set { assigneeField = value; RaisePropertyChanged("assignee"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO brand {
            get { return brandField; }
            set { brandField = value; RaisePropertyChanged("brand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO planner {
            get { return plannerField; }
            set { plannerField = value; RaisePropertyChanged("planner"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO poPlanningNumber {
            get { return poPlanningNumberField; }
            set { poPlanningNumberField = value; RaisePropertyChanged("poPlanningNumber"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class poRequestSCO : baseSCO {
        private searchTextVO approverField;
        private searchTextVO counterField;
        private searchTextVO orderTypeField;
        private searchTextVO poRequestNumberField;
        private searchDateVO requestDateField;
        private searchTextVO requestedByField;
        private searchTextVO reviewerField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO approver {
            get { return approverField; }
            set { approverField = value; RaisePropertyChanged("approver"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO counter {
            get { return counterField; }
            set { counterField = value; RaisePropertyChanged("counter"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO orderType {
            get { return orderTypeField; }
            set { orderTypeField = value; RaisePropertyChanged("orderType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO poRequestNumber {
            get { return poRequestNumberField; }
            set { poRequestNumberField = value; RaisePropertyChanged("poRequestNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchDateVO requestDate {
            get { return requestDateField; }
            set { requestDateField = value; RaisePropertyChanged("requestDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO requestedBy {
            get { return requestedByField; }
            set { requestedByField = value; RaisePropertyChanged("requestedBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchTextVO reviewer {
            get { return reviewerField; }
            set { reviewerField = value; RaisePropertyChanged("reviewer"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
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
    public partial class poRequestVO : baseVO {
        private decimal amsoField;
        private bool amsoFieldSpecified;
        private string approverCodeField;
        private string approverNameField;
        private string counterAbbField;
        private string counterBrandField;
        private string counterCodeField;
        private string counterNameField;
        private string counterSapCodeField;
        private decimal finalSitField;
        private bool finalSitFieldSpecified;
        private string maxFField;
        private string minFField;
        private string noteField;
        private string orderTypeField;
        private string orderTypeNameField;
        private parameterVO[] paramVOsField;
        private poRequestDetailVO[] poRequestDetailVOsField;
        private long poRequestIdField;
        private bool poRequestIdFieldSpecified;
        private string poResquestNumberField;
        private string programIdField;
        private string repFField;
        private System.DateTime requestedDateField;
        private bool requestedDateFieldSpecified;
        private string requesterCodeField;
        private string requesterNameField;
        private string reviewerCodeField;
        private string reviewerNameField;
        private decimal saleOutTargetField;
        private bool saleOutTargetFieldSpecified;
        private decimal sitValueField;
        private bool sitValueFieldSpecified;
        private int statusField;
        private string statusNameField;
        private decimal totalApprovedQtyField;
        private bool totalApprovedQtyFieldSpecified;
        private decimal totalRequestQtyField;
        private bool totalRequestQtyFieldSpecified;
        private decimal totalSuggestedQtyField;
        private bool totalSuggestedQtyFieldSpecified;
        private string varianceNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal amso {
            get { return amsoField; }
            set { amsoField = value; RaisePropertyChanged("amso"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool amsoSpecified {
            get { return amsoFieldSpecified; }
            set { amsoFieldSpecified = value; RaisePropertyChanged("amsoSpecified"); }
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
        public string counterAbb {
            get { return counterAbbField; }
            set { counterAbbField = value; RaisePropertyChanged("counterAbb"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string counterBrand {
            get { return counterBrandField; }
            set { counterBrandField = value; RaisePropertyChanged("counterBrand"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string counterName {
            get { return counterNameField; }
            set { counterNameField = value; RaisePropertyChanged("counterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string counterSapCode {
            get { return counterSapCodeField; }
            set { counterSapCodeField = value; RaisePropertyChanged("counterSapCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public decimal finalSit {
            get { return finalSitField; }
            set { finalSitField = value; RaisePropertyChanged("finalSit"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool finalSitSpecified {
            get { return finalSitFieldSpecified; }
            set { finalSitFieldSpecified = value; RaisePropertyChanged("finalSitSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string maxF {
            get { return maxFField; }
            set { maxFField = value; RaisePropertyChanged("maxF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string minF {
            get { return minFField; }
            set { minFField = value; RaisePropertyChanged("minF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string orderType {
            get { return orderTypeField; }
            set { orderTypeField = value; RaisePropertyChanged("orderType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string orderTypeName {
            get { return orderTypeNameField; }
            set { orderTypeNameField = value; RaisePropertyChanged("orderTypeName"); }
        }

        [System.Xml.Serialization.XmlElement("paramVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 14)]
        public parameterVO[] paramVOs {
            get { return paramVOsField; }
            set { paramVOsField = value; RaisePropertyChanged("paramVOs"); }
        }

        [System.Xml.Serialization.XmlElement("poRequestDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 15)]
        public poRequestDetailVO[] poRequestDetailVOs {
            get { return poRequestDetailVOsField; }
            set { poRequestDetailVOsField = value; RaisePropertyChanged("poRequestDetailVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public long poRequestId {
            get { return poRequestIdField; }
            set { poRequestIdField = value; RaisePropertyChanged("poRequestId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool poRequestIdSpecified {
            get { return poRequestIdFieldSpecified; }
            set { poRequestIdFieldSpecified = value; RaisePropertyChanged("poRequestIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string poResquestNumber {
            get { return poResquestNumberField; }
            set { poResquestNumberField = value; RaisePropertyChanged("poResquestNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string programId {
            get { return programIdField; }
            set { programIdField = value; RaisePropertyChanged("programId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string repF {
            get { return repFField; }
            set { repFField = value; RaisePropertyChanged("repF"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public System.DateTime requestedDate {
            get { return requestedDateField; }
            set { requestedDateField = value; RaisePropertyChanged("requestedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool requestedDateSpecified {
            get { return requestedDateFieldSpecified; }
            set { requestedDateFieldSpecified = value; RaisePropertyChanged("requestedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string requesterCode {
            get { return requesterCodeField; }
            set { requesterCodeField = value; RaisePropertyChanged("requesterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string requesterName {
            get { return requesterNameField; }
            set { requesterNameField = value; RaisePropertyChanged("requesterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string reviewerCode {
            get { return reviewerCodeField; }
            set { reviewerCodeField = value; RaisePropertyChanged("reviewerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public string reviewerName {
            get { return reviewerNameField; }
            set { reviewerNameField = value; RaisePropertyChanged("reviewerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public decimal saleOutTarget {
            get { return saleOutTargetField; }
            set { saleOutTargetField = value; RaisePropertyChanged("saleOutTarget"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool saleOutTargetSpecified {
            get { return saleOutTargetFieldSpecified; }
            set { saleOutTargetFieldSpecified = value; RaisePropertyChanged("saleOutTargetSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public decimal sitValue {
            get { return sitValueField; }
            set { sitValueField = value; RaisePropertyChanged("sitValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sitValueSpecified {
            get { return sitValueFieldSpecified; }
            set { sitValueFieldSpecified = value; RaisePropertyChanged("sitValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string statusName {
            get { return statusNameField; }
            set { statusNameField = value; RaisePropertyChanged("statusName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public decimal totalApprovedQty {
            get { return totalApprovedQtyField; }
            set { totalApprovedQtyField = value; RaisePropertyChanged("totalApprovedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalApprovedQtySpecified {
            get { return totalApprovedQtyFieldSpecified; }
            set { totalApprovedQtyFieldSpecified = value; RaisePropertyChanged("totalApprovedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public decimal totalRequestQty {
            get { return totalRequestQtyField; }
            set { totalRequestQtyField = value; RaisePropertyChanged("totalRequestQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalRequestQtySpecified {
            get { return totalRequestQtyFieldSpecified; }
            set { totalRequestQtyFieldSpecified = value; RaisePropertyChanged("totalRequestQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 31)]
        public decimal totalSuggestedQty {
            get { return totalSuggestedQtyField; }
            set { totalSuggestedQtyField = value; RaisePropertyChanged("totalSuggestedQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalSuggestedQtySpecified {
            get { return totalSuggestedQtyFieldSpecified; }
            set { totalSuggestedQtyFieldSpecified = value; RaisePropertyChanged("totalSuggestedQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public string varianceName {
            get { return varianceNameField; }
            set { varianceNameField = value; RaisePropertyChanged("varianceName"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class ppItemVO : baseVO {
        private string counterCodeField;
        private string counterNameField;
        private long masterVarianceCodeField;
        private bool masterVarianceCodeFieldSpecified;
        private string masterVarianceNameField;
        private varianceVO masterVarianceVOField;
        private decimal rationalField;
        private bool rationalFieldSpecified;
        private string regionCodeField;
        private string regionNameField;
        private long specialVarianceCodeField;
        private bool specialVarianceCodeFieldSpecified;
        private string specialVarianceNameField;
        private varianceVO specialVarianceVOField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string counterName {
            get { return counterNameField; }
            set { counterNameField = value; RaisePropertyChanged("counterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long masterVarianceCode {
            get { return masterVarianceCodeField; }
            set { masterVarianceCodeField = value; RaisePropertyChanged("masterVarianceCode"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool masterVarianceCodeSpecified {
            get { return masterVarianceCodeFieldSpecified; }
            set { masterVarianceCodeFieldSpecified = value; RaisePropertyChanged("masterVarianceCodeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string masterVarianceName {
            get { return masterVarianceNameField; }
            set { masterVarianceNameField = value; RaisePropertyChanged("masterVarianceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public varianceVO masterVarianceVO {
            get { return masterVarianceVOField; }
            set { masterVarianceVOField = value; RaisePropertyChanged("masterVarianceVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal rational {
            get { return rationalField; }
            set { rationalField = value; RaisePropertyChanged("rational"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rationalSpecified {
            get { return rationalFieldSpecified; }
            set { rationalFieldSpecified = value; RaisePropertyChanged("rationalSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string regionCode {
            get { return regionCodeField; }
            set { regionCodeField = value; RaisePropertyChanged("regionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string regionName {
            get { return regionNameField; }
            set { regionNameField = value; RaisePropertyChanged("regionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public long specialVarianceCode {
            get { return specialVarianceCodeField; }
            set { specialVarianceCodeField = value; RaisePropertyChanged("specialVarianceCode"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool specialVarianceCodeSpecified {
            get { return specialVarianceCodeFieldSpecified; }
            set { specialVarianceCodeFieldSpecified = value; RaisePropertyChanged("specialVarianceCodeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string specialVarianceName {
            get { return specialVarianceNameField; }
            set { specialVarianceNameField = value; RaisePropertyChanged("specialVarianceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public varianceVO specialVarianceVO {
            get { return specialVarianceVOField; }
            set { specialVarianceVOField = value; RaisePropertyChanged("specialVarianceVO"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class purchaseOrderDetailVO : baseVO {
        private decimal amountField;
        private bool amountFieldSpecified;
        private decimal avgQtyField;
        private bool avgQtyFieldSpecified;
        private string barcodeField;
        private string countryOrgField;
        private string elredexCodeField;
        private decimal elredexPriceField;
        private bool elredexPriceFieldSpecified;
        private string itemNameEnField;
        private string itemNameVnField;
        private string noteField;
        private decimal priceField;
        private bool priceFieldSpecified;
        private string purchaseOrderNameField;
        private string purchaseOrderNumberField;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private decimal realQtyField;
        private bool realQtyFieldSpecified;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal amount {
            get { return amountField; }
            set { amountField = value; RaisePropertyChanged("amount"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool amountSpecified {
            get { return amountFieldSpecified; }
            set { amountFieldSpecified = value; RaisePropertyChanged("amountSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal avgQty {
            get { return avgQtyField; }
            set { avgQtyField = value; RaisePropertyChanged("avgQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool avgQtySpecified {
            get { return avgQtyFieldSpecified; }
            set { avgQtyFieldSpecified = value; RaisePropertyChanged("avgQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string barcode {
            get { return barcodeField; }
            set { barcodeField = value; RaisePropertyChanged("barcode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string countryOrg {
            get { return countryOrgField; }
            set { countryOrgField = value; RaisePropertyChanged("countryOrg"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string elredexCode {
            get { return elredexCodeField; }
            set { elredexCodeField = value; RaisePropertyChanged("elredexCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal elredexPrice {
            get { return elredexPriceField; }
            set { elredexPriceField = value; RaisePropertyChanged("elredexPrice"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool elredexPriceSpecified {
            get { return elredexPriceFieldSpecified; }
            set { elredexPriceFieldSpecified = value; RaisePropertyChanged("elredexPriceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public decimal price {
            get { return priceField; }
            set { priceField = value; RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return priceFieldSpecified; }
            set { priceFieldSpecified = value; RaisePropertyChanged("priceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string purchaseOrderName {
            get { return purchaseOrderNameField; }
            set { purchaseOrderNameField = value; RaisePropertyChanged("purchaseOrderName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string purchaseOrderNumber {
            get { return purchaseOrderNumberField; }
            set { purchaseOrderNumberField = value; RaisePropertyChanged("purchaseOrderNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public decimal quantity {
            get { return quantityField; }
            set { quantityField = value; RaisePropertyChanged("quantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified {
            get { return quantityFieldSpecified; }
            set { quantityFieldSpecified = value; RaisePropertyChanged("quantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public decimal realQty {
            get { return realQtyField; }
            set { realQtyField = value; RaisePropertyChanged("realQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool realQtySpecified {
            get { return realQtyFieldSpecified; }
            set { realQtyFieldSpecified = value; RaisePropertyChanged("realQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class purchaseOrderSCO : baseSCO {
        private searchTextVO counterCodesField;
        private searchDateVO createdDateField;
        private searchTextVO orderTypeCodesField;
        private searchTextVO poNameField;
        private searchTextVO poNumberField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO orderTypeCodes {
            get { return orderTypeCodesField; }
            set { orderTypeCodesField = value; RaisePropertyChanged("orderTypeCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO poName {
            get { return poNameField; }
            set { poNameField = value; RaisePropertyChanged("poName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO poNumber {
            get { return poNumberField; }
            set { poNumberField = value; RaisePropertyChanged("poNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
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
    public partial class purchaseOrderVO : baseVO {
        private string cashierCodeField;
        private string counterAbbField;
        private string counterCodeField;
        private string counterNameField;
        private string counterSapCodeField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private string noteField;
        private string orderNameField;
        private string orderNumberField;
        private string orderTypeField;
        private string poResquestNumberField;
        private int poStatusField;
        private purchaseOrderDetailVO[] purchaseOrderDetailVOsField;
        private long purchaseOrderIdField;
        private bool purchaseOrderIdFieldSpecified;
        private string reasonCodeField;
        private decimal totalAmountField;
        private bool totalAmountFieldSpecified;
        private decimal totalOrderQuantityField;
        private bool totalOrderQuantityFieldSpecified;
        private decimal totalQtyField;
        private bool totalQtyFieldSpecified;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string cashierCode {
            get { return cashierCodeField; }
            set { cashierCodeField = value; RaisePropertyChanged("cashierCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string counterAbb {
            get { return counterAbbField; }
            set { counterAbbField = value; RaisePropertyChanged("counterAbb"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string counterName {
            get { return counterNameField; }
            set { counterNameField = value; RaisePropertyChanged("counterName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string counterSapCode {
            get { return counterSapCodeField; }
            set { counterSapCodeField = value; RaisePropertyChanged("counterSapCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public System.DateTime createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified {
            get { return createdDateFieldSpecified; }
            set { createdDateFieldSpecified = value; RaisePropertyChanged("createdDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string orderName {
            get { return orderNameField; }
            set { orderNameField = value; RaisePropertyChanged("orderName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string orderNumber {
            get { return orderNumberField; }
            set { orderNumberField = value; RaisePropertyChanged("orderNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string orderType {
            get { return orderTypeField; }
            set { orderTypeField = value; RaisePropertyChanged("orderType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string poResquestNumber {
            get { return poResquestNumberField; }
            set { poResquestNumberField = value; RaisePropertyChanged("poResquestNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public int poStatus {
            get { return poStatusField; }
            set { poStatusField = value; RaisePropertyChanged("poStatus"); }
        }

        [System.Xml.Serialization.XmlElement("purchaseOrderDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 12)]
        public purchaseOrderDetailVO[] purchaseOrderDetailVOs {
            get { return purchaseOrderDetailVOsField; }
            set { purchaseOrderDetailVOsField = value; RaisePropertyChanged("purchaseOrderDetailVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public long purchaseOrderId {
            get { return purchaseOrderIdField; }
            set { purchaseOrderIdField = value; RaisePropertyChanged("purchaseOrderId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool purchaseOrderIdSpecified {
            get { return purchaseOrderIdFieldSpecified; }
            set { purchaseOrderIdFieldSpecified = value; RaisePropertyChanged("purchaseOrderIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string reasonCode {
            get { return reasonCodeField; }
            set { reasonCodeField = value; RaisePropertyChanged("reasonCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public decimal totalAmount {
            get { return totalAmountField; }
            set { totalAmountField = value; RaisePropertyChanged("totalAmount"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalAmountSpecified {
            get { return totalAmountFieldSpecified; }
            set { totalAmountFieldSpecified = value; RaisePropertyChanged("totalAmountSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public decimal totalOrderQuantity {
            get { return totalOrderQuantityField; }
            set { totalOrderQuantityField = value; RaisePropertyChanged("totalOrderQuantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalOrderQuantitySpecified {
            get { return totalOrderQuantityFieldSpecified; }
            set { totalOrderQuantityFieldSpecified = value; RaisePropertyChanged("totalOrderQuantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public decimal totalQty {
            get { return totalQtyField; }
            set { totalQtyField = value; RaisePropertyChanged("totalQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalQtySpecified {
            get { return totalQtyFieldSpecified; }
            set { totalQtyFieldSpecified = value; RaisePropertyChanged("totalQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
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

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class rationalVO : baseVO {
        private string counterCodeField;
        private long prelenishProgramIdField;
        private bool prelenishProgramIdFieldSpecified;
        private decimal rationalField;
        private bool rationalFieldSpecified;
        private long varianceIdField;
        private bool varianceIdFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public long prelenishProgramId {
            get { return prelenishProgramIdField; }
            set { prelenishProgramIdField = value; RaisePropertyChanged("prelenishProgramId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool prelenishProgramIdSpecified {
            get { return prelenishProgramIdFieldSpecified; }
            set { prelenishProgramIdFieldSpecified = value; RaisePropertyChanged("prelenishProgramIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal rational {
            get { return rationalField; }
            set { rationalField = value; RaisePropertyChanged("rational"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rationalSpecified {
            get { return rationalFieldSpecified; }
            set { rationalFieldSpecified = value; RaisePropertyChanged("rationalSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public long varianceId {
            get { return varianceIdField; }
            set { varianceIdField = value; RaisePropertyChanged("varianceId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool varianceIdSpecified {
            get { return varianceIdFieldSpecified; }
            set { varianceIdFieldSpecified = value; RaisePropertyChanged("varianceIdSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class replenishmentContentVO : baseVO {
        private ppItemVO[] ppItemVOsField;
        private string replenishInfoField;
        private replenishmentScheduleVO[] scheduleInfosField;

        [System.Xml.Serialization.XmlElement("ppItemVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public ppItemVO[] ppItemVOs {
            get { return ppItemVOsField; }
            set { ppItemVOsField = value; RaisePropertyChanged("ppItemVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string replenishInfo {
            get { return replenishInfoField; }
            set { replenishInfoField = value; RaisePropertyChanged("replenishInfo"); }
        }

        [System.Xml.Serialization.XmlElement("scheduleInfos", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public replenishmentScheduleVO[] scheduleInfos {
            get { return scheduleInfosField; }
            set { scheduleInfosField = value; RaisePropertyChanged("scheduleInfos"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class replenishmentProgramSCO : baseSCO {
        private searchTextVO brandCodeField;
        private searchTextVO programNameField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO programName {
            get { return programNameField; }
            set { programNameField = value; RaisePropertyChanged("programName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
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
    public partial class replenishmentScheduleVO : baseVO {
        private int dayField;
        private bool dayFieldSpecified;
        private int hourField;
        private string mailToField;
        private int minuteField;
        private int runTypeField;
        private int scheduleTypeField;
        private System.Nullable<long>[] varianceIdsField;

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
        public int hour {
            get { return hourField; }
            set { hourField = value; RaisePropertyChanged("hour"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string mailTo {
            get { return mailToField; }
            set { mailToField = value; RaisePropertyChanged("mailTo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int minute {
            get { return minuteField; }
            set { minuteField = value; RaisePropertyChanged("minute"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int runType {
            get { return runTypeField; }
            set { runTypeField = value; RaisePropertyChanged("runType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int scheduleType {
            get { return scheduleTypeField; }
            set { scheduleTypeField = value; RaisePropertyChanged("scheduleType"); }
        }

        [System.Xml.Serialization.XmlElement("varianceIds", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public System.Nullable<long>[] varianceIds {
            get { return varianceIdsField; }
            set { varianceIdsField = value; RaisePropertyChanged("varianceIds"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class scdVO : baseVO {
        private string codeField;
        private decimal valueField;
        private bool valueFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string code {
            get { return codeField; }
            set { codeField = value; RaisePropertyChanged("code"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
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
    public partial class sitVO : baseVO {
        private int maxDayField;
        private bool maxDayFieldSpecified;
        private int minDayField;
        private bool minDayFieldSpecified;
        private string productClassField;
        private string regionCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int maxDay {
            get { return maxDayField; }
            set { maxDayField = value; RaisePropertyChanged("maxDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxDaySpecified {
            get { return maxDayFieldSpecified; }
            set { maxDayFieldSpecified = value; RaisePropertyChanged("maxDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int minDay {
            get { return minDayField; }
            set { minDayField = value; RaisePropertyChanged("minDay"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool minDaySpecified {
            get { return minDayFieldSpecified; }
            set { minDayFieldSpecified = value; RaisePropertyChanged("minDaySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string productClass {
            get { return productClassField; }
            set { productClassField = value; RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string regionCode {
            get { return regionCodeField; }
            set { regionCodeField = value; RaisePropertyChanged("regionCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class specialRuleVO : baseVO {
        private bool isIncludeField;
        private bool isIncludeFieldSpecified;
        private decimal orderValueField;
        private bool orderValueFieldSpecified;
        private string[] productClassField;
        private string[] upcsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public bool isInclude {
            get { return isIncludeField; }
            set { isIncludeField = value; RaisePropertyChanged("isInclude"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool isIncludeSpecified {
            get { return isIncludeFieldSpecified; }
            set { isIncludeFieldSpecified = value; RaisePropertyChanged("isIncludeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal orderValue {
            get { return orderValueField; }
            set { orderValueField = value; RaisePropertyChanged("orderValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool orderValueSpecified {
            get { return orderValueFieldSpecified; }
            set { orderValueFieldSpecified = value; RaisePropertyChanged("orderValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("productClass", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string[] productClass {
            get { return productClassField; }
            set { productClassField = value; RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement("upcs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] upcs {
            get { return upcsField; }
            set { upcsField = value; RaisePropertyChanged("upcs"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class varianceExcludedItemVO : baseVO {
        private string counterCodeField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string upc {
            get { return upcField; }
            set { upcField = value; RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class varianceRuleVO : baseVO {
        private masterRuleVO masterRuleVOField;
        private specialRuleVO specialRuleVOField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public masterRuleVO masterRuleVO {
            get { return masterRuleVOField; }
            set { masterRuleVOField = value; RaisePropertyChanged("masterRuleVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public specialRuleVO specialRuleVO {
            get { return specialRuleVOField; }
            set { specialRuleVOField = value; RaisePropertyChanged("specialRuleVO"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class varianceSCO : baseSCO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class varianceVO : baseVO {
        private string[] brandCodesField;
        private string[] counterClassCodesField;
        private string[] counterCodesField;
        private string[] distributorCodesField;
        private varianceExcludedItemVO[] excludedItemVOsField;
        private string[] productBrandCodesField;
        private string[] regionCodesField;
        private varianceRuleVO ruleDataField;
        private bool sharedCounterFlagField;
        private int statusField;
        private long varianceIdField;
        private bool varianceIdFieldSpecified;
        private string varianceNameField;
        private int varianceTypeField;

        [System.Xml.Serialization.XmlElement("brandCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] brandCodes {
            get { return brandCodesField; }
            set { brandCodesField = value; RaisePropertyChanged("brandCodes"); }
        }

        [System.Xml.Serialization.XmlElement("counterClassCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] counterClassCodes {
            get { return counterClassCodesField; }
            set { counterClassCodesField = value; RaisePropertyChanged("counterClassCodes"); }
        }

        [System.Xml.Serialization.XmlElement("counterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string[] counterCodes {
            get { return counterCodesField; }
            set { counterCodesField = value; RaisePropertyChanged("counterCodes"); }
        }

        [System.Xml.Serialization.XmlElement("distributorCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] distributorCodes {
            get { return distributorCodesField; }
            set { distributorCodesField = value; RaisePropertyChanged("distributorCodes"); }
        }

        [System.Xml.Serialization.XmlElement("excludedItemVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public varianceExcludedItemVO[] excludedItemVOs {
            get { return excludedItemVOsField; }
            set { excludedItemVOsField = value; RaisePropertyChanged("excludedItemVOs"); }
        }

        [System.Xml.Serialization.XmlElement("productBrandCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public string[] productBrandCodes {
            get { return productBrandCodesField; }
            set { productBrandCodesField = value; RaisePropertyChanged("productBrandCodes"); }
        }

        [System.Xml.Serialization.XmlElement("regionCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public string[] regionCodes {
            get { return regionCodesField; }
            set { regionCodesField = value; RaisePropertyChanged("regionCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public varianceRuleVO ruleData {
            get { return ruleDataField; }
            set { ruleDataField = value; RaisePropertyChanged("ruleData"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public bool sharedCounterFlag {
            get { return sharedCounterFlagField; }
            set { sharedCounterFlagField = value; RaisePropertyChanged("sharedCounterFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public long varianceId {
            get { return varianceIdField; }
            set { varianceIdField = value; RaisePropertyChanged("varianceId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool varianceIdSpecified {
            get { return varianceIdFieldSpecified; }
            set { varianceIdFieldSpecified = value; RaisePropertyChanged("varianceIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string varianceName {
            get { return varianceNameField; }
            set { varianceNameField = value; RaisePropertyChanged("varianceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public int varianceType {
            get { return varianceTypeField; }
            set { varianceTypeField = value; RaisePropertyChanged("varianceType"); }
        }

        public long id {
            get { return this.varianceId; }
        }
    }
}

#pragma warning restore 1591
