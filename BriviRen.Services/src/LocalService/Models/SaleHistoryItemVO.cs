/*
 * Holds one item of a sale history: SKU, BA code, description, quantity, amount, price and note.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class SaleHistoryItemVO
    {
        public long SaleHistoryID { get; set; }

        public string SKU { get; set; }

        public string BACode { get; set; }

        public string Description { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// Amount and Price are set separately; nothing here derives one from the other and
        /// Quantity.
        /// </summary>
        public decimal Amount { get; set; }
        public decimal Price { get; set; }
        public string Note { get; set; }
    }
}
