/*
 * Records one applied promotion: the transaction, receipt, counter and customer it belongs to, and
 * the discount it gave.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class PromotionAplliedVO
    {
        public string TransactionNumber { get; set; }

        public string ReceiptNumber { get; set; }

        public string PromotionCode { get; set; }

        public string CounterCode { get; set; }

        public string CustomerCode { get; set; }

        /// <summary>
        /// Non-nullable, so an unset discount reads as 0.
        /// </summary>
        public decimal DiscountAmount { get; set; }

        public DateTime AppliedDate { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
