using Caliburn.Micro;

namespace MivoLix.Views
{
    /// <summary>
    /// A bindable receipt line whose one rule is that PaymentAmount can never be set above
    /// DebtAmount. One constructor parses the amounts from strings and another copies an existing
    /// receipt; both assign DebtAmount before PaymentAmount so the cap compares against the right
    /// debt.
    /// </summary>
    public class CustomerReceipts : PropertyChangedBase
    {
        public CustomerReceipts()
        {

        }

        private string m_strReceiptNo;
        public string ReceiptNo
        {
            get { return m_strReceiptNo; }
            set
            {
                m_strReceiptNo = value;
                NotifyOfPropertyChange(() => this.ReceiptNo);
            }
        }

        private decimal m_dTotalAmount;
        public decimal TotalAmount
        {
            get { return m_dTotalAmount; }
            set
            {
                m_dTotalAmount = value;
                NotifyOfPropertyChange(() => this.TotalAmount);
            }
        }

        /// <summary>
        /// Unlike the other amounts this is kept as a string and passed through without parsing.
        /// </summary>
        private string m_iDiscountPercent;
        public string DiscountPercent
        {
            get { return m_iDiscountPercent; }
            set
            {
                m_iDiscountPercent = value;
                NotifyOfPropertyChange(() => this.DiscountPercent);
            }
        }

        private decimal m_dDiscountAmount;
        public decimal DiscountAmount
        {
            get { return m_dDiscountAmount; }
            set
            {
                m_dDiscountAmount = value;
                NotifyOfPropertyChange(() => this.DiscountAmount);
            }
        }

        private decimal m_dDebtAmount;
        public decimal DebtAmount
        {
            get { return m_dDebtAmount; }
            set
            {
                m_dDebtAmount = value;
                NotifyOfPropertyChange(() => this.DebtAmount);
            }
        }

        private decimal m_dPaymentAmount;
        public decimal PaymentAmount
        {
            get { return m_dPaymentAmount; }
            set
            {
                // Caps the payment at the debt: with DebtAmount 500, assigning 700 stores 500.
                // There is no lower bound, so negative values are stored as given.
                if(value > this.DebtAmount)
                {
                    value = this.DebtAmount;
                }
                m_dPaymentAmount = value;
                NotifyOfPropertyChange(() => this.PaymentAmount);
            }
        }

        public CustomerReceipts(string receiptNo, string totalAmount,
            string discountPercent, string discountAmount, string debtAmount, string paymentAmount)
        {
            this.ReceiptNo = receiptNo;
            // decimal.Parse uses the current culture and throws on null or non-numeric text, so
            // the receipt is not created if any amount is invalid.
            this.TotalAmount = decimal.Parse(totalAmount);
            this.DiscountPercent = discountPercent;
            this.DiscountAmount = decimal.Parse(discountAmount);
            // DebtAmount must be set before PaymentAmount; otherwise the cap compares against the
            // default 0 and a payment of 200 would be clipped to 0.
            this.DebtAmount = decimal.Parse(debtAmount);
            this.PaymentAmount = decimal.Parse(paymentAmount);
        }

        public CustomerReceipts(CustomerReceipts receipt)
        {
            // A null receipt throws NullReferenceException here. The same order as above keeps the
            // copied payment from being clipped to 0.
            this.ReceiptNo = receipt.ReceiptNo;
            this.TotalAmount = receipt.TotalAmount;
            this.DiscountPercent = receipt.DiscountPercent;
            this.DiscountAmount = receipt.DiscountAmount;
            this.DebtAmount = receipt.DebtAmount;
            this.PaymentAmount = receipt.PaymentAmount;
        }


    }
}
