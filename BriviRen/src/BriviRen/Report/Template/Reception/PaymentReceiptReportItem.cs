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
        /// PAYNAME and VALUE are public, so a report can bind to them by name.
        /// </summary>
        public string PAYNAME
        {
            get { return Payname; }
            set { Payname = value; }
        }

        public string VALUE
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
