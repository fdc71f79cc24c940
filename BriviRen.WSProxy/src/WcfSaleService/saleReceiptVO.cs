namespace BriviRen.WSProxy.WcfSaleService {
    using System.Linq;

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class saleReceiptVO : baseVO {
        
        private string _saleManCodeName;
        
        private string approvedFromField;
        
        private string[] baListField;
        
        private string cashierCodeField;
        
        private string cashierNameField;
        
        private System.DateTime createDateField;
        
        private bool createDateFieldSpecified;
        
        private string customerCodeField;
        
        private string customerNameField;
        
        private string customerPhoneField;
        
        private int customerTypeField;
        
        private bool customerTypeFieldSpecified;
        
        private bool dirtyFlagField;
        
        private decimal discountField;
        
        private bool discountFieldSpecified;
        
        private earningPointHistoryVO[] earningPointsHistoryField;
        
        private string extraInfoField;
        
        private voucherGiftVO[] giftServicesField;
        
        private string membershipInfoField;
        
        private bool newCustomerFlagField;
        
        private string noteField;
        
        private paymentVO[] paymentListField;
        
        private promotionAppliedVO[] promotionAppliedVOsField;
        
        private string promotionInfoField;
        
        private string receiptNumberField;
        
        private string refDocumentCodeField;
        
        private rewardHistoryVO[] rewardHistoryField;
        
        private long saleReceiptIdField;
        
        private bool saleReceiptIdFieldSpecified;
        
        private saleReceiptItemVO[] saleReceiptItemListField;
        
        private int saleReceiptStatusField;
        
        private string saleReceiptStatusNameField;
        
        private int saleReceiptTypeField;
        
        private string storeCodeField;
        
        private string storeNameField;
        
        private decimal subTotalField;
        
        private bool subTotalFieldSpecified;
        
        private decimal taxField;
        
        private bool taxFieldSpecified;
        
        private string terminalCodeField;
        
        private decimal totalField;
        
        private bool totalFieldSpecified;
        
        private decimal totalAmountField;
        
        private bool totalAmountFieldSpecified;
        
        private decimal totalQtyField;
        
        private bool totalQtyFieldSpecified;
        
        private decimal totalQuantityField;
        
        private bool totalQuantityFieldSpecified;
        
        private decimal totalTransactionsField;
        
        private bool totalTransactionsFieldSpecified;
        
        private transactionVO[] transactionVOsField;
        
        private string sCreateDateField;
        
        [System.Xml.Serialization.XmlIgnore()]
        public string saleManCodeName {
            get {
                return string.Join(",", this.ListBA);
            }
            set {
                this._saleManCodeName = value;
            }
        }

        /// <summary>
        /// Danh sách BA giành cho hiển thị
        /// </summary>
        public string BA
        {
            get
            {
                string ba = string.Empty;
                if (baList != null && baList.Count() > 0)
                {
                    ba = baList.Aggregate((x, y) => x + ";" + y);
                }
                return ba;
            }
        }

        private System.Collections.Generic.List<string> _listBA = new System.Collections.Generic.List<string>();
        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.List<string> ListBA
        {
            get { return _listBA; }
            set { _listBA = value; }
        }

        private System.Collections.Generic.List<string> _listPayment = new System.Collections.Generic.List<string>();
        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.List<string> ListPayment
        {
            get { return _listPayment; }
            set { _listPayment = value; }
        }

        /// <summary>
        /// Mã và Tên khách hàng
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string CustomerCodeName {
            get
            {
                return this.customerCode + " - " + this.customerName;
            }
        }

        /// <summary>
        /// Mã và Tên thu ngân
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string CashierCodeName
        {
            get
            {
                return this.cashierCode + " - " + this.cashierName;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string CounterCodeName
        {
            get
            {
                return storeCode + " - " + storeName;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string PaymentTypeTextNew
        {
            get
            {
                string rs = "";
                if (ListPayment.Count > 0)
                {
                    rs = string.Join(",", ListPayment);
                }
                return rs;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string PaymentTypeText { get; set; }


        [System.Xml.Serialization.XmlIgnore()]
        public decimal quantity { get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        public decimal quantityHasPrice { get; set; }

        /// <summary>
        /// Mã BA dùng cho hiển thị lên form
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string BACodeNew { get; set; }

        /// <summary>
        /// Tên BA dùng cho hiển thị lên form
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string BANameNew { get; set; }
        /// <summary>
        /// Số điện thoại 1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string CustomerTel1 { get; set; }
        /// <summary>
        /// Số điện thoại 2
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string CustomerTel2 { get; set; }
        /// <summary>
        /// Số điện thoại 3
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string CustomerTel3 { get; set; }

        /// <summary>
        /// Lấy số lượng sản phẩm sold out trong hóa đơn, dùng để show lên form
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int SoldOutQty
        {
            get
            {
                if (!Qty.HasValue)
                    return 0;

                return (int)Qty.Value;
            }
        }

        /// <summary>
        /// Số lượng sold out trong hóa đơn
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public decimal? Qty { get; set; }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string approvedFrom {
            get {
                return this.approvedFromField;
            }
            set {
                this.approvedFromField = value;
                this.RaisePropertyChanged("approvedFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElement("baList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string[] baList {
            get {
                return this.baListField;
            }
            set {
                this.baListField = value;
                this.RaisePropertyChanged("baList");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string cashierCode {
            get {
                return this.cashierCodeField;
            }
            set {
                this.cashierCodeField = value;
                this.RaisePropertyChanged("cashierCode");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string cashierName {
            get {
                return this.cashierNameField;
            }
            set {
                this.cashierNameField = value;
                this.RaisePropertyChanged("cashierName");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.DateTime createDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
                this.RaisePropertyChanged("createDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool createDateSpecified {
            get {
                return this.createDateFieldSpecified;
            }
            set {
                this.createDateFieldSpecified = value;
                this.RaisePropertyChanged("createDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
                this.RaisePropertyChanged("customerName");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string customerPhone {
            get {
                return this.customerPhoneField;
            }
            set {
                this.customerPhoneField = value;
                this.RaisePropertyChanged("customerPhone");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public int customerType {
            get {
                return this.customerTypeField;
            }
            set {
                this.customerTypeField = value;
                this.RaisePropertyChanged("customerType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool customerTypeSpecified {
            get {
                return this.customerTypeFieldSpecified;
            }
            set {
                this.customerTypeFieldSpecified = value;
                this.RaisePropertyChanged("customerTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public bool dirtyFlag {
            get {
                return this.dirtyFlagField;
            }
            set {
                this.dirtyFlagField = value;
                this.RaisePropertyChanged("dirtyFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public decimal discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged("discount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool discountSpecified {
            get {
                return this.discountFieldSpecified;
            }
            set {
                this.discountFieldSpecified = value;
                this.RaisePropertyChanged("discountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement("earningPointsHistory", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public earningPointHistoryVO[] earningPointsHistory {
            get {
                return this.earningPointsHistoryField;
            }
            set {
                this.earningPointsHistoryField = value;
                this.RaisePropertyChanged("earningPointsHistory");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string extraInfo {
            get {
                return this.extraInfoField;
            }
            set {
                this.extraInfoField = value;
                this.RaisePropertyChanged("extraInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElement("giftServices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public voucherGiftVO[] giftServices {
            get {
                return this.giftServicesField;
            }
            set {
                this.giftServicesField = value;
                this.RaisePropertyChanged("giftServices");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string membershipInfo {
            get {
                return this.membershipInfoField;
            }
            set {
                this.membershipInfoField = value;
                this.RaisePropertyChanged("membershipInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public bool newCustomerFlag {
            get {
                return this.newCustomerFlagField;
            }
            set {
                this.newCustomerFlagField = value;
                this.RaisePropertyChanged("newCustomerFlag");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }
        
        [System.Xml.Serialization.XmlElement("paymentList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        public paymentVO[] paymentList {
            get {
                return this.paymentListField;
            }
            set {
                this.paymentListField = value;
                this.RaisePropertyChanged("paymentList");
            }
        }
        
        [System.Xml.Serialization.XmlElement("promotionAppliedVOs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        public promotionAppliedVO[] promotionAppliedVOs {
            get {
                return this.promotionAppliedVOsField;
            }
            set {
                this.promotionAppliedVOsField = value;
                this.RaisePropertyChanged("promotionAppliedVOs");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public string promotionInfo {
            get {
                return this.promotionInfoField;
            }
            set {
                this.promotionInfoField = value;
                this.RaisePropertyChanged("promotionInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public string receiptNumber {
            get {
                return this.receiptNumberField;
            }
            set {
                this.receiptNumberField = value;
                this.RaisePropertyChanged("receiptNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public string refDocumentCode {
            get {
                return this.refDocumentCodeField;
            }
            set {
                this.refDocumentCodeField = value;
                this.RaisePropertyChanged("refDocumentCode");
            }
        }
        
        [System.Xml.Serialization.XmlElement("rewardHistory", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public rewardHistoryVO[] rewardHistory {
            get {
                return this.rewardHistoryField;
            }
            set {
                this.rewardHistoryField = value;
                this.RaisePropertyChanged("rewardHistory");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public long saleReceiptId {
            get {
                return this.saleReceiptIdField;
            }
            set {
                this.saleReceiptIdField = value;
                this.RaisePropertyChanged("saleReceiptId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool saleReceiptIdSpecified {
            get {
                return this.saleReceiptIdFieldSpecified;
            }
            set {
                this.saleReceiptIdFieldSpecified = value;
                this.RaisePropertyChanged("saleReceiptIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement("saleReceiptItemList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=24)]
        public saleReceiptItemVO[] saleReceiptItemList {
            get {
                return this.saleReceiptItemListField;
            }
            set {
                this.saleReceiptItemListField = value;
                this.RaisePropertyChanged("saleReceiptItemList");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public int saleReceiptStatus {
            get {
                return this.saleReceiptStatusField;
            }
            set {
                this.saleReceiptStatusField = value;
                this.RaisePropertyChanged("saleReceiptStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public string saleReceiptStatusName {
            get {
                return this.saleReceiptStatusNameField;
            }
            set {
                this.saleReceiptStatusNameField = value;
                this.RaisePropertyChanged("saleReceiptStatusName");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=27)]
        public int saleReceiptType {
            get {
                return this.saleReceiptTypeField;
            }
            set {
                this.saleReceiptTypeField = value;
                this.RaisePropertyChanged("saleReceiptType");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=28)]
        public string storeCode {
            get {
                return this.storeCodeField;
            }
            set {
                this.storeCodeField = value;
                this.RaisePropertyChanged("storeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=29)]
        public string storeName {
            get {
                return this.storeNameField;
            }
            set {
                this.storeNameField = value;
                this.RaisePropertyChanged("storeName");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=30)]
        public decimal subTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
                this.RaisePropertyChanged("subTotal");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool subTotalSpecified {
            get {
                return this.subTotalFieldSpecified;
            }
            set {
                this.subTotalFieldSpecified = value;
                this.RaisePropertyChanged("subTotalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=31)]
        public decimal tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
                this.RaisePropertyChanged("tax");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool taxSpecified {
            get {
                return this.taxFieldSpecified;
            }
            set {
                this.taxFieldSpecified = value;
                this.RaisePropertyChanged("taxSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=32)]
        public string terminalCode {
            get {
                return this.terminalCodeField;
            }
            set {
                this.terminalCodeField = value;
                this.RaisePropertyChanged("terminalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=33)]
        public decimal total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
                this.RaisePropertyChanged("total");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool totalSpecified {
            get {
                return this.totalFieldSpecified;
            }
            set {
                this.totalFieldSpecified = value;
                this.RaisePropertyChanged("totalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=34)]
        public decimal totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
                this.RaisePropertyChanged("totalAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool totalAmountSpecified {
            get {
                return this.totalAmountFieldSpecified;
            }
            set {
                this.totalAmountFieldSpecified = value;
                this.RaisePropertyChanged("totalAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=35)]
        public decimal totalQty {
            get {
                return this.totalQtyField;
            }
            set {
                this.totalQtyField = value;
                this.RaisePropertyChanged("totalQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool totalQtySpecified {
            get {
                return this.totalQtyFieldSpecified;
            }
            set {
                this.totalQtyFieldSpecified = value;
                this.RaisePropertyChanged("totalQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=36)]
        public decimal totalQuantity {
            get {
                return this.totalQuantityField;
            }
            set {
                this.totalQuantityField = value;
                this.RaisePropertyChanged("totalQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool totalQuantitySpecified {
            get {
                return this.totalQuantityFieldSpecified;
            }
            set {
                this.totalQuantityFieldSpecified = value;
                this.RaisePropertyChanged("totalQuantitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=37)]
        public decimal totalTransactions {
            get {
                return this.totalTransactionsField;
            }
            set {
                this.totalTransactionsField = value;
                this.RaisePropertyChanged("totalTransactions");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool totalTransactionsSpecified {
            get {
                return this.totalTransactionsFieldSpecified;
            }
            set {
                this.totalTransactionsFieldSpecified = value;
                this.RaisePropertyChanged("totalTransactionsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElement("transactionVOs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=38)]
        public transactionVO[] transactionVOs {
            get {
                return this.transactionVOsField;
            }
            set {
                this.transactionVOsField = value;
                this.RaisePropertyChanged("transactionVOs");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=39)]
        public string sCreateDate {
            get {
                return this.sCreateDateField;
            }
            set {
                this.sCreateDateField = value;
                this.RaisePropertyChanged("sCreateDate");
            }
        }
    }
}
