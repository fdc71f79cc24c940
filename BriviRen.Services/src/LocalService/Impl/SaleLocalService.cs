/*
 * Stores payments and looks up voucher, gift card, service card, item and type records through an
 * Entity Framework context. AddPayment inserts a payment header and its detail lines inside one
 * transaction. The code-based voucher lookups all go through buildQueryVoucher, which narrows the
 * query one filter at a time and reports the first filter that leaves no rows as an error code.
 * Each public method opens its own context from the shared provider and disposes it before
 * returning, and most then call SQLConnectionManager.CloseSharedConnections. UpdateVoucherInfo
 * instead works on a context passed in by its caller and saves the fields that a VoucherGiftVO
 * marks for change.
 */
namespace BriviRen.Services.LocalService.Impl
{
    using BriviRen.DBEntity;
    using BriviRen.Framework;
    using BriviRen.Services.LocalService.Models;
    using BriviRen.WSProxy.WcfCustomerService;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;

    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>Adds the payment.</summary>
        /// <param name="Payment">The payment.</param>
        /// <param name="PaymentDetails">The payment detail.</param>
        /// <returns>Insert into payment_tbl and payment_detail_tbl iterative.
        /// retrun payment_id</returns>
        public override long AddPayment(payment_tbl Payment, payment_detail_tbl[] PaymentDetails)
        {
            // Before any normal return this is overwritten by the generated payment_id; an
            // exception during saving propagates instead of returning -1.
            long ret = -1;

            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var paymentSet = dbContext.payment_tbl;
                var paymentDetailSet = dbContext.payment_detail_tbl;

                
                // The scope wraps every SaveChanges below, and disposing it without Complete rolls
                // back the header and any detail lines already written.
                using (var scope = new TransactionScope())
                {
                paymentSet.Add(Payment);
                // The header must be saved first so the database assigns payment_id, which Entity
                // Framework writes back onto the Payment object for the lines below to use.
                dbContext.SaveChanges();
                ret = Payment.payment_id;

                // Each detail line is saved on its own inside one enclosing transaction. If a later
                // save fails, or PaymentDetails is null, the payment and the earlier lines are
                // rolled back.
                for (int i = 0; i < PaymentDetails.Length; i++)
                {
                    // Any payment_id the caller set is overwritten, so every detail line points at
                    // the header inserted just above.
                    PaymentDetails[i].payment_id = ret;
                    paymentDetailSet.Add(PaymentDetails[i]);
                    dbContext.SaveChanges();
                }
                // Reached only after every detail save succeeds; with an empty PaymentDetails
                // array the payment header is committed on its own.
                scope.Complete();
                }
            }
            // Runs after the context is disposed; an exception thrown above skips this call.
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>Gets the gift card.</summary>
        /// <param name="CustomerID">The customer identifier.</param>
        /// <returns></returns>
        public override voucher_gift_tbl GetGiftCard(string CustomerID)
        {
            voucher_gift_tbl ret = null;
            // Captured once so every row is compared against the same instant. A row matches when
            // valid_from <= now <= valid_to, with both ends inclusive.
            DateTime l_now = DateTime.Now;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Only status 1, voucher_gift_type 1 rows owned by this customer match. Ordering
                // by valid_from makes the earliest-starting card the one returned.
                var dRecord = (from i in dbContext.voucher_gift_tbl
                               where
                                 i.customer_code == CustomerID &&
                                 i.status == 1 &&
                                 i.voucher_gift_type == 1 &&
                                 i.valid_from <= l_now &&
                                 i.valid_to >= l_now
                               orderby i.valid_from
                               select i);
                // Count and FirstOrDefault each send a separate query; when nothing matches, ret
                // stays null.
                if (dRecord.Count() != 0)
                {
                    ret = dRecord.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>Gets the list gift card.</summary>
        /// <param name="CustomerID">The customer identifier.</param>
        /// <returns></returns>
        public override voucher_gift_tbl[] GetListGiftCard(string CustomerID)
        {
            // The method returns null rather than an empty array when nothing matches, so callers
            // must check for null.
            voucher_gift_tbl[] ret = null;
            DateTime l_now = DateTime.Now;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Uses the same filter and order as GetGiftCard but returns every match instead of
                // only the first.
                var dRecord = (from i in dbContext.voucher_gift_tbl
                               where
                                 i.customer_code == CustomerID &&
                                 i.status == 1 &&
                                 i.voucher_gift_type == 1 &&
                                 i.valid_from <= l_now &&
                                 i.valid_to >= l_now
                               orderby i.valid_from
                               select i);
                if (dRecord.Count() != 0)
                {
                    ret = dRecord.ToArray();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }


        /// <summary>
        /// Updates the voucher whose voucher_gift_code equals vgVO.VoucherGiftCode, using the
        /// caller's context, and saves at once. The Is* flags choose which fields are copied. When
        /// no row matches, nothing is saved and no error is raised.
        /// </summary>
        private void UpdateVoucherInfo(RmsEntities dbContext, VoucherGiftVO vgVO)
        {
            voucher_gift_tbl item = null;

            IQueryable<voucher_gift_tbl> query = dbContext.voucher_gift_tbl.Where(vg => vg.voucher_gift_code == vgVO.VoucherGiftCode);

            if (query != null && query.Count() > 0)
            {
                item = query.FirstOrDefault();
                // For a service request against a voucher that already has a ref_sku, the customer
                // and SKU flags are cleared so those four fields keep their stored values. The
                // flags are cleared on the caller's vgVO object, so the caller sees the change.
                if (vgVO.IsServiceT && !string.IsNullOrEmpty(item.ref_sku))
                {
                    vgVO.IsCustomerCode = false;
                    vgVO.IsCustomerName = false;
                    vgVO.IsCustomerPhone = false;
                    vgVO.IsRefSKU = false;
                }
                //Neu IsCustomerCode thi update truong CustomerCode
                if (vgVO.IsCustomerCode)
                {
                    item.customer_code = vgVO.CustomerCode;
                }
                //Neu IsCustomerName thi Update truong CustomerName
                if (vgVO.IsCustomerName)
                {
                    item.customer_name = vgVO.CustomerName;
                }
                //Neu IsCustomerPhone thi update truong CustomerPhone
                if (vgVO.IsCustomerPhone)
                {
                    item.customer_phone = vgVO.CustomerPhone;
                }
                //Neu IsStatus thi Update truong status
                if (vgVO.IsStatus)
                {
                    item.status = vgVO.Status;
                }
                //Neu IsRefSKU thi cap nhat RefSku
                if (vgVO.IsRefSKU)
                {
                    item.ref_sku = vgVO.RefSKU;
                }
                //Neu IsValidFrom thi cap nhat ValidFrom va tinh ValidTo = ValidFrom + ExpiredDuration
                if (vgVO.IsValidFrom)
                {
                    // Clearing the start of a voucher that has an expired_duration also clears
                    // valid_to. When expired_duration is null, valid_from is copied as given and
                    // valid_to is left as stored.
                    if (vgVO.ValidFrom == null && item.expired_duration != null)
                    {
                        item.valid_from = null;
                        item.valid_to = null;
                    }
                    else
                    {
                        item.valid_from = vgVO.ValidFrom;
                        if (item.expired_duration != null && vgVO.ValidFrom != null)
                        {
                            // The end is the new start plus expired_duration days, with the time
                            // of day kept. For example, a start on day D at 09:00 with a duration
                            // of 30 gives an end on day D+30 at 09:00.
                            item.valid_to = vgVO.ValidFrom.Value.AddDays(Convert.ToDouble(item.expired_duration.Value));
                        }
                    }
                }

                // update_date is written on every matched voucher, even when no Is* flag is set.
                item.update_date = vgVO.UpdateDate;
                // Only positive amounts are copied. Zero or negative values leave the stored
                // available_value and total_value unchanged, so this method cannot set them to
                // zero.
                if (vgVO.AvailableValue > 0) item.available_value = vgVO.AvailableValue;
                if (vgVO.TotalValue > 0) item.total_value = vgVO.TotalValue;
                // This is the only save, so every field change above reaches the database
                // together.
                dbContext.SaveChanges();
            }
        }


        /// <summary>Gets the voucher.</summary>
        /// <param name="voucherCode">The voucher code.</param>
        /// <param name="errorCode">errorCode 
        /// 0: Ok 
        /// 1: VoucherCode is not exist or inactive
        /// 3: it is expired
        /// 5: Not Success
        /// 10: this voucher has been used</param>
        /// <param name="isPayment">if set to <c>true</c> [is payment].</param>
        /// <returns></returns>
        public override voucher_gift_tbl GetVoucher(string voucherCode, out int errorCode, bool isPayment = false)
        {
            voucher_gift_tbl ret = null;
            // The final value comes from buildQueryVoucher; 0 means a usable voucher was found.
            errorCode = 0;

            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Looks up a normal voucher (isServiceCard false). When isPayment is true, only
                // status 1 is accepted and the customer_code check is skipped.
                IQueryable<voucher_gift_tbl> query = this.buildQueryVoucher(dbContext, voucherCode, out errorCode, false, isPayment);

                // A non-null query already had rows when it was built. Counting it again runs a
                // new database query, so it has to happen while the context is still open.
                if (query != null && query.Count() != 0)
                {
                    ret = query.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>
        /// Works like GetVoucher but also requires voucher_type 5. Any other type returns null with
        /// VOUCHER_ERROR_SER_CARD.
        /// </summary>
        public override voucher_gift_tbl GetVoucherServiceCard(string voucherCode, out int errorCode, bool isPayment = false)
        {
            voucher_gift_tbl ret = null;
            errorCode = 0;

            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<voucher_gift_tbl> query = this.buildQueryVoucher(dbContext, voucherCode, out errorCode, true, isPayment);

                if (query != null && query.Count() != 0)
                {
                    ret = query.FirstOrDefault();
                }
            }

            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>
        /// Returns true only for a voucher that passes buildQueryVoucher and whose voucher_type is
        /// neither 5 nor 4. Those two types return false with errorCode 6 or 7, which replaces the
        /// 0 that buildQueryVoucher left.
        /// </summary>
        public override bool CheckIsNormalVoucher(string voucherCode, out int errorCode, bool isPayment = false)
        {
            bool ret = false;
            errorCode = 0;

            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<voucher_gift_tbl> query = this.buildQueryVoucher(dbContext, voucherCode, out errorCode, false, isPayment);

                if (query != null && query.Count() != 0)
                {
                    voucher_gift_tbl vocherObj = query.FirstOrDefault();

                    if (vocherObj.voucher_type == 5)
                    {
                        errorCode = 6;
                    }
                    else if (vocherObj.voucher_type == 4)
                    {
                        errorCode = 7;
                    }
                    else
                    {
                        ret = true;
                    }
                }
            }

            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>
        /// Builds the query voucher.
        /// </summary>
        /// <param name="dbContext">The database context.</param>
        /// <param name="voucherCode">The voucher code.</param>
        /// <param name="isServiceCard">if set to <c>true</c> [is service card].</param>
        /// <param name="isPayment">if set to <c>true</c> [is payment].</param>
        /// <param name="errorCode">
        /// errorCode 
        /// 0: Ok 
        /// 1: VoucherCode is not exist or inactive
        /// 3: it is expired
        /// 4: Not service card
        /// 5: Not Success
        /// 10: this voucher has been used
        /// </param>
        /// <returns></returns>
        private IQueryable<voucher_gift_tbl> buildQueryVoucher(RmsEntities dbContext, string voucherCode, out int errorCode, bool isServiceCard = false, bool isPayment = false)
        {
            // Each filter is applied and counted in turn, so the first step that leaves no rows
            // sets the error code: a missing or deleted code gives VOUCHER_ERROR_INVALID (1), then
            // the status check gives the same code, then valid_from gives 5, then valid_to gives
            // VOUCHER_ERROR_EXPIRED (3), then type (4) or use (10). A null return always comes
            // with a non-OK code.
            IQueryable<voucher_gift_tbl> ret = null;
            errorCode = 0;
            DateTime l_now = DateTime.Now;
            // dStart is midnight today and dEnd is midnight tomorrow, so the date filters below
            // test against the whole current day rather than the current instant.
            DateTime dStart = l_now.Date;
            DateTime dEnd = dStart.AddDays(1);

            // Only rows with voucher_gift_type 0 that are not marked deleted are treated as
            // vouchers by code.
            var queryVoucherCode = dbContext.voucher_gift_tbl.Where(vg => vg.voucher_gift_code == voucherCode && vg.voucher_gift_type == 0 && vg.delete_flag == false);

            if (queryVoucherCode.Count() != 0)
            {
                // During payment only status 1 passes; otherwise any status except 2 passes. For
                // example, status 0 is accepted for a plain lookup but rejected during payment.
                var queryVoucherActive = queryVoucherCode.Where(qv => (isPayment && qv.status == 1) || (!isPayment && qv.status != 2));

                if (queryVoucherActive.Count() != 0)
                {
                    // A voucher that starts at any time today passes. With now at 15:00, a
                    // valid_from of 23:00 today is still before dEnd. A null valid_from means
                    // there is no start limit.
                    var queryVoucherDate = queryVoucherActive.Where(qu => null == qu.valid_from || qu.valid_from < dEnd);

                    if (queryVoucherDate.Count() != 0)
                    {
                        // A voucher that ended earlier today still passes, because valid_to is
                        // compared with midnight. A valid_to of 08:00 today is >= dStart even at
                        // 15:00. A null valid_to means there is no expiry.
                        var queryVoucherNotExpired = queryVoucherDate.Where(qa => null == qa.valid_to || qa.valid_to >= dStart);

                        if (queryVoucherNotExpired.Count() != 0)
                        {
                            if (isServiceCard)
                            {
                                // Service cards are voucher_type 5. Any other type under
                                // isServiceCard gives VOUCHER_ERROR_SER_CARD.
                                var queryVoucherServiceCard = queryVoucherNotExpired.Where(qe => qe.voucher_type == 5);

                                if (queryVoucherServiceCard.Count() != 0)
                                {
                                    if (!isPayment)
                                    {
                                        // Outside payment, a voucher that already has a
                                        // customer_code counts as used and gives
                                        // VOUCHER_ERROR_ISSUED. During payment an assigned voucher
                                        // is still returned.
                                        var queryVoucherNotUsed = queryVoucherServiceCard.Where(qsc => string.IsNullOrEmpty(qsc.customer_code));

                                        if (queryVoucherNotUsed.Count() != 0)
                                        {
                                            ret = queryVoucherNotUsed;
                                        }
                                        else
                                        {
                                            errorCode = Constants.VOUCHER_ERROR_ISSUED;
                                        }
                                    }
                                    else
                                    {
                                        ret = queryVoucherServiceCard;
                                    }
                                }
                                else
                                {
                                    errorCode = Constants.VOUCHER_ERROR_SER_CARD;
                                }
                            }
                            else
                            {
                                // No voucher_type filter applies on this branch, so type 5 service
                                // cards pass here too and face the same customer_code check.
                                if (!isPayment)
                                {
                                    var queryVoucherNotUsed = queryVoucherNotExpired.Where(qe => string.IsNullOrEmpty(qe.customer_code));

                                    if (queryVoucherNotUsed.Count() != 0)
                                    {
                                        ret = queryVoucherNotUsed;
                                    }
                                    else
                                    {
                                        errorCode = Constants.VOUCHER_ERROR_ISSUED;
                                    }
                                }
                                else
                                {
                                    ret = queryVoucherNotExpired;
                                }
                            }
                        }
                        else
                        {
                            errorCode = Constants.VOUCHER_ERROR_EXPIRED;
                        }
                    }
                    else
                    {
                        errorCode = Constants.VOUCHER_ERROR_AVAILABLE;
                    }
                }
                else
                {
                    errorCode = Constants.VOUCHER_ERROR_INVALID;
                }
            }
            else
            {
                errorCode = Constants.VOUCHER_ERROR_INVALID;
            }

            // Returns an unexecuted query tied to dbContext, not rows. The caller must run it
            // before disposing that context.
            return ret;
        }

        /// <summary>Gets the service.</summary>
        /// <param name="CustomerID">The customer identifier.</param>
        /// <param name="serviceCode">The service code.</param>
        /// <returns></returns>
        public override voucher_gift_tbl GetService(string CustomerID, string serviceCode)
        {
            voucher_gift_tbl ret = null;
            DateTime l_now = DateTime.Now;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Matches this customer's status 1, voucher_gift_type 2 rows for one ref_sku that
                // are inside their date window. Ordering by valid_to returns the entry that
                // expires soonest.
                var dRecord = (from i in dbContext.voucher_gift_tbl
                               where
                                 i.customer_code == CustomerID &&
                                 i.status == 1 &&
                                 i.voucher_gift_type == 2 &&
                                 i.valid_from <= l_now &&
                                 i.valid_to >= l_now &&
                                 i.ref_sku == serviceCode
                               orderby i.valid_to
                               select i);
                if (dRecord.Count() != 0)
                {
                    ret = dRecord.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>Gets the list service.</summary>
        /// <param name="CustomerID">The customer identifier.</param>
        /// <param name="serviceCode">The service code.</param>
        /// <returns></returns>
        public override voucher_gift_tbl[] GetListService(string CustomerID, string serviceCode)
        {
            // Returns null rather than an empty array when nothing matches.
            voucher_gift_tbl[] ret = null;
            DateTime l_now = DateTime.Now;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Uses the same filter as GetService but returns every match, ordered by valid_to.
                var dRecord = (from i in dbContext.voucher_gift_tbl
                               where
                                 i.customer_code == CustomerID &&
                                 i.status == 1 &&
                                 i.voucher_gift_type == 2 &&
                                 i.valid_from <= l_now &&
                                 i.valid_to >= l_now &&
                                 i.ref_sku == serviceCode
                               orderby i.valid_to
                               select i);
                if (dRecord.Count() != 0)
                {
                    ret = dRecord.ToArray();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>Gets the inredient service.</summary>
        /// <param name="sku">The sku.</param>
        /// <returns></returns>
        public override ServiceDetailVO[] GetServiceInredient(string sku)
        {
            ServiceDetailVO[] ret = null;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Joins the item with this sku to its service_detail_tbl rows by item_id and
                // projects each detail's own sku and quantity. An unknown sku gives an empty
                // array.
                var dItem = from i in dbContext.item_tbl
                            join s in dbContext.service_detail_tbl
                          on i.item_id equals s.item_id
                          where
                            i.sku == sku
                          select new ServiceDetailVO()
                          {
                              SKU = s.sku,
                              Quantity = s.quantity,
                          };
                // dItem is a query object and is never null here, so the array is always built.
                if (dItem != null)
                {
                    ret = dItem.ToArray();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        public override item_tbl GetItemBySku(string sku)
        {
            item_tbl ret = null;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Returns the first row with this sku, or null. No order is applied, so when
                // several rows share a sku, which one comes back is up to the database.
                ret = dbContext.item_tbl.Where(i => i.sku == sku).FirstOrDefault();
            }
            SQLConnectionManager.CloseSharedConnections();
            return ret;
        }

        /// <summary>
        /// Totals total_amount over the customer's rows that are not marked deleted. SQL SUM skips
        /// null amounts, and a customer with no rows, or only null amounts, gets 0.
        /// </summary>
        public override decimal SumAmountPurchasingHistory(saleReceiptSCO historyPurchasingSearch)
        {
            decimal result = 0;
            try
            {
                using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var dbSelect = dbContext.sale_history_tbl.Where(x => (x.customer_code.Equals(historyPurchasingSearch.customerCode) && x.delete_flag == false));

                    if (dbSelect != null && dbSelect.Count() > 0)
                    {
                        // The sum is nullable because total_amount is nullable, hence the
                        // HasValue-style check below.
                        var resultLocal = dbSelect.Sum(x => x.total_amount);
                        if (resultLocal != null)
                        {
                            result = resultLocal.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null historyPurchasingSearch, goes to the named
                // exception policy. Unless that policy throws, the method returns 0, because
                // result is assigned only at the end of the try.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
            return result;
        }

        public override type_tbl SearchType(string typeCode, string typeClass)
        {
            type_tbl item = null;
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Both typeCode and typeClass must match; the method returns null when no row
                // matches both.
                item = dbContext.type_tbl.Where(t => t.type_code == typeCode && t.type_class == typeClass).FirstOrDefault();
            }
            SQLConnectionManager.CloseSharedConnections();
            return item;
        }
    }
}
