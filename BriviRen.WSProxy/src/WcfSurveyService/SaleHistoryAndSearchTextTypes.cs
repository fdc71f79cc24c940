/*
 * Declares three data classes that XmlSerializer maps to and from XML elements. saleHistoryVO
 * holds a sale record with its totals and an array of line items, plus a derived text that joins
 * those items for display. customerCallingExportSheetVO bundles customer-calling records, surveys
 * and an export date. searchTextVO carries eq, in and like values. Each setter stores its value
 * and then calls RaisePropertyChanged with the property's name. Value-type members are paired with
 * a bool Specified flag, which decides whether XmlSerializer writes the element at all.
 */
namespace BriviRen.WSProxy.WcfSurveyService {
    using System.Linq;
    using BriviRen.Framework;
    /// <summary>
    /// A sale record whose change notification comes from baseVO, since RaisePropertyChanged is not
    /// declared here. Members marked XmlIgnore stay out of the XML, so AllItemDescription and the
    /// Specified flags exist only on the client object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class saleHistoryVO : baseVO {
        
        private string channelField;
        
        private string counterCodeField;
        
        private System.DateTime createdDateField;
        
        /// <summary>
        /// Backs createdDateSpecified. It starts false, so a new object omits createdDate from the
        /// XML until a caller sets the flag.
        /// </summary>
        private bool createdDateFieldSpecified;
        
        private string customerCodeField;
        
        private string customerNameField;
        
        private string receiptNumberField;
        
        private long saleHistoryIdField;
        
        private bool saleHistoryIdFieldSpecified;
        
        private saleHistoryItemVO[] saleHistoryItemVOsField;
        
        private string saleHistoryNumberField;
        
        private decimal totalAmountField;
        
        private bool totalAmountFieldSpecified;
        
        private decimal totalQtyField;
        
        private bool totalQtyFieldSpecified;
        
