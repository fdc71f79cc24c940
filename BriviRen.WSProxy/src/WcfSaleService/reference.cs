#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfSaleService {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class searchTextVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string eqField;
        
        private string[] inField;
        
        private string likeField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [XmlElement("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class searchDateVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime eqField;
        
        private bool eqFieldSpecified;
        
        private System.DateTime geField;
        
        private bool geFieldSpecified;
        
        private System.DateTime gtField;
        
        private bool gtFieldSpecified;
        
        private Nullable<System.DateTime>[] inField;
        
        private System.DateTime leField;
        
        private bool leFieldSpecified;
        
        private System.DateTime ltField;
        
        private bool ltFieldSpecified;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [XmlIgnore()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime ge {
            get {
                return this.geField;
            }
            set {
                this.geField = value;
                this.RaisePropertyChanged("ge");
            }
        }

        [XmlIgnore()]
        public bool geSpecified {
            get {
                return this.geFieldSpecified;
            }
            set {
                this.geFieldSpecified = value;
                this.RaisePropertyChanged("geSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime gt {
            get {
                return this.gtField;
            }
            set {
                this.gtField = value;
                this.RaisePropertyChanged("gt");
            }
        }

        [XmlIgnore()]
        public bool gtSpecified {
            get {
                return this.gtFieldSpecified;
            }
            set {
                this.gtFieldSpecified = value;
                this.RaisePropertyChanged("gtSpecified");
            }
        }

        [XmlElement("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public Nullable<System.DateTime>[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime le {
            get {
                return this.leField;
            }
            set {
                this.leField = value;
                this.RaisePropertyChanged("le");
            }
        }

        [XmlIgnore()]
        public bool leSpecified {
            get {
                return this.leFieldSpecified;
            }
            set {
                this.leFieldSpecified = value;
                this.RaisePropertyChanged("leSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public System.DateTime lt {
            get {
                return this.ltField;
            }
            set {
                this.ltField = value;
                this.RaisePropertyChanged("lt");
            }
        }

        [XmlIgnore()]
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class searchNumberVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double eqField;
        
        private bool eqFieldSpecified;
        
        private double geField;
        
        private bool geFieldSpecified;
        
        private double gtField;
        
        private bool gtFieldSpecified;
        
        private Nullable<double>[] inField;
        
        private double leField;
        
        private bool leFieldSpecified;
        
        private double ltField;
        
        private bool ltFieldSpecified;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
                this.RaisePropertyChanged("eq");
            }
        }

        [XmlIgnore()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
                this.RaisePropertyChanged("eqSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double ge {
            get {
                return this.geField;
            }
            set {
                this.geField = value;
                this.RaisePropertyChanged("ge");
            }
        }

        [XmlIgnore()]
        public bool geSpecified {
            get {
                return this.geFieldSpecified;
            }
            set {
                this.geFieldSpecified = value;
                this.RaisePropertyChanged("geSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double gt {
            get {
                return this.gtField;
            }
            set {
                this.gtField = value;
                this.RaisePropertyChanged("gt");
            }
        }

        [XmlIgnore()]
        public bool gtSpecified {
            get {
                return this.gtFieldSpecified;
            }
            set {
                this.gtFieldSpecified = value;
                this.RaisePropertyChanged("gtSpecified");
            }
        }

        [XmlElement("in", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public Nullable<double>[] @in {
            get {
                return this.inField;
            }
            set {
                this.inField = value;
                this.RaisePropertyChanged("in");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public double le {
            get {
                return this.leField;
            }
            set {
                this.leField = value;
                this.RaisePropertyChanged("le");
            }
        }

        [XmlIgnore()]
        public bool leSpecified {
            get {
                return this.leFieldSpecified;
            }
            set {
                this.leFieldSpecified = value;
                this.RaisePropertyChanged("leSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public double lt {
            get {
                return this.ltField;
            }
            set {
                this.ltField = value;
                this.RaisePropertyChanged("lt");
            }
        }

        [XmlIgnore()]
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    [XmlInclude(typeof(giftCertificateSCO))]
    [XmlInclude(typeof(paymentSCO))]
    [XmlInclude(typeof(voucherGiftSCO))]
    [XmlInclude(typeof(saleReceiptSCO))]
    public class baseSCO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string advancedSearchTextField;
        
        private string channelField;
        
        private int currentPageField;
        
        private bool deleteFlagField;
        
        private bool deleteFlagFieldSpecified;
        
        private int maxResultField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string advancedSearchText {
            get {
                return this.advancedSearchTextField;
            }
            set {
                this.advancedSearchTextField = value;
                this.RaisePropertyChanged("advancedSearchText");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
                this.RaisePropertyChanged("channel");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int currentPage {
            get {
                return this.currentPageField;
            }
            set {
                this.currentPageField = value;
                this.RaisePropertyChanged("currentPage");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool deleteFlag {
            get {
                return this.deleteFlagField;
            }
            set {
                this.deleteFlagField = value;
                this.RaisePropertyChanged("deleteFlag");
            }
        }

        [XmlIgnore()]
        public bool deleteFlagSpecified {
            get {
                return this.deleteFlagFieldSpecified;
            }
            set {
                this.deleteFlagFieldSpecified = value;
                this.RaisePropertyChanged("deleteFlagSpecified");
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int maxResult {
            get {
                return this.maxResultField;
            }
            set {
                this.maxResultField = value;
                this.RaisePropertyChanged("maxResult");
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

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPaymentByReCeiptNumber", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public class getPaymentByReCeiptNumber {
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        public string receiptNumber;

        public getPaymentByReCeiptNumber() {
        }

        public getPaymentByReCeiptNumber(string receiptNumber) {
            this.receiptNumber = receiptNumber;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="getPaymentByReCeiptNumberResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public class getPaymentByReCeiptNumberResponse {
        [XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
		public paymentVO[] @return;

        public getPaymentByReCeiptNumberResponse() {
        }

		public getPaymentByReCeiptNumberResponse(paymentVO[] @return) {
            this.@return = @return;
        }
    }
}

#pragma warning restore 1591
