/*
 * Handles the promotion, reward, customer and stock-check side of the sales receipt screen.
 * Promotion rules run through RunDiscountBillRule into the engine with a callback. Imported
 * special vouchers add items and then call UpdateBillInfo with EndRunPromotion as the callback.
 * Entries collected by AddToListPromotionConfirm feed the distributed reward wizard, and that
 * wizard writes its edited sale back through RestoreSaleModel. The shared state is ItemsSource,
 * SelectedItem, ListPromotionApplied and ListStringForAlert. Messages arrive through Handle until
 * OnDeactivate unsubscribes on close.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Cache;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using BriviRen.Promotion.Views;
using BriviRen.Report;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.PromotionServices;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.AutoComplete;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Import;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.CommonEventArgs;
using MivoLix.Models;
using MivoLix.Models.EventObject;
using MivoLix.Views.Common;
using MivoLix.Views.Customer;
using MivoLix.Views.Customer.Model;
using MivoLix.Views.Sale.PoS;
using BriviRen.Language;
using BriviRen.DBEntity;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

#endregion

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>, IHandle
    {
        #region SalesReceipt
        /// <summary>
        /// Runs only when SelectedItem is not already an element of ItemsSource. It replaces the
        /// first row that has the same SKU and a matching quantity with SelectedItem. For a return,
        /// a row matches when its quantity is the negative of the selected one: selected SKU A with
        /// quantity -2 replaces row A with quantity 2. Without a match the list is left unchanged.
        /// </summary>
        public void SynchDataFromSource(bool b_returnItem)
        {
            try
            {
                if (!ItemsSource.Contains(SelectedItem))
                {
                    for (int i = 0; i < ItemsSource.Count; i++)
                    {
                        if (this.ItemsSource[i].SKU.Equals(SelectedItem.SKU))
                        {
                            if (b_returnItem)
                            {
                                // A returned line carries the opposite sign of the sold line, so
                                // the quantity is compared with -SelectedItem.Quantity rather than
                                // SelectedItem.Quantity.
                                if (ItemsSource[i].Quantity.Equals(-SelectedItem.Quantity))
                                {
                                    ItemsSource[i] = SelectedItem;
                                    // The break limits the replacement to one row, even when
                                    // several rows share the same SKU and quantity.
                                    break;
                                }
                            }
                            else
                            {
                                if (this.ItemsSource[i].Quantity.Equals(SelectedItem.Quantity))
                                {
                                    ItemsSource[i] = SelectedItem;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null SKU or a null SelectedItem, is written
                // to the "General" log category with priority 3 and is not rethrown, so the caller
                // cannot tell that the sync failed.
                logWriter.Write(string.Format("[POS] AddSaleReceipt::SynchDataFromSource() throw exception [{0}]", ex.Message), "General", 3);
            }
        }
        #endregion SalesReceipt


        #region Customer
        public int DiscountTimes { get; set; }
        public int FreeProductTimes { get; set; }
        public int DiscountAmountTimes { get; set; }
        public string SelectedStatus { get; set; }
        public string SelectedShippingMethod { get; set; }
        public string SelectedPaymentTerm { get; set; }
        public string SelectedPaymentBy { get; set; }
        public string Description { get; set; }
        public Dictionary<string, decimal> listRunTimePr { get; set; }
        public Dictionary<string, decimal> listRunTimePrOld { get; set; }
        public string IDRunPromotion { get; set; }
        public Dictionary<string, string> listIDPromotion { get; set; }
        public Dictionary<string, int> listIDRollback { get; set; }
    #endregion Customer

        #region ListEarningPointFormular
        /// <summary>
        /// Has no backing field of its own; reads and writes go straight to CustomerHelperObj, so
        /// setting this changes the helper's customer.
        /// </summary>
        public string CustomerCode
        {
            get { return this.CustomerHelperObj.CustomerID; }
            set { this.CustomerHelperObj.CustomerID = value; }
        }

        /// <summary>
        /// Read from customerMembershipLevelInfo on every get, so that object must be assigned
        /// before anything binds to this property.
        /// </summary>
        public string CustomerMembershipLevel
        {
            get { return customerMembershipLevelInfo.LevelName; }
        }
        public string PreviousMembershipLevel { get; set; }
        /// <summary>
        /// Not cached: every read calls PoSHelper.SearchCustomerGroup with the current
        /// CustomerCode, so a change of customer shows up on the next read.
        /// </summary>
        public string Customer_Group
        {
            get { return PoSHelper.SearchCustomerGroup(CustomerCode); }
        }
        #endregion ListEarningPoint

        #region Method

        #region PREMISSION

        #region VALIDATE
        /// <summary>
        /// Setting Handled to true stops the typed text from reaching the box. Empty text is
        /// rejected, "12" passes and "1a" is blocked. Char.IsNumber also accepts Unicode numeric
        /// characters outside 0–9.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            // Input passes only when every character of e.Text is a digit.
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(Char.IsNumber))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Guards pasting into numeric fields. If the clipboard text holds any non-numeric
        /// character, the whole system clipboard is cleared rather than filtered.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            char[] text = Clipboard.GetText().ToCharArray();

            if (!CheckCharArray(text))
            {
                Clipboard.Clear();
            }
        }

        /// <summary>
        /// Stops at the first non-numeric character. Unlike ValidatePhoneText, an empty array
        /// passes, so an empty clipboard is never cleared.
        /// </summary>
        private bool CheckCharArray(char[] carray)
        {
            foreach (char c in carray)
            {
                if (!Char.IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion VALIDATE
        #endregion PREMISSION


        #region CUSTOMER
        /// <summary>
        /// Nothing opens when no customer is selected. The dialog gets the update callback and
        /// routes its service selection to DoSearchService. ShowDialog is modal, so this call
        /// returns only after the dialog closes.
        /// </summary>
        public void Open_CustomerInfoDlg()
        {
            if (!string.IsNullOrWhiteSpace(this.CustomerID))
            {
                Customer.CustomerInfo_DlgModel cusDlgModel = new Customer.CustomerInfo_DlgModel(CustomerID);
                cusDlgModel.OnCustomerUpdated = this.OnCustomerUpdated;
                cusDlgModel.ServiceCardModel.OnSelectedServiceEvent += DoSearchService;
                (MainView as MainWindowModel).WindowManager.ShowDialog(cusDlgModel);
            }
        }

        #endregion CUSTOMER
        #region DISTRIBUTED REWARD
        public void Open_RewardDlg()
        {
            //This way, if no special promotion apply, distributed reward will be disable.
            if (ListPromotionConfirm.Any())
            {
                // A new wizard model is built on each open, so the RestoreSaleModel subscription
                // below belongs to that wizard only.
                PromotionPreview = new PromotionWizardViewModel();

                if (PromotionPreview != null)
                {
                    // Lets the wizard push its edited sale model back into this screen through
                    // RestoreSaleModel.
                    PromotionPreview.OnSaleModelChange += RestoreSaleModel;
                    PromotionPreview.ClearAllData();
                    DistributedRewardView userControl = null;
                    // The WPF view is created through the dispatcher so that it is built on the UI
                    // thread.
                    Application.Current.Dispatcher.Invoke(() => userControl =
                        new DistributedRewardView(this, ListPromotionConfirm));

                    // The view must be passed to the wizard before the dialog is shown, so the
                    // wizard has content to display.
                    PromotionPreview.Construct(userControl);

                    //Running promotion preview on UI thread.
                    Application.Current.Dispatcher.Invoke(
                        () => {
                            //Running promotion preview in a dialog.
                            MainView.WindowManager.ShowDialog(PromotionPreview);

                            //Promotion preview dialog is higher than POS when close.
                            //In order to fix this issue, need to active the main window.
                            Application.Current.MainWindow.Activate();
                        });
                }
            }
        }

        /// <summary>
        /// Copies bill, items, applied promotions, alerts, point flags and referral data from the
        /// model the wizard hands back, and resets ListEarningPointFormular to empty. UpdateBill
        /// runs only after every field is assigned, so totals use the restored data. NotifyAll
        /// comes last so bindings refresh once.
        /// </summary>
        private void RestoreSaleModel(ISaleModel model)
        {
            this.BillInfo = model.BillInfo;
            this.ItemsSource = model.ItemsSource;
            ListPromotionApplied = model.ListPromotionApplied;
            ListStringForAlert = model.ListStringForAlert;
            EarningPointMinus = model.EarningPointMinus;
            IsReferralCondition = model.IsReferralCondition;
            DoNotAppliedEarningPoint = model.DoNotAppliedEarningPoint;
            AllowMinusEarningPoint = model.AllowMinusEarningPoint;
            ReferalValue = model.ReferalValue;
            this.ReferrelByCustomerID = model.ReferrelByCustomerID;
            ListEarningPointFormular = new Dictionary<string, string>();

            UpdateBill();
            NotifyAll();
        }
        #endregion DISTRIBUTED REWARD

        #region PROMOTION

        public void Open_PromotionDlg()
        {
            // The dialog is looked up by the key "PromotionInfoDialog", and the code below runs
            // only when that lookup gives a non-null result.
            IGenericInterface promotionInfoView = IoC.Get<IGenericInterface>("PromotionInfoDialog");
            if (promotionInfoView != null)
            {
                // The dialog is filled with the current alert texts and ImagePromoFormat is set to
                // "normal" before the modal dialog opens.
                promotionInfoView.Construct(ListStringForAlert);
                ImagePromoFormat = "normal";
                MainView.WindowManager.ShowDialog(promotionInfoView);
            }
        }

        /// <summary>
        /// Apply looks up each imported entry in the local catalog by its ItemName as a SKU and
        /// skips entries not found. Each found item is added as a normal item, with the numbers
        /// updated after each one, and promotions run once after the loop. Execute runs promotions
        /// without adding anything.
        /// </summary>
        public void OpenImportSpecialVoucher()
        {
            MultiImportSpecialVoucher multiSpecailVoucher = new MultiImportSpecialVoucher();
            multiSpecailVoucher.ApplyClick += (sender, e) =>
            {
                foreach (Item item in (sender as MultiImportSpecialVoucher).ListItems)
                {
                    item_tbl item_Tbl = this.catalogLocalService.GetItemBySKU(item.ItemName);
                    if (item_Tbl != null)
                    {
                        itemVO itemvo = ConvertItemTbl2VO(item_Tbl);
                        ItemWrapper wrapper = ConvertItemVOToItemWrapper(itemvo);

                        wrapper.Store = Config.GetInstance.Store.ID;
                        // The voucher code is kept in the note with a "SPECIAL:" prefix, so code
                        // X1 gives "SPECIAL:X1".
                        wrapper.Note = "SPECIAL:" + item.ItemCode;

                        wrapper.ListBA = defaultBASelected;

                        AddItemsSource(wrapper, MainWindowModel.SearchItemCondition.Search_Normal_Item);
                        UpdateNumber();
                    }
                }
                ExecuteSpecialPromotion();
            };
            multiSpecailVoucher.ExecuteClick += (s, e) =>
            {
                ExecuteSpecialPromotion();
            };
            DialogHelper.ShowChoosingDialog(multiSpecailVoucher);
        }
         
        /// <summary>
        /// Focuses the search box again, then recomputes the bill with promotion type 2 and
        /// EndRunPromotion as the callback that reports the outcome.
        /// </summary>
        private void ExecuteSpecialPromotion()
        {
            m_View.txtSearchID.Focus();
            UpdateBillInfo(EndRunPromotion, 2);
        }

        /// <summary>
        /// Replacing the collection, as RestoreSaleModel does, raises the change notification.
        /// Adding or removing entries relies on BindableCollection's own notifications instead.
        /// </summary>
        public BindableCollection<PromotionAppliedWrapper> ListPromotionApplied
        {
            get
            {
                return _listPromotionApplied;
            }
            set
            {
                _listPromotionApplied = value;
                NotifyOfPropertyChange(() => ListPromotionApplied);
            }
        }

        /// <summary>
        /// Runs only when EnableRunRule and CanEnablePromotion are both true. Type 1, the loyalty
        /// case, also needs LoyaltyFlag; any other type runs without it. If type 1 is requested
        /// while LoyaltyFlag is false, nothing runs and the callback is never invoked.
        /// </summary>
        private void RunDiscountBillRule(Action callback, int promotionType)
        {
            if (this.EnableRunRule == true && this.CanEnablePromotion)
            {
                if ((promotionType == 1 && LoyaltyFlag) || (promotionType != 1))
                {
                    // Points and membership are refreshed first so the engine evaluates rules
                    // against the current customer state.
                    UpdateCustomerPoints();                      // Update current customer points
                    SearchMemberShip();
                    this.engine.RunDiscountBillRule(this, callback, promotionType);
                }
            }
        }

        /// <summary>
        /// Warns only when at least one promotion was attempted and none succeeded: three applied
        /// with zero successes shows the message. A null or empty list stays silent.
        /// </summary>
        public void EndRunPromotion()
        {
            if (ListPromotionApplied != null && ListPromotionApplied.Any())
            {
                if (ListPromotionApplied.Count(x => x.AppliedSuccess) == 0)
                {
                    DialogHelper.ShowInformationMessage(LanguageManager.GetResource("MSG_PROMOTION_APPLY_FAIL"));
                }
            }
        }

        public void CheckAndShowCoupon()
        {
            // ListStringForAlert must hold at least one entry, because First throws
            // InvalidOperationException on an empty list.
            DialogHelper.ShowInformationMessage(ListStringForAlert.First());
        }

        public IEventAggregator arrgegator { get; set; }

        public bool StopAllRules { get; set; }

        /// <summary>
        /// Only sets the flag to true; nothing here resets it.
        /// </summary>
        public void SetStopAllRules()
        {
            StopAllRules = true;
        }

        public Dictionary<long, bool > dictPromotionApply { get; set; }

        /// <summary>
        /// Adding any entry enables reward distribution. ClearListPromotionConfirm empties the list
        /// but leaves CanDistributeReward as it was.
        /// </summary>
        public void AddToListPromotionConfirm(object vo)
        {
            ListPromotionConfirm.Add(vo);
            CanDistributeReward = true;
        }

        public void ClearListPromotionConfirm()
        {
            if (ListPromotionConfirm != null)
            {
                ListPromotionConfirm.Clear();
            }
        }
        #endregion PROMOTION

        /// <summary>
        /// Generate and preview invoice
        /// </summary>
        public void Open_InvoiceDlg()
        {
            Invoice_DlgModel receiptDlgModel = MainView.OpenMDIView<Invoice_DlgModel>("Receipt");
            // Any value of Re_AddSaleReceipt other than Collapsed, Hidden included, maps to
            // Visible.
            receiptDlgModel.HideWhenReAdd = (Re_AddSaleReceipt == Visibility.Collapsed) ? Visibility.Collapsed : Visibility.Visible;
            if (receiptDlgModel.HideWhenReAdd == Visibility.Visible)
            {
                // The clone actions are wired only when re-add is visible, so a collapsed receipt
                // view has no clone behavior attached.
                receiptDlgModel.ActionCloneBill = (ft) => CloneBill(ft);
                receiptDlgModel.ActionCheckBeforeCloneBill = (t) => CheckExistBillWhenCloneBill(t);
            }
            MainView.ActivateItem(receiptDlgModel); 
        }

        #region Discount Amount for each item.
        /// <summary>
        /// Two phases. Outside sell-product mode it only handles the mode decision and returns
        /// without checking stock. Otherwise it fills iStatus from inventory and decides through
        /// the two ref flags whether an out-of-stock item may be sold.
        /// </summary>
        private void SellGood(itemVO item, inventoryDetailVO iv,
            Sale.PoS.PoSHelper.ItemSellStatus iStatus, ref bool IsForceAsReturnItem, ref bool IsSellOutOfStock)
        {
            if (IsSellProduct == false)
            {
                if (checkExistBill())
                {
                    ConfirmGiftCardDlgModel conModel = null;
                    if (IsSellProduct)
                    {
                        conModel = new ConfirmGiftCardDlgModel(1);
                    }
                    else
                    {
                        conModel = new ConfirmGiftCardDlgModel(2);
                    }
                    MainView.Open_ConfirmSellGiftCard(conModel);
                    // Hold saves the current receipt with status 1 and leaves sell mode, Void only
                    // leaves the mode, and any other choice clears both ref flags.
                    if (conModel.IsHold)
                    {
                        GetReceiptInfo(1);
                        saleLocalService.AddSaleReceipt(receiptVO, 1);
                        ChangeMode(false);
                        return;
                    }
                    else if (conModel.IsVoid)
                    {
                        ChangeMode(false);
                        return;
                    }
                    else
                    {
                        IsForceAsReturnItem = false;
                        IsSellOutOfStock = false;
                    }
                }
                else
                {
                    string Message = "";
                    string Title = "";
                    Message = LanguageResource.GetLanguage("MSG_POS_029_5");
                    Title = LanguageResource.GetLanguage("Message_InfoCaption");
                    // With no existing bill, OK switches the mode: true for CustomerType 0 and
                    // false otherwise. Cancel clears both ref flags.
                    if (DialogHelper.ShowMessage(Message, Title, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question)
                                                  == System.Windows.MessageBoxResult.OK)
                    {
                        //In this case, should reset mode
                            if (CustomerType == 0)
                            {
                                ChangeMode(true);
                            }
                            else
                            {
                                ChangeMode(false);
                            }
                        
                    }
                    else
                    {
                        IsForceAsReturnItem = false;
                        IsSellOutOfStock = false;
                    }
                }

                return;
            }

            if (iv != null)
            {
                iStatus.RealQty = iv.realQty;
                iStatus.MinQty = iv.minQty;
                iStatus.IsInventoryDeleted = iv.deleteFlag1;
                iStatus.IslInventoryDetailDeleted = iv.deleteFlag2;
                // A real quantity of zero or less counts as out of stock: realQty 0 gives
                // IsOutOfStock true, realQty 3 gives false.
                iStatus.IsOutOfStock = iStatus.RealQty > 0 ? false : true;
            }
            else
            {
                // Without an inventory record the item is treated as quantity 0, which leads into
                // the out-of-stock check below.
                iStatus.RealQty = 0;
                iStatus.MinQty = 0;
                iStatus.IsOutOfStock = true;
            }

            // Applies only to itemType 0 items with no stock that are not already forced to be a
            // return.
            if (0 >= iStatus.RealQty && item.itemType == 0 && !IsForceAsReturnItem)
            {
                if (PosInfo.IsAllowSellItemOutOfStock == false)
                {
                    if (CannotSellItemOutOfStock != null)
                    {
                        // The handler may set IsForceAsReturnItem through the out parameter. When
                        // it stays false, selling out of stock is refused and the method returns.
                        // If no handler is subscribed, both flags stay unchanged.
                        this.CannotSellItemOutOfStock.Invoke(this, out IsForceAsReturnItem);
                        if (IsForceAsReturnItem == false)
                        {
                            IsSellOutOfStock = false;
                            return;
                        }
                    }
                }
                else
                {
                    if (ItemOutOfStock != null)
                    {
                        // When the store allows out-of-stock sales, the handler's return value
                        // decides IsSellOutOfStock.
                        IsSellOutOfStock = ItemOutOfStock.Invoke(this, new EventWrongCode(item.sku), ref IsSellOutOfStock);
                    }
                }
            }

        }
        #endregion Discount Amount for each item.

        #endregion Method
        /// <summary>
        /// ExecuteSpecialPromotion uses this view to move focus back to the search box.
        /// </summary>
        public AddSalesReceipt m_View { get; set; }

        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                // Unsubscribes only on a real close, so a deactivated but still open tab keeps
                // receiving messages.
                arrgegator.Unsubscribe(this);
            }
            base.OnDeactivate(close);
        }

        # region Event handle
        ///<summary>
        /// Update customer Information handle
        /// </summary>
        /// <param name="message">The received event message.</param>
        public void Handle(object message)
        {
            // The exact type is compared, so subclasses of CustomerInfoEO do not match. message
            // must be non-null, because GetType is called on it.
            if (message.GetType() == typeof(CustomerInfoEO))
            {
                CustomerInfoEO customerInfo = message as CustomerInfoEO;
                if (customerInfo != null && customerInfo.isSaleSreen == true)
                {
                    // Auto-complete is switched off before the fields below are assigned and
                    // switched back on after they are all set.
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);

                    // Clears the helper, sets the ID and searches, then assigns the name, phone
                    // and barcode from the event, all before membership and points are refreshed.
                    CustomerHelperObj.Clear(false);
                    this.CustomerID = customerInfo.CustomerID;
                    CustomerHelperObj.DoSearch();
                    this.CustomerName = customerInfo.CustomerName;
                    this.CustomerPhone = customerInfo.CustomerPhone;
                    this.CustomerFirstName = customerInfo.CustomerFirstName;
                    this.CustomerLastName = customerInfo.CustomerLastName;
                    this.CustomerBarcode = customerInfo.CustomerBarcode;
                    SearchMemberShip();
                    UpdateCustomerPoints();

                    IsClear = true;
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
                    // Listeners are told the customer load is finished, with null event arguments.
                    if (OnFinishSearchCustomer != null)
                        OnFinishSearchCustomer(this, null);
                }

                
            }
            // This check is separate from the one above, so a PromotionSuccess message opens the
            // payment dialog whatever happened before.
            if (message.GetType() == typeof(PromotionSuccess))
            {
                Open_PaymentDlg();
            }
        }
        #endregion
    }
}
