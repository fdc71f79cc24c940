/*
 * Describes a survey record that XmlSerializer writes as elements in Order 0 to 13. It holds
 * customer details, a description, question ids and full question objects, a group, an id, a
 * number, a type and a response count. Value-type elements with a Specified flag are sent only
 * when that flag is true, while processType and surveyType have no flag and are always sent.
 * ProcessTypeLocal sits outside the XML and has its own value apart from processType.
 */
namespace BriviRen.WSProxy.WcfSurveyService {

    /// <summary>
    /// Derives from baseVO, which supplies the RaisePropertyChanged called by every setter. XmlType
    /// places the type in the same XML namespace as the other data objects.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlType(Namespace = "http://webservices.rms.briviren.ralvoria.com/")]
    public class surveyVO : baseVO {
        
        private string channelField;
        
        private string customerCodeField;
        
        private string customerNameField;
        
        private string descriptionField;
        
        private System.DateTime firstBuyingDateField;
        
        private bool firstBuyingDateFieldSpecified;
        
        private int processTypeField;
        
        /// <summary>
        /// Each entry may be null, because the element type is Nullable&lt;long&gt;. That lets a
        /// position in the list be empty without a placeholder number.
        /// </summary>
        private System.Nullable<long>[] questionIdsField;
        
        private questionVO[] questionVOsField;
        
        private int surveyGroupField;
        
        private bool surveyGroupFieldSpecified;
        
        private long surveyIdField;
        
        private bool surveyIdFieldSpecified;
        
        private string surveyNumberField;
        
        private int surveyTypeField;
        
        private string telField;
        
        private long totalResponseField;
        
        private bool totalResponseFieldSpecified;
        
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
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
                this.RaisePropertyChanged("customerName");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        /// <summary>
        /// Sent only when firstBuyingDateSpecified is true. On read, an absent date leaves
        /// DateTime.MinValue and the flag false.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime firstBuyingDate {
            get {
                return this.firstBuyingDateField;
            }
            set {
                this.firstBuyingDateField = value;
                this.RaisePropertyChanged("firstBuyingDate");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstBuyingDateSpecified {
            get {
                return this.firstBuyingDateFieldSpecified;
            }
            set {
                this.firstBuyingDateFieldSpecified = value;
                this.RaisePropertyChanged("firstBuyingDateSpecified");
            }
        }
        
        /// <summary>
        /// An int with no Specified pair, so it is written on every serialization, as 0 when unset.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int processType {
            get {
                return this.processTypeField;
            }
            set {
                this.processTypeField = value;
                this.RaisePropertyChanged("processType");
            }
        }
        
        /// <summary>
        /// One questionIds element is written per entry. A null entry is written as a nil element
        /// rather than skipped, so the number of entries survives the round trip.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("questionIds", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<long>[] questionIds {
            get {
                return this.questionIdsField;
            }
            set {
                this.questionIdsField = value;
                this.RaisePropertyChanged("questionIds");
            }
        }
        
        /// <summary>
        /// Full question objects, one questionVOs element each. Nothing here keeps them matched to
        /// questionIds.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("questionVOs", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public questionVO[] questionVOs {
            get {
                return this.questionVOsField;
            }
            set {
                this.questionVOsField = value;
                this.RaisePropertyChanged("questionVOs");
            }
        }
        
        /// <summary>
        /// surveyGroup is an int that is sent only when surveyGroupSpecified is true, unlike
        /// processType and surveyType.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public int surveyGroup {
            get {
                return this.surveyGroupField;
            }
            set {
                this.surveyGroupField = value;
                this.RaisePropertyChanged("surveyGroup");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool surveyGroupSpecified {
            get {
                return this.surveyGroupFieldSpecified;
            }
            set {
                this.surveyGroupFieldSpecified = value;
                this.RaisePropertyChanged("surveyGroupSpecified");
            }
        }
        
        /// <summary>
        /// A long that is omitted unless surveyIdSpecified is also set. A new survey built in code
        /// therefore goes out without an id.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public long surveyId {
            get {
                return this.surveyIdField;
            }
            set {
                this.surveyIdField = value;
                this.RaisePropertyChanged("surveyId");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool surveyIdSpecified {
            get {
                return this.surveyIdFieldSpecified;
            }
            set {
                this.surveyIdFieldSpecified = value;
                this.RaisePropertyChanged("surveyIdSpecified");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string surveyNumber {
            get {
                return this.surveyNumberField;
            }
            set {
                this.surveyNumberField = value;
                this.RaisePropertyChanged("surveyNumber");
            }
        }
        
        /// <summary>
        /// Always written, because no Specified flag exists for surveyType.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public int surveyType {
            get {
                return this.surveyTypeField;
            }
            set {
                this.surveyTypeField = value;
                this.RaisePropertyChanged("surveyType");
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string tel {
            get {
                return this.telField;
            }
            set {
                this.telField = value;
                this.RaisePropertyChanged("tel");
            }
        }
        
        /// <summary>
        /// The last serialized element at Order 13. It is written only while totalResponseSpecified
        /// is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public long totalResponse {
            get {
                return this.totalResponseField;
            }
            set {
                this.totalResponseField = value;
                this.RaisePropertyChanged("totalResponse");
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalResponseSpecified {
            get {
                return this.totalResponseFieldSpecified;
            }
            set {
                this.totalResponseFieldSpecified = value;
                this.RaisePropertyChanged("totalResponseSpecified");
            }
        }
        
        /// <summary>
        /// Backs ProcessTypeLocal. It defaults to 0 and is independent of processTypeField.
        /// </summary>
        private int _processTypeLocal;
        
        /// <summary>
        /// A process type kept only on the client. Setting it does not change processType, and
        /// processType from the XML does not fill it in.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public int ProcessTypeLocal {
            get {
                return _processTypeLocal;
            }
            set {
                _processTypeLocal = value;
                this.RaisePropertyChanged("ProcessTypeLocal");
            }
        }
    }
}
