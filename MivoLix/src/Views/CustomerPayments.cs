/*
 * A bindable record of one customer payment: each property stores its value as given and raises a
 * Caliburn.Micro property-change notification so bound views refresh. Nothing is validated or
 * calculated here, so totals such as TotalPaymentAmount and TotalDiscountAmount are whatever the
 * caller assigns.
 */
using Caliburn.Micro;

namespace MivoLix.Views
{
    public class CustomerPayments : PropertyChangedBase
    {
        /// <summary>
        /// Leaves the strings null and the decimals zero until the caller sets them.
        /// </summary>
        public CustomerPayments()
        {

        }

        private string m_ReceiptNo;
        public string ReceiptNo
        {
            get { return m_ReceiptNo; }
            set
            {
                // The notification is raised on every assignment, even when the value is
                // unchanged, so bound views re-read each time.
                m_ReceiptNo = value;
                NotifyOfPropertyChange(() => this.ReceiptNo);
            }
        }

        private string m_CustomerCode;
        public string CustomerCode
        {
            get { return m_CustomerCode; }
            set
            {
                m_CustomerCode = value;
                NotifyOfPropertyChange(() => this.CustomerCode);
            }
        }

        private string m_CustomerName;
        public string CustomerName
        {
            get { return m_CustomerName; }
            set
            {
                m_CustomerName = value;
                NotifyOfPropertyChange(() => this.CustomerName);
            }
        }

        /// <summary>
        /// Kept as text with no format enforced; parsing and formatting the date are up to the
        /// caller.
        /// </summary>
        private string m_PaymentDate;
        public string PaymentDate
        {
            get { return m_PaymentDate; }
            set
            {
                m_PaymentDate = value;
                NotifyOfPropertyChange(() => this.PaymentDate);
            }
        }

        /// <summary>
        /// Not linked to the payment or discount totals: changing one amount never updates another.
        /// </summary>
        private decimal m_CurrentDebt;
        public decimal CurrentDebt
        {
            get { return m_CurrentDebt; }
            set
            {
                m_CurrentDebt = value;
                NotifyOfPropertyChange(() => this.CurrentDebt);
            }
        }

        private string m_PayerName;
        public string PayerName
        {
            get { return m_PayerName; }
            set
            {
                m_PayerName = value;
                NotifyOfPropertyChange(() => this.PayerName);
            }
        }

        private decimal m_TotalDiscountAmount;
        public decimal TotalDiscountAmount
        {
            get { return m_TotalDiscountAmount; }
            set
            {
                m_TotalDiscountAmount = value;
                NotifyOfPropertyChange(() => this.TotalDiscountAmount);
            }
        }

        private decimal m_TotalPaymentAmount;
        public decimal TotalPaymentAmount
        {
            get { return m_TotalPaymentAmount; }
            set
            {
                m_TotalPaymentAmount = value;
                NotifyOfPropertyChange(() => this.TotalPaymentAmount);
            }
        }

        private string m_Note;
        public string Note
        {
            get { return m_Note; }
            set
            {
                m_Note = value;
                NotifyOfPropertyChange(() => this.Note);
            }
        }
    }
}