        /// <summary>
        /// Order fixes where each element sits in the XML sequence, from 0 through 10 in this
        /// class. XmlSerializer rejects a type in which some serialized members carry Order and
        /// others do not, so any new element needs its own Order value.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string counterCode {
            get {
                return this.counterCodeField;
            }
            set {
                this.counterCodeField = value;
                this.RaisePropertyChanged("counterCode");
            }
        }
        
        /// <summary>
        /// DateTime cannot be null, so a missing element cannot be shown through this property.
        /// Without the Specified flag, an absent date reads back as DateTime.MinValue.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.RaisePropertyChanged("createdDate");
            }
        }
        
        /// <summary>
        /// XmlSerializer pairs this flag with createdDate by name. When the flag is false,
        /// createdDate is left out on write. On read, the flag is set only if the element was
        /// present in the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
                this.RaisePropertyChanged("createdDateSpecified");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
                this.RaisePropertyChanged("customerName");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string receiptNumber {
            get {
                return this.receiptNumberField;
            }
            set {
                this.receiptNumberField = value;
                this.RaisePropertyChanged("receiptNumber");
            }
        }
        
        /// <summary>
        /// The id is a long and is written only while saleHistoryIdSpecified is true. An object
        /// built in code therefore sends no id unless both values are set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public long saleHistoryId {
            get {
                return this.saleHistoryIdField;
            }
            set {
                this.saleHistoryIdField = value;
                this.RaisePropertyChanged("saleHistoryId");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saleHistoryIdSpecified {
            get {
                return this.saleHistoryIdFieldSpecified;
            }
            set {
                this.saleHistoryIdFieldSpecified = value;
                this.RaisePropertyChanged("saleHistoryIdSpecified");
            }
        }
        
        /// <summary>
        /// An array under XmlElement is written as one saleHistoryItemVOs element per item, with no
        /// wrapper element. A null array writes no elements. With IsNullable, a null entry is
        /// written as a nil element instead of being dropped.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("saleHistoryItemVOs", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public saleHistoryItemVO[] saleHistoryItemVOs {
            get {
                return this.saleHistoryItemVOsField;
            }
            set {
                this.saleHistoryItemVOsField = value;
                this.RaisePropertyChanged("saleHistoryItemVOs");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string saleHistoryNumber {
            get {
                return this.saleHistoryNumberField;
            }
            set {
                this.saleHistoryNumberField = value;
                this.RaisePropertyChanged("saleHistoryNumber");
            }
        }
        
        /// <summary>
        /// Like totalQty, this decimal is only sent while its Specified flag is true. An amount of
        /// 0 with the flag false is indistinguishable from an absent amount.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public decimal totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
                this.RaisePropertyChanged("totalAmount");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalAmountSpecified {
            get {
                return this.totalAmountFieldSpecified;
            }
            set {
                this.totalAmountFieldSpecified = value;
                this.RaisePropertyChanged("totalAmountSpecified");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public decimal totalQty {
            get {
                return this.totalQtyField;
            }
            set {
                this.totalQtyField = value;
                this.RaisePropertyChanged("totalQty");
            }
        }
        
        /// <summary>
        /// This is the last Specified flag in the class. It gates totalQty, the final element at
        /// Order 10.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalQtySpecified {
            get {
                return this.totalQtyFieldSpecified;
            }
            set {
                this.totalQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalQtySpecified");
            }
        }

        /// <summary>
        /// Holds either a value assigned through the setter or the text built on the last read of
        /// AllItemDescription. The getter overwrites it whenever items are present.
        /// </summary>
        private string _allItemDescription;

        /// <summary>
        /// Builds a display text that lists every item as sku-description, one per line. It is
        /// rebuilt on each read from the current saleHistoryItemVOs. Because it is ignored by
        /// XmlSerializer, it is never sent or received.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string AllItemDescription {
            get {
                // With no item array, the getter skips rebuilding and returns whatever is stored.
                // That is the setter's last value, an earlier built text, or null.
                if (saleHistoryItemVOs != null) {
                    // The text is reset before appending, so repeated reads do not pile up
                    // entries. With an empty array the loop does not run, and the result is null.
                    _allItemDescription = null;
                    for (int i = 0; i < saleHistoryItemVOs.Count(); i++) { 
                        var item = saleHistoryItemVOs[i];
                        // Every item except the last is followed by a newline and a space. For
                        // example, items A1/Red and B2/Blue give "A1-Red\n B2-Blue". A null sku or
                        // description adds nothing between the parts, so it leaves just "-".
                        if (i < saleHistoryItemVOs.Count() - 1) {
                            _allItemDescription += item.sku + "-" + item.description + "\n ";
                        }
                        else {
                            _allItemDescription += item.sku + "-" + item.description;
                        }
                    }
                }
                return (_allItemDescription);
            }
            // A value set here is returned only while saleHistoryItemVOs is null. Once items
            // exist, the next read replaces it with the built text.
            set {
                _allItemDescription = value;
                this.RaisePropertyChanged("AllItemDescription");
            }
        }
    }
    
    /// <summary>
    /// An export bundle that implements INotifyPropertyChanged itself, rather than through baseVO.
    /// Its three elements are the calling records, the export date and the surveys, in that order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class customerCallingExportSheetVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private customerCallingVO[] customerCallingVOsField;
        
        private System.DateTime exportDateField;
        
        private bool exportDateFieldSpecified;
        
        private surveyVO[] surveyVOsField;
        
        /// <summary>
        /// Each record becomes its own customerCallingVOs element. A null array writes nothing, and
        /// null entries are written as nil elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("customerCallingVOs", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public customerCallingVO[] customerCallingVOs {
            get {
                return this.customerCallingVOsField;
            }
            set {
                this.customerCallingVOsField = value;
                this.RaisePropertyChanged("customerCallingVOs");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime exportDate {
            get {
                return this.exportDateField;
            }
            set {
                this.exportDateField = value;
                this.RaisePropertyChanged("exportDate");
            }
        }
        
        /// <summary>
        /// Gates exportDate in the same way as the other Specified flags. It stays false unless set
        /// by a caller or by reading an exportDate element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exportDateSpecified {
            get {
                return this.exportDateFieldSpecified;
            }
            set {
                this.exportDateFieldSpecified = value;
                this.RaisePropertyChanged("exportDateSpecified");
            }
        }
        
        /// <summary>
        /// Serialized after exportDate at Order 2, with one surveyVOs element per survey.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("surveyVOs", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public surveyVO[] surveyVOs {
            get {
                return this.surveyVOsField;
            }
            set {
                this.surveyVOsField = value;
                this.RaisePropertyChanged("surveyVOs");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Copies the event delegate to a local before the null check. A handler removed on another
        /// thread between the check and the call then cannot turn the invocation into a null call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Holds three values, eq, in and like, written in that order. It is not derived from baseVO,
    /// so it declares its own PropertyChanged event.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class searchTextVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string eqField;
        
        private string[] inField;
        
        private string likeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }
        
        /// <summary>
        /// The verbatim @ lets the C# keyword serve as a property name, while the XML element and
        /// the notification name stay "in". Each array entry is written as a separate in element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("in", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string like {
            get {
                return this.likeField;
            }
            set {
                this.likeField = value;
                this.RaisePropertyChanged("like");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This is the same snapshot-then-invoke pattern as in customerCallingExportSheetVO. If
        /// nothing subscribes, the call does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
