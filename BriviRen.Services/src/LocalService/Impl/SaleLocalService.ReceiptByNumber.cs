/*
 * Looks up a sale receipt by its number and flattens it into one ReceiptVO per detail line, each
 * row repeating the receipt's customer, totals, notes and promotion fields beside that line's
 * item, price and discount data. The query runs inside the entity context's using block, and
 * shared SQL connections are closed afterwards.
 */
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
        public override ReceiptVO[] GetReceiptByReceiptNumber(string receiptNumber)
        {
            // Stays null when no detail line matches, so callers get null rather than an empty
            // array.
            ReceiptVO[] receiptVO = null;
            using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Details are filtered through their parent receipt's number, so a receipt without
                // detail lines yields no rows, and a receipt with three lines yields three
                // ReceiptVO entries; CustomerType falls back to 0 when unset.
                var query = entity.sale_receipt_tbl.GroupJoin(entity.sale_receipt_detail_tbl, sr => sr.sale_receipt_id, srd => srd.sale_receipt_id, (sr, details) => new { sr, details })
                    .SelectMany(h => h.details.Where(x => x.sale_receipt_tbl.receipt_number == receiptNumber), (h, detail) => new ReceiptVO
                    {
                        CreatedDate = h.sr.create_date,
                        CustomerCode = h.sr.customer_code,
                        CustomerInfoOfKVL = h.sr.customer_info,
                        CustomerType = h.sr.customer_type ?? 0,
                        Subtotal = h.sr.sub_total,
                        Total = h.sr.total,
                        Amount = detail.sub_total,
                        DiscountAmount = (decimal?)h.sr.discount,
                        Sku = detail.sku,
                        ItemName = detail.description,
                        Qty = detail.quantity,
                        OriginalPrice = detail.org_price_vnd.Value,
                        SellPrice = detail.sale_price_vnd,
                        DiscountValue = (decimal?)detail.discount,
                        DiscountType = detail.discount_type,
                        BillNotes = h.sr.note,
                        Notes = detail.note,
                        StoreCode = detail.store_code,
                        PromotionInfo = h.sr.promotion_info,
                        PromotionCode = detail.promotion_code,
                        PromotionName = detail.promotion_name,
                        ExtraInfo = h.sr.extra_info,
                        BACodes = detail.ba_code
                    });
                if (query != null && query.Count() > 0)
                {
                    receiptVO = query.ToArray();
                }
            }
            // Runs after the context is disposed, once the rows are already materialized.
            SQLConnectionManager.CloseSharedConnections();
            return receiptVO;
        }
        #endregion
    }
}
