#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfSaleService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class saleReceiptItemVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool allowPrintDiscFlagField;
        
        private decimal changePriceUsdField;
        
        private bool changePriceUsdFieldSpecified;
        
        private decimal changePriceVndField;
        
        private bool changePriceVndFieldSpecified;
        
        private decimal costUsdField;
        
        private bool costUsdFieldSpecified;
        
        private decimal costVndField;
        
        private bool costVndFieldSpecified;
        
        private string descriptionField;
        
        private decimal discountField;
        
        private bool discountFieldSpecified;
        
        private int discountTypeField;
        
        private bool discountTypeFieldSpecified;
        
        private string discountTypeNameField;
        
        private string extraInfoField;
        
        private itemDetailVO itemVOField;
        
        private string noteField;
        
        private decimal orgPriceUsdField;
        
        private bool orgPriceUsdFieldSpecified;
        
        private decimal orgPriceVndField;
        
        private bool orgPriceVndFieldSpecified;
        
        private decimal priceUsdField;
        
        private bool priceUsdFieldSpecified;
        
        private decimal priceVndField;
        
        private bool priceVndFieldSpecified;
        
        private string promotionCodeField;
        
        private string promotionNameField;
        
        private decimal quantityField;
        
        private bool quantityFieldSpecified;
        
        private decimal realAmountField;
        
        private bool realAmountFieldSpecified;
        
        private long saleReceiptIdField;
        
        private bool saleReceiptIdFieldSpecified;
        
        private long saleReceiptItemIdField;
        
        private bool saleReceiptItemIdFieldSpecified;
        
        private int saleReceiptItemTypeField;
        
        private string saleReceiptItemTypeNameField;
        
        private string[] salemanCodesField;
        
        private string skuField;
        
        private string storeCodeField;
        
        private decimal subTotalField;
        
        private bool subTotalFieldSpecified;
        
        private decimal taxField;
        
        private bool taxFieldSpecified;
        
        private decimal totalPercentDiscountField;
        
        private bool totalPercentDiscountFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool allowPrintDiscFlag {
            get {
                return this.allowPrintDiscFlagField;
            }
            set {
                this.allowPrintDiscFlagField = value;
                this.RaisePropertyChanged("allowPrintDiscFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal changePriceUsd {
            get {
                return this.changePriceUsdField;
            }
            set {
                this.changePriceUsdField = value;
                this.RaisePropertyChanged("changePriceUsd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changePriceUsdSpecified {
            get {
                return this.changePriceUsdFieldSpecified;
            }
            set {
                this.changePriceUsdFieldSpecified = value;
                this.RaisePropertyChanged("changePriceUsdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public decimal changePriceVnd {
            get {
                return this.changePriceVndField;
            }
            set {
                this.changePriceVndField = value;
                this.RaisePropertyChanged("changePriceVnd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changePriceVndSpecified {
            get {
                return this.changePriceVndFieldSpecified;
            }
            set {
                this.changePriceVndFieldSpecified = value;
                this.RaisePropertyChanged("changePriceVndSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public decimal costUsd {
            get {
                return this.costUsdField;
            }
            set {
                this.costUsdField = value;
                this.RaisePropertyChanged("costUsd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool costUsdSpecified {
            get {
                return this.costUsdFieldSpecified;
            }
            set {
                this.costUsdFieldSpecified = value;
                this.RaisePropertyChanged("costUsdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public decimal costVnd {
            get {
                return this.costVndField;
            }
            set {
                this.costVndField = value;
                this.RaisePropertyChanged("costVnd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool costVndSpecified {
            get {
                return this.costVndFieldSpecified;
            }
            set {
                this.costVndFieldSpecified = value;
                this.RaisePropertyChanged("costVndSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public decimal discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged("discount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discountSpecified {
            get {
                return this.discountFieldSpecified;
            }
            set {
                this.discountFieldSpecified = value;
                this.RaisePropertyChanged("discountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public int discountType {
            get {
                return this.discountTypeField;
            }
            set {
                this.discountTypeField = value;
                this.RaisePropertyChanged("discountType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discountTypeSpecified {
            get {
                return this.discountTypeFieldSpecified;
            }
            set {
                this.discountTypeFieldSpecified = value;
                this.RaisePropertyChanged("discountTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string discountTypeName {
            get {
                return this.discountTypeNameField;
            }
            set {
                this.discountTypeNameField = value;
                this.RaisePropertyChanged("discountTypeName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string extraInfo {
            get {
                return this.extraInfoField;
            }
            set {
                this.extraInfoField = value;
                this.RaisePropertyChanged("extraInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public itemDetailVO itemVO {
            get {
                return this.itemVOField;
            }
            set {
                this.itemVOField = value;
                this.RaisePropertyChanged("itemVO");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public decimal orgPriceUsd {
            get {
                return this.orgPriceUsdField;
            }
            set {
                this.orgPriceUsdField = value;
                this.RaisePropertyChanged("orgPriceUsd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orgPriceUsdSpecified {
            get {
                return this.orgPriceUsdFieldSpecified;
            }
            set {
                this.orgPriceUsdFieldSpecified = value;
                this.RaisePropertyChanged("orgPriceUsdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public decimal orgPriceVnd {
            get {
                return this.orgPriceVndField;
            }
            set {
                this.orgPriceVndField = value;
                this.RaisePropertyChanged("orgPriceVnd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orgPriceVndSpecified {
            get {
                return this.orgPriceVndFieldSpecified;
            }
            set {
                this.orgPriceVndFieldSpecified = value;
                this.RaisePropertyChanged("orgPriceVndSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public decimal priceUsd {
            get {
                return this.priceUsdField;
            }
            set {
                this.priceUsdField = value;
                this.RaisePropertyChanged("priceUsd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceUsdSpecified {
            get {
                return this.priceUsdFieldSpecified;
            }
            set {
                this.priceUsdFieldSpecified = value;
                this.RaisePropertyChanged("priceUsdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public decimal priceVnd {
            get {
                return this.priceVndField;
            }
            set {
                this.priceVndField = value;
                this.RaisePropertyChanged("priceVnd");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceVndSpecified {
            get {
                return this.priceVndFieldSpecified;
            }
            set {
                this.priceVndFieldSpecified = value;
                this.RaisePropertyChanged("priceVndSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string promotionName {
            get {
                return this.promotionNameField;
            }
            set {
                this.promotionNameField = value;
                this.RaisePropertyChanged("promotionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public decimal quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public decimal realAmount {
            get {
                return this.realAmountField;
            }
            set {
                this.realAmountField = value;
                this.RaisePropertyChanged("realAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realAmountSpecified {
            get {
                return this.realAmountFieldSpecified;
            }
            set {
                this.realAmountFieldSpecified = value;
                this.RaisePropertyChanged("realAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public long saleReceiptId {
            get {
                return this.saleReceiptIdField;
            }
            set {
                this.saleReceiptIdField = value;
                this.RaisePropertyChanged("saleReceiptId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saleReceiptIdSpecified {
            get {
                return this.saleReceiptIdFieldSpecified;
            }
            set {
                this.saleReceiptIdFieldSpecified = value;
                this.RaisePropertyChanged("saleReceiptIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public long saleReceiptItemId {
            get {
                return this.saleReceiptItemIdField;
            }
            set {
                this.saleReceiptItemIdField = value;
                this.RaisePropertyChanged("saleReceiptItemId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saleReceiptItemIdSpecified {
            get {
                return this.saleReceiptItemIdFieldSpecified;
            }
            set {
                this.saleReceiptItemIdFieldSpecified = value;
                this.RaisePropertyChanged("saleReceiptItemIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public int saleReceiptItemType {
            get {
                return this.saleReceiptItemTypeField;
            }
            set {
                this.saleReceiptItemTypeField = value;
                this.RaisePropertyChanged("saleReceiptItemType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string saleReceiptItemTypeName {
            get {
                return this.saleReceiptItemTypeNameField;
            }
            set {
                this.saleReceiptItemTypeNameField = value;
                this.RaisePropertyChanged("saleReceiptItemTypeName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("salemanCodes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=24)]
        public string[] salemanCodes {
            get {
                return this.salemanCodesField;
            }
            set {
                this.salemanCodesField = value;
                this.RaisePropertyChanged("salemanCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public string sku {
            get {
                return this.skuField;
            }
            set {
                this.skuField = value;
                this.RaisePropertyChanged("sku");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public string storeCode {
            get {
                return this.storeCodeField;
            }
            set {
                this.storeCodeField = value;
                this.RaisePropertyChanged("storeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=27)]
        public decimal subTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
                this.RaisePropertyChanged("subTotal");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subTotalSpecified {
            get {
                return this.subTotalFieldSpecified;
            }
            set {
                this.subTotalFieldSpecified = value;
                this.RaisePropertyChanged("subTotalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=28)]
        public decimal tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
                this.RaisePropertyChanged("tax");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxSpecified {
            get {
                return this.taxFieldSpecified;
            }
            set {
                this.taxFieldSpecified = value;
                this.RaisePropertyChanged("taxSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=29)]
        public decimal totalPercentDiscount {
            get {
                return this.totalPercentDiscountField;
            }
            set {
                this.totalPercentDiscountField = value;
                this.RaisePropertyChanged("totalPercentDiscount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalPercentDiscountSpecified {
            get {
                return this.totalPercentDiscountFieldSpecified;
            }
            set {
                this.totalPercentDiscountFieldSpecified = value;
                this.RaisePropertyChanged("totalPercentDiscountSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
