/*
 * Shows one customer's e-wallet history, either service cards or gift cards, together with the
 * matching balance totals. All entry points share one search object, searchEwallet, which starts
 * with the customer code, the service-card type and a not-deleted filter. The tab handler switches
 * its voucher type, and SearchEwallet rebuilds it from the filter properties; both then call the
 * inherited Search. LoadingData sends searchEwallet to the customer service, copies the returned
 * histories into Result and passes the response to UpdateGuiData. UpdateGuiData fills either the
 * quantity total or the money and expiry totals, depending on the voucher type still held in
 * searchEwallet.
 */
using System;
using System.Linq;
using System.Windows;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.CustomerServices;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Controls;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.CatalogServices;
using MivoLix.Views.Common;
using BriviRen.UserCtrls.DialogHelper;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;

namespace MivoLix.Views.Customer.Model
{
    public class CustomerEWalletModel : BaseListModel<eWalletItemVO>
    {
        /// <summary>
        /// These match the TabControl's SelectedIndex in OnSelectEwalletTab; any other index leaves
        /// the search untouched.
        /// </summary>
        private const int SERVICE_TAB = 0;
        private const int GIFT_TAB = 1;

        private CALDAVIODispatcher dispatcher;
        private string customerCode;
        private ISSMCustomerService dataservice;

        /// <summary>
        /// Criteria sent by LoadingData. The tab loads change it in place, so their other filters
        /// survive, while SearchEwallet replaces it with a new object.
        /// </summary>
        private eWalletSCO searchEwallet;
        /// <summary>
        /// These plain properties raise no notification themselves; UpdateGuiData raises the change
        /// after assigning them.
        /// </summary>
        public decimal TotalAvailableQty
        {
            get;set;
        }
        public decimal TotalAvailableMoney
        {
            get; set;
        }
        public String ExpiredDate
        {
            get; set;
        }
        private DateTime? creationDateFrom;

        public DateTime? CreationDateFrom
        {
            get { return creationDateFrom; }
            set
            {
                creationDateFrom = value;
                NotifyOfPropertyChange(() => CreationDateFrom);
            }
        }
        private DateTime? _creationDateTo;

        public DateTime? CreationDateTo
        {
            get { return _creationDateTo; }
            set
            {
                _creationDateTo = value;
                NotifyOfPropertyChange(() => CreationDateTo);
            }
        }
        private typeVO[] transactionList;

        public typeVO[] TransactionList
        {
            get { return transactionList; }
            set
            {
                transactionList = value;
                NotifyOfPropertyChange("TransactionList");
            }
        }
        private typeVO _selectedTransaction;

        public typeVO SelectedTransaction
        {
            get { return _selectedTransaction; }
            set
            {
                _selectedTransaction = value;
                NotifyOfPropertyChange(() => SelectedTransaction);
            }
        }
        private itemVO[] _listService;

        public itemVO[] ListService
        {
            get { return _listService; }
            set { _listService = value; NotifyOfPropertyChange(() => ListService); }
        }
        private itemVO selectedService;

        public itemVO SelectedService
        {
            get { return selectedService; }
            set
            {
                selectedService = value;
                NotifyOfPropertyChange(() => SelectedService);
            }
        }
        private bool _serviceCard = true;

        public bool ServiceCard
        {
            get { return _serviceCard; }
            set { _serviceCard = value; NotifyOfPropertyChange(() => ServiceCard); }
        }
        private bool _canView;

        public bool CanView
        {
            get { return _canView; }
            set { _canView = value; NotifyOfPropertyChange(() => CanView); }
        }

