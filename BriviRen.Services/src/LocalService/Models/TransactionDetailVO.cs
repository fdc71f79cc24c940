/*
 * Holds one transaction detail line: SKU, description, quantity and update date.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class TransactionDetailVO
    {
        public long TransactionID { get; set; }

        public string SKU { get; set; }

        public string Description { get; set; }
        
        /// <summary>
        /// A decimal, so fractional quantities are kept.
        /// </summary>
        public decimal Quantity { get; set; }

        public DateTime UpdateDate { get; set; }
    }
}
