/*
 * Carries one payment line of a sale: its action, sequence, payment, card and voucher identifiers,
 * amount and description. Amount, ServiceAmountHasDiscount and Description raise change
 * notifications through Caliburn.Micro's PropertyChangedBase, so views bound to them refresh when
 * they are set. The other properties are plain auto-properties and raise none.
 */
using Caliburn.Micro;
using BriviRen.Framework;

namespace MivoLix.Views.Sale.Objects
{
    public class PaymentParam : PropertyChangedBase
    {
        public ObjActionType ActionType { get; set; }
        public long Sequence { get; set; }

        public int CardTypeID { get; set; }

        public string Note { get; set; }
        public decimal Amount
        {
            get { return _Amount; }
            set
            {
                _Amount = value;
                NotifyOfPropertyChange(() => Amount);
            }

        }

        private decimal serviceAmountHasDiscount;
        public decimal ServiceAmountHasDiscount
        {
            get { return serviceAmountHasDiscount; }
            set { serviceAmountHasDiscount = value;
            NotifyOfPropertyChange(() => ServiceAmountHasDiscount);
            }
        }
        
        public string Description
        {
            get { return _Description; }
            set { _Description = value; NotifyOfPropertyChange(() => Description); }
        }
        public string IconImage { get; set; }
        public string PaymentTypeName { get; set; }
        public int PaymentTypeID { get; set; }
        public int VoucherTypeID { get; set; }
        public string VoucherGiftCode { get; set; }
        /// <summary>
        /// VoucherValue and the voucher fields beside it are stored as given, and nothing here
        /// checks them against Amount.
        /// </summary>
        public decimal VoucherValue { get; set; }
        public string RefSku { get; set; }
        public decimal RefQty { get; set; }

        private decimal _Amount;
        private string _Description;
    }
}
