using System;
using System.Linq;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService.Models;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {

        #region Sale
        /// <summary>
        /// Returns one ReceiptVO per detail line of the receipt with this number, each repeating
        /// the header fields. Returns null, not an empty array, when nothing matches.
        /// </summary>
        public override ReceiptVO[] GetReceiptByReceiptNumber(string receiptNumber)
        {
            ReceiptVO[] receiptVO = null;
            using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The receipt-number filter sits on the detail's own navigation to its header, so
                // headers without details never produce a row.
                var query = entity.sale_receipt_tbl.GroupJoin(entity.sale_receipt_detail_tbl, sr => sr.sale_receipt_id, srd => srd.sale_receipt_id, (sr, result1) => new { sr, result1 })
                    .SelectMany(h => h.result1.Where(x => x.sale_receipt_tbl.receipt_number == receiptNumber), (h, r1) => new ReceiptVO
                    {
                        CreatedDate = h.sr.create_date,
                        CustomerCode = h.sr.customer_code,
                        CustomerInfoOfKVL = h.sr.customer_info,
                        CustomerType = h.sr.customer_type ?? 0,
                        Subtotal = h.sr.sub_total,
                        Total = h.sr.total,
                        Amount = r1.sub_total,
                        DiscountAmount = (decimal?)h.sr.discount,
                        Sku = r1.sku,
                        ItemName = r1.description,
                        Qty = r1.quantity,
                        OriginalPrice = r1.org_price_vnd.Value,
                        SellPrice = r1.sale_price_vnd,
                        DiscountValue = (decimal?)r1.discount,
                        DiscountType = r1.discount_type,
                        BillNotes = h.sr.note,
                        Notes = r1.note,
                        StoreCode = r1.store_code,
                        PromotionInfo = h.sr.promotion_info,
                        PromotionCode = r1.promotion_code,
                        PromotionName = r1.promotion_name,
                        ExtraInfo = h.sr.extra_info,
                        BACodes = r1.ba_code
                    });
                // Count() and ToArray() each send the query to the database, so it runs twice.
                if (query != null && query.Count() > 0)
                {
                    receiptVO = query.ToArray();
                }
            }
            // Runs after the context is disposed, whether or not rows were found.
            SQLConnectionManager.CloseSharedConnections();
            return receiptVO;
        }
        #endregion
    }
}
