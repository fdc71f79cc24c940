/*
 * Builds the payment, voucher and membership records for the receipt being saved, and clones the
 * sale model for promotion preview. GetPaymentInfo wraps the bill total around the lines from
 * GetPaymentDetailInfo. Those lines merge the payment dialog's entries with receiptVO's special
 * payments, plus one fallback line for a return bill. GenerateMembershipHistory adds the receipt's
 * points to the customer's stored history, may move the customer up a level, and appends the
 * record to receiptVO. Every step reads receiptVO (CreateDate, CustomerCode, ReceiptStatus,
 * Total), so it must be filled before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using MivoLix.Views.Sale.Objects;
using Omu.ValueInjecter;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel
        : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        public Dictionary<string, string> ListEarningPointFormular { get; set; }

        /// <summary>
        /// Returns the sum of the EarningPointMinus values whose key also appears in
        /// AllowMinusEarningPoint, and 0 when either is null. As a side effect it copies both onto
        /// extraInfoModel. Example: EarningPointMinus {A:10, B:5} with only A allowed gives 10.
        /// </summary>
        private int CountAllTotalEarningPoint()
        {

            var total = 0;
            if (EarningPointMinus != null && AllowMinusEarningPoint != null)
            {
                extraInfoModel.EarningPointMinus = EarningPointMinus;
                extraInfoModel.AllowMinusEarningPoint = AllowMinusEarningPoint;
                var sum = from x in EarningPointMinus
                          join y in AllowMinusEarningPoint
                                 on x.Key equals y.Key
                          select new
                          {
                              x,
                              y,
                          };
                if (sum != null)
                {
                    total = sum.Sum(item => item.x.Value);
                }
            }

            return total;
        }

        public string ReferrelByCustomerID { get; set; }
        /// <summary>
        /// Generate membership history for each receipt, membership code always have a value
        /// </summary>
        /// <param name="totalPoint"></param>
        private void GenerateMembershipHistory(decimal totalPoint, string membershipCode, string membershipName)
        {
            // Points build up on one history record per customer code. The receipt's points are
            // added to that record, the level list is checked for a promotion, and the record is
            // queued on receiptVO.
            LogUtil.WriteLog(string.Format("Generate membership history with totalPoint = {0}, membershipCode = {1}, membershipName = {2}"
                , totalPoint, membershipCode, membershipName), default(LogCategory), TraceEventType.Verbose);

            // When the customer has no stored history, a new record starts with this receipt's
            // points, status 1, and both dates set to the receipt's creation date.
            var membershipHistory = membershipLocalService.GetMembershipHistoryByCustomerCode(receiptVO.CustomerCode);
            if (membershipHistory == null)
            {
                //totalPoint will be set
                membershipHistory = new MembershipHistoryVO();
                membershipHistory.CustomerCode = receiptVO.CustomerCode;
                membershipHistory.CreatedBy = "System";
                membershipHistory.Point = totalPoint;
                membershipHistory.Status = 1;
                membershipHistory.EffectedDate = receiptVO.CreateDate;
                membershipHistory.UpdateDate = receiptVO.CreateDate;
            }
            else
            {
                // Adds to the stored balance. Example: a stored 900 plus 150 from this receipt
                // gives 1050, which the level check below uses.
                membershipHistory.Point = membershipHistory.Point + totalPoint;
                membershipHistory.UpdateDate = receiptVO.CreateDate;
                membershipHistory.Status = 1;
            }

            var membershiplevel = membershipLocalService.GetMembershipLevelByMemebershipCode(membershipCode);

            //Try to up new level for customer
            if (membershiplevel != null && membershiplevel.Count() > 0)
            {
                // A null level code becomes empty so that the Equals calls below work when the
                // customer has no level yet.
                var currentLevel = membershipHistory.MembershipLevelCode == null ? string.Empty : membershipHistory.MembershipLevelCode;
                var tempPoints = membershipHistory.Point;
                // Levels are walked in the order the service returns them. The walk stops at the
                // customer's current level, so only levels listed before it can be reached. The
                // first level whose StarPoint is at or below the balance is taken. Example: [SVIP
                // 5000, VIP 1000, Silver 0], current Silver, 1050 points: SVIP fails, VIP matches,
                // and the result is VIP.
                foreach (var item in membershiplevel)
                {
                    if (item.LevelCode.Equals(currentLevel))
                    {
                        break;
                    }

                    if (tempPoints >= item.StarPoint)
                    {
                        //VIP and SVIP will have lablel
                        if ("VIP,SVIP".Contains(item.LevelCode))
                        {
                            // The alert helper is created on first use; it carries the new level
                            // name and the program name for display.
                            if (AlertHelperObj == null)
                                AlertHelperObj = new MivoLix.Views.Sale.PoS.PoSHelper.AlertHelper();
                            AlertHelperObj.MembershipLevel = item.LevelName;
                            AlertHelperObj.MembershipProgram = membershipName;
                        }
                        currentLevel = item.LevelCode;
                        LogUtil.WriteLog(string.Format("Customer with ID : {0} have a new level {1} in program {2}", CustomerID, item.LevelName, membershipName), default(LogCategory), TraceEventType.Verbose);
                        break;
                    }
                }

                // Level code and EffectedDate change only when the level changed, so EffectedDate
                // holds the date the current level began.
                if (!currentLevel.Equals(membershipHistory.MembershipLevelCode))
                {
                    membershipHistory.MembershipLevelCode = currentLevel;
                    membershipHistory.EffectedDate = receiptVO.CreateDate;
                }

                // The record is added to the receipt only when the program has at least one level.
                // Otherwise the points added above do not reach receiptVO.
                receiptVO.MembershipHistorys.Add(membershipHistory);
            }
        }

        /// <summary>
        /// Get payment info from input value in payment dialog
        /// </summary>
        /// <returns>Payment VO with payment details are included</returns>
        private PaymentVO GetPaymentInfo()
        {
            LogUtil.WriteLog(string.Format("Get payment info"), default(LogCategory), TraceEventType.Verbose);

            // Amount is the bill total, not the sum of the detail lines built below.
            return new PaymentVO()
            {
                Amount = BillInfo.Total,
                PaymentForCode = string.Empty,
                PaymentDate = receiptVO.CreateDate,
                UpdateDate = receiptVO.CreateDate,
                PaymentDetails = GetPaymentDetailInfo()
            };
        }

        /// <summary>
        /// Get payment detail from list payment detail from dialog and Day table
        /// and total of wallet card customer if any of those
        /// </summary>
        /// <returns>Array of payment detail</returns>
        private PaymentDetailVO[] GetPaymentDetailInfo()
        {
            // The method returns null, not an empty array, when no line is produced.
            PaymentDetailVO[] paymentDetailArr = null;
            List<PaymentDetailVO> listPaymentDetail = new List<PaymentDetailVO>();
            decimal totalPayment;
            totalPayment = 0;
            if (PaymentList != null && PaymentList.Count > 0)
            {
                LogUtil.WriteLog(string.Format("Get payment detail info"), default(LogCategory), TraceEventType.Verbose);
                // Each dialog entry becomes a new detail line carrying its amount, payment type,
                // description, voucher code and referenced SKU.
                foreach (var item in PaymentList)
                {
                    PaymentDetailVO paymentDetailInfo = new PaymentDetailVO();
                    paymentDetailInfo.Amount = item.Amount;
                    paymentDetailInfo.PaymentTypeID = item.PaymentTypeID;
                    paymentDetailInfo.PaymentDetail = item.Description;
                    paymentDetailInfo.VoucherGiftCode = item.VoucherGiftCode;
                    paymentDetailInfo.RefSKU = item.RefSku;
                    totalPayment += item.Amount;

                    listPaymentDetail.Add(paymentDetailInfo);
                }
            }

            // When ReceiptStatus is 2, only the dialog lines are used; the special payments and
            // the return-bill fallback are skipped.
            if (receiptVO.ReceiptStatus != 2)
            {
                //Add Specials Payments
                if (receiptVO.PaymentDetailSpecials != null && receiptVO.PaymentDetailSpecials.Count > 0)
                {
                    LogUtil.WriteLog(string.Format("Get specials payment detail"), default(LogCategory), TraceEventType.Verbose);
                    foreach (PaymentDetailVO item in receiptVO.PaymentDetailSpecials)
                    {
                        totalPayment += item.Amount;
                        // Special payment items are added as they are, not rebuilt like the dialog
                        // lines.
                        listPaymentDetail.Add(item);
                    }
                }

                //Check return bill
                if (receiptVO.Total < 0 && listPaymentDetail.Count == 0)
                {
                    PaymentDetailVO paymentDetailInfo = new PaymentDetailVO();
                    paymentDetailInfo.Amount = receiptVO.Total;
                    paymentDetailInfo.PaymentTypeID = 1;
                    paymentDetailInfo.PaymentDetail = "";
                    listPaymentDetail.Add(paymentDetailInfo);
                }
            }

            if (listPaymentDetail.Count() > 0)
            {
                paymentDetailArr = listPaymentDetail.ToArray();
            }

            return paymentDetailArr;
        }

        /// <summary>
        /// Get voucher gift info from Day table
        /// </summary>
        /// <returns>Array of voucher gift</returns>
        private VoucherGiftVO[] GetVoucherGiftInfo()
        {
            // Maps each VoucherList entry, in order, to a new VoucherGiftVO. The result is null
            // when the list is null or empty.
            VoucherGiftVO[] voucherGiftInfoArr = null;
            if (VoucherList != null && VoucherList.Count > 0)
            {
                LogUtil.WriteLog(string.Format("Get voucher gift info update"), default(LogCategory), TraceEventType.Verbose);
                // The array is sized from Count and filled by a running index, so its order
                // matches VoucherList.
                voucherGiftInfoArr = new VoucherGiftVO[VoucherList.Count];
                int i = 0;
                foreach (var item in VoucherList)
                {
                    VoucherGiftVO voucherGiftInfo = new VoucherGiftVO();
                    voucherGiftInfo.VoucherID = item.voucher_gift_id;
                    voucherGiftInfo.VoucherGiftCode = item.voucher_gift_code;
                    voucherGiftInfo.VoucherGiftName = item.voucher_gift_name;
                    voucherGiftInfo.VoucherGiftType = item.voucher_gift_type;
                    voucherGiftInfo.StoreCode = item.store_code;
                    voucherGiftInfo.CustomerCode = item.customer_code;
                    voucherGiftInfo.CustomerName = item.customer_name;
                    voucherGiftInfo.CustomerPhone = item.customer_phone;

                    // Nullable source fields are copied only when they hold a value; otherwise the
                    // VO keeps its own default.
                    if (item.voucher_type.HasValue)
                    {
                        voucherGiftInfo.VoucherType = item.voucher_type.Value;
                    }
                    if (item.voucher_value.HasValue)
                    {
                        voucherGiftInfo.VoucherValue = item.voucher_value.Value;
                    }
                    voucherGiftInfo.TotalValue = item.total_value;
                    voucherGiftInfo.AvailableValue = item.available_value;
                    voucherGiftInfo.Status = item.status;
                    voucherGiftInfo.RefSKU = item.ref_sku;
                    voucherGiftInfo.Note = item.note;
                    voucherGiftInfo.CreateBy = item.created_by;
                    if (item.valid_from.HasValue)
                    {
                        voucherGiftInfo.ValidFrom = item.valid_from.Value;
                    }
                    if (item.valid_to.HasValue)
                    {
                        voucherGiftInfo.ValidTo = item.valid_to.Value;
                    }
                    // UpdateDate is stamped with the receipt's creation date rather than the
                    // voucher's own date.
                    voucherGiftInfo.UpdateDate = receiptVO.CreateDate;
                    voucherGiftInfo.DeleteFlag = item.delete_flag;
                    voucherGiftInfoArr[i] = voucherGiftInfo;
                    i++;
                }
            }
            return voucherGiftInfoArr;
        }

        #region [ Properties ]

        public bool DoNotAppliedEarningPoint { get; set; }

        /// <summary>
        /// Use to track time for each step
        /// </summary>
        public Stopwatch stopWatch { get; set; }

        /// <summary>
        /// The setter always raises the change notification, even when the value is unchanged, so
        /// bound controls refresh.
        /// </summary>
        public bool EnableF12
        {
            get
            {
                return _enableF12;
            }
            set
            {
                _enableF12 = value;
                NotifyOfPropertyChange(() => EnableF12);
            }
        }

        #region Properties for Promotion

        /// <summary>
        /// Sub total dictionary key is sale type add on, it may be order sale type or product sale type
        /// A = order Type, B = product Type
        /// key is promotion code and value is subtotal
        /// </summary>
        public Dictionary<string, decimal> PromotionOrderSubTotalCollection { get; set; }
        public Dictionary<string, decimal> PromotionOrderSubTotalOriginCollection { get; set; }
        /// <summary>
        /// Key is promotion code and value is FG sub total
        /// </summary>
        public Dictionary<string, decimal> PromotionFriendGetFriendCollection { get; set; }

        private IPromotionPreview PromotionPreview { get; set; }

        /// <summary>
        /// Returns the preview held in the private PromotionPreview property.
        /// </summary>
        public IPromotionPreview GetPreviewModel()
        {
            return PromotionPreview;
        }

        /// <summary>
        /// Get a clone of <seealso cref=">AddSalesReceiptModel"</seealso> for promotion preview
        /// </summary>
        /// <returns></returns>
        public ISaleModel Clone()
        {
            // The clone is a separate model built with the false constructor flag. Collections are
            // copied into new instances so preview calculations can change the clone without
            // touching this model.
            var cloneModel = new AddSalesReceiptModel(false);

            // Each dictionary is copied only when it is non-null and non-empty; otherwise the
            // clone keeps whatever the constructor set.
            if (EarningPointMinus != null && EarningPointMinus.Any())
            {
                cloneModel.EarningPointMinus = new Dictionary<string, int>(EarningPointMinus);
            }

            cloneModel.CustomerID = CustomerID;
            // The level info object is shared by reference, not copied.
            cloneModel.customerMembershipLevelInfo = customerMembershipLevelInfo;
            if (PromotionOrderSubTotalCollection != null && PromotionOrderSubTotalCollection.Any())
            {
                cloneModel.PromotionOrderSubTotalCollection = new Dictionary<string, decimal>(PromotionOrderSubTotalCollection);
            }
            if (PromotionOrderSubTotalOriginCollection != null && PromotionOrderSubTotalOriginCollection.Any())
            {
                cloneModel.PromotionOrderSubTotalOriginCollection = new Dictionary<string, decimal>(PromotionOrderSubTotalOriginCollection);
            }
            if (PromotionFriendGetFriendCollection != null && PromotionFriendGetFriendCollection.Any())
            {
                cloneModel.PromotionFriendGetFriendCollection = new Dictionary<string, decimal>(PromotionFriendGetFriendCollection);
            }

            cloneModel.ReferrelByCustomerID = this.ReferrelByCustomerID;

            // Each item is copied property by property with InjectFrom. Its discounts are then
            // reset to 0 so the preview starts from undiscounted lines.
            cloneModel.ItemsSource = new BindableCollection<ItemWrapper>();
            if (ItemsSource != null)
            {
                for (int i = 0; i < ItemsSource.Count; i++)
                {
                    var item = ItemsSource.ElementAt(i);
                    var cloneItem = new ItemWrapper();
                    cloneItem.InjectFrom(item);

                    cloneItem.DiscountAmount = 0;
                    cloneItem.DiscountPercent = 0;

                    // The promotion and earning-point lists are rebuilt with a copy of each entry,
                    // so changing an entry in the clone leaves the original item's entries
                    // untouched.
                    cloneItem.ItemPromotions = new List<ItemPromotion>();
                    if (item.ItemPromotions != null)
                    {
                        foreach (var itemPromotion in item.ItemPromotions)
                        {
                            var cloneItemPromotion = new ItemPromotion();
                            cloneItemPromotion.InjectFrom(itemPromotion);
                            cloneItem.ItemPromotions.Add(cloneItemPromotion);
                        }
                    }

                    cloneItem.ItemEarningPoints = new List<ItemEarningPoint>();
                    if (item.ItemEarningPoints != null)
                    {
                        foreach (var itemEarningPoint in item.ItemEarningPoints)
                        {
                            var clientItemEarningPoint = new ItemEarningPoint();
                            clientItemEarningPoint.InjectFrom(itemEarningPoint);
                            cloneItem.ItemEarningPoints.Add(clientItemEarningPoint);
                        }
                    }

                    cloneModel.ItemsSource.Add(cloneItem);
                }
            }

            // Only BillPromotions is carried into the new BillTotal. The list is new, but its
            // elements are the same objects as in this model.
            cloneModel.BillInfo = new BillTotal();
            if (BillInfo != null && BillInfo.BillPromotions != null)
            {
                cloneModel.BillInfo.BillPromotions = new List<BillPromotion>(BillInfo.BillPromotions.ToList());
            }

            // ListPromotionApplied must be non-null here, because Enumerable.ToList throws on a
            // null source.
            cloneModel.ListPromotionApplied = new BindableCollection<PromotionAppliedWrapper>(ListPromotionApplied.ToList());

            // Clone bill promotion
            if (cloneModel.BillInfo.BillPromotions != null)
            {
                cloneModel.BillInfo.BillPromotions.InjectFrom(BillInfo.BillPromotions);
            }
            return cloneModel;
        }

        #endregion

        public string NotifyMessage { get; set; }

        public string BillNote { get; set; }
        #endregion

        /// <summary>
        /// The explicit interface member forwards to the base class IsBusy in both directions.
        /// </summary>
        Visibility ISaleModel.IsBusy
        {
            get
            {
                return base.IsBusy;
            }
            set
            {
                base.IsBusy = value;
            }
        }

        /// <summary>
        /// Rebuilds PaymentItems from scratch for a manual return bill. It adds one entry per item
        /// with a nonzero amount, keyed by Sequence. A repeated Sequence would make Dictionary.Add
        /// throw.
        /// </summary>
        private void GenerateDueAmountForManualReturnBill()
        {
            PaymentItems = new Dictionary<long, MivoLix.Views.Sale.PoS.PoSHelper.PaymentItem>();
            foreach (var item in ItemsSource)
            {
                if (item.Amount != 0)
                {
                    MivoLix.Views.Sale.PoS.PoSHelper.PaymentItem paymentItem = new MivoLix.Views.Sale.PoS.PoSHelper.PaymentItem(item);
                    PaymentItems.Add(item.Sequence, paymentItem);
                }
            }
            // The bill discount becomes one rate applied to every entry. Example: a discount of 50
            // on a subtotal of 500 sets DiscountOnBill to 0.1. SubTotal must be nonzero whenever
            // DiscountAmount is positive.
            if (DiscountAmount > 0)
            {
                var sequences = PaymentItems.Keys.ToArray();
                var discountAmountRate = DiscountAmount / SubTotal;
                foreach (var sequence in sequences)
                {
                    PaymentItems[sequence].DiscountOnBill = discountAmountRate;
                }
            }
        }
    }
}
