/*
 * Describes one customer-calling record as exchanged in XML: customer and contact data, the store
 * and the person by baCode, points, process type, status, a linked sale history, a survey and its
 * result details. Serialized elements come first, fixed in order from 0 to 25. After them come
 * XmlIgnore members that exist only on the client. Display strings are derived from the serialized
 * values: store and BA labels, a status text looked up by code, and an address whose form depends
 * on the terminal's client type. When that type is Counter, the address is assembled from the
 * extra address parts, which live outside the XML.
 */
namespace BriviRen.WSProxy.WcfSurveyService {
using System;
using System.Text;
using BriviRen.Framework;

/// <summary>
/// Change notification comes from baseVO, since RaisePropertyChanged is not declared here. A single
/// record can carry a whole saleHistoryVO and a surveyVO, so one calling record serializes with its
/// nested sale items and survey questions.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
public class customerCallingVO : baseVO {
    
    private string addressField;
    
    private string baCodeField;
    
    private string baNameField;
    
    private System.DateTime createdDateField;
    
    private bool createdDateFieldSpecified;
    
    private long customerCallingIdField;
    
    private bool customerCallingIdFieldSpecified;
    
    private string customerCodeField;
    
    private string customerNameField;
    
    private string emailField;
    
    private System.DateTime firstBuyingDateField;
    
    private bool firstBuyingDateFieldSpecified;
    
    private string firstProductField;
    
    private string levelCodeField;
    
    private string levelNameField;
    
    private string membershipCodeField;
    
    private string membershipNameField;
    
    private string noteField;
    
    private decimal pointsField;
    
    private bool pointsFieldSpecified;
    
    /// <summary>
    /// processType and status are ints with no Specified pair. They are therefore always written,
    /// and 0 is sent when nothing was set.
    /// </summary>
    private int processTypeField;
    
    private string processTypeNameField;
    
    private saleHistoryVO saleHistoryVOField;
    
    private int statusField;
    
    private string storeCodeField;
    
    private string storeNameField;
    
    private string surveyNumberField;
    
    private surveyResultDetailVO[] surveyResultDetailVOsField;
    
    private surveyVO surveyVOField;
    
    private string telField;
    
