/*
 * Looks up salesperson and customer codes typed at the point of sale, and turns a typed item name
 * or SKU/UPC code into a line on the receipt. DoSearch sends customer and salesman lookups to
 * SearchCustomer or SearchSalesman. When a lookup fails it throws, and its own catch logs the
 * failure and raises WrongCustomerCode or WrongSalesmanCode. DoSearchItemName and DoSearchSKU find
 * the catalog item, build an ItemWrapper through FillItemWrapper (which prices it with
 * FillItemPrice), ask for a reason code, run the allergy check, then add the line with
 * AddItemsSource, clear the inputs and refresh the bill. They share model state such as ItemCode,
 * ItemName, the item field, AlertHelperObj, CustomerHelperObj and AutoApplyReasonCode, so a value
 * left by one search can affect the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Framework;
using System.Transactions;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.AutoComplete;
using BriviRen.Promotion;
using SpreadsheetGear;
using BriviRen.Common;
using BriviRen.Common.Utils;
using MivoLix.CommonEventArgs;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Sale.PoS.PoSHelper;
using BriviRen.Common.Promotion;
using BriviRen.UserCtrls.DialogHelper;
using SalesData = BriviRen.WSProxy.WcfReportService;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS.SelectSKU;
using BriviRen.Services.SaleServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Cache;
using BriviRen.Cache.MemCache;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Services.CatalogServices;
using ICSharpCode.SharpZipLib.BZip2;
namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>,
                                        ISaleModel,
                                        IHandle<Object>
    {
        #region FIND_SALEMAN
        /// <summary>
        /// Returns true only when exactly one staff row that is not flagged deleted has the given
        /// code. On success it sets SalesmanName and raises its change notification; every other
        /// outcome returns false.
        /// </summary>
        private bool SearchSalesman()
        {
            bool lsSearch = false;
            // A blank or whitespace-only code returns false before any database work, so no
            // connection is opened or closed.
            if (string.IsNullOrWhiteSpace(SalesmanCode))
            {
                return lsSearch;
            }

            try
            {
                // The typed value is first passed through PoSHelper.GetCodeFromMeargedValue, and
                // only that result is compared with staff_code.
                var strSalesmanCode = PoSHelper.GetCodeFromMeargedValue(SalesmanCode);

                using (RmsEntities db = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {

                    // Null first or last names become empty strings in the projection, so a staff
                    // member with only a last name "Tran" gets the display name "Tran " with a
                    // trailing space.
                    var dbquery = from staff in db.staff_tbl
                                  where staff.delete_flag == false
                                  && staff.staff_code == strSalesmanCode
                                  select new { StaffCode = staff.staff_code, FirstName = staff.first_name ?? "", LastName = staff.last_name ?? "" };

                    // Single() throws InvalidOperationException when no row or more than one row
                    // matches, so both cases end in the catch block with the result still false.
                    var salesman = dbquery.Single();

                    if (salesman != null)
                    {
                        SalesmanName = $"{salesman.LastName} {salesman.FirstName}";
                        NotifyPropertyChanged("SalesmanName");
                        lsSearch = true;
                    }
                }
            #region catch
            }
            catch (Exception ex)
            {
                #region 検索"Single()"
                // InvalidOperationException is the expected no-match or duplicate-match outcome of
                // Single(), so it is not logged. Any other exception is written to the log at
                // level 3. Either way the method returns false.
                if (!(ex is InvalidOperationException))
                {
                    logWriter.Write(string.Format("[POS] AddSaleReceiptModel:SearchSalesman throw exception = [{0}]",
                                                        ex.ToString()),
                                                        ExPolicy.General,
                                                        3);
                }
                #endregion
            }
            #endregion

            finally
            {
                // Shared SQL connections are closed in finally, so they are released whether the
                // query succeeded, found nothing or threw.
                SQLConnectionManager.CloseSharedConnections();
            }

            return lsSearch;
        }
        #endregion FIND_SALEMAN

        #region search Customer
        /// <summary>
        /// Rejects an empty ID or one longer than 20 characters. Otherwise it reruns the customer
        /// helper search, refreshes membership, customer bindings, the bill and the points, and
        /// returns whether the helper found a customer.
        /// </summary>
        private bool SearchCustomer()
        {
            // Example: a 21-character ID returns false at once, and the previous customer's helper
            // state is not cleared.
            if (string.IsNullOrEmpty(CustomerID) || CustomerID.Length > 20)
            {
                return false;
            }

            if (CustomerHelperObj != null)
            {
                CustomerHelperObj.Clear(true);
            }

            CustomerHelperObj.DoSearch();

            // The membership, notifications, bill and points are refreshed whether or not the
            // search found anyone, so the screen also reflects an empty result.
            SearchMemberShip();
            NotifyPropertyChanged("CanDistributeReward");
            NotifyPropertyChanged("CustomerName");
            NotifyPropertyChanged("CustomerPhone");
            NotifyOfPropertyChange(() => CustomerBarcode);
            UpdateBill();
            UpdateCustomerPoints();

            // The result comes from the helper, not from the steps above. Callers such as DoSearch
            // treat false as a wrong customer code.
            return CustomerHelperObj.HasResult;
        }
        #endregion search Customer

        /// <summary>
        /// search staff or customer
        /// </summary>
        /// <param name="obj"></param>
        private void DoSearch(POSSearchType obj)
        {
            try
            {
                // Both cases turn "no result" into an exception on purpose, so the single catch
                // block below handles logging and the wrong-code events for them.
                switch (obj)
                {
                    case POSSearchType.Search_Customer:
                        // When the search fails, the helper is cleared before throwing, so no
                        // partial customer stays on the receipt. OnFinishSearchCustomer is raised
                        // only on success.
                        if (!SearchCustomer())
                        {
                            if (CustomerHelperObj != null)
                            {
                                CustomerHelperObj.Clear(true);
                            }

                            throw new Exception("Search customer has no result");
                        }

                        if (OnFinishSearchCustomer != null)
                        {
                            OnFinishSearchCustomer(this, null);
                        }
                        break;

                    case POSSearchType.Search_Salesman:
                        // A failed salesman search is turned into an exception so that the catch
                        // block below raises the wrong-code event.
                        if (!SearchSalesman())
                        {
                            throw new Exception("Search salesman has no result");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the deliberate no-result exceptions, is logged at level
                // 3 together with the search type.
                logWriter.Write(string.Format("[POS] Exception was thrown while executing DoSearch({0}), ex = [{1}]",
                                                         obj,
                                                         ex.ToString()),
                                                         ExPolicy.General,
                                                         3);

                // The customer event is given CustomerHelperObj.CustomerID, while the salesman
                // event is given the SalesmanCode property as typed.
                switch (obj)
                {
                    //wrong code
                    case POSSearchType.Search_Customer:
                        if (WrongCustomerCode != null)
                        {
                            WrongCustomerCode(this, new EventWrongCode(CustomerHelperObj.CustomerID));
                        }
                        break;

                    case POSSearchType.Search_Salesman:
                        if (WrongSalesmanCode != null)
                        {
                            WrongSalesmanCode(this, new EventWrongCode(SalesmanCode));
                        }
                        break;
                }
            }
        }

        #region ICustomerActions Member
        /// <summary>
        /// execute on change customer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="p_strCode"></param>
        /// <param name="p_boolCloseMe"></param>
        public void OnCustomer_SelectionChanged(object sender, string p_strCode, ref bool p_boolCloseMe)
        {
            // The item ID, item name and customer ID autocompletes are switched off while the
            // chosen customer is applied. They are switched back on only after DoSearch, the
            // notification and SearchMemberShip have all run.
            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, false);
            CallSetAutoCompleteStatus(AutoCompleteType.ItemName, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
            CustomerID = p_strCode;
            DoSearch(POSSearchType.Search_Customer);
            // The selection popup is told to close whether or not DoSearch found the customer; a
            // failed search still raises WrongCustomerCode.
            p_boolCloseMe = true;
            NotifyPropertyChanged("CustomerID");
            // SearchMemberShip runs again here even though SearchCustomer already called it, so
            // membership is refreshed after the CustomerID notification as well.
            SearchMemberShip();
            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, true);
            CallSetAutoCompleteStatus(AutoCompleteType.ItemName, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
        }

        /// <summary>
        /// on customer created
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="customerCode"></param>
        /// <param name="customerFirstName"></param>
        /// <param name="customerLastName"></param>
        /// <param name="customerPhone"></param>
        /// <param name="isCustomer"></param>
        public void OnCustomerCreated(object sender, string customerCode,
                                        string customerFirstName,
                                        string customerLastName,
                                        string customerPhone,
                                        bool isCustomer)
        {
            // As in OnCustomer_SelectionChanged, the three autocompletes are disabled for the
            // whole update and re-enabled near the end.
            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, false);
            CallSetAutoCompleteStatus(AutoCompleteType.ItemName, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
            // A new CustomerHelper replaces the previous one, so no earlier customer's search
            // result carries over into the created customer.
            CustomerHelperObj = new CustomerHelper();
            CustomerID = customerCode;
            // The display name is built as last name, space, first name, for example "Nguyen An".
            CustomerName = customerLastName + " " + customerFirstName;
            CustomerPhone = customerPhone;
            CustomerFirstName = customerFirstName;
            CustomerLastName = customerLastName;
            // CustomerType becomes 0 for a customer and 2 otherwise.
            if (isCustomer)
            {
                CustomerType = 0;
            }
            else
            {
                CustomerType = 2;
            }

            // Only when isCustomer is true does the new helper run its search and a fresh
            // AlertHelper get built on it for the birthday check. Otherwise the previous
            // AlertHelperObj is kept.
            if (isCustomer)
            {
                CustomerHelperObj.DoSearch();
                AlertHelperObj = new MivoLix.Views.Sale.PoS.PoSHelper.AlertHelper(CustomerHelperObj);
                AlertHelperObj.CheckBirthday();
            }

            SearchMemberShip();

            // The point totals are reset to zero for the new customer. The three notifications
            // below push the reset values to the bindings.
            _customerPointTotal = 0;
            _customerPointUsed = 0;

            // m_View can be null, so focus is moved to the search box only when the view exists.
            if (m_View != null)
                m_View.txtSearchID.Focus();

            CallSetAutoCompleteStatus(AutoCompleteType.ItemID, true);
            CallSetAutoCompleteStatus(AutoCompleteType.ItemName, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);

            //update customer bonus point
            NotifyOfPropertyChange(() => CustomerPointTotal);
            NotifyOfPropertyChange(() => CustomerPointUse);
            NotifyOfPropertyChange(() => CustomerPointRemain);


            // Brings this receipt tab to the front in the main view after the new customer is
            // applied.
            MainView.ActivateItem(this);
        }

        /// <summary>
        /// on customer updated
        /// </summary>
        public void OnCustomerUpdated()
        {
            // DoActivate is marshalled onto the UI thread. CustomerType is then reset to 0 and the
            // search is rerun; its result is ignored, and OnFinishSearchCustomer is raised whether
            // or not a customer was found.
            Execute.OnUIThread(() => DoActivate());

            CustomerType = 0;
            SearchCustomer();

            if (OnFinishSearchCustomer != null)
            {
                OnFinishSearchCustomer(this, null);
            }
        }
        #endregion

        /// <summary>
        /// check search allow
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSearch(POSSearchType obj)
        {
            // The customer case checks CustomerHelperObj.CustomerID, not the CustomerID property.
            // Any search type other than the two shown returns false.
            switch (obj)
            {
                case POSSearchType.Search_Customer:
                    return !string.IsNullOrWhiteSpace(CustomerHelperObj.CustomerID);

                case POSSearchType.Search_Salesman:
                    return !string.IsNullOrWhiteSpace(SalesmanCode);
            }

            return false;
        }

        #region ITEM/SKU

        /// <summary>
        ///    Tim item theo item name
        /// </summary>
        private void DoSearchItemName()
        {
            // Name searches never carry a suffix, and they always use the store's own inventory
            // code.
            string itemSufix = string.Empty;
            string itemName = ItemName;
            string inventoryCode = storeInfo.ID;

            try
            {
                bool forceAsReturnItemFlag = false;
                bool sellItemFlag = true;
                ItemWrapper itemWrapper = null;

                // A name with no catalog match shows the Message_WrongItemName warning, formatted
                // with the typed name, and stops without raising WrongSKU.
                var item = catalogLocalService.GetItemByItemName(itemName);

                if (item != null)
                {
                    // FillItemWrapper returns null when the item must not be added, for example
                    // when the gift card sale is declined or the product is refused. The search
                    // then ends quietly.
                    itemWrapper = FillItemWrapper(item, itemSufix, inventoryCode, ref forceAsReturnItemFlag, ref sellItemFlag);
                    if (itemWrapper == null)
                    {
                        return;
                    }
                }
                else
                {
                    var messageContent = string.Format(MivoLix.Views.Common.LanguageResource.GetLanguage("Message_WrongItemName"), itemName);
                    DialogHelper.ShowWarningMessage(messageContent);
                    return;
                }

                // When FillItemWrapper flags the item as a forced return, the line is added with
                // quantity -1.
                if (forceAsReturnItemFlag)
                {
                    // refund order
                    itemWrapper.Quantity = -1;
                    itemWrapper.ForceAsReturnItem = true;
                }

                // ItemsSource is created lazily on the first added item, so AddItemsSource always
                // has a collection.
                if (ItemsSource == null)
                {
                    ItemsSource = new BindableCollection<ItemWrapper>();
                }

                // Cancelling the reason-code dialog stops the search before the item is added.
                if (!FillItemWrapperReasonCode(itemWrapper))
                {
                    // Nothing is added and the typed name stays in place.
                    return;
                }

                // Check about allergy item
                ItemWrapper resultAdd = null;
                // Without a customer, an AlertHelper is created with no helper argument so the
                // allergy check can still run.
                if (AlertHelperObj == null)
                {
                    AlertHelperObj = new MivoLix.Views.Sale.PoS.PoSHelper.AlertHelper();
                }
                // A failed allergy check stops the search before the line is added or the inputs
                // are cleared.
                if (!AlertHelperObj.CheckAllergy(item)) {
                    return; // この商品のアレルギーをチェック
                }
                // AddItemsSource may return null, and SelectedItem changes only when it returns a
                // line.
                resultAdd = AddItemsSource(itemWrapper, MainWindowModel.SearchItemCondition.Search_Normal_Item);
                if (resultAdd != null)
                {
                    SelectedItem = resultAdd;
                }

                //clear ItemCode
                ItemCode = string.Empty;
                // Both inputs are cleared so the next scan starts empty. The notifications below
                // push the cleared values and the new list to the view.
                ItemName = string.Empty;

                #region refresh list

                //items list
                NotifyOfPropertyChange(() => ItemsSource);

                //current item
                NotifyOfPropertyChange(() => SelectedItem);

                // The bill is recalculated after the list and selection notifications and before
                // the input fields are refreshed.
                UpdateBill();

                // item code
                NotifyOfPropertyChange(() => ItemCode);

                // item name
                NotifyOfPropertyChange(() => ItemName);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception goes to the POS exception policy, and the user sees the generic
                // wrong item name warning.
                ExceptionPolicy.HandleException(ex, ExPolicy.POS);
                DialogHelper.ShowWarningMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("Message_WrongItemName"));
            }
        }

        /// <summary>
        /// Resolves ItemCode, which may hold "code/suffix", to one catalog item. When several items
        /// share a UPC, it may ask the user to choose one by stock. The line is then built and
        /// added. WrongSKU is raised when no line could be built or an exception occurs; a
        /// cancelled dialog or a refused sale returns silently instead.
        /// </summary>
        private void DoSearchSKU()
        {
            // Typing exactly the free-voucher prefix constant opens the voucher import dialog
            // instead of searching the catalog.
            if (ItemCode.Equals(BriviRen.Framework.Constants.PREFIX_FREE_VOUCHER)) {
                ImportVoucher();
                return;
            }

            string itemSufix = string.Empty;
            string skuOrUpc = string.Empty;
            string inventoryCode = storeInfo.ID;
            // Only the first two '/' parts are used. Example: "4901234/SPL" in store "S1" gives
            // skuOrUpc "4901234", itemSufix "SPL" and inventoryCode "S1/SPL".
            if (ItemCode.Contains('/'))
            {
                skuOrUpc = ItemCode.Split('/')[0];
                itemSufix = ItemCode.Split('/')[1];
                inventoryCode = inventoryCode + "/" + ItemCode.Split('/')[1];
            }
            else
            {
                skuOrUpc = ItemCode;
            }

            try
            {
                bool forceAsReturnItemFlag = false;
                bool sellItemFlag = true;
                bool isChooseSku = false;
                // The converted code is used for the catalog lookup, so an empty result ends the
                // search with no WrongSKU event.
                skuOrUpc = PoSHelper.GetCodeFromMeargedValue(skuOrUpc);
                ItemWrapper itemWrapper = null;
                var strCurDateTime = PoSHelper.GetCurrentDateTime();

                if (string.IsNullOrEmpty(skuOrUpc))
                {
                    return;
                }

                // item is a model field rather than a local. It is reset here so that a value left
                // by an earlier scan cannot be reused, and the allergy check below reads it.
                var itemList = catalogLocalService.GetItemBySkuUpc(skuOrUpc);
                item = null;

                // When several catalog items match, and the first has itemType 1 or 5, the one
                // whose sku equals the typed code exactly is taken, or none. For other types,
                // stock is looked up across the candidates.
                if (itemList != null && itemList.Count > 1)
                {
                    if (itemList[0].itemType == 1 || itemList[0].itemType == 5)
                    {
                        item = itemList.Where(x => x.sku.Equals(skuOrUpc)).FirstOrDefault();
                    }
                    else
                    {
                        string[] arraySku = new string[itemList.Count];
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            arraySku[i] = itemList[i].sku;
                        }

                        _ItemSelectSKU.sku = new BriviRen.WSProxy.WcfInventoryService.searchTextVO { @in = arraySku };
                        // The stock search covers both the current inventory code and the same
                        // code with "/SPL" appended.
                        _ItemSelectSKU.inventoryCode = new BriviRen.WSProxy.WcfInventoryService.searchTextVO { @in = new string[] { inventoryCode, inventoryCode + "/" + "SPL" } };

                        var stockList = inventoryLocalService.SearchStockItem(_ItemSelectSKU);

                        if (stockList != null && stockList.Count() > 0)
                        {
                            // With more than one stock row, the user picks from a dialog sorted by
                            // totalQty, highest first. The choice overrides skuOrUpc and
                            // inventoryCode, and it marks isChooseSku.
                            if (stockList.Count() > 1)
                            {
                                var itemSelect = selectSKU(stockList.OrderByDescending(o => o.totalQty).ToList());
                                if (itemSelect != null)
                                {
                                    skuOrUpc = itemSelect.SKU;
                                    isChooseSku = true;
                                    inventoryCode = itemSelect.inventoryCode;
                                    for (int i = 0; i < itemList.Count; i++)
                                    {
                                        if (itemList[i].sku == skuOrUpc)
                                        {
                                            item = itemList[i];
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Cancelling the choice clears ItemCode and returns without
                                    // raising WrongSKU.
                                    ItemCode = string.Empty;
                                    return;
                                }
                            }
                            else if (stockList.Count() == 1)
                            {
                                // With exactly one stock row, that row's SKU picks the catalog
                                // item. With no stock rows, item stays null and the not-found path
                                // runs.
                                skuOrUpc = stockList[0].SKU;
                                for (int i = 0; i < itemList.Count; i++)
                                {
                                    if (itemList[i].sku == skuOrUpc)
                                    {
                                        item = itemList[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (itemList != null && itemList.Count == 1)
                {
                    item = itemList[0];
                }

                if (item != null)
                {
                    // Applies only when no suffix was typed and the item's material type appears
                    // in the "sample_material_types" configuration array.
                    if (string.IsNullOrEmpty(itemSufix) && masterLocalService.GetArrayConfigByKey("sample_material_types").Contains(item.materialType))
                    {
                        if (!isChooseSku)
                        {
                            // The suffix becomes "SPL" even when the SPL location has no stock, so
                            // FillItemWrapper skips pricing for it. The inventory code switches to
                            // the SPL location only when realQty there is above 0.
                            itemSufix = "SPL";
                            var SPLQty = inventoryLocalService.GetInventoryByUpc(skuOrUpc, inventoryCode + "/" + itemSufix);
                            if (SPLQty != null && SPLQty.realQty > 0)
                            {
                                inventoryCode = inventoryCode + "/" + itemSufix;
                            }
                        }
                        else
                        {
                            // After a dialog choice, the suffix is set to "SPL" only if the chosen
                            // inventory code contains '/'.
                            if (inventoryCode.Contains('/'))
                            {
                                itemSufix = "SPL";
                            }
                        }
                    }
                    itemWrapper = FillItemWrapper(item, itemSufix, inventoryCode, ref forceAsReturnItemFlag, ref sellItemFlag, skuOrUpc);
                    if (itemWrapper == null)
                    {
                        return;
                    }
                }
                else
                {
                    // For an unknown code, the PosInfo setting decides what happens. When selling
                    // unknown items is off, the CannotSellItemNotInCatalog handler is raised and
                    // the search ends.
                    if (!PosInfo.IsSellItemNotExistInCatalog)
                    {
                        if (CannotSellItemNotInCatalog != null)
                        {
                            CannotSellItemNotInCatalog(this, out forceAsReturnItemFlag);
                        }
                        return;
                    }
                    else
                    {
                        if (SKUDoesNotExist != null)
                        {
                            // When selling unknown items is on, the SKUDoesNotExist handler
                            // decides. True adds a bare line with empty texts at the store's own
                            // code. If no handler is attached, itemWrapper stays null and WrongSKU
                            // is raised below.
                            if (SKUDoesNotExist(this, skuOrUpc))
                            {
                                itemWrapper = new ItemWrapper();
                                itemWrapper.SKU = skuOrUpc;
                                itemWrapper.ItemName = "";
                                itemWrapper.ImagePath = "";
                                itemWrapper.VendorName = "";
                                itemWrapper.IsOutOfStock = false;
                                itemWrapper.Season = "";
                                itemWrapper.Store = storeInfo.ID;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }

                if (forceAsReturnItemFlag)
                {
                    // refund order
                    itemWrapper.Quantity = -1;
                    itemWrapper.ForceAsReturnItem = true;
                }

                // chkFlag becomes true once a line exists. So a cancelled reason dialog or a
                // failed allergy check returns without WrongSKU.
                bool chkFlag = false;

                if (itemWrapper != null)
                {
                    if (ItemsSource == null)
                    {
                        ItemsSource = new BindableCollection<ItemWrapper>();
                    }

                    chkFlag = true;

                    if (!FillItemWrapperReasonCode(itemWrapper)) {
                        return;
                    }

                    // Check about allergy item
                    ItemWrapper resultAdd = null;
                    if (AlertHelperObj == null)
                    {
                        AlertHelperObj = new MivoLix.Views.Sale.PoS.PoSHelper.AlertHelper();
                    }
                    if (!AlertHelperObj.CheckAllergy(item)) {
                        return;
                    }
                    resultAdd = AddItemsSource(itemWrapper, MainWindowModel.SearchItemCondition.Search_Normal_Item);
                    if (resultAdd != null)
                    {
                        SelectedItem = resultAdd;
                    }

                    //clear ItemCode
                    ItemCode = string.Empty;
                    ItemName = string.Empty;

                    #region refresh list

                    //items list
                    NotifyOfPropertyChange(() => ItemsSource);

                    //current item
                    NotifyOfPropertyChange(() => SelectedItem);

                    UpdateBill();

                    // item code
                    NotifyOfPropertyChange(() => ItemCode);

                    // item name
                    NotifyOfPropertyChange(() => ItemName);
                    #endregion refresh list
                }

                // WrongSKU reports the final skuOrUpc, which may differ from the raw ItemCode
                // after splitting and conversion.
                if(!chkFlag)
                {
                    if (WrongSKU != null)
                    {
                        WrongSKU(this, new EventWrongCode(skuOrUpc));
                    }
                }
            }
            catch (Exception ex)
            {
                // The log records the raw ItemCode, while the event carries skuOrUpc as it stood
                // when the exception occurred.
                logWriter.Write(string.Format("[POS] Exception while executing DoSearchSKU({0}), ex = [{1}]",
                                                        ItemCode,
                                                        ex.ToString()),
                                                        ExPolicy.General,
                                                        3);
                if (WrongSKU != null)
                {
                    WrongSKU(this, new EventWrongCode(skuOrUpc));
                }
            }
        }

        /// <summary>
        /// Builds a multi-voucher import control that validates entries with
        /// ValidateUtils.CheckValidVoucher. Vouchers are added only when its ApplyClick reaches
        /// AddFreeVoucherClick.
        /// </summary>
        private void ImportVoucher()
        {
            LogUtil.WriteLog("BEGIN ImportVoucher", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            var m = new BriviRen.UserCtrls.Import.MultiImportVoucherModel()
            {
                IsShowName = false,
                IsAutoNew = true
            };
            var ctrl = new BriviRen.UserCtrls.Import.MultiImportVoucher(m, ValidateUtils.CheckValidVoucher);
            ctrl.ApplyClick += AddFreeVoucherClick;
            DialogHelper.ShowImportMultiVoucher(ctrl);
            LogUtil.WriteLog("END ImportVoucher", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Shows SelectSKU_DlgModel modally through the WindowManager of the MainWindowModel taken
        /// from the main window's DataContext. It returns the chosen stock row, or null when
        /// nothing was chosen.
        /// </summary>
        private BriviRen.WSProxy.WcfInventoryService.stockItemVO selectSKU(List<BriviRen.WSProxy.WcfInventoryService.stockItemVO> items)
        {
            LogUtil.WriteLog("BEGIN select SKU", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            SelectSKU_DlgModel selectSKU = new SelectSKU_DlgModel(items);
            MainWindowModel main = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            main.WindowManager.ShowDialog(selectSKU);
            if (selectSKU.SKUSelected != null)
            {
                return selectSKU.SKUSelected;
            }
            LogUtil.WriteLog("END select SKU", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return null;
        }

        #endregion ITEM/SKU

        #region BONUS_POINT/VOUCHER

        /// <summary>
        /// Each selected voucher with a non-empty ItemCode becomes its own FREEVOUCHER line with
        /// quantity 1. An argument equal to EventArgs.Empty adds nothing and leaves ItemCode as it
        /// is.
        /// </summary>
        private void AddFreeVoucherClick(object sender, EventArgs e)
        {
            if (e != EventArgs.Empty)
            {
                foreach (var item in (e as BriviRen.UserCtrls.Import.MultiImportEventArgs).SelectedItems)
                {
                    if (!string.IsNullOrEmpty(item.ItemCode))
                    {
                        // add suffix
                        IoC.Get<ICache>().Push(item.ItemCode + "manual__voucher__suffix", true);

                        // add item
                        ItemWrapper itemWrapper = new ItemWrapper();
                        itemWrapper.Store = BriviRen.Framework.Config.GetInstance.Store.ID;
                        itemWrapper.SKU = "FREEVOUCHER";
                        itemWrapper.Quantity = 1;
                        // The voucher's UPC is shown as the item name, and its ItemCode is kept in
                        // Note.
                        itemWrapper.ItemName = item.UPC;
                        itemWrapper.Note = item.ItemCode;
                        itemWrapper.AvailableQty = 1;
                        // MaterialType is filled with the store ID copied from the line's Store.
                        itemWrapper.MaterialType = itemWrapper.Store;
                        itemWrapper.ListBA = defaultBASelected;
                        SelectedItem = AddItemsSource(itemWrapper, MainWindowModel.SearchItemCondition.Search_Normal_Item);
                        // UpdateNumber runs after each added voucher. ItemCode is cleared once
                        // after the loop.
                        UpdateNumber();
                    }
                }
                ItemCode = string.Empty;
            }
        }


        #endregion

        #region Methods to fill data for ItemWrapper

        /// <summary>
        /// Builds a receipt line from the catalog item, with branches on itemType. Type 2 goes
        /// through SellGiftCard; type 0 goes through an inventory lookup and SellGood; types 1 and
        /// 5 are priced at the store code plus "/S". Any other type gets no store and no price. It
        /// returns null when the sale must not go ahead; otherwise it copies the common catalog
        /// fields.
        /// </summary>
        private ItemWrapper FillItemWrapper(BriviRen.WSProxy.WcfCatalogService.itemVO item, string invenSufix, string inventoryCode, ref bool forceAsReturnItemFlag, ref bool sellItemFlag, string skuOrUpc = null)
        {
            ItemWrapper itemWrapper = new ItemWrapper();

            BriviRen.Services.InventoryServices.inventoryDetailVO inventory = null;
            ItemSellStatus itemStatus = new ItemSellStatus();
            itemStatus.Sku = item.sku;
            var strCurDateTime = PoSHelper.GetCurrentDateTime();

            switch (item.itemType)
            {
                case 2:
                    itemWrapper.Store = storeInfo.ID;
                    if (!SellGiftCard(itemWrapper))
                    {
                        return null;
                    }
                    break;

                case 0:
                    // When inventory is found, the catalog record for the inventory's sku replaces
                    // item, so the fields mapped below come from that record.
                    inventory = inventoryLocalService.GetInventoryByUpc(item.sku, inventoryCode);
                    itemWrapper.Store = inventoryCode;
                    if (inventory != null)
                    {
                        var itemEntity = catalogLocalService.GetItemBySKU(inventory.sku);
                        if (itemEntity != null)
                        {
                            item = ConvertItemTbl2VO(itemEntity);
                        }
                        itemWrapper.AvailableQty = inventory.realQty;
                    }
                    SellGood(item, inventory, itemStatus, ref forceAsReturnItemFlag, ref sellItemFlag);
                    // SellGood reports its decision through the two flags. When the item is
                    // neither sold nor a forced return, there is no line.
                    if (forceAsReturnItemFlag == false && sellItemFlag == false)
                    {
                        return null;
                    }
                    // Lines whose suffix is "P", "G", "SPL" or "T" get no price from
                    // FillItemPrice. Any other suffix, including empty, is priced.
                    if (!invenSufix.Equals("P") && !invenSufix.Equals("G") && !invenSufix.Equals("SPL") && !invenSufix.Equals("T"))
                    {
                        // The receipt's CurrentDateTime is used when Re_AddSaleReceipt is
                        // collapsed or a receipt is being cloned. Otherwise the price date is the
                        // current time from PoSHelper.
                        if (Re_AddSaleReceipt == System.Windows.Visibility.Collapsed || isCloneReceipt)
                        {
                            FillItemPrice(itemWrapper, CurrentDateTime, item.sku);
                        }
                        else
                        {
                            FillItemPrice(itemWrapper, strCurDateTime, item.sku);
                        }
                    }
                    break;

                case 1:
                    string sku = item.sku;
                    if (!IsSellProduct)
                    {
                        // When IsSellProduct is false, any sku ending in F, T or S is refused with
                        // MSG_POS_042. For example, "ABC123T" returns null.
                        if (sku.EndsWith("F") || sku.EndsWith("T") || sku.EndsWith("S"))
                        {
                            DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("MSG_POS_042"));
                            return null;
                        }
                    }
                    itemWrapper.Store = storeInfo.ID + "/S";
                    if (Re_AddSaleReceipt == System.Windows.Visibility.Collapsed || isCloneReceipt)
                    {
                        FillItemPrice(itemWrapper, CurrentDateTime, item.sku);
                    }
                    else
                    {
                        FillItemPrice(itemWrapper, strCurDateTime, item.sku);
                    }
                    break;

                case 5:
                    itemWrapper.Store = storeInfo.ID + "/S";
                    if (Re_AddSaleReceipt == System.Windows.Visibility.Collapsed || isCloneReceipt)
                    {
                        FillItemPrice(itemWrapper, CurrentDateTime, item.sku);
                    }
                    else
                    {
                        FillItemPrice(itemWrapper, strCurDateTime, item.sku);
                    }
                    break;
            }

            #region Mapping ItemTbl to ItemWrapper

            // The mapping uses item after any replacement above. Type 2 lines get these fields
            // too, but no price.
            itemWrapper.SKU = item.sku;
            itemWrapper.ItemName = item.itemNameVn;
            itemWrapper.ImagePath = item.imagePath1;
            itemWrapper.IsOutOfStock = itemStatus.IsOutOfStock;

            //////// for discount promotion/////////
            itemWrapper.Brand = item.brandCode; //ブランドコード;
            itemWrapper.Department = item.axeCode; //AXEコード;
            itemWrapper.SubDepartment = item.franchiseCode; //フランチャイズ;
            itemWrapper.Class = item.functionCode; //機能分類コード;
            itemWrapper.SubClass = item.categoryCode; //商品カテゴリコード
            /////////////////////////

            itemWrapper.ListBA = defaultBASelected;
            itemWrapper.itemType = item.itemType;
            itemWrapper.volume = item.volume;
            itemWrapper.MaterialType = item.materialType;

            itemWrapper.Upc = item.upc;
            #endregion

            return itemWrapper;
        }

        /// <summary>
        /// Asks for a reason only for material type "YSM2". A remembered AutoApplyReasonCode is
        /// reused without a dialog. It returns false only when the user cancels the reason dialog.
        /// </summary>
        private bool FillItemWrapperReasonCode(ItemWrapper itemWrapper)
        {
            bool rel = true;
            if (itemWrapper.MaterialType == "YSM2")
            {
                if (string.IsNullOrEmpty(AutoApplyReasonCode))
                {
                    #region For Reasoncode
                    //ダイアログ
                    MivoLix.Views.Sale.EnterTransactionID_DlgModel dlgResaoncode = new MivoLix.Views.Sale.EnterTransactionID_DlgModel(4);
                    MainWindowModel main = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
                    if (main != null)
                    {
                        // On OK, the chosen category name becomes the reason. If AutoApplyReason
                        // was ticked, that name is also kept in AutoApplyReasonCode for later YSM2
                        // lines on this model. If the main window model is not found, the result
                        // stays true with no reason set.
                        bool? bResult = main.WindowManager.ShowDialog(dlgResaoncode);
                        if (bResult.HasValue && bResult.Value)
                        {
                            itemWrapper.Reason = dlgResaoncode.ListCategory.categoryName;
                            if (dlgResaoncode.AutoApplyReason)
                            {
                                AutoApplyReasonCode = dlgResaoncode.ListCategory.categoryName;
                            }
                        }
                        else
                        {
                            rel = false;
                        }
                    }
                    #endregion For Reasoncode
                }
                else
                {
                    itemWrapper.Reason = AutoApplyReasonCode;
                }
            }
            return rel;
        }

        /// <summary>
        /// Fetches the catalog price for the sku on the given date and stores the same value as
        /// both the sell price and the original price.
        /// </summary>
        private void FillItemPrice(ItemWrapper itemWapper, DateTime date, string sku)
        {
            var salePrice = catalogLocalService.GetPrice(sku, date);

            itemWapper.SellPriceVND = salePrice;
            itemWapper.OrgPriceVND = salePrice;

        }
        #endregion Methods to fill data for ItemWrapper
    }
}
