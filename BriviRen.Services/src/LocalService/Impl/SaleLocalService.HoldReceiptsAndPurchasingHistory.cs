/*
 * Reads sales data for two screens: pages of held sale receipts with the staff who sold their
 * lines, and a customer's purchase history line by line with a receipt count, plus an item's
 * volume by SKU. For held receipts, CreateHoldSaleCriteria builds the receipt filter,
 * CreateHoldSaleCriteriaNew turns the matching ids into header rows through selectSaleReceiptVO,
 * and SearchHoldItem pages those rows and attaches staff labels. For history,
 * createCriteriaPurchasingHistory builds one query of sold lines, which CountPurchasingHistory and
 * SearchPurchasingHistory both reuse. Filters are composed onto IQueryable and run only when a
 * caller counts or lists them. The search and count methods catch failures, log them or pass them
 * to the exception policy, and return an empty list or 0.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Transformer;
using BriviRen.Framework;
using System.Transactions;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using BriviRen.Security;
using System.Data.Entity.SqlServer;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfPromotionService;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.LocalService.Impl;
using saleReceiptSCO = BriviRen.WSProxy.WcfSaleService.saleReceiptSCO;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Returns one page of held receipts, newest first, each with the distinct labels of the
        /// staff found on its lines. Because the catch only logs, nothing matching and any failure
        /// both give an empty list. A currentPage of 0 in the passed criteria is rewritten in
        /// place.
        /// </summary>
        private List<saleReceiptVO> SearchHoldItem(saleReceiptSCO SearchCriterions)
        {
            var listReceipt = new List<saleReceiptVO>();
            try
            {
                #region Receipt

                // This context serves only the staff lookup. The receipt query gets a context of
                // its own from CreateHoldSaleCriteriaNew, so the two are read separately and their
                // results meet in memory.
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var _saleReceiptDbSet = entity.sale_receipt_tbl;
                    var _saleReceiptDetailDbSet = entity.sale_receipt_detail_tbl;
                    var _customerDbSet = entity.customer_tbl;

                    var _staffDbSet = entity.staff_tbl;

                    var query = CreateHoldSaleCriteriaNew(SearchCriterions);
                    // Page 0 becomes page 1. Page 3 skips 2 × MAX_RECORD rows and takes the next
                    // MAX_RECORD.
                    SearchCriterions.currentPage = SearchCriterions.currentPage == 0 ? 1 : SearchCriterions.currentPage;
                    int skip = (SearchCriterions.currentPage - 1) * Constants.MAX_RECORD;
                    int take = Constants.MAX_RECORD;

                    // Entity Framework only allows Skip on sorted input, and the sort also fixes
                    // which receipts fall on each page.
                    query = query.OrderByDescending(x => x.createDate).Skip(skip).Take(take);

                    // Count() runs one query, and ToDictionary on the next line runs the page
                    // query again.
                    if (query != null && query.Count() > 0)
                    {
                        // Keyed by receipt id so staff rows can find their receipt.
                        // selectSaleReceiptVO reads each receipt once, so ToDictionary meets no
                        // duplicate key.
                        var receiptsById = query.ToDictionary(x => x.saleReceiptId);

                        var saleIds = receiptsById.Keys.ToList();
                        // Each receipt line whose ba_code equals a staff_code gives one row. Lines
                        // whose ba_code matches no staff member give no row, so they add no label.
                        var listSale = _saleReceiptDetailDbSet.Join(_staffDbSet, d => d.ba_code, s => s.staff_code, (d, s) => new { d, s }).Where(x => saleIds.Contains(x.d.sale_receipt_id)).Select(x => new { staffCode = x.s.staff_code, firstName = x.s.first_name, lastName = x.s.last_name, saleId = x.d.sale_receipt_id });

                        if (listSale != null && listSale.Count() > 0)
                        {
                            foreach (var item in listSale)
                            {
                                var saleId = item.saleId;
                                var receipt = receiptsById[saleId];

                                if (receipt != null)
                                {
                                    // The label is the staff code, a dash, then last and first
                                    // name. The Contains check keeps one label per staff member
                                    // per receipt, even when that person sold several of its
                                    // lines.
                                    string ba = item.staffCode + " - " + item.lastName + " " + item.firstName;

                                    if (!receipt.ListBA.Contains(ba))
                                    {
                                        receipt.ListBA.Add(ba);
                                    }
                                }
                            }
                        }

                        // Dictionary order is not guaranteed, so the page is sorted by create date
                        // again before it is returned.
                        listReceipt.AddRange(receiptsById.Values.OrderByDescending(x => x.createDate).ToList());
                    }

                }

                #endregion
            }
            catch (Exception ex)
            {
                // Only the stack trace is written, and the method then returns the list, which is
                // still empty.
                logWriter.Write(string.Format("An exception was thrown while searching hold receipt {0}", ex.StackTrace), "General", 3);
            }

            return listReceipt;
        }

        /// <summary>
        /// Builds the receipt filter for held-receipt searches without running it. deleteFlag,
        /// ReceiptStatus and saleReceiptType are always compared; the other criteria apply only
        /// when given. The customer name and phone lookups are the exception: they run at once to
        /// collect customer codes.
        /// </summary>
        private IQueryable<sale_receipt_tbl> CreateHoldSaleCriteria(RmsEntities entity, saleReceiptSCO SearchCriterions)
        {
            IQueryable<sale_receipt_tbl> query = null;

            var _saleReceiptDbSet = entity.sale_receipt_tbl;
            var _saleReceiptDetailDbSet = entity.sale_receipt_detail_tbl;
            var _customerDbSet = entity.customer_tbl;

            #region SaleReceipt

            query = _saleReceiptDbSet;

            query = query.Where(x => x.delete_flag == SearchCriterions.deleteFlag);

            // Receipt
            if (!string.IsNullOrEmpty(SearchCriterions.ReceiptNumber))
            {
                // The receipt number must match exactly, while the customer code below matches as
                // a substring.
                query = query.Where(x => x.receipt_number.Equals(SearchCriterions.ReceiptNumber));
            }

            query = query.Where(x => x.sale_receipt_status.Equals(SearchCriterions.ReceiptStatus));

            // Customer Code
            if (!string.IsNullOrEmpty(SearchCriterions.customerCode))
            {
                query = query.Where(x => x.customer_code.Contains(SearchCriterions.customerCode));
            }

            query = query.Where(x => x.sale_receipt_type == SearchCriterions.saleReceiptType);
            // Customer Name
            if (!string.IsNullOrEmpty(SearchCriterions.CustomerName))
            {
                List<string> customerCodes = null;

                // The name matches as a substring of full_name. The phone below must equal one of
                // the three phone fields exactly.
                var _customerData = _customerDbSet.Where(c => c.full_name.Contains(SearchCriterions.CustomerName)).Select(c => c.customer_code);

                if (_customerData != null && _customerData.Count() > 0)
                {
                    customerCodes = _customerData.ToList();
                }

                if (customerCodes != null && customerCodes.Count > 0)
                {
                    // When both name and phone are given, the two code lists are applied in turn,
                    // so a receipt must fit both.
                    query = query.Where(x => customerCodes.Contains(x.customer_code));
                }
                else
                {
                    // No customer matched, so an always-false predicate empties the result.
                    // Skipping the filter instead would return receipts of every customer.
                    query = query.Where(x => false == true);
                }
            }

            // Customer Phone
            if (!string.IsNullOrEmpty(SearchCriterions.CustomerPhone))
            {
                List<string> customerCodes = null;

                var _customerData = _customerDbSet.Where(c => c.tel_1 == SearchCriterions.CustomerPhone || c.tel_2 == SearchCriterions.CustomerPhone || c.tel_3 == SearchCriterions.CustomerPhone).Select(c => c.customer_code);

                if (_customerData != null && _customerData.Count() > 0)
                {
                    customerCodes = _customerData.ToList();
                }

                if (customerCodes != null && customerCodes.Count > 0)
                {
                    query = query.Where(x => customerCodes.Contains(x.customer_code));
                }
                else
                {
                    query = query.Where(x => false == true);
                }
            }

            if (SearchCriterions.baCodes != null)
            {
                var baCode = SearchCriterions.baCodes.eq;
                // The join through the detail table keeps receipts with at least one line whose
                // ba_code equals eq. A receipt appears once per such line; selectSaleReceiptVO
                // later collapses those repeats.
                query = _saleReceiptDetailDbSet.Join(query, b => b.sale_receipt_id, s => s.sale_receipt_id, (b, s) => new { b, s }).Where(x => x.b.ba_code == baCode).Select(x => x.s);
            }

            #endregion

            return query;
        }

        /// <summary>
        /// The hold-receipt filter of CreateHoldSaleCriteria as list rows, each receipt once even
        /// when the staff filter matches several of its lines. The query has a context of its own,
        /// because its callers read it outside any context they hold.
        /// </summary>
        private IQueryable<saleReceiptVO> CreateHoldSaleCriteriaNew(saleReceiptSCO SearchCriterions)
        {
            RmsEntities entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;

            // The ids stay an IQueryable on the same context, so the filter and the header
            // projection compose into one database query.
            return this.selectSaleReceiptVO(entity, this.CreateHoldSaleCriteria(entity, SearchCriterions).Select(x => x.sale_receipt_id));
        }

        /// <summary>
        /// Header rows of the given receipts for the receipt lists. Name and phone come from the
        /// customer master; a receipt whose customer is not there, such as a one-time customer,
        /// shows its stored customer info as the name.
        /// </summary>
        private IQueryable<saleReceiptVO> selectSaleReceiptVO(RmsEntities entity, IQueryable<long> receiptIds)
        {
            // Contains on the id query becomes a subquery. Each receipt row therefore comes back
            // once, however often its id occurs in receiptIds.
            return from s in entity.sale_receipt_tbl
                   where receiptIds.Contains(s.sale_receipt_id)
                   let c = entity.customer_tbl.Where(x => x.customer_code == s.customer_code).FirstOrDefault()
                   select new saleReceiptVO
                   {
                       saleReceiptId = s.sale_receipt_id,
                       receiptNumber = s.receipt_number,
                       storeCode = s.store_code,
                       terminalCode = s.terminal_code,
                       cashierCode = s.cashier_code,
                       customerCode = s.customer_code,
                       customerName = c != null ? c.full_name : s.customer_info,
                       customerPhone = c != null ? c.tel_1 : null,
                       customerType = s.customer_type ?? 0,
                       saleReceiptType = s.sale_receipt_type,
                       saleReceiptStatus = s.sale_receipt_status,
                       refDocumentCode = s.ref_document_code,
                       approvedFrom = s.approved_from,
                       note = s.note,
                       membershipInfo = s.membership_info,
                       promotionInfo = s.promotion_info,
                       extraInfo = s.extra_info,
                       discount = s.discount,
                       subTotal = s.sub_total,
                       total = s.total,
                       totalQty = s.total_qty,
                       createDate = s.create_date,
                       updateDate = s.update_date
                   };
        }

        /// <summary>
        /// Returns the volume of an item with this SKU, or -1 when no item has the SKU or its
        /// volume is null. If several items share the SKU, the row taken is not ordered.
        /// </summary>
        public override decimal GetVolumeBySKU(string sku)
        {
            decimal volume = -1;

            using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = entity.item_tbl.Where(i => i.sku == sku).Select(i => i.volume);

                if (query != null && query.Count() > 0)
                {
                    var vol = query.FirstOrDefault();
                    
                    if(vol != null)
                    {
                        volume = vol ?? 0;
                    }   
                }
            }

            // Called after the context is disposed, on the normal path only; this method has no
            // catch, so a failing query skips it.
            SQLConnectionManager.CloseSharedConnections();

            return volume;
        }

        /// <summary>
        /// Counts receipts, not lines, because matching lines are grouped by receipt number. Two
        /// receipts with 3 and 2 matching lines give 5 rows and a count of 2.
        /// SearchPurchasingHistory pages by line, so this number is not its row count.
        /// </summary>
        public override long CountPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch)
        {
            try
            {
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var query = this.createCriteriaPurchasingHistory(historyPurchasingSearch, entity);

                    // An empty result returns 0 without running the grouping query.
                    if (query != null && query.Any())
                    {
                        return query.GroupBy(x => x.receiptNumber).Count();
                    }

                    return 0;
                }
            }
            catch (Exception e)
            {
                // After the exception goes to the policy, 0 is returned, the same as when nothing
                // matches.
                ExceptionPolicy.HandleException(e, "Data Access Policy");
                return 0;
            }
        }

        /// <summary>
        /// One page of the customer's purchased lines, newest receipt first. With no page size
        /// (maxResult 0) every line comes back. Any failure is handled by the "Data Access Policy"
        /// and gives an empty list.
        /// </summary>
        public override List<BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO> SearchPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch)
        {
            var result = new List<BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO>();
            try
            {
                using (var entity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Create date alone can tie across the lines of one receipt and across
                    // receipts made at the same moment. Receipt number and SKU make the order
                    // repeatable, so pages neither overlap nor skip lines.
                    var query = this.createCriteriaPurchasingHistory(historyPurchasingSearch, entity)
                        .OrderByDescending(x => x.createDate)
                        .ThenBy(x => x.receiptNumber)
                        .ThenBy(x => x.sku);

                    int pageSize = historyPurchasingSearch.maxResult;
                    if (pageSize > 0)
                    {
                        // Page 0 is read as page 1.
                        int page = historyPurchasingSearch.currentPage < 1 ? 1 : historyPurchasingSearch.currentPage;
                        result = query.Skip((page - 1) * pageSize).Take(pageSize).ToList();
                    }
                    else
                    {
                        result = query.ToList();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "Data Access Policy");
            }
            // Also runs after a failure that the policy handled.
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// The customer's undeleted sale history, one row per sold line. Dates are whole days, SKU
        /// and item name match on a substring, counters and associations (through the counter's
        /// inventory) on any listed code. The operator compares the receipt total with zero:
        /// 0 equal, 1 greater, -1 less; any other value (2) keeps every receipt.
        /// </summary>
        private IQueryable<BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO> createCriteriaPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch, RmsEntities entity)
        {
            string customerCode = historyPurchasingSearch.customerCode;
            // Only undeleted history rows with exactly this customer code are read.
            IQueryable<sale_history_tbl> histories = entity.sale_history_tbl.Where(h => h.customer_code == customerCode && h.delete_flag == false);

            var createdDate = historyPurchasingSearch.createdDate;
            if (createdDate != null && createdDate.geSpecified)
            {
                // ge is cut to midnight of its own day, so sales made earlier that same day are
                // still included.
                DateTime fromDate = createdDate.ge.Date;
                histories = histories.Where(h => h.created_date >= fromDate);
            }
            if (createdDate != null && createdDate.leSpecified)
            {
                // The whole end day is included.
                DateTime toDate = createdDate.le.Date.AddDays(1);
                // With le at 10:00 on a day, the bound is the midnight that starts the next day. A
                // sale at 23:59 on the le day is kept; one at midnight of the next day is not.
                histories = histories.Where(h => h.created_date < toDate);
            }

            switch (historyPurchasingSearch.@operator)
            {
                case 0:
                    // A null total counts as zero here. In the greater and less cases a null total
                    // fails the comparison, so those receipts drop out.
                    histories = histories.Where(h => (h.total_amount ?? 0) == 0);
                    break;
                case 1:
                    histories = histories.Where(h => h.total_amount > 0);
                    break;
                case -1:
                    histories = histories.Where(h => h.total_amount < 0);
                    break;
            }

            if (historyPurchasingSearch.counterCode != null && historyPurchasingSearch.counterCode.@in != null && historyPurchasingSearch.counterCode.@in.Length > 0)
            {
                List<string> counterCodes = historyPurchasingSearch.counterCode.@in.ToList();
                histories = histories.Where(h => counterCodes.Contains(h.counter_code));
            }

            if (historyPurchasingSearch.associationCode != null && historyPurchasingSearch.associationCode.@in != null && historyPurchasingSearch.associationCode.@in.Length > 0)
            {
                List<string> associationCodes = historyPurchasingSearch.associationCode.@in.ToList();
                // Association codes are turned into inventory codes, which are matched against the
                // history counter code. When a counter list is also given, a receipt must satisfy
                // both.
                var associationCounters = entity.inventory_tbl.Where(i => associationCodes.Contains(i.association_code)).Select(i => i.inventory_code);
                histories = histories.Where(h => associationCounters.Contains(h.counter_code));
            }

            // The inner join gives one row per sold line and drops receipts that have no lines;
            // header values repeat on every line.
            var items = from h in histories
                        join i in entity.sale_history_item_tbl on h.sale_history_id equals i.sale_history_id
                        select new { h, i };

            // A null SKU or item name skips its filter; a given one matches as a substring.
            if (historyPurchasingSearch.sku != null)
            {
                string sku = historyPurchasingSearch.sku;
                items = items.Where(x => x.i.sku.Contains(sku));
            }
            if (historyPurchasingSearch.itemName != null)
            {
                string itemName = historyPurchasingSearch.itemName;
                items = items.Where(x => x.i.description.Contains(itemName));
            }

            return from x in items
                   select new BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO
                   {
                       createDate = x.h.created_date,
                       receiptNumber = x.h.receipt_number,
                       saleReceiptId = entity.sale_receipt_tbl.Where(s => s.receipt_number == x.h.receipt_number).Select(s => (long?)s.sale_receipt_id).FirstOrDefault() ?? 0,
                       store = x.h.counter_code,
                       total = x.h.total_amount ?? 0,
                       sku = x.i.sku,
                       itemName = x.i.description,
                       saleman = x.i.ba_code,
                       quantity = x.i.qty,
                       salePriceVnd = x.i.price,
                       realAmount = x.i.amount
                   };
        }
    }
}
