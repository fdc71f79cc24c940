/*
 * Routes keyboard input on the sales receipt screen to its actions. KeyUp maps F1–F8, F11 and F12
 * to handlers, and most of them first check a permission flag and often that the re-add receipt
 * section is visible. Left Ctrl+B and the m_btnCtrlB button open the on-hold bill dialog. That
 * dialog's events save the current receipt as held and load the chosen one onto the screen. The
 * file also builds item wrappers with store stock, keeps the salesman name in step, and hooks grid
 * row edits to record approved changes as item history.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Services.SaleServices;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.DBEntity;
using BriviRen.Common.PoS;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Inventory;
using PoSHelper = MivoLix.Views.Sale.PoS.PoSHelper;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        #region Function Handle

        /// <summary>
        /// Acts only when obj is a KeyEventArgs, and keys not listed do nothing. Nothing follows
        /// the switch, so the early returns inside a case end the handler the same way a break
        /// would.
        /// </summary>
        public void KeyUp(object obj, object source)
        {
            KeyEventArgs k = obj as KeyEventArgs;

            if (k != null)
            {
                switch (k.Key)
                {
                    case Key.F1:
                        F1Click(source);
                        break;

                    case Key.F2:// Stocks
                        // The stock list opens only in product/gift selling mode; in receipt mode
                        // F2 does nothing.
                        if (IsSellProduct)
                        {
                            Open_InventoryStockList();
                        }
                        break;

                    case Key.F3: //Search
                        {
                            if (CanSearchCustomer)
                                MainView.Open_AdvanceSearchCustomer(this);
                            else
                                return;
                        }
                        break;

                    case Key.F4: //Add Customer
                        {
                            if (CanAddCustomer)
                                MainView.Open_AddCustomerRetail(this);
                            else
                                return;
                        }
                        break;

                    case Key.F5:
                        {
                            // Like F6 and F8, this refuses to act while the re-add receipt section
                            // is collapsed, before it checks the permission.
                            if (Re_AddSaleReceipt == Visibility.Collapsed)
                                return;

                            if (CanViewExRate)
                                MainView.Open_ExchangeRate();
                            else
                                return;
                        }
                        break;

                    case Key.F6:
                        {
                            if (Re_AddSaleReceipt == Visibility.Collapsed)
                                return;

                            if (CanViewDailyReport)
                                MainView.Open_DetailedDailyReport();
                            else
                                return;
                        }
                        break;
                    case Key.F7:
                        {

                            // Unlike F5, F6 and F8, F7 checks only CanClosing and does not look at
                            // the section's visibility.
                            if (!CanClosing) return;
                            OpenImportSpecialVoucher();
                        }
                        break;
                    case Key.F8:
                        {
                            if (Re_AddSaleReceipt == Visibility.Collapsed)
                                return;

                            if (CanReAddSaleReceit)
                                Open_ReAddSaleReceipt();
                            else
                                return;
                        }
                        break;
                    case Key.F11:
                        MainView.MainFullScreen();
                        break;

                    case Key.F12:
                        {
                            // The key press is logged before any check, so every F12 leaves a
                            // trace, including refused ones.
                            LogUtil.WriteLog("User Press F12 to run promotion", LogCategory.General, TraceEventType.Information);
                            if (CanRunPromotionManual)
                            {
                                // The collapsed check comes after the permission check, so a
                                // collapsed section returns silently without the refusal log.
                                if (Re_AddSaleReceipt == System.Windows.Visibility.Collapsed) return;
                                RunPromotionManual();
                            }
                            else
                            {
                                // The log records the customer and clone state, which helps
                                // explain why the promotion was refused.
                                LogUtil.WriteLog(string.Format("Promotion can not run with CustomerID : {0}, isCloneReceipt : {1}", CustomerID, isCloneReceipt ? "true" : "false"), LogCategory.General, TraceEventType.Information);
                            }
                            break;
                        }
                }
            }
        }

        public void RunPromotionManual()
        {
            // Re-checks every condition even when called from F12, because it is public and may be
            // called directly. It requires Visibility.Visible, so a Hidden section also blocks the
            // promotion.
            if (CanRunPromotionManual
                && Re_AddSaleReceipt == Visibility.Visible
                && CanApplyPromotion
                && EnableF12)
            {
                if (checkCustomerChannel())
                {
                    // Focus moves back to the search box before the bill update starts.
                    // EndRunPromotion is passed as the callback, so the promotion finishes when
                    // UpdateBillInfo completes.
                    m_View.txtSearchID.Focus();
                    UpdateBillInfo(EndRunPromotion, 1);
                }
            }
        }

        /// <summary>
        /// Returns true only when a customer search has a result and that customer can be used on
        /// this terminal's channel. If there is no customer or no result, the answer is false and
        /// no message is shown. If the channels differ and the customer cannot change channel, an
        /// information message is shown. If the customer can change, the user is asked, and only
        /// Yes makes the answer true.
        /// </summary>
        private bool checkCustomerChannel()
        {
            bool l_boolValid = false;
            if (CustomerHelperObj != null
                && CustomerHelperObj.HasResult)
            {
                if (CustomerHelperObj.CustomerChannel.Equals(Config.GetInstance.Terminal.Channel))
                {
                    l_boolValid = true;
                }
                else
                {
                    if (!CustomerHelperObj.IsChangeChannel)
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage(LanguageKeys.MSG_POS_046));
                        l_boolValid = false;
                    }
                    else
                    {
                        if (DialogHelper.ShowQuestionMessage(LanguageResource.GetLanguage(LanguageKeys.MSG_POS_045)
                        , MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // After the local service changes the channel, the search runs again
                            // so that CustomerHelperObj reflects the stored customer before the
                            // promotion continues.
                            customerLocalService.ChangeCustomerChannel(CustomerHelperObj.CustomerID, true);
                            CustomerHelperObj.DoSearch();
                            l_boolValid = true;
                        }
                        else
                        {
                            l_boolValid = false;
                        }
                    }
                }
            }
            return l_boolValid;
        }

        public void Open_InventoryStockList()
        {
            // Opens or reuses the tab keyed "StocksList". The callback is set before the view is
            // shown, so a SKU picked there comes back through OnSelectedSKU.
            DisplayInventoryStockViewModel l_VM = MainView.OpenMDIView<DisplayInventoryStockViewModel>("StocksList");

            l_VM.callBack = OnSelectedSKU;
            l_VM.ParentIsSaleProduct = IsSellProduct;
            l_VM.StockMode = 1;
            l_VM.CanSelectItem = true;
            

            // The current store's ID is set as the inventory filter before LoadDataManual runs, so
            // the load uses it. The two property notifications refresh bindings for values
            // assigned directly.
            l_VM.LstInventory = Config.GetInstance.Store.ID;

            l_VM.NotifyOfPropertyChange("CanSelectItem");
            l_VM.NotifyOfPropertyChange("LstInventory");
            l_VM.LoadDataManual();

            MainView.ActivateItem(l_VM);
        }

        public void Open_ReAddSaleReceipt()
        {
            // The flag is set before the view opens, so the opened view sees this model already in
            // gift card mode.
            ModeSaleGiftCard = true;

            MainView.Open_ReAddSaleReceipt(this);
        }

        /// <summary>
        /// The permission depends on the mode: selling products needs CanSellGift, and adding
        /// receipts needs CanAddSalesReceipt.
        /// </summary>
        public void F1Click(object source)
        {
            if (IsSellProduct)
            {
                if (!CanSellGift) return;
            }
            else
            {
                if (!CanAddSalesReceipt) return;
            }

            // With items on the bill, the mode is switched only through the confirm dialog. Hold
            // first saves the receipt, void discards it, and closing the dialog any other way
            // leaves the bill as it is.
            if (checkExistBill())
            {//if exist bill and F1 is pressed, then ask to hold the receipt
                ConfirmGiftCardDlgModel x;
                if (IsSellProduct)
                {
                    x = new ConfirmGiftCardDlgModel(1);//1:Sell Gift Card
                }
                else
                {
                    x = new ConfirmGiftCardDlgModel(2);//2:Re-Add sale
                }
                MainView.Open_ConfirmSellGiftCard(x);
                if (x.IsHold)
                {
                    // Gathers the screen state into receiptVO before it is stored, because
                    // AddSaleReceipt saves whatever receiptVO holds.
                    GetReceiptInfo(1);
                    saleLocalService.AddSaleReceipt(receiptVO, 1);

                    ChangeMode(false);
                }
                else
                {
                    if (x.IsVoid)
                    {
                        ChangeMode(false);
                    }
                }
            }
            else
            {
                // With an empty bill, the mode switches at once: to true only when CustomerType is
                // 0, otherwise to false.
                if (CustomerType == 0)
                    ChangeMode(true);
                else
                    ChangeMode(false);
            }
        }

        public bool checkExistBill()
        {
            // Returns true only when ItemsSource exists and has at least one item. A null list
            // counts the same as an empty one.
            if ((ItemsSource != null) && (ItemsSource.Count > 0))
            {
                return true;
            }
            return false;
        }


        public void KeyDown(object obj)
        {
            KeyEventArgs k = obj as KeyEventArgs;

            // Both left Ctrl and B must be held when this event fires. The right Ctrl key is not
            // checked here.
            if (k.KeyboardDevice.IsKeyDown(Key.LeftCtrl)
                && k.KeyboardDevice.IsKeyDown(Key.B))
            {
                // Subscribes the same handlers as m_btnCtrlB, so the shortcut and the button
                // behave the same.
                OnHoldBillList_DlgModel dlg_OnHoldBillList = new OnHoldBillList_DlgModel(false, this);
                dlg_OnHoldBillList.onOnHoldBill_Changed += new Sale.PoS.PoSHelper.RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_Changed);
                dlg_OnHoldBillList.onOnHoldBill_VoidReceipt += new Sale.PoS.PoSHelper.RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_VoidReceipt);
                MainView.WindowManager.ShowDialog(dlg_OnHoldBillList);
            }
        }

        /// <summary>
        /// Runs when another held bill is chosen. The current screen receipt is saved as held
        /// first, because loading the chosen bill replaces the screen contents. Reusing the void
        /// handler then loads the chosen bill.
        /// </summary>
        private void l_dlg_onOnHoldBill_Changed(object sender, Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged evt)
        {
            GetReceiptInfo(1);
            saleLocalService.AddSaleReceipt(receiptVO, 1);

            l_dlg_onOnHoldBill_VoidReceipt(sender, evt);
        }

        public void m_btnCtrlB()
        {
            OnHoldBillList_DlgModel dlg_OnHoldBillList = new OnHoldBillList_DlgModel(false, this);
            dlg_OnHoldBillList.onOnHoldBill_Changed += new Sale.PoS.PoSHelper.RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_Changed);
            dlg_OnHoldBillList.onOnHoldBill_VoidReceipt += new Sale.PoS.PoSHelper.RefreshBill_SelectionChanged(l_dlg_onOnHoldBill_VoidReceipt);
            MainView.WindowManager.ShowDialog(dlg_OnHoldBillList);
        }

        private void l_dlg_onOnHoldBill_VoidReceipt(object sender, Sale.PoS.PoSHelper.OnOnHoldBill_SelectionChanged evt)
        {
            // Receipts are looked up in local storage by the event's code and put on screen. Item
            // prices are recalculated before UpdateBill, so the totals use the refreshed prices.
            ReceiptVO[] l_arrReceiptVO = saleLocalService.GetReceiptByReceiptNumber(evt.code);
            AddReceiptToScreen(l_arrReceiptVO, 1);

            UpdatePriceForAllItem();
            UpdateBill();
        }
        #endregion Function Handle

        #region GetIteminfo
        private ItemWrapper GetItemInfo(string sku, string storeCode)
        {
            // Looks up the SKU in the local catalog. When the item is found, AvailableQty comes
            // from the store's realQty if an inventory record exists; otherwise it keeps the
            // wrapper's default.
            item_tbl l_Itemtbl = catalogLocalService.GetItemBySKU(sku);
            itemVO l_itemVO = ConvertItemTbl2VO(l_Itemtbl);
            if (l_itemVO != null)
            {
                var l_itemWrapper = ConvertItemVOToItemWrapper(l_itemVO);
                var l_tmpInvDetail = inventoryLocalService.GetInventoryByUpc(l_itemVO.sku, storeCode);
                if (l_tmpInvDetail != null)
                {
                    l_itemWrapper.AvailableQty = l_tmpInvDetail.realQty;
                }
                return l_itemWrapper;
            }
            else
            {
                // An unknown SKU still returns a wrapper instead of null. It keeps the typed SKU,
                // has empty text fields and is not flagged out of stock, so callers never need a
                // null check.
                ItemWrapper l_tmpItemWrapper = new ItemWrapper();
                l_tmpItemWrapper.SKU = sku;
                l_tmpItemWrapper.ItemName = "";
                l_tmpItemWrapper.ImagePath = "";
                l_tmpItemWrapper.VendorName = "";
                l_tmpItemWrapper.IsOutOfStock = false;
                l_tmpItemWrapper.Season = "";
                return l_tmpItemWrapper;
            }
        }
        #endregion GetIteminfo

        #region Function Handle
        public void DataGird_PreviewKeyDown(KeyEventArgs p_EventArg, DataGrid p_Source)
        {
        }


        public void SalesmanCodeChanged()
        {
            // Copies the selected salesman's name, or clears it when none is selected. Because the
            // property is assigned here, the change is announced explicitly afterwards.
            if (SelectedSalesman != null)
            {
                SalesmanName = SelectedSalesman.Name;
            }
            else
            {
                SalesmanName = "";
            }
            NotifyPropertyChanged("SalesmanName");
        }
        #endregion Function Handle
        public void OnBeginningEditSelectedItem(object source, object p_eventArg)
        {

            // Acts only when the grid has a current column. Rows with itemType 2 have their edit
            // cancelled outright.
            if ((source as DataGrid).CurrentCell.Column != null)
            {
                DataGridBeginningEditEventArgs l_CallBackEvenArgs = p_eventArg as DataGridBeginningEditEventArgs;

                if (l_CallBackEvenArgs != null
                    && BeginingEditSelectedItem != null
                    && SelectedItem != null)
                {
                    if (SelectedItem.itemType != 2)
                    {
                        // The quantity is captured before editing starts, so the edit can later be
                        // compared with it. The callback writes the approval note into
                        // m_strApprovalNote, which OnEndingEditSelectedItem then reads.
                        oldQty = SelectedItem.Quantity;
                        BeginingEditSelectedItem(this, p_eventArg,out m_strApprovalNote);
                    }
                    else
                    {
                        l_CallBackEvenArgs.Cancel = true;
                    }
                }
            }
        }

        public void OnEndingEditSelectedItem(object p_source, object p_eventArg)
        {
            (p_source as DataGrid).RowEditEnding -= OnEndingEditSelectedItem;
            // The handler unsubscribes itself from RowEditEnding while it runs and subscribes
            // again at the end, so a row edit ending inside it does not call it again.
            if (EndingEditSelectedItem != null
                && SelectedItem != null)
            {
                ChangeType l_type = ChangeType.Unknown;
                // A history entry is added only when an approval note exists and the callback
                // reports a change. Because of short-circuiting, the callback is not called at all
                // when the note is blank.
                if (!String.IsNullOrWhiteSpace(m_strApprovalNote)
                    && EndingEditSelectedItem(this, p_eventArg,out l_type))
                {
                    SelectedItem.AddHistory(new ItemHistory() { HistoryType = l_type, Note = m_strApprovalNote});
                    // The note is cleared after use so that a later edit without approval cannot
                    // reuse it.
                    m_strApprovalNote = "";
                }
            }
            (p_source as DataGrid).RowEditEnding += OnEndingEditSelectedItem;
        }

    }
}