        public CustomerEWalletModel(bool flag, string code)
            : base(flag)
        {
            dataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            customerCode = code;
            searchEwallet = new eWalletSCO();
            searchEwallet.customerCode = code;
            // The proxy pairs each value-type field with a Specified flag, and the value is only
            // serialized when that flag is true, so each assignment here sets both.
            searchEwallet.voucherGiftType = (int)SearchConstant.E_VALUE_MONEY_TYPE.SERVICE_CARD;
            searchEwallet.voucherGiftTypeSpecified = true;
            searchEwallet.deleteFlag = false;
            searchEwallet.deleteFlagSpecified = true;

            dispatcher = new CALDAVIODispatcher(true);
            // The filter lists for transaction type and service item are filled by
            // LoadDefaultData, which is queued on the dispatcher rather than called inline.
            dispatcher.AddJob(LoadDefaultData);
            IsShowAlert = false;
        }
        private void LoadDefaultData()
        {
            ISSMMasterDataService masterService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // Each returned typeVO's code is later parsed as an integer transaction type in
            // SearchEwallet.
            this.TransactionList = masterService.GetTypeByClass("E_TRANSACTION_TYPE");
            itemSCO search = new itemSCO();
            // Only service-card items are offered, because the service filter is applied only in
            // service-card mode.
            search.itemType = (int)SearchConstant.E_SERVICE_GIFT_ITEM_TYPE.SERVICE_CARD;
            search.itemTypeSpecified = true;
            itemVO[] itemVONews = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>().searchItem(search);
            this.ListService = itemVONews;
        }

        protected override void LoadingData()
        {
            IsBusy = System.Windows.Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);

            try
            {
                // Result is emptied before the call, so a failed or null response leaves an empty
                // list rather than the previous rows.
                Result.Clear();
                NotifyOfPropertyChange(() => Result);
                // The same service call serves both tabs; the voucherGiftType in the criteria
                // decides whether service-card or gift-card history comes back.
                eWalletVO ew = dataservice.searchServiceCardHistory(searchEwallet);

                if (ew != null)
                {
                    eWalletItemVO[] hitories = ew.histories;
                    if (hitories != null)
                    {
                        for (int index = 0; index < hitories.Length; index++)
                        {
                            eWalletItemVO eItem = hitories[index];
                            Result.Add(eItem);
                        }
                    }
                }
                // A null response reaches UpdateGuiData as null, which zeroes all three totals.
                UpdateGuiData(ew);
                NotifyOfPropertyChange(() => Result);
                IsBusy = System.Windows.Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
                FinishingSearch();
                IsShowAlert = false;
            }
            catch (Exception ex)
            {
               // On failure IsBusy is reset and FinishingSearch is called so the search completes.
               m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerEWalletModel, exception =[{0}]", ex.Message), "General", 3);
               IsBusy = System.Windows.Visibility.Collapsed;
               NotifyOfPropertyChange(() => IsBusy);
               FinishingSearch();
               IsShowAlert = false;

            }
        }

        /// <summary>
        /// In the non-null case only one side is written: the quantity for service cards, or the
        /// money and expiry for gift cards. Callers therefore run UpdateGuiData(null) before each
        /// search so the other side does not keep stale values.
        /// </summary>
        private void UpdateGuiData(eWalletVO Ew)
        { 
            if (Ew != null)
            {
                if (searchEwallet.voucherGiftType == (int)SearchConstant.E_VALUE_MONEY_TYPE.SERVICE_CARD)
                {
                    TotalAvailableQty = Ew.value;
                    NotifyOfPropertyChange(() => TotalAvailableQty);
                }
                else
                {
                    TotalAvailableMoney = Ew.value;
                    // DateTime.MinValue is treated as "no expiry"; ExpiredDate then keeps the
                    // empty string set by the preceding reset.
                    if (!Ew.expiredDate.Equals(DateTime.MinValue))
                    {
                        ExpiredDate = Ew.expiredDate.ToString("dd/MM/yyyy");
                    }
                    NotifyOfPropertyChange(() => TotalAvailableMoney);
                    NotifyOfPropertyChange(() => ExpiredDate);
                }
            }
            else
            {
                TotalAvailableQty = 0;
                TotalAvailableMoney = 0;
                ExpiredDate = "";
                NotifyOfPropertyChange(() => TotalAvailableQty);
                NotifyOfPropertyChange(() => TotalAvailableMoney);
                NotifyOfPropertyChange(() => ExpiredDate);
            }
        }

