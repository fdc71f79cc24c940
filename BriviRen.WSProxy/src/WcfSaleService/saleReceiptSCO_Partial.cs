namespace BriviRen.WSProxy.WcfSaleService
{
    /// <summary>
    /// Criteria of the local (on-hold and invoice) receipt searches. They are not part of the
    /// XML message; the service is searched with the serialized fields only.
    /// </summary>
    public partial class saleReceiptSCO
    {
        private string _receiptNumber;
        [System.Xml.Serialization.XmlIgnore]
        public string ReceiptNumber
        {
            get { return this._receiptNumber; }
            set
            {
                this._receiptNumber = value;
                this.RaisePropertyChanged("ReceiptNumber");
            }
        }

        private int _receiptStatus;
        /// <summary>
        /// Local receipt status: 0 finished receipts, 1 receipts on hold.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ReceiptStatus
        {
            get { return this._receiptStatus; }
            set
            {
                this._receiptStatus = value;
                this.RaisePropertyChanged("ReceiptStatus");
            }
        }

        private string _customerName;
        [System.Xml.Serialization.XmlIgnore]
        public string CustomerName
        {
            get { return this._customerName; }
            set
            {
                this._customerName = value;
                this.RaisePropertyChanged("CustomerName");
            }
        }

        private string _customerPhone;
        [System.Xml.Serialization.XmlIgnore]
        public string CustomerPhone
        {
            get { return this._customerPhone; }
            set
            {
                this._customerPhone = value;
                this.RaisePropertyChanged("CustomerPhone");
            }
        }
    }
}
