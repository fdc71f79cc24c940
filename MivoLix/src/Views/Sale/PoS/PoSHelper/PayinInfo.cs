/*
 * Extends PayoutInfo with customer, payment type, a second receipt number, close date, used amount
 * and reference data. Most properties store a private field, then raise a change notification
 * through the base class. PaymentTypeID, CardTypeName, RefType, RefNumber, ObjectType and
 * IsEditable are set without notification, so a bound view does not refresh when only these
 * change.
 */
namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class PayinInfo : PayoutInfo
    {
        /// <summary>
        /// Starts true, so a new record is editable until a caller sets IsEditable to false.
        /// </summary>
        private bool _IsEditable = true;
        public string CustomerID
        {
            get { return _CustomerID; }
            set
            {
                _CustomerID = value;
                NotifyOfPropertyChange(() => CustomerID);
            }
        }

        public string CustomerName
        {
            get { return _CustomerName; }
            set
            {
                _CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
        }

        public string CustomerPhone
        {
            get { return _CustomerPhone; }
            set
            {
                _CustomerPhone = value;
                NotifyOfPropertyChange(() => CustomerPhone);
            }
        }


        public string Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }

        /// <summary>
        /// TypeCode is kept apart from the display text in Type, and setting one does not update
        /// the other.
        /// </summary>
        public string TypeCode
        {
            get { return _TypeCode; }
            set
            {
                _TypeCode = value;
                NotifyOfPropertyChange(() => TypeCode);
            }
        }

        public int PaymentTypeID { get; set; }
        public string CardTypeName { get; set; }

        /// <summary>
        /// ReceiptNo2 is separate from the inherited ReceiptNo, and neither setter touches the
        /// other.
        /// </summary>
        public string ReceiptNo2
        {
            get
            { return _ReceiptNo2; }
            set
            {
                _ReceiptNo2 = value;
                NotifyOfPropertyChange(() => ReceiptNo2);
            }
        }

        public System.Nullable<System.DateTime> CloseDate
        {
            get
            { return _CloseDate; }
            set
            {
                _CloseDate = value;
                NotifyOfPropertyChange(() => CloseDate);
            }
        }

        /// <summary>
        /// UsedAmount is stored as given; nothing here relates it to the inherited Amount.
        /// </summary>
        public decimal UsedAmount
        {
            get
            { return _UsedAmount; }
            set
            {
                _UsedAmount = value;
                NotifyOfPropertyChange(() => UsedAmount);
            }
        }

        public bool IsEditable
        {
            get { return _IsEditable; }
            set { _IsEditable = value; }
        }

        private string _TypeCode;

        private string _Type;

        private string _CustomerID;

        private string _CustomerName;

        private string _CustomerPhone;

        private string _ReceiptNo2;

        private System.Nullable<System.DateTime> _CloseDate;

        private decimal _UsedAmount;
        public string RefType { get; set; }
        public string RefNumber { get; set; }
        public int ObjectType { get; set; }
    }

    
}
