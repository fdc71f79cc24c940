/*
 * Sets up and maintains the working state of a sale receipt tab. The constructor resolves local
 * services from the container, resets shared cache entries, creates commands and collections, and
 * reads config flags. ResetBillInfo removes the results of one promotion type from applied
 * promotions, bill promotions, item lines and earning-point dictionaries; UpdateBillInfo calls it
 * and then reruns discount rules when promotions may apply. UpdateBill turns the line amounts into
 * subtotal and total, and most handlers end by calling it. The customer search handlers switch
 * autocomplete off during a lookup, then refresh customer points and the bill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.Entity;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Input;
using System.ServiceModel;
using DevExpress.Xpf.Editors;
using System.Security.Principal;

using BriviRen.Services.SaleServices;
using BriviRen.Services.PromotionServices;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.CatalogServices;

using BriviRen.Framework;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.LocalService;
using BriviRen.Framework.Utils;
using BriviRen.Cache.MemCache;
using BriviRen.ServicesInterface.MDITab;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.ViewModels;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.AutoComplete;
using System.Windows.Controls;
using MivoLix.Views.Sale.Objects;
using System.Collections.ObjectModel;
using MivoLix.Models.Sales;
using System.Windows.Threading;
using static MivoLix.Views.AddSalesReceiptModel;
using Newtonsoft.Json;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        #region properties
        /// <summary>
        /// isReAdd selects the mode. Re-add mode hides Re_AddSaleReceipt and fixes CurrentDateTime
        /// to today's date, and UpdateCustomerPoints later uses that date for the point lookup
        /// instead of the current time.
        /// </summary>
        public AddSalesReceiptModel(bool isReAdd)
        {
            PosInfo = Config.GetInstance.POS;
            storeInfo = Config.GetInstance.Store;
            terminalInfo = Config.GetInstance.Terminal;
            // These local services are resolved once here, and later methods such as
            // UpdateCustomerPoints, updateVoucherValidFromDate and the config reads below use
            // these fields.
            masterLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            promotionLocalService = CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>();
            saleLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
            membershipLocalService = CALDAVIOUnityContainer.Current.GetInstance<IMembershipLocalService>();
            inventoryLocalService = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>();
            catalogLocalService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>();
            customerLocalService = CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
            _ItemSelectSKU = new BriviRen.WSProxy.WcfInventoryService.stockItemSCO();
            _isSellProduct = true;
            _modeSaleGiftCard = true;
            _customerPointTotal = 0;
            _customerPointUsed = 0;

            _listPromotionConfirm = new BindableCollection<object>();

            _ListBA = "Test Text";

            AutoApplyReasonCode = string.Empty;

            oldReceiptNumber = string.Empty;

            _customer_memberShip = "";

            viewUpcCol = Visibility.Collapsed;

            BillHistory = new ItemHistory();

            m_strNote = "";
            IsClear = true;
            EnableRunRule = true;
            m_strApprovalNote = "";
            engine = IoC.Get<IPromotionRuleEngine>();
            // Both dictionaries are keyed by promotion type, and ResetBillInfo removes the entry
            // for the type it resets.
            EarningAppliedMethod = new Dictionary<int, EarningpointMethod>();
            EarningPointValue = new Dictionary<int, decimal>();
            if (!isReAdd)
            {
                Re_AddSaleReceipt = Visibility.Visible;
                DisplayName = MivoLix.Views.Common.LanguageResource.ADD_SALE_RECEIPT;
            }
            else
            {
                Re_AddSaleReceipt = Visibility.Collapsed;
                DisplayName = MivoLix.Views.Common.LanguageResource.RE_ADD_SALE_RECEIPT;
                // DateTime.Now.Date gives midnight of the current day, so a re-added receipt
                // starts with a date and no time of day.
                CurrentDateTime = DateTime.Now.Date;
            }

            EnableF12 = true;
            ListPromotionApplied = new BindableCollection<PromotionAppliedWrapper>();
            IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_create.png";

            //curtomer point earning remaining
            EarningPointMinus = new Dictionary<string, int>();
            AllowMinusEarningPoint = new Dictionary<string, PromotionAppliedWrapper>();

            // Subscribing lets this model, as an IHandle<object>, receive messages published on
            // the event aggregator.
            arrgegator = IoC.Get<IEventAggregator>();
            arrgegator.Subscribe(this);

            #region __Cache
            ICache cache = IoC.Get<ICache>();
            // ClearAll empties the whole cache, so the temp entry and any other cached promotion
            // state from an earlier receipt are dropped before this tab starts.
            cache.Clear("__.__temp");
            cache.ClearAll();
            #endregion
            // Pop reads and removes the rejection marker. When nothing comes back, the marker is
            // pushed again below, so the marker is in the cache once construction ends.
            object checkReject = cache.Pop("Promotion__Rejected");


            cache.Clear("Promotion__Check_F12");
            cache.Clear("Promotion__Check_Pay");



            if (checkReject == null)
            {
                IoC.Get<ICache>().Push("Promotion__Rejected", "Reject all promotion now.");
            }
            PromotionOrderSubTotalCollection = new Dictionary<string, decimal>();
            PromotionOrderSubTotalOriginCollection = new Dictionary<string, decimal>();
            PromotionFriendGetFriendCollection = new Dictionary<string, decimal>();

            IsDelete = false;
            StopAllRules = false;

            ListStringForAlert = new List<string>();
            dictPromotionApply = new Dictionary<long, bool>();

            //check exist for enable promotion
            if (CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>().FindAllPromotionRules() != null)
            {
                CanEnablePromotion = true;
            }

            ImageFormat = "normal";
            ImagePromoFormat = "normal";
            IsConfirmClose = true;
            ItemsSource = new BindableCollection<ItemWrapper>();

            // Each command pairs an action with its can-execute check, so the bound controls
            // enable or disable themselves through the Can* methods.
            _SearchCmd = new DelegateCommand<POSSearchType>(DoSearch, CanSearch);
            _SearchSKUCmd = new DelegateCommand(DoSearchSKU, CanSearchSKU);
            _searchItemNameCmd = new DelegateCommand(DoSearchItemName, CanSearchItemName);
            _ItemActionCmd = new DelegateCommand<ItemAction>(DoItemAction, CanItemAction);

            LstSalesman = new ObservableCollection<Person>();
            LstSKU = new ObservableCollection<string>();
            PaymentList = new BindableCollection<PaymentParam>();
            VoucherList = new BindableCollection<voucher_gift_tbl>();

            // BillInfo holds the subtotal, total and bill-level discounts that UpdateBill writes,
            // so it must exist before the first UpdateBill or ResetBillInfo call.
            BillInfo = new BillTotal();

            NotifyMessage = string.Empty;
            BillNote = string.Empty;

            RefreshLstSalesman();

            CustomerHelperObj = new CustomerHelper();

            // The terminal comes from config, and the cashier comes from securityService's current
            // user, which must be set by the time the tab is built.
            TerminalID = terminalInfo.ID;
            CashierID = securityService.CurrentUser.StaffCode;
            CashierName = securityService.CurrentUser.Name;

            SelectedSalesman = null;

            // The handler only writes the sender to the console; it does not recompute totals.
            ItemsSource.CollectionChanged += ItemsSource_CollectionChanged;

            // These notifications push the initial values to the bindings after the fields are
            // assigned.
            NotifyPropertyChanged("LstSalesman");
            NotifyPropertyChanged("SelectedSalesman");
            NotifyPropertyChanged("TerminalID");
            NotifyPropertyChanged("CashierID");
            NotifyPropertyChanged("CashierName");
            NotifyPropertyChanged("LstCustomer");
            NotifyPropertyChanged("ItemsSource");
            NotifyPropertyChanged("Note");
            NotifyPropertyChanged("SalesmanCode");

            // Row details appear for the selected row only when POS_SHOW_DETAIL_ITEM is true;
            // otherwise they stay collapsed.
            if (Constants.POS_SHOW_DETAIL_ITEM == true)
                ShowDetailItemVis = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            else
                ShowDetailItemVis = DataGridRowDetailsVisibilityMode.Collapsed;

            //check Merge Bill item
            string flag = masterLocalService.getConfigByKey("merge_bill_item_flag");
            // Each flag is read as a string by key and converted with
            // ConfigUtils.ConvertToBoolean, so the value is fixed for the life of this tab.
            isMergeBillItem = ConfigUtils.ConvertToBoolean(flag);

            //Check apply promotion KHS or not
            string flag2 = masterLocalService.getConfigByKey("apply_promotion_khs_flag");
            IsApplyPromotionKHS = ConfigUtils.ConvertToBoolean(flag2);

            string add_reward_when_buying = masterLocalService.getConfigByKey("add_reward_when_buying");
            isAddRewardWhenBuying = ConfigUtils.ConvertToBoolean(add_reward_when_buying);

            if (ConfigUtils.ConvertToBoolean(masterLocalService.getConfigByKey("sale_receipt_upc_col")))
                ViewUpcCol = Visibility.Visible;
            else
                ViewUpcCol = Visibility.Collapsed;

            extraInfoModel = new SRExtraInfoModel();
        }

        /// <summary>
        /// This only logs; it has no effect on the bill.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Console.Write("Item sources change: " + sender?.ToString());
        }


        /// <summary>
        /// Setting an item attaches SelectedItem_PropertyChanged to its CustomPropertyChanged
        /// event, so any edit to that line reruns UpdateBill. A null value attaches nothing but
        /// still raises the change notification.
        /// </summary>
        public ItemWrapper SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                if (_SelectedItem != null)
                {
                    _SelectedItem.CustomPropertyChanged += SelectedItem_PropertyChanged;
                }
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }


        /// <summary>
        /// Each line first recomputes its discount price and amount, and only then are the
        /// bill-level properties notified, so bindings read the updated line values; UpdateNumber
        /// runs last.
        /// </summary>
        public void NotifyAll()
        {
            if (ItemsSource != null)
            {
                ItemsSource.Apply((x) =>
                {
                    x.Update_DiscountPrice_Amount();
                });
            }
            NotifyOfPropertyChange(() => TotalUnit);
            NotifyOfPropertyChange(() => BillDiscount);
            NotifyOfPropertyChange(() => SubTotal);
            NotifyOfPropertyChange(() => Total);
            NotifyOfPropertyChange(() => ImageFormat);
            NotifyOfPropertyChange(() => CanEnablePromotion);
            NotifyOfPropertyChange(() => CanDistributeReward);
            NotifyOfPropertyChange(() => DiscountAmount);
            NotifyOfPropertyChange(() => ListPromotionApplied);
            NotifyOfPropertyChange(() => ItemsSource);

            UpdateNumber();
        }

        /// <summary>
        /// A null property name tells the bindings that every property changed, so all of them
        /// re-read their values.
        /// </summary>
        public void NotifyOfPropertyChangeAll()
        {
            NotifyOfPropertyChange(null);
        }
        #endregion

        /// <summary>
        /// Runs only when the receipt is not on hold. For each free voucher, ValidFrom is taken
        /// from the voucher's EffectedDay. For example, EffectedDay 3 gives CreateDate plus three
        /// days, passed through DateUtils.GetMinDate, while 0 or less keeps CreateDate. GetVoucher
        /// must return a voucher for each code, because EffectedDay is read without a null check.
        /// </summary>
        private void updateVoucherValidFromDate()
        {
            if (receiptVO.ReceiptStatus != Constants.SR_STATUS_HOLD)
            {
                VoucherGiftVO voucher;
                foreach (var v in receiptVO.FreeVouchers)
                {
                    voucher = saleLocalService.GetVoucher(v.VoucherGiftCode);
                    if (voucher.EffectedDay > 0)
                        v.ValidFrom = DateUtils.GetMinDate(receiptVO.CreateDate.AddDays(voucher.EffectedDay));
                    else
                        v.ValidFrom = receiptVO.CreateDate;
                }
            }
        }

        /// <summary>
        /// The search box gets focus first. The bill is then reset for the given type, and the
        /// rules are rerun only when CanApplyPromotion is true, so the callback is handed on only
        /// in that case and never runs when promotions are disabled.
        /// </summary>
        private void UpdateBillInfo(Action callback = null, int promotionType = 0)
        {
            if (m_View != null)
                m_View.txtSearchID.Focus();
            ResetBillInfo(promotionType);

            if (CanApplyPromotion)
            {
                RunDiscountBillRule(callback, promotionType);
            }


        }

        /// <summary>
        /// promotionType 0 resets the main promotion run and also clears bill discounts, referral
        /// state and pending confirmations. Any other value removes only results of that type, and
        /// bill discounts stay as they are.
        /// </summary>
        private void ResetBillInfo(int promotionType = 0)
        {
            if (promotionType == 0)
            {
                ImagePromoFormat = "normal";

                //clear Referral BillEarning point
                IsReferralCondition = false;
                ReferalValue = 0;
                ReferrelByCustomerID = null;

                ListPromotionConfirm.Clear();

                this.DoNotAppliedEarningPoint = false;

                if (this.BillInfo != null)
                {
                    this.BillInfo.DiscountAmount = 0;
                    this.BillInfo.DiscountPercent = 0;
                }
            }


            //remove value from Dict
            EarningPointValue?.Remove(promotionType);

            EarningAppliedMethod?.Remove(promotionType);

            if (ListEarningPointFormular != null)
            {
                // Only keys with exactly three underscore-separated parts whose middle part equals
                // the type are removed. For example, "a_2_b" goes when promotionType is 2, while
                // "a_2" or "a_2_b_c" stay.
                var lstItemQuery = ListEarningPointFormular.Keys.Where((x) =>
                {
                    if (x.Split('_').Length == 3 && (x.Split('_')[1] == promotionType.ToString()))
                        return true;
                    else
                        return false;
                }
                   ).ToList();
                // The keys were copied with ToList first, because removing from the dictionary
                // while enumerating its keys would throw.
                foreach (var item in lstItemQuery)
                {
                    ListEarningPointFormular.Remove(item);
                }
            }
            //Clear all cached earning points.
            IoC.Get<ICache>().ClearAll();

            #region remove AllowMinusEarningPoint + EarningPointMinus list
            // Entries are selected by the wrapper's Type, and the wrapper's Code is used as the
            // key to remove from both AllowMinusEarningPoint and EarningPointMinus.
            var lstMinusPonitQuery = AllowMinusEarningPoint.Where((x) => x.Value.Type == promotionType).ToList();
            if (lstMinusPonitQuery != null)
            {
                foreach (var earningPoint in lstMinusPonitQuery)
                {
                    string promoCode = earningPoint.Value.Code;
                    AllowMinusEarningPoint.Remove(promoCode);
                    EarningPointMinus.Remove(promoCode);
                }
            }
            #endregion

            //Remove ListPromotionCconfirm
            this.ListPromotionConfirm.Clear();

            //reset ListPromotion
            if (this.ListPromotionApplied != null)
            {
                // For type 0, every applied promotion except types 3 and 5 is removed; for any
                // other type, only entries of that exact type are removed. ToList collects the
                // matches before RemoveRange changes the collection.
                var listItemRemoves = this.ListPromotionApplied.Where((x) =>
                {
                    if (promotionType == 0)
                    {
                        //for main promotion
                        if (x.Type != 3 && x.Type != 5) // Ignore bill Earning Point and Referral Point Type
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        if (x.Type == promotionType)
                            return true;
                        else
                            return false;
                    }

                }).ToList();


                this.ListPromotionApplied.RemoveRange(listItemRemoves);
            }

            if (BillInfo != null && BillInfo.BillPromotions != null)
            {
                // Bill promotions follow the same rule but keep only type 3 on a main reset; type
                // 5 entries are removed here.
                this.BillInfo.BillPromotions.RemoveAll((x) =>
                {
                    if (promotionType == 0)
                    {
                        if (x.PromotionType != 3)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        return x.PromotionType == promotionType;
                    }
                });
            }

            //Get the free lines the promotions added (hasPromotion) in Collection.
            var ItemToRemoves = ItemsSource.Where(
                (x) =>
                {
                    if (x.hasPromotion)
                        return true;
                    else
                        return false;
                }).ToArray();

            //Remove the promotion lines above
            this.ItemsSource.RemoveRange(ItemToRemoves);
            //Sync
            if (ItemsSource != null && ItemsSource.Any())
            {
                // Each remaining line loses its earning points and promotions by the same type
                // rule as the bill promotions: everything but type 3 for a main reset, or only the
                // given type.
                foreach (var item in ItemsSource)
                {
                    if (item.ItemEarningPoints != null)
                    {
                        item.ItemEarningPoints.RemoveAll((x) =>
                        {
                            if (promotionType == 0)
                            {
                                if (x.PromotionType != 3)
                                    return true;
                                else
                                    return false;
                            }
                            else
                            {
                                return x.PromotionType == promotionType;
                            }
                        });
                    }

                    if (item.ItemPromotions != null)
                    {
                        item.ItemPromotions.RemoveAll((x) =>
                        {
                            if (promotionType == 0)
                            {
                                if (x.PromotionType != 3)
                                    return true;
                                else
                                    return false;
                            }
                            else
                            {
                                return x.PromotionType == promotionType;
                            }
                        });
                    }
                }

                // MergeItemSource runs only when lines remain. NotifyAll and UpdateBill below run
                // in every case, so the totals are recomputed even for an empty receipt.
                NotifyAll();
                MergeItemSource();
            }

            NotifyAll();
            UpdateBill();
            StopAllRules = false;

            //Only add promotion reward
            CanDistributeReward = false;
            if (ListPromotionApplied != null)
            {
                // Here every applied promotion whose Type is not 1 is removed. For example, a
                // type-0 reset that kept entries of types 3 and 5 above leaves an empty list after
                // this step, and a type-3 reset leaves only the type-1 entries.
                var ppas = ListPromotionApplied.Where((x) => x.Type != 1).ToList();
                ListPromotionApplied.RemoveRange(ppas);
            }

            // The messages, bill note and alert texts from the previous rule run are cleared so
            // they do not carry over into the next run.
            NotifyMessage = string.Empty;
            BillNote = string.Empty;
            ListStringForAlert.Clear();
        }

        #region Handler
        /// <summary>
        /// Subtotal is the sum of the line amounts. Total applies the percent discount, then the
        /// amount discount, to the absolute value and then restores the sign. For example, 1000
        /// with 10% and 50 off gives 1000 - 100 - 50 = 850, and -200 with 10% and 5 off gives -(200
        /// - 20 - 5) = -175. Above the limit, BillInfo is left as it was, MoneyOutOfRange is raised
        /// and the method returns false. QuantityChanged is raised in both cases, and an exception
        /// is logged and returns false.
        /// </summary>
        public bool UpdateBill()
        {
            try
            {
                bool result = false;
                decimal total_amt = ItemsSource.Sum((m) => m.Amount);
                //The total of bill can be up to 9,999,999,999. if be larger than this, actions are blocked.
                if (total_amt <= 9999999999)
                {
                    bool agrmToMinus = false;

                    decimal calculateTotalAmt;
                    calculateTotalAmt = BillInfo.SubTotal = total_amt;
                    if (total_amt < 0)
                    {
                        agrmToMinus = true;
                        calculateTotalAmt = -calculateTotalAmt;
                    }

                    BillInfo.Total = calculateTotalAmt - BillInfo.DiscountPercent * calculateTotalAmt / 100 - BillInfo.DiscountAmount;

                    if (agrmToMinus)
                    {
                        BillInfo.Total = -BillInfo.Total;
                    }
                    NotifyAll();
                    result = true;
                }
                else
                {
                    if (MoneyOutOfRange != null)
                        MoneyOutOfRange(this, null);
                    result = false;
                }

                if (QuantityChanged != null)
                    QuantityChanged();

                //return the result (judged by bill amount)
                return result;
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("[POS] Exception while calling UpdateBill, ex = [{0}]", ex.ToString()), "General", 3);
                return false;
            }
        }

        /// <summary>
        /// Any property change on the selected line, whichever property it is, recomputes the whole
        /// bill.
        /// </summary>
        void SelectedItem_PropertyChanged(object sender, string p_strPropertyName)
        {
            UpdateBill();
        }

        /// <summary>
        /// Loads up to CustomerHelper.MAX_ITEM items that are not deleted and whose sku or upc
        /// starts with ItemCode. Each entry is stored as sku, separator and English name. The list
        /// is rebuilt only when it is empty or its first entry does not start with the current
        /// ItemCode. For example, after typing "12" then "123", a first entry "1234…" keeps the
        /// list, but "1299…" forces a reload.
        /// </summary>
        public void RefreshLstSKU()
        {
            try
            {
                if (LstSKU == null) return;
                // The query runs while the context is open, because the foreach below enumerates
                // it inside the using block. Shared connections are closed after the block ends.
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    #region check null
                    var itemTable = entities.item_tbl;
                    if (itemTable == null)
                    {
                        logWriter.Write(string.Format("[POS] item_tbl = {0}", itemTable), "General", 4);
                        logWriter.Write(string.Format("[POS] item_tbl = {0}", itemTable), "General", 4);
                    }
                    #endregion

                    var lstItemQuery = itemTable.Where((i) => (i.sku.StartsWith(ItemCode) || i.upc.StartsWith(ItemCode)) && i.delete_flag == false);

                    //Get max_item from configuration file
                    var lstItem = lstItemQuery.Select(i => new { i.sku, i.item_name_en }).Take(CustomerHelper.MAX_ITEM);
                    if (lstItem != null)
                    {
                        if ((LstSKU.Count > 0 && !LstSKU[0].StartsWith(ItemCode)) || LstSKU.Count == 0)
                        {
                            LstSKU.Clear();

                            foreach (var lItem in lstItem)
                            {
                                LstSKU.Add(string.Format("{0}{1}{2}", lItem.sku, PoSHelper.SEPARATOR, lItem.item_name_en));
                            }
                            NotifyPropertyChanged("LstSKU");
                        }

                    }
                }
                //Close connection
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception e)
            {
                // The catch resolves its own LogWriter from the Enterprise Library container and
                // writes only when that lookup returns one.
                LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
                if (logWriter != null)
                {
                    logWriter.Write(string.Format("An exception was thrown when refershing LstSKU, ex = [{0}]", e.ToString()), "General",3);
                }
            }
        }

        /// <summary>
        /// Acts only on Enter and only when isCustomerIDNormal accepts CustomerID. Autocomplete is
        /// switched off during the search, and is switched back on, with points refreshed, only
        /// when CustomerID is non-empty and shorter than 20 characters. Otherwise autocomplete
        /// stays off, while UpdateBill still runs.
        /// </summary>
        public void SearchCustomerByCode(object obj)
        {
            var e = obj as KeyEventArgs;
            if (e != null)
            {
                if (Key.Return == e.Key && isCustomerIDNormal(CustomerID))
                {
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);

                    SQLConnectionManager.CloseSharedConnections();

                    DoSearch(POSSearchType.Search_Customer);

                    if (!string.IsNullOrEmpty(CustomerID) && CustomerID.Length < 20)
                    {
                        CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                        CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);

                        UpdateCustomerPoints();
                    }


                    UpdateBill();
                }
            }
        }

        /// <summary>
        /// The barcode is looked up as a member card number among cards that are not deleted, and
        /// the first match gives the customer code. With no card, an error is shown and the
        /// customer search is skipped. A card whose customer code is blank falls back to the
        /// default customer values.
        /// </summary>
        public void SearchCustomerByBarcode(object obj)
        {
            var e = obj as KeyEventArgs;
            if (e != null)
            {
                if (Key.Return == e.Key)
                {
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                    CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);

                    try
                    {
                        bool isBreak = false;
                        using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                        {
                            member_card_tbl Customer = entities.member_card_tbl.Where(customer => customer.member_card_number == CustomerBarcode && customer.delete_flag == false).FirstOrDefault();
                            if (Customer != null)
                            {
                                CustomerID = Customer.customer_code;
                                NotifyOfPropertyChange(() => CustomerID);
                            }
                            else
                            {
                                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("MSG_POS_051"));
                                isBreak = true;
                            }
                        }

                        // Closing the shared connections before DoSearch keeps the customer lookup
                        // from running on the connection opened for the card query.
                        SQLConnectionManager.CloseSharedConnections();

                        if (!isBreak)
                        {
                            if (!String.IsNullOrWhiteSpace(CustomerID))
                            {
                                //Get Customer From Local
                                DoSearch(POSSearchType.Search_Customer);
                                //// Set Point to Earn & Availiable
                                UpdateCustomerPoints();
                            }
                            else
                            {
                                //Set default value
                                CustomerID = Constants.DEFAULT_CUSTOMER_DIGIT;
                                CustomerName = Constants.DEFAULT_CUSTOMER_DIGIT;
                                CustomerPhone = Constants.DEFAULT_CUSTOMER_DIGIT;
                                CustomerType = 0;
                                CustomerHelperObj.LoyaltyFlag = true;
                                NotifyOfPropertyChange(() => CustomerID);
                                NotifyOfPropertyChange(() => CustomerName);
                                NotifyOfPropertyChange(() => CustomerPhone);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write(string.Format("[POS] Exception while calling SearchCustomerByBarcode, ex = [{0}]", ex.ToString()), "General", 3);
                    }
                    finally
                    {
                        CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                        CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                        CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);

                        UpdateBill();
                    }
                }
            }
        }

        /// <summary>
        /// Points are reset to zero first, so a customer without the loyalty flag shows zeros.
        /// Re-add mode and cloned receipts read points as of CurrentDateTime, while other receipts
        /// use the current time. GetEarningPoint must return a value, because its totals are read
        /// directly.
        /// </summary>
        private void UpdateCustomerPoints()
        {
            _customerPointTotal = 0;
            _customerPointUsed = 0;
            if (LoyaltyFlag)
            {
                EarningPointVO customerPoint;
                if (Re_AddSaleReceipt == Visibility.Collapsed || isCloneReceipt)
                {
                    customerPoint = customerLocalService.GetEarningPoint(CustomerID, CurrentDateTime);
                }
                else
                {
                    customerPoint = customerLocalService.GetEarningPoint(CustomerID, DateTime.Now);
                }
                _customerPointTotal += customerPoint.TotalPoints;
                _customerPointUsed += customerPoint.RedeemPoints;
            }

            this.NotifyOfPropertyChange(() => CustomerPointTotal);
            this.NotifyOfPropertyChange(() => CustomerPointUse);
            this.NotifyOfPropertyChange(() => CustomerPointRemain);
        }

        /// <summary>
        /// The call is skipped when no handler is attached to SetAutoCompleteStatus, so the model
        /// can run without a view listening.
        /// </summary>
        private void CallSetAutoCompleteStatus(AutoCompleteType p_SuggestionData, bool p_bolStatus)
        {
            if (SetAutoCompleteStatus != null)
            {
                this.SetAutoCompleteStatus(p_SuggestionData, p_bolStatus);
            }
        }
        #endregion Handler
    }
}