        public void OnSelectEwalletTab(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that bubbles, so the OriginalSource check ignores
            // selection changes from nested selectors such as combo boxes inside a tab.
            e.Handled = true;
            if(e.OriginalSource is TabControl)
            {
                switch((sender as TabControl).SelectedIndex)
                {
                    case SERVICE_TAB:
                        LoadServiceCard();
                        break;
                    case GIFT_TAB:
                        LoadGiftCard();
                        break;
                }
            }
        }

        /// <summary>
        /// Only the voucher type changes here; any date, transaction or SKU filters already in
        /// searchEwallet are kept.
        /// </summary>
        public void LoadServiceCard()
        {
            ServiceCard = true;
            searchEwallet.voucherGiftType = (int)SearchConstant.E_VALUE_MONEY_TYPE.SERVICE_CARD;
            searchEwallet.voucherGiftTypeSpecified = true;
            UpdateGuiData(null);
            Search(true);
        }

        public void LoadGiftCard()
        {
            ServiceCard = false;
            searchEwallet.voucherGiftType = (int)SearchConstant.E_VALUE_MONEY_TYPE.GIFT_CARD;
            searchEwallet.voucherGiftTypeSpecified = true;
            // The SKU filter applies only to service cards, so it is dropped before a gift-card
            // search.
            searchEwallet.seviceSkus = null;
            UpdateGuiData(null);
            Search(true);
        }

        /// <summary>
        /// A fresh criteria object is built that keeps only the customer code, so filters from an
        /// earlier search never carry over. Paging starts at page 1 with Constants.MAX_RECORD rows.
        /// </summary>
        public void SearchEwallet()
        {
            IsShowAlert = true;
            string customerCode = searchEwallet.customerCode;
            searchEwallet = new eWalletSCO();
            searchEwallet.customerCode = customerCode;
            searchEwallet.currentPage = 1;
            searchEwallet.maxResult = Constants.MAX_RECORD;
            searchEwallet.deleteFlag = false;
            searchEwallet.deleteFlagSpecified = true;
            // The date object is always attached. When both dates are null, ge and le stay
            // unspecified and no date bound is sent.
            searchDateVO createDate = new searchDateVO();
            if (CreationDateFrom != null)
            {
                createDate.ge = CreationDateFrom.Value;
                createDate.geSpecified = true;
            }
            if (CreationDateTo != null)
            {
                createDate.le = CreationDateTo.Value;
                createDate.leSpecified = true;
            }
            searchEwallet.createdDate = createDate;
            if (SelectedTransaction != null)
            {
                // The code must be numeric text, so "3" becomes transaction type 3; a non-numeric
                // code throws FormatException out of this method.
                searchEwallet.transactionType = int.Parse(SelectedTransaction.code);
                searchEwallet.transactionTypeSpecified = true;
            }

            if (ServiceCard)
            {
                if (SelectedService != null)
                {
                    searchTextVO serviceSkuFilter = new searchTextVO();
                    serviceSkuFilter.eq = SelectedService.sku;
                    searchEwallet.seviceSkus = serviceSkuFilter;
                }
                searchEwallet.voucherGiftType = (int)SearchConstant.E_VALUE_MONEY_TYPE.SERVICE_CARD;
                searchEwallet.voucherGiftTypeSpecified = true;
            }
            else
            {
                searchEwallet.voucherGiftType = (int)SearchConstant.E_VALUE_MONEY_TYPE.GIFT_CARD;
                searchEwallet.voucherGiftTypeSpecified = true;
            }

            // The totals are cleared before searching so the previous tab's figures are not shown
            // while the new search runs.
            UpdateGuiData(null);
            Search(false);
        }

        /// <summary>
        /// Only the filter inputs are reset; the current tab mode and the results stay as they are
        /// until the next search.
        /// </summary>
        public void Clear()
        {
            SelectedService = null;
            SelectedTransaction = null;
            CreationDateFrom = null;
            CreationDateTo = null;
        }


        protected override void OnSearchFinished()
        {
            if (Result.Count() == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);
            }
        }


    }
}
