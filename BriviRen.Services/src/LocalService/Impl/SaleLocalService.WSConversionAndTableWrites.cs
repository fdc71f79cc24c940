/*
 * Turns a locally stored sale receipt and its related records into the sale and customer web
 * service proxy objects, and writes sale-related rows into the local database through the entity
 * context. ConvertToSRWSVO starts the conversion. It copies the receipt header, then walks each
 * child collection and calls one private converter per element to build the arrays on the proxy
 * receipt. Each value-type field gets its matching Specified flag set, because the XML serializer
 * behind these proxies leaves out any such field whose flag is false. The table helpers either add
 * an entity and save at once, returning the generated key where one is needed, or run
 * parameterized SQL updates outside the change tracker.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfSaleService;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using earningPointHistoryVO = BriviRen.WSProxy.WcfSaleService.earningPointHistoryVO;
using rewardHistoryVO = BriviRen.WSProxy.WcfSaleService.rewardHistoryVO;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Builds the complete proxy receipt in a fixed order: header fields, items, applied
        /// promotions, earning points, transactions with their details, the payment with its
        /// details, gift services, and reward history. Any child collection that is null or empty
        /// leaves the matching proxy array null rather than empty.
        /// </summary>
        public override saleReceiptVO ConvertToSRWSVO(SaleReceiptVO srVO)
        {
            var result = new saleReceiptVO();
            result.receiptNumber = srVO.ReceiptNumber;
            result.storeCode = srVO.StoreCode;
            result.cashierCode = srVO.CashierCode;
            result.terminalCode = srVO.TerminalCode;
            result.customerCode = srVO.CustomerCode;
            // The proxy's customerName is taken from CustomerInfo.
            result.customerName = srVO.CustomerInfo;
            result.customerPhone = srVO.CustomerPhone;
            // CustomerType is nullable, so the flag mirrors HasValue. A missing type is left out
            // of the message rather than sent as zero.
            result.customerTypeSpecified = srVO.CustomerType.HasValue;
            if (result.customerTypeSpecified)
            {
                result.customerType = srVO.CustomerType.Value;
            }
            result.membershipInfo = srVO.MembershipInfo;
            result.saleReceiptType = srVO.ReceiptType;
            result.saleReceiptStatus = srVO.ReceiptStatus;
            result.approvedFrom = srVO.ApprovedFrom;
            result.refDocumentCode = srVO.RefDocumentCode;
            result.note = srVO.Note;
            result.extraInfo = srVO.ExtraInfo;
            // Tax is always sent as zero with its flag set, whatever the source receipt holds.
            result.tax = 0;
            result.taxSpecified = true;
            result.discount = srVO.Discount;
            result.discountSpecified = true;
            result.subTotal = srVO.SubTotal; 
            result.subTotalSpecified = true;
            result.total = srVO.Total;
            result.totalSpecified = true;
            result.totalQty = srVO.TotalQty; 
            result.totalQtySpecified = true;
            result.promotionInfo = srVO.PromotionInfo;
            result.createDate = srVO.CreateDate;
            result.createDateSpecified = true;
            result.updateDate = srVO.UpdateDate; 
            result.updateDateSpecified = true;

            //Sale Receipt Item
            if (srVO.SaleReceiptDetails != null && srVO.SaleReceiptDetails.Count() > 0)
            {
                // Count() is evaluated on the source sequence here and again in the condition
                // above. The array is sized from it and filled by position, so indexes run from 0
                // to Count-1.
                result.saleReceiptItemList = new saleReceiptItemVO[srVO.SaleReceiptDetails.Count()];
                int i = 0;
                foreach(SaleReceiptDetailVO srDVO in srVO.SaleReceiptDetails)
                {
                    result.saleReceiptItemList[i] = convertToSRItemWSVO(srDVO);
                    i++;
                }
            }
            //Promotion Appiled
            if (srVO.PromotionApplieds != null && srVO.PromotionApplieds.Count() > 0)
            {
                result.promotionAppliedVOs = new promotionAppliedVO[srVO.PromotionApplieds.Count()];
                int i = 0;
                foreach (PromotionAplliedVO prAppliedVO in srVO.PromotionApplieds)
                {
                    result.promotionAppliedVOs[i] = convertToPrAppliedWSVO(prAppliedVO);
                    i++;
                }
            }
            //Earning Point History
            if (srVO.EarningPointHistories != null && srVO.EarningPointHistories.Count() > 0)
            {
                result.earningPointsHistory = new earningPointHistoryVO[srVO.EarningPointHistories.Count()];
                int i = 0;
                foreach (EarningPointHistoryVO epHistory in srVO.EarningPointHistories)
                {
                    result.earningPointsHistory[i] = convertToEPHistoryWSVO(epHistory);
                    i++;
                }
            }

            //Transaction
            if (srVO.Transactions != null && srVO.Transactions.Count() > 0)
            {
                // Each converted transaction gets its own detail array attached before it is added
                // to the list. This means detail conversion follows convertToTransactionWSVO for
                // the same item.
                List<transactionVO> lstResult = new List<transactionVO>();
                foreach (TransactionVO transVO in srVO.Transactions)
                {
                    var wsTransVO = convertToTransactionWSVO(transVO);
                    if (transVO.TransactionDetails != null && transVO.TransactionDetails.Count() > 0)
                    {
                        List<transactionDetailVO> lstTransD = new List<transactionDetailVO>();
                        foreach (TransactionDetailVO transDVO in transVO.TransactionDetails)
                        {
                            transactionDetailVO wstransD = convertToTransDetailWSVO(transDVO);
                            lstTransD.Add(wstransD);
                        }
                        // This check keeps a transaction whose details produced nothing with a
                        // null detail list.
                        if(lstTransD.Count>0) { wsTransVO.transactionDetailList = lstTransD.ToArray(); }
                    }
                    lstResult.Add(wsTransVO);
                }
                if(lstResult.Count>0) { result.transactionVOs = lstResult.ToArray(); }
            }

            //Payment
            if (srVO.PaymentInfo != null)
            {
                // The payment header is converted first, and its details are then converted and
                // attached to that same proxy object.
                var wsPaymentVO = convertToPaymentWSVO(srVO.PaymentInfo);
                if (srVO.PaymentInfo.PaymentDetails != null && srVO.PaymentInfo.PaymentDetails.Count() > 0)
                {
                    List<paymentDetailVO> lstPaymentD = new List<paymentDetailVO>();
                    foreach (PaymentDetailVO pDetailVO in srVO.PaymentInfo.PaymentDetails)
                    {
                        var wsPDetailVO = convertToPaymentDetailWSVO(pDetailVO);
                        lstPaymentD.Add(wsPDetailVO);
                    }
                    if(lstPaymentD.Count>0) { wsPaymentVO.paymentDetailVOs = lstPaymentD.ToArray(); }
                }
                // Only one payment is carried per receipt, so the single PaymentInfo becomes a
                // one-element array.
                result.paymentList = new paymentVO[1];
                result.paymentList[0] = wsPaymentVO;
            }

             List<voucherGiftVO> lstVG = new List<voucherGiftVO>();
            //Gift Service
            if (srVO.GiftServiceCards != null && srVO.GiftServiceCards.Count() > 0)
            {
                foreach(VoucherGiftVO vgVO in srVO.GiftServiceCards)
                {
                    var wsGiftVO = convertToVoucherGiftWSVO(vgVO);
                    lstVG.Add(wsGiftVO);
                }
            }
            //Voucher Gift Generated
            if (srVO.VoucherGiftsGenerrated != null && srVO.VoucherGiftsGenerrated.Count() > 0)
            {
                foreach(VoucherGiftVO vgVO in srVO.VoucherGiftsGenerrated)
                {
                    var wsGiftVO = convertToVoucherGiftWSVO(vgVO);
                    // This is the only place in the file that sets voucherSource. It tells
                    // generated vouchers apart from sold cards in the merged array.
                    wsGiftVO.voucherSource = Constants.VOUCHER_SOURCE_AUTO_GENERATED;
                    lstVG.Add(wsGiftVO);
                }
            }
            // An empty merged list leaves giftServices null.
            if(lstVG.Count>0) { result.giftServices = lstVG.ToArray(); }

            //Rewward History
            if(srVO.RewardHistories!=null && srVO.RewardHistories.Count > 0)
            {
                // RewardHistories exposes a Count property. Each entry goes through the public
                // ConvertToRewardHistoryWSVO converter.
                result.rewardHistory = new rewardHistoryVO[srVO.RewardHistories.Count];
                int i = 0;
                foreach (RewardHistoryVO rwVO in srVO.RewardHistories)
                {
                    result.rewardHistory[i] = ConvertToRewardHistoryWSVO(rwVO);
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one receipt line to a proxy item. It copies the original, sale, changed and cost
        /// prices in both VND and USD and flags each one as specified, so every numeric field is
        /// sent even when it is zero. RealPrice becomes realAmount, and AllowPrintDiscount becomes
        /// allowPrintDiscFlag.
        /// </summary>
        private saleReceiptItemVO convertToSRItemWSVO(SaleReceiptDetailVO srDetailVO)
        {
            var result = new saleReceiptItemVO();
            result.saleReceiptItemType = srDetailVO.ReceiptDetailType;
            result.sku = srDetailVO.SKU;
            result.quantity = srDetailVO.Quantity;
            result.quantitySpecified = true;
            result.storeCode = srDetailVO.StoreCode;
            result.description = srDetailVO.Description;
            result.note = srDetailVO.Note;
            result.allowPrintDiscFlag = srDetailVO.AllowPrintDiscount;
            result.subTotal = srDetailVO.SubTotal;
            result.subTotalSpecified = true;
            result.discount = srDetailVO.Discount;
            result.discountSpecified = true;
            result.discountType = srDetailVO.DiscountType;
            result.discountTypeSpecified = true;
            result.realAmount = srDetailVO.RealPrice;
            result.realAmountSpecified = true;
            result.totalPercentDiscount = srDetailVO.TotalPercentDiscount;
            result.totalPercentDiscountSpecified = true;
            result.promotionCode = srDetailVO.PromotionCode;
            result.promotionName = srDetailVO.PromotionName;
            result.orgPriceVnd = srDetailVO.OrgPriceVND;
            result.orgPriceVndSpecified = true;
            result.orgPriceUsd = srDetailVO.OrgPriceUSD;
            result.orgPriceUsdSpecified = true;
            result.priceVnd = srDetailVO.SalePriceVND;
            result.priceVndSpecified = true;
            result.priceUsd = srDetailVO.SalePriceUSD;
            result.priceUsdSpecified = true;
            result.changePriceVnd = srDetailVO.ChangePriceVND;
            result.changePriceVndSpecified = true;
            result.changePriceUsd = srDetailVO.ChangePriceUSD;
            result.changePriceUsdSpecified = true;
            result.costVnd = srDetailVO.CostVND;
            result.costVndSpecified = true;
            result.costUsd = srDetailVO.CostUSD;
            result.costUsdSpecified = true;
            // salemanCodes is an array on the proxy, but each local line has at most one BA code.
            // A null or empty code leaves the array null.
            if(!String.IsNullOrEmpty(srDetailVO.BACode))
            {
                result.salemanCodes = new string[] { srDetailVO.BACode };
            }
            return result;
        }

        /// <summary>
        /// Copies one applied promotion. The receipt and transaction numbers pass through
        /// unchanged, and the discount amount, applied date and update date are always marked as
        /// specified.
        /// </summary>
        private promotionAppliedVO convertToPrAppliedWSVO(PromotionAplliedVO prAppliedVO)
        {
            var result = new promotionAppliedVO
            {
                transactionNumber = prAppliedVO.TransactionNumber,
                receiptNumber = prAppliedVO.ReceiptNumber,
                promotionCode = prAppliedVO.PromotionCode,
                counterCode = prAppliedVO.CounterCode,
                customerCode = prAppliedVO.CustomerCode,
                discountAmount = prAppliedVO.DiscountAmount,
                discountAmountSpecified = true,
                appliedDate = prAppliedVO.AppliedDate,
                appliedDateSpecified = true
            };
            result.updateDate = prAppliedVO.UpdateDate;
            result.updateDateSpecified = true;
            return result;
        }

        /// <summary>
        /// Converts one point-earning record. PointValue is nullable, so value and its flag are set
        /// only together. When PointValue is null, the point field is left out but the rest of the
        /// record is still sent.
        /// </summary>
        private earningPointHistoryVO convertToEPHistoryWSVO(EarningPointHistoryVO eaHistoryVO)
        {
            var result = new earningPointHistoryVO();
            result.transactionNumber = eaHistoryVO.TransactionNumber;
            result.storeCode = eaHistoryVO.StoreCode;
            result.customerCode = eaHistoryVO.CustomerCode;
            result.refDocNumber = eaHistoryVO.RefDocNumber;
            result.valueSpecified = eaHistoryVO.PointValue.HasValue;
            if (result.valueSpecified) { result.value = eaHistoryVO.PointValue.Value; }
            result.earningType = eaHistoryVO.EarningType;
            result.levelCode = eaHistoryVO.LevelCode;
            result.createdDate = eaHistoryVO.CreateDate;
            result.createdDateSpecified = true;
            result.updateDate = eaHistoryVO.UpdateDate;
            result.updateDateSpecified = true;
            return result;
        }
        /// <summary>
        /// Builds the proxy transaction header without its details, which the caller attaches. The
        /// local record holds an inventory ID while the service expects an inventory code. For that
        /// reason the inventory local service is resolved from the container on every call and
        /// asked for the code.
        /// </summary>
        private transactionVO convertToTransactionWSVO(TransactionVO transVO)
        {
            IInventoryLocalService invenLocalService = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>();
            var result = new transactionVO
            {
                transactionNumber = transVO.TransactionNumber
            };
            // Whatever this lookup returns is sent unchanged as the inventory code.
            string invenCode = invenLocalService.GetCodeByInventoryID(transVO.InventoryID);

            result.inventoryCode = invenCode;
            result.transactionType = transVO.TransactionType;
            result.refDocNum = transVO.RefDocNum;
            result.staffCode = transVO.StaffCode;
            result.createDate = transVO.CreateDate;
            result.createDateSpecified = true;
            result.updateDate = transVO.UpdateDate;
            result.updateDateSpecified = true;
            return result;
        }
        /// <summary>
        /// Maps one transaction line (SKU, description, quantity and update date), with the
        /// quantity and date flagged as specified.
        /// </summary>
        private transactionDetailVO convertToTransDetailWSVO(TransactionDetailVO transDetailVO)
        {
            
            return new transactionDetailVO
            {
                sku = transDetailVO.SKU,
                description = transDetailVO.Description,
                qty = transDetailVO.Quantity,
                qtySpecified = true,
                updateDate = transDetailVO.UpdateDate,
                updateDateSpecified = true
            };
        }
        /// <summary>
        /// Converts the payment header only. The caller fills paymentDetailVOs afterwards from the
        /// payment's own details.
        /// </summary>
        private paymentVO convertToPaymentWSVO(PaymentVO payVO)
        {
            var result = new paymentVO
            {
                paymentNumber = payVO.PaymentNumber,
                receiptNumber = payVO.ReceiptNumber,
                storeCode = payVO.StoreCode,
                terminalCode = payVO.TerminalCode,
                cashierCode = payVO.CashierCode,
                customerCode = payVO.CustomerCode,
                note = payVO.Note,
                amount = payVO.Amount,
                amountSpecified = true,
                paymentForCode = payVO.PaymentForCode,
                paymentDate = payVO.PaymentDate,
                paymentDateSpecified = true
            };
            result.updateDate = payVO.UpdateDate;
            result.updateDateSpecified = true;
            return result;
        }
        /// <summary>
        /// Each detail carries its payment type ID, amount and free-text detail, plus the voucher
        /// code and SKU it refers to. Amount and type ID are the fields given specified flags.
        /// </summary>
        private paymentDetailVO convertToPaymentDetailWSVO(PaymentDetailVO pDetailVO)
        {
            return new paymentDetailVO
            {
                amount = pDetailVO.Amount,
                amountSpecified = true,
                paymentTypeId = pDetailVO.PaymentTypeID,
                paymentTypeIdSpecified = true,
                paymentDetail = pDetailVO.PaymentDetail,
                voucherGiftCode = pDetailVO.VoucherGiftCode,
                refSku = pDetailVO.RefSKU
            };
        }
        /// <summary>
        /// Converts one voucher or gift card record. It is used both for sold gift service cards
        /// and for generated vouchers.
        /// </summary>
        private voucherGiftVO convertToVoucherGiftWSVO(VoucherGiftVO vgVO)
        {
            var result = new voucherGiftVO();
            result.voucherGiftCode = vgVO.VoucherGiftCode;
            result.voucherGiftType = vgVO.VoucherGiftType;
            result.voucherGiftTypeSpecified = true;
            result.voucherType = vgVO.VoucherType;
            result.storeCode = vgVO.StoreCode;
            result.customerCode = vgVO.CustomerCode;
            result.customerName = vgVO.CustomerName;
            result.customerPhone = vgVO.CustomerPhone;
            result.totalValue = vgVO.TotalValue;
            result.totalValueSpecified = true;
            result.availableValue = vgVO.AvailableValue;
            result.availableValueSpecified = true;
            result.voucherValue = vgVO.VoucherValue;
            result.voucherValueSpecified = true;
            result.status = vgVO.Status;
            result.refSku = vgVO.RefSKU;
            result.createdBy = vgVO.CreateBy;
            // validFromSpecified is set true even when ValidFrom has no value. In that case
            // validFrom keeps the value it had when the proxy object was created.
            if(vgVO.ValidFrom.HasValue) { result.validFrom = vgVO.ValidFrom.Value; }
            result.validFromSpecified = true;
            result.validTo = vgVO.ValidTo;
            result.validToSpecified = true;
            result.updateDate = vgVO.UpdateDate;
            result.updateDateSpecified = true;
            result.voucherGiftName = vgVO.VoucherGiftName;
            return result;
        }

        /// <summary>
        /// Builds a one-time customer for the customer service from the code, type, last name, sex,
        /// status and store, and flags the update date as specified.
        /// </summary>
        public override onetimeCustomerVO ConvertToOnetimeCustomerWSVO(OnetimeCustomerVO ocVO)
        {
            var result = new onetimeCustomerVO
            {
                customerCode = ocVO.CustomerCode,
                customerType = ocVO.CustomerType,
                lastName = ocVO.LastName,
                sex = ocVO.Sex,
                status = ocVO.Status,
                storeCode = ocVO.StoreCode,
            };
            result.updateDate = ocVO.UpdateDate;
            result.updateDateSpecified = true;
            return result;
        }
        /// <summary>
        /// Copies identity and contact fields onto the proxy customer, including the loyalty flag.
        /// The local Telephone goes to tel2, and CprvCustomerCode goes to crpvCustomerCode. The
        /// update date is flagged as specified.
        /// </summary>
        public override customerVO ConvertToCustomerWSVO(CustomerVO cusVO)
        {
            var result = new customerVO
            {
                customerCode = cusVO.CustomerCode,
                customerType = cusVO.CustomerType,
                sex = cusVO.Sex,
                status = cusVO.Status,
                storeCode = cusVO.StoreCode,
                loyaltyFlag = cusVO.LoyaltyFlag
            };
            result.updateDate = cusVO.UpdateDate;
            result.updateDateSpecified = true;
            result.firstName = cusVO.FirstName;
            result.lastName = cusVO.LastName;
            result.fullName = cusVO.FullName;
            result.tel2 = cusVO.Telephone;
            result.crpvCustomerCode = cusVO.CprvCustomerCode;
            result.channel = cusVO.Channel;
            return result;
        }
        /// <summary>
        /// Converts one reward history record, flagging points, reward status and both dates as
        /// specified. usedInfo is copied into a new array only when the source list exists;
        /// otherwise the proxy field stays null.
        /// </summary>
        public override rewardHistoryVO ConvertToRewardHistoryWSVO(RewardHistoryVO rhVO)
        {
            var result = new rewardHistoryVO();
            result.customerCode = rhVO.CustomerCode;
            result.refCustomerCode = rhVO.RefCustomerCode;
            result.receiptNumber = rhVO.ReceiptNumber;
            result.rewardNumber = rhVO.RewardNumber;
            result.points = rhVO.Points;
            result.pointsSpecified = true;
            result.rewardStatus = rhVO.RewardStatus;
            result.rewardStatusSpecified = true;
            result.createDate = rhVO.CreateDate;
            result.createDateSpecified = true;
            result.updateDate = rhVO.UpdateDate;
            result.updateDateSpecified = true;
            if (rhVO.usedInfo != null)
            {
                result.usedInfo = rhVO.usedInfo.ToArray();
            }
            return result;
        }

        #region saleService
        /// <summary>
        /// Inserts the receipt header and saves straight away. This fills the database-generated
        /// sale_receipt_id on the entity so it can be returned and used to link detail rows.
        /// </summary>
        private long addSaleReceiptTbl(RmsEntities dbContext, sale_receipt_tbl saleReceipt)
        {
            dbContext.sale_receipt_tbl.Add(saleReceipt);
            dbContext.SaveChanges();
            return saleReceipt.sale_receipt_id;
        }

        /// <summary>
        /// Saves the detail row at once and returns its generated sale_receipt_detail_id.
        /// </summary>
        private long addSaleReceiptDetailTbl(RmsEntities dbContext, sale_receipt_detail_tbl saleReceiptDetail)
        {
            dbContext.sale_receipt_detail_tbl.Add(saleReceiptDetail);
            dbContext.SaveChanges();
            return saleReceiptDetail.sale_receipt_detail_id;
        }

        /// <summary>
        /// Like the other add helpers, this calls SaveChanges itself. Every row is therefore a
        /// separate round trip, and anything else pending in the same context is saved along with
        /// it.
        /// </summary>
        private void AddPromotionAplliedTbl(RmsEntities dbContext, promotion_applied_tbl paTbl)
        {
            dbContext.promotion_applied_tbl.Add(paTbl);
            dbContext.SaveChanges();
        }

        private void AddEarningPointHistoryTbl(RmsEntities dbContext, earning_point_history_tbl epHistoryTbl)
        {
            dbContext.earning_point_history_tbl.Add(epHistoryTbl);
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Returns the generated payment_id so that payment detail rows can reference their header.
        /// </summary>
        private long AddPaymentTbl(RmsEntities dbContext, payment_tbl paymentTbl)
        {
            dbContext.payment_tbl.Add(paymentTbl);
            dbContext.SaveChanges();
            return paymentTbl.payment_id;
        }

        private void AddPaymentDetailTbl(RmsEntities dbContext, payment_detail_tbl pDetailTbl)
        {
            dbContext.payment_detail_tbl.Add(pDetailTbl);
            dbContext.SaveChanges();
        }

        private void addVoucherGiftTbl(RmsEntities dbContext, voucher_gift_tbl vgTbl)
        {
            dbContext.voucher_gift_tbl.Add(vgTbl);
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Writes only voucher value, available value, status and update date for the row with the
        /// given voucher_gift_id. The {n} placeholders become database parameters, not string
        /// formatting. The statement runs immediately and does not change any tracked copy of the
        /// entity in this context.
        /// </summary>
        private void UpdateVoucherGift(RmsEntities dbContext, voucher_gift_tbl vgTbl)
        {
            string strQuery = "UPDATE voucher_gift_tbl SET voucher_value = {0}, available_value = {1}, status = {2}, update_date = {3} ";
            strQuery += "WHERE voucher_gift_id = {4}";
            dbContext.Database.ExecuteSqlCommand(strQuery, vgTbl.voucher_value, vgTbl.available_value, vgTbl.status, vgTbl.update_date, vgTbl.voucher_gift_id);
        }

        /// <summary>
        /// Inserts a one-time customer row and saves it at once.
        /// </summary>
        private void addOnetimeCustomer(RmsEntities dbContext, onetime_customer_tbl ocCusTbl)
        {
            dbContext.onetime_customer_tbl.Add(ocCusTbl);
            dbContext.SaveChanges();
        }
        private void addCustomer(RmsEntities dbContext, customer_tbl cusTbl)
        {
            dbContext.customer_tbl.Add(cusTbl);
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Links a member card to a customer by taking the first card whose number equals the
        /// customer's crpv code and copying the customer code and update date onto it. If no card
        /// matches, the cards stay as they are, but SaveChanges still runs and saves anything else
        /// pending.
        /// </summary>
        private void mappingCPRVCode(RmsEntities dbContext, customer_tbl cusTbl)
        {
            var vCardTbl = dbContext.member_card_tbl.Where(x => x.member_card_number.Equals(cusTbl.crpv_customer_code));
            if (vCardTbl != null)
            {
                var vcTbl = vCardTbl.FirstOrDefault();
                if (vcTbl != null)
                {
                    vcTbl.customer_code = cusTbl.customer_code;
                    vcTbl.update_date = cusTbl.update_date;
                }
            }
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Returns the generated sale_history_id so that history item rows can be linked to it.
        /// </summary>
        private long addSaleHistoryTbl(RmsEntities dbContext, sale_history_tbl shTbl)
        {
            dbContext.sale_history_tbl.Add(shTbl);
            dbContext.SaveChanges();
            return shTbl.sale_history_id;
        }

        private void addSaleHistoryItemTbl(RmsEntities dbContext, sale_history_item_tbl shItemTbl)
        {
            dbContext.sale_history_item_tbl.Add(shItemTbl);
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Inserts one membership history row and saves it at once.
        /// </summary>
        private void addMembershipHistoryTbl(RmsEntities dbContext, membership_history_tbl mhTbl)
        {
            dbContext.membership_history_tbl.Add(mhTbl);
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Updates the membership history row whose history_id equals MembershipHistoryID.
        /// Placeholders match arguments by index, so {9} refers to the tenth argument,
        /// MembershipHistoryID. Reordering the argument list would change which value lands in each
        /// column and which row is matched.
        /// </summary>
        private void UpdateMembershipHistoryTbl(RmsEntities dbContext, MembershipHistoryVO mhVO)
        {
            string strQuery = "UPDATE membership_history_tbl " +
                " SET membership_level_code = {0}, points = {1}, remain_points = {2}, accumulation_points = {3}, update_date = {4}, status = {5} " +
                " WHERE history_id = {9}";
            dbContext.Database.ExecuteSqlCommand(strQuery, 
                mhVO.MembershipLevelCode, mhVO.Point, mhVO.RemainPoint, mhVO.AccumulationPoint, mhVO.UpdateDate, mhVO.Status,
                mhVO.EarningPoints, mhVO.NextLevel, mhVO.NextUpPoints, mhVO.MembershipHistoryID);
        }

        /// <summary>
        /// Inserts one reward history row and saves it immediately, like the other add helpers.
        /// </summary>
        private void addRewardHistoryTbl(RmsEntities dbContext, reward_history_tbl rhTbl)
        {
            dbContext.reward_history_tbl.Add(rhTbl);
            dbContext.SaveChanges();
        }
        /// <summary>
        /// Sets sale_receipt_status to 2 on every receipt row with this number, not just one. It
        /// runs as its own statement outside the change tracker.
        /// </summary>
        private void updateStatusByReceiptNumber(RmsEntities dbContext,string receiptNumber)
        {
            string strQuery = string.Empty;
            strQuery = "UPDATE sale_receipt_tbl SET sale_receipt_status = 2 ";
            strQuery += " WHERE receipt_number = {0};";
            dbContext.Database.ExecuteSqlCommand(strQuery, receiptNumber);
        }

        /// <summary>
        /// This is a soft delete. History rows whose sale_history_number equals the receipt number
        /// stay in the table with delete_flag set to 1.
        /// </summary>
        private void deleteSaleHistoryByReceiptNumber(RmsEntities dbContext, string receiptNumber)
        {
            string strQuery = string.Empty;
            strQuery = "UPDATE sale_history_tbl SET delete_flag = 1 ";
            strQuery += " WHERE sale_history_number = {0};";
            dbContext.Database.ExecuteSqlCommand(strQuery, receiptNumber);
        }

        /// <summary>
        /// Soft-deletes every applied promotion row recorded under this receipt number by setting
        /// delete_flag.
        /// </summary>
        private void deletePromotionAppliedByReceiptNumber(RmsEntities dbContext, string receiptNumber)
        {
            string strQuery = string.Empty;
            strQuery = "UPDATE promotion_applied_tbl SET delete_flag = 1 ";
            strQuery += " WHERE receipt_number = {0};";
            dbContext.Database.ExecuteSqlCommand(strQuery, receiptNumber);
        }

        /// <summary>
        /// Vouchers are matched on a note column holding the receipt number. Matching rows are
        /// flagged deleted and also given status 2.
        /// </summary>
        private void deleteVoucherGiftByReceiptNumber(RmsEntities dbContext, string receiptNumber)
        {
            string strQuery = string.Empty;
            strQuery = "UPDATE voucher_gift_tbl SET delete_flag = 1, status = 2 ";
            strQuery += " WHERE note = {0};";
            dbContext.Database.ExecuteSqlCommand(strQuery, receiptNumber);
        }
        /// <summary>
        /// Sets the loyalty flag on the first customer that the customer local service finds for
        /// this code. The entity is attached to this context before the flag changes, so the
        /// context tracks it and SaveChanges writes the new value. If nothing is found, nothing is
        /// saved.
        /// </summary>
        private void UpdateCustomerLoyalty(RmsEntities dbContext, string customerCode)
        {
            ICustomerLocalService customerService = CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>(); 
            var lstCus = customerService.SearchCustomer(customerCode, null, null);
            if(lstCus!=null)
            {
                var cus = lstCus.FirstOrDefault();
                if (cus != null)
                {
                    dbContext.customer_tbl.Attach(cus);
                    cus.loyalty_flag = true;
                    dbContext.SaveChanges();
                }
            }
        }
        #endregion
    }
}
