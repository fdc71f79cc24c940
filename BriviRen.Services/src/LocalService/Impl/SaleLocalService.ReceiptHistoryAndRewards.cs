/*
 * Reads a sale receipt's stored records back from the entity context: its transactions with their
 * details, its payment with details, earning point history, applied promotions, rewards and sale
 * line items. Each record is copied field by field into a value object. It also offers reward and
 * voucher lookups and a total of redeemed points within a customer's active membership period.
 * Most public methods open their own context from CALDAVIOCommonServicesProvider in a using block
 * and call SQLConnectionManager.CloseSharedConnections once that block has ended. The receipt
 * lookups return null, not an empty collection, when no rows match. test_GetPaymentListByReceiptNo
 * reuses GetPaymentListByReceiptNo and serializes its result to XML.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.LocalService.Models;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Xml;
using System.Xml.Serialization;
namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Log writer resolved from the Enterprise Library container each time an instance of this
        /// class is created.
        /// </summary>
        protected LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Values of reward_history_tbl.reward_status.
        /// </summary>
        private enum RewardStatus
        {
            /// <summary>
            /// Stored as integers in reward_status; GetAvaibleRewardNumber formats the integer
            /// value of Available directly into its SQL text.
            /// </summary>
            Available = 1,
            Used = 2
        }

        /// <summary>
        /// Takes the caller's context and does not dispose it. It groups the customer's reward
        /// history by ref_customer_code, keeps only groups whose points add up to more than zero,
        /// and returns the key of the first such group. For example, rows for ref A with points 5
        /// and -5 (total 0) are dropped, while ref B with 3 points is kept, so "B" is returned. A
        /// group whose points are all null sums to null, and null &gt; 0 is false, so that group is
        /// dropped too.
        /// </summary>
        private string getRefCustomerCode(RmsEntities dbContext, string customerCode)
        {
            string refCustomerCode = string.Empty;

            // The string.Empty start value is always overwritten; FirstOrDefault yields null when
            // no group qualifies.
            refCustomerCode = dbContext.reward_history_tbl
                            .Where(x => x.customer_code.Equals(customerCode))
                            .OrderBy(m => m.create_date)
                            .GroupBy(y => y.ref_customer_code)
                            .Where(z => z.Sum(k => k.points) > 0)
                            .Select(l => l.Key)
                            .FirstOrDefault();
            return refCustomerCode;
        }

        public override List<string> GetAvaibleRewardNumber(string customerCode)
        {
            List<string> rewardNumbers = new List<string>();

            //# 1 = Available, 2 = Used

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Selects the customer's reward numbers whose own receipt has sale_receipt_status
                // 0 and whose status is Available. It excludes any number already recorded as
                // used_reward_number in reward_link_tbl, but only for links whose own reward
                // belongs to a receipt with status 0. Results come oldest first by create_date.
                string sql = "SELECT r.reward_number FROM reward_history_tbl r INNER JOIN sale_receipt_tbl s";
                sql += " ON r.receipt_number=s.receipt_number AND s.sale_receipt_status=0 WHERE r.customer_code=@p0";
                // {0} is filled in by string.Format below, while @p0 stays a real parameter bound
                // by SqlQuery. The SQL text must therefore contain no other braces, or
                // string.Format would fail on it.
                sql += " AND r.reward_status = {0} ";
                sql += " AND r.reward_number NOT IN (SELECT used_reward_number FROM reward_link_tbl rls ";
                sql += " INNER JOIN reward_history_tbl rs ON rls.reward_number=rs.reward_number ";
                sql += " INNER JOIN sale_receipt_tbl ss ON ss.receipt_number=rs.receipt_number ";
                sql += " AND ss.sale_receipt_status=0 ) ORDER BY r.create_date ASC;";
                sql = string.Format(sql, (int)RewardStatus.Available);
                // A null customerCode is sent as an empty string, so the parameter always has a
                // value and then matches only rows stored with an empty code. The result is an
                // empty list, not null, when nothing matches.
                rewardNumbers = dbContext.Database.SqlQuery<string>(sql, customerCode ?? string.Empty).ToList<string>();
            }
            return rewardNumbers;
        }

        public override VoucherGiftVO GetVoucher(string voucherCode)
        {
            VoucherGiftVO voucher = null;
            IQueryable<voucher_gift_tbl> voucherTbls;
            voucher_gift_tbl voucherTbl;

            using (RmsEntities dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                voucherTbls = dbContext.voucher_gift_tbl.Where(vg => vg.voucher_gift_code == voucherCode);
                // Count runs one query and FirstOrDefault a second one. If several rows share the
                // voucher code, the first row returned is used. When the code is not found, the
                // method returns null.
                if (voucherTbls != null && voucherTbls.Count() > 0)
                {
                    voucherTbl = voucherTbls.FirstOrDefault();
                    voucher = new VoucherGiftVO();
                    voucher.VoucherGiftCode = voucherTbl.voucher_gift_code;
                    voucher.ValidFrom = voucherTbl.valid_from;
                    // When valid_to is null, ValidTo keeps the VO's default value.
                    if (voucherTbl.valid_to != null)
                    {
                        voucher.ValidTo = voucherTbl.valid_to.Value;
                    }
                    voucher.EffectedDay = voucherTbl.effected_day;
                }
            }
            // Runs only after the using block has disposed the context.
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return voucher;
        }

        public override TransactionVO[] GetTransactionListByReceiptNo(string receiptNumber)
        {
            TransactionVO[] transVOs = null;
            transaction_tbl[] transactions = null;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Transactions are tied to the receipt through ref_doc_num, not through a receipt
                // id.
                var queryTrans = dbContext.transaction_tbl.Where(trans => trans.ref_doc_num == receiptNumber);

                if (queryTrans != null && queryTrans.Count() > 0)
                {
                    transactions = queryTrans.ToArray();
                    transVOs = new TransactionVO[transactions.Length];

                    // 2. Create Transaction Detail
                    transaction_detail_tbl[] transDetails = null;
                    TransactionDetailVO[] transDetailVOs = null;

                    // Each transaction loads its details with a separate query inside the loop, so
                    // N transactions cost N+1 round trips.
                    for (int i = 0; i < transVOs.Length; i++)
                    {
                        // Reset on every pass. A transaction with no details then gets null,
                        // rather than the previous transaction's detail array.
                        transDetailVOs = null;
                        transVOs[i] = new TransactionVO();
                        transVOs[i].CreateDate = transactions[i].create_date;
                        transVOs[i].UpdateDate = transactions[i].update_date;
                        // When inventory_id is null, InventoryID keeps its default value.
                        if (transactions[i].inventory_id != null)
                        {
                            transVOs[i].InventoryID = transactions[i].inventory_id.Value;
                        }
                        transVOs[i].RefDocNum = transactions[i].ref_doc_num;
                        transVOs[i].StaffCode = transactions[i].staff_code;
                        transVOs[i].TransactionNumber = transactions[i].transaction_number;
                        transVOs[i].TransactionType = transactions[i].transaction_type;

                        // The local variable gives the detail query a plain captured value, rather
                        // than an array element indexed by the changing loop counter.
                        var tempTrans = transactions[i];
                        // query transaction detail
                        var queryTransDetail = dbContext.transaction_detail_tbl.Where(detail => detail.transaction_id == tempTrans.transaction_id);

                        if (queryTransDetail != null && queryTransDetail.Count() > 0)
                        {
                            transDetails = queryTransDetail.ToArray();
                            transDetailVOs = new TransactionDetailVO[transDetails.Length];

                            for (int j = 0; j < transDetailVOs.Length; j++)
                            {
                                transDetailVOs[j] = new TransactionDetailVO();
                                transDetailVOs[j].TransactionID = transDetails[j].transaction_id;
                                transDetailVOs[j].UpdateDate = transDetails[j].update_date;
                                transDetailVOs[j].SKU = transDetails[j].sku;
                                transDetailVOs[j].Quantity = transDetails[j].qty;
                                transDetailVOs[j].Description = transDetails[j].description;
                            }
                        }

                        transVOs[i].TransactionDetails = transDetailVOs;
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

            return transVOs;
        }

        public override PaymentVO GetPaymentListByReceiptNo(string receiptNumber)
        {
            PaymentVO payment = null;
            payment_tbl paymentTbl = null;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var paymentTbls = dbContext.payment_tbl.Where(item => item.receipt_number == receiptNumber);

                if (paymentTbls != null && paymentTbls.Count() > 0)
                {
                    // Only the first payment row for the receipt is mapped; any further payment
                    // rows are ignored.
                    paymentTbl = paymentTbls.First();

                    /*Get Payment*/
                    payment = new PaymentVO();
                    payment.Amount = paymentTbl.amount;
                    payment.CashierCode = paymentTbl.cashier_code;
                    payment.CustomerCode = paymentTbl.customer_code;
                    payment.Note = paymentTbl.note;
                    payment.PaymentDate = paymentTbl.payment_date;
                    payment.PaymentForCode = paymentTbl.payment_for_code;
                    payment.PaymentNumber = paymentTbl.payment_number;
                    payment.ReceiptNumber = paymentTbl.receipt_number;
                    payment.StoreCode = paymentTbl.store_code;
                    payment.TerminalCode = paymentTbl.terminal_code;
                    payment.UpdateDate = paymentTbl.update_date;

                    PaymentDetailVO[] paymentDetailVOs = null;
                    payment_detail_tbl[] paymentDetailTbls = null;

                    /*Get Payment Detail*/
                    var paymentDetailList = dbContext.payment_detail_tbl.Where(item => item.payment_id == paymentTbl.payment_id);
                    if (paymentDetailList != null && paymentDetailList.Count() > 0)
                    {
                        paymentDetailTbls = paymentDetailList.ToArray();
                        paymentDetailVOs = new PaymentDetailVO[paymentDetailTbls.Length];
                        for (int i = 0; i < paymentDetailVOs.Length; i++)
                        {
                            paymentDetailVOs[i] = new PaymentDetailVO();
                            paymentDetailVOs[i].Amount = paymentDetailTbls[i].amount;
                            paymentDetailVOs[i].PaymentDetail = paymentDetailTbls[i].payment_detail;
                            paymentDetailVOs[i].PaymentID = paymentDetailTbls[i].payment_id;
                            paymentDetailVOs[i].PaymentTypeID = paymentDetailTbls[i].payment_type_id;
                            paymentDetailVOs[i].RefSKU = paymentDetailTbls[i].ref_sku;
                            paymentDetailVOs[i].VoucherGiftCode = paymentDetailTbls[i].voucher_gift_code;
                        }
                    }

                    payment.PaymentDetails = paymentDetailVOs;
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

            return payment;
        }

        /// <summary>
        /// The payment of GetPaymentListByReceiptNo, with its details, as an XML document, or null
        /// when the receipt has no payment.
        /// </summary>
        public override XmlDocument test_GetPaymentListByReceiptNo(string receiptNo)
        {
            PaymentVO payment = this.GetPaymentListByReceiptNo(receiptNo);
            if (payment == null)
            {
                return null;
            }

            XmlDocument document = new XmlDocument();
            // The writer appends into the document through its navigator. Disposing it at the end
            // of the using block completes the write before the document is returned.
            using (XmlWriter writer = document.CreateNavigator().AppendChild())
            {
                new XmlSerializer(typeof(PaymentVO)).Serialize(writer, payment);
            }
            return document;
        }

        public override EarningPointHistoryVO[] GetEarningByReceiptNo(string receiptNumber)
        {
            EarningPointHistoryVO[] earnings = null;
            earning_point_history_tbl[] earningTbls = null;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Matched on ref_doc_number. These rows carry earning_type;
                // GetRedeemPointInCRMTime sums the type 3 rows for a customer.
                var queryEarnings = dbContext.earning_point_history_tbl.Where(item => item.ref_doc_number == receiptNumber);
                if (queryEarnings != null && queryEarnings.Count() > 0)
                {
                    earningTbls = queryEarnings.ToArray();
                    earnings = new EarningPointHistoryVO[earningTbls.Length];
                    for (int i = 0; i < earnings.Length; i++)
                    {
                        earnings[i] = new EarningPointHistoryVO();
                        earnings[i].CreateDate = earningTbls[i].created_date;
                        earnings[i].CustomerCode = earningTbls[i].customer_code;
                        earnings[i].EarningType = (sbyte)earningTbls[i].earning_type;
                        earnings[i].LevelCode = earningTbls[i].level_code;
                        earnings[i].PointValue = earningTbls[i].value;
                        earnings[i].RefDocNumber = earningTbls[i].ref_doc_number;
                        earnings[i].StoreCode = earningTbls[i].store_code;
                        earnings[i].TransactionNumber = earningTbls[i].transaction_number;
                        earnings[i].UpdateDate = earningTbls[i].update_date;
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return earnings;
        }

        public override PromotionAplliedVO[] GetPromoAppliedByReceiptNo(string receiptNumber)
        {
            PromotionAplliedVO[] promos = null;
            promotion_applied_tbl[] promosTbl = null;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var queryPromosApplied = dbContext.promotion_applied_tbl.Where(item => item.receipt_number == receiptNumber);
                if (queryPromosApplied != null && queryPromosApplied.Count() > 0)
                {
                    promosTbl = queryPromosApplied.ToArray();
                    promos = new PromotionAplliedVO[promosTbl.Length];
                    for (int i = 0; i < promos.Length; i++)
                    {
                        promos[i] = new PromotionAplliedVO();
                        // When applied_date is null, AppliedDate keeps the VO's default value.
                        if (promosTbl[i].applied_date != null)
                        {
                            promos[i].AppliedDate = promosTbl[i].applied_date.Value;
                        }
                        promos[i].CounterCode = promosTbl[i].counter_code;
                        promos[i].CustomerCode = promosTbl[i].customer_code;
                        promos[i].DiscountAmount = promosTbl[i].discount_amount;
                        promos[i].PromotionCode = promosTbl[i].promotion_code;
                        promos[i].ReceiptNumber = promosTbl[i].receipt_number;
                        promos[i].TransactionNumber = promosTbl[i].transaction_number;
                        promos[i].UpdateDate = promosTbl[i].update_date;
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return promos;
        }

        public override List<RewardHistoryVO> GetRewardByReceiptNo(string receiptNumber)
        {
            List<RewardHistoryVO>  rewardVOs = null;
            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var queryReward = dbContext.reward_history_tbl.Where(item => item.receipt_number == receiptNumber);

                // When the receipt has no reward rows, the method returns null rather than an
                // empty list.
                if (queryReward != null && queryReward.Count() > 0)
                {
                    List<reward_history_tbl> rewardTbls = queryReward.ToList<reward_history_tbl>();
                    rewardVOs = new List<RewardHistoryVO>();
                    RewardHistoryVO rewardVO;

                    foreach (var rewardTbl in rewardTbls)
                    {
                        rewardVO = new RewardHistoryVO();
                        // Nullable columns are flattened: a missing status or points value becomes
                        // 0, and a missing date becomes DateTime.MinValue, so callers must treat
                        // those values as "not set".
                        rewardVO.RewardStatus = rewardTbl.reward_status.HasValue ? rewardTbl.reward_status.Value : 0;
                        rewardVO.CreateDate = rewardTbl.create_date.HasValue ? rewardTbl.create_date.Value : DateTime.MinValue;
                        rewardVO.UpdateDate = rewardTbl.update_date.HasValue ? rewardTbl.update_date.Value : DateTime.MinValue;
                        rewardVO.Points = rewardTbl.points.HasValue ? rewardTbl.points.Value : 0;
                        rewardVO.CustomerCode = rewardTbl.customer_code;
                        rewardVO.ReceiptNumber = rewardTbl.receipt_number;
                        rewardVO.RefCustomerCode = rewardTbl.ref_customer_code;
                        rewardVO.RewardNumber = rewardTbl.reward_number;
                        rewardVOs.Add(rewardVO);
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return rewardVOs;
        }

        /// <summary>
        /// Despite the method's name, items are matched on the numeric sale_receipt_id, not on a
        /// receipt number string.
        /// </summary>
        public override SaleReceiptDetailVO[] GetSaleItemsByReceiptNo(long saleReceiptId)
        {
            SaleReceiptDetailVO[] items = null;
            sale_receipt_detail_tbl[] itemTbls = null;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var queryItems = dbContext.sale_receipt_detail_tbl.Where(item => item.sale_receipt_id == saleReceiptId);
                if (queryItems != null && queryItems.Count() > 0)
                {
                    itemTbls = queryItems.ToArray();
                    items = new SaleReceiptDetailVO[itemTbls.Length];
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = new SaleReceiptDetailVO();
                        items[i].AllowPrintDiscount = itemTbls[i].allow_print_disc_flag;
                        items[i].BACode = itemTbls[i].ba_code;
                        // Nullable price and cost columns map to 0 when empty. SalePriceUSD and
                        // SalePriceVND are copied as they are.
                        items[i].ChangePriceUSD = itemTbls[i].change_price_usd.HasValue ? itemTbls[i].change_price_usd.Value : 0;
                        items[i].ChangePriceVND = itemTbls[i].change_price_vnd.HasValue ? itemTbls[i].change_price_vnd.Value : 0;
                        items[i].CostUSD = itemTbls[i].cost_usd.HasValue ? itemTbls[i].cost_usd.Value : 0;
                        items[i].CostVND = itemTbls[i].cost_vnd.HasValue ? itemTbls[i].cost_vnd.Value : 0;
                        items[i].Description = itemTbls[i].description;
                        items[i].Discount = itemTbls[i].discount;
                        items[i].DiscountType = itemTbls[i].discount_type.HasValue ? itemTbls[i].discount_type.Value : 0;
                        items[i].Note = itemTbls[i].note;
                        items[i].OrgPriceUSD = itemTbls[i].org_price_usd.HasValue ? itemTbls[i].org_price_usd.Value : 0;
                        items[i].OrgPriceVND = itemTbls[i].org_price_vnd.HasValue ? itemTbls[i].org_price_vnd.Value : 0;
                        items[i].PromotionCode = itemTbls[i].promotion_code;
                        items[i].PromotionName = itemTbls[i].promotion_name;
                        items[i].Quantity = itemTbls[i].quantity;
                        // RealPrice is taken from the real_amount column.
                        items[i].RealPrice = itemTbls[i].real_amount.HasValue ? itemTbls[i].real_amount.Value : 0;
                        items[i].ReceiptID = itemTbls[i].sale_receipt_id;
                        items[i].SalePriceUSD = itemTbls[i].sale_price_usd;
                        items[i].SalePriceVND = itemTbls[i].sale_price_vnd;
                        items[i].SKU = itemTbls[i].sku;
                        items[i].StoreCode = itemTbls[i].store_code;
                        items[i].SubTotal = itemTbls[i].sub_total;
                        items[i].TotalPercentDiscount = itemTbls[i].total_percent_discount;
                        
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return items;
        }

        public override VoucherGiftVO[] GetGiftServiceCardsByReceiptNo(string receiptNumber)
        {
            // Returns null every time, without opening a context or querying anything.
            VoucherGiftVO[] voucherGiftVOs = null;

            return voucherGiftVOs;
        }

        public override decimal GetRedeemPointInCRMTime(string customerCode)
        {
            // Nullable because Sum over nullable values can produce null; the start value of 0 is
            // the result when no membership or no rows are found.
            decimal? startReddemPoint = 0;

            using (var dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var queryPoint = dbContext.earning_point_history_tbl;
                var queryMembership = dbContext.membership_history_tbl;
                // Takes the first membership row with status 1 for the customer. No ordering is
                // applied, so if several rows match, the database decides which one is used.
                var membership = queryMembership.Where(x => x.customer_code.Equals(customerCode) && x.status == 1).FirstOrDefault();
                if (membership != null)
                {
                    // Counts only earning_type 3 rows created within the membership window, from
                    // start_date inclusive to expired_date exclusive.
                    var  queryReddemPoint = queryPoint.Where(item => item.customer_code == customerCode
                        && item.earning_type == 3 && item.created_date >= membership.start_date && item.created_date < membership.expired_date);
                    if (queryReddemPoint != null && queryReddemPoint.Count() > 0)
                    {
                        // Sum yields null when every matching value is null; that case is handled
                        // after the using block.
                        startReddemPoint = queryReddemPoint
                            .Sum(x => x.value);
                    }
                }
            }
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

            // The magnitude of the total is returned. For example, rows of -100 and -50 sum to
            // -150, so 150 is returned; a total of 120 would also return 120.
            if (startReddemPoint == null)
                return 0;
            else
                return Math.Abs(startReddemPoint.Value);
        }
    }
}
