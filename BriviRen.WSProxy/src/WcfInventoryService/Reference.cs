namespace BriviRen.WSProxy.WcfInventoryService
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(itemDetailVO))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class itemVO : baseVO
    {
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
        private string descriptionField;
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
        private string elredexCodeField;
        private string productClassField;
        private string referenceCodeField;
        private reorderPointsVO[] reorderPointVOsField;
        private serviceDetailVO[] serviceDetailVOsField;
        private string skuField;
        private string subAxeCodeField;
        private string subFranchiseCodeField;
        private string upcField;
        private decimal volumeField;
        private bool volumeFieldSpecified;
        private string volumeUnitField;
        private decimal weightField;
        private bool weightFieldSpecified;
        private string weightUnitField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string abcIndicator
        {
            get { return this.abcIndicatorField; }
            set
            {
                this.abcIndicatorField = value;
                this.RaisePropertyChanged("abcIndicator");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string axeCode
        {
            get { return this.axeCodeField; }
            set
            {
                this.axeCodeField = value;
                this.RaisePropertyChanged("axeCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public System.DateTime barcodeReprintDate
        {
            get { return this.barcodeReprintDateField; }
            set
            {
                this.barcodeReprintDateField = value;
                this.RaisePropertyChanged("barcodeReprintDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool barcodeReprintDateSpecified
        {
            get { return this.barcodeReprintDateFieldSpecified; }
            set
            {
                this.barcodeReprintDateFieldSpecified = value;
                this.RaisePropertyChanged("barcodeReprintDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public bool barcodeReprintFlag
        {
            get { return this.barcodeReprintFlagField; }
            set
            {
                this.barcodeReprintFlagField = value;
                this.RaisePropertyChanged("barcodeReprintFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string baseSellOutGroup
        {
            get { return this.baseSellOutGroupField; }
            set
            {
                this.baseSellOutGroupField = value;
                this.RaisePropertyChanged("baseSellOutGroup");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string baseUom
        {
            get { return this.baseUomField; }
            set
            {
                this.baseUomField = value;
                this.RaisePropertyChanged("baseUom");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string brandCode
        {
            get { return this.brandCodeField; }
            set
            {
                this.brandCodeField = value;
                this.RaisePropertyChanged("brandCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string categoryCode
        {
            get { return this.categoryCodeField; }
            set
            {
                this.categoryCodeField = value;
                this.RaisePropertyChanged("categoryCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string countryOrg
        {
            get { return this.countryOrgField; }
            set
            {
                this.countryOrgField = value;
                this.RaisePropertyChanged("countryOrg");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public decimal defaultMaxQty
        {
            get { return this.defaultMaxQtyField; }
            set
            {
                this.defaultMaxQtyField = value;
                this.RaisePropertyChanged("defaultMaxQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool defaultMaxQtySpecified
        {
            get { return this.defaultMaxQtyFieldSpecified; }
            set
            {
                this.defaultMaxQtyFieldSpecified = value;
                this.RaisePropertyChanged("defaultMaxQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public decimal defaultMinQty
        {
            get { return this.defaultMinQtyField; }
            set
            {
                this.defaultMinQtyField = value;
                this.RaisePropertyChanged("defaultMinQty");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool defaultMinQtySpecified
        {
            get { return this.defaultMinQtyFieldSpecified; }
            set
            {
                this.defaultMinQtyFieldSpecified = value;
                this.RaisePropertyChanged("defaultMinQtySpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string description
        {
            get { return this.descriptionField; }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string franchiseCode
        {
            get { return this.franchiseCodeField; }
            set
            {
                this.franchiseCodeField = value;
                this.RaisePropertyChanged("franchiseCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public string functionCode
        {
            get { return this.functionCodeField; }
            set
            {
                this.functionCodeField = value;
                this.RaisePropertyChanged("functionCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string imagePath1
        {
            get { return this.imagePath1Field; }
            set
            {
                this.imagePath1Field = value;
                this.RaisePropertyChanged("imagePath1");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string imagePath2
        {
            get { return this.imagePath2Field; }
            set
            {
                this.imagePath2Field = value;
                this.RaisePropertyChanged("imagePath2");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string imagePath3
        {
            get { return this.imagePath3Field; }
            set
            {
                this.imagePath3Field = value;
                this.RaisePropertyChanged("imagePath3");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public long itemId
        {
            get { return this.itemIdField; }
            set
            {
                this.itemIdField = value;
                this.RaisePropertyChanged("itemId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool itemIdSpecified
        {
            get { return this.itemIdFieldSpecified; }
            set
            {
                this.itemIdFieldSpecified = value;
                this.RaisePropertyChanged("itemIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement("itemIngredientVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 18)]
        public itemIngredientVO[] itemIngredientVOs
        {
            get { return this.itemIngredientVOsField; }
            set
            {
                this.itemIngredientVOsField = value;
                this.RaisePropertyChanged("itemIngredientVOs");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string itemNameEn
        {
            get { return this.itemNameEnField; }
            set
            {
                this.itemNameEnField = value;
                this.RaisePropertyChanged("itemNameEn");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public string itemNameVn
        {
            get { return this.itemNameVnField; }
            set
            {
                this.itemNameVnField = value;
                this.RaisePropertyChanged("itemNameVn");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string itemStatus
        {
            get { return this.itemStatusField; }
            set
            {
                this.itemStatusField = value;
                this.RaisePropertyChanged("itemStatus");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public System.DateTime lastExportDate
        {
            get { return this.lastExportDateField; }
            set
            {
                this.lastExportDateField = value;
                this.RaisePropertyChanged("lastExportDate");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool lastExportDateSpecified
        {
            get { return this.lastExportDateFieldSpecified; }
            set
            {
                this.lastExportDateFieldSpecified = value;
                this.RaisePropertyChanged("lastExportDateSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public string materialType
        {
            get { return this.materialTypeField; }
            set
            {
                this.materialTypeField = value;
                this.RaisePropertyChanged("materialType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string note
        {
            get { return this.noteField; }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
        public string nuanceCode
        {
            get { return this.nuanceCodeField; }
            set
            {
                this.nuanceCodeField = value;
                this.RaisePropertyChanged("nuanceCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 27)]
        public string elredexCode
        {
            get { return this.elredexCodeField; }
            set
            {
                this.elredexCodeField = value;
                this.RaisePropertyChanged("elredexCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 28)]
        public string productClass
        {
            get { return this.productClassField; }
            set
            {
                this.productClassField = value;
                this.RaisePropertyChanged("productClass");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 29)]
        public string referenceCode
        {
            get { return this.referenceCodeField; }
            set
            {
                this.referenceCodeField = value;
                this.RaisePropertyChanged("referenceCode");
            }
        }

        [System.Xml.Serialization.XmlElement("reorderPointVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 30)]
        public reorderPointsVO[] reorderPointVOs
        {
            get { return this.reorderPointVOsField; }
            set
            {
                this.reorderPointVOsField = value;
                this.RaisePropertyChanged("reorderPointVOs");
            }
        }

        [System.Xml.Serialization.XmlElement("serviceDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 31)]
        public serviceDetailVO[] serviceDetailVOs
        {
            get { return this.serviceDetailVOsField; }
            set
            {
                this.serviceDetailVOsField = value;
                this.RaisePropertyChanged("serviceDetailVOs");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 32)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 33)]
        public string subAxeCode
        {
            get { return this.subAxeCodeField; }
            set
            {
                this.subAxeCodeField = value;
                this.RaisePropertyChanged("subAxeCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 34)]
        public string subFranchiseCode
        {
            get { return this.subFranchiseCodeField; }
            set
            {
                this.subFranchiseCodeField = value;
                this.RaisePropertyChanged("subFranchiseCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 35)]
        public string upc
        {
            get { return this.upcField; }
            set
            {
                this.upcField = value;
                this.RaisePropertyChanged("upc");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 36)]
        public decimal volume
        {
            get { return this.volumeField; }
            set
            {
                this.volumeField = value;
                this.RaisePropertyChanged("volume");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool volumeSpecified
        {
            get { return this.volumeFieldSpecified; }
            set
            {
                this.volumeFieldSpecified = value;
                this.RaisePropertyChanged("volumeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 37)]
        public string volumeUnit
        {
            get { return this.volumeUnitField; }
            set
            {
                this.volumeUnitField = value;
                this.RaisePropertyChanged("volumeUnit");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 38)]
        public decimal weight
        {
            get { return this.weightField; }
            set
            {
                this.weightField = value;
                this.RaisePropertyChanged("weight");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool weightSpecified
        {
            get { return this.weightFieldSpecified; }
            set
            {
                this.weightFieldSpecified = value;
                this.RaisePropertyChanged("weightSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 39)]
        public string weightUnit
        {
            get { return this.weightUnitField; }
            set
            {
                this.weightUnitField = value;
                this.RaisePropertyChanged("weightUnit");
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class returnOrderDetailVO : System.ComponentModel.INotifyPropertyChanged
    {
        private decimal confirmedQtyField;
        private bool confirmedQtyFieldSpecified;
        private string materialDescriptionField;
        private decimal quantityField;
        private bool quantityFieldSpecified;
        private string reasonCodeField;
        private long returnOrderDetailIdField;
        private bool returnOrderDetailIdFieldSpecified;
        private returnOrderVO returnOrderVOField;
        private int returnTypeField;
        private decimal returnVSConfirmDiffField;
        private bool returnVSConfirmDiffFieldSpecified;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string materialDescription
        {
            get { return this.materialDescriptionField; }
            set
            {
                this.materialDescriptionField = value;
                this.RaisePropertyChanged("materialDescription");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string reasonCode
        {
            get { return this.reasonCodeField; }
            set
            {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public long returnOrderDetailId
        {
            get { return this.returnOrderDetailIdField; }
            set
            {
                this.returnOrderDetailIdField = value;
                this.RaisePropertyChanged("returnOrderDetailId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnOrderDetailIdSpecified
        {
            get { return this.returnOrderDetailIdFieldSpecified; }
            set
            {
                this.returnOrderDetailIdFieldSpecified = value;
                this.RaisePropertyChanged("returnOrderDetailIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public returnOrderVO returnOrderVO
        {
            get { return this.returnOrderVOField; }
            set
            {
                this.returnOrderVOField = value;
                this.RaisePropertyChanged("returnOrderVO");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public int returnType
        {
            get { return this.returnTypeField; }
            set
            {
                this.returnTypeField = value;
                this.RaisePropertyChanged("returnType");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public decimal returnVSConfirmDiff
        {
            get { return this.returnVSConfirmDiffField; }
            set
            {
                this.returnVSConfirmDiffField = value;
                this.RaisePropertyChanged("returnVSConfirmDiff");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnVSConfirmDiffSpecified
        {
            get { return this.returnVSConfirmDiffFieldSpecified; }
            set
            {
                this.returnVSConfirmDiffFieldSpecified = value;
                this.RaisePropertyChanged("returnVSConfirmDiffSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string sku
        {
            get { return this.skuField; }
            set
            {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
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
    public partial class returnOrderVO : System.ComponentModel.INotifyPropertyChanged
    {
        private string confirmerCodeField;
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        private bool deleteFlagField;
        private string requestNumberField;
        private returnOrderDetailVO[] returnOrderDetailVOsField;
        private long returnOrderIdField;
        private bool returnOrderIdFieldSpecified;
        private string returnOrderNumberField;
        private int statusField;
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string confirmerCode
        {
            get { return this.confirmerCodeField; }
            set
            {
                this.confirmerCodeField = value;
                this.RaisePropertyChanged("confirmerCode");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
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

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public bool deleteFlag
        {
            get { return this.deleteFlagField; }
            set
            {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string requestNumber
        {
            get { return this.requestNumberField; }
            set
            {
                this.requestNumberField = value;
                this.RaisePropertyChanged("requestNumber");
            }
        }

        [System.Xml.Serialization.XmlElement("returnOrderDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public returnOrderDetailVO[] returnOrderDetailVOs
        {
            get { return this.returnOrderDetailVOsField; }
            set
            {
                this.returnOrderDetailVOsField = value;
                this.RaisePropertyChanged("returnOrderDetailVOs");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public long returnOrderId
        {
            get { return this.returnOrderIdField; }
            set
            {
                this.returnOrderIdField = value;
                this.RaisePropertyChanged("returnOrderId");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool returnOrderIdSpecified
        {
            get { return this.returnOrderIdFieldSpecified; }
            set
            {
                this.returnOrderIdFieldSpecified = value;
                this.RaisePropertyChanged("returnOrderIdSpecified");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string returnOrderNumber
        {
            get { return this.returnOrderNumberField; }
            set
            {
                this.returnOrderNumberField = value;
                this.RaisePropertyChanged("returnOrderNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public int status
        {
            get { return this.statusField; }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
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
}
