/*
 * Holds a payment type id, an amount and a note, with no logic.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class PaymentLSVO
    {
        public Int32 PaymentTypeID { get; set; }
        public Decimal Amount { get; set; }
        public String Note { get; set; }
    }
}
