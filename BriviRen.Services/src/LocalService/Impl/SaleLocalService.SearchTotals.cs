/*
 * Computes totals and search results for sale receipts, choosing the data source by the
 * ReceiptStatus of the search object. Status 0 works on receipts joined to their detail rows, and
 * status 1 works on held receipts through the hold-criteria helpers. Any other status yields zero
 * or an empty list. Queries opened on an RmsEntities context here finish inside its using block,
 * before the context is disposed.
 */
using System.Collections.Generic;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.DBEntity;
using BriviRen.Framework;
using System.Linq;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Returns the summed amount for the criteria, or zero when the status is neither 0 nor 1
        /// or no row matched.
        /// </summary>
        public override decimal CalculateAmount(saleReceiptSCO sco)
        {
            decimal? result = null;
            
            IQueryable<saleReceiptVO> query = null;

            if(sco.ReceiptStatus == 0)
            {
                // Detail rows with a zero sale_price_vnd are dropped, real_amount is summed per
                // store_code, and only the first group's sum is kept; with stores A (10+5) and B
                // (7), the result is 15 or 7, depending on which group comes first.
                using (RmsEntities Context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    result = (from s in createSearchSaleCriteria(Context, sco)
                              join d in Context.sale_receipt_detail_tbl on s.sale_receipt_id equals d.sale_receipt_id
                              where d.sale_price_vnd != 0
                              select new
                              {
                                  s = s,
                                  d = d

                              }).GroupBy(t => t.s.store_code).Select(g => new
                              {
                                  totalAmount = g.Sum(x => x.d.real_amount)
                              }).FirstOrDefault()?.totalAmount;
            

            }
            else if(sco.ReceiptStatus == 1)
            {
                query = CreateHoldSaleCriteriaNew(sco);
                // When the query is null or has no rows, result stays null and the method returns
                // zero.
                if(query != null && query.Count() > 0)
                {
                    result = query.Sum(x => x.total);
                }
            }
            

            

            if(result != null)
            return (decimal)result;

            return decimal.Zero;
        }

        /// <summary>
        /// Only status 1 computes a quantity; every other status returns 0.
        /// </summary>
        public override int CalculateTotalQuantity(saleReceiptSCO sco)
        {

            int result = 0;
           
            using (RmsEntities Context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                if (sco.ReceiptStatus == 0)
                {
                   
                }
                else if (sco.ReceiptStatus == 1)
                {
                    
                    // The hold-receipt join is built twice, first to check that any detail row
                    // exists and then to sum quantity and cast it to int, so result stays 0 when
                    // there are no rows.
                    if ((from s in CreateHoldSaleCriteria(Context, sco)
                         join d in Context.sale_receipt_detail_tbl on s.sale_receipt_id equals d.sale_receipt_id
                         select new 
                         {
                             Quantity = d.quantity

                    }).Count() > 0)
                {
                    result = (int)(from s in CreateHoldSaleCriteria(Context, sco)
                              join d in Context.sale_receipt_detail_tbl on s.sale_receipt_id equals d.sale_receipt_id
                              select new 
                              {
                                  Quantity = d.quantity

                              }).Sum(x => x.Quantity);

                }

            }
            
            return result;
            
        }


        /// <summary>
        /// Status 0 reads through searchBill with a context opened here, status 1 delegates to
        /// SearchHoldItem, and any other status returns the empty list.
        /// </summary>
        public override List<saleReceiptVO> SearchSaleReceipt(saleReceiptSCO SearchCriterions)
        {
            List<saleReceiptVO> List = new List<saleReceiptVO>();
            if(SearchCriterions.ReceiptStatus == 0)
            {
                using (RmsEntities Context = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                
                List = searchBill(Context, SearchCriterions);
            }
            else if(SearchCriterions.ReceiptStatus == 1)
            {
                List = SearchHoldItem(SearchCriterions);
            }
            

            return List;
        }
    }
}
