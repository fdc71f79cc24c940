/*
 * Shows the gift history of one customer, filtered by association codes, store codes, a creation
 * date range, SKU and item name. The constructor builds baseline criteria for the customer code
 * with paging and a not-deleted filter. SearchGiftHistory rebuilds those criteria from the bound
 * filter properties and calls the inherited Search. LoadingData first counts the matches, then
 * fetches one page into Result. OnSearchFinished shows an information message when Result is
 * empty.
 */
using System;
using System.Linq;
using System.Windows;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.CustomerServices;
using BriviRen.Framework;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Caliburn.Micro;
using BriviRen.Services.InventoryServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;

namespace MivoLix.Views.Customer.Model
{
    public class CustomerGiftHistoryModel : BaseListModel<customerPurchaseHistoryVO>
    {
        private ISSMCustomerService dataservice;
        private giftHistorySCO historyGiftSearch;
        private BindableCollection<categoryVO> associationListGift;
        public BindableCollection<categoryVO> AssociationListGift
        {
            get { return associationListGift; }
            set
            {
                associationListGift = value;
                NotifyOfPropertyChange("AssociationListGift");
            }
        }
        /// <summary>
        /// Holds one or more association codes separated by ';'; SearchGiftHistory splits them into
        /// an "in" filter.
        /// </summary>
        private string selectedAssociation;

        public string SelectedAssociation
        {
            get { return selectedAssociation; }
            set
            {
                selectedAssociation = value;
                NotifyOfPropertyChange("SelectedAssociation");
            }
        }
        private BindableCollection<inventoryVO> inventoryListGift;

        public BindableCollection<inventoryVO> InventoryListGift
        {
            get { return inventoryListGift; }
            set
            {
                inventoryListGift = value;
                NotifyOfPropertyChange("InventoryListGift");
            }
        }
        /// <summary>
        /// Holds store codes separated by ';', and is turned into an "in" filter on storeCode in
        /// the same way as SelectedAssociation.
        /// </summary>
        private string selectedInventory;

