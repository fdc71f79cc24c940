/*
 * Defines data records that XmlSerializer maps to and from elements in one XML namespace. They are
 * an error record with a code, parameters and text; a file record whose bytes travel as base64; a
 * consent form holding repeated consent details; a wrapper that holds that form; and a
 * membership-level record. Each property setter stores the value in its backing field and then
 * raises PropertyChanged with the property's name, so any listener sees every assignment, even one
 * that repeats the current value. For optional value-typed properties, XmlSerializer reads a
 * paired Specified flag, so callers must set the value and its flag for the element to be written.
 */
namespace BriviRen.WSProxy.WcfMasterDataService {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class BusinessException : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The Order numbers on the properties fix the sequence of child elements as errorCode,
        /// params, then message. Because the element is not nullable, a null string here means
        /// XmlSerializer omits errorCode from the output instead of writing an empty element.
        /// </summary>
        private string errorCodeField;
        
        /// <summary>
        /// The property uses XmlElement rather than XmlArray, so each entry is written as its own
        /// sibling params element with no wrapper. For example, { "a", "b" } becomes two params
        /// elements in a row, and a null or empty array writes none.
        /// </summary>
        private string[] paramsField;
        
        /// <summary>
        /// Written last among the three elements because of Order=2; a null value leaves the
        /// message element out.
        /// </summary>
        private string messageField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            // The field is assigned before the event is raised, so a handler that reads errorCode
            // during PropertyChanged already sees the new value.
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("params", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] @params {
            // The @ prefix lets the C# keyword params serve as the property name; the event still
            // reports the name as "params", matching the XML element name.
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
                this.RaisePropertyChanged("params");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string message {
            get {
                return this.messageField;
            }
            // Assigning null also raises PropertyChanged, since the setter does no comparison or
            // validation.
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        /// <summary>
        /// Stays null until a handler subscribes; the setters reach it only through
        /// RaisePropertyChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Copies the delegate into a local before the null check. If the last subscriber
        /// unsubscribes on another thread between the check and the call, the invoke still runs on
        /// the copy and cannot throw NullReferenceException. With no subscribers nothing happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class dataFile : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Form=Unqualified means the extension, file and fileName child elements are written with
        /// no namespace, even though the dataFile type itself belongs to the type namespace.
        /// </summary>
        private string extensionField;

        /// <summary>
        /// The base64Binary data type makes XmlSerializer encode these bytes as base64 text and
        /// decode them on read. For example, three bytes become four characters, and a null array
        /// omits the file element.
        /// </summary>
        private byte[] fileField;

        /// <summary>
        /// Kept separate from extension, and nothing here joins or checks the two; the caller
        /// supplies both.
        /// </summary>
        private string fileNameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
                this.RaisePropertyChanged("extension");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public byte[] file {
            get {
                return this.fileField;
            }
            // The caller's array reference is stored as is. Changing the array's contents
            // afterwards changes what gets serialized without raising PropertyChanged, because
            // only reassigning the property fires the event.
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        /// <summary>
        /// Each class declares its own event and raiser, since they share no base type beyond
        /// object.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class consentDetailVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// A bool cannot be null, so whether allowedFlag appears in the XML is tracked separately
        /// by allowedFlagFieldSpecified rather than by this field's value.
        /// </summary>
        private bool allowedFlagField;

        /// <summary>
        /// XmlSerializer writes allowedFlag only when this flag is true, and it sets the flag to
        /// true when it reads an allowedFlag element. If you set allowedFlag = true but leave this
        /// false, the element is silently dropped and the receiver sees it as absent.
        /// </summary>
        private bool allowedFlagFieldSpecified;

        /// <summary>
        /// Written after allowedFlag because of Order=1; a null value omits the element.
        /// </summary>
        private string consentTypeField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool allowedFlag {
            get {
                return this.allowedFlagField;
            }
            set {
                this.allowedFlagField = value;
                this.RaisePropertyChanged("allowedFlag");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowedFlagSpecified {
            get {
                return this.allowedFlagFieldSpecified;
            }
            // XmlIgnore keeps this flag out of the XML itself; its only role is deciding whether
            // allowedFlag is emitted. Changing it still raises PropertyChanged under the name
            // "allowedFlagSpecified".
            set {
                this.allowedFlagFieldSpecified = value;
                this.RaisePropertyChanged("allowedFlagSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string consentType {
            get {
                return this.consentTypeField;
            }
            set {
                this.consentTypeField = value;
                this.RaisePropertyChanged("consentType");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same copy-then-invoke pattern as the other records, so it is safe against a handler
        /// being removed mid-call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class consentFormVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The details are written as repeated consentDetails elements with no wrapper.
        /// IsNullable=true means a null entry inside the array is written as a consentDetails
        /// element marked xsi:nil rather than skipped, so entry positions survive a round trip. A
        /// null array writes no elements at all.
        /// </summary>
        private consentDetailVO[] consentDetailsField;

        /// <summary>
        /// Follows the details in the output because of Order=1.
        /// </summary>
        private string consentNoteField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("consentDetails", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public consentDetailVO[] consentDetails {
            get {
                return this.consentDetailsField;
            }
            set {
                // Replacing the whole array raises PropertyChanged. Editing entries in place does
                // not, although each consentDetailVO raises its own event for its own properties.
                this.consentDetailsField = value;
                this.RaisePropertyChanged("consentDetails");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string consentNote {
            get {
                return this.consentNoteField;
            }
            set {
                this.consentNoteField = value;
                this.RaisePropertyChanged("consentNote");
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
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class customerExtraInfoVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The nested consent form. When it is null the consentFormVO element is omitted, and an
        /// enclosing customerExtraInfoVO element is written empty.
        /// </summary>
        private consentFormVO consentFormVOField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public consentFormVO consentFormVO {
            get {
                return this.consentFormVOField;
            }
            set {
                // The wrapper does not subscribe to the nested form's PropertyChanged. A change
                // inside the form therefore raises nothing here; only replacing the form does.
                this.consentFormVOField = value;
                this.RaisePropertyChanged("consentFormVO");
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
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.rms.briviren.example/")]
    public partial class membershipLevelVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Unlike the other value-typed fields in this record, deleteFlag has no Specified partner.
        /// It is therefore written on every serialization, as false when never set.
        /// </summary>
        private bool deleteFlagField;

        /// <summary>
        /// Paired with expireDurationFieldSpecified. Setting expireDuration = 30 alone leaves the
        /// flag false, so the element is omitted and the receiver never gets 30.
        /// </summary>
        private int expireDurationField;

        private bool expireDurationFieldSpecified;

        /// <summary>
        /// levelCode, levelName, membershipCode, membershipName and note are reference types, so a
        /// null value omits the element and no Specified flag is needed.
        /// </summary>
        private string levelCodeField;

        private string levelNameField;

        private string membershipCodeField;

        /// <summary>
        /// Setting membershipLevelId = 5 without also setting membershipLevelIdSpecified = true
        /// leaves out the id element entirely. When reading, an absent element leaves the id at 0
        /// with the flag false, which is how 0 from the XML can be told apart from "not sent".
        /// </summary>
        private int membershipLevelIdField;

        private bool membershipLevelIdFieldSpecified;

        private string membershipNameField;

        private string noteField;

        /// <summary>
        /// remindDownBefore is Order=8, placed between note and remindUpPoints in the element
        /// sequence.
        /// </summary>
        private int remindDownBeforeField;

        private bool remindDownBeforeFieldSpecified;

        /// <summary>
        /// decimal is serialized as xs:decimal text in base 10, so a value such as 0.1 round-trips
        /// exactly rather than picking up binary floating-point error.
        /// </summary>
        private decimal remindUpPointsField;

        private bool remindUpPointsFieldSpecified;

        /// <summary>
        /// resetPoints and startPoints follow the same value-plus-Specified pattern, so each one
        /// needs its own flag set to be sent.
        /// </summary>
        private decimal resetPointsField;

        private bool resetPointsFieldSpecified;

        private decimal startPointsField;

        private bool startPointsFieldSpecified;

        /// <summary>
        /// Order=12, written just before updateDate; omitted unless
        /// upLevelKeepDurationFieldSpecified is true.
        /// </summary>
        private int upLevelKeepDurationField;
        private bool upLevelKeepDurationFieldSpecified;

        /// <summary>
        /// A DateTime defaults to DateTime.MinValue. While updateDateFieldSpecified is false that
        /// default is never written, and when it is written XmlSerializer uses xs:dateTime form.
        /// </summary>
        private System.DateTime updateDateField;
        private bool updateDateFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool deleteFlag {
            get {
                return this.deleteFlagField;
            }
            set {
                // Raises PropertyChanged even when false is assigned over false, because the
                // setter does no comparison.
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int expireDuration {
            get {
                return this.expireDurationField;
            }
            set {
                this.expireDurationField = value;
                this.RaisePropertyChanged("expireDuration");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expireDurationSpecified {
            get {
                return this.expireDurationFieldSpecified;
            }
            set {
                // Each *Specified setter raises its own notification, separate from the value's.
                // Setting a value and its flag therefore fires two events, one per name.
                this.expireDurationFieldSpecified = value;
                this.RaisePropertyChanged("expireDurationSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string levelCode {
            get {
                return this.levelCodeField;
            }
            set {
                this.levelCodeField = value;
                this.RaisePropertyChanged("levelCode");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string levelName {
            get {
                return this.levelNameField;
            }
            set {
                this.levelNameField = value;
                this.RaisePropertyChanged("levelName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string membershipCode {
            get {
                return this.membershipCodeField;
            }
            set {
                this.membershipCodeField = value;
                this.RaisePropertyChanged("membershipCode");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int membershipLevelId {
            get {
                return this.membershipLevelIdField;
            }
            set {
                // Assigning the id does not touch membershipLevelIdFieldSpecified. The two are
                // updated only through their own setters, or by XmlSerializer during reads.
                this.membershipLevelIdField = value;
                this.RaisePropertyChanged("membershipLevelId");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool membershipLevelIdSpecified {
            get {
                return this.membershipLevelIdFieldSpecified;
            }
            set {
                this.membershipLevelIdFieldSpecified = value;
                this.RaisePropertyChanged("membershipLevelIdSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string membershipName {
            get {
                return this.membershipNameField;
            }
            set {
                this.membershipNameField = value;
                this.RaisePropertyChanged("membershipName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public int remindDownBefore {
            get {
                return this.remindDownBeforeField;
            }
            set {
                this.remindDownBeforeField = value;
                this.RaisePropertyChanged("remindDownBefore");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remindDownBeforeSpecified {
            get {
                return this.remindDownBeforeFieldSpecified;
            }
            set {
                this.remindDownBeforeFieldSpecified = value;
                this.RaisePropertyChanged("remindDownBeforeSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public decimal remindUpPoints {
            get {
                return this.remindUpPointsField;
            }
            set {
                this.remindUpPointsField = value;
                this.RaisePropertyChanged("remindUpPoints");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remindUpPointsSpecified {
            get {
                return this.remindUpPointsFieldSpecified;
            }
            set {
                this.remindUpPointsFieldSpecified = value;
                this.RaisePropertyChanged("remindUpPointsSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public decimal resetPoints {
            get {
                return this.resetPointsField;
            }
            set {
                this.resetPointsField = value;
                this.RaisePropertyChanged("resetPoints");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resetPointsSpecified {
            get {
                return this.resetPointsFieldSpecified;
            }
            set {
                this.resetPointsFieldSpecified = value;
                this.RaisePropertyChanged("resetPointsSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public decimal startPoints {
            get {
                return this.startPointsField;
            }
            set {
                this.startPointsField = value;
                this.RaisePropertyChanged("startPoints");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startPointsSpecified {
            get {
                return this.startPointsFieldSpecified;
            }
            set {
                this.startPointsFieldSpecified = value;
                this.RaisePropertyChanged("startPointsSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public int upLevelKeepDuration {
            get {
                return this.upLevelKeepDurationField;
            }
            set {
                this.upLevelKeepDurationField = value;
                this.RaisePropertyChanged("upLevelKeepDuration");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upLevelKeepDurationSpecified {
            get {
                return this.upLevelKeepDurationFieldSpecified;
            }
            set {
                this.upLevelKeepDurationFieldSpecified = value;
                this.RaisePropertyChanged("upLevelKeepDurationSpecified");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public System.DateTime updateDate {
            get {
                return this.updateDateField;
            }
            set {
                // Stores the DateTime unchanged, including its Kind, which decides the time-zone
                // suffix XmlSerializer writes.
                this.updateDateField = value;
                this.RaisePropertyChanged("updateDate");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateDateSpecified {
            get {
                return this.updateDateFieldSpecified;
            }
            set {
                this.updateDateFieldSpecified = value;
                this.RaisePropertyChanged("updateDateSpecified");
            }
        }
        
        /// <summary>
        /// Every property setter in this record, including the fourteen serialized ones and the
        /// *Specified flags, raises this event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Passes the name string given by each setter. A property renamed without updating its
        /// string would notify under the old name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
