namespace BriviRen.WSProxy.WcfPurchaseService {
    using System.Xml.Serialization;
    using Framework = BriviRen.Framework;
    using System;
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class asnVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private asnDetailVO[] asnDetailVOsField;
        
        private long asnIdField;
        
        private bool asnIdFieldSpecified;
        
        private string asnNumberField;
        
        private int asnStatusField;
        
        private string counterCodesField;
        
        private string counterNameField;
        
        private bool deleteFlagField;
        
        private System.DateTime deliveredDateField;
        
        private bool deliveredDateFieldSpecified;
        
        private System.DateTime doCreatedDateField;
        
        private bool doCreatedDateFieldSpecified;
        
        private string doNumberField;
        
        private string orderTypeField;
        
        private string poNumbersField;
        
        private string receivingLocationField;
        
        private string soNumbersField;
        
        private decimal totalDiffQtyField;
        
        private bool totalDiffQtyFieldSpecified;
        
        private decimal totalDiffValueField;
        
        private bool totalDiffValueFieldSpecified;
        
        private decimal totalDoQtyField;
        
        private bool totalDoQtyFieldSpecified;
        
        private decimal totalDoValueField;
        
        private bool totalDoValueFieldSpecified;
        
        private decimal totalSoQtyField;
        
        private bool totalSoQtyFieldSpecified;
        
        private decimal totalSoValueField;
        
        private bool totalSoValueFieldSpecified;
        
        private System.DateTime updateDateField;
        
