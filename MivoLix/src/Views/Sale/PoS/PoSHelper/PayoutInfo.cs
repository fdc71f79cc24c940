/*
 * Holds one payment record for display: date, receipt number, status text and code, amount and
 * description. Each property stores its private field, then raises a change notification.
 * PayinInfo extends this base with customer and reference data.
 */
using System;
using Caliburn.Micro;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class PayoutInfo : PropertyChangedBase
    {
        /// <summary>
        /// Until it is set, Date holds DateTime.MinValue, the default for the struct.
        /// </summary>
        public DateTime Date
        {
            get
            { return _Date; }
            set
            {
                _Date = value;
                NotifyOfPropertyChange(() => Date);
            }
        }

        public string ReceiptNo
        {
            get
            { return _ReceiptNo; }
            set
            {
                _ReceiptNo = value;
                NotifyOfPropertyChange(() => ReceiptNo);
            }
        }

        public string Status
        {
            get
            { return _Status; }
            set
            {
                _Status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }

        public decimal Amount
        {
            get
            { return _Amount; }
            set
            {
                _Amount = value;
                NotifyOfPropertyChange(() => Amount);
            }
        }

        public string Description
        {
            get
            { return _Description; }
            set
            {
                _Description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        /// <summary>
        /// StatusCode is separate from the Status text, and setting either leaves the other
        /// unchanged, so both must be set to keep them matching.
        /// </summary>
        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; NotifyOfPropertyChange(() => StatusCode); }
        }

        private DateTime _Date;

        private string _ReceiptNo;

        private decimal _Amount;

        private string _Description;

        private string _Status;

        private string _StatusCode;
    }
}
