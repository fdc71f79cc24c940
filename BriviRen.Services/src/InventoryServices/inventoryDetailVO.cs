/*
 * Plain data holder for one inventory line: store, item codes, name, two decimal quantities and
 * two separate delete flags, with no behaviour of its own.
 */
namespace BriviRen.Services.InventoryServices
{
    public class inventoryDetailVO
    {
        public string storeCode { get; set; }
        public string sku { get; set; }
        public string upc { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Both quantities are decimal, so fractional values are kept without rounding.
        /// </summary>
        public decimal realQty { get; set; }
        public decimal minQty { get; set; }
        /// <summary>
        /// flag delete record #1
        /// </summary>
        public bool deleteFlag1 { get; set; }
        /// <summary>
        /// flag delete record #2
        /// </summary>
        public bool deleteFlag2 { get; set; }
    }
}
