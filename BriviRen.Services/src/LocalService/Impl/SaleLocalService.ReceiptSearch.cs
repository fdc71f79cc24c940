/*
 * Reads sale receipts for the search screens. One private method turns a saleReceiptSCO into a
 * filtered receipt query. The totals, counts and paged list are built on that query, or on the
 * hold-receipt query for status 1. Each public method opens its own RmsEntities context and runs
 * its queries inside it, because the filter is a deferred IQueryable that only reaches the
 * database when counted, summed or listed. The paged list adds staff and payment-type names
 * through two batch queries matched in memory. Two lookups fetch a single receipt by number, and a
 * helper formats a voucher label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.Security;
using BriviRen.Services.Models;
using BriviRen.Services.LocalService.Models;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Framework;
using System.Linq.Expressions;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Returns the summed real amount and quantity of finished receipts (status 0) matching the
        /// filter. For any other status, or when no detail line matches, it returns a new
        /// BillInfoVO with default values.
        /// </summary>
        public override BillInfoVO SearchSRInfo(saleReceiptSCO sco)
        {
            BillInfoVO result = new BillInfoVO();
            if (sco.ReceiptStatus == 0)
            {
                using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Only detail lines with a nonzero sale price are summed, and the totals are
                    // taken over one single group. That group is kept below, so when the filter
                    // spans several stores, their totals are combined.
                    var queryResult = from s in createSearchSaleCriteria(entity, sco)
                                      join d in entity.sale_receipt_detail_tbl on s.sale_receipt_id equals d.sale_receipt_id
                                      where d.sale_price_vnd != 0
                                      select new { s, d } into t
                                      group t by 1 into g
                                      select new BillInfoVO
                                      {
                                          Amount = g.Sum(x => x.d.real_amount),
                                          SoldOutQty = (decimal?)g.Sum(x => x.d.quantity)
                                      };
                    // An empty join yields no group at all rather than a group of zeros, so this
                    // check decides between the computed totals and the default object.
                    if (queryResult != null & queryResult.Any())
                    {
                        result = queryResult.First();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds, without running, the receipt filter shared by the search, count and total
        /// methods. Each condition is added only when its criterion is given, except the status,
        /// which is always matched exactly.
        /// </summary>
        private IQueryable<sale_receipt_tbl> createSearchSaleCriteria(RmsEntities entity, saleReceiptSCO SearchCriterions)
        {
            // Apply the condition from the criteria
            IQueryable<sale_receipt_tbl> Result = entity.sale_receipt_tbl.Where(b => true);

            // Delete Flag
            if (SearchCriterions.deleteFlagSpecified)
                Result = entity.sale_receipt_tbl.Where(x => x.delete_flag == SearchCriterions.deleteFlag); // Flag OFF = Not delete ; Flag ON = Deleted

            // ReceiptNumber
            if (!String.IsNullOrEmpty(SearchCriterions.ReceiptNumber))
                Result = Result.Where(x => x.receipt_number.Equals(SearchCriterions.ReceiptNumber));

            // Status
            Result = Result.Where(x => x.sale_receipt_status.Equals(SearchCriterions.ReceiptStatus));

            // Created Date
            if (SearchCriterions.createdDate != null)
            {
                {
                    // The time of day in ge is dropped, so the lower bound is midnight at the
                    // start of that day, inclusive.
                    DateTime fromDate = new DateTime(SearchCriterions.createdDate.ge.Year, SearchCriterions.createdDate.ge.Month, SearchCriterions.createdDate.ge.Day);
                    Result = Result.Where(x =>  DateTime.Compare(x.create_date, fromDate) >= 0);
                }

                {
                    DateTime toDate = new DateTime(SearchCriterions.createdDate.le.Year, SearchCriterions.createdDate.le.Month, SearchCriterions.createdDate.le.Day);
                    // Moving the upper bound to midnight of the following day and comparing
                    // strictly below it keeps receipts created at any time on the le day. For
                    // example, a receipt at 23:59 on that day is kept, and one at 00:00 the next
                    // day is not.
                    toDate = toDate.AddDays(1);
                    Result = Result.Where(x => DateTime.Compare(x.create_date, toDate) < 0);
                }
            }

            // Customer Code
            if (!String.IsNullOrEmpty(SearchCriterions.customerCode))
                Result = Result.Where(x => x.customer_code.Contains(SearchCriterions.customerCode));

            // Result is still a deferred query bound to entity, so callers must enumerate it
            // before that context is disposed.
            return Result;
        }

        /// <summary>
        /// One page of finished receipts, newest first, each with the staff who served its lines
        /// ("code - last first") and the names of the payment types it was paid with.
        /// </summary>
        private List<saleReceiptVO> searchBill(RmsEntities entity, saleReceiptSCO SearchCriterions)
        {
            // Page 0 is read as page 1, as in the hold-receipt search.
            int currentPage = SearchCriterions.currentPage == 0 ? 1 : SearchCriterions.currentPage;
            // With page 3, skip is twice Constants.MAX_RECORD, so the rows after the first two
            // full pages are taken.
            int skip = (currentPage - 1) * Constants.MAX_RECORD;

            // The filter is narrowed to receipt ids and handed to selectSaleReceiptVO. Its rows
            // are sorted newest first before the page is cut, so paging follows creation date.
            List<saleReceiptVO> receipts = this.selectSaleReceiptVO(entity, createSearchSaleCriteria(entity, SearchCriterions).Select(x => x.sale_receipt_id))
                .OrderByDescending(x => x.createDate)
                .Skip(skip)
                .Take(Constants.MAX_RECORD)
                .ToList();

            // An empty page skips the two extra queries below.
            if (receipts.Count > 0)
            {
                List<long> saleIds = receipts.Select(x => x.saleReceiptId).ToList();
                List<string> receiptNumbers = receipts.Select(x => x.receiptNumber).ToList();

                // Staff for the whole page are loaded in one query, through the ba_code on each
                // detail line. Lines whose code matches no staff row drop out of the inner join.
                var staffs = (from d in entity.sale_receipt_detail_tbl
                              join st in entity.staff_tbl on d.ba_code equals st.staff_code
                              where saleIds.Contains(d.sale_receipt_id)
                              select new { saleId = d.sale_receipt_id, staffCode = st.staff_code, firstName = st.first_name, lastName = st.last_name }).ToList();

                // Payments are linked by receipt number rather than id, and deleted payments are
                // left out. One row comes back per payment detail.
                var payments = (from p in entity.payment_tbl
                                join pd in entity.payment_detail_tbl on p.payment_id equals pd.payment_id
                                join pt in entity.payment_type_tbl on pd.payment_type_id equals pt.payment_type_id
                                where receiptNumbers.Contains(p.receipt_number) && p.delete_flag == false
                                select new { receiptNumber = p.receipt_number, typeName = pt.payment_type_name }).ToList();

                foreach (saleReceiptVO receipt in receipts)
                {
                    // Distinct is needed because one staff member can serve several lines, and one
                    // payment type can appear on several details or payments of the same receipt.
                    // A receipt with no match keeps its lists unchanged.
                    receipt.ListBA.AddRange(staffs.Where(x => x.saleId == receipt.saleReceiptId)
                        .Select(x => x.staffCode + " - " + x.lastName + " " + x.firstName).Distinct());
                    receipt.ListPayment.AddRange(payments.Where(x => x.receiptNumber == receipt.receiptNumber)
                        .Select(x => x.typeName).Distinct());
                }
            }

            return receipts;
        }

        /// <summary>
        /// Formats a voucher as label - code - name, where the label replaces the {Code}
        /// placeholder according to voucherType. Type 3 also appends voucherValue to its label;
        /// with value 50000 the label ends in " - 50000". Any type outside 0 to 5 leaves the
        /// literal {Code} text in the result.
        /// </summary>
        private String getVoucherDetail(String voucherCode, String voucherName, int voucherType, decimal voucherValue)
        {
            StringBuilder sb = new StringBuilder("{Code} - " + voucherCode + " - " + voucherName);
            switch (voucherType)
            {
                case 0:
                    sb.Replace("{Code}", "Tiền");
                    break;
                case 1:
                    sb.Replace("{Code}", "Giảm %");
                    break;
                case 3:
                    sb.Replace("{Code}", "Tiền DV - " + voucherValue.ToString());
                    break;
                case 2:
                    sb.Replace("{Code}", "Số Phút DV");
                    break;
                case 4:
                    sb.Replace("{Code}", "Đặc Biệt");
                    break;
                case 5:
                    sb.Replace("{Code}", "Thẻ Dịch Vụ");
                    break;
                default:
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
		/// Counts the sale receipt.
		/// </summary>
		/// <param name="SearchCriterions">The search criterions.</param>
		/// <returns></returns>
		public override long CountSaleReceipt(saleReceiptSCO SearchCriterions)
        {
            long retValue = 0;
            try
            {
                using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Status 0 counts finished receipts and status 1 counts held ones, each
                    // through its own filter. Any other status leaves the count at 0.
                    if (SearchCriterions.ReceiptStatus == 0)
                    {
                        retValue = createSearchSaleCriteria(entity, SearchCriterions).Count();
                    }
                    else if (SearchCriterions.ReceiptStatus == 1)
                    {
                        retValue = CreateHoldSaleCriteria(entity, SearchCriterions).Count();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the POS policy and its return value is ignored.
                // Unless the policy throws, the caller receives 0, which looks the same as no
                // matches.
                ExceptionPolicy.HandleException(ex, "POS");

            }

            return retValue;
        }

        /// <summary>
        /// Count Totoal Transaction
        /// </summary>
        /// <param name="searchCriterions"></param>
        /// <returns></returns>
        public override long CalculateTotalTransaction(saleReceiptSCO searchCriterions)
        {
            long retValue = 0;
            try
            {
                using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    IQueryable<sale_receipt_tbl> saleReceiptQuery = null;
                    if (searchCriterions.ReceiptStatus == 0)
                    {
                        saleReceiptQuery = this.createSearchSaleCriteria(entity, searchCriterions);
                    }
                    else if (searchCriterions.ReceiptStatus == 1)
                    {
                        saleReceiptQuery = this.CreateHoldSaleCriteria(entity, searchCriterions);
                    }

                    if (saleReceiptQuery != null)
                    {
                        // Only receipts with a positive total are counted, so matching receipts
                        // with a zero or negative total are excluded. The value is returned from
                        // inside the using block, which still disposes the context.
                        return saleReceiptQuery.Where(x => x.total > 0).Count();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
            }

            return retValue;
        }

        /// <summary>
        /// Search SaleReceiptVO by receipt number
        /// </summary>
        /// <param name="receiptNumber"></param>
        /// <returns></returns>
        public override SaleReceiptVO GetSRVOByReceiptNumber(String receiptNumber)
        {
            SaleReceiptVO sr = null;
            using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<sale_receipt_tbl> sales = entity.sale_receipt_tbl.Where(x => x.receipt_number == receiptNumber);

                // Count runs one query and the projection runs a second. When several receipts
                // share the number, FirstOrDefault without ordering returns whichever row the
                // database yields first.
                if (sales != null && sales.Count() > 0)
                {
                    // The mapping is translated into the database query, and a null customer_type
                    // becomes 0.
                    sr = sales.Select((x) => new SaleReceiptVO
                    {
                        SaleReceiptId = x.sale_receipt_id,
                        ReceiptNumber = x.receipt_number,
                        StoreCode = x.store_code,
                        CashierCode = x.cashier_code,
                        CustomerCode = x.customer_code,
                        CustomerType = x.customer_type == null ? 0 : x.customer_type.Value,
                        TerminalCode = x.terminal_code,
                        ReceiptType = x.sale_receipt_type,
                        ReceiptStatus = x.sale_receipt_status,
                        RefDocumentCode = x.ref_document_code,
                        Note = x.note,
                        Discount = x.discount,
                        TotalQty = x.total_qty,
                        SubTotal = x.sub_total,
                        Total = x.total,
                        MembershipInfo = x.membership_info,
                        PromotionInfo = x.promotion_info,
                        ApprovedFrom = x.approved_from,
                        CreateDate = x.create_date,
                        CustomerInfo = x.customer_info,
                        UpdateDate = x.update_date,
                        ExtraInfo = x.extra_info
                    }).FirstOrDefault();
                }
            }
            // Returns null when no receipt has this number.
            return sr;
        }

        /// <summary>
        /// Search SaleReceipt by receipt number
        /// </summary>
        /// <param name="receiptNumber"></param>
        /// <returns></returns>
        public override sale_receipt_tbl GetSRByReceiptNumber(String receiptNumber)
        {
            // Stays null when no receipt has this number. Otherwise the first match is returned,
            // read through the same two queries as GetSRVOByReceiptNumber but as the entity itself
            // rather than a projection.
            sale_receipt_tbl sr = null;
            using (RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<sale_receipt_tbl> sales = entity.sale_receipt_tbl.Where(x => x.receipt_number == receiptNumber);

                if (sales != null && sales.Count() > 0)
                {
                    sr = sales.FirstOrDefault();
                }
            }
            return sr;
        }
    }
}
