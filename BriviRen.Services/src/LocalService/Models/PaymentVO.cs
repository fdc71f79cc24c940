/*
 * Holds a payment header with its numbers, store, terminal, cashier, customer, amount and dates,
 * plus its detail lines.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class PaymentVO
    {
        // PAYMENT_TBL
        public string PaymentNumber { get; set; }

        public string ReceiptNumber { get; set; }

        public string StoreCode { get; set; }

        public string TerminalCode { get; set; }

        public string CashierCode { get; set; }

        public string CustomerCode { get; set; }

        public string Note { get; set; }
        //Tổng tiền
        public decimal Amount { get; set; }
        //1. CashIn / 0.CashOut
        public string PaymentForCode { get; set; }

        public DateTime PaymentDate { get; set; }

        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// No initializer or constructor sets it, so it is null until assigned.
        /// </summary>
        public PaymentDetailVO[] PaymentDetails { get; set; }
    }
}
