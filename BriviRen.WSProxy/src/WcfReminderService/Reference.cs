using System;
using System.Linq;

namespace BriviRen.WSProxy.WcfReminderService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public partial class reminderVO : baseVO {
        
        private string channelField;
        
        private string createdByField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private string descriptionField;
        
        private reminderDestinationVO[] destinationVOsField;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        private string filePathField;
        
        private long reminderIdField;
        
        private bool reminderIdFieldSpecified;
        
        private string reminderNumberField;
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Message { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string StaffCodeList
        {
            get {
                if (destinationVOs != null && destinationVOs.Count() > 0)
                {
                    var listStaff = destinationVOs.Where(x => x.reminderGroup.Equals(BriviRen.Framework.ConstantReminder.ReminderGroupStaff)).Select(y => y.reminderGroupValue).ToList();
                    if(listStaff != null)
                    {
                        return String.Join(";", listStaff);
                    }                        
                }

                return null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string PharmacyCodeList
        {
            get
            {
                if (destinationVOs != null && destinationVOs.Count() > 0)
                {
                    var listPharmacy = destinationVOs.Where(x => x.reminderGroup.Equals(BriviRen.Framework.ConstantReminder.ReminderGroupCounter)).Select(y => y.reminderGroupValue).ToList();
                    if (listPharmacy != null)
                    {
                        return String.Join(";", listPharmacy);
                    }
                }

                return null;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("createdBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.RaisePropertyChanged("createdDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
                this.RaisePropertyChanged("createdDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destinationVOs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public reminderDestinationVO[] destinationVOs {
            get {
                return this.destinationVOsField;
            }
            set {
                this.destinationVOsField = value;
                this.RaisePropertyChanged("destinationVOs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
                this.RaisePropertyChanged("endDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
                this.RaisePropertyChanged("endDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
                this.RaisePropertyChanged("filePath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public long reminderId {
            get {
                return this.reminderIdField;
            }
            set {
                this.reminderIdField = value;
                this.RaisePropertyChanged("reminderId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reminderIdSpecified {
            get {
                return this.reminderIdFieldSpecified;
            }
            set {
                this.reminderIdFieldSpecified = value;
                this.RaisePropertyChanged("reminderIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string reminderNumber {
            get {
                return this.reminderNumberField;
            }
            set {
                this.reminderNumberField = value;
                this.RaisePropertyChanged("reminderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
                this.RaisePropertyChanged("startDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
                this.RaisePropertyChanged("startDateSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public partial class BusinessException : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorCodeField;
        
        private string[] paramsField;
        
        private string messageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("errorCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("params", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] @params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
                this.RaisePropertyChanged("params");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchNumberVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double eqField;
        
        private bool eqFieldSpecified;
        
        private double geField;

        private bool geFieldSpecified;

        private double gtField;

        private bool gtFieldSpecified;

        private System.Nullable<double>[] inField;

        private double leField;

        private bool leFieldSpecified;

        private double ltField;

        private bool ltFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double ge {
            get {
                return this.geField;
            }
            set {
                this.geField = value;
                this.RaisePropertyChanged("ge");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geSpecified {
            get {
                return this.geFieldSpecified;
            }
            set {
                this.geFieldSpecified = value;
                this.RaisePropertyChanged("geSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double gt {
            get {
                return this.gtField;
            }
            set {
                this.gtField = value;
                this.RaisePropertyChanged("gt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gtSpecified {
            get {
                return this.gtFieldSpecified;
            }
            set {
                this.gtFieldSpecified = value;
                this.RaisePropertyChanged("gtSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<double>[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public double le {
            get {
                return this.leField;
            }
            set {
                this.leField = value;
                this.RaisePropertyChanged("le");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool leSpecified {
            get {
                return this.leFieldSpecified;
            }
            set {
                this.leFieldSpecified = value;
                this.RaisePropertyChanged("leSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public double lt {
            get {
                return this.ltField;
            }
            set {
                this.ltField = value;
                this.RaisePropertyChanged("lt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ltSpecified {
            get {
                return this.ltFieldSpecified;
            }
            set {
                this.ltFieldSpecified = value;
                this.RaisePropertyChanged("ltSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchDateVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime eqField;
        
        private bool eqFieldSpecified;
        
        private System.DateTime geField;
        
        private bool geFieldSpecified;
        
        private System.DateTime gtField;
        
        private bool gtFieldSpecified;
        
        private System.Nullable<System.DateTime>[] inField;
        
        private System.DateTime leField;

        private bool leFieldSpecified;

        private System.DateTime ltField;

        private bool ltFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime ge {
            get {
                return this.geField;
            }
            set {
                this.geField = value;
                this.RaisePropertyChanged("ge");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geSpecified {
            get {
                return this.geFieldSpecified;
            }
            set {
                this.geFieldSpecified = value;
                this.RaisePropertyChanged("geSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime gt {
            get {
                return this.gtField;
            }
            set {
                this.gtField = value;
                this.RaisePropertyChanged("gt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gtSpecified {
            get {
                return this.gtFieldSpecified;
            }
            set {
                this.gtFieldSpecified = value;
                this.RaisePropertyChanged("gtSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime>[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime le {
            get {
                return this.leField;
            }
            set {
                this.leField = value;
                this.RaisePropertyChanged("le");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool leSpecified {
            get {
                return this.leFieldSpecified;
            }
            set {
                this.leFieldSpecified = value;
                this.RaisePropertyChanged("leSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public System.DateTime lt {
            get {
                return this.ltField;
            }
            set {
                this.ltField = value;
                this.RaisePropertyChanged("lt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ltSpecified {
            get {
                return this.ltFieldSpecified;
            }
            set {
                this.ltFieldSpecified = value;
                this.RaisePropertyChanged("ltSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public partial class searchTextVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string eqField;
        
        private string[] inField;
        
        private string likeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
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

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
