/*
 * Extends the WCF proxy purchasingHistoryItemVO with a detail id, a discount type and a staff
 * name.
 */
using BriviRen.WSProxy.WcfCustomerService;

namespace BriviRen.Services.LocalService.Models
{
    public class PurchasingHistoryItemVOEx : purchasingHistoryItemVO
    {
        public long saleReceiptDetailId { get; set; }
      
        /// <summary>
        /// Nullable, so an item can carry no discount type.
        /// </summary>
        public int? discountType { get; set; }
      
        public string staffFullName { get; set; }
    }
}
