/*
 * Turns catalog item rows into the item objects shown on the sales receipt and runs the
 * receipt-grid commands: changing a price, clearing, deleting, bill discount, returning, holding
 * and listing held receipts. These commands share the receipt state, which is ItemsSource,
 * SelectedItem, BillInfo, ListPromotionApplied and receiptVO, and most of them finish with
 * UpdateBill so the totals match the changed lines. Saving a held receipt always calls
 * GetReceiptInfo with the hold status before AddSaleReceipt, because AddSaleReceipt saves the
 * receiptVO that GetReceiptInfo fills. The gift card flow asks the cashier how to handle an open
 * bill and reports whether the gift card sale should go ahead. Customer details and points can be
 * copied from another receipt model.
 */
using dragonz.actb.provider;
using BriviRen.Cache.MemCache;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using Caliburn.Micro;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Sale.PoS.PoSHelper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Windows;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using System;
using System.Linq;
using Microsoft.Win32;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.ServicesInterface.Promotion;
using System.Transactions;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Controls;
using BriviRen.Security;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<BriviRen.Services.SaleServices.ISSMSaleService>, ISaleModel, IHandle<object>
    {
        /// <summary>
        /// Copies a database item row field by field into the catalog service item object; a null
        /// row gives back null instead of throwing.
        /// </summary>
        private BriviRen.WSProxy.WcfCatalogService.itemVO ConvertItemTbl2VO(BriviRen.DBEntity.item_tbl i)
        {
            BriviRen.WSProxy.WcfCatalogService.itemVO iVO = null;
            if (i != null)
            {
                iVO = new BriviRen.WSProxy.WcfCatalogService.itemVO();
                iVO.itemId = i.item_id;
                iVO.sku = i.sku;
                iVO.itemType = i.item_type;
                iVO.description = i.description;
                iVO.itemNameEn = i.item_name_en;
                iVO.itemNameVn = i.item_name_vn;
                iVO.imagePath1 = i.image_path_1;
                iVO.brandCode = i.brand_code;
                iVO.axeCode = i.axe_code;
                iVO.franchiseCode = i.franchise_code;
                iVO.categoryCode = i.category_code;
                iVO.functionCode = i.function_code;
                // A null volume becomes 0, so a row with no volume gives volume 0 rather than an
                // error.
                iVO.volume = i.volume.HasValue ? (decimal)i.volume : 0;
                iVO.materialType = i.material_type;
                iVO.upc = i.upc;
            }
            return iVO;
        }
        /// <summary>
        /// Builds the grid line from a catalog item. The Vietnamese name is used as ItemName, and
        /// brand, axe, franchise, category and function codes fill Brand, Department,
        /// SubDepartment, SubClass and Class in that order. Quantity and prices are not set here.
        /// </summary>
        private ItemWrapper ConvertItemVOToItemWrapper(BriviRen.WSProxy.WcfCatalogService.itemVO itemVO)
        {
            ItemWrapper item = new ItemWrapper();
            item.SKU = itemVO.sku;
            item.ItemName = itemVO.itemNameVn;
            item.ImagePath = itemVO.imagePath1;
            item.Brand = itemVO.brandCode;
            item.Department = itemVO.axeCode;
            item.SubDepartment = itemVO.franchiseCode;
            item.SubClass = itemVO.categoryCode;
            item.Class = itemVO.functionCode;
            item.itemType = itemVO.itemType;
            item.volume = itemVO.volume;
            item.MaterialType = itemVO.materialType;
            item.Upc = itemVO.upc;
            return item;
        }

        /// <summary>
        /// Bán gift card. Nếu ở chế độ bán GC thì forceCloseBill = false, nếu ở chế độ bán hàng thường thì sẽ đóng bill và ở chế độ bán hàng thường
        /// </summary>
        private bool SellGiftCard(ItemWrapper item)
        {
            // The result starts as true and is set to false only when the cashier declines a
            // dialog or cancels the amount dialog.
            bool isForceClose = true;

            if (IsSellProduct)
            {
                // An open bill has to be resolved before the gift card is sold: the cashier either
                // holds it, voids it, or backs out.
                if (checkExistBill())
                {
                    ConfirmGiftCardDlgModel confirmGC;

                    if (IsSellProduct) confirmGC = new ConfirmGiftCardDlgModel(1);
                    else confirmGC = new ConfirmGiftCardDlgModel(2);

                    base.MainView.Open_ConfirmSellGiftCard(confirmGC);

                    // On hold, the current bill is saved with hold status before ChangeMode, so
                    // its lines are stored before the mode changes.
                    if (confirmGC.IsHold)
                    {
                        GetReceiptInfo(Constants.SR_STATUS_HOLD);
                        saleLocalService.AddSaleReceipt(receiptVO, Constants.SR_STATUS_HOLD);
                        ChangeMode(false);
                        // Voiding does not save anything; it only switches mode and asks for the
                        // gift card value.
                        ShowScreenInputValueForGift(item, ref isForceClose);
                    }
                    else if (confirmGC.IsVoid)
                    {
                        ChangeMode(false);
                        ShowScreenInputValueForGift(item, ref isForceClose);
                    }
                    else
                    {
                        // The cashier gave no hold or void choice, so nothing changes and false is
                        // returned.
                        isForceClose = false;
                    }
                }
                else
                {
                    string caption = "";
                    string strMesssage = LanguageResource.GetLanguage("MSG_POS_029");
                    caption = LanguageResource.GetLanguage("Message_InfoCaption");
                    // With no open bill the cashier only confirms. The customer type decides which
                    // ChangeMode argument is used: type 0 passes true and any other type passes
                    // false.
                    if (DialogHelper.ShowMessage(strMesssage, caption, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        if (CustomerType == 0)
                        {
                            ChangeMode(true);
                        }
                        else
                        {
                            ChangeMode(false);
                        }

                        ShowScreenInputValueForGift(item, ref isForceClose);
                    }
                    else //Không quan tâm workflow có chuyển sang chế độ bán hàng hay không, cứ bán GC đã
                    {
                        isForceClose = false;
                    }
                }
            }
            else //Đang ở chế độ bán GC
            {
                // Already in gift card mode, so the value dialog opens directly with no
                // confirmation.
                ShowScreenInputValueForGift(item, ref isForceClose);
            }

            return isForceClose;
        }

        /// <summary>
        /// Opens the value dialog and writes the entered value into both the original and selling
        /// price. Cancelling clears isForceClose, but the prices are still assigned from
        /// dlgModel.Value.
        /// </summary>
        private void ShowScreenInputValueForGift(ItemWrapper item, ref bool isForceClose)
        {
            SellGiftCardViewModel dlgModel = new SellGiftCardViewModel();
            base.MainView.Open_SellGiftCard(dlgModel);
            if (dlgModel.isCancel)
                isForceClose = false;

            item.OrgPriceVND = dlgModel.Value;
            item.SellPriceVND = dlgModel.Value;
        }

        /// <summary>
        /// Searching by SKU is allowed only when ItemCode holds at least one character that is not
        /// white space.
        /// </summary>
        private bool CanSearchSKU()
        {
            return !String.IsNullOrWhiteSpace(ItemCode);
        }

        private bool CanSearchItemName()
        {
            return !String.IsNullOrWhiteSpace(ItemName);
        }

        /// <summary>
        /// Catch action user submit from gridview
        /// </summary>
        private void DoItemAction(ItemAction action)
        {
            try
            {
                switch (action)
                {
                    case ItemAction.Action_Change_Price_Item:

                        if (SelectedItem != null && this.ChangeItemPrice != null)
                        {
                            // The price handler works on a copy carrying only SKU, quantity and
                            // price, so the real line changes only if the handler returns true.
                            // m_strNote is passed by reference and can be changed even when the
                            // handler refuses.
                            var itemFake = new ItemWrapper();
                            itemFake.SKU = SelectedItem.SKU;
                            itemFake.Quantity = SelectedItem.Quantity;
                            itemFake.SellPriceVND = SelectedItem.SellPriceVND;
                            string message = "";
                            if (this.ChangeItemPrice(this, out message, ref itemFake, ref m_strNote))
                            {
                                // Example: the price drops to 50,000 while the discount is 80,000.
                                // The discount is capped at 50,000, so the line subtotal is 0
                                // instead of -30,000.
                                SelectedItem.SellPriceVND = itemFake.SellPriceVND;

                                //check if Discount is greater than SellPrice then change it to equal so that SubTotal value ( = SellPrice - Discont )not to be negative
                                if (SelectedItem.DiscountAmount > SelectedItem.SellPriceVND)
                                    SelectedItem.DiscountAmount = SelectedItem.SellPriceVND;

                                // Each accepted price change is recorded in the line's history
                                // together with the handler's message.
                                var history = new ItemHistory();
                                history.HistoryType = ChangeType.ChangePrice;
                                history.Note = message;
                                SelectedItem.AddHistory(history);
                            }
                        }
                        break;

                    case ItemAction.Action_Clear_Receipt:

                        // With no confirm handler attached, or when the cashier declines, the
                        // receipt is left as it is, but UpdateBill still runs.
                        if (ConfirmClearnReceipt != null)
                        {
                            if (ConfirmClearnReceipt(this))
                            {
                                LogUtil.WriteLog(string.Format("VOID SALES RECEIPT with isSaleProduct : {0}, isCloneReceipt : {1}",IsSellProduct, isCloneReceipt), LogCategory.General, System.Diagnostics.TraceEventType.Information);
                                Clear_Receipt(true);
                            }
                        }

                        UpdateBill();

                        break;

                    case ItemAction.Action_Delete_Item:

                        if (SelectedItem != null)
                        {
                            //if xóa dòng voucher thì clear cache voucher item
                            if ("FREEVOUCHER".Equals(SelectedItem.SKU))
                            {
                                ICache cache = IoC.Get<ICache>();
                                cache.Clear(SelectedItem.Note + "manual__voucher__suffix");

                                cache.Clear(SelectedItem.Note + "_voucher_.____suffix");
                            }

                            //Remove alert
                            if (AlertHelperObj != null)
                            {
                                AlertHelperObj.RemoveAllergyHistory(SelectedItem.SKU);
                            }

                            if (SelectedItem.hasPromotion)
                            {
                                MessageBoxResult msg = DialogHelper.ShowConfirmMessage(string.Format(BriviRen.Language.LanguageManager.GetResource("MSG_PRO_005"), SelectedItem.ItemName, SelectedItem.PromotionName));
                                // Answering No or Cancel leaves the switch at once, so nothing is
                                // removed and UpdateBill is skipped.
                                if (msg == MessageBoxResult.No || msg == MessageBoxResult.Cancel) { break; }

                                // The promotion code is read before the line leaves ItemsSource,
                                // so the lookups below use the removed line's code.
                                var promoCode = SelectedItem.PromotionCode;
                                ItemsSource.Remove(SelectedItem);

                                if (ListPromotionApplied != null)
                                {

                                    // Every applied promotion with this code is removed, along
                                    // with every other line carrying it and its earning-point
                                    // entries. This runs only if at least one applied promotion
                                    // matched; otherwise only the selected line goes.
                                    var removedPromotion = ListPromotionApplied.Where(x => x.Code.Equals(promoCode)).ToList();
                                    if (removedPromotion != null && removedPromotion.Count() > 0)
                                    {
                                        ListPromotionApplied.RemoveRange(removedPromotion);

                                        var promotionItemList = ItemsSource.Where(x => x.hasPromotion && x.PromotionCode.Equals(promoCode)).ToList();
                                        if (promotionItemList != null && promotionItemList.Count() > 0)
                                        {
                                            ItemsSource.RemoveRange(promotionItemList);
                                        }

                                        // EarningPointMinus and AllowMinusEarningPoint are keyed
                                        // by promotion code, so removing the code drops that
                                        // promotion's point adjustments.
                                        EarningPointMinus.Remove(promoCode);
                                        AllowMinusEarningPoint.Remove(promoCode);
                                    }
                                }
                            }
                            else
                                ItemsSource.Remove(SelectedItem);

                            UpdateBill();
                        }
                        else
                        {
                            // Nothing is selected, so the delete is only logged and the bill is
                            // not recalculated.
                            LogUtil.WriteLog("Can not delete because not item is selected", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        }
                        break;

                    case ItemAction.Action_Bill_Discount:

                        if (SelectedItem != null && this.BillDiscount != null)
                        {
                            string comment = "";
                            // The discount handler starts from the current subtotal with zero
                            // percent and zero amount, and returns the cashier's values through
                            // bInfo.
                            var bInfo = new BillTotal();
                            bInfo.DiscountPercent = decimal.Zero;
                            bInfo.SubTotal = BillInfo.SubTotal;
                            bInfo.DiscountAmount = decimal.Zero;
                            if (this.BillDiscount(this, out comment, ref bInfo))
                            {

                                // An amount takes precedence over a percent in the bill history.
                                // For example, amount 10,000 with percent 5 is recorded as
                                // DiscountAmount, but both values are still copied into BillInfo.
                                if (decimal.Zero != bInfo.DiscountAmount)
                                {
                                    BillHistory.HistoryType = ChangeType.DiscountAmount;
                                    BillHistory.Note = comment;
                                }
                                else if (decimal.Zero != bInfo.DiscountPercent)
                                {
                                    BillHistory.HistoryType = ChangeType.DiscountPercent;
                                    BillHistory.Note = comment;
                                }

                                BillInfo.DiscountPercent = bInfo.DiscountPercent;
                                BillInfo.DiscountAmount = bInfo.DiscountAmount;
                            }
                        }
                        UpdateBill();
                        break;

                    case ItemAction.Action_Return_Item:
                        if (SelectedItem != null)
                        {
                            if (this.ReturnItem != null)
                            {
                                string message = "";
                                // A ReturnItem handler that returns false stops the return before
                                // the inventory dialog opens. With no handler attached, the return
                                // goes ahead.
                                if (!this.ReturnItem(this, out message, SelectedItem)) break;
                            }

                            //Get return Inventory - ReturnConfirmViewModel
                            ReturnItemConfirmViewModel returnViewModel;

                            returnViewModel = new ReturnItemConfirmViewModel();

                            base.MainView.Open_ReturnConfirm((Screen)returnViewModel);
                            // Cancelling the inventory dialog leaves the method with a plain
                            // return, so the rest of the return steps and UpdateBill are skipped.
                            if (returnViewModel.isCancel)
                                return;

                            //Negative Quantity to Return
                            SelectedItem.Quantity = -SelectedItem.Quantity;
                            SelectedItem.ForceAsReturnItem = true;
                            SelectedItem.ReturnInventory = returnViewModel.SelectedInventory;
                            SelectedItem.Store = SelectedItem.ReturnInventory;

                            var isExists = ItemsSource.Contains(SelectedItem);

                            //Use For Reset ID and IsBuyOut Properties
                            SynchDataFromSource(true);

                            isExists = ItemsSource.Contains(SelectedItem);

                            // Listeners are told about the quantity change only after syncing, so
                            // they see the negated line.
                            if (QuantityChanged != null)
                            {
                                QuantityChanged();
                            }
                        }
                        else
                        {
                            this.logWriter.Write("[POS] Cannot execute {Return Item} command, because selected item is null", "General", 1);
                        }
                        UpdateBill();
                        break;

                    case ItemAction.Action_Hold_Receipt:
                        if (DialogHelper.ShowMessage(LanguageResource.GetLanguage("MSG_POS_024"), LanguageResource.Confirmation, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            LogUtil.WriteLog("HOLD SALE RECEIPT", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                            LogUtil.WriteLog(String.Format("Customer ID : {0}", this.CustomerID), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);

                            // Each applied promotion is logged before the hold, which leaves a
                            // record of what was on the held bill.
                            if (ListPromotionApplied != null && ListPromotionApplied.Count() > 0)
                            {
                                LogUtil.WriteLog("Have a promotion applied on bill", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);

                                foreach (PromotionAppliedWrapper promoApply in ListPromotionApplied)
                                {
                                    LogUtil.WriteLog("Promotion code : " + promoApply, LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                                }
                            }

                            string holdSuccessMessage = LanguageResource.GetLanguage("MSG_DAT_002");
                            // GetReceiptInfo fills receiptVO with hold status; AddSaleReceipt then
                            // saves it and returns the receipt number, which is logged once the
                            // screen is cleared.
                            GetReceiptInfo(Constants.SR_STATUS_HOLD);

                            string receiptNumber = saleLocalService.AddSaleReceipt(receiptVO, Constants.SR_STATUS_HOLD);
                            DialogHelper.ShowInformationMessage(holdSuccessMessage);
                            Clear_Receipt(true);

                            LogUtil.WriteLog(String.Format("HOLD SALE RECEIPT SUCCESS WITH RECEIPT NUMBER = {0}", receiptNumber), LogCategory.General, System.Diagnostics.TraceEventType.Information);
                        }
                        break;

                    case ItemAction.Action_Show_Receipt:

                        // Both handlers are attached before ShowDialog, so they are in place while
                        // the modal list is open, whether a held bill is selected or voided.
                        var model = new OnHoldBillList_DlgModel(false, this);
                        model.onOnHoldBill_Changed += new RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_Changed);
                        model.onOnHoldBill_VoidReceipt += new RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_VoidReceipt);

                        base.MainView.WindowManager.ShowDialog(model);
                        break;

                    default:
                        // An action value that matches no case is only logged as an error.
                        LogUtil.WriteLog("Action not support", LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
            }
        }

        /// <summary>
        /// Removes every line whose SKU is in skuList, then recalculates. ToArray takes the matches
        /// first, so the list is not changed while it is being read. An empty array removes nothing
        /// but still runs UpdateBill.
        /// </summary>
        public void RemoveItemBySKU(string[] skuList)
        {
            ItemsSource.RemoveRange(ItemsSource.Where(x => skuList.Contains(x.SKU)).ToArray());
            UpdateBill();
        }

        /// <summary>
        /// Takes the customer helper, point totals and alert helper from another receipt model. The
        /// points are written straight into the backing fields, so the notifications at the end are
        /// what refresh the bound views.
        /// </summary>
        public void HoldCustomerInfo(MivoLix.Views.AddSalesReceiptModel model)
        {
            CustomerHelperObj = model.CustomerHelperObj;
            _customerPointTotal = model.CustomerPointTotal;
            _customerPointUsed = model.CustomerPointUse;

            // Membership is looked up only when CustomerID is non-empty and shorter than 20
            // characters.
            if (!String.IsNullOrEmpty(CustomerID) && CustomerID.Length < 20)
            {
                SearchMemberShip();
            }

            AlertHelperObj = model.AlertHelperObj;

            NotifyPropertyChanged("CustomerID");
            NotifyPropertyChanged("CustomerName");
            NotifyPropertyChanged("CustomerPhone");
            NotifyOfPropertyChange(() => CustomerPointTotal);
            NotifyOfPropertyChange(() => CustomerPointUse);
            NotifyOfPropertyChange(() => CustomerPointRemain);
        }

        /// <summary>
        /// Holds the current receipt with no confirmation, logging or message. Like the hold
        /// action, it fills receiptVO with hold status before saving, but it clears the screen with
        /// false instead of true.
        /// </summary>
        public void m_btnHoldReceipt()
        {
            GetReceiptInfo(Constants.SR_STATUS_HOLD);

            saleLocalService.AddSaleReceipt(receiptVO, Constants.SR_STATUS_HOLD);
            Clear_Receipt(false);
        }
    }
}
