/*
 * Holds one line of a payment: amount, payment type id, detail text, voucher code and referenced
 * SKU. PaymentVO.PaymentDetails holds an array of them.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class PaymentDetailVO
    {
        // PAYMENT_DETAIL_TBL
        public long PaymentID { get; set; }

        public decimal Amount { get; set; }

        public int PaymentTypeID { get; set; }

        public string PaymentDetail { get; set; }

        public string VoucherGiftCode { get; set; }

        public string RefSKU { get; set; }
    }
}
