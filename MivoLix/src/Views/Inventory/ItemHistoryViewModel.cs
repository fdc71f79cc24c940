/*
 * A tab view model showing paged transaction history for one stock item. LoadData resets to page 1
 * and builds search criteria from the selected item's SKU. It counts records to fill the page list
 * through GetPages, then fetches the current page with LoadItemHistory. The navigation methods and
 * PagingCmd only change PageSelected before reloading, because each load copies that page into the
 * shared criteria. An unreachable endpoint shows a warning, while other errors go to the "UI
 * Policy" exception policy and are rethrown if it asks.
 */
using System;
using System.Linq;
using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using MivoLix.ViewModels;
using System.Windows.Input;
using BriviRen.Services.CatalogServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using System.ServiceModel;
using Caliburn.Micro;
using System.Windows.Data;

namespace MivoLix.Views.Inventory
{
    public class ItemHistoryViewModel : MDITabViewBase<ICatalogService>
    {
        private XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Page count set by GetPages; it stays 0 until a count arrives, which keeps CanGoNext
        /// false.
        /// </summary>
        int MAX_PAGE = 0;
        long MAX_RECORDS = 0;
        /// <summary>
        /// Pages are 1-based; GetPages sets 0 when there are no records.
        /// </summary>
        private int pageSelected = 1;

        #region Property
        private itemHistoryVO _itemHistory;
        public itemHistoryVO ItemHistory
        {
            get
            {
                return _itemHistory;
            }
            set
            {
                _itemHistory = value;
                NotifyOfPropertyChange(() => ItemHistory);
                NotifyOfPropertyChange(() => ItemHistory.transactionList);
            }
        }
        public ICommand PagingCmd { get; set; }
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                // Each page change re-raises the four CanGo guards, so controls bound to them
                // refresh their enabled state.
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        private itemHistorySCO _searchItemHistory;
        private BindableCollection<int> _pageItemsList;
        public BindableCollection<int> PageItemsList
        {
            get
            {
                return _pageItemsList;
            }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange(() => PageItemsList);
            }
        }

        #region CanGo
        public bool CanGoFirst
        {
            get { return PageSelected > 1; }
        }

        public bool CanGoPrevious
        {
            get { return CanGoFirst; }
        }

        public bool CanGoNext
        {
            // The "> 0" test keeps next and last disabled when PageSelected is 0, the no-records
            // state.
            get { return PageSelected < MAX_PAGE && PageSelected > 0; }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }
        #endregion
        private stockItemVO _SelectedItem;
        /// <summary>
        /// set/get Selected Item
        /// </summary>
        public stockItemVO SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                _SelectedItem = value;
                // The setter only logs and raises no change notification; LoadData must be called
                // afterwards to use the new item.
                logWriter.Write(string.Format("ItemHistoryViewModel.SelectedItem = {0}", SelectedItem), "General");
            }
        }
        #endregion

        private bool _comboboxLoad;

        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);

            }
        }
        public ItemHistoryViewModel()
        {
            pageSelected = 1;
            try
            {
                l_xmlProvider = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ItemHistory");
                // The command reloads whatever page PageSelected holds at the time it runs.
                PagingCmd = new DelegateCommand(LoadItemHistory);
                ComboboxLoad = false;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// This requires SelectedItem and its itemVO to be non-null; otherwise it throws, and
        /// LoadData's general catch routes the error to the policy.
        /// </summary>
        private void InitItemHistory()
        {
            _searchItemHistory = new itemHistorySCO();
            _searchItemHistory.advancedSearchText = SelectedItem.itemVO.sku;
            _searchItemHistory.currentPage = PageSelected;
            _searchItemHistory.maxResult = Constants.MAX_RECORD;
        }
        public void LoadItemHistory()
        {
            logWriter.Write("End load ItemHistory", "General", 2);
            try
            {
                // If InitItemHistory has not run yet, the criteria object is null here and the
                // exception goes to the general catch.
                _searchItemHistory.currentPage = PageSelected;
                ItemHistory = dataService.GetItemHistoryDetail(_searchItemHistory);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
            catch (System.ServiceModel.EndpointNotFoundException )
            {
                string strContent = Views.Common.LanguageResource.ServerDisconnect;
                string strHeaderCtrl = Views.Common.LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strContent);

            }
            catch (Exception ex)
            {
                logWriter.Write("End load ItemHistory", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy")) throw;
            }
        }

        public void LoadData()
        {
            logWriter.Write("Begin load Data to EditItemView", "General", 2);
            try
            {
                // The page is reset before the criteria are built, so the search starts on page 1.
                PageSelected = 1;
                InitItemHistory();
                // GetPages runs its work as a CALDAVIODispatcher job, so whether the count
                // finishes before the next load depends on that dispatcher.
                GetPages();
                LoadItemHistory();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                string strContent = Views.Common.LanguageResource.ServerDisconnect;
                string strHeaderCtrl = Views.Common.LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(strContent);

            }
            catch (Exception ex)
            {
                logWriter.Write("End load Data to ItemHistoryView", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy")) throw;
            }
        }
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);

            var dispatcher = new CALDAVIODispatcher(true);
            dispatcher.AddJob(new JobWithoutParam(() =>
            {

                try
                {
                    MAX_RECORDS = dataService.CountItemHistoryDetail(_searchItemHistory);

                    // Rounds up. With a page size of 20: 45 records gives (44/20)+1 = 3 pages and
                    // 40 gives 2. With 0 records, integer division gives (-1/20)+1 = 1, but
                    // PageSelected 0 still disables next and last.
                    MAX_PAGE = (int)((MAX_RECORDS - 1) / Constants.MAX_RECORD) + 1;
                    // A fresh collection goes through the setter, so the bound page list is
                    // replaced and notified.
                    PageItemsList = new BindableCollection<int>();
                    if (MAX_RECORDS > 0)
                    {
                        PageSelected = 1;
                        for (int i = 1; i <= MAX_PAGE; i++)
                        {
                            if (!PageItemsList.Contains(i))
                                PageItemsList.Add(i);
                        }
                        ComboboxLoad = true;
                    }
                    else
                    {
                        // Page 0 marks an empty history and disables every navigation guard.
                        PageSelected = 0;
                        ComboboxLoad = false;
                    }
                    NotifyOfPropertyChange(() => CanGoNext);
                    NotifyOfPropertyChange(() => CanGoLast);
                }
                catch (System.ServiceModel.EndpointNotFoundException)
                {
                    string strContent = Views.Common.LanguageResource.ServerDisconnect;
                    string strHeaderCtrl = Views.Common.LanguageResource.Warning;
                    DialogHelper.ShowWarningMessage(strContent);

                }
                catch (Exception ex)
                {
                    logWriter.Write("End get pages", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy")) throw;

                }
            }));
        }

        /// <summary>
        /// The reload runs even when the guard is false, which re-fetches the current page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            LoadItemHistory();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected -= 1;
            }

            LoadItemHistory();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected += 1;
            }
            LoadItemHistory();
        }

        public void GoLast()
        {

            if (CanGoLast)
            {
                // MAX_PAGE is the count from the last GetPages run.
                PageSelected = MAX_PAGE;
            }
            LoadItemHistory();
        }

    }
}
