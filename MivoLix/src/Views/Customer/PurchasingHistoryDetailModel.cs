/*
 * Paging state lives in pageSelected, MAX_PAGE and one reused saleReceiptSCO. The constructor
 * fixes the page size and wires PagingCmd. On view load, the first page is fetched, then the
 * record count is taken to build the list of page numbers. The Go methods and the combobox path
 * each change or keep PageSelected and then call LoadItemList, which copies PageSelected into the
 * criteria before querying. The Can properties compare PageSelected with MAX_PAGE.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.ViewModels;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;


namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Popup listing the items of one purchase, one page at a time. SelectedPurchasingHistory must
    /// be set before the view loads.
    /// </summary>
    class PurchasingHistoryDetailModel : ViewModelBase<ISSMCustomerService>
    {
        /// <summary>
        /// Starts at 0, so CanGoNext and CanGoLast are false until GetPages stores the real page
        /// count.
        /// </summary>
        int MAX_PAGE;
        /// <summary>
        /// Total item count for the receipt, used only to derive MAX_PAGE.
        /// </summary>
        long MAX_RECORDS;
        /// <summary>
        /// One-based page number, matching the combobox entries that GetPages builds from 1 upward;
        /// it starts at 1, so the first load asks for page 1.
        /// </summary>
        int pageSelected = 1;
        ICommand _pagingCmd;
        BindableCollection<int> pagePHDetailList;
        purchasingHistoryItemVO selectedPurchasingHistory;
        BindableCollection<purchasingHistoryItemVO> customerHistoryItemList;
        /// <summary>
        /// A single criteria object serves both the count and every page search; saleReceiptId and
        /// currentPage are overwritten on each load, while maxResult is set once.
        /// </summary>
        saleReceiptSCO historyPurchasingItemSearch;
        int selectedIndex;

        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }

        public BindableCollection<int> PagePHDetailList
        {
            get
            {
                return pagePHDetailList;
            }
            set
            {
                pagePHDetailList = value;
                NotifyOfPropertyChange("PagePHDetailList");
            }
        }

        public int PageSelected
        {
            get
            {
                return pageSelected;
            }
            // Changing the page does not load anything by itself; it only makes the four
            // navigation buttons re-evaluate, and the caller must then run LoadItemList.
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");

                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        public purchasingHistoryItemVO SelectedPurchasingHistory
        {
            get
            {
                return selectedPurchasingHistory;
            }
            set
            {
                selectedPurchasingHistory = value;
                NotifyOfPropertyChange("SelectedPurchasingHistory");

            }
        }
        public BindableCollection<purchasingHistoryItemVO> CustomerHistoryItemList
        {
            get { return customerHistoryItemList; }
            set
            {
                customerHistoryItemList = value;
                NotifyOfPropertyChange("CustomerHistoryItemList");
            }
        }



        /// <summary>
        /// Back navigation is allowed only above page 1 and forward navigation only below MAX_PAGE,
        /// so on a single page all four are false.
        /// </summary>
        public bool CanGoFirst { get { return PageSelected > 1; } }

        public bool CanGoPrevious { get { return PageSelected > 1; } }

        public bool CanGoNext { get { return PageSelected < MAX_PAGE; } }

        public bool CanGoLast { get { return PageSelected < MAX_PAGE; } }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }set
            {
                selectedIndex = value;
                NotifyOfPropertyChange("SelectedIndex");
            }
        }

        XmlDataProvider l_xmlProvider = (XmlDataProvider)(System.Windows.Application.Current.Resources["Language"]);

        public PurchasingHistoryDetailModel()
        {
            try
            {
                // The collection is created once and later cleared and refilled, so the view keeps
                // binding to the same instance.
                CustomerHistoryItemList = new BindableCollection<purchasingHistoryItemVO>();

                historyPurchasingItemSearch = new saleReceiptSCO();
                // The command runs PagingProcess, the path used when the user picks a page in the
                // combobox.
                PagingCmd = new ViewModels.DelegateCommand(PagingProcess);
                // The same constant divides the count in GetPages, so the page size sent and the
                // page count shown agree.
                historyPurchasingItemSearch.maxResult = Constants.MAX_RECORD;

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when open purchasing history detail pop up, exception{0}", ex.ToString()), "General", 3);

                // When the policy asks for a rethrow, the original exception propagates with its
                // stack intact.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// The first page is loaded before the count. The paging buttons only refresh once GetPages
        /// has set MAX_PAGE.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            LoadItemList();

            // The count runs after LoadItemList because only that method puts saleReceiptId into
            // the shared criteria; counting first would not be narrowed to this receipt.
            GetPages(historyPurchasingItemSearch);

            base.OnViewLoaded(view);
        }


        public void LoadItemList()
        {
            try
            {
                CustomerHistoryItemList.Clear();
                // A null SelectedPurchasingHistory throws here, and the exception goes to the UI
                // policy.
                historyPurchasingItemSearch.saleReceiptId = SelectedPurchasingHistory.saleReceiptId;
                historyPurchasingItemSearch.saleReceiptIdSpecified = true;
                // The page number sent is whatever PageSelected holds, so every paging path sets
                // it before calling this method.
                historyPurchasingItemSearch.currentPage = PageSelected;
                // The reply wraps the rows in purchasingHistoryItemVOs, and a null reply leaves
                // the list empty.
                var result = dataService.searchPurchasingHistoryItem(historyPurchasingItemSearch);

                if (result != null)
                {
                    // The first row is selected after each page load.
                    CustomerHistoryItemList.AddRange(result.purchasingHistoryItemVOs);
                    SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when load detail of purchasing history, exception{0}", ex.ToString()), "General", 3);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            // Caliburn closes the popup through its conductor or window.
            TryClose();
        }

        private void GetPages(saleReceiptSCO itemSearch)
        {
            logWriter.Write("Begin get pages", "General", 2);
            try
            {
                // The criteria still carries the currentPage of the last load, alongside the
                // receipt id.
                MAX_RECORDS = dataService.countPurchasingHistoryItem(itemSearch);

                // With 25 records and a page size of 10, this gives 24 / 10 + 1 = 3. With 0
                // records, -1 / 10 truncates to 0, so MAX_PAGE is 1.
                MAX_PAGE = (int)(MAX_RECORDS - 1) / Constants.MAX_RECORD + 1;
                // A new collection replaces the old page list on each call rather than being
                // cleared, so the combobox rebinds to a fresh list from 1 to MAX_PAGE.
                PagePHDetailList = new BindableCollection<int>();
                for (var i = 1; i <= MAX_PAGE; i++)
                {
                    PagePHDetailList.Add(i);
                }

                NotifyOfPropertyChange("PagePHDetailList");
                // Only the forward buttons depend on the new MAX_PAGE, since PageSelected itself
                // has not changed here.
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (Exception ex)
            {
                logWriter.Write("End get pages", "General", 2);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The option argument is ignored, and the current PageSelected is reloaded.
        /// </summary>
        public void Paging(string option)
        {
            logWriter.Write("Begin paging", "General", 2);
            // Nothing in this path changes PageSelected, so the page already shown is fetched
            // again.
            LoadItemList();
            logWriter.Write("End paging", "General", 2);
        }

        /// <summary>
        /// The page is reloaded even when already on page 1.
        /// </summary>
        public void GoFirst()
        {
            // When this is false the page is already 1, and the reload below still runs.
            if (CanGoFirst)
            {
                PageSelected = 1;
            }

            LoadItemList();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                // From page 3 this moves to page 2, and on page 1 it stays put.
                PageSelected = PageSelected - 1;
            }

            LoadItemList();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                // On page 2 of 3 this moves to page 3, and at MAX_PAGE the same page is reloaded.
                PageSelected = PageSelected + 1;
            }

            LoadItemList();
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                // From any earlier page this jumps straight to the count GetPages computed, for
                // example from page 1 to page 3.
                PageSelected = MAX_PAGE;
            }

            LoadItemList();
        }

        /// <summary>
        /// Bound to the page combobox, which sets PageSelected before this reloads.
        /// </summary>
        public void PagingProcess()
        {
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);

            try
            {
                 // LoadItemList handles its own exceptions, so this catch only sees what that
                 // method rethrows under the UI policy.
                 LoadItemList();
            }
            catch (Exception ex)
            {
                logWriter.Write("Begin paging when user enter into combobox", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