        public string SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                NotifyOfPropertyChange("SelectedInventory");
            }
        }

        private DateTime? selectedFromDateGift;

        public DateTime? SelectedFromDateGift
        {
            get { return selectedFromDateGift; }
            set
            {
                selectedFromDateGift = value;
                NotifyOfPropertyChange("SelectedFromDateGift");
            }
        }
        private DateTime? selectedToDateGift;

        public DateTime? SelectedToDateGift
        {
            get { return selectedToDateGift; }
            set
            {
                selectedToDateGift = value;
                NotifyOfPropertyChange("SelectedToDateGift");
            }
        }

        private string itemID; //Mã hàng hóa

        public string ItemID
        {
            get { return itemID; }
            set { itemID = value; NotifyOfPropertyChange(() => ItemID); }
        }
        private string itemName; // tên hàng hóa

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; NotifyOfPropertyChange(() => ItemName); }
        }
        private bool _canView;

        public bool CanView
        {
            get { return _canView; }
            set
            {
                _canView = value;
                NotifyOfPropertyChange(() => CanView);
            }
        }

        private CustomerConstant constant = new CustomerConstant();
        /// <summary>
        /// The baseline criteria carry only the customer code, page 1, the page size and deleted =
        /// false, so the first load is unfiltered.
        /// </summary>
        public CustomerGiftHistoryModel(bool flag, string code)
            : base(flag)
        {
            dataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();

            historyGiftSearch = new giftHistorySCO();
            historyGiftSearch.customerCode = code;
            historyGiftSearch.maxResult = Constants.MAX_RECORD;
            historyGiftSearch.currentPage = 1;
            historyGiftSearch.deleteFlag = false;
            historyGiftSearch.deleteFlagSpecified = true;
            IsShowAlert = false;
        }
        protected override void LoadingData()
        {
            IsBusy = System.Windows.Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);

            try
            {
                Result.Clear();

                // The count comes first: with zero matches the page calculation and the fetch are
                // both skipped, and Result stays empty.
                long countData = dataservice.countGiftHistory(historyGiftSearch);
                if (countData > 0)
                {
                    // CalculateNumOfPage runs before CurrentPage is read, so the requested page
                    // reflects the count just taken.
                    CalculateNumOfPage(countData);
                    historyGiftSearch.currentPage = CurrentPage;
                    // The page size sent here becomes the inherited MAX_RECORD, replacing the
                    // Constants.MAX_RECORD set when the criteria were built.
                    historyGiftSearch.maxResult = MAX_RECORD;
                    customerPurchaseHistoryVO[] results = dataservice.searchGiftHistory(historyGiftSearch);
                    if (results != null)
                    {
                        Result.AddRange(results);
                    }
                }
                NotifyOfPropertyChange(() => Result);
                IsBusy = System.Windows.Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
                FinishingSearch();
                IsShowAlert = false;
            }
            catch (Exception ex)
            {
                // Only logging and resetting IsBusy happen here; no message is shown and
                // FinishingSearch is not called on this path.
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerMembershipHistoryModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = System.Windows.Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }
        /// <summary>
        /// Clears only the filter inputs; the criteria object is rebuilt from these values only
        /// when SearchGiftHistory next runs.
        /// </summary>
        public void Clear()
        {
            SelectedFromDateGift = null;
            SelectedToDateGift = null;
            SelectedInventory = null;
            SelectedAssociation = null;
            ItemID = null;
            ItemName = null;
        }

        public void SearchGiftHistory()
        {
            try
            {
                IsShowAlert = true;
                string code = historyGiftSearch.customerCode;
                // Only the customer code is kept from the previous criteria, so filters left empty
                // now are not sent.
                historyGiftSearch = new giftHistorySCO();
                historyGiftSearch.customerCode = code;
                historyGiftSearch.currentPage = 1;
                historyGiftSearch.maxResult = Constants.MAX_RECORD;
                historyGiftSearch.deleteFlag = false;
                historyGiftSearch.deleteFlagSpecified = true;
                if (!string.IsNullOrEmpty(SelectedAssociation))
                {
                    // For example, "A1;B2" becomes ["A1","B2"]. A trailing ';' as in "A1;" adds an
                    // empty string entry, because Split keeps empty segments.
                    string[] listAss = SelectedAssociation.Split(';');
                    searchTextVO assTextVO = new searchTextVO();
                    assTextVO.@in = listAss;
                    historyGiftSearch.associationCode = assTextVO;
                }
                if (!string.IsNullOrEmpty(SelectedInventory))
                {
                    string[] listInventory = this.SelectedInventory.Split(';');
                    searchTextVO inTextVO = new searchTextVO();
                    inTextVO.@in = listInventory;
                    historyGiftSearch.storeCode = inTextVO;
                }
                // The date object is always attached; with both dates null neither bound is
                // specified.
                searchDateVO date = new searchDateVO();
                if (SelectedFromDateGift != null)
                {
                    date.ge = SelectedFromDateGift.Value;
                    date.geSpecified = true;
                }
                if (SelectedToDateGift != null)
                {
                    date.le = SelectedToDateGift.Value;
                    date.leSpecified = true;
                }
                historyGiftSearch.createDate = date;
                // Blank input is trimmed but still sent, so "  " becomes an empty SKU rather than
                // no filter.
                if (ItemID != null)
                {
                    historyGiftSearch.sku = ItemID.Trim();
                }
                if (ItemName != null)
                {
                    historyGiftSearch.itemName = ItemName.Trim();
                }
                Search(true);
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when search purchasing history, exception{0}", ex.ToString()), "General", 1);
                // HandleException returns true when the "UI Policy" asks for the exception to be
                // rethrown. In that case throw preserves the original stack; otherwise the error
                // is swallowed after logging.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// An empty result after a search produces an information dialog instead of a silent empty
        /// grid.
        /// </summary>
        protected override void OnSearchFinished()
        {
            if (Result.Count() == 0)
            {
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.MSG_DAT_001);
            }
        }
    }
}
