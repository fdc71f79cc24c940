/*
 * Saves a finished sale receipt and everything attached to it to the local database as one
 * transaction, then refreshes the customer's membership level from their earning points.
 * AddSaleReceipt fills generated data on the receipt first. It then opens a context and a
 * transaction scope and writes the receipt and its linked records in a fixed order, passing keys
 * generated for parent rows down to their child rows. For whole-bill returns it also updates or
 * deletes records tied to the old receipt number. RecalculateMembershipHistory runs last in the
 * same scope; it uses addNewMembershipHistory when no active history exists, and getTotalPoint
 * supplies the receipt's sale points for that new history. The scope is completed only after every
 * step succeeds, so an exception anywhere leaves this context's writes uncommitted.
 */
using BriviRen.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Transactions;
using BriviRen.DBEntity;
using System.Data.Entity.Infrastructure;
using BriviRen.Framework;
using BriviRen.Transformer;
using System.Data.Entity;
using BriviRen.Services.LocalService.Models;
using Microsoft.Practices.EnterpriseLibrary.Logging;
namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : BriviRen.Services.LocalService.ISaleLocalService
    {
        #region Override methods

        /// <summary>
        /// Returns the receipt number once the transaction has committed. Any exception propagates
        /// to the caller instead of producing a return value, so an empty result is never returned
        /// for a failed save. receiptStatus is passed to FillSaleReceiptInfo and decides whether
        /// the return-bill clean-up runs.
        /// </summary>
        public override string AddSaleReceipt(SaleReceiptVO srVO, int receiptStatus)
        {
            BriviRen.Framework.LogUtil.WriteLog("Begin Save receipt to database local", LogCategory.General, TraceEventType.Information);
            string result = string.Empty;
            // Fill info to save receipt in local

            LogUtil.WriteLog("Fill generate info (receipt number, transaction, ...)");

            // Runs before the transaction scope opens, so it is not part of the rollback that
            // covers the saves below. It mutates srVO in place, so it must run before any
            // conversion to entities.
            FillSaleReceiptInfo(srVO, receiptStatus);

            // Save receipt in local database
            using (RmsEntities dbContext = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Required joins an ambient transaction if one exists and otherwise starts a new
                // one. The 15-minute timeout bounds the whole sequence of saves, including the
                // per-item SaveChanges calls for reward links.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
                {
                    LogUtil.WriteLog("Begin transaction save receipt");
                    // save sale receipt
                    sale_receipt_tbl srTbl = convertToSRTbl(srVO);
                    LogUtil.WriteLog("Save sale receipt");
                    // The receipt row must be inserted first, because the key it returns is copied
                    // into every detail VO before conversion. Converting a detail before this
                    // point would leave it unlinked.
                    long saleReceiptID = addSaleReceiptTbl(dbContext, srTbl);

                    // save sale receipt detail
                    if (srVO.SaleReceiptDetails != null && srVO.SaleReceiptDetails.Count() > 0)
                    {
                        LogUtil.WriteLog("save sale receipt detail");
                        foreach (SaleReceiptDetailVO srdVO in srVO.SaleReceiptDetails)
                        {
                            // Fill receipt id for detail
                            srdVO.ReceiptID = saleReceiptID;
                            // convert to entity
                            sale_receipt_detail_tbl srdTbl = convertToSRDetailTbl(srdVO);
                            // Details are added one by one through addSaleReceiptDetailTbl, so
                            // each row is tied to saleReceiptID set just above. A null or empty
                            // detail collection skips this block and leaves the receipt with no
                            // details.
                            addSaleReceiptDetailTbl(dbContext, srdTbl);
                        }

                    }

                    // save promotion applied
                    if (srVO.PromotionApplieds != null && srVO.PromotionApplieds.Count() > 0)
                    {
                        LogUtil.WriteLog("save promotion apllied");
                        foreach (PromotionAplliedVO prAppliedVO in srVO.PromotionApplieds)
                        {
                            // convert to entity
                            promotion_applied_tbl prAppliedTbl = convertToPrAppliedTbl(prAppliedVO);
                            // Each applied promotion is converted and added as-is, with no receipt
                            // key filled here. It keeps whatever link the VO already carries.
                            AddPromotionAplliedTbl(dbContext, prAppliedTbl);
                        }
                    }

                    // save earning point history
                    if (srVO.EarningPointHistories != null && srVO.EarningPointHistories.Count() > 0)
                    {
                        LogUtil.WriteLog("save earning point history");
                        foreach (EarningPointHistoryVO epHistoryVO in srVO.EarningPointHistories)
                        {
                            // convert to entity
                            earning_point_history_tbl epHistoryTbl = convertToEPHistoryTbl(epHistoryVO);
                            // The rows added here matter twice. RecalculateMembershipHistory later
                            // acts only when this collection is non-empty, and
                            // addNewMembershipHistory sums its sale-type entries.
                            AddEarningPointHistoryTbl(dbContext, epHistoryTbl);
                        }
                    }
                    else
                    {
                        // When there are no earning point histories, only a log entry is written
                        // through logWriter under the POS category. Membership recalculation at
                        // the end is then skipped entirely.
                        logWriter.Write("There is no earning point history for this Bill", "POS", 3);
                    }

                    // save payment
                    if (srVO.PaymentInfo != null)
                    {
                        LogUtil.WriteLog("save payment");
                        payment_tbl paymentTbl = convertToPaymentTbl(srVO.PaymentInfo);
                        // Same parent-then-child pattern as the receipt: the payment key returned
                        // here is written into each payment detail VO before that detail is
                        // converted.
                        long paymentID = AddPaymentTbl(dbContext, paymentTbl);

                        if (srVO.PaymentInfo.PaymentDetails != null && srVO.PaymentInfo.PaymentDetails.Count() > 0)
                        {
                            foreach (PaymentDetailVO pdVO in srVO.PaymentInfo.PaymentDetails)
                            {
                                // fill payment id for payment detail
                                pdVO.PaymentID = paymentID;
                                // convert to entity
                                payment_detail_tbl pdTbl = convertToPaymentDetailTbl(pdVO);
                                AddPaymentDetailTbl(dbContext, pdTbl);
                            }
                        }
                    }

                    // Update voucher gift used
                    if (srVO.VoucherGifts != null && srVO.VoucherGifts.Count() > 0)
                    {
                        LogUtil.WriteLog("Update voucher gift used");
                        foreach (VoucherGiftVO vcVO in srVO.VoucherGifts)
                        {
                            // convert to entity
                            BriviRen.DBEntity.voucher_gift_tbl vcTbl = convertToVoucherGiftTbl(vcVO, false);
                            // Existing vouchers used on this bill are updated rather than
                            // inserted. The second argument is false here and true for the
                            // vouchers that are created below.
                            UpdateVoucherGift(dbContext, vcTbl);
                        }
                    }

                    // Save auto-generated voucher
                    if (srVO.VoucherGiftsGenerrated != null && srVO.VoucherGiftsGenerrated.Count() > 0)
                    {
                        LogUtil.WriteLog("Add Voucher Auto Generated");
                        foreach (VoucherGiftVO vcVO in srVO.VoucherGiftsGenerrated)
                        {
                            // convert to entity
                            BriviRen.DBEntity.voucher_gift_tbl vcTbl = convertToVoucherGiftTbl(vcVO, true);
                            vcTbl.voucher_source = Constants.VOUCHER_SOURCE_AUTO_GENERATED;
                            vcTbl.note = srVO.ReceiptNumber;
                            addVoucherGiftTbl(dbContext, vcTbl);
                        }
                    }

                    // Save Inventory Quantity
                    if (srVO.Transactions != null && srVO.Transactions.Count() > 0)
                    {
                        LogUtil.WriteLog("save transaction");
                        foreach (TransactionVO tranVO in srVO.Transactions)
                        {
                            transaction_tbl tranTbl = ConvertToTransactionTbl(tranVO);
                            // Starts as an empty array so that a transaction whose detail list
                            // converts to nothing is still saved with zero details. A transaction
                            // with a null detail list is skipped entirely and never reaches
                            // AddTransaction.
                            transaction_detail_tbl[] tranDetailTbls = new transaction_detail_tbl[] { };
                            if (tranVO.TransactionDetails != null)
                            {
                                List<transaction_detail_tbl> tranDetailTblList = new List<transaction_detail_tbl>();
                                foreach (TransactionDetailVO tranDetailVO in tranVO.TransactionDetails)
                                {
                                    transaction_detail_tbl tranDetailTbl = ConvertToTransactionDetailTbl(tranDetailVO);
                                    tranDetailTblList.Add(tranDetailTbl);
                                }
                                if (tranDetailTblList.Count > 0)
                                {
                                    tranDetailTbls = new transaction_detail_tbl[tranDetailTblList.Count];
                                    // The converted detail list becomes the array handed to the
                                    // inventory service. For example, three TransactionDetailVOs
                                    // yield a three-element array saved with their transaction.
                                    tranDetailTbls = tranDetailTblList.ToArray();
                                }
                                // Save transaction
                                BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>()
                                    .AddTransaction(dbContext, tranTbl, tranDetailTbls);
                            }
                        }
                    }
                    // Free vouchers use the Count property rather than Count(), so this collection
                    // is a list. Each voucher is updated in place through UpdateVoucherInfo.
                    if (srVO.FreeVouchers != null && srVO.FreeVouchers.Count > 0)
                    {
                        LogUtil.WriteLog("Enable free voucher");
                        foreach (var vch in srVO.FreeVouchers)
                        {
                            UpdateVoucherInfo(dbContext, vch);
                        }
                    }

                    if (srVO.GiftServiceCards != null && srVO.GiftServiceCards.Count() > 0)
                    {
                        LogUtil.WriteLog("Save new gift/service card in case sale gift/service");
                        foreach (VoucherGiftVO vch in srVO.GiftServiceCards)
                        {
                            var gst_card_tbl = convertToVoucherGiftTbl(vch, true);
                            addVoucherGiftTbl(dbContext, gst_card_tbl);

                        }
                    }

                    // Save customer info in case create bill without automatic promt customer
                    if (srVO.OnetimeCustomer != null)
                    {
                        LogUtil.WriteLog("Add onetime customer");
                        // A one-time customer and a normal customer are handled independently, so
                        // a receipt that carries both saves both records.
                        onetime_customer_tbl onCustomerTbl = convertToOnetimeCustomerTbl(srVO.OnetimeCustomer);
                        // Save info
                        addOnetimeCustomer(dbContext, onCustomerTbl);
                    }

                    // Save customer info in case create bill with automatic promt customer
                    if (srVO.CustomerNormal != null)
                    {
                        LogUtil.WriteLog("Add customer in case not prompt customer info");
                        // The CRPV mapping below reads cuTbl after addCustomer has run. It is done
                        // only when crpv_customer_code has non-whitespace content.
                        customer_tbl cuTbl = convertToCustomerTbl(srVO.CustomerNormal);
                        // Save info
                        addCustomer(dbContext, cuTbl);

                        // Mapping CRPV code with customerCode
                        if (!String.IsNullOrWhiteSpace(cuTbl.crpv_customer_code))
                            mappingCPRVCode(dbContext, cuTbl);
                    }

                    // Save sale history
                    if (srVO.SaleHistory != null)
                    {
                        LogUtil.WriteLog("Add sale history");
                        sale_history_tbl saleHistoryTbl = convertToSaleHistoryTbl(srVO.SaleHistory);
                        // Sale history follows the same parent-then-child order: the returned key
                        // is set on each item VO before that item is converted and added.
                        long saleHistoryID = addSaleHistoryTbl(dbContext, saleHistoryTbl);

                        if (srVO.SaleHistory.SaleHistoryItems != null && srVO.SaleHistory.SaleHistoryItems.Count() > 0)
                        {
                            foreach (SaleHistoryItemVO saleHistoryItemVO in srVO.SaleHistory.SaleHistoryItems)
                            {
                                saleHistoryItemVO.SaleHistoryID = saleHistoryID;
                                sale_history_item_tbl saleItemTbl = convertToSaleHistoryItemTbl(saleHistoryItemVO);
                                addSaleHistoryItemTbl(dbContext, saleItemTbl);
                            }
                        }
                    }
                    //Save HistoryRecords
                    if (srVO.MembershipHistorys != null && srVO.MembershipHistorys.Count > 0)
                    {
                        LogUtil.WriteLog("Add/Update membership history");
                        foreach (MembershipHistoryVO mhVO in srVO.MembershipHistorys)
                        {
                            // A membership history VO without an ID is treated as new and
                            // inserted. One with an ID updates the existing row.
                            if (!mhVO.MembershipHistoryID.HasValue)
                            {
                                membership_history_tbl mhTbl = convertToMembershipHistoryTbl(mhVO);
                                addMembershipHistoryTbl(dbContext, mhTbl);
                            }
                            else
                            {
                                UpdateMembershipHistoryTbl(dbContext, mhVO);
                            }
                        }
                    }

                    // Save reward history to local
                    if (srVO.RewardHistories != null && srVO.RewardHistories.Count > 0)
                    {
                        LogUtil.WriteLog("Add reward history");
                        foreach (RewardHistoryVO rewardHistoryVO in srVO.RewardHistories)
                        {
                            // Each reward link is added to the set and saved immediately with
                            // SaveChanges, one call per used reward number. The saves still sit
                            // inside the transaction scope, so they commit only with everything
                            // else.
                            DbSet<BriviRen.DBEntity.reward_link_tbl> entityRewardLink = dbContext.reward_link_tbl;
                            DBEntity.reward_history_tbl rewardHistoryTbl = convertToRewardHistoryTbl(rewardHistoryVO);
                            addRewardHistoryTbl(dbContext, rewardHistoryTbl);
                            if (rewardHistoryVO.usedInfo != null)
                            {
                                BriviRen.DBEntity.reward_link_tbl rewardLinkTbl;
                                foreach (string str in rewardHistoryVO.usedInfo)
                                {
                                    // A link pairs this reward's number with one reward number it
                                    // consumed. Two entries in usedInfo therefore produce two link
                                    // rows, both flagged as not deleted.
                                    rewardLinkTbl = new DBEntity.reward_link_tbl();
                                    rewardLinkTbl.reward_number = rewardHistoryVO.RewardNumber;
                                    rewardLinkTbl.used_reward_number = str;
                                    rewardLinkTbl.update_date = rewardHistoryVO.UpdateDate;
                                    rewardLinkTbl.delete_flag = false;
                                    entityRewardLink.Add(rewardLinkTbl);
                                    dbContext.SaveChanges();
                                }
                            }
                        }
                    }

                    // Update special voucher
                    if (srVO.SpecialVouchers != null && srVO.SpecialVouchers.Count > 0)
                    {
                        LogUtil.WriteLog("Enable free voucher");
                        foreach (var vch in srVO.SpecialVouchers)
                        {
                            // Special vouchers go through the same UpdateVoucherInfo path as free
                            // vouchers, and they are handled after reward history.
                            UpdateVoucherInfo(dbContext, vch);
                        }
                    }

                    // In case return whole bill, update status and delete old sale history
                    if (receiptStatus == Constants.SR_STATUS_RETURN_BILL)
                    {
                        LogUtil.WriteLog(string.Format("Update related object of sale receipt with old receiptnumber : {0}", srVO.OldReceiptNumber));

                        // Update status old receipt
                        LogUtil.WriteLog("Update status old receipt");
                        updateStatusByReceiptNumber(dbContext, srVO.OldReceiptNumber);

                        // Delete old sale history
                        LogUtil.WriteLog("Delete old sale history");
                        deleteSaleHistoryByReceiptNumber(dbContext, srVO.OldReceiptNumber);

                        // Delete old promotion applied
                        LogUtil.WriteLog("Delete old promotion applied");
                        deletePromotionAppliedByReceiptNumber(dbContext, srVO.OldReceiptNumber);

                        // Delete voucher gift/auto generated voucher
                        LogUtil.WriteLog("Delete voucher gift/auto generated voucher of bill returned");
                        deleteVoucherGiftByReceiptNumber(dbContext, srVO.OldReceiptNumber);

                    }

                    // Runs after all the receipt's records, including earning point histories,
                    // have been added through dbContext. It may set ResetLevel, UpLevelInfo or
                    // DownLevelInfo on srVO.
                    RecalculateMembershipHistory(dbContext, srVO);

                    if (srVO.NewJoinLoyalty == true)
                    {
                        // The customer's loyalty record is updated only when NewJoinLoyalty
                        // compares equal to true.
                        UpdateCustomerLoyalty(dbContext, srVO.CustomerCode);
                    }

                    // Completing the scope is the commit point. If anything above throws, the
                    // scope is disposed without Complete and its transaction rolls back.
                    scope.Complete();
                    LogUtil.WriteLog("Transaction save receipt success");
                    result = srVO.ReceiptNumber;
                }
            }
            LogUtil.WriteLog(string.Format("End save receipt to database local with receipt number : {0}", result), LogCategory.General, TraceEventType.Information);
            return result;
        }

        /// <summary>
        /// Does nothing unless the receipt carries earning point histories. Otherwise it loads or
        /// creates the customer's active membership history and replaces its point totals with
        /// fresh values from the customer service. It decides whether the level rises, falls or
        /// resets, records the outcome on receiptVO, and writes the history back.
        /// </summary>
        private void RecalculateMembershipHistory(RmsEntities dbContext, SaleReceiptVO receiptVO)
        {
            if (receiptVO.EarningPointHistories != null &&
                  receiptVO.EarningPointHistories.Count() > 0)
            {
                var customerLoomS = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
                var membershipLoomS = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMembershipLocalService>();

                //Get Current
                MembershipHistoryVO mhcurrentVO = membershipLoomS.GetMembershipHistoryByCustomerCode(receiptVO.CustomerCode);
                //Add new history if none or removed
                if (mhcurrentVO == null || (mhcurrentVO != null && mhcurrentVO.Status == Constants.STATUS_DEACTIVE))
                {
                    //add new history by current receipt
                    mhcurrentVO = addNewMembershipHistory(dbContext, receiptVO, mhcurrentVO);

                }

                // The history is forced active here because the branch above only replaced
                // deactivated or missing histories.
                mhcurrentVO.Status = Constants.STATUS_ACTIVE;

                string oldLevelCode = mhcurrentVO.MembershipLevelCode;
                // The level code and point total are captured before they are overwritten, so the
                // comparisons below measure movement caused by this sale.
                decimal oldPoint = mhcurrentVO.Point;
                EarningPointVO epVO = customerLoomS.GetEarningPoint(receiptVO.CustomerCode, DateTime.Now);
                decimal accuPoint = customerLoomS.GetAccumulationPoint(receiptVO.CustomerCode);
                // Point, RemainPoint and AccumulationPoint are replaced outright with the customer
                // service's figures as of now, not added to the old values.
                mhcurrentVO.Point = epVO.TotalPoints;
                mhcurrentVO.RemainPoint = epVO.RemainPoints;
                mhcurrentVO.AccumulationPoint = accuPoint;

                MembershipLevelVO currentLevelConfigure;
                bool isUplevel = false;
                // The BRIDATO division decides levels on EarningPoints; every other division decides
                // on total Point. For BRIDATO, oldPoint is taken from the stored EarningPoints instead
                // of Point.
                if (Config.GetInstance.Terminal.Division.Equals("BRIDATO"))
                {
                    //Using for UpLevel/DownLevel
                    oldPoint = mhcurrentVO.EarningPoints;
                    mhcurrentVO.EarningPoints = epVO.EarningPoints;

                    // In this branch the level lookup and all comparisons use EarningPoints rather
                    // than Point. When no level matches the points, the store's minimum level is
                    // used.
                    currentLevelConfigure = membershipLoomS.GetMembershipLevelByPointAndStoreCode(mhcurrentVO.EarningPoints, receiptVO.StoreCode);
                    if (currentLevelConfigure == null)
                    {
                        currentLevelConfigure = membershipLoomS.GetMinMembershipLevelByStoreCode(receiptVO.StoreCode);
                    }
                    // Zero or negative earning points set ResetLevel and leave the level code
                    // unchanged. A positive value clears ResetLevel before the up/down decision.
                    if (mhcurrentVO.EarningPoints <= 0)
                    {
                        receiptVO.ResetLevel = true;
                    }
                    else
                    {
                        receiptVO.ResetLevel = false;
                        if (oldPoint <= mhcurrentVO.EarningPoints)
                        {
                            //UPLEVEL
                            isUplevel = false;
                            // Moves up only when the new level's StarPoint is at least the old
                            // level's and the code actually differs. For example, with points
                            // rising from 800 to 1200, an old level at StarPoint 500 and a matched
                            // level at 1000 with a different code, the code is switched.
                            if (membershipLoomS.GetMembershipLevelByLevelCodeAndStoreCode(oldLevelCode, receiptVO.StoreCode).StarPoint <= currentLevelConfigure.StarPoint
                                && !currentLevelConfigure.LevelCode.Equals(oldLevelCode))
                            {
                                isUplevel = true;

                                //uplevel
                                mhcurrentVO.MembershipLevelCode = currentLevelConfigure.LevelCode;

                            }

                            // String.Contains is a substring test, so this holds when the new
                            // level code appears within that text, for example VIP or SVIP. Only
                            // then is UpLevelInfo filled with the level name and membership name.
                            if (isUplevel && "VIP,SVIP".Contains(currentLevelConfigure.LevelCode))
                            {
                                receiptVO.UpLevelInfo = new string[2] { currentLevelConfigure.LevelName, currentLevelConfigure.MembershipName };
                            }
                        }
                        else
                        {
                            //DOWN LEVEL
                            if (!currentLevelConfigure.LevelCode.Equals(oldLevelCode))
                            {
                                // A fall in points only reports the new level through
                                // DownLevelInfo, as customer code and level code.
                                // MembershipLevelCode itself is not changed in this method.
                                receiptVO.DownLevelInfo = new string[2] { receiptVO.CustomerCode, currentLevelConfigure.LevelCode };
                            }
                        }

                    }

                }
                else
                {
                    // The non-BRIDATO path mirrors the branch above but uses Point. For example,
                    // when Point drops from 1200 to 600 and the level matched to 600 differs from
                    // the old code, DownLevelInfo is set.
                    currentLevelConfigure = membershipLoomS.GetMembershipLevelByPointAndStoreCode(mhcurrentVO.Point, receiptVO.StoreCode);
                    if (currentLevelConfigure == null)
                    {
                        currentLevelConfigure = membershipLoomS.GetMinMembershipLevelByStoreCode(receiptVO.StoreCode);
                    }
                    if (mhcurrentVO.Point <= 0)
                    {
                        receiptVO.ResetLevel = true;
                    }
                    else
                    {
                        receiptVO.ResetLevel = false;

                        if (oldPoint <= mhcurrentVO.Point)
                        {
                            //UPLEVEL
                            if (membershipLoomS.GetMembershipLevelByLevelCodeAndStoreCode(oldLevelCode, receiptVO.StoreCode).StarPoint <= currentLevelConfigure.StarPoint
                                && !currentLevelConfigure.LevelCode.Equals(oldLevelCode))
                            {
                                isUplevel = true;

                                //uplevel
                                mhcurrentVO.MembershipLevelCode = currentLevelConfigure.LevelCode;

                            }

                            if (isUplevel && "VIP,SVIP".Contains(currentLevelConfigure.LevelCode))
                            {
                                receiptVO.UpLevelInfo = new string[2] { currentLevelConfigure.LevelName, currentLevelConfigure.MembershipName };
                            }
                        }
                        else
                        {
                            //DOWN LEVEL
                            if (!currentLevelConfigure.LevelCode.Equals(oldLevelCode))
                            {
                                receiptVO.DownLevelInfo = new string[2] { receiptVO.CustomerCode, currentLevelConfigure.LevelCode };
                            }
                        }
                    }
                }


                // The update timestamp is set just before the single write, whichever branch ran.
                mhcurrentVO.UpdateDate = DateTime.Now;
                //Update to local                      
                UpdateMembershipHistoryTbl(dbContext, mhcurrentVO);

            }
        }

        /// <summary>
        /// Builds a fresh active membership history for the customer from this receipt's sale
        /// points and inserts it through dbContext. If a deactivated history was passed in, that
        /// row is deleted first. The new VO is returned so the caller can continue recalculating on
        /// it.
        /// </summary>
        private MembershipHistoryVO addNewMembershipHistory(RmsEntities dbContext, SaleReceiptVO receiptVO, MembershipHistoryVO mhcurrentVO)
        {
            var membershipLoomS = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMembershipLocalService>();
            MembershipLevelVO membershipLevelConfigVO;

            decimal totalPoint = getTotalPoint(receiptVO);
            // The starting level comes from the receipt's own sale points, with the store's
            // minimum level used when no configured level matches.
            membershipLevelConfigVO = membershipLoomS.GetMembershipLevelByPointAndStoreCode(totalPoint, receiptVO.StoreCode);
            if (membershipLevelConfigVO == null)
            {
                membershipLevelConfigVO = membershipLoomS.GetMinMembershipLevelByStoreCode(receiptVO.StoreCode);
            }

            MembershipHistoryVO mhnewVO;
            mhnewVO = new MembershipHistoryVO();
            mhnewVO.CustomerCode = receiptVO.CustomerCode;
            mhnewVO.CreatedBy = receiptVO.CashierCode;
            mhnewVO.Status = Constants.STATUS_ACTIVE;
            // EffectedDate, StartDate and PointsStartDate all take the receipt's creation date.
            // UpdateDate takes the current time.
            mhnewVO.EffectedDate = receiptVO.CreateDate;
            mhnewVO.StartDate = receiptVO.CreateDate;
            mhnewVO.PointsStartDate = receiptVO.CreateDate;
            mhnewVO.UpdateDate = DateTime.Now;
            mhnewVO.Point = totalPoint;
            mhnewVO.MembershipLevelCode = membershipLevelConfigVO.LevelCode;
            if (membershipLevelConfigVO.IsGroupByYear)
            {
                // Levels grouped by year expire on 31 December of the current calendar year, taken
                // from DateTime.Now rather than from the receipt date.
                mhnewVO.ExpiredDate = new DateTime(DateTime.Now.Year, 12, 31);
            }
            else
            {
                if (membershipLevelConfigVO != null)
                {
                    if (membershipLevelConfigVO.ExpireDuration.HasValue)
                    {
                        double dayExpired;
                        // ExpireDuration is converted to a number of days by parsing its string
                        // form. A value of 365 gives an expiry 365 days after StartDate. With no
                        // duration, ExpiredDate is left unset.
                        if (double.TryParse(membershipLevelConfigVO.ExpireDuration.Value.ToString(), out dayExpired))
                        {
                            mhnewVO.ExpiredDate = mhnewVO.StartDate.AddDays(dayExpired);
                        }
                    }
                }
            }
            //PURGE OLD LEVEL HISTORIES
            if (mhcurrentVO != null)
            {
                string sql = "DELETE FROM membership_history_tbl WHERE history_id = {0}";
                // ExecuteSqlCommand turns {0} into a command parameter holding the old history ID.
                // The delete runs inside the caller's transaction scope.
                dbContext.Database.ExecuteSqlCommand(sql, mhcurrentVO.MembershipHistoryID);
            }


            membership_history_tbl mhTbl;
            mhTbl = convertToMembershipHistoryTbl(mhnewVO);
            addMembershipHistoryTbl(dbContext, mhTbl);

            return mhnewVO;
        }

        /// <summary>
        /// Adds up PointValue only for earning histories of the sale type and ignores all others. A
        /// null or empty array gives 0. For example, sale entries of 10 and 5.5 plus one entry of
        /// another type worth 20 total 15.5.
        /// </summary>
        private static decimal getTotalPoint(SaleReceiptVO receiptVO)
        {
            decimal totalPoint;
            totalPoint = default(decimal);
            if (receiptVO.EarningPointHistories != null && receiptVO.EarningPointHistories.Length > 0)
            {
                foreach (var earningPointHistoryVO in receiptVO.EarningPointHistories)
                {
                    if (earningPointHistoryVO.EarningType == Constants.EP_TYPE_SALE)
                    {
                        totalPoint += (decimal)earningPointHistoryVO.PointValue;
                    }
                }
            }

            return totalPoint;
        }

        #endregion Override methods
    }
}