        private bool updateDateFieldSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string counterCodeName {
            get {
                return this.counterCodes + "-" + this.counterName;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string asnStatusName {
            get {
                if ((this.asnStatus == 1)) {
                    return Framework.Constants.STATUS_OPEN;
                }
                else {
                    return Framework.Constants.STATUS_CLOSED;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("asnDetailVOs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public asnDetailVO[] asnDetailVOs {
            get {
                return this.asnDetailVOsField;
            }
            set {
                this.asnDetailVOsField = value;
                this.RaisePropertyChanged("asnDetailVOs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public long asnId {
            get {
                return this.asnIdField;
            }
            set {
                this.asnIdField = value;
                this.RaisePropertyChanged("asnId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool asnIdSpecified {
            get {
                return this.asnIdFieldSpecified;
            }
            set {
                this.asnIdFieldSpecified = value;
                this.RaisePropertyChanged("asnIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string asnNumber {
            get {
                return this.asnNumberField;
            }
            set {
                this.asnNumberField = value;
                this.RaisePropertyChanged("asnNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int asnStatus {
            get {
                return this.asnStatusField;
            }
            set {
                this.asnStatusField = value;
                this.RaisePropertyChanged("asnStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string counterCodes {
            get {
                return this.counterCodesField;
            }
            set {
                this.counterCodesField = value;
                this.RaisePropertyChanged("counterCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string counterName {
            get {
                return this.counterNameField;
            }
            set {
                this.counterNameField = value;
                this.RaisePropertyChanged("counterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool deleteFlag {
            get {
                return this.deleteFlagField;
            }
            set {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public System.DateTime deliveredDate {
            get {
                return this.deliveredDateField;
            }
            set {
                this.deliveredDateField = value;
                this.RaisePropertyChanged("deliveredDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliveredDateSpecified {
            get {
                return this.deliveredDateFieldSpecified;
            }
            set {
                this.deliveredDateFieldSpecified = value;
                this.RaisePropertyChanged("deliveredDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public System.DateTime doCreatedDate {
            get {
                return this.doCreatedDateField;
            }
            set {
                this.doCreatedDateField = value;
                this.RaisePropertyChanged("doCreatedDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool doCreatedDateSpecified {
            get {
                return this.doCreatedDateFieldSpecified;
            }
            set {
                this.doCreatedDateFieldSpecified = value;
                this.RaisePropertyChanged("doCreatedDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string doNumber {
            get {
                return this.doNumberField;
            }
            set {
                this.doNumberField = value;
                this.RaisePropertyChanged("doNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string poNumbers {
            get {
                return this.poNumbersField;
            }
            set {
                this.poNumbersField = value;
                this.RaisePropertyChanged("poNumbers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string receivingLocation {
            get {
                return this.receivingLocationField;
            }
            set {
                this.receivingLocationField = value;
                this.RaisePropertyChanged("receivingLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string soNumbers {
            get {
                return this.soNumbersField;
            }
            set {
                this.soNumbersField = value;
                this.RaisePropertyChanged("soNumbers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public decimal totalDiffQty {
            get {
                return this.totalDiffQtyField;
            }
            set {
                this.totalDiffQtyField = value;
                this.RaisePropertyChanged("totalDiffQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalDiffQtySpecified {
            get {
                return this.totalDiffQtyFieldSpecified;
            }
            set {
                this.totalDiffQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalDiffQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public decimal totalDiffValue {
            get {
                return this.totalDiffValueField;
            }
            set {
                this.totalDiffValueField = value;
                this.RaisePropertyChanged("totalDiffValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalDiffValueSpecified {
            get {
                return this.totalDiffValueFieldSpecified;
            }
            set {
                this.totalDiffValueFieldSpecified = value;
                this.RaisePropertyChanged("totalDiffValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public decimal totalDoQty {
            get {
                return this.totalDoQtyField;
            }
            set {
                this.totalDoQtyField = value;
                this.RaisePropertyChanged("totalDoQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalDoQtySpecified {
            get {
                return this.totalDoQtyFieldSpecified;
            }
            set {
                this.totalDoQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalDoQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public decimal totalDoValue {
            get {
                return this.totalDoValueField;
            }
            set {
                this.totalDoValueField = value;
                this.RaisePropertyChanged("totalDoValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalDoValueSpecified {
            get {
                return this.totalDoValueFieldSpecified;
            }
            set {
                this.totalDoValueFieldSpecified = value;
                this.RaisePropertyChanged("totalDoValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public decimal totalSoQty {
            get {
                return this.totalSoQtyField;
            }
            set {
                this.totalSoQtyField = value;
                this.RaisePropertyChanged("totalSoQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSoQtySpecified {
            get {
                return this.totalSoQtyFieldSpecified;
            }
            set {
                this.totalSoQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalSoQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public decimal totalSoValue {
            get {
                return this.totalSoValueField;
            }
            set {
                this.totalSoValueField = value;
                this.RaisePropertyChanged("totalSoValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSoValueSpecified {
            get {
                return this.totalSoValueFieldSpecified;
            }
            set {
                this.totalSoValueFieldSpecified = value;
                this.RaisePropertyChanged("totalSoValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public System.DateTime updateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
                this.RaisePropertyChanged("updateDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateDateSpecified {
            get {
                return this.updateDateFieldSpecified;
            }
            set {
                this.updateDateFieldSpecified = value;
                this.RaisePropertyChanged("updateDateSpecified");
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class replenishmentProgramVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string brandCodeField;
        
        private string brandNameField;
        
        private replenishmentContentVO contentField;
        
        private string programNameField;
        
        private rationalVO[] rationalVOsField;
        
        private long replenishmentProgramIdField;
        
        private bool replenishmentProgramIdFieldSpecified;
        
        private int statusField;
        
        private string statusNameField;
        
        private varianceVO[] variancesField;
        
        public long id {
            get {
                return this.replenishmentProgramId;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string brandCode {
            get {
                return this.brandCodeField;
            }
            set {
                this.brandCodeField = value;
                this.RaisePropertyChanged("brandCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string brandName {
            get {
                return this.brandNameField;
            }
            set {
                this.brandNameField = value;
                this.RaisePropertyChanged("brandName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public replenishmentContentVO content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
                this.RaisePropertyChanged("content");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string programName {
            get {
                return this.programNameField;
            }
            set {
                this.programNameField = value;
                this.RaisePropertyChanged("programName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rationalVOs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public rationalVO[] rationalVOs {
            get {
                return this.rationalVOsField;
            }
            set {
                this.rationalVOsField = value;
                this.RaisePropertyChanged("rationalVOs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public long replenishmentProgramId {
            get {
                return this.replenishmentProgramIdField;
            }
            set {
                this.replenishmentProgramIdField = value;
                this.RaisePropertyChanged("replenishmentProgramId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replenishmentProgramIdSpecified {
            get {
                return this.replenishmentProgramIdFieldSpecified;
            }
            set {
                this.replenishmentProgramIdFieldSpecified = value;
                this.RaisePropertyChanged("replenishmentProgramIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string statusName {
            get {
                return this.statusNameField;
            }
            set {
                this.statusNameField = value;
                this.RaisePropertyChanged("statusName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("variances", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public varianceVO[] variances {
            get {
                return this.variancesField;
            }
            set {
                this.variancesField = value;
                this.RaisePropertyChanged("variances");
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
