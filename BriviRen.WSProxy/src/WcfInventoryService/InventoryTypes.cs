namespace BriviRen.WSProxy.WcfInventoryService
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(adjustStockVO))]
    [System.Xml.Serialization.XmlInclude(typeof(approvalVO))]
    [System.Xml.Serialization.XmlInclude(typeof(counterVO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventoryCheckItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventoryCheckVO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemIngredientVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(priceVO))]
    [System.Xml.Serialization.XmlInclude(typeof(reorderPointsVO))]
    [System.Xml.Serialization.XmlInclude(typeof(returnRequestDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(returnRequestVO))]
    [System.Xml.Serialization.XmlInclude(typeof(serviceDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(stockItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transactionVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferItemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferNoteVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferRequestVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferVO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class baseVO : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(inventoryCheckItemSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventoryCheckSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(inventorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(returnOrderSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(returnRequestSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(stockItemSCO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferHistorySCO))]
    [System.Xml.Serialization.XmlInclude(typeof(transferRequestSCO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class baseSCO : System.ComponentModel.INotifyPropertyChanged
    {
        private string advancedSearchTextField;
        private string channelField;
        private int currentPageField;
        private bool deleteFlagField;
        private bool deleteFlagFieldSpecified;
        private int maxResultField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string advancedSearchText
        {
            get { return this.advancedSearchTextField; }
            set
            {
                this.advancedSearchTextField = value;
                this.RaisePropertyChanged("advancedSearchText");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string channel
        {
            get { return this.channelField; }
            set
            {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int currentPage
        {
            get { return this.currentPageField; }
            set
            {
                this.currentPageField = value;
                this.RaisePropertyChanged("currentPage");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool deleteFlag
        {
            get { return this.deleteFlagField; }
            set
            {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool deleteFlagSpecified
        {
            get { return this.deleteFlagFieldSpecified; }
            set
            {
                this.deleteFlagFieldSpecified = value;
                this.RaisePropertyChanged("deleteFlagSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public int maxResult
        {
            get { return this.maxResultField; }
            set
            {
                this.maxResultField = value;
                this.RaisePropertyChanged("maxResult");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class BusinessException : System.ComponentModel.INotifyPropertyChanged
    {
        private string errorCodeField;
        private object[] paramsField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string errorCode
        {
            get { return this.errorCodeField; }
            set
            {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
            }
        }

        [System.Xml.Serialization.XmlElement("params", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public object[] @params
        {
            get { return this.paramsField; }
            set
            {
                this.paramsField = value;
                this.RaisePropertyChanged("params");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class dataFile : System.ComponentModel.INotifyPropertyChanged
    {
        private string extensionField;
        private byte[] fileField;
        private string fileNameField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string extension
        {
            get { return this.extensionField; }
            set
            {
                this.extensionField = value;
                this.RaisePropertyChanged("extension");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
        public byte[] file
        {
            get { return this.fileField; }
            set
            {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string fileName
        {
            get { return this.fileNameField; }
            set
            {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class searchDateVO : System.ComponentModel.INotifyPropertyChanged
    {
        private System.DateTime eqField;
        private bool eqFieldSpecified;
        private System.DateTime geField;
        private bool geFieldSpecified;
        private System.DateTime leField;
        private bool leFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime eq
        {
            get { return this.eqField; }
            set
            {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eqSpecified
        {
            get { return this.eqFieldSpecified; }
            set
            {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime ge
        {
            get { return this.geField; }
            set
            {
                this.geField = value;
                this.RaisePropertyChanged("ge");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool geSpecified
        {
            get { return this.geFieldSpecified; }
            set
            {
                this.geFieldSpecified = value;
                this.RaisePropertyChanged("geSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime le
        {
            get { return this.leField; }
            set
            {
                this.leField = value;
                this.RaisePropertyChanged("le");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool leSpecified
        {
            get { return this.leFieldSpecified; }
            set
            {
                this.leFieldSpecified = value;
                this.RaisePropertyChanged("leSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class searchNumberVO : System.ComponentModel.INotifyPropertyChanged
    {
        private double eqField;
        private bool eqFieldSpecified;
        private double gtField;
        private bool gtFieldSpecified;
        private double ltField;
        private bool ltFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public double eq
        {
            get { return this.eqField; }
            set
            {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eqSpecified
        {
            get { return this.eqFieldSpecified; }
            set
            {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public double gt
        {
            get { return this.gtField; }
            set
            {
                this.gtField = value;
                this.RaisePropertyChanged("gt");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool gtSpecified
        {
            get { return this.gtFieldSpecified; }
            set
            {
                this.gtFieldSpecified = value;
                this.RaisePropertyChanged("gtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public double lt
        {
            get { return this.ltField; }
            set
            {
                this.ltField = value;
                this.RaisePropertyChanged("lt");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ltSpecified
        {
            get { return this.ltFieldSpecified; }
            set
            {
                this.ltFieldSpecified = value;
                this.RaisePropertyChanged("ltSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class searchTextVO : System.ComponentModel.INotifyPropertyChanged
    {
        private string eqField;
        private string[] inField;
        private string likeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string eq
        {
            get { return this.eqField; }
            set
            {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [System.Xml.Serialization.XmlElement("in", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] @in
        {
            get { return this.inField; }
            set
            {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string like
        {
            get { return this.likeField; }
            set
            {
                this.likeField = value;
                this.RaisePropertyChanged("like");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class adjustStockVO : baseVO
    {
        private decimal adjustQuantityField;
        private string inventoryCodeField;
        private itemVO itemVOField;
        private string noteField;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal adjustQuantity
        {
            get { return this.adjustQuantityField; }
            set
            {
                this.adjustQuantityField = value;
                this.RaisePropertyChanged("adjustQuantity");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string inventoryCode
        {
            get { return this.inventoryCodeField; }
            set
            {
                this.inventoryCodeField = value;
                this.RaisePropertyChanged("inventoryCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public itemVO itemVO
        {
            get { return this.itemVOField; }
            set
            {
                this.itemVOField = value;
                this.RaisePropertyChanged("itemVO");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class counterVO : baseVO
    {
        private System.DateTime FoundingDateField;
        private string addressField;
        private string areaCodeField;
        private string associationCodeField;
        private bool boutiqueFlagField;
        private string brandCodeField;
        private string briefNameField;
        private string channelField;
        private string counterClassCodeField;
        private string counterCodeField;
        private int counterIdField;
        private bool counterIdFieldSpecified;
        private string counterNameField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private bool deleteFlagField;
        private string departmentStoreCodeField;
        private string departmentStoreNameField;
        private string distributorCodeField;
        private string distributorNameField;
        private inventoryVO[] inventoryVOsField;
        private string pharmacyGroupCodeField;
        private string pharmacyTypeField;
        private string sapCodeField;
        private string shiptoGroupField;
        private int statusField;
        private bool statusFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime FoundingDate
        {
            get { return this.FoundingDateField; }
            set
            {
                this.FoundingDateField = value;
                this.RaisePropertyChanged("FoundingDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string address
        {
            get { return this.addressField; }
            set
            {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string areaCode
        {
            get { return this.areaCodeField; }
            set
            {
                this.areaCodeField = value;
                this.RaisePropertyChanged("areaCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string associationCode
        {
            get { return this.associationCodeField; }
            set
            {
                this.associationCodeField = value;
                this.RaisePropertyChanged("associationCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public bool boutiqueFlag
        {
            get { return this.boutiqueFlagField; }
            set
            {
                this.boutiqueFlagField = value;
                this.RaisePropertyChanged("boutiqueFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string brandCode
        {
            get { return this.brandCodeField; }
            set
            {
                this.brandCodeField = value;
                this.RaisePropertyChanged("brandCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string briefName
        {
            get { return this.briefNameField; }
            set
            {
                this.briefNameField = value;
                this.RaisePropertyChanged("briefName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string channel
        {
            get { return this.channelField; }
            set
            {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string counterClassCode
        {
            get { return this.counterClassCodeField; }
            set
            {
                this.counterClassCodeField = value;
                this.RaisePropertyChanged("counterClassCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string counterCode
        {
            get { return this.counterCodeField; }
            set
            {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int counterId
        {
            get { return this.counterIdField; }
            set
            {
                this.counterIdField = value;
                this.RaisePropertyChanged("counterId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool counterIdSpecified
        {
            get { return this.counterIdFieldSpecified; }
            set
            {
                this.counterIdFieldSpecified = value;
                this.RaisePropertyChanged("counterIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string counterName
        {
            get { return this.counterNameField; }
            set
            {
                this.counterNameField = value;
                this.RaisePropertyChanged("counterName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public System.DateTime createdDate
        {
            get { return this.createdDateField; }
            set
            {
                this.createdDateField = value;
                this.RaisePropertyChanged("createdDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified
        {
            get { return this.createdDateFieldSpecified; }
            set
            {
                this.createdDateFieldSpecified = value;
                this.RaisePropertyChanged("createdDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public bool deleteFlag
        {
            get { return this.deleteFlagField; }
            set
            {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string departmentStoreCode
        {
            get { return this.departmentStoreCodeField; }
            set
            {
                this.departmentStoreCodeField = value;
                this.RaisePropertyChanged("departmentStoreCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string departmentStoreName
        {
            get { return this.departmentStoreNameField; }
            set
            {
                this.departmentStoreNameField = value;
                this.RaisePropertyChanged("departmentStoreName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string distributorCode
        {
            get { return this.distributorCodeField; }
            set
            {
                this.distributorCodeField = value;
                this.RaisePropertyChanged("distributorCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string distributorName
        {
            get { return this.distributorNameField; }
            set
            {
                this.distributorNameField = value;
                this.RaisePropertyChanged("distributorName");
            }
        }

        [System.Xml.Serialization.XmlElement("inventoryVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 18)]
        public inventoryVO[] inventoryVOs
        {
            get { return this.inventoryVOsField; }
            set
            {
                this.inventoryVOsField = value;
                this.RaisePropertyChanged("inventoryVOs");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string pharmacyGroupCode
        {
            get { return this.pharmacyGroupCodeField; }
            set
            {
                this.pharmacyGroupCodeField = value;
                this.RaisePropertyChanged("pharmacyGroupCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string pharmacyType
        {
            get { return this.pharmacyTypeField; }
            set
            {
                this.pharmacyTypeField = value;
                this.RaisePropertyChanged("pharmacyType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string sapCode
        {
            get { return this.sapCodeField; }
            set
            {
                this.sapCodeField = value;
                this.RaisePropertyChanged("sapCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string shiptoGroup
        {
            get { return this.shiptoGroupField; }
            set
            {
                this.shiptoGroupField = value;
                this.RaisePropertyChanged("shiptoGroup");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified
        {
            get { return this.statusFieldSpecified; }
            set
            {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("statusSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventoryCheckItemVO : baseVO
    {
        private string articleCodeField;
        private decimal checkedQty1Field;
        private bool checkedQty1FieldSpecified;
        private decimal checkedQty2Field;
        private bool checkedQty2FieldSpecified;
        private int inventoryCheckIdField;
        private bool inventoryCheckIdFieldSpecified;
        private long inventoryCheckItemIdField;
        private bool inventoryCheckItemIdFieldSpecified;
        private string itemNameField;
        private decimal realQtyField;
        private bool realQtyFieldSpecified;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string articleCode
        {
            get { return this.articleCodeField; }
            set
            {
                this.articleCodeField = value;
                this.RaisePropertyChanged("articleCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal checkedQty1
        {
            get { return this.checkedQty1Field; }
            set
            {
                this.checkedQty1Field = value;
                this.RaisePropertyChanged("checkedQty1");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool checkedQty1Specified
        {
            get { return this.checkedQty1FieldSpecified; }
            set
            {
                this.checkedQty1FieldSpecified = value;
                this.RaisePropertyChanged("checkedQty1Specified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal checkedQty2
        {
            get { return this.checkedQty2Field; }
            set
            {
                this.checkedQty2Field = value;
                this.RaisePropertyChanged("checkedQty2");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool checkedQty2Specified
        {
            get { return this.checkedQty2FieldSpecified; }
            set
            {
                this.checkedQty2FieldSpecified = value;
                this.RaisePropertyChanged("checkedQty2Specified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int inventoryCheckId
        {
            get { return this.inventoryCheckIdField; }
            set
            {
                this.inventoryCheckIdField = value;
                this.RaisePropertyChanged("inventoryCheckId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool inventoryCheckIdSpecified
        {
            get { return this.inventoryCheckIdFieldSpecified; }
            set
            {
                this.inventoryCheckIdFieldSpecified = value;
                this.RaisePropertyChanged("inventoryCheckIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public long inventoryCheckItemId
        {
            get { return this.inventoryCheckItemIdField; }
            set
            {
                this.inventoryCheckItemIdField = value;
                this.RaisePropertyChanged("inventoryCheckItemId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool inventoryCheckItemIdSpecified
        {
            get { return this.inventoryCheckItemIdFieldSpecified; }
            set
            {
                this.inventoryCheckItemIdFieldSpecified = value;
                this.RaisePropertyChanged("inventoryCheckItemIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string itemName
        {
            get { return this.itemNameField; }
            set
            {
                this.itemNameField = value;
                this.RaisePropertyChanged("itemName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public decimal realQty
        {
            get { return this.realQtyField; }
            set
            {
                this.realQtyField = value;
                this.RaisePropertyChanged("realQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool realQtySpecified
        {
            get { return this.realQtyFieldSpecified; }
            set
            {
                this.realQtyFieldSpecified = value;
                this.RaisePropertyChanged("realQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventoryCheckVO : baseVO
    {
        private string[] axisCodesField;
        private string[] axisNamesField;
        private string[] categoryCodesField;
        private string[] categoryNamesField;
        private System.DateTime checkDateField;
        private bool checkDateFieldSpecified;
        private string checkNumberField;
        private string counterCodeField;
        private string counterNameField;
        private bool firstCheckField;
        private string[] franchiseCodesField;
        private string[] franchiseNamesField;
        private string[] functionCodesField;
        private string[] functionNamesField;
        private long inventoryCheckIdField;
        private bool inventoryCheckIdFieldSpecified;
        private inventoryCheckItemVO[] inventoryCheckItemListField;
        private string inventoryTypeField;
        private string inventoryTypeNameField;
        private string requestByField;
        private System.DateTime requestDateField;
        private bool requestDateFieldSpecified;
        private int statusField;
        private string statusNameField;

        [System.Xml.Serialization.XmlElement("axisCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] axisCodes
        {
            get { return this.axisCodesField; }
            set
            {
                this.axisCodesField = value;
                this.RaisePropertyChanged("axisCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("axisNames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] axisNames
        {
            get { return this.axisNamesField; }
            set
            {
                this.axisNamesField = value;
                this.RaisePropertyChanged("axisNames");
            }
        }

        [System.Xml.Serialization.XmlElement("categoryCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string[] categoryCodes
        {
            get { return this.categoryCodesField; }
            set
            {
                this.categoryCodesField = value;
                this.RaisePropertyChanged("categoryCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("categoryNames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] categoryNames
        {
            get { return this.categoryNamesField; }
            set
            {
                this.categoryNamesField = value;
                this.RaisePropertyChanged("categoryNames");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public System.DateTime checkDate
        {
            get { return this.checkDateField; }
            set
            {
                this.checkDateField = value;
                this.RaisePropertyChanged("checkDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool checkDateSpecified
        {
            get { return this.checkDateFieldSpecified; }
            set
            {
                this.checkDateFieldSpecified = value;
                this.RaisePropertyChanged("checkDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string checkNumber
        {
            get { return this.checkNumberField; }
            set
            {
                this.checkNumberField = value;
                this.RaisePropertyChanged("checkNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string counterCode
        {
            get { return this.counterCodeField; }
            set
            {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string counterName
        {
            get { return this.counterNameField; }
            set
            {
                this.counterNameField = value;
                this.RaisePropertyChanged("counterName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public bool firstCheck
        {
            get { return this.firstCheckField; }
            set
            {
                this.firstCheckField = value;
                this.RaisePropertyChanged("firstCheck");
            }
        }

        [System.Xml.Serialization.XmlElement("franchiseCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 9)]
        public string[] franchiseCodes
        {
            get { return this.franchiseCodesField; }
            set
            {
                this.franchiseCodesField = value;
                this.RaisePropertyChanged("franchiseCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("franchiseNames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 10)]
        public string[] franchiseNames
        {
            get { return this.franchiseNamesField; }
            set
            {
                this.franchiseNamesField = value;
                this.RaisePropertyChanged("franchiseNames");
            }
        }

        [System.Xml.Serialization.XmlElement("functionCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 11)]
        public string[] functionCodes
        {
            get { return this.functionCodesField; }
            set
            {
                this.functionCodesField = value;
                this.RaisePropertyChanged("functionCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("functionNames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 12)]
        public string[] functionNames
        {
            get { return this.functionNamesField; }
            set
            {
                this.functionNamesField = value;
                this.RaisePropertyChanged("functionNames");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public long inventoryCheckId
        {
            get { return this.inventoryCheckIdField; }
            set
            {
                this.inventoryCheckIdField = value;
                this.RaisePropertyChanged("inventoryCheckId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool inventoryCheckIdSpecified
        {
            get { return this.inventoryCheckIdFieldSpecified; }
            set
            {
                this.inventoryCheckIdFieldSpecified = value;
                this.RaisePropertyChanged("inventoryCheckIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement("inventoryCheckItemList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 14)]
        public inventoryCheckItemVO[] inventoryCheckItemList
        {
            get { return this.inventoryCheckItemListField; }
            set
            {
                this.inventoryCheckItemListField = value;
                this.RaisePropertyChanged("inventoryCheckItemList");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string inventoryType
        {
            get { return this.inventoryTypeField; }
            set
            {
                this.inventoryTypeField = value;
                this.RaisePropertyChanged("inventoryType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string inventoryTypeName
        {
            get { return this.inventoryTypeNameField; }
            set
            {
                this.inventoryTypeNameField = value;
                this.RaisePropertyChanged("inventoryTypeName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string requestBy
        {
            get { return this.requestByField; }
            set
            {
                this.requestByField = value;
                this.RaisePropertyChanged("requestBy");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public System.DateTime requestDate
        {
            get { return this.requestDateField; }
            set
            {
                this.requestDateField = value;
                this.RaisePropertyChanged("requestDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool requestDateSpecified
        {
            get { return this.requestDateFieldSpecified; }
            set
            {
                this.requestDateFieldSpecified = value;
                this.RaisePropertyChanged("requestDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string statusName
        {
            get { return this.statusNameField; }
            set
            {
                this.statusNameField = value;
                this.RaisePropertyChanged("statusName");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventoryVO : baseVO
    {
        private string addressField;
        private string areaCodeField;
        private string associationCodeField;
        private string associationNameField;
        private bool boutiqueFlagField;
        private string brandCodeField;
        private string brandNameField;
        private string briefNameField;
        private string channelField;
        private string counterClassCodeField;
        private string counterClassNameField;
        private string counterCodeField;
        private System.DateTime createdDateField;
        private bool deleteFlagField;
        private string departmentStoreCodeField;
        private string departmentStoreNameField;
        private string distributorCodeField;
        private string distributorNameField;
        private string inventoryCodeField;
        private int inventoryIdField;
        private string inventoryNameField;
        private int inventoryTypeField;
        private string inventoryTypeNameField;
        private string materialTypeCodesField;
        private string noteField;
        private string pharmacyGroupCodeField;
        private string pharmacyTypeField;
        private string sapCodeField;
        private string shiptoGroupField;
        private int statusField;
        private bool statusFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string address
        {
            get { return this.addressField; }
            set
            {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string areaCode
        {
            get { return this.areaCodeField; }
            set
            {
                this.areaCodeField = value;
                this.RaisePropertyChanged("areaCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string associationCode
        {
            get { return this.associationCodeField; }
            set
            {
                this.associationCodeField = value;
                this.RaisePropertyChanged("associationCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string associationName
        {
            get { return this.associationNameField; }
            set
            {
                this.associationNameField = value;
                this.RaisePropertyChanged("associationName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public bool boutiqueFlag
        {
            get { return this.boutiqueFlagField; }
            set
            {
                this.boutiqueFlagField = value;
                this.RaisePropertyChanged("boutiqueFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string brandCode
        {
            get { return this.brandCodeField; }
            set
            {
                this.brandCodeField = value;
                this.RaisePropertyChanged("brandCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string brandName
        {
            get { return this.brandNameField; }
            set
            {
                this.brandNameField = value;
                this.RaisePropertyChanged("brandName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string briefName
        {
            get { return this.briefNameField; }
            set
            {
                this.briefNameField = value;
                this.RaisePropertyChanged("briefName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string channel
        {
            get { return this.channelField; }
            set
            {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string counterClassCode
        {
            get { return this.counterClassCodeField; }
            set
            {
                this.counterClassCodeField = value;
                this.RaisePropertyChanged("counterClassCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string counterClassName
        {
            get { return this.counterClassNameField; }
            set
            {
                this.counterClassNameField = value;
                this.RaisePropertyChanged("counterClassName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string counterCode
        {
            get { return this.counterCodeField; }
            set
            {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public System.DateTime createdDate
        {
            get { return this.createdDateField; }
            set
            {
                this.createdDateField = value;
                this.RaisePropertyChanged("createdDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public bool deleteFlag
        {
            get { return this.deleteFlagField; }
            set
            {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string departmentStoreCode
        {
            get { return this.departmentStoreCodeField; }
            set
            {
                this.departmentStoreCodeField = value;
                this.RaisePropertyChanged("departmentStoreCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string departmentStoreName
        {
            get { return this.departmentStoreNameField; }
            set
            {
                this.departmentStoreNameField = value;
                this.RaisePropertyChanged("departmentStoreName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string distributorCode
        {
            get { return this.distributorCodeField; }
            set
            {
                this.distributorCodeField = value;
                this.RaisePropertyChanged("distributorCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public string distributorName
        {
            get { return this.distributorNameField; }
            set
            {
                this.distributorNameField = value;
                this.RaisePropertyChanged("distributorName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public string inventoryCode
        {
            get { return this.inventoryCodeField; }
            set
            {
                this.inventoryCodeField = value;
                this.RaisePropertyChanged("inventoryCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public int inventoryId
        {
            get { return this.inventoryIdField; }
            set
            {
                this.inventoryIdField = value;
                this.RaisePropertyChanged("inventoryId");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string inventoryName
        {
            get { return this.inventoryNameField; }
            set
            {
                this.inventoryNameField = value;
                this.RaisePropertyChanged("inventoryName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public int inventoryType
        {
            get { return this.inventoryTypeField; }
            set
            {
                this.inventoryTypeField = value;
                this.RaisePropertyChanged("inventoryType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string inventoryTypeName
        {
            get { return this.inventoryTypeNameField; }
            set
            {
                this.inventoryTypeNameField = value;
                this.RaisePropertyChanged("inventoryTypeName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string materialTypeCodes
        {
            get { return this.materialTypeCodesField; }
            set
            {
                this.materialTypeCodesField = value;
                this.RaisePropertyChanged("materialTypeCodes");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string pharmacyGroupCode
        {
            get { return this.pharmacyGroupCodeField; }
            set
            {
                this.pharmacyGroupCodeField = value;
                this.RaisePropertyChanged("pharmacyGroupCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string pharmacyType
        {
            get { return this.pharmacyTypeField; }
            set
            {
                this.pharmacyTypeField = value;
                this.RaisePropertyChanged("pharmacyType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string sapCode
        {
            get { return this.sapCodeField; }
            set
            {
                this.sapCodeField = value;
                this.RaisePropertyChanged("sapCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string shiptoGroup
        {
            get { return this.shiptoGroupField; }
            set
            {
                this.shiptoGroupField = value;
                this.RaisePropertyChanged("shiptoGroup");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified
        {
            get { return this.statusFieldSpecified; }
            set
            {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("statusSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class itemDetailVO : itemVO
    {
        private string axeDescriptionField;
        private string brandDescriptionField;
        private string categoryDescriptionField;
        private priceVO currentPriceField;
        private string franchiseDescriptionField;
        private string functionDescriptionField;
        private string nuanceDescriptionField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string axeDescription
        {
            get { return this.axeDescriptionField; }
            set
            {
                this.axeDescriptionField = value;
                this.RaisePropertyChanged("axeDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string brandDescription
        {
            get { return this.brandDescriptionField; }
            set
            {
                this.brandDescriptionField = value;
                this.RaisePropertyChanged("brandDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string categoryDescription
        {
            get { return this.categoryDescriptionField; }
            set
            {
                this.categoryDescriptionField = value;
                this.RaisePropertyChanged("categoryDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public priceVO currentPrice
        {
            get { return this.currentPriceField; }
            set
            {
                this.currentPriceField = value;
                this.RaisePropertyChanged("currentPrice");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string franchiseDescription
        {
            get { return this.franchiseDescriptionField; }
            set
            {
                this.franchiseDescriptionField = value;
                this.RaisePropertyChanged("franchiseDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string functionDescription
        {
            get { return this.functionDescriptionField; }
            set
            {
                this.functionDescriptionField = value;
                this.RaisePropertyChanged("functionDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string nuanceDescription
        {
            get { return this.nuanceDescriptionField; }
            set
            {
                this.nuanceDescriptionField = value;
                this.RaisePropertyChanged("nuanceDescription");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class itemIngredientVO : baseVO
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class priceVO : baseVO
    {
        private decimal priceField;
        private bool priceFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal price
        {
            get { return this.priceField; }
            set
            {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified
        {
            get { return this.priceFieldSpecified; }
            set
            {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class reorderPointsVO : baseVO
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class returnRequestDetailVO : baseVO
    {
        private decimal actualQtyField;
        private bool actualQtyFieldSpecified;
        private decimal confirmedQtyField;
        private bool confirmedQtyFieldSpecified;
        private itemVO itemVOField;
        private string noteField;
        private decimal priceField;
        private bool priceFieldSpecified;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private string reasonCodeField;
        private long returnRequestDetailIdField;
        private bool returnRequestDetailIdFieldSpecified;
        private int returnTypeField;
        private bool returnTypeFieldSpecified;
        private string skuField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public decimal actualQty
        {
            get { return this.actualQtyField; }
            set
            {
                this.actualQtyField = value;
                this.RaisePropertyChanged("actualQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool actualQtySpecified
        {
            get { return this.actualQtyFieldSpecified; }
            set
            {
                this.actualQtyFieldSpecified = value;
                this.RaisePropertyChanged("actualQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal confirmedQty
        {
            get { return this.confirmedQtyField; }
            set
            {
                this.confirmedQtyField = value;
                this.RaisePropertyChanged("confirmedQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool confirmedQtySpecified
        {
            get { return this.confirmedQtyFieldSpecified; }
            set
            {
                this.confirmedQtyFieldSpecified = value;
                this.RaisePropertyChanged("confirmedQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public itemVO itemVO
        {
            get { return this.itemVOField; }
            set
            {
                this.itemVOField = value;
                this.RaisePropertyChanged("itemVO");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public decimal price
        {
            get { return this.priceField; }
            set
            {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool priceSpecified
        {
            get { return this.priceFieldSpecified; }
            set
            {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal quantity
        {
            get { return this.quantityField; }
            set
            {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified
        {
            get { return this.quantityFieldSpecified; }
            set
            {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string reasonCode
        {
            get { return this.reasonCodeField; }
            set
            {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public long returnRequestDetailId
        {
            get { return this.returnRequestDetailIdField; }
            set
            {
                this.returnRequestDetailIdField = value;
                this.RaisePropertyChanged("returnRequestDetailId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnRequestDetailIdSpecified
        {
            get { return this.returnRequestDetailIdFieldSpecified; }
            set
            {
                this.returnRequestDetailIdFieldSpecified = value;
                this.RaisePropertyChanged("returnRequestDetailIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public int returnType
        {
            get { return this.returnTypeField; }
            set
            {
                this.returnTypeField = value;
                this.RaisePropertyChanged("returnType");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnTypeSpecified
        {
            get { return this.returnTypeFieldSpecified; }
            set
            {
                this.returnTypeFieldSpecified = value;
                this.RaisePropertyChanged("returnTypeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class returnRequestVO : baseVO
    {
        private string confirmByField;
        private string confirmByNameField;
        private string counterCodeField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private returnRequestDetailVO[] exchangeListField;
        private BriviRen.WSProxy.WcfInventoryService.approvalVO nextApprovalField;
        private string noteField;
        private string reasonCodeField;
        private BriviRen.WSProxy.WcfInventoryService.approvalVO rejectedApprovalField;
        private string requestNumberField;
        private string requesterCodeField;
        private string requesterNameField;
        private returnRequestDetailVO[] returnListField;
        private long returnRequestIdField;
        private bool returnRequestIdFieldSpecified;
        private int statusField;
        private bool statusFieldSpecified;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string confirmBy
        {
            get { return this.confirmByField; }
            set
            {
                this.confirmByField = value;
                this.RaisePropertyChanged("confirmBy");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string confirmByName
        {
            get { return this.confirmByNameField; }
            set
            {
                this.confirmByNameField = value;
                this.RaisePropertyChanged("confirmByName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string counterCode
        {
            get { return this.counterCodeField; }
            set
            {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime createdDate
        {
            get { return this.createdDateField; }
            set
            {
                this.createdDateField = value;
                this.RaisePropertyChanged("createdDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createdDateSpecified
        {
            get { return this.createdDateFieldSpecified; }
            set
            {
                this.createdDateFieldSpecified = value;
                this.RaisePropertyChanged("createdDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement("exchangeList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public returnRequestDetailVO[] exchangeList
        {
            get { return this.exchangeListField; }
            set
            {
                this.exchangeListField = value;
                this.RaisePropertyChanged("exchangeList");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public BriviRen.WSProxy.WcfInventoryService.approvalVO nextApproval
        {
            get { return this.nextApprovalField; }
            set
            {
                this.nextApprovalField = value;
                this.RaisePropertyChanged("nextApproval");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string reasonCode
        {
            get { return this.reasonCodeField; }
            set
            {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public BriviRen.WSProxy.WcfInventoryService.approvalVO rejectedApproval
        {
            get { return this.rejectedApprovalField; }
            set
            {
                this.rejectedApprovalField = value;
                this.RaisePropertyChanged("rejectedApproval");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string requestNumber
        {
            get { return this.requestNumberField; }
            set
            {
                this.requestNumberField = value;
                this.RaisePropertyChanged("requestNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string requesterCode
        {
            get { return this.requesterCodeField; }
            set
            {
                this.requesterCodeField = value;
                this.RaisePropertyChanged("requesterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string requesterName
        {
            get { return this.requesterNameField; }
            set
            {
                this.requesterNameField = value;
                this.RaisePropertyChanged("requesterName");
            }
        }

        [System.Xml.Serialization.XmlElement("returnList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 12)]
        public returnRequestDetailVO[] returnList
        {
            get { return this.returnListField; }
            set
            {
                this.returnListField = value;
                this.RaisePropertyChanged("returnList");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public long returnRequestId
        {
            get { return this.returnRequestIdField; }
            set
            {
                this.returnRequestIdField = value;
                this.RaisePropertyChanged("returnRequestId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnRequestIdSpecified
        {
            get { return this.returnRequestIdFieldSpecified; }
            set
            {
                this.returnRequestIdFieldSpecified = value;
                this.RaisePropertyChanged("returnRequestIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool statusSpecified
        {
            get { return this.statusFieldSpecified; }
            set
            {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("statusSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public System.DateTime updateDate
        {
            get { return this.updateDateField; }
            set
            {
                this.updateDateField = value;
                this.RaisePropertyChanged("updateDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool updateDateSpecified
        {
            get { return this.updateDateFieldSpecified; }
            set
            {
                this.updateDateFieldSpecified = value;
                this.RaisePropertyChanged("updateDateSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class serviceDetailVO : baseVO
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class stockItemVO : baseVO
    {
        private string inventoryCodeField;
        private string inventoryNameField;
        private itemDetailVO itemVOField;
        private decimal totalQtyField;
        private string upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string inventoryCode
        {
            get { return this.inventoryCodeField; }
            set
            {
                this.inventoryCodeField = value;
                this.RaisePropertyChanged("inventoryCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string inventoryName
        {
            get { return this.inventoryNameField; }
            set
            {
                this.inventoryNameField = value;
                this.RaisePropertyChanged("inventoryName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public itemDetailVO itemVO
        {
            get { return this.itemVOField; }
            set
            {
                this.itemVOField = value;
                this.RaisePropertyChanged("itemVO");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal totalQty
        {
            get { return this.totalQtyField; }
            set
            {
                this.totalQtyField = value;
                this.RaisePropertyChanged("totalQty");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transactionVO : baseVO
    {
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string noteField;
        private string refDocNumField;
        private string staffCodeField;
        private string transactionNumberField;
        private int transactionTypeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime createDate
        {
            get { return this.createDateField; }
            set
            {
                this.createDateField = value;
                this.RaisePropertyChanged("createDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified
        {
            get { return this.createDateFieldSpecified; }
            set
            {
                this.createDateFieldSpecified = value;
                this.RaisePropertyChanged("createDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string refDocNum
        {
            get { return this.refDocNumField; }
            set
            {
                this.refDocNumField = value;
                this.RaisePropertyChanged("refDocNum");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string staffCode
        {
            get { return this.staffCodeField; }
            set
            {
                this.staffCodeField = value;
                this.RaisePropertyChanged("staffCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string transactionNumber
        {
            get { return this.transactionNumberField; }
            set
            {
                this.transactionNumberField = value;
                this.RaisePropertyChanged("transactionNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int transactionType
        {
            get { return this.transactionTypeField; }
            set
            {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferItemVO : baseVO
    {
        private string descriptionField;
        private itemVO itemVOField;
        private string noteField;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private decimal realQtyField;
        private bool realQtyFieldSpecified;
        private decimal receivedQtyField;
        private bool receivedQtyFieldSpecified;
        private decimal sendQtyField;
        private bool sendQtyFieldSpecified;
        private string skuField;
        private long transferIdField;
        private long transferItemIdField;
        private bool transferItemIdFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string description
        {
            get { return this.descriptionField; }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public itemVO itemVO
        {
            get { return this.itemVOField; }
            set
            {
                this.itemVOField = value;
                this.RaisePropertyChanged("itemVO");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal quantity
        {
            get { return this.quantityField; }
            set
            {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool quantitySpecified
        {
            get { return this.quantityFieldSpecified; }
            set
            {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public decimal realQty
        {
            get { return this.realQtyField; }
            set
            {
                this.realQtyField = value;
                this.RaisePropertyChanged("realQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool realQtySpecified
        {
            get { return this.realQtyFieldSpecified; }
            set
            {
                this.realQtyFieldSpecified = value;
                this.RaisePropertyChanged("realQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public decimal receivedQty
        {
            get { return this.receivedQtyField; }
            set
            {
                this.receivedQtyField = value;
                this.RaisePropertyChanged("receivedQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool receivedQtySpecified
        {
            get { return this.receivedQtyFieldSpecified; }
            set
            {
                this.receivedQtyFieldSpecified = value;
                this.RaisePropertyChanged("receivedQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public decimal sendQty
        {
            get { return this.sendQtyField; }
            set
            {
                this.sendQtyField = value;
                this.RaisePropertyChanged("sendQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sendQtySpecified
        {
            get { return this.sendQtyFieldSpecified; }
            set
            {
                this.sendQtyFieldSpecified = value;
                this.RaisePropertyChanged("sendQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public long transferId
        {
            get { return this.transferIdField; }
            set
            {
                this.transferIdField = value;
                this.RaisePropertyChanged("transferId");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public long transferItemId
        {
            get { return this.transferItemIdField; }
            set
            {
                this.transferItemIdField = value;
                this.RaisePropertyChanged("transferItemId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool transferItemIdSpecified
        {
            get { return this.transferItemIdFieldSpecified; }
            set
            {
                this.transferItemIdFieldSpecified = value;
                this.RaisePropertyChanged("transferItemIdSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferNoteVO : baseVO
    {
        private string normalNoteField;
        private string rejectNoteField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string normalNote
        {
            get { return this.normalNoteField; }
            set
            {
                this.normalNoteField = value;
                this.RaisePropertyChanged("normalNote");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string rejectNote
        {
            get { return this.rejectNoteField; }
            set
            {
                this.rejectNoteField = value;
                this.RaisePropertyChanged("rejectNote");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class approvalVO : baseVO
    {
        private long approvalIdField;
        private bool approvalIdFieldSpecified;
        private string approverCodeField;
        private string approverNameField;
        private string commentField;
        private string refDocNumberField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public long approvalId
        {
            get { return this.approvalIdField; }
            set
            {
                this.approvalIdField = value;
                this.RaisePropertyChanged("approvalId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool approvalIdSpecified
        {
            get { return this.approvalIdFieldSpecified; }
            set
            {
                this.approvalIdFieldSpecified = value;
                this.RaisePropertyChanged("approvalIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string approverCode
        {
            get { return this.approverCodeField; }
            set
            {
                this.approverCodeField = value;
                this.RaisePropertyChanged("approverCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string approverName
        {
            get { return this.approverNameField; }
            set
            {
                this.approverNameField = value;
                this.RaisePropertyChanged("approverName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string comment
        {
            get { return this.commentField; }
            set
            {
                this.commentField = value;
                this.RaisePropertyChanged("comment");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string refDocNumber
        {
            get { return this.refDocNumberField; }
            set
            {
                this.refDocNumberField = value;
                this.RaisePropertyChanged("refDocNumber");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferRequestVO : baseVO
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferVO : baseVO
    {
        private string approverCodeField;
        private string approverNameField;
        private int confirmedStatusField;
        private string confirmedStatusNameField;
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private inventoryVO desInventoryField;
        private BriviRen.WSProxy.WcfInventoryService.approvalVO nextApprovalField;
        private transferNoteVO noteField;
        private string refDocNumField;
        private BriviRen.WSProxy.WcfInventoryService.approvalVO rejectedApprovalField;
        private string requestStaffCodeField;
        private string requestStaffNameField;
        private inventoryVO srcInventoryField;
        private int statusField;
        private string statusNameField;
        private decimal totalConfirmedAmtField;
        private bool totalConfirmedAmtFieldSpecified;
        private decimal totalReceivedQtyField;
        private bool totalReceivedQtyFieldSpecified;
        private decimal totalTransferredAmtField;
        private bool totalTransferredAmtFieldSpecified;
        private decimal totalTransferredQtyField;
        private bool totalTransferredQtyFieldSpecified;
        private long transferIdField;
        private transferItemVO[] transferItemListField;
        private string transferNumberField;
        private string transferStaffCodeField;
        private string transferStaffNameField;
        private int transferTypeField;
        private string transferTypeNameField;
        private System.DateTime updateDateField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string approverCode
        {
            get { return this.approverCodeField; }
            set
            {
                this.approverCodeField = value;
                this.RaisePropertyChanged("approverCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string approverName
        {
            get { return this.approverNameField; }
            set
            {
                this.approverNameField = value;
                this.RaisePropertyChanged("approverName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int confirmedStatus
        {
            get { return this.confirmedStatusField; }
            set
            {
                this.confirmedStatusField = value;
                this.RaisePropertyChanged("confirmedStatus");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string confirmedStatusName
        {
            get { return this.confirmedStatusNameField; }
            set
            {
                this.confirmedStatusNameField = value;
                this.RaisePropertyChanged("confirmedStatusName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public System.DateTime createDate
        {
            get { return this.createDateField; }
            set
            {
                this.createDateField = value;
                this.RaisePropertyChanged("createDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool createDateSpecified
        {
            get { return this.createDateFieldSpecified; }
            set
            {
                this.createDateFieldSpecified = value;
                this.RaisePropertyChanged("createDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public inventoryVO desInventory
        {
            get { return this.desInventoryField; }
            set
            {
                this.desInventoryField = value;
                this.RaisePropertyChanged("desInventory");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public BriviRen.WSProxy.WcfInventoryService.approvalVO nextApproval
        {
            get { return this.nextApprovalField; }
            set
            {
                this.nextApprovalField = value;
                this.RaisePropertyChanged("nextApproval");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public transferNoteVO note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string refDocNum
        {
            get { return this.refDocNumField; }
            set
            {
                this.refDocNumField = value;
                this.RaisePropertyChanged("refDocNum");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public BriviRen.WSProxy.WcfInventoryService.approvalVO rejectedApproval
        {
            get { return this.rejectedApprovalField; }
            set
            {
                this.rejectedApprovalField = value;
                this.RaisePropertyChanged("rejectedApproval");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string requestStaffCode
        {
            get { return this.requestStaffCodeField; }
            set
            {
                this.requestStaffCodeField = value;
                this.RaisePropertyChanged("requestStaffCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string requestStaffName
        {
            get { return this.requestStaffNameField; }
            set
            {
                this.requestStaffNameField = value;
                this.RaisePropertyChanged("requestStaffName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public inventoryVO srcInventory
        {
            get { return this.srcInventoryField; }
            set
            {
                this.srcInventoryField = value;
                this.RaisePropertyChanged("srcInventory");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string statusName
        {
            get { return this.statusNameField; }
            set
            {
                this.statusNameField = value;
                this.RaisePropertyChanged("statusName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public decimal totalConfirmedAmt
        {
            get { return this.totalConfirmedAmtField; }
            set
            {
                this.totalConfirmedAmtField = value;
                this.RaisePropertyChanged("totalConfirmedAmt");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalConfirmedAmtSpecified
        {
            get { return this.totalConfirmedAmtFieldSpecified; }
            set
            {
                this.totalConfirmedAmtFieldSpecified = value;
                this.RaisePropertyChanged("totalConfirmedAmtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public decimal totalReceivedQty
        {
            get { return this.totalReceivedQtyField; }
            set
            {
                this.totalReceivedQtyField = value;
                this.RaisePropertyChanged("totalReceivedQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalReceivedQtySpecified
        {
            get { return this.totalReceivedQtyFieldSpecified; }
            set
            {
                this.totalReceivedQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalReceivedQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public decimal totalTransferredAmt
        {
            get { return this.totalTransferredAmtField; }
            set
            {
                this.totalTransferredAmtField = value;
                this.RaisePropertyChanged("totalTransferredAmt");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalTransferredAmtSpecified
        {
            get { return this.totalTransferredAmtFieldSpecified; }
            set
            {
                this.totalTransferredAmtFieldSpecified = value;
                this.RaisePropertyChanged("totalTransferredAmtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public decimal totalTransferredQty
        {
            get { return this.totalTransferredQtyField; }
            set
            {
                this.totalTransferredQtyField = value;
                this.RaisePropertyChanged("totalTransferredQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalTransferredQtySpecified
        {
            get { return this.totalTransferredQtyFieldSpecified; }
            set
            {
                this.totalTransferredQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalTransferredQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public long transferId
        {
            get { return this.transferIdField; }
            set
            {
                this.transferIdField = value;
                this.RaisePropertyChanged("transferId");
            }
        }

        [System.Xml.Serialization.XmlElement("transferItemList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 20)]
        public transferItemVO[] transferItemList
        {
            get { return this.transferItemListField; }
            set
            {
                this.transferItemListField = value;
                this.RaisePropertyChanged("transferItemList");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string transferNumber
        {
            get { return this.transferNumberField; }
            set
            {
                this.transferNumberField = value;
                this.RaisePropertyChanged("transferNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public string transferStaffCode
        {
            get { return this.transferStaffCodeField; }
            set
            {
                this.transferStaffCodeField = value;
                this.RaisePropertyChanged("transferStaffCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public string transferStaffName
        {
            get { return this.transferStaffNameField; }
            set
            {
                this.transferStaffNameField = value;
                this.RaisePropertyChanged("transferStaffName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public int transferType
        {
            get { return this.transferTypeField; }
            set
            {
                this.transferTypeField = value;
                this.RaisePropertyChanged("transferType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string transferTypeName
        {
            get { return this.transferTypeNameField; }
            set
            {
                this.transferTypeNameField = value;
                this.RaisePropertyChanged("transferTypeName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public System.DateTime updateDate
        {
            get { return this.updateDateField; }
            set
            {
                this.updateDateField = value;
                this.RaisePropertyChanged("updateDate");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventoryCheckItemSCO : baseSCO
    {
        private long inventoryCheckIdField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public long inventoryCheckId
        {
            get { return this.inventoryCheckIdField; }
            set
            {
                this.inventoryCheckIdField = value;
                this.RaisePropertyChanged("inventoryCheckId");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventoryCheckSCO : baseSCO
    {
        private searchTextVO axisField;
        private searchTextVO categoryField;
        private searchTextVO counterField;
        private searchTextVO franchiseField;
        private searchTextVO functionField;
        private searchTextVO inventoryField;
        private searchDateVO requestedDateField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO axis
        {
            get { return this.axisField; }
            set
            {
                this.axisField = value;
                this.RaisePropertyChanged("axis");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO category
        {
            get { return this.categoryField; }
            set
            {
                this.categoryField = value;
                this.RaisePropertyChanged("category");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO counter
        {
            get { return this.counterField; }
            set
            {
                this.counterField = value;
                this.RaisePropertyChanged("counter");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO franchise
        {
            get { return this.franchiseField; }
            set
            {
                this.franchiseField = value;
                this.RaisePropertyChanged("franchise");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO function
        {
            get { return this.functionField; }
            set
            {
                this.functionField = value;
                this.RaisePropertyChanged("function");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO inventory
        {
            get { return this.inventoryField; }
            set
            {
                this.inventoryField = value;
                this.RaisePropertyChanged("inventory");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchDateVO requestedDate
        {
            get { return this.requestedDateField; }
            set
            {
                this.requestedDateField = value;
                this.RaisePropertyChanged("requestedDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchNumberVO status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class inventorySCO : baseSCO
    {
        private string[] associationCodesField;
        private string[] belongCounterCodesField;
        private string[] brandCodesField;
        private string[] counterClassCodesField;
        private string[] distributorCodesField;
        private string[] inventoryCodesField;
        private searchNumberVO inventoryTypeField;

        [System.Xml.Serialization.XmlElement("associationCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string[] associationCodes
        {
            get { return this.associationCodesField; }
            set
            {
                this.associationCodesField = value;
                this.RaisePropertyChanged("associationCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("belongCounterCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string[] belongCounterCodes
        {
            get { return this.belongCounterCodesField; }
            set
            {
                this.belongCounterCodesField = value;
                this.RaisePropertyChanged("belongCounterCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("brandCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string[] brandCodes
        {
            get { return this.brandCodesField; }
            set
            {
                this.brandCodesField = value;
                this.RaisePropertyChanged("brandCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("counterClassCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string[] counterClassCodes
        {
            get { return this.counterClassCodesField; }
            set
            {
                this.counterClassCodesField = value;
                this.RaisePropertyChanged("counterClassCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("distributorCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public string[] distributorCodes
        {
            get { return this.distributorCodesField; }
            set
            {
                this.distributorCodesField = value;
                this.RaisePropertyChanged("distributorCodes");
            }
        }

        [System.Xml.Serialization.XmlElement("inventoryCodes", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public string[] inventoryCodes
        {
            get { return this.inventoryCodesField; }
            set
            {
                this.inventoryCodesField = value;
                this.RaisePropertyChanged("inventoryCodes");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchNumberVO inventoryType
        {
            get { return this.inventoryTypeField; }
            set
            {
                this.inventoryTypeField = value;
                this.RaisePropertyChanged("inventoryType");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class returnOrderSCO : baseSCO
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class returnRequestSCO : baseSCO
    {
        private searchTextVO counterCodeField;
        private searchDateVO createDateField;
        private searchTextVO requestedByField;
        private searchTextVO returnRequestNoField;
        private searchNumberVO statusField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO counterCode
        {
            get { return this.counterCodeField; }
            set
            {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchDateVO createDate
        {
            get { return this.createDateField; }
            set
            {
                this.createDateField = value;
                this.RaisePropertyChanged("createDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO requestedBy
        {
            get { return this.requestedByField; }
            set
            {
                this.requestedByField = value;
                this.RaisePropertyChanged("requestedBy");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO returnRequestNo
        {
            get { return this.returnRequestNoField; }
            set
            {
                this.returnRequestNoField = value;
                this.RaisePropertyChanged("returnRequestNo");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchNumberVO status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class stockItemSCO : baseSCO
    {
        private searchTextVO axeNameField;
        private searchTextVO brandCodeField;
        private searchTextVO categoryNameField;
        private searchTextVO franchiseNameField;
        private searchTextVO functionNameField;
        private searchTextVO inventoryCodeField;
        private searchTextVO itemNameField;
        private searchTextVO itemNameVNField;
        private searchTextVO itemStatusField;
        private int itemTypeField;
        private bool itemTypeFieldSpecified;
        private searchNumberVO quantityField;
        private searchTextVO skuField;
        private searchTextVO upcField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO axeName
        {
            get { return this.axeNameField; }
            set
            {
                this.axeNameField = value;
                this.RaisePropertyChanged("axeName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO brandCode
        {
            get { return this.brandCodeField; }
            set
            {
                this.brandCodeField = value;
                this.RaisePropertyChanged("brandCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO categoryName
        {
            get { return this.categoryNameField; }
            set
            {
                this.categoryNameField = value;
                this.RaisePropertyChanged("categoryName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO franchiseName
        {
            get { return this.franchiseNameField; }
            set
            {
                this.franchiseNameField = value;
                this.RaisePropertyChanged("franchiseName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchTextVO functionName
        {
            get { return this.functionNameField; }
            set
            {
                this.functionNameField = value;
                this.RaisePropertyChanged("functionName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO inventoryCode
        {
            get { return this.inventoryCodeField; }
            set
            {
                this.inventoryCodeField = value;
                this.RaisePropertyChanged("inventoryCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchTextVO itemName
        {
            get { return this.itemNameField; }
            set
            {
                this.itemNameField = value;
                this.RaisePropertyChanged("itemName");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO itemNameVN
        {
            get { return this.itemNameVNField; }
            set
            {
                this.itemNameVNField = value;
                this.RaisePropertyChanged("itemNameVN");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchTextVO itemStatus
        {
            get { return this.itemStatusField; }
            set
            {
                this.itemStatusField = value;
                this.RaisePropertyChanged("itemStatus");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int itemType
        {
            get { return this.itemTypeField; }
            set
            {
                this.itemTypeField = value;
                this.RaisePropertyChanged("itemType");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemTypeSpecified
        {
            get { return this.itemTypeFieldSpecified; }
            set
            {
                this.itemTypeFieldSpecified = value;
                this.RaisePropertyChanged("itemTypeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public searchNumberVO quantity
        {
            get { return this.quantityField; }
            set
            {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public searchTextVO sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public searchTextVO upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferHistorySCO : baseSCO
    {
        private string articleCodeField;
        private searchTextVO counterCodesField;
        private int desInventoryIdField;
        private bool desInventoryIdFieldSpecified;
        private System.DateTime fromDateField;
        private bool fromDateFieldSpecified;
        private string skuField;
        private int srcInventoryIdField;
        private bool srcInventoryIdFieldSpecified;
        private System.DateTime toDateField;
        private bool toDateFieldSpecified;
        private int transferConfirmField;
        private bool transferConfirmFieldSpecified;
        private int transferStatusField;
        private bool transferStatusFieldSpecified;
        private int transferTypeField;
        private bool transferTypeFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string articleCode
        {
            get { return this.articleCodeField; }
            set
            {
                this.articleCodeField = value;
                this.RaisePropertyChanged("articleCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO counterCodes
        {
            get { return this.counterCodesField; }
            set
            {
                this.counterCodesField = value;
                this.RaisePropertyChanged("counterCodes");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int desInventoryId
        {
            get { return this.desInventoryIdField; }
            set
            {
                this.desInventoryIdField = value;
                this.RaisePropertyChanged("desInventoryId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool desInventoryIdSpecified
        {
            get { return this.desInventoryIdFieldSpecified; }
            set
            {
                this.desInventoryIdFieldSpecified = value;
                this.RaisePropertyChanged("desInventoryIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public System.DateTime fromDate
        {
            get { return this.fromDateField; }
            set
            {
                this.fromDateField = value;
                this.RaisePropertyChanged("fromDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool fromDateSpecified
        {
            get { return this.fromDateFieldSpecified; }
            set
            {
                this.fromDateFieldSpecified = value;
                this.RaisePropertyChanged("fromDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public int srcInventoryId
        {
            get { return this.srcInventoryIdField; }
            set
            {
                this.srcInventoryIdField = value;
                this.RaisePropertyChanged("srcInventoryId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool srcInventoryIdSpecified
        {
            get { return this.srcInventoryIdFieldSpecified; }
            set
            {
                this.srcInventoryIdFieldSpecified = value;
                this.RaisePropertyChanged("srcInventoryIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public System.DateTime toDate
        {
            get { return this.toDateField; }
            set
            {
                this.toDateField = value;
                this.RaisePropertyChanged("toDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool toDateSpecified
        {
            get { return this.toDateFieldSpecified; }
            set
            {
                this.toDateFieldSpecified = value;
                this.RaisePropertyChanged("toDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public int transferConfirm
        {
            get { return this.transferConfirmField; }
            set
            {
                this.transferConfirmField = value;
                this.RaisePropertyChanged("transferConfirm");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool transferConfirmSpecified
        {
            get { return this.transferConfirmFieldSpecified; }
            set
            {
                this.transferConfirmFieldSpecified = value;
                this.RaisePropertyChanged("transferConfirmSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public int transferStatus
        {
            get { return this.transferStatusField; }
            set
            {
                this.transferStatusField = value;
                this.RaisePropertyChanged("transferStatus");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool transferStatusSpecified
        {
            get { return this.transferStatusFieldSpecified; }
            set
            {
                this.transferStatusFieldSpecified = value;
                this.RaisePropertyChanged("transferStatusSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int transferType
        {
            get { return this.transferTypeField; }
            set
            {
                this.transferTypeField = value;
                this.RaisePropertyChanged("transferType");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool transferTypeSpecified
        {
            get { return this.transferTypeFieldSpecified; }
            set
            {
                this.transferTypeFieldSpecified = value;
                this.RaisePropertyChanged("transferTypeSpecified");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class transferRequestSCO : baseSCO
    {
    }
}
