using System.Collections.Generic;

namespace BriviRen.Report.Template.Reception
{
    /// <summary>
    /// Payment name and value, both stored as text.
    /// </summary>
    public class PaymentItem
    {
        private string Payname;

        /// <summary>
        /// PAYNAME and VALUE are private, so only code inside this class can read them.
        /// </summary>
        private string PAYNAME
        {
            get { return Payname; }
            set { Payname = value; }
        }

        private string VALUE
        {
            get { return Value; }
            set { Value = value; }
        }

        private string Value;

        public PaymentItem(string _payname,string _value)
        {
            PAYNAME = _payname;
            // Assigns the field directly, which has the same effect as going through VALUE.
            Value = _value;
        }
    }

    public class DataPaymentReceiptReport : List<PaymentItem>
    {
        public DataPaymentReceiptReport()
        { }
    }
}
