/*
 * Loads a stored receipt back onto the sale screen, either as a negated return or as a clone, and
 * builds the receipt object that is saved locally and queued for upload. ReturnBill and CloneBill
 * both pass the stored lines through AddReceiptToScreen, which rebuilds items, customer, discounts
 * and the JSON promotion and extra-info fields, then calls ParseExtraInfo and UpdateBill.
 * GetReceiptInfo turns the screen state into receiptVO; for returns it reloads the stored receipt
 * named by oldReceiptNumber, so that field must be set before it runs. The fields receiptVO,
 * extraInfoModel, isCloneReceipt and CurrentDateTime carry state from loading to saving.
 * ChangeMode switches between item sale and gift card sale and resets the screen.
 */
#pragma warning disable 1591

namespace MivoLix.Views
{
    using BriviRen.ServicesInterface.Promotion;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Newtonsoft.Json;
    using BriviRen.Common.PoS;
    using BriviRen.WSProxy.WcfSaleService;
    using BriviRen.Framework;

    using BriviRen.WSProxy.WcfInventoryService;

    using ItemPromotion = BriviRen.Common.PoS.ItemPromotion;

    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.DBEntity;
    using BriviRen.ServicesInterface.MDITab;
    using BriviRen.Services.PromotionServices;

    using BriviRen.Services.LocalService;
    using BriviRen.Services.LocalService.Models;


    using MivoLix.Views.Common;

    using BriviRen.Common.Utils;
    using Sale.Objects;

    using BriviRen.Common;
    using BriviRen.UserCtrls.AutoComplete;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System.ServiceModel;
    using Caliburn.Micro;


