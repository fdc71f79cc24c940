#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfSaleService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(earningPointHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(giftCertificateVO))]
    [System.Xml.Serialization.XmlInclude(typeof(itemVO))]
    [System.Xml.Serialization.XmlInclude(typeof(paymentDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(paymentVO))]
    [System.Xml.Serialization.XmlInclude(typeof(promotionAppliedVO))]
    [System.Xml.Serialization.XmlInclude(typeof(rewardHistoryVO))]
    [System.Xml.Serialization.XmlInclude(typeof(saleReceiptInfoVO))]
    [System.Xml.Serialization.XmlInclude(typeof(saleReceiptVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transactionDetailVO))]
    [System.Xml.Serialization.XmlInclude(typeof(transactionVO))]
    [System.Xml.Serialization.XmlInclude(typeof(voucherGiftVO))]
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
    public partial class dataFile : object, System.ComponentModel.INotifyPropertyChanged {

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
    public partial class giftCertificateSCO : baseSCO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class giftCertificateVO : baseVO {
        private decimal amountField;
        private bool amountFieldSpecified;
        private string cashierCodeField;
        private string giftCertificateNumberField;
        private int statusField;
        private string storeCodeField;
        private System.DateTime validFromField;
        private bool validFromFieldSpecified;
        private System.DateTime validToField;
        private bool validToFieldSpecified;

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
        public string cashierCode {
            get { return cashierCodeField; }
            set { cashierCodeField = value; RaisePropertyChanged("cashierCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string giftCertificateNumber {
            get { return giftCertificateNumberField; }
            set { giftCertificateNumberField = value; RaisePropertyChanged("giftCertificateNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public int status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public System.DateTime validFrom {
            get { return validFromField; }
            set { validFromField = value; RaisePropertyChanged("validFrom"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validFromSpecified {
            get { return validFromFieldSpecified; }
            set { validFromFieldSpecified = value; RaisePropertyChanged("validFromSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public System.DateTime validTo {
            get { return validToField; }
            set { validToField = value; RaisePropertyChanged("validTo"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validToSpecified {
            get { return validToFieldSpecified; }
            set { validToFieldSpecified = value; RaisePropertyChanged("validToSpecified"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    [System.Xml.Serialization.XmlInclude(typeof(itemDetailVO))]
    public partial class itemVO : baseVO {
        private string axeCodeField;
        private string brandCodeField;
        private string categoryCodeField;
        private string descriptionField;
        private string franchiseCodeField;
        private string functionCodeField;
        private string imagePath1Field;
        private long itemIdField;
        private string itemNameEnField;
        private string itemNameVnField;
        private int itemTypeField;
        private string materialTypeField;
        private string skuField;
        private decimal volumeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string axeCode {
            get { return axeCodeField; }
            set { axeCodeField = value; RaisePropertyChanged("axeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string brandCode {
            get { return brandCodeField; }
            set { brandCodeField = value; RaisePropertyChanged("brandCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string categoryCode {
            get { return categoryCodeField; }
            set { categoryCodeField = value; RaisePropertyChanged("categoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string franchiseCode {
            get { return franchiseCodeField; }
            set { franchiseCodeField = value; RaisePropertyChanged("franchiseCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string functionCode {
            get { return functionCodeField; }
            set { functionCodeField = value; RaisePropertyChanged("functionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string imagePath1 {
            get { return imagePath1Field; }
            set { imagePath1Field = value; RaisePropertyChanged("imagePath1"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public long itemId {
            get { return itemIdField; }
            set { itemIdField = value; RaisePropertyChanged("itemId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string itemNameEn {
            get { return itemNameEnField; }
            set { itemNameEnField = value; RaisePropertyChanged("itemNameEn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string itemNameVn {
            get { return itemNameVnField; }
            set { itemNameVnField = value; RaisePropertyChanged("itemNameVn"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public int itemType {
            get { return itemTypeField; }
            set { itemTypeField = value; RaisePropertyChanged("itemType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public string materialType {
            get { return materialTypeField; }
            set { materialTypeField = value; RaisePropertyChanged("materialType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string sku {
            get { return skuField; }
            set { skuField = value; RaisePropertyChanged("sku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public decimal volume {
            get { return volumeField; }
            set { volumeField = value; RaisePropertyChanged("volume"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class itemDetailVO : itemVO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class paymentDetailVO : baseVO {
        private decimal amountField;
        private bool amountFieldSpecified;
        private string paymentDetailField;
        private int paymentTypeIdField;
        private bool paymentTypeIdFieldSpecified;
        private string refSkuField;
        private string voucherGiftCodeField;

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
        public string paymentDetail {
            get { return paymentDetailField; }
            set { paymentDetailField = value; RaisePropertyChanged("paymentDetail"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int paymentTypeId {
            get { return paymentTypeIdField; }
            set { paymentTypeIdField = value; RaisePropertyChanged("paymentTypeId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool paymentTypeIdSpecified {
            get { return paymentTypeIdFieldSpecified; }
            set { paymentTypeIdFieldSpecified = value; RaisePropertyChanged("paymentTypeIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string refSku {
            get { return refSkuField; }
            set { refSkuField = value; RaisePropertyChanged("refSku"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string voucherGiftCode {
            get { return voucherGiftCodeField; }
            set { voucherGiftCodeField = value; RaisePropertyChanged("voucherGiftCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class paymentSCO : baseSCO {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class paymentVO : baseVO {
        private decimal amountField;
        private bool amountFieldSpecified;
        private string cashierCodeField;
        private string customerCodeField;
        private string noteField;
        private System.DateTime paymentDateField;
        private bool paymentDateFieldSpecified;
        private paymentDetailVO[] paymentDetailVOsField;
        private string paymentForCodeField;
        private string paymentNumberField;
        private string receiptNumberField;
        private string storeCodeField;
        private string terminalCodeField;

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
        public string cashierCode {
            get { return cashierCodeField; }
            set { cashierCodeField = value; RaisePropertyChanged("cashierCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string note {
            get { return noteField; }
            set { noteField = value; RaisePropertyChanged("note"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public System.DateTime paymentDate {
            get { return paymentDateField; }
            set { paymentDateField = value; RaisePropertyChanged("paymentDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool paymentDateSpecified {
            get { return paymentDateFieldSpecified; }
            set { paymentDateFieldSpecified = value; RaisePropertyChanged("paymentDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement("paymentDetailVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public paymentDetailVO[] paymentDetailVOs {
            get { return paymentDetailVOsField; }
            set { paymentDetailVOsField = value; RaisePropertyChanged("paymentDetailVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string paymentForCode {
            get { return paymentForCodeField; }
            set { paymentForCodeField = value; RaisePropertyChanged("paymentForCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public string paymentNumber {
            get { return paymentNumberField; }
            set { paymentNumberField = value; RaisePropertyChanged("paymentNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public string receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public string storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string terminalCode {
            get { return terminalCodeField; }
            set { terminalCodeField = value; RaisePropertyChanged("terminalCode"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class promotionAppliedVO : baseVO {
        private System.DateTime appliedDateField;
        private bool appliedDateFieldSpecified;
        private string counterCodeField;
        private string customerCodeField;
        private decimal discountAmountField;
        private bool discountAmountFieldSpecified;
        private string promotionCodeField;
        private string receiptNumberField;
        private string transactionNumberField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime appliedDate {
            get { return appliedDateField; }
            set { appliedDateField = value; RaisePropertyChanged("appliedDate"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool appliedDateSpecified {
            get { return appliedDateFieldSpecified; }
            set { appliedDateFieldSpecified = value; RaisePropertyChanged("appliedDateSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal discountAmount {
            get { return discountAmountField; }
            set { discountAmountField = value; RaisePropertyChanged("discountAmount"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool discountAmountSpecified {
            get { return discountAmountFieldSpecified; }
            set { discountAmountFieldSpecified = value; RaisePropertyChanged("discountAmountSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public string promotionCode {
            get { return promotionCodeField; }
            set { promotionCodeField = value; RaisePropertyChanged("promotionCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string receiptNumber {
            get { return receiptNumberField; }
            set { receiptNumberField = value; RaisePropertyChanged("receiptNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string transactionNumber {
            get { return transactionNumberField; }
            set { transactionNumberField = value; RaisePropertyChanged("transactionNumber"); }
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
    public partial class saleReceiptInfoVO : baseVO {
        private saleReceiptVO[] saleReceiptVOsField;
        private decimal totalAmountField;
        private decimal totalQuantityField;
        private decimal totalTransactionsField;

        [System.Xml.Serialization.XmlElement("saleReceiptVOs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public saleReceiptVO[] saleReceiptVOs {
            get { return saleReceiptVOsField; }
            set { saleReceiptVOsField = value; RaisePropertyChanged("saleReceiptVOs"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal totalAmount {
            get { return totalAmountField; }
            set { totalAmountField = value; RaisePropertyChanged("totalAmount"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public decimal totalQuantity {
            get { return totalQuantityField; }
            set { totalQuantityField = value; RaisePropertyChanged("totalQuantity"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public decimal totalTransactions {
            get { return totalTransactionsField; }
            set { totalTransactionsField = value; RaisePropertyChanged("totalTransactions"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class saleReceiptSCO : baseSCO {
        private searchTextVO associationCodeField;
        private searchTextVO baCodesField;
        private searchTextVO cashierCodeField;
        private searchTextVO counterCodeField;
        private searchDateVO createdDateField;
        private string customerCodeField;
        private string dbCodeField;
        private long saleReceiptIdField;
        private bool saleReceiptIdFieldSpecified;
        private searchNumberVO saleReceiptStatusField;
        private int saleReceiptTypeField;
        private string terminalCodeField;
        private searchNumberVO totalUnitField;
        private searchNumberVO totalValueField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchTextVO associationCode {
            get { return associationCodeField; }
            set { associationCodeField = value; RaisePropertyChanged("associationCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO baCodes {
            get { return baCodesField; }
            set { baCodesField = value; RaisePropertyChanged("baCodes"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchTextVO cashierCode {
            get { return cashierCodeField; }
            set { cashierCodeField = value; RaisePropertyChanged("cashierCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO counterCode {
            get { return counterCodeField; }
            set { counterCodeField = value; RaisePropertyChanged("counterCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchDateVO createdDate {
            get { return createdDateField; }
            set { createdDateField = value; RaisePropertyChanged("createdDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string customerCode {
            get { return customerCodeField; }
            set { customerCodeField = value; RaisePropertyChanged("customerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public string dbCode {
            get { return dbCodeField; }
            set { dbCodeField = value; RaisePropertyChanged("dbCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public long saleReceiptId {
            get { return saleReceiptIdField; }
            set { saleReceiptIdField = value; RaisePropertyChanged("saleReceiptId"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool saleReceiptIdSpecified {
            get { return saleReceiptIdFieldSpecified; }
            set { saleReceiptIdFieldSpecified = value; RaisePropertyChanged("saleReceiptIdSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchNumberVO saleReceiptStatus {
            get { return saleReceiptStatusField; }
            set { saleReceiptStatusField = value; RaisePropertyChanged("saleReceiptStatus"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 9)]
        public int saleReceiptType {
            get { return saleReceiptTypeField; }
            set { saleReceiptTypeField = value; RaisePropertyChanged("saleReceiptType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 10)]
        public string terminalCode {
            get { return terminalCodeField; }
            set { terminalCodeField = value; RaisePropertyChanged("terminalCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 11)]
        public searchNumberVO totalUnit {
            get { return totalUnitField; }
            set { totalUnitField = value; RaisePropertyChanged("totalUnit"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public searchNumberVO totalValue {
            get { return totalValueField; }
            set { totalValueField = value; RaisePropertyChanged("totalValue"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class transactionDetailVO : baseVO {
        private string descriptionField;
        private decimal qtyField;
        private bool qtyFieldSpecified;
        private string skuField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string description {
            get { return descriptionField; }
            set { descriptionField = value; RaisePropertyChanged("description"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public decimal qty {
            get { return qtyField; }
            set { qtyField = value; RaisePropertyChanged("qty"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool qtySpecified {
            get { return qtyFieldSpecified; }
            set { qtyFieldSpecified = value; RaisePropertyChanged("qtySpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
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
    public partial class transactionVO : baseVO {
        private System.DateTime createDateField;
        private bool createDateFieldSpecified;
        private string inventoryCodeField;
        private string refDocNumField;
        private string staffCodeField;
        private transactionDetailVO[] transactionDetailListField;
        private string transactionNumberField;
        private int transactionTypeField;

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
        public string inventoryCode {
            get { return inventoryCodeField; }
            set { inventoryCodeField = value; RaisePropertyChanged("inventoryCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string refDocNum {
            get { return refDocNumField; }
            set { refDocNumField = value; RaisePropertyChanged("refDocNum"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public string staffCode {
            get { return staffCodeField; }
            set { staffCodeField = value; RaisePropertyChanged("staffCode"); }
        }

        [System.Xml.Serialization.XmlElement("transactionDetailList", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public transactionDetailVO[] transactionDetailList {
            get { return transactionDetailListField; }
            set { transactionDetailListField = value; RaisePropertyChanged("transactionDetailList"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public string transactionNumber {
            get { return transactionNumberField; }
            set { transactionNumberField = value; RaisePropertyChanged("transactionNumber"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public int transactionType {
            get { return transactionTypeField; }
            set { transactionTypeField = value; RaisePropertyChanged("transactionType"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class voucherGiftSCO : baseSCO {
        private searchDateVO createDateField;
        private searchTextVO customerPhoneField;
        private searchDateVO expiredDateField;
        private searchTextVO serialNoField;
        private searchNumberVO statusField;
        private searchTextVO storeCodeField;
        private searchNumberVO typeField;
        private searchTextVO voucherNameField;
        private searchNumberVO voucherTypeField;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public searchDateVO createDate {
            get { return createDateField; }
            set { createDateField = value; RaisePropertyChanged("createDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public searchTextVO customerPhone {
            get { return customerPhoneField; }
            set { customerPhoneField = value; RaisePropertyChanged("customerPhone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public searchDateVO expiredDate {
            get { return expiredDateField; }
            set { expiredDateField = value; RaisePropertyChanged("expiredDate"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public searchTextVO serialNo {
            get { return serialNoField; }
            set { serialNoField = value; RaisePropertyChanged("serialNo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
        public searchNumberVO status {
            get { return statusField; }
            set { statusField = value; RaisePropertyChanged("status"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
        public searchTextVO storeCode {
            get { return storeCodeField; }
            set { storeCodeField = value; RaisePropertyChanged("storeCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public searchNumberVO type {
            get { return typeField; }
            set { typeField = value; RaisePropertyChanged("type"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 7)]
        public searchTextVO voucherName {
            get { return voucherNameField; }
            set { voucherNameField = value; RaisePropertyChanged("voucherName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 8)]
        public searchNumberVO voucherType {
            get { return voucherTypeField; }
            set { voucherTypeField = value; RaisePropertyChanged("voucherType"); }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public partial class voucherGiftVO : baseVO {
        private decimal availableValueField;
        private bool availableValueFieldSpecified;
        private string createdByField;
        private string customerCodeField;
        private string customerNameField;
        private string customerPhoneField;
        private int effectedDayField;
        private int expiredDurationField;
        private string refSkuField;
        private int statusField;
        private string statusDescriptionField;
        private string storeCodeField;
        private string sValidFromField;
        private string sValidToField;
        private decimal totalValueField;
        private bool totalValueFieldSpecified;
        private string usedCustomerCodeField;
        private string usedCustomerNameField;
        private string usedCustomerPhoneField;
        private System.DateTime validFromField;
        private bool validFromFieldSpecified;
        private System.DateTime validToField;
        private bool validToFieldSpecified;
        private string voucherGiftCodeField;
        private long voucherGiftIdField;
        private string voucherGiftNameField;
        private int voucherGiftTypeField;
        private bool voucherGiftTypeFieldSpecified;
        private int voucherSourceField;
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
        public string createdBy {
            get { return createdByField; }
            set { createdByField = value; RaisePropertyChanged("createdBy"); }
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
        public int effectedDay {
            get { return effectedDayField; }
            set { effectedDayField = value; RaisePropertyChanged("effectedDay"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 6)]
        public int expiredDuration {
            get { return expiredDurationField; }
            set { expiredDurationField = value; RaisePropertyChanged("expiredDuration"); }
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
        public string sValidFrom {
            get { return sValidFromField; }
            set { sValidFromField = value; RaisePropertyChanged("sValidFrom"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 12)]
        public string sValidTo {
            get { return sValidToField; }
            set { sValidToField = value; RaisePropertyChanged("sValidTo"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 13)]
        public decimal totalValue {
            get { return totalValueField; }
            set { totalValueField = value; RaisePropertyChanged("totalValue"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool totalValueSpecified {
            get { return totalValueFieldSpecified; }
            set { totalValueFieldSpecified = value; RaisePropertyChanged("totalValueSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 14)]
        public string usedCustomerCode {
            get { return usedCustomerCodeField; }
            set { usedCustomerCodeField = value; RaisePropertyChanged("usedCustomerCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 15)]
        public string usedCustomerName {
            get { return usedCustomerNameField; }
            set { usedCustomerNameField = value; RaisePropertyChanged("usedCustomerName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 16)]
        public string usedCustomerPhone {
            get { return usedCustomerPhoneField; }
            set { usedCustomerPhoneField = value; RaisePropertyChanged("usedCustomerPhone"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 17)]
        public System.DateTime validFrom {
            get { return validFromField; }
            set { validFromField = value; RaisePropertyChanged("validFrom"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validFromSpecified {
            get { return validFromFieldSpecified; }
            set { validFromFieldSpecified = value; RaisePropertyChanged("validFromSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public System.DateTime validTo {
            get { return validToField; }
            set { validToField = value; RaisePropertyChanged("validTo"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool validToSpecified {
            get { return validToFieldSpecified; }
            set { validToFieldSpecified = value; RaisePropertyChanged("validToSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public string voucherGiftCode {
            get { return voucherGiftCodeField; }
            set { voucherGiftCodeField = value; RaisePropertyChanged("voucherGiftCode"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public long voucherGiftId {
            get { return voucherGiftIdField; }
            set { voucherGiftIdField = value; RaisePropertyChanged("voucherGiftId"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string voucherGiftName {
            get { return voucherGiftNameField; }
            set { voucherGiftNameField = value; RaisePropertyChanged("voucherGiftName"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public int voucherGiftType {
            get { return voucherGiftTypeField; }
            set { voucherGiftTypeField = value; RaisePropertyChanged("voucherGiftType"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool voucherGiftTypeSpecified {
            get { return voucherGiftTypeFieldSpecified; }
            set { voucherGiftTypeFieldSpecified = value; RaisePropertyChanged("voucherGiftTypeSpecified"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 23)]
        public int voucherSource {
            get { return voucherSourceField; }
            set { voucherSourceField = value; RaisePropertyChanged("voucherSource"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 24)]
        public int voucherType {
            get { return voucherTypeField; }
            set { voucherTypeField = value; RaisePropertyChanged("voucherType"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 25)]
        public string voucherTypeDescription {
            get { return voucherTypeDescriptionField; }
            set { voucherTypeDescriptionField = value; RaisePropertyChanged("voucherTypeDescription"); }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 26)]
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
}

#pragma warning restore 1591
