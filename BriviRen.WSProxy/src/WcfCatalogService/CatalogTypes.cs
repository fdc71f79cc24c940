namespace BriviRen.WSProxy.WcfCatalogService {
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(errorImportVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemExternalInfoVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemIngredientVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemMappingVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemSubstitutionVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemTransactionVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(priceVO))]
    [System.Xml.Serialization.XmlInclude(typeof(reorderPointsVO))]
    [System.Xml.Serialization.XmlInclude(typeof(serviceDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(substitutionRequestVO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class baseVO : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(itemHistorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemSubstitutionSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(priceSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(substitutionRequestSCO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class baseSCO : System.ComponentModel.INotifyPropertyChanged {
        private string advancedSearchTextField;
        private int currentPageField;
        private bool deleteFlagField;
        private bool deleteFlagFieldSpecified;
        private int maxResultField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string advancedSearchText {
            get { return this.advancedSearchTextField; }
            set { this.advancedSearchTextField = value; this.RaisePropertyChanged("advancedSearchText"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int currentPage {
            get { return this.currentPageField; }
            set { this.currentPageField = value; this.RaisePropertyChanged("currentPage"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool deleteFlag {
            get { return this.deleteFlagField; }
            set { this.deleteFlagField = value; this.RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deleteFlagSpecified {
            get { return this.deleteFlagFieldSpecified; }
            set { this.deleteFlagFieldSpecified = value; this.RaisePropertyChanged("deleteFlagSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int maxResult {
            get { return this.maxResultField; }
            set { this.maxResultField = value; this.RaisePropertyChanged("maxResult"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class BusinessException : System.ComponentModel.INotifyPropertyChanged {
        private string errorCodeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string errorCode {
            get { return this.errorCodeField; }
            set { this.errorCodeField = value; this.RaisePropertyChanged("errorCode"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class dataFile : System.ComponentModel.INotifyPropertyChanged {
        private byte[] fileField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 0)]
        public byte[] file {
            get { return this.fileField; }
            set { this.fileField = value; this.RaisePropertyChanged("file"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchDateVO : System.ComponentModel.INotifyPropertyChanged {
        private System.DateTime geField;
        private bool geFieldSpecified;
        private System.DateTime leField;
        private bool leFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime ge {
            get { return this.geField; }
            set { this.geField = value; this.RaisePropertyChanged("ge"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool geSpecified {
            get { return this.geFieldSpecified; }
            set { this.geFieldSpecified = value; this.RaisePropertyChanged("geSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime le {
            get { return this.leField; }
            set { this.leField = value; this.RaisePropertyChanged("le"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool leSpecified {
            get { return this.leFieldSpecified; }
            set { this.leFieldSpecified = value; this.RaisePropertyChanged("leSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchNumberVO : System.ComponentModel.INotifyPropertyChanged {
        private System.Nullable<double>[] inField;

        [System.Xml.Serialization.XmlElement("in", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public System.Nullable<double>[] @in {
            get { return this.inField; }
            set { this.inField = value; this.RaisePropertyChanged("in"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchTextVO : System.ComponentModel.INotifyPropertyChanged {
        private string eqField;
        private string[] inField;
        private string likeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string eq {
            get { return this.eqField; }
            set { this.eqField = value; this.RaisePropertyChanged("eq"); }
        }

        [System.Xml.Serialization.XmlElement("in", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] @in {
            get { return this.inField; }
            set { this.inField = value; this.RaisePropertyChanged("in"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string like {
            get { return this.likeField; }
            set { this.likeField = value; this.RaisePropertyChanged("like"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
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
            get { return this.errorCodeField; }
            set { this.errorCodeField = value; this.RaisePropertyChanged("errorCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string fieldName {
            get { return this.fieldNameField; }
            set { this.fieldNameField = value; this.RaisePropertyChanged("fieldName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int lineNumber {
            get { return this.lineNumberField; }
            set { this.lineNumberField = value; this.RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string sheet {
            get { return this.sheetField; }
            set { this.sheetField = value; this.RaisePropertyChanged("sheet"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("value"); }
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(itemDetailVO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemVO : baseVO {
        private string abcIndicatorField;
        private string axeCodeField;
        private System.DateTime barcodeReprintDateField;
        private bool barcodeReprintDateFieldSpecified;
        private bool barcodeReprintFlagField;
        private string baseSellOutGroupField;
        private string baseUomField;
        private string brandCodeField;
        private string categoryCodeField;
        private string countryOrgField;
        private decimal defaultMaxQtyField;
        private bool defaultMaxQtyFieldSpecified;
        private decimal defaultMinQtyField;
        private bool defaultMinQtyFieldSpecified;
        private bool deleteFlagField;
        private string descriptionField;
        private string elredexCodeField;
        private string franchiseCodeField;
        private string functionCodeField;
        private string imagePath1Field;
        private string imagePath2Field;
        private string imagePath3Field;
        private long itemIdField;
        private bool itemIdFieldSpecified;
        private itemIngredientVO[] itemIngredientVOsField;
        private string itemNameEnField;
        private string itemNameVnField;
        private string itemStatusField;
        private int itemTypeField;
        private bool itemTypeFieldSpecified;
        private System.DateTime lastExportDateField;
        private bool lastExportDateFieldSpecified;
        private string materialTypeField;
        private string noteField;
        private string nuanceCodeField;
        private string productClassField;
        private string referenceCodeField;
        private reorderPointsVO[] reorderPointVOsField;
        private serviceDetailVO[] serviceDetailVOsField;
        private string skuField;
        private string subAxeCodeField;
        private string subFranchiseCodeField;
        private string upcField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;
        private decimal volumeField;
        private bool volumeFieldSpecified;
        private string volumeUnitField;
        private decimal weightField;
        private bool weightFieldSpecified;
        private string weightUnitField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string abcIndicator {
            get { return this.abcIndicatorField; }
            set { this.abcIndicatorField = value; this.RaisePropertyChanged("abcIndicator"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string axeCode {
            get { return this.axeCodeField; }
            set { this.axeCodeField = value; this.RaisePropertyChanged("axeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime barcodeReprintDate {
            get { return this.barcodeReprintDateField; }
            set { this.barcodeReprintDateField = value; this.RaisePropertyChanged("barcodeReprintDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool barcodeReprintDateSpecified {
            get { return this.barcodeReprintDateFieldSpecified; }
            set { this.barcodeReprintDateFieldSpecified = value; this.RaisePropertyChanged("barcodeReprintDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool barcodeReprintFlag {
            get { return this.barcodeReprintFlagField; }
            set { this.barcodeReprintFlagField = value; this.RaisePropertyChanged("barcodeReprintFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string baseSellOutGroup {
            get { return this.baseSellOutGroupField; }
            set { this.baseSellOutGroupField = value; this.RaisePropertyChanged("baseSellOutGroup"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string baseUom {
            get { return this.baseUomField; }
            set { this.baseUomField = value; this.RaisePropertyChanged("baseUom"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string brandCode {
            get { return this.brandCodeField; }
            set { this.brandCodeField = value; this.RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string categoryCode {
            get { return this.categoryCodeField; }
            set { this.categoryCodeField = value; this.RaisePropertyChanged("categoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string countryOrg {
            get { return this.countryOrgField; }
            set { this.countryOrgField = value; this.RaisePropertyChanged("countryOrg"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public decimal defaultMaxQty {
            get { return this.defaultMaxQtyField; }
            set { this.defaultMaxQtyField = value; this.RaisePropertyChanged("defaultMaxQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool defaultMaxQtySpecified {
            get { return this.defaultMaxQtyFieldSpecified; }
            set { this.defaultMaxQtyFieldSpecified = value; this.RaisePropertyChanged("defaultMaxQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal defaultMinQty {
            get { return this.defaultMinQtyField; }
            set { this.defaultMinQtyField = value; this.RaisePropertyChanged("defaultMinQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool defaultMinQtySpecified {
            get { return this.defaultMinQtyFieldSpecified; }
            set { this.defaultMinQtyFieldSpecified = value; this.RaisePropertyChanged("defaultMinQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public bool deleteFlag {
            get { return this.deleteFlagField; }
            set { this.deleteFlagField = value; this.RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string elredexCode {
            get { return this.elredexCodeField; }
            set { this.elredexCodeField = value; this.RaisePropertyChanged("elredexCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string franchiseCode {
            get { return this.franchiseCodeField; }
            set { this.franchiseCodeField = value; this.RaisePropertyChanged("franchiseCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string functionCode {
            get { return this.functionCodeField; }
            set { this.functionCodeField = value; this.RaisePropertyChanged("functionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string imagePath1 {
            get { return this.imagePath1Field; }
            set { this.imagePath1Field = value; this.RaisePropertyChanged("imagePath1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string imagePath2 {
            get { return this.imagePath2Field; }
            set { this.imagePath2Field = value; this.RaisePropertyChanged("imagePath2"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string imagePath3 {
            get { return this.imagePath3Field; }
            set { this.imagePath3Field = value; this.RaisePropertyChanged("imagePath3"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public long itemId {
            get { return this.itemIdField; }
            set { this.itemIdField = value; this.RaisePropertyChanged("itemId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemIdSpecified {
            get { return this.itemIdFieldSpecified; }
            set { this.itemIdFieldSpecified = value; this.RaisePropertyChanged("itemIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("itemIngredientVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 20)]
        public itemIngredientVO[] itemIngredientVOs {
            get { return this.itemIngredientVOsField; }
            set { this.itemIngredientVOsField = value; this.RaisePropertyChanged("itemIngredientVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string itemNameEn {
            get { return this.itemNameEnField; }
            set { this.itemNameEnField = value; this.RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string itemNameVn {
            get { return this.itemNameVnField; }
            set { this.itemNameVnField = value; this.RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string itemStatus {
            get { return this.itemStatusField; }
            set { this.itemStatusField = value; this.RaisePropertyChanged("itemStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public int itemType {
            get { return this.itemTypeField; }
            set { this.itemTypeField = value; this.RaisePropertyChanged("itemType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemTypeSpecified {
            get { return this.itemTypeFieldSpecified; }
            set { this.itemTypeFieldSpecified = value; this.RaisePropertyChanged("itemTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public System.DateTime lastExportDate {
            get { return this.lastExportDateField; }
            set { this.lastExportDateField = value; this.RaisePropertyChanged("lastExportDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool lastExportDateSpecified {
            get { return this.lastExportDateFieldSpecified; }
            set { this.lastExportDateFieldSpecified = value; this.RaisePropertyChanged("lastExportDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string materialType {
            get { return this.materialTypeField; }
            set { this.materialTypeField = value; this.RaisePropertyChanged("materialType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string note {
            get { return this.noteField; }
            set { this.noteField = value; this.RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string nuanceCode {
            get { return this.nuanceCodeField; }
            set { this.nuanceCodeField = value; this.RaisePropertyChanged("nuanceCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public string productClass {
            get { return this.productClassField; }
            set { this.productClassField = value; this.RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 30)]
        public string referenceCode {
            get { return this.referenceCodeField; }
            set { this.referenceCodeField = value; this.RaisePropertyChanged("referenceCode"); }
        }

        [System.Xml.Serialization.XmlElement("reorderPointVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 31)]
        public reorderPointsVO[] reorderPointVOs {
            get { return this.reorderPointVOsField; }
            set { this.reorderPointVOsField = value; this.RaisePropertyChanged("reorderPointVOs"); }
        }

        [System.Xml.Serialization.XmlElement("serviceDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 32)]
        public serviceDetailVO[] serviceDetailVOs {
            get { return this.serviceDetailVOsField; }
            set { this.serviceDetailVOsField = value; this.RaisePropertyChanged("serviceDetailVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public string subAxeCode {
            get { return this.subAxeCodeField; }
            set { this.subAxeCodeField = value; this.RaisePropertyChanged("subAxeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public string subFranchiseCode {
            get { return this.subFranchiseCodeField; }
            set { this.subFranchiseCodeField = value; this.RaisePropertyChanged("subFranchiseCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public string upc {
            get { return this.upcField; }
            set { this.upcField = value; this.RaisePropertyChanged("upc"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public System.DateTime updateDate {
            get { return this.updateDateField; }
            set { this.updateDateField = value; this.RaisePropertyChanged("updateDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified {
            get { return this.updateDateFieldSpecified; }
            set { this.updateDateFieldSpecified = value; this.RaisePropertyChanged("updateDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public decimal volume {
            get { return this.volumeField; }
            set { this.volumeField = value; this.RaisePropertyChanged("volume"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool volumeSpecified {
            get { return this.volumeFieldSpecified; }
            set { this.volumeFieldSpecified = value; this.RaisePropertyChanged("volumeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 39)]
        public string volumeUnit {
            get { return this.volumeUnitField; }
            set { this.volumeUnitField = value; this.RaisePropertyChanged("volumeUnit"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 40)]
        public decimal weight {
            get { return this.weightField; }
            set { this.weightField = value; this.RaisePropertyChanged("weight"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool weightSpecified {
            get { return this.weightFieldSpecified; }
            set { this.weightFieldSpecified = value; this.RaisePropertyChanged("weightSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 41)]
        public string weightUnit {
            get { return this.weightUnitField; }
            set { this.weightUnitField = value; this.RaisePropertyChanged("weightUnit"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemDetailVO : itemVO {
        private string axeDescriptionField;
        private string baseUomDescriptionField;
        private string brandDescriptionField;
        private string categoryDescriptionField;
        private priceVO currentPriceField;
        private string franchiseDescriptionField;
        private string functionDescriptionField;
        private string mktFranchiseField;
        private string mktProductGroupField;
        private string mktSubFranchiseField;
        private string nuanceDescriptionField;
        private string referenceDescriptionField;
        private string statusDescriptionField;
        private string subAxeDescriptionField;
        private string subBrandDescriptionField;
        private string subFranchiseDescriptionField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string axeDescription {
            get { return this.axeDescriptionField; }
            set { this.axeDescriptionField = value; this.RaisePropertyChanged("axeDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string baseUomDescription {
            get { return this.baseUomDescriptionField; }
            set { this.baseUomDescriptionField = value; this.RaisePropertyChanged("baseUomDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string brandDescription {
            get { return this.brandDescriptionField; }
            set { this.brandDescriptionField = value; this.RaisePropertyChanged("brandDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string categoryDescription {
            get { return this.categoryDescriptionField; }
            set { this.categoryDescriptionField = value; this.RaisePropertyChanged("categoryDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public priceVO currentPrice {
            get { return this.currentPriceField; }
            set { this.currentPriceField = value; this.RaisePropertyChanged("currentPrice"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string franchiseDescription {
            get { return this.franchiseDescriptionField; }
            set { this.franchiseDescriptionField = value; this.RaisePropertyChanged("franchiseDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string functionDescription {
            get { return this.functionDescriptionField; }
            set { this.functionDescriptionField = value; this.RaisePropertyChanged("functionDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string mktFranchise {
            get { return this.mktFranchiseField; }
            set { this.mktFranchiseField = value; this.RaisePropertyChanged("mktFranchise"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string mktProductGroup {
            get { return this.mktProductGroupField; }
            set { this.mktProductGroupField = value; this.RaisePropertyChanged("mktProductGroup"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string mktSubFranchise {
            get { return this.mktSubFranchiseField; }
            set { this.mktSubFranchiseField = value; this.RaisePropertyChanged("mktSubFranchise"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string nuanceDescription {
            get { return this.nuanceDescriptionField; }
            set { this.nuanceDescriptionField = value; this.RaisePropertyChanged("nuanceDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string referenceDescription {
            get { return this.referenceDescriptionField; }
            set { this.referenceDescriptionField = value; this.RaisePropertyChanged("referenceDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string statusDescription {
            get { return this.statusDescriptionField; }
            set { this.statusDescriptionField = value; this.RaisePropertyChanged("statusDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string subAxeDescription {
            get { return this.subAxeDescriptionField; }
            set { this.subAxeDescriptionField = value; this.RaisePropertyChanged("subAxeDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string subBrandDescription {
            get { return this.subBrandDescriptionField; }
            set { this.subBrandDescriptionField = value; this.RaisePropertyChanged("subBrandDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string subFranchiseDescription {
            get { return this.subFranchiseDescriptionField; }
            set { this.subFranchiseDescriptionField = value; this.RaisePropertyChanged("subFranchiseDescription"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemExternalInfoVO : baseVO {
        private string baseSellOutGroupField;
        private string descriptionField;
        private string franchiseField;
        private int lineNumberField;
        private string productClassField;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string baseSellOutGroup {
            get { return this.baseSellOutGroupField; }
            set { this.baseSellOutGroupField = value; this.RaisePropertyChanged("baseSellOutGroup"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string franchise {
            get { return this.franchiseField; }
            set { this.franchiseField = value; this.RaisePropertyChanged("franchise"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int lineNumber {
            get { return this.lineNumberField; }
            set { this.lineNumberField = value; this.RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string productClass {
            get { return this.productClassField; }
            set { this.productClassField = value; this.RaisePropertyChanged("productClass"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemHistoryVO : baseVO {
        private itemTransactionVO[] transactionListField;

        [System.Xml.Serialization.XmlElement("transactionList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public itemTransactionVO[] transactionList {
            get { return this.transactionListField; }
            set { this.transactionListField = value; this.RaisePropertyChanged("transactionList"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemTransactionVO : baseVO {
        private int typeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int type {
            get { return this.typeField; }
            set { this.typeField = value; this.RaisePropertyChanged("type"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemIngredientVO : baseVO {
        private string allergiesCodeField;
        private string ingredientCodeField;
        private long itemIngredientIdField;
        private bool itemIngredientIdFieldSpecified;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private string unitField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string allergiesCode {
            get { return this.allergiesCodeField; }
            set { this.allergiesCodeField = value; this.RaisePropertyChanged("allergiesCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string ingredientCode {
            get { return this.ingredientCodeField; }
            set { this.ingredientCodeField = value; this.RaisePropertyChanged("ingredientCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long itemIngredientId {
            get { return this.itemIngredientIdField; }
            set { this.itemIngredientIdField = value; this.RaisePropertyChanged("itemIngredientId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemIngredientIdSpecified {
            get { return this.itemIngredientIdFieldSpecified; }
            set { this.itemIngredientIdFieldSpecified = value; this.RaisePropertyChanged("itemIngredientIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified {
            get { return this.quantityFieldSpecified; }
            set { this.quantityFieldSpecified = value; this.RaisePropertyChanged("quantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string unit {
            get { return this.unitField; }
            set { this.unitField = value; this.RaisePropertyChanged("unit"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemMappingVO : baseVO {
        private string customerCodeField;
        private string descriptionField;
        private string distributorCodeField;
        private string distributorNameField;
        private int lineNumberField;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string customerCode {
            get { return this.customerCodeField; }
            set { this.customerCodeField = value; this.RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string distributorCode {
            get { return this.distributorCodeField; }
            set { this.distributorCodeField = value; this.RaisePropertyChanged("distributorCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string distributorName {
            get { return this.distributorNameField; }
            set { this.distributorNameField = value; this.RaisePropertyChanged("distributorName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int lineNumber {
            get { return this.lineNumberField; }
            set { this.lineNumberField = value; this.RaisePropertyChanged("lineNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string upc {
            get { return this.upcField; }
            set { this.upcField = value; this.RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemSubstitutionVO : baseVO {
        private bool deleteFlagField;
        private string itemNameField;
        private long itemSubstitutionIdField;
        private bool itemSubstitutionIdFieldSpecified;
        private string skuField;
        private int sortOrderField;
        private int statusField;
        private string statusNameField;
        private string substitutionItemNameField;
        private string substitutionSkuField;
        private System.DateTime validFromField;
        private bool validFromFieldSpecified;
        private System.DateTime validToField;
        private bool validToFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public bool deleteFlag {
            get { return this.deleteFlagField; }
            set { this.deleteFlagField = value; this.RaisePropertyChanged("deleteFlag"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string itemName {
            get { return this.itemNameField; }
            set { this.itemNameField = value; this.RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long itemSubstitutionId {
            get { return this.itemSubstitutionIdField; }
            set { this.itemSubstitutionIdField = value; this.RaisePropertyChanged("itemSubstitutionId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemSubstitutionIdSpecified {
            get { return this.itemSubstitutionIdFieldSpecified; }
            set { this.itemSubstitutionIdFieldSpecified = value; this.RaisePropertyChanged("itemSubstitutionIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int sortOrder {
            get { return this.sortOrderField; }
            set { this.sortOrderField = value; this.RaisePropertyChanged("sortOrder"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string statusName {
            get { return this.statusNameField; }
            set { this.statusNameField = value; this.RaisePropertyChanged("statusName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string substitutionItemName {
            get { return this.substitutionItemNameField; }
            set { this.substitutionItemNameField = value; this.RaisePropertyChanged("substitutionItemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string substitutionSku {
            get { return this.substitutionSkuField; }
            set { this.substitutionSkuField = value; this.RaisePropertyChanged("substitutionSku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public System.DateTime validFrom {
            get { return this.validFromField; }
            set { this.validFromField = value; this.RaisePropertyChanged("validFrom"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validFromSpecified {
            get { return this.validFromFieldSpecified; }
            set { this.validFromFieldSpecified = value; this.RaisePropertyChanged("validFromSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public System.DateTime validTo {
            get { return this.validToField; }
            set { this.validToField = value; this.RaisePropertyChanged("validTo"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validToSpecified {
            get { return this.validToFieldSpecified; }
            set { this.validToFieldSpecified = value; this.RaisePropertyChanged("validToSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class priceVO : baseVO {
        private System.DateTime endDateField;
        private bool endDateFieldSpecified;
        private string noteField;
        private decimal priceField;
        private bool priceFieldSpecified;
        private long priceIdField;
        private bool priceIdFieldSpecified;
        private string skuField;
        private System.DateTime startDateField;
        private bool startDateFieldSpecified;
        private string upcField;
        private System.DateTime updateDateField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime endDate {
            get { return this.endDateField; }
            set { this.endDateField = value; this.RaisePropertyChanged("endDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool endDateSpecified {
            get { return this.endDateFieldSpecified; }
            set { this.endDateFieldSpecified = value; this.RaisePropertyChanged("endDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string note {
            get { return this.noteField; }
            set { this.noteField = value; this.RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal price {
            get { return this.priceField; }
            set { this.priceField = value; this.RaisePropertyChanged("price"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified {
            get { return this.priceFieldSpecified; }
            set { this.priceFieldSpecified = value; this.RaisePropertyChanged("priceSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public long priceId {
            get { return this.priceIdField; }
            set { this.priceIdField = value; this.RaisePropertyChanged("priceId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceIdSpecified {
            get { return this.priceIdFieldSpecified; }
            set { this.priceIdFieldSpecified = value; this.RaisePropertyChanged("priceIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public System.DateTime startDate {
            get { return this.startDateField; }
            set { this.startDateField = value; this.RaisePropertyChanged("startDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool startDateSpecified {
            get { return this.startDateFieldSpecified; }
            set { this.startDateFieldSpecified = value; this.RaisePropertyChanged("startDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string upc {
            get { return this.upcField; }
            set { this.upcField = value; this.RaisePropertyChanged("upc"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public System.DateTime updateDate {
            get { return this.updateDateField; }
            set { this.updateDateField = value; this.RaisePropertyChanged("updateDate"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class reorderPointsVO : baseVO {
        private string counterCodeField;
        private int inventoryIdField;
        private decimal maxStockQtyField;
        private bool maxStockQtyFieldSpecified;
        private decimal merStockQtyField;
        private bool merStockQtyFieldSpecified;
        private decimal minStockQtyField;
        private bool minStockQtyFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string counterCode {
            get { return this.counterCodeField; }
            set { this.counterCodeField = value; this.RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int inventoryId {
            get { return this.inventoryIdField; }
            set { this.inventoryIdField = value; this.RaisePropertyChanged("inventoryId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal maxStockQty {
            get { return this.maxStockQtyField; }
            set { this.maxStockQtyField = value; this.RaisePropertyChanged("maxStockQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxStockQtySpecified {
            get { return this.maxStockQtyFieldSpecified; }
            set { this.maxStockQtyFieldSpecified = value; this.RaisePropertyChanged("maxStockQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal merStockQty {
            get { return this.merStockQtyField; }
            set { this.merStockQtyField = value; this.RaisePropertyChanged("merStockQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool merStockQtySpecified {
            get { return this.merStockQtyFieldSpecified; }
            set { this.merStockQtyFieldSpecified = value; this.RaisePropertyChanged("merStockQtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public decimal minStockQty {
            get { return this.minStockQtyField; }
            set { this.minStockQtyField = value; this.RaisePropertyChanged("minStockQty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool minStockQtySpecified {
            get { return this.minStockQtyFieldSpecified; }
            set { this.minStockQtyFieldSpecified = value; this.RaisePropertyChanged("minStockQtySpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class serviceDetailVO : baseVO {
        private itemDetailVO itemVOField;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private long serviceDetailIdField;
        private bool serviceDetailIdFieldSpecified;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public itemDetailVO itemVO {
            get { return this.itemVOField; }
            set { this.itemVOField = value; this.RaisePropertyChanged("itemVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal quantity {
            get { return this.quantityField; }
            set { this.quantityField = value; this.RaisePropertyChanged("quantity"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified {
            get { return this.quantityFieldSpecified; }
            set { this.quantityFieldSpecified = value; this.RaisePropertyChanged("quantitySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public long serviceDetailId {
            get { return this.serviceDetailIdField; }
            set { this.serviceDetailIdField = value; this.RaisePropertyChanged("serviceDetailId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool serviceDetailIdSpecified {
            get { return this.serviceDetailIdFieldSpecified; }
            set { this.serviceDetailIdFieldSpecified = value; this.RaisePropertyChanged("serviceDetailIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class substitutionRequestVO : baseVO {
        private string createdByField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private itemSubstitutionVO[] itemSubstitutionVOsField;
        private string requestNumberField;
        private int requestStatusField;
        private long substitutionRequestIdField;
        private bool substitutionRequestIdFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string createdBy {
            get { return this.createdByField; }
            set { this.createdByField = value; this.RaisePropertyChanged("createdBy"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime createdDate {
            get { return this.createdDateField; }
            set { this.createdDateField = value; this.RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified {
            get { return this.createdDateFieldSpecified; }
            set { this.createdDateFieldSpecified = value; this.RaisePropertyChanged("createdDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("itemSubstitutionVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public itemSubstitutionVO[] itemSubstitutionVOs {
            get { return this.itemSubstitutionVOsField; }
            set { this.itemSubstitutionVOsField = value; this.RaisePropertyChanged("itemSubstitutionVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string requestNumber {
            get { return this.requestNumberField; }
            set { this.requestNumberField = value; this.RaisePropertyChanged("requestNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int requestStatus {
            get { return this.requestStatusField; }
            set { this.requestStatusField = value; this.RaisePropertyChanged("requestStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public long substitutionRequestId {
            get { return this.substitutionRequestIdField; }
            set { this.substitutionRequestIdField = value; this.RaisePropertyChanged("substitutionRequestId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool substitutionRequestIdSpecified {
            get { return this.substitutionRequestIdFieldSpecified; }
            set { this.substitutionRequestIdFieldSpecified = value; this.RaisePropertyChanged("substitutionRequestIdSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemHistorySCO : baseSCO {
        private searchDateVO dateField;
        private searchTextVO fromInvField;
        private string skuField;
        private searchTextVO toInvField;
        private searchNumberVO transactionTypeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO date {
            get { return this.dateField; }
            set { this.dateField = value; this.RaisePropertyChanged("date"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO fromInv {
            get { return this.fromInvField; }
            set { this.fromInvField = value; this.RaisePropertyChanged("fromInv"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO toInv {
            get { return this.toInvField; }
            set { this.toInvField = value; this.RaisePropertyChanged("toInv"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchNumberVO transactionType {
            get { return this.transactionTypeField; }
            set { this.transactionTypeField = value; this.RaisePropertyChanged("transactionType"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemSCO : baseSCO {
        private searchTextVO axeCodeField;
        private searchTextVO axeNameField;
        private searchTextVO brandCodeField;
        private searchTextVO brandNameField;
        private searchTextVO categoryCodeField;
        private searchTextVO categoryNameField;
        private searchTextVO franchiseCodeField;
        private searchTextVO franchiseNameField;
        private searchTextVO functionCodeField;
        private searchTextVO functionNameField;
        private searchTextVO itemNameField;
        private searchTextVO itemNameVNField;
        private searchTextVO itemStatusField;
        private int itemTypeField;
        private bool itemTypeFieldSpecified;
        private searchNumberVO itemTypeVOField;
        private searchTextVO materialTypeField;
        private searchTextVO nuanceCodeField;
        private searchTextVO nuanceNameField;
        private searchTextVO referenceCodeField;
        private searchTextVO skuField;
        private searchTextVO subAxeCodeField;
        private searchTextVO subFranchiseCodeField;
        private searchTextVO subFranchiseNameField;
        private searchTextVO upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO axeCode {
            get { return this.axeCodeField; }
            set { this.axeCodeField = value; this.RaisePropertyChanged("axeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO axeName {
            get { return this.axeNameField; }
            set { this.axeNameField = value; this.RaisePropertyChanged("axeName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO brandCode {
            get { return this.brandCodeField; }
            set { this.brandCodeField = value; this.RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO brandName {
            get { return this.brandNameField; }
            set { this.brandNameField = value; this.RaisePropertyChanged("brandName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO categoryCode {
            get { return this.categoryCodeField; }
            set { this.categoryCodeField = value; this.RaisePropertyChanged("categoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO categoryName {
            get { return this.categoryNameField; }
            set { this.categoryNameField = value; this.RaisePropertyChanged("categoryName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchTextVO franchiseCode {
            get { return this.franchiseCodeField; }
            set { this.franchiseCodeField = value; this.RaisePropertyChanged("franchiseCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO franchiseName {
            get { return this.franchiseNameField; }
            set { this.franchiseNameField = value; this.RaisePropertyChanged("franchiseName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchTextVO functionCode {
            get { return this.functionCodeField; }
            set { this.functionCodeField = value; this.RaisePropertyChanged("functionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public searchTextVO functionName {
            get { return this.functionNameField; }
            set { this.functionNameField = value; this.RaisePropertyChanged("functionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public searchTextVO itemName {
            get { return this.itemNameField; }
            set { this.itemNameField = value; this.RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public searchTextVO itemNameVN {
            get { return this.itemNameVNField; }
            set { this.itemNameVNField = value; this.RaisePropertyChanged("itemNameVN"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public searchTextVO itemStatus {
            get { return this.itemStatusField; }
            set { this.itemStatusField = value; this.RaisePropertyChanged("itemStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public int itemType {
            get { return this.itemTypeField; }
            set { this.itemTypeField = value; this.RaisePropertyChanged("itemType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemTypeSpecified {
            get { return this.itemTypeFieldSpecified; }
            set { this.itemTypeFieldSpecified = value; this.RaisePropertyChanged("itemTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public searchNumberVO itemTypeVO {
            get { return this.itemTypeVOField; }
            set { this.itemTypeVOField = value; this.RaisePropertyChanged("itemTypeVO"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public searchTextVO materialType {
            get { return this.materialTypeField; }
            set { this.materialTypeField = value; this.RaisePropertyChanged("materialType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public searchTextVO nuanceCode {
            get { return this.nuanceCodeField; }
            set { this.nuanceCodeField = value; this.RaisePropertyChanged("nuanceCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public searchTextVO nuanceName {
            get { return this.nuanceNameField; }
            set { this.nuanceNameField = value; this.RaisePropertyChanged("nuanceName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public searchTextVO referenceCode {
            get { return this.referenceCodeField; }
            set { this.referenceCodeField = value; this.RaisePropertyChanged("referenceCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public searchTextVO sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public searchTextVO subAxeCode {
            get { return this.subAxeCodeField; }
            set { this.subAxeCodeField = value; this.RaisePropertyChanged("subAxeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public searchTextVO subFranchiseCode {
            get { return this.subFranchiseCodeField; }
            set { this.subFranchiseCodeField = value; this.RaisePropertyChanged("subFranchiseCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public searchTextVO subFranchiseName {
            get { return this.subFranchiseNameField; }
            set { this.subFranchiseNameField = value; this.RaisePropertyChanged("subFranchiseName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public searchTextVO upc {
            get { return this.upcField; }
            set { this.upcField = value; this.RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemSubstitutionSCO : baseSCO {
        private searchTextVO itemNameField;
        private searchTextVO skuField;
        private searchNumberVO statusField;
        private searchTextVO substitutionNameField;
        private searchTextVO substitutionSkuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO itemName {
            get { return this.itemNameField; }
            set { this.itemNameField = value; this.RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchNumberVO status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO substitutionName {
            get { return this.substitutionNameField; }
            set { this.substitutionNameField = value; this.RaisePropertyChanged("substitutionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO substitutionSku {
            get { return this.substitutionSkuField; }
            set { this.substitutionSkuField = value; this.RaisePropertyChanged("substitutionSku"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class priceSCO : baseSCO {
        private searchTextVO skuField;
        private searchTextVO upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO upc {
            get { return this.upcField; }
            set { this.upcField = value; this.RaisePropertyChanged("upc"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class substitutionRequestSCO : baseSCO {
        private searchDateVO createDateField;
        private searchTextVO itemNameField;
        private searchTextVO requestNumberField;
        private searchTextVO skuField;
        private searchNumberVO statusField;
        private searchTextVO substitutionNameField;
        private searchTextVO substitutionSkuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO createDate {
            get { return this.createDateField; }
            set { this.createDateField = value; this.RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO itemName {
            get { return this.itemNameField; }
            set { this.itemNameField = value; this.RaisePropertyChanged("itemName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO requestNumber {
            get { return this.requestNumberField; }
            set { this.requestNumberField = value; this.RaisePropertyChanged("requestNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO sku {
            get { return this.skuField; }
            set { this.skuField = value; this.RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchNumberVO status {
            get { return this.statusField; }
            set { this.statusField = value; this.RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO substitutionName {
            get { return this.substitutionNameField; }
            set { this.substitutionNameField = value; this.RaisePropertyChanged("substitutionName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchTextVO substitutionSku {
            get { return this.substitutionSkuField; }
            set { this.substitutionSkuField = value; this.RaisePropertyChanged("substitutionSku"); }
        }
    }
}