    /// <summary>
    /// Elements are read and written in Order sequence, from address at 0 to tel at 25. A new
    /// serialized member needs an Order value, because XmlSerializer refuses a mix of ordered and
    /// unordered elements.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string address {
        get {
            return this.addressField;
        }
        set {
            this.addressField = value;
            this.RaisePropertyChanged("address");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public string baCode {
        get {
            return this.baCodeField;
        }
        set {
            this.baCodeField = value;
            this.RaisePropertyChanged("baCode");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
    public string baName {
        get {
            return this.baNameField;
        }
        set {
            this.baNameField = value;
            this.RaisePropertyChanged("baName");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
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
    /// While this is false, createdDate is omitted on write. On read it becomes true only when a
    /// createdDate element arrived. Without it, an absent date looks like DateTime.MinValue.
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
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
    public long customerCallingId {
        get {
            return this.customerCallingIdField;
        }
        set {
            this.customerCallingIdField = value;
            this.RaisePropertyChanged("customerCallingId");
        }
    }
    
    /// <summary>
    /// customerCallingId is a long, so it is sent only when this flag is also true. Setting the id
    /// alone does not put it in the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool customerCallingIdSpecified {
        get {
            return this.customerCallingIdFieldSpecified;
        }
        set {
            this.customerCallingIdFieldSpecified = value;
            this.RaisePropertyChanged("customerCallingIdSpecified");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
    public string customerCode {
        get {
            return this.customerCodeField;
        }
        set {
            this.customerCodeField = value;
            this.RaisePropertyChanged("customerCode");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
    public string customerName {
        get {
            return this.customerNameField;
        }
        set {
            this.customerNameField = value;
            this.RaisePropertyChanged("customerName");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
    public string email {
        get {
            return this.emailField;
        }
        set {
            this.emailField = value;
            this.RaisePropertyChanged("email");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
    public System.DateTime firstBuyingDate {
        get {
            return this.firstBuyingDateField;
        }
        set {
            this.firstBuyingDateField = value;
            this.RaisePropertyChanged("firstBuyingDate");
        }
    }
    
    /// <summary>
    /// Gates firstBuyingDate in the same way as createdDateSpecified.
    /// </summary>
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
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
    public string firstProduct {
        get {
            return this.firstProductField;
        }
        set {
            this.firstProductField = value;
            this.RaisePropertyChanged("firstProduct");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
    public string levelCode {
        get {
            return this.levelCodeField;
        }
        set {
            this.levelCodeField = value;
            this.RaisePropertyChanged("levelCode");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
    public string levelName {
        get {
            return this.levelNameField;
        }
        set {
            this.levelNameField = value;
            this.RaisePropertyChanged("levelName");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
    public string membershipCode {
        get {
            return this.membershipCodeField;
        }
        set {
            this.membershipCodeField = value;
            this.RaisePropertyChanged("membershipCode");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
    public string membershipName {
        get {
            return this.membershipNameField;
        }
        set {
            this.membershipNameField = value;
            this.RaisePropertyChanged("membershipName");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
    public string note {
        get {
            return this.noteField;
        }
        set {
            this.noteField = value;
            this.RaisePropertyChanged("note");
        }
    }
    
    /// <summary>
    /// The decimal points value is written only while pointsSpecified is true. Zero points with the
    /// flag false is the same as sending no points.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
    public decimal points {
        get {
            return this.pointsField;
        }
        set {
            this.pointsField = value;
            this.RaisePropertyChanged("points");
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool pointsSpecified {
        get {
            return this.pointsFieldSpecified;
        }
        set {
            this.pointsFieldSpecified = value;
            this.RaisePropertyChanged("pointsSpecified");
        }
    }
    
    /// <summary>
    /// Always serialized, because no Specified flag exists for it. processTypeName sits beside it
    /// at Order 17 as a separate string, and nothing here keeps the two consistent.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
    public int processType {
        get {
            return this.processTypeField;
        }
        set {
            this.processTypeField = value;
            this.RaisePropertyChanged("processType");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
    public string processTypeName {
        get {
            return this.processTypeNameField;
        }
        set {
            this.processTypeNameField = value;
            this.RaisePropertyChanged("processTypeName");
        }
    }
    
    /// <summary>
    /// Embeds a full sale history object, including its item array, as a nested element. A null
    /// value leaves the element out, since IsNullable is not set here.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
    public saleHistoryVO saleHistoryVO {
        get {
            return this.saleHistoryVOField;
        }
        set {
            this.saleHistoryVOField = value;
            this.RaisePropertyChanged("saleHistoryVO");
        }
    }
    
    /// <summary>
    /// The serialized status code. The read-only Status property further down turns this code into
    /// text, and since XmlIgnore hides Status, the two names do not clash in XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
    public int status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
            this.RaisePropertyChanged("status");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
    public string storeCode {
        get {
            return this.storeCodeField;
        }
        set {
            this.storeCodeField = value;
            this.RaisePropertyChanged("storeCode");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
    public string storeName {
        get {
            return this.storeNameField;
        }
        set {
            this.storeNameField = value;
            this.RaisePropertyChanged("storeName");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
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
    /// One surveyResultDetailVOs element is written per detail, and null entries become nil
    /// elements. A null array writes none.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("surveyResultDetailVOs", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=23)]
    public surveyResultDetailVO[] surveyResultDetailVOs {
        get {
            return this.surveyResultDetailVOsField;
        }
        set {
            this.surveyResultDetailVOsField = value;
            this.RaisePropertyChanged("surveyResultDetailVOs");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
    public surveyVO surveyVO {
        get {
            return this.surveyVOField;
        }
        set {
            this.surveyVOField = value;
            this.RaisePropertyChanged("surveyVO");
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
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
    /// An auto-property outside the XML. Nothing in this class reads or sets it, so it keeps
    /// whatever value the holder assigns.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public long SurveyResultId { get; set; }

    /// <summary>
    /// Written by the CounterCodeName setter but never read, because the getter builds its text
    /// from storeCode and storeName.
    /// </summary>
    private string _counterCodeName;

    /// <summary>
    /// Reads as storeCode, " - ", storeName. For example, S01 and Central give "S01 - Central".
    /// Null parts concatenate as empty, so a record with neither gives " - ". Setting it only
    /// raises a notification, and the next read ignores the assigned text.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string CounterCodeName {
        get {
            return storeCode + " - " + storeName;
        }
        set {
            _counterCodeName = value;
            this.RaisePropertyChanged("CounterCodeName");
        }
    }

    /// <summary>
    /// Built on each read as baCode, " - ", baName. It is read-only and never serialized. Two null
    /// parts yield " - ".
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string BAResponsible {
        get {
            return baCode + " - " + baName;
        }
    }

    /// <summary>
    /// Maps the status code to text through CustomerCallingConstant.dicStatus. A code without an
    /// entry yields an empty string instead of an exception from the indexer.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Status {
        get {
            if (CustomerCallingConstant.dicStatus.ContainsKey(status))
                return CustomerCallingConstant.dicStatus[status];
            return string.Empty;
        }
    }

    /// <summary>
    /// Re-checks the terminal's client type on every read. A Counter client gets the assembled
    /// address from GetFullAddress, and any other client gets the serialized address unchanged.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string FullAddress {
        get {
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter) {
                return GetFullAddress();
            }
            else {
                return address;
            }
        }
    }

    /// <summary>
    /// These address parts, like SurveyName and SurveyCreateDate, are never read from or written to
    /// XML. Within this file only GetFullAddress reads them, and only on a Counter terminal.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Street { get; set; }
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Ward { get; set; }
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string District { get; set; }
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Province { get; set; }
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string Country { get; set; }
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public string SurveyName { get; set; }
    /// <summary>
    /// A DateTime auto-property that defaults to DateTime.MinValue until assigned. It has no
    /// Specified flag, because it is not serialized.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public DateTime SurveyCreateDate { get; set; }

    /// <summary>
    /// Joins address, Street, Ward, District, Province and Country in that order, skipping null or
    /// empty parts and separating the rest with ", ". For example, address "12 Main" and Province
    /// "North" give "12 Main, North". Parts that hold only whitespace are still included.
    /// </summary>
    private string GetFullAddress() {
        var builder = new StringBuilder(string.Empty);

        // Each included part gets a trailing separator, so the text always ends in ", " when at
        // least one part was added. That separator is removed at the end.
        if (!string.IsNullOrEmpty(address)) {
            builder.Append(address);
            builder.Append(", ");
        }
        if (!string.IsNullOrEmpty(Street)) {
            builder.Append(Street);
            builder.Append(", ");
        }
        if (!string.IsNullOrEmpty(Ward)) {
            builder.Append(Ward);
            builder.Append(", ");
        }
        if (!string.IsNullOrEmpty(District)) {
            builder.Append(District);
            builder.Append(", ");
        }
        if (!string.IsNullOrEmpty(Province)) {
            builder.Append(Province);
            builder.Append(", ");
        }
        if (!string.IsNullOrEmpty(Country)) {
            builder.Append(Country);
            builder.Append(", ");
        }
        // With no parts, the builder is empty. Replacing at Length minus 2 would then give a
        // negative start index, which StringBuilder.Replace rejects with
        // ArgumentOutOfRangeException, so this check guards it.
        if (!string.IsNullOrEmpty(builder.ToString())) {
            // The replacement is limited to the last two characters, so a comma and space inside a
            // part such as "A, B" stays intact. Only the trailing separator is removed.
            builder.Replace(", ", string.Empty, builder.Length - ", ".Length, ", ".Length);
        }
        return builder.ToString();
    }
}
}