    public partial class AddSalesReceiptModel : MDITabViewBase<BriviRen.Services.SaleServices.ISSMSaleService>, ISaleModel
    {
        /// <summary>
        /// Turns a stored receipt into a return bill in this order: it loads the lines with negated
        /// quantities and copies the payments. It then builds and saves the return receipt locally
        /// and queues it for upload. Next it credits rewards from the customer's purchasing
        /// history, optionally lowers the membership level and clears the screen. Any exception
        /// goes to the "POS" exception policy and is rethrown to the caller.
        /// </summary>
        public void ReturnBill(string receiptNumber)
        {
            try
            {
                // Holds the receipt number of the first purchasing-history entry, which is passed
                // on to addRewardAfterBuying.
                string custCode = "";

                LogUtil.WriteLog(string.Format("Return bill : {0}", receiptNumber), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                // GetReceiptInfo reads this field in its return branch to reload the stored
                // receipt and to name the new one, so it must be set before that call.
                this.oldReceiptNumber = receiptNumber;

                //get bill by receipt number
                ReceiptVO[] receiptsList = saleLocalService.GetReceiptByReceiptNumber(this.oldReceiptNumber);
                // load receipt to screen
                AddReceiptToScreen(receiptsList, Constants.SR_STATUS_RETURN_BILL);
                //update payment param
                this.UpdatePaymentParam(oldReceiptNumber);

                saleReceiptVO receipt = null;

                //get rescipt vo
                this.GetReceiptInfo(Constants.SR_STATUS_RETURN_BILL);

                //save sale receipt to local database
                saleLocalService.AddSaleReceipt(this.receiptVO, Constants.SR_STATUS_RETURN_BILL);

                //parse sale receipt
                receipt = saleLocalService.ConvertToSRWSVO(this.receiptVO);
                // Builds a day/month/year hour:minute:second string with every part zero-padded,
                // so a day of 5 becomes "05", a one-digit hour gets two digits and the year is
                // padded to four.
                receipt.sCreateDate = string.Format("{0}/{1}/{2} {3}:{4}:{5}",
                    receipt.createDate.Day.ToString("D2"), receipt.createDate.Month.ToString("D2"),
                    receipt.createDate.Year.ToString("D4"), receipt.createDate.Hour.ToString("D2"),
                    receipt.createDate.Minute.ToString("D2"), receipt.createDate.Second.ToString("D2"));

                //add receipt to sync upload service
                var syncService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>();
                // Only the converted web-service object goes to the sync upload queue; the local
                // copy was saved with the return status just above.
                syncService.AddSalesReceipt(receipt);


                // Searches the customer's purchasing history with the customer code from the
                // converted receipt and operator set to 1.
                var updateParams = new BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO();
                updateParams.customerCode = receipt.customerCode;
                updateParams.@operator = 1;
                List<BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO> previousShopping = saleLocalService.SearchPurchasingHistory(updateParams);

                // Only the first history entry is used; with no history, or a null result, no
                // reward is added.
                if (previousShopping != null && previousShopping.Count > 0)
                {
                    custCode = previousShopping.FirstOrDefault().receiptNumber;
                    DateTime receiptDate = previousShopping.FirstOrDefault().createDate;
                    this.addRewardAfterBuying(receipt.customerCode, custCode, receiptDate);
                }

                // Both branches show the same confirmation and change nothing unless the user
                // answers Yes. ResetLevel deletes the membership history, while a DownLevelInfo
                // with exactly two entries moves the level from entry 0 to entry 1. Each change is
                // applied locally first and then queued through the sync service.
                if (this.receiptVO.ResetLevel)
                {
                    if (DialogHelper.ShowQuestionMessage(string.Format(LanguageResource.GetLanguage("DownLevelMessageContent"), this.receiptVO.CustomerCode, this.receiptVO.CustomerInfo), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        membershipLocalService.DeleteMembershipHistory(this.receiptVO.CustomerCode);
                        syncService.DeleteMembershipHistory(this.receiptVO.CustomerCode);
                    }
                }
                else if (this.receiptVO.DownLevelInfo != null && this.receiptVO.DownLevelInfo.Count() == 2)
                {
                    LogUtil.WriteLog(string.Format("Down level customer {0} to {1}", this.receiptVO.CustomerCode, this.receiptVO.DownLevelInfo[1]), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    if (DialogHelper.ShowQuestionMessage(string.Format(LanguageResource.GetLanguage("DownLevelMessageContent"), this.receiptVO.CustomerCode, this.receiptVO.CustomerInfo), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // Entries 0 and 1 are passed as stored; the log line above reports entry 1
                        // as the level the customer is moved to.
                        membershipLocalService.UpdateMembershipLevel(this.receiptVO.DownLevelInfo[0], this.receiptVO.DownLevelInfo[1]);
                        syncService.UpdateCustomerMembershipLevel(this.receiptVO.DownLevelInfo[0], this.receiptVO.DownLevelInfo[1]);
                    }
                }

                //clear screen
                Clear_Receipt(true);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
                throw ex;
            }
        }

        /// <summary>
        /// Loads the payment lines stored with a receipt into PaymentList, so the return bill
        /// records the same tenders, amounts and vouchers as the bill it returns. A receipt with no
        /// stored payment leaves the list empty.
        /// </summary>
        private void UpdatePaymentParam(string receiptNumber)
        {
            // The collection is created on first use so the Clear and Add calls below never meet
            // null.
            if (PaymentList == null)
            {
                PaymentList = new BindableCollection<PaymentParam>();
            }
            // Clearing first keeps tenders from a previously loaded bill out of the return.
            PaymentList.Clear();

            var payment = saleLocalService.GetPaymentListByReceiptNo(receiptNumber);
            // With no stored payment, or no detail lines, the method returns and leaves the list
            // empty.
            if (payment == null || payment.PaymentDetails == null)
            {
                return;
            }

            foreach (var detail in payment.PaymentDetails)
            {
                // The stored PaymentDetail text fills both the Note and the Description of each
                // line.
                PaymentList.Add(new PaymentParam
                {
                    PaymentTypeID = detail.PaymentTypeID,
                    Amount = detail.Amount,
                    VoucherGiftCode = detail.VoucherGiftCode,
                    RefSku = detail.RefSKU,
                    Note = detail.PaymentDetail,
                    Description = detail.PaymentDetail
                });
            }
        }

        /// <summary>
        /// Clone current bill
        /// </summary>
        public void CloneBill(string receiptNumber)
        {
            // Loads a stored receipt as a new sale, with its original quantities and its original
            // creation time. Exceptions go to the "POS" policy and are rethrown.
            try
            {
                // Customer and item autocomplete are turned off while the stored bill fills the
                // fields. They are turned back on only after the availability properties have been
                // refreshed.
                CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                CallSetAutoCompleteStatus(AutoCompleteType.ItemID, false);
                //Get receipt by receipt number
                LogUtil.WriteLog(string.Format("Clone bill : {0}", receiptNumber), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                // An empty result makes AddReceiptToScreen throw at its First() call, before the
                // indexer below is reached.
                ReceiptVO[] receiptsList = saleLocalService.GetReceiptByReceiptNumber(receiptNumber);
                // Sale status keeps the stored quantities positive, unlike the return path.
                AddReceiptToScreen(receiptsList, Constants.SR_STATUS_SALE); //0
                // GetReceiptInfo checks this flag to stamp the saved receipt with CurrentDateTime
                // instead of the current time.
                isCloneReceipt = true;
                // The first line's creation time is used for the whole bill.
                this.CurrentDateTime = receiptsList[0].CreatedDate;

                // check when clone the bill in day
                LogUtil.WriteLog("Check date time of bill clone", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                DateTime currentDate = DateTime.Now;
                // isCloneInDay is set only when both the day and the month match today's; this
                // method only ever sets it to true.
                if (currentDate.Day == this.CurrentDateTime.Day)
                {
                    if (currentDate.Month == this.CurrentDateTime.Month)
                    {
                        this.isCloneInDay = true;
                    }
                }

                // Raises change notifications so bound controls re-read these availability
                // properties after the clone state changed.
                this.NotifyOfPropertyChange(() => CanRunPromotionManual);
                this.NotifyOfPropertyChange(() => CanViewPromotion);
                this.NotifyOfPropertyChange(() => CanViewReward);
                this.NotifyOfPropertyChange(() => CanHoldReceipt);

                CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                CallSetAutoCompleteStatus(AutoCompleteType.ItemID, true);

                // DoActivate is marshalled to the UI thread through Caliburn.Micro's Execute.
                Execute.OnUIThread(() => DoActivate());
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
                throw ex;
            }
        }

        /// <summary>
        /// Decides whether a clone may replace what is on screen. It returns false only when a bill
        /// is already open and the dialog result is neither hold nor void; choosing hold first
        /// saves the open bill with hold status. It then calls ChangeMode when
        /// ValidateUtils.CheckBoolean returns false for the requested receipt type and
        /// ModeSaleGiftCard.
        /// </summary>
        public bool CheckExistBillWhenCloneBill(int receiptType)
        {
            bool result = true;
            // True only when the caller's receipt type equals ReceiptType.Product.
            bool isSaleProduct = receiptType == (int)Sale.Objects.ReceiptType.Product ? true : false;
            // check current sale receipt screen
            LogUtil.WriteLog("Check sale receipt screen before clone bill", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
            if (this.checkExistBill())
            {
                // Show popup if exist bill --> to confirm going to hold
                Execute.OnUIThread(() => DoActivate());
                // The dialog model is built with 1 when IsSellProduct is true and with 2
                // otherwise.
                MivoLix.Views.Sale.PoS.ConfirmGiftCardDlgModel conff;
                if (this.IsSellProduct)
                {
                    conff = new Sale.PoS.ConfirmGiftCardDlgModel(1);
                }
                else
                {
                    conff = new Sale.PoS.ConfirmGiftCardDlgModel(2);
                }

                // The main view is reached through dynamic, so Open_ConfirmSellGiftCard is
                // resolved at run time; IsHold and IsVoid are then read from the same dialog
                // model.
                Execute.OnUIThread(() => ((dynamic)this.MainView).Open_ConfirmSellGiftCard(conff));

                //check result
                if (conff.IsHold)
                {
                    //get info for hold bill
                    this.GetReceiptInfo(Constants.SR_STATUS_HOLD);

                    //save sale receipt to local database
                    saleLocalService.AddSaleReceipt(this.receiptVO, Constants.SR_STATUS_HOLD);
                }
                else if (!conff.IsVoid)
                {
                    // Neither hold nor void returns false at once, so the mode check below is
                    // skipped.
                    result = false;
                    return result;
                }
            }

            // When this returns false, ChangeMode runs, and that also clears the receipt.
            if (!BriviRen.Common.Utils.ValidateUtils.CheckBoolean(isSaleProduct, ModeSaleGiftCard))
            {
                this.ChangeMode();
            }

            return result;
        }

        /// <summary>
        /// Clears the receipt, optionally keeping the customer info, and then toggles the mode.
        /// When ModeSaleGiftCard is true it becomes false, ModeSaleItem becomes true and
        /// IsSellProduct becomes false; otherwise the three values are set the opposite way. The
        /// tab title and icon are chosen in the same branch.
        /// </summary>
        public void ChangeMode(bool isHoldCustomerInfo = false)
        {
            this.Clear_Receipt(true, isHoldCustomerInfo);
            string vnName = string.Empty;
            if (this.ModeSaleGiftCard)
            {
                // The RE_ title variant is used when Re_AddSaleReceipt is Collapsed, which is how
                // re-add mode is marked elsewhere in this class.
                if (this.Re_AddSaleReceipt == Visibility.Collapsed) 
                {
                    vnName = LanguageResource.RE_SALE_GIFT_SERVICE;
                }
                else
                {
                    vnName = LanguageResource.SALE_GIFT_SERVICE;
                }
                this.DisplayName = vnName;
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_gift_card.png";

                this.ModeSaleGiftCard = false;
                this.ModeSaleItem = true;
                this.IsSellProduct = false;
            }
            else
            {
                if (this.Re_AddSaleReceipt == Visibility.Collapsed)
                {
                    vnName = LanguageResource.RE_ADD_SALE_RECEIPT;
                }
                else {
                    vnName = LanguageResource.ADD_SALE_RECEIPT;
                }
                this.DisplayName = vnName;
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_create.png";

                this.ModeSaleGiftCard = true;
                this.ModeSaleItem = false;
                this.IsSellProduct = true;
            }

            this.NotifyOfPropertyChange();
        }

        /// <summary>
        /// Lowers available_value by value, sets status to VOUCHER_STATUS_OPEN and sets ref_sku to
        /// an empty string on the row with the given voucher code. For example, an available 500000
        /// with a value of 200000 leaves 300000. The {0} to {3} markers are passed to
        /// ExecuteSqlCommand as parameters, and the returned string is the SQL text without values.
        /// </summary>
        private static string RevertVoucherGift(BriviRen.DBEntity.RmsEntities entity, PaymentParam param, decimal value)
        {
            string sql = @"UPDATE voucher_gift_tbl SET available_value = available_value - {0}, status = {1}, ref_sku = {2} ";
            sql += " WHERE voucher_gift_code={3}";

            entity.Database.ExecuteSqlCommand(sql, value, Constants.VOUCHER_STATUS_OPEN, string.Empty, param.VoucherGiftCode);

            return sql;
        }

        /// <summary>
        /// Rebuilds the screen from stored receipt lines. Each line becomes an item with prices,
        /// notes, promotion and discount; the first line then supplies the customer, bill discount,
        /// applied promotions and extra info before UpdateBill is called. The type
        /// SR_STATUS_RETURN_BILL negates quantities and sets the return inventory, and any other
        /// type keeps the quantities.
        /// </summary>
        private void AddReceiptToScreen(ReceiptVO[] receiptList, int type)
        {
            // Clearing first removes the previous bill so the loaded lines are not appended to it.
            Clear_Receipt(true);

            // ItemsSource is created on first use so Clear and the adds below have a collection to
            // work on.
            if (null == this.ItemsSource)
                this.ItemsSource = new BindableCollection<ItemWrapper>();

            this.ItemsSource.Clear();

            foreach (ReceiptVO item in receiptList)
            {
                //Set item info
                ItemWrapper wrapperItem = this.GetItemInfo(item.Sku, item.StoreCode);
                // The wrapper is added before the stored price, notes, quantity and discount are
                // written to it below.
                this.SelectedItem = this.AddItemsSource(wrapperItem, MainWindowModel.SearchItemCondition.Search_Normal_Item);
                //set org price and sell price
                wrapperItem.OrgPriceVND = item.OriginalPrice;
                // For SKUs containing the free-voucher prefix, the item name is taken from the
                // receipt instead of the item lookup.
                if (item.Sku.Contains(BriviRen.Framework.Constants.PREFIX_FREE_VOUCHER))
                {
                    wrapperItem.ItemName = item.ItemName;
                }

                //Add reason

                wrapperItem.Store = item.StoreCode;
                // Voucher-money and gift items get no item Note, while Reason takes the stored
                // notes for every line.
                if (wrapperItem.itemType != Constants.ITEM_VOUCHER_MONEY && wrapperItem.itemType != Constants.ITEM_GIFT)
                    wrapperItem.Note = item.Notes;

                wrapperItem.Reason = item.Notes;

                //add notes
                this.Note = item.BillNotes;

                // A non-empty promotion code is kept with its name and a type looked up from the
                // local promotion service, and the item is marked as having a promotion.
                if (item.PromotionCode != null && item.PromotionCode.Length > 0)
                {
                    int promotionType = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IPromotionLocalService>().GetPromotionTypeByCode(item.PromotionCode);
                    wrapperItem.PromotionCode = item.PromotionCode;
                    wrapperItem.PromotionName = item.PromotionName;
                    wrapperItem.PromotionType = promotionType;
                    wrapperItem.hasPromotion = true;
                }

                if (Constants.SR_STATUS_RETURN_BILL == type)
                {
                    wrapperItem.ReturnInventory = wrapperItem.Store;
                    // On a return a stored quantity of 2 becomes -2, and the item's own store
                    // becomes its return inventory.
                    wrapperItem.Quantity = item.Qty * -1;
                }
                else
                {
                    wrapperItem.Quantity = item.Qty;
                }

                // check whether item has Item promotion or not
                if (item.DiscountValue.HasValue && item.DiscountValue.Value > 0)
                {
                    // A positive stored discount clears hasPromotion and replaces ItemPromotions
                    // with one entry built from the current promotion code and type. An amount
                    // discount goes in the amount argument with percent 0, a percent discount goes
                    // in the percent argument with amount 0, and any other type leaves the list
                    // empty.
                    wrapperItem.hasPromotion = false;
                    wrapperItem.ItemPromotions = new List<ItemPromotion>();
                    // Set value promotion discount
                    if (item.DiscountType.Value == Constants.DISCOUNT_TYPE_AMOUNT)
                    {
                        wrapperItem.ItemPromotions.Add(
                            new ItemPromotion(wrapperItem.PromotionCode,
                                string.Empty,
                                item.DiscountValue.Value, 0,
                                wrapperItem.PromotionType));
                    }
                    else
                    {
                        if (item.DiscountType.Value == Constants.DISCOUNT_TYPE_PERCENT)
                        {
                            wrapperItem.ItemPromotions.Add(
                                new ItemPromotion(wrapperItem.PromotionCode,
                                    string.Empty,
                                    0, item.DiscountValue.Value,
                                    wrapperItem.PromotionType));
                        }
                    }
                }

                // The sell price is written only after the discount entries are built.
                wrapperItem.SellPriceVND = item.SellPrice;

                //Add list ba
                wrapperItem.ListBA = item.BACodes;
            }

            // The header fields below come only from the first line; an empty array throws here,
            // since First() has no element to return.
            ReceiptVO firstReceiptItem = receiptList.First<ReceiptVO>();
            // CustomerID and CustomerCode both take the first line's customer code.
            this.CustomerID = this.CustomerCode = firstReceiptItem.CustomerCode;
            

            // For these four customer types, the stored name is used as is and CustomerType takes
            // the same value. Every other type is looked up again through SearchCustomer.
            if (firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Foreigner ||
                firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.OnTime ||
                firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Wholesale ||
                firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Onetime_old)
            {
                this.CustomerName = firstReceiptItem.CustomerInfoOfKVL;
                if (firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.OnTime)
                {
                    this.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.OnTime;
                }
                else if (firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Foreigner)
                {
                    this.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Foreigner;
                }
                else if (firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Wholesale)
                {
                    this.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Wholesale;
                }
                else if (firstReceiptItem.CustomerType == (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Onetime_old)
                {
                    this.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Onetime_old;
                }

            }
            else
            {
                this.SearchCustomer();
            }

            this.SearchMemberShip();

            // A positive bill-level discount is added as a BillPromotion that holds only the
            // amount. ParseExtraInfo, further down, replaces the whole list when the extra info
            // carries BillPromotions.
            if (firstReceiptItem.DiscountAmount.HasValue && firstReceiptItem.DiscountAmount.Value > 0)
            {
                if (BillInfo.BillPromotions == null)
                    BillInfo.BillPromotions = new List<BillPromotion>();

                BillPromotion billPromotion = new BillPromotion();
                billPromotion.DiscountAmount = firstReceiptItem.DiscountAmount.Value;

                BillInfo.BillPromotions.Add(billPromotion);
            }


            if (!string.IsNullOrEmpty(firstReceiptItem.PromotionInfo))
            {
                try
                {
                    // PromotionInfo is read as the JSON list that GetReceiptInfo writes. If
                    // parsing fails, each newline-separated part becomes one entry with only
                    // Display set.
                    ListPromotionApplied = JsonConvert.DeserializeObject<BindableCollection<PromotionAppliedWrapper>>(firstReceiptItem.PromotionInfo);
                }
                catch (Exception)
                {
                    foreach (string sPromotion in firstReceiptItem.PromotionInfo.Split('\n'))
                    {
                        ListPromotionApplied.Add(new PromotionAppliedWrapper()
                        {
                            Display = sPromotion,
                        });
                    }
                }
            }

            if (!string.IsNullOrEmpty(firstReceiptItem.ExtraInfo))
            {
                try
                {
                    // A parse failure is ignored and leaves extraInfoModel as it was;
                    // ParseExtraInfo then applies whatever that holds.
                    this.extraInfoModel = JsonConvert.DeserializeObject<SRExtraInfoModel>(firstReceiptItem.ExtraInfo);
                }
                catch (Exception) { }
            }
            this.ParseExtraInfo();

            // UpdateBill is called only after all lines, discounts and extra info have been
            // loaded.
            this.UpdateBill();
        }

        /// <summary>
        /// Copies saved settings from extraInfoModel onto the screen, each only when present.
        /// Nullable values are copied when they have a value and references when they are not null.
        /// The referral customer ID is copied only when non-empty, and the default BA only when
        /// IsDefaultBASelected is true. Absent values keep what the screen already held, and a null
        /// model changes nothing.
        /// </summary>
        public void ParseExtraInfo()
        {
            if (null != this.extraInfoModel)
            {
                if (this.extraInfoModel.IsDefaultBASelected)
                {
                    this.defaultBASelected = this.extraInfoModel.DefaultBASelected;
                }


                if (this.extraInfoModel.DoNotAppliedEarningPoint.HasValue)
                {
                    if (this.extraInfoModel.DoNotAppliedEarningPoint.HasValue)
                        this.DoNotAppliedEarningPoint = this.extraInfoModel.DoNotAppliedEarningPoint.Value;
                }

                if (this.extraInfoModel.ReferalValue.HasValue)
                {
                    if (this.extraInfoModel.ReferalValue.HasValue)
                        this.ReferalValue = this.extraInfoModel.ReferalValue.Value;
                }

                if (this.extraInfoModel.IsReferralCondition.HasValue)
                {
                    if (this.extraInfoModel.IsReferralCondition.HasValue)
                        this.IsReferralCondition = this.extraInfoModel.IsReferralCondition.Value;
                }
                if (this.extraInfoModel.EarningPointValue != null)
                {
                    this.EarningPointValue = this.extraInfoModel.EarningPointValue;
                }

                if (this.extraInfoModel.EarningAppliedMethod != null)
                {
                    this.EarningAppliedMethod = this.extraInfoModel.EarningAppliedMethod;
                }

                if (this.extraInfoModel.ListEarningPointFormular != null)
                {
                    this.ListEarningPointFormular = this.extraInfoModel.ListEarningPointFormular;
                }

                if (this.extraInfoModel.ReferrelByCustomerID != null && !String.IsNullOrEmpty(this.extraInfoModel.ReferrelByCustomerID))
                {
                    this.ReferrelByCustomerID = this.extraInfoModel.ReferrelByCustomerID;
                }

                if (this.extraInfoModel.EarningPointMinus != null)
                {
                    this.EarningPointMinus = this.extraInfoModel.EarningPointMinus;
                }

                if (this.extraInfoModel.AllowMinusEarningPoint != null)
                {
                    this.AllowMinusEarningPoint = this.extraInfoModel.AllowMinusEarningPoint;
                }

                // A non-null BillPromotions list replaces the bill's list outright, dropping any
                // discount entry AddReceiptToScreen added before.
                if (this.extraInfoModel.BillPromotions != null)
                {
                    this.BillInfo.BillPromotions = new List<BillPromotion>();
                    this.BillInfo.BillPromotions = this.extraInfoModel.BillPromotions;
                }
            }
        }

        /// <summary>
        /// Puts the service SKU into ItemCode before calling DoSearchSKU, so the normal SKU search
        /// runs for it.
        /// </summary>
        public void DoSearchService(string serviceSku)
        {
            this.ItemCode = serviceSku;
            this.DoSearchSKU();
        }

        /// <summary>
        /// Stores the given earning method and value dictionaries, both keyed by int, in the
        /// screen's properties.
        /// </summary>
        public void SetCustomerEarningPoint(Dictionary<int, EarningpointMethod> method, Dictionary<int, decimal> value)
        {
            this.EarningAppliedMethod = method;
            this.EarningPointValue = value;
        }

        /// <summary>
        /// The setter also notifies AddSaleReceiptVisibily, because that property is derived from
        /// this one. GetReceiptInfo and ChangeMode treat Collapsed as re-add mode.
        /// </summary>
        public Visibility Re_AddSaleReceipt 
        { 
            get { return _re_add; }
            set 
            {
                _re_add = value;
                this.NotifyOfPropertyChange(() => Re_AddSaleReceipt);
                this.NotifyOfPropertyChange(() => AddSaleReceiptVisibily);
            }
        }

        /// <summary>
        /// The inverse of Re_AddSaleReceipt: Collapsed gives Visible, and Visible or Hidden gives
        /// Collapsed.
        /// </summary>
        public Visibility AddSaleReceiptVisibily
        {
            get {
                Visibility result = Visibility.Collapsed;
                if (Re_AddSaleReceipt == Visibility.Collapsed)
                {
                    result = Visibility.Visible;
                }
                else
                {
                    result = Visibility.Collapsed;
                }

                return result;
            }
        }
        //save receipt to receipt
        public SaleReceiptVO GetReceiptInfo(int receiptStatus)
        {
            LogUtil.WriteLog("Begin Get Receipt Info", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            
            // The current time is taken first and becomes the create and update date, unless the
            // re-add or clone check below overrides it.
            this.ReceiptCreateDate = PoSHelper.GetCurrentDateTime();
            this.receiptVO = new SaleReceiptVO();

            // for manual return bill function
            if (this.PaymentItems == null || this.PaymentItems.Count == 0)
            {
                if (this.BillInfo.Total < 0)
                {
                    LogUtil.WriteLog("Generate price in case manual return bill", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    GenerateDueAmountForManualReturnBill();
                }
            }

            // The membership level is recorded before the receipt is built.
            PreviousMembershipLevel = this.CustomerMembershipLevel;

            if (Constants.SR_STATUS_RETURN_BILL == receiptStatus)
            {
                LogUtil.WriteLog("Receipt status : return bill", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                this.receiptVO = saleLocalService.GetSRVOByReceiptNumber(this.oldReceiptNumber);
                // A stored receipt "A100" is returned as "A100R" with OldReceiptNumber "A100".
                // SubTotal, Total and TotalQty are negated, so a Total of 250000 becomes -250000.
                // CreateDate stays as stored unless the re-add check below replaces it.
                this.receiptVO.ReceiptNumber = this.oldReceiptNumber + "R";
                this.receiptVO.OldReceiptNumber = this.oldReceiptNumber;
                this.receiptVO.SubTotal = this.receiptVO.SubTotal * -1;
                this.receiptVO.Total = this.receiptVO.Total * -1;
                this.receiptVO.TotalQty = this.receiptVO.TotalQty * -1;
                this.receiptVO.UpdateDate = this.ReceiptCreateDate;

            }
            else
            {
                this.receiptVO.ReceiptNumber = this.ReceiptNumber;
                this.receiptVO.StoreCode = this.storeInfo.ID;
                this.receiptVO.CashierCode = this.CashierID;
                this.receiptVO.TerminalCode = this.TerminalID;
                this.receiptVO.CustomerCode = this.CustomerID;
                this.receiptVO.CustomerInfo = this.CustomerName;
                this.receiptVO.CustomerPhone = this.CustomerPhone;

                // The type first comes from the customer helper. The checks below run in sequence,
                // so a later match wins: "KVL" or OnTime, "KHS" or Wholesale, and "KVLC" or
                // Onetime_old each set a fixed label and type. Foreigner keeps CustomerInfo unless
                // the ID is "KNN".
                this.receiptVO.CustomerType = this.CustomerHelperObj.CustomerType;
                this.receiptVO.CustomerBarcode = CustomerBarcode;

                if ((int)Sale.Objects.PaymentType.CUSTOMER_TYPE.OnTime == this.CustomerType
                    || (this.CustomerID != null && this.CustomerID.Equals("KVL")))
                {
                    LogUtil.WriteLog(string.Format("Customer type : Onetime with ID = {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.CustomerInfo = "Khách Vãng Lai";
                    this.receiptVO.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.OnTime;
                }
                if ((int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Wholesale == this.CustomerType
                    || (this.CustomerID != null && this.CustomerID.Equals("KHS")))
                {
                    LogUtil.WriteLog(string.Format("Customer type : Whole sale with ID = {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.CustomerInfo = "Khách Hàng Sỉ";
                    this.receiptVO.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Wholesale;
                }
                if ((int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Onetime_old == this.CustomerType
                    || (this.CustomerID != null && this.CustomerID.Equals("KVLC")))
                {
                    LogUtil.WriteLog(string.Format("Customer type : Old Onetime with ID = {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.CustomerInfo = "Khách Vãng Lai Cũ";
                    this.receiptVO.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Onetime_old;
                }
                if ((int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Foreigner == this.CustomerType)
                {
                    LogUtil.WriteLog(string.Format("Customer type : Foreigner with ID = {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.CustomerType = (int)Sale.Objects.PaymentType.CUSTOMER_TYPE.Foreigner;
                    if (this.CustomerID != null && this.CustomerID.Equals("KNN"))
                    {
                        this.receiptVO.CustomerInfo = "Khách Nước Ngoài";
                    }

                }

                this.receiptVO.MembershipInfo = this.CustomerMembership;

                // IsSellProduct true gives a Product receipt; otherwise the receipt is
                // GiftService.
                if (IsSellProduct)
                {
                    LogUtil.WriteLog("Sale receipt type : Product", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.ReceiptType = (int)Sale.Objects.ReceiptType.Product;
                }
                else
                {
                    LogUtil.WriteLog("Sale receipt type : Gift service card", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    this.receiptVO.ReceiptType = (int)Sale.Objects.ReceiptType.GiftService;
                }

                this.receiptVO.ApprovedFrom = this.BillHistory.Note;
                this.receiptVO.RefDocumentCode = "";
                this.receiptVO.Note = this.Note;
                this.receiptVO.Discount = this.DiscountAmount;
                this.receiptVO.SubTotal = this.BillInfo.SubTotal;
                this.receiptVO.Total = this.BillInfo.Total;
                this.receiptVO.CreateDate = this.ReceiptCreateDate;
                this.receiptVO.UpdateDate = this.ReceiptCreateDate;
            }

            // In re-add mode (Re_AddSaleReceipt Collapsed) or for a clone, the receipt takes its
            // dates from CurrentDateTime, which CloneBill sets from the original bill.
            // ReceiptCreateDate is updated to match.
            if (Re_AddSaleReceipt == Visibility.Collapsed || isCloneReceipt)
            {
                LogUtil.WriteLog(string.Format("Re-add Sale receipt with date : {0}", this.CurrentDateTime), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                this.receiptVO.CreateDate = this.CurrentDateTime;
                this.receiptVO.UpdateDate = this.CurrentDateTime;

                this.ReceiptCreateDate = this.CurrentDateTime;
            }
            // Status, note and quantity are set on every path; on a return this replaces the
            // negated TotalQty with TotalUnit from the screen.
            this.receiptVO.ReceiptStatus = receiptStatus;
            this.receiptVO.Note = this.Note;
            this.receiptVO.TotalQty = this.TotalUnit;

            //add promotion info
            if (null != this.ListPromotionApplied && this.ListPromotionApplied.Count() > 0)
            {
                // Applied promotions are stored only when the list is non-empty;
                // AddReceiptToScreen reads this JSON back.
                this.receiptVO.PromotionInfo = JsonConvert.SerializeObject(this.ListPromotionApplied);
            }

            this.receiptVO.NewJoinLoyalty = this.newJoinLoyalty;

            // Detail lines are built for the same status.
            this.receiptVO.SaleReceiptDetails = GetReceiptDetailVO(receiptStatus);

            //Start get earning point history
            if (Constants.SR_STATUS_HOLD != receiptStatus)
            {
                // Hold receipts skip this whole block, including payment and voucher info. Points
                // and referrals are recorded only for a Normal customer with an ID on a sale, so a
                // return always reaches the log in the else branch.
                if ((int)PaymentType.CUSTOMER_TYPE.Normal == this.CustomerType
                    && !string.IsNullOrEmpty(this.CustomerID) && Constants.SR_STATUS_SALE == receiptStatus)
                {

                    // With LoyaltyFlag off, no point history is written, but the referral step
                    // below still runs.
                    if (LoyaltyFlag)
                    {
                        // When earning is turned off for this bill, the flag is saved into extra
                        // info and the only history is one sale entry with the negated point
                        // total. For example, a count of 120 gives -120, and a total of 0 leaves
                        // no history.
                        if (this.DoNotAppliedEarningPoint)
                        {
                            this.extraInfoModel.DoNotAppliedEarningPoint = this.DoNotAppliedEarningPoint;
                            this.receiptVO.EarningPointHistories = null;

                            int totalPoint = this.CountAllTotalEarningPoint();
                            if (totalPoint != 0)
                            {
                                EarningPointHistoryVO earningPoint = new EarningPointHistoryVO();
                                earningPoint.StoreCode = this.receiptVO.StoreCode;
                                earningPoint.CustomerCode = this.receiptVO.CustomerCode;
                                earningPoint.CreateDate = this.receiptVO.CreateDate;
                                earningPoint.UpdateDate = this.receiptVO.CreateDate;
                                earningPoint.EarningType = (sbyte)Constants.EP_TYPE_SALE;
                                earningPoint.PointValue = -totalPoint;
                                if (earningPoint.PointValue != decimal.Zero)
                                {
                                    List<EarningPointHistoryVO> lstEarningPointHistory = new List<EarningPointHistoryVO>();
                                    lstEarningPointHistory.Add(earningPoint);
                                    this.receiptVO.EarningPointHistories = lstEarningPointHistory.ToArray();
                                }
                            }
                        }
                        else
                        {
                            decimal actualAmount = 0M;
                            // Otherwise the history is built from the actual amount returned by
                            // GetActualAmount.
                            actualAmount = this.GetActualAmount();
                            this.receiptVO.EarningPointHistories = GetEarningPointHistoryVO(actualAmount);
                        }
                    }

                    // A nonzero referral value with the condition met adds one reward history with
                    // negated points and status 0. It is linked to the first available reward
                    // number, and to that reward's referring customer when the lookup finds one.
                    if (this.ReferalValue != 0 && this.IsReferralCondition)
                    {
                      
                        List<string> rewardNumbers = saleLocalService.GetAvaibleRewardNumber(this.CustomerID);

                        this.extraInfoModel.ReferalValue = this.ReferalValue;
                        this.extraInfoModel.IsReferralCondition = this.IsReferralCondition;
                        RewardHistoryVO rwh = new RewardHistoryVO();
                        rwh.CustomerCode = this.CustomerID;
                        rwh.Points = -this.ReferalValue;
                        rwh.RewardStatus = 0;
                        // Rebuilding the date from its parts drops the fractional seconds of the
                        // create date, while UpdateDate keeps the full value.
                        rwh.CreateDate = new DateTime(this.receiptVO.CreateDate.Year, this.receiptVO.CreateDate.Month, this.receiptVO.CreateDate.Day, this.receiptVO.CreateDate.Hour, this.receiptVO.CreateDate.Minute, this.receiptVO.CreateDate.Second);
                        rwh.UpdateDate = this.receiptVO.CreateDate;

                        if (rewardNumbers != null && rewardNumbers.Count() > 0)
                        {
                            rwh.usedInfo = new List<string>();
                            rwh.usedInfo.Add(rewardNumbers.FirstOrDefault());
                            BriviRen.WSProxy.WcfCustomerService.rewardHistoryVO rewardVO = this.customerLocalService.GetRewardHistory(rewardNumbers.FirstOrDefault());
                            if (rewardVO != null)
                            {
                                rwh.RefCustomerCode = rewardVO.refCustomerCode;
                            }
                        }

                        if (this.receiptVO.RewardHistories == null)
                        {
                            this.receiptVO.RewardHistories = new List<RewardHistoryVO>();
                        }
                        this.receiptVO.RewardHistories.Add(rwh);
                    }

                }
                else
                {
                    LogUtil.WriteLog(string.Format("Customer not have condition to add earning point history with ID = {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                }

                // Payment and voucher info are filled for every non-hold status, returns included.
                receiptVO.PaymentInfo = this.GetPaymentInfo();

                receiptVO.VoucherGifts = GetVoucherGiftInfo();
            }

            if (Constants.SR_STATUS_SALE == receiptStatus)
            {
                // Applied-promotion records are attached only for a plain sale.
                this.receiptVO.PromotionApplieds = this.GetPromotionAppliedVO();
            }

            if (null != this.extraInfoModel)
            {
                // Serialized last so the changes made above, such as DoNotAppliedEarningPoint and
                // the referral values, are included.
                this.receiptVO.ExtraInfo = JsonConvert.SerializeObject(this.extraInfoModel);
            }

            LogUtil.WriteLog("End Get Sale Receipt Info", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return this.receiptVO;
        }
    }
}
#pragma warning restore 1591
