/*
 * Carries one purchase order line for display: item names, quantities, prices, codes and country
 * of origin, all as plain settable properties with no change notification.
 */
namespace BriviRen.Procurement.Infrastructure.VO.PurchasingOrder
{
    public class POItemDetailVO
    {
        public decimal realQty { get; set; }
        public decimal avgQty { get; set; }
        public decimal amount { get; set; }
        public string itemNameEn { get; set; }
        public string itemNameVn { get; set; }
        public string note { get; set; }
        public string purchaseOrderName { get; set; }
        public string purchaseOrderNumber { get; set; }
        public decimal price { get; set; }
        public decimal quantity { get; set; }
        public string sku { get; set; }
        public string upc { get; set; }
        public string elredexCode { get; set; }
        public decimal elredexPrice { get; set; }
        public string barcode { get; set; }
        public string countryOrg { get; set; }

        /// <summary>
        /// A list or combo box that shows this object without a template displays its SKU; a null
        /// sku yields null.
        /// </summary>
        public override string ToString()
        {
            return sku;
        }
    }
}
