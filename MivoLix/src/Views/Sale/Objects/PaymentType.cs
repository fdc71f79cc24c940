using BriviRen.Framework;

namespace MivoLix.Views.Sale.Objects
{
    /// <summary>
    /// Payment type ids of the till (payment_type_tbl.payment_type_id, as PaymentConstant numbers
    /// them) and the customer types a sale receipt records.
    /// </summary>
    public static class PaymentType
    {
        public const int Cash = PaymentConstant.TYPE_CASH;
        public const int Card = PaymentConstant.TYPE_CREDIT;
        public const int GiftCertificate = PaymentConstant.TYPE_GIFT_CARD;
        public const int Voucher = PaymentConstant.TYPE_VOUCHER;
        public const int ServiceCard = PaymentConstant.TYPE_SERVICE_CARD;

        /// <summary>
        /// Customer type of a receipt, numbered as Constants.CUSTOMER_TYPE_*.
        /// </summary>
        public enum CUSTOMER_TYPE
        {
            Normal = Constants.CUSTOMER_TYPE_NORMAL,
            OnTime = Constants.CUSTOMER_TYPE_ONETIME,
            Foreigner = Constants.CUSTOMER_TYPE_FOREIGNER,
            Wholesale = Constants.CUSTOMER_TYPE_WHOLE_SALE,
            Onetime_old = Constants.CUSTOMER_TYPE_OLD_ONETIME
        }
    }
}
