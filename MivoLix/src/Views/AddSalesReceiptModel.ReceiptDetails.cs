using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.Views.Sale.PoS;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>, IHandle
    {
        #region receipt detail

        /// <summary>
        /// Returns one detail per ItemsSource entry, in cart order, or null when the cart is null
        /// or empty; in that case receiptVO's voucher lists are not reset. The receiptStatus
        /// argument only gates gift service card creation, while the voucher branches further down
        /// test receiptVO.ReceiptStatus instead.
        /// </summary>
        private SaleReceiptDetailVO[] GetReceiptDetailVO(int receiptStatus)
        {
            SaleReceiptDetailVO[] receiptDetailVO = null;
            if (ItemsSource != null && ItemsSource.Count > 0)
            {
                LogUtil.WriteLog("Get Sale Receipt Detail, BA", LogCategory.General, TraceEventType.Verbose);
                receiptDetailVO = new SaleReceiptDetailVO[ItemsSource.Count];
                int i = 0;

                var listGiftVoucherService = new List<VoucherGiftVO>();
                var listVoucherGenerated = new List<VoucherGiftVO>();
                // Each call replaces these three receiptVO lists with new empty ones, so
                // rebuilding the same receipt does not keep vouchers or payment lines from an
                // earlier pass.
                receiptVO.FreeVouchers = new List<VoucherGiftVO>();
                receiptVO.SpecialVouchers = new List<VoucherGiftVO>();
                receiptVO.PaymentDetailSpecials = new List<PaymentDetailVO>();

                foreach (var item in ItemsSource)
                {
                    // A gift or service card record is made only for a plain sale: not a refund or
                    // exchange, IsSellProduct false, and the item carries no promotion.
                    // CreateGiftServiceByItem still returns a record, with -1 values, for other
                    // item types, and that record is added too.
                    if (receiptStatus != SaleReceiptStatusEnum.REFUND && 
                        receiptStatus != SaleReceiptStatusEnum.EXCHANGE && 
                        !IsSellProduct && 
                        !item.hasPromotion)
                    {

                        var newGiftVoucherService = CreateGiftServiceByItem(item);
                        listGiftVoucherService.Add(newGiftVoucherService);
                    }

                    SaleReceiptDetailVO receiptDetail = new SaleReceiptDetailVO();
                    // A quantity above zero gives type 0; a zero or negative quantity gives type
                    // 1.
                    receiptDetail.ReceiptDetailType = item.Quantity > 0 ? (sbyte)0 : (sbyte)1;
                    receiptDetail.SKU = item.SKU;
                    receiptDetail.UPC = item.Upc;
                    receiptDetail.ItemType = item.itemType;
                    receiptDetail.Quantity = item.Quantity;
                    receiptDetail.StoreCode = item.Store;
                    receiptDetail.Description = item.ItemName;
                    // The item's Reason is used when Note is null or empty.
                    receiptDetail.Note = !string.IsNullOrEmpty(item.Note) ? item.Note : item.Reason;
                    receiptDetail.AllowPrintDiscount = PosInfo.IsAllowPrintDiscountOnItem;
                    receiptDetail.SubTotal = item.Amount;// chi tiet hoa don.
                    receiptDetail.Discount = decimal.Zero;
                    // A fixed amount takes precedence over a percent. A nonzero DiscountAmount
                    // gives DiscountType 1; otherwise a nonzero percent gives type 0. When both
                    // are zero, Discount stays zero and DiscountType keeps the VO's default.
                    if (decimal.Zero != item.DiscountAmount)
                    {
                        receiptDetail.Discount = item.DiscountAmount;
                        receiptDetail.DiscountType = 1;
                    }
                    else if (decimal.Zero != item.DiscountPercent)
                    {
                        receiptDetail.Discount = item.DiscountPercent;
                        receiptDetail.DiscountType = 0;
                    }
                    // TotalPercentDiscount is set from the item here and may be replaced below by
                    // the payment calculation's value.
                    receiptDetail.TotalPercentDiscount = item.DiscountPercent;
                    receiptDetail.PromotionCode = item.PromotionCode;
                    receiptDetail.PromotionName = item.PromotionName;
                    // When item-level promotions exist, the first one's code replaces
                    // PromotionCode and the name is cleared.
                    if (item.ItemPromotions != null && item.ItemPromotions.Count > 0)
                    {
                        receiptDetail.PromotionCode = item.ItemPromotions[0].PromotionCode;
                        receiptDetail.PromotionName = string.Empty;
                    }
                    receiptDetail.OrgPriceVND = item.OrgPriceVND;
                    receiptDetail.OrgPriceUSD = item.OrgPriceUSD;
                    receiptDetail.CostVND = item.CostVND;
                    receiptDetail.CostUSD = item.CostUSD;
                    receiptDetail.SalePriceVND = item.SellPriceVND;
                    receiptDetail.ChangePriceVND = item.SellPriceVND;

                    // Ratio of DiscountPrice to SellPriceVND, left at zero when the sell price is
                    // zero; for example, 90,000 over 100,000 gives 0.9.
                    decimal totalPercent = 0;
                    if (item.SellPriceVND != 0)
                    {
                        totalPercent = item.DiscountPrice / item.SellPriceVND;
                    }

                    // Ratio of sell price to original price in VND, left at zero when the original
                    // is zero; for example, 100,000 over 125,000 gives 0.8.
                    decimal percentChange = 0;
                    if (item.OrgPriceVND != 0)
                    {
                        percentChange = item.SellPriceVND / item.OrgPriceVND;
                    }
                    // When DiscountPrice differs from the original VND price, the USD change price
                    // is OrgPriceUSD scaled by percentChange, and the USD sale price is that
                    // scaled by totalPercent, each rounded to 2 places. For example, 5.00 USD with
                    // ratios 0.8 and 0.9 gives ChangePriceUSD 4.00 and SalePriceUSD 3.60.
                    if (item.DiscountPrice != item.OrgPriceVND)
                    {
                        receiptDetail.ChangePriceUSD = Math.Round((item.OrgPriceUSD * percentChange), 2);
                        receiptDetail.SalePriceUSD = Math.Round((receiptDetail.ChangePriceUSD * totalPercent), 2);
                    }
                    else
                    {
                        // With DiscountPrice equal to the original price, the USD change price is
                        // the original USD price. The sale price is scaled by totalPercent only
                        // when a discount was set above; otherwise it is the original USD price.
                        receiptDetail.ChangePriceUSD = item.OrgPriceUSD;
                        if (receiptDetail.Discount != 0)
                        {
                            receiptDetail.SalePriceUSD = Math.Round((receiptDetail.ChangePriceUSD * totalPercent), 2);
                        }
                        else
                        {
                            receiptDetail.SalePriceUSD = item.OrgPriceUSD;
                        }
                    }
                    Sale.PoS.PoSHelper.PaymentItem paymentItem;

                    // PaymentItems is keyed by the item's Sequence. RealPrice and the percent come
                    // from the payment calculation only when an entry exists and OrgPriceVND is
                    // positive; otherwise RealPrice keeps its default.
                    if (PaymentItems != null && PaymentItems.TryGetValue(item.Sequence, out paymentItem))
                    {
                        if (receiptDetail.OrgPriceVND > 0)
                        {
                            // chi tiet hoa don se co percent discount.
                            receiptDetail.RealPrice = paymentItem.DueAmount;
                            receiptDetail.TotalPercentDiscount = paymentItem.TotalPercentDiscount;
                        }
                    }
                    //BA
                    if (!string.IsNullOrEmpty(item.ListBA))
                    {
                        // BACode is set only from a non-empty ListBA, trimmed of surrounding
                        // whitespace.
                        receiptDetail.BACode = item.ListBA.Trim();
                    }
                    // i is the next array slot; it advances once per item, so the array is filled
                    // in the same order as ItemsSource.
                    receiptDetailVO[i] = receiptDetail;
                    i++;

                    // All voucher side effects below are skipped for refund receipts, judged by
                    // receiptVO.ReceiptStatus rather than the receiptStatus argument.
                    if (receiptVO.ReceiptStatus != SaleReceiptStatusEnum.REFUND)
                    {
                        // The prefix is matched anywhere in the SKU (Contains), and the resulting
                        // open free voucher takes its code from the item's Note.
                        if (item.SKU.Contains(Constants.PREFIX_FREE_VOUCHER))
                        {
                            VoucherGiftVO free_voucher = new VoucherGiftVO(receiptVO);
                            free_voucher.VoucherGiftCode = item.Note;
                            free_voucher.Status = Constants.VOUCHER_STATUS_OPEN;
                            free_voucher.IsStatus = true;
                            free_voucher.UpdateDate = receiptVO.CreateDate;
                            receiptVO.FreeVouchers.Add(free_voucher);
                        }
                        // For item types 4 and 5, vouchers already generated on the item are
                        // gathered into the receipt's generated-voucher array after the loop.
                        if (item.itemType == 4 || item.itemType == 5)
                        {
                            if (item.VoucherListGenerated != null && item.VoucherListGenerated.Count() > 0)
                            {
                                listVoucherGenerated.AddRange(item.VoucherListGenerated);
                            }
                        }
                        // For a type 1 SKU ending in "S", Note holds comma-separated serials, and
                        // each serial becomes an open voucher worth 1. For example, SKU "ABC12S"
                        // with Note "X1,X2" gives two vouchers with RefSKU "ABC12". Serials are
                        // not trimmed, so "X1, X2" yields " X2".
                        if (item.itemType == 1 && item.SKU.EndsWith("S"))
                        {
                            LogUtil.WriteLog(string.Format("Collect serial number {0} for service S {1}", item.Note, item.SKU), LogCategory.General, TraceEventType.Verbose);
                            var serialS = item.Note.Split(',');
                            var refSKUSAll = item.SKU.Substring(0, item.SKU.Length - 1);
                            foreach (var s in serialS)
                            {
                                VoucherGiftVO free_voucher = new VoucherGiftVO(receiptVO);
                                free_voucher.VoucherGiftCode = s;
                                free_voucher.Status = Constants.VOUCHER_STATUS_OPEN;
                                free_voucher.IsStatus = true;
                                free_voucher.AvailableValue = 1;
                                free_voucher.TotalValue = 1;                                
                                // On exchange receipts RefSKU is blank instead of the base SKU,
                                // while IsRefSKU is still set, so the blank value is carried.
                                if (receiptVO.ReceiptStatus == SaleReceiptStatusEnum.EXCHANGE)
                                {
                                    free_voucher.RefSKU = "";                                    
                                }
                                else
                                {
                                    free_voucher.RefSKU = refSKUSAll;                                    
                                }
                                free_voucher.IsRefSKU = true;
                                free_voucher.UpdateDate = receiptVO.CreateDate;
                                receiptVO.FreeVouchers.Add(free_voucher);
                            }
                        }
                        // Runs once per non-refund item, after that item's free vouchers have been
                        // added to receiptVO.
                        updateVoucherValidFromDate();
                        // Special-voucher and "T" service redemptions are recorded only when the
                        // receipt is not an exchange.
                        if (receiptVO.ReceiptStatus != SaleReceiptStatusEnum.EXCHANGE)
                        {
                            // A note of the form "SPECIAL:<serial>" yields a zero-amount voucher
                            // payment line and a redeem-status voucher for the text between the
                            // first and second colon. For example, "SPECIAL:V99" gives serial
                            // "V99".
                            if (item.Note != null && item.Note.StartsWith("SPECIAL"))
                            {
                                LogUtil.WriteLog("Create payment detail for voucher special", LogCategory.General, TraceEventType.Verbose);
                                var serial = item.Note.Split(':')[1];
                                var vpDetail = new PaymentDetailVO();
                                vpDetail.Amount = decimal.Zero;
                                vpDetail.PaymentTypeID = PaymentConstant.TYPE_VOUCHER;
                                vpDetail.VoucherGiftCode = serial;
                                vpDetail.RefSKU = item.SKU;
                                receiptVO.PaymentDetailSpecials.Add(vpDetail);


                                var vDetail = new VoucherGiftVO();
                                vDetail.VoucherGiftCode = serial;
                                vDetail.Status = Constants.VOUCHER_STATUS_REDEEM;
                                vDetail.IsStatus = true;
                                vDetail.UpdateDate = receiptVO.CreateDate;
                                receiptVO.SpecialVouchers.Add(vDetail);
                            }

                            //Neu la dv T thi lay danh sach serialnumber
                            if (item.itemType == 1 && item.SKU.EndsWith("T"))
                            {
                                // For a type 1 SKU ending in "T", each comma-separated serial in
                                // Note is redeemed. Each serial gets a zero-amount voucher payment
                                // line, plus a redeem-status voucher that carries the receipt's
                                // customer code, name and phone.
                                LogUtil.WriteLog(string.Format("Collect serial number {0} for service T {1}", item.Note, item.SKU), LogCategory.General, TraceEventType.Verbose);
                                LogUtil.WriteLog("Create payment detail for serial number use for this service", LogCategory.General, TraceEventType.Verbose);
                                var serials = item.Note.Split(',');
                                foreach (var s in serials)
                                {
                                    var vpDetail = new PaymentDetailVO();
                                    vpDetail.Amount = decimal.Zero;
                                    vpDetail.PaymentTypeID = PaymentConstant.TYPE_VOUCHER;
                                    vpDetail.VoucherGiftCode = s;
                                    vpDetail.RefSKU = item.SKU;
                                    receiptVO.PaymentDetailSpecials.Add(vpDetail);

                                    var spD = new VoucherGiftVO();
                                    spD.IsServiceT = true;
                                    spD.VoucherGiftCode = s;
                                    spD.Status = Constants.VOUCHER_STATUS_REDEEM;
                                    spD.IsStatus = true;
                                    spD.UpdateDate = receiptVO.CreateDate;
                                    spD.CustomerCode = receiptVO.CustomerCode;
                                    spD.IsCustomerCode = true;
                                    spD.CustomerName = receiptVO.CustomerInfo;
                                    spD.IsCustomerName = true;
                                    spD.CustomerPhone = receiptVO.CustomerPhone;
                                    spD.IsCustomerPhone = true;

                                    // The base SKU drops only the last character; for example,
                                    // "SVC10T" becomes "SVC10".
                                    string refSKUGroup = item.SKU.Substring(0, item.SKU.Length - 1);
                                    spD.RefSKU = refSKUGroup;
                                    spD.IsRefSKU = true;

                                    receiptVO.SpecialVouchers.Add(spD);
                                }
                            }
                        }
                    }
                }
                // These arrays are assigned only when something was collected, so an empty pass
                // leaves whatever receiptVO already held in GiftServiceCards and
                // VoucherGiftsGenerrated.
                if (listGiftVoucherService.Count > 0)
                    receiptVO.GiftServiceCards = listGiftVoucherService.ToArray();

                if (listVoucherGenerated.Count() > 0)
                    receiptVO.VoucherGiftsGenerrated = listVoucherGenerated.ToArray();
            }
            return receiptDetailVO;
        }

        /// <summary>
        /// Builds an open voucher for the current customer and store, valid from the receipt's
        /// creation date; receiptVO.CreateDate must have a value, since ValidFrom.Value is read.
        /// </summary>
        private VoucherGiftVO CreateGiftServiceByItem(ItemWrapper item)
        {
            var serverDate = PoSHelper.GetCurrentDateTime();
            var newVoucherGift = new VoucherGiftVO();
            newVoucherGift.CustomerCode = CustomerID;
            newVoucherGift.StoreCode = storeInfo.ID;
            newVoucherGift.Status = Constants.VOUCHER_STATUS_OPEN;
            newVoucherGift.UpdateDate = receiptVO.CreateDate;
            newVoucherGift.ValidFrom = receiptVO.CreateDate;
            // AddYears moves the date by one calendar year; a February 29 start ends on February
            // 28.
            newVoucherGift.ValidTo = newVoucherGift.ValidFrom.Value.AddYears(1);
            // A gift item's value is its original VND price, and a service card's value is its
            // quantity, with the card tied to the item's SKU. Any other type gets -1 for both
            // values and the voucher type.
            if (item.itemType == Constants.ITEM_GIFT)
            {
                newVoucherGift.TotalValue = item.OrgPriceVND;
                newVoucherGift.AvailableValue = item.OrgPriceVND;
                newVoucherGift.VoucherGiftType = Constants.COUPON_GIFT;
            }
            else if (item.itemType == Constants.ITEM_SERVICE_CARD)
            {
                newVoucherGift.TotalValue = item.Quantity;
                newVoucherGift.AvailableValue = item.Quantity;
                newVoucherGift.VoucherGiftType = Constants.COUPON_SERVICE;
                newVoucherGift.RefSKU = item.SKU;
            }
            else
            {
                newVoucherGift.TotalValue = -1;
                newVoucherGift.AvailableValue = -1;
                newVoucherGift.VoucherGiftType = -1;
            }
            return newVoucherGift;
        }
        #endregion

        #region promotion applied

        /// <summary>
        /// Sums the discount per promotion code across bill-level and item-level promotions into
        /// one dictionary. Bill discounts are computed on BillInfo.SubTotal and item discounts on
        /// the item's SellPriceVND, both through POSUtil.GetAmountDiscount.
        /// </summary>
        private Dictionary<string, decimal> GetPromotionDiscountAmount()
        {
            Dictionary<string, decimal> promotionDiscountAmounts = new Dictionary<string, decimal>();
            decimal discountAmount = 0;
            if (BillInfo.BillPromotions != null && BillInfo.BillPromotions.Any())
            {
                // The bill promotions are copied to extraInfoModel only when there are any.
                extraInfoModel.BillPromotions = BillInfo.BillPromotions;
                foreach (var promotion in BillInfo.BillPromotions)
                {
                    discountAmount = POSUtil.GetAmountDiscount(BillInfo.SubTotal, promotion.DiscountAmount, promotion.DiscountPercent);
                    // Repeated codes accumulate; for example, two bill promotions coded P1 worth
                    // 10,000 and 5,000 give P1 → 15,000.
                    if (promotionDiscountAmounts.ContainsKey(promotion.PromotionCode))
                    {
                        promotionDiscountAmounts[promotion.PromotionCode] += discountAmount;
                    }
                    else
                    {
                        promotionDiscountAmounts.Add(promotion.PromotionCode, discountAmount);
                    }
                }
            }
            // Item promotions go into the same dictionary, so a code used at both bill and item
            // level has one combined total.
            foreach (var wrapper in ItemsSource)
            {
                if (wrapper.ItemPromotions != null && wrapper.ItemPromotions.Any())
                {
                    foreach (var itemPromotion in wrapper.ItemPromotions)
                    {
                        discountAmount = POSUtil.GetAmountDiscount(wrapper.SellPriceVND, itemPromotion.DiscountAmount, itemPromotion.DiscountPercent);
                        if (promotionDiscountAmounts.ContainsKey(itemPromotion.PromotionCode))
                        {
                            promotionDiscountAmounts[itemPromotion.PromotionCode] += discountAmount;
                        }
                        else
                        {
                            promotionDiscountAmounts.Add(itemPromotion.PromotionCode, discountAmount);
                        }
                    }
                }
            }
            return promotionDiscountAmounts;
        }

        /// <summary>
        /// Returns null when ListPromotionApplied is null or empty. Otherwise it returns an array
        /// of the successful promotions plus an optional referral entry, which can be empty if none
        /// succeeded and no referral applies.
        /// </summary>
        private PromotionAplliedVO[] GetPromotionAppliedVO()
        {
            List<PromotionAplliedVO> promotionApplied = null;
            if (ListPromotionApplied != null && ListPromotionApplied.Any())
            {
                LogUtil.WriteLog("Get Promotion Applied", LogCategory.General, TraceEventType.Verbose);
                var promotionDiscountAmounts = GetPromotionDiscountAmount();

                promotionApplied = new List<PromotionAplliedVO>();
                foreach (var promotion in ListPromotionApplied)
                {
                    // Failed promotions are skipped, and a code with no computed discount keeps
                    // the VO's default DiscountAmount.
                    if (promotion.AppliedSuccess)
                    {
                        var promotionAppliedVO = new PromotionAplliedVO();
                        promotionAppliedVO.PromotionCode = promotion.Code;
                        promotionAppliedVO.CounterCode = storeInfo.ID;
                        promotionAppliedVO.CustomerCode = CustomerID;
                        if (promotionDiscountAmounts != null && promotionDiscountAmounts.ContainsKey(promotion.Code))
                        {
                            promotionAppliedVO.DiscountAmount = promotionDiscountAmounts[promotion.Code];
                        }
                        promotionAppliedVO.AppliedDate = receiptVO.CreateDate;
                        promotionAppliedVO.UpdateDate = receiptVO.CreateDate;

                        promotionApplied.Add(promotionAppliedVO);
                    }
                }

                // The referral entry's code is the text between the first and second '-' of the
                // first formula key; for example, key "REF-P01" gives "P01". It is credited to the
                // referring customer instead of CustomerID.
                if (!string.IsNullOrEmpty(ReferrelByCustomerID) && ListEarningPointFormular != null && ListEarningPointFormular.Count > 0)
                {
                    string promotionCode = ListEarningPointFormular.ElementAt(0).Key.Split('-')[1];
                    var promotionAppliedVO = new PromotionAplliedVO();
                    promotionAppliedVO.PromotionCode = promotionCode;
                    promotionAppliedVO.CounterCode = storeInfo.ID;
                    promotionAppliedVO.CustomerCode = ReferrelByCustomerID;
                    if (promotionDiscountAmounts != null && promotionDiscountAmounts.ContainsKey(promotionCode))
                    {
                        promotionAppliedVO.DiscountAmount = promotionDiscountAmounts[promotionCode];
                    }
                    promotionAppliedVO.AppliedDate = receiptVO.CreateDate;
                    promotionAppliedVO.UpdateDate = receiptVO.CreateDate;
                    if (promotionApplied == null)
                    {
                        promotionApplied = new List<PromotionAplliedVO>();
                    }
                    promotionApplied.Add(promotionAppliedVO);
                }

            }
            if (promotionApplied != null)
            {
                return promotionApplied.ToArray();
            }
            return null;
        }
        #endregion

        #region earning point

        /// <summary>
        /// For each membership at the store, builds a sale point entry for the customer, an
        /// optional referral entry for the referrer and an optional negative redeem entry, all in
        /// one list.
        /// </summary>
        private EarningPointHistoryVO[] GetEarningPointHistoryVO(decimal actualAmount)
        {
            EarningPointHistoryVO earningPointVO;
            LogUtil.WriteLog(string.Format("Get earning point history info with actualAmount = {0}", actualAmount), LogCategory.General, TraceEventType.Verbose);
            List<EarningPointHistoryVO> earningPointHs = new List<EarningPointHistoryVO>();
            decimal sumEarningPoint = 0;
            var memberships = membershipLocalService.GetMembershipByCounterCode(storeInfo.ID);
            if (memberships != null && memberships.Count() > 0)
            {
                receiptVO.MembershipHistorys = new List<MembershipHistoryVO>();
                foreach (var membership in memberships)
                {
                    earningPointVO = new EarningPointHistoryVO();
                    earningPointVO.StoreCode = receiptVO.StoreCode;
                    earningPointVO.CustomerCode = receiptVO.CustomerCode;
                    // Base points are the actual amount divided by the rule amount, or zero when
                    // the rule amount is zero; for example, 500,000 / 100,000 gives 5.
                    earningPointVO.PointValue = membership.PointRuleAmount == 0 ? decimal.Zero : actualAmount / (decimal?)membership.PointRuleAmount;

                    // Every earning value is combined with every applied method in enumeration
                    // order: Specific_Value adds the value and Sales_Value multiplies by it. For
                    // example, base 5 with value 2 and methods [Specific, Sales] gives (5+2)*2 =
                    // 14, so method order changes the result.
                    if (EarningPointValue != null)
                    {
                        extraInfoModel.EarningPointValue = EarningPointValue;
                        EarningPointValue.Values.Apply(
                            x =>
                            {
                                if (EarningAppliedMethod != null)
                                {
                                    extraInfoModel.EarningAppliedMethod = EarningAppliedMethod;

                                    EarningAppliedMethod.Values.Apply(y =>
                                        {
                                            if (y == EarningpointMethod.Specific_Value)
                                            {
                                                earningPointVO.PointValue += x;
                                            }
                                            else if (y == EarningpointMethod.Sales_Value)
                                            {
                                                earningPointVO.PointValue *= x;
                                            }
                                        });
                                }

                            });
                    }

                    //store
                    if (membership.PointRuleAmount != null && membership.PointRuleAmount > 0)
                    {
                        // The item formula bonus is added only when the rule amount is positive,
                        // since it divides each item price by that amount.
                        earningPointVO.PointValue += CountItemEaringPoint(membership.PointRuleAmount);
                    }
                    earningPointVO.EarningType = (sbyte)Constants.EP_TYPE_SALE;
                    earningPointVO.CreateDate = receiptVO.CreateDate;
                    earningPointVO.UpdateDate = receiptVO.CreateDate;

                    // sumEarningPoint is assigned this membership's total, not added to it; it
                    // feeds the redeem subtraction and the allow check. A zero total is not stored
                    // as an entry.
                    sumEarningPoint = earningPointVO.PointValue.Value;
                    if (earningPointVO.PointValue != 0)
                    {
                        earningPointHs.Add(earningPointVO);
                    }

                    //CSR
                    decimal referalEarningPoint = 0;
                    if (membership.PointRuleAmount != null && membership.PointRuleAmount > 0)
                    {
                        // Referral formulas are evaluated on base points (amount over rule
                        // amount), and an entry for the referring customer is added only when the
                        // result is positive.
                        if ((referalEarningPoint = CountReferalEarningPoint(actualAmount / (decimal)membership.PointRuleAmount)) > 0)
                        {
                            EarningPointHistoryVO csrEarningPointDetailVO = new EarningPointHistoryVO();
                            csrEarningPointDetailVO.StoreCode = receiptVO.StoreCode;
                            csrEarningPointDetailVO.PointValue = referalEarningPoint;
                            csrEarningPointDetailVO.CustomerCode = ReferrelByCustomerID;
                            csrEarningPointDetailVO.EarningType = (sbyte)Constants.EP_TYPE_SALE;
                            csrEarningPointDetailVO.CreateDate = receiptVO.CreateDate;
                            csrEarningPointDetailVO.UpdateDate = receiptVO.CreateDate;

                            if (csrEarningPointDetailVO.PointValue != 0)
                            {
                                earningPointHs.Add(csrEarningPointDetailVO);
                            }
                        }
                    }


                    //Check neu tinh diem theo cong thuc bat buoc (EarningPointBefore)
                    var redeemPointCount = CountAllTotalEarningPoint();


                    // A nonzero redeem count adds a redeem-type entry with the negated count and
                    // lowers the running total; for example, 14 earned and 4 redeemed leaves 10
                    // for the allow check.
                    if (redeemPointCount != 0)
                    {

                        var pointedEarningRedeem = new EarningPointHistoryVO();
                        // The redeem entry starts from a clone of the sale entry, and only its
                        // type and point value are then changed.
                        pointedEarningRedeem = earningPointVO.Clone();
                        pointedEarningRedeem.EarningType = (sbyte)Constants.EP_TYPE_REDEEM;
                        pointedEarningRedeem.PointValue = -redeemPointCount;
                        if (pointedEarningRedeem.PointValue != 0)
                        {
                            earningPointHs.Add(pointedEarningRedeem);
                        }

                        sumEarningPoint -= redeemPointCount;
                    }

                    // When the check fails, the whole list collected so far is emptied, so no
                    // point entries are returned.
                    if (!CheckAllowAddEarningPoint(sumEarningPoint, membership.MembershipCode))
                    {
                        earningPointHs.Clear();
                    }
                }

            }
            return earningPointHs.ToArray();
        }

        /// <summary>
        /// Returns true when the membership has levels and either the customer's latest history is
        /// active, or the points reach the lowest level's StarPoint. A membership with no levels
        /// returns false; for example, an inactive customer with 80 points against a StarPoint of
        /// 100 returns false.
        /// </summary>
        private bool CheckAllowAddEarningPoint(decimal pointValue, string membershipCode)
        {
            bool result = false;
            var membershipLevels = membershipLocalService.GetMembershipLevelByMemebershipCode(membershipCode);
            if (membershipLevels != null && membershipLevels.Count() > 0)
            {
                var latestMembershipHistory = membershipLocalService.GetMembershipHistoryByCustomerCode(receiptVO.CustomerCode);
                if (latestMembershipHistory != null && latestMembershipHistory.Status == Constants.STATUS_ACTIVE)
                {
                    result = true;
                }
                else
                {
                    var minMembership = membershipLocalService.GetMinMembershipLevelByMembershipCode(membershipCode);
                    if (minMembership != null)
                    {
                        if (pointValue >= minMembership.StarPoint)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums, over every expression of every item-earning rule on every cart item, the formula
        /// result minus the item's base points (SellPriceVND / PointRuleAmount). For example, a
        /// sell price of 200,000 and a rule of 100,000 give base 2; with "NCP*3", 6 - 2 = 4 is
        /// added. A null PointRuleAmount makes the base null, so nothing is added.
        /// </summary>
        public decimal CountItemEaringPoint(decimal? PointRuleAmount)
        {
            decimal totalItemEarningPoint = 0;

            if (ItemsSource != null)
            {
                ItemsSource.Apply(
                    x =>
                    {
                        if (x.ItemEarningPoints != null && x.ItemEarningPoints.Count > 0)
                        {
                            x.ItemEarningPoints.Apply(
                                item =>
                                {
                                    if (item.Expressions != null && item.Expressions.Count > 0)
                                    {
                                        item.Expressions.Apply(
                                            (e) =>
                                            {
                                                if (e != null && e.Length > 0)
                                                {
                                                    // A DataTable serves only as an expression evaluator
                                                    // through Compute.
                                                    var dt = new DataTable();
                                                    decimal? memberPoint = x.SellPriceVND / PointRuleAmount;
                                                    // The invariant culture writes '.' as the decimal
                                                    // separator, which the expression parser expects.
                                                    var formula = e.Replace("NCP", Convert.ToString(memberPoint, CultureInfo.InvariantCulture));
                                                    try
                                                    {
                                                        // DataTable.Compute returns an object. A numeric
                                                        // result is converted to decimal; an empty result is
                                                        // skipped, as is a formula that throws.
                                                        object computed = dt.Compute(formula, "");
                                                        decimal? itemPoint = computed == null || computed is DBNull ? (decimal?)null : Convert.ToDecimal(computed);
                                                        if (itemPoint.HasValue && memberPoint.HasValue)
                                                        {
                                                            // Only the difference is added, because the caller
                                                            // already counted the base points.
                                                            totalItemEarningPoint += itemPoint.Value - memberPoint.Value;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // A formula that fails to parse or compute is logged
                                                        // under "Promotion" and contributes nothing, while
                                                        // the other formulas still count.
                                                        Logger.Write(ex, "Promotion");
                                                    }
                                                }
                                            });
                                    }
                                });
                        }
                    });
            }
            return totalItemEarningPoint;
        }

        /// <summary>
        /// Sums the results of every referral formula, with "ECP" replaced by the passed amount. It
        /// returns 0 when there are no formulas or no referring customer. The formula is
        /// upper-cased first, so the placeholder matches in any letter case.
        /// </summary>
        public decimal CountReferalEarningPoint(decimal actualAmount)
        {
            decimal result = 0;
            if (ListEarningPointFormular != null && ListEarningPointFormular.Count > 0 && !string.IsNullOrEmpty(ReferrelByCustomerID))
            {
                // Copies the formula set and the referrer onto extraInfoModel on every call that
                // has data.
                extraInfoModel.ListEarningPointFormular = ListEarningPointFormular;
                extraInfoModel.ReferrelByCustomerID = ReferrelByCustomerID;
                ListEarningPointFormular.Apply(
                    x =>
                    {
                        var formula = x.Value.ToUpper().Replace("ECP", actualAmount.ToString(CultureInfo.InvariantCulture));
                        // The formula is wrapped as a product with 1.0; for example, "ECP/10" with
                        // an amount of 5 becomes "1.0*(5/10)".
                        formula = string.Format("1.0*({0})", formula);
                        try
                        {
                            var dt = new DataTable();
                            // Only a result boxed as decimal is kept; a result of any other type
                            // gives null through the as-cast and adds nothing.
                            decimal? X = dt.Compute(formula, "") as decimal?;
                            if (X.HasValue)
                            {
                                result += X.Value;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing formula is logged under "Promotion" and skipped, so the
                            // others still add to the result.
                            Logger.Write(ex, "Promotion");
                        }
                    });
            }

            return result;
        }
        #endregion
    }
}
