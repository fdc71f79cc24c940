/*
 * Lists one customer's earning-point history by keeping a single criteria object,
 * earningPointSearch, and sending it to ISSMCustomerService for both a page count and the rows of
 * one page. SearchEarningPoint rebuilds that criteria from the filter properties and calls
 * Search(true). LoadingData, the base list model's load step, reads the same criteria. The
 * _isCountPage flag is the state they share: it tells a new search, which recounts pages, from a
 * page change, which only fetches rows. OnSearchFinished tells the user when no rows came back.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using typeVO = BriviRen.WSProxy.WcfMasterDataService.typeVO;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;

namespace MivoLix.Views.Customer.Model
{
    /// <summary>
    /// Earning-point history of one customer (the points each sale or adjustment earned or
    /// used), paged through the base list model from the customer web service. The filters are
    /// the creation dates, the transaction (earning) type, the counters and the associations.
    /// </summary>
    public class CustomerEarningPointModel : BaseListModel<earningPointHistoryVO>
    {
        private ISSMCustomerService dataservice;
        private earningPointHistorySCO earningPointSearch;
        private bool _isCountPage;

        /// <summary>
        /// The code is the customer whose history is listed; it is kept through every later
        /// search. The first load counts pages, starting at page 1.
        /// </summary>
        public CustomerEarningPointModel(bool flag, string code)
            : base(flag)
        {
            // The service is taken from the shared container once and used for every count and
            // page query.
            dataservice = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            // Criteria exist before any search, so a first load can run at once: page 1, maxResult
            // of Constants.MAX_RECORD, and only rows not marked deleted.
            earningPointSearch = NewCriteria(code);
            _isCountPage = true;
            IsShowAlert = false;
        }

        bool _canView;
        public bool CanView
        {
            get { return _canView; }
            set
            {
                _canView = value;
                NotifyOfPropertyChange(() => CanView);
            }
        }

        BindableCollection<categoryVO> associationList;
        public BindableCollection<categoryVO> AssociationList
        {
            get { return associationList; }
            set
            {
                associationList = value;
                NotifyOfPropertyChange(() => AssociationList);
            }
        }

        string selectedAssociation;
        public string SelectedAssociation
        {
            get { return selectedAssociation; }
            set
            {
                selectedAssociation = value;
                NotifyOfPropertyChange(() => SelectedAssociation);
            }
        }

        BindableCollection<inventoryVO> inventoryList;
        public BindableCollection<inventoryVO> InventoryList
        {
            get { return inventoryList; }
            set
            {
                inventoryList = value;
                NotifyOfPropertyChange(() => InventoryList);
            }
        }

        string selectedInventory;
        public string SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                NotifyOfPropertyChange(() => SelectedInventory);
            }
        }

        private typeVO[] transactionList;
        public typeVO[] TransactionList
        {
            get { return transactionList; }
            set
            {
                transactionList = value;
                NotifyOfPropertyChange(() => TransactionList);
            }
        }

        private typeVO selectedTransaction;
        public typeVO SelectedTransaction
        {
            get { return selectedTransaction; }
            set
            {
                selectedTransaction = value;
                NotifyOfPropertyChange(() => SelectedTransaction);
            }
        }

        DateTime? selectedFromDate;
        public DateTime? SelectedFromDate
        {
            get { return selectedFromDate; }
            set
            {
                selectedFromDate = value;
                NotifyOfPropertyChange(() => SelectedFromDate);
            }
        }

        DateTime? selectedToDate;
        public DateTime? SelectedToDate
        {
            get { return selectedToDate; }
            set
            {
                selectedToDate = value;
                NotifyOfPropertyChange(() => SelectedToDate);
            }
        }

        protected override void LoadingData()
        {
            // The busy indicator is shown before the service calls and hidden on both the success
            // and the failure path, so an exception does not leave it visible.
            IsBusy = Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);
            try
            {
                // Clearing first means a failed call leaves the grid empty rather than showing the
                // previous page.
                Result.Clear();
                // The count runs only on the first load after a new search; later page changes
                // fetch the requested page only.
                if (_isCountPage)
                {
                    // The count uses the same criteria as the row query. The flag is reset only
                    // after the count returns, so a count that throws is tried again on the next
                    // load.
                    CalculateNumOfPage(dataservice.searchEarningPointsCount(earningPointSearch));
                    _isCountPage = false;
                }
                // The page number is copied in on every load because the criteria object is kept
                // across page changes, e.g. moving to page 3 sends currentPage 3 with the filters
                // of the last search.
                earningPointSearch.currentPage = CurrentPage;
                earningPointHistoryVO[] histories = dataservice.searchEarningPoints(earningPointSearch);
                // A null answer counts as no rows and leaves Result empty.
                if (histories != null)
                {
                    Result.AddRange(histories);
                }
                NotifyOfPropertyChange(() => Result);
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
                // FinishingSearch and the IsShowAlert reset run only on success; the catch path
                // skips both.
                FinishingSearch();
                IsShowAlert = false;
            }
            catch (Exception ex)
            {
                // A failed load is only logged here; no message reaches the user from this method.
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerEarningPointModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Builds fresh criteria from the filter controls; only the customer code is carried over
        /// and paging restarts at page 1. Counters and associations arrive joined by ';'.
        /// </summary>
        public void SearchEarningPoint()
        {
            try
            {
                // Starting from fresh criteria keeps filters that were cleared since the last
                // search from lingering. Only the customer code survives, and the flag makes the
                // next load recount the pages.
                IsShowAlert = true;
                _isCountPage = true;
                earningPointSearch = NewCriteria(earningPointSearch.customerCode);

                // Either bound may be set alone, and the Specified flags mark which bounds are
                // sent, e.g. a from-date alone gives ge with geSpecified true and no le.
                if (SelectedFromDate.HasValue || SelectedToDate.HasValue)
                {
                    searchDateVO createdDate = new searchDateVO();
                    if (SelectedFromDate.HasValue)
                    {
                        createdDate.ge = SelectedFromDate.Value;
                        createdDate.geSpecified = true;
                    }
                    if (SelectedToDate.HasValue)
                    {
                        createdDate.le = SelectedToDate.Value;
                        createdDate.leSpecified = true;
                    }
                    earningPointSearch.createdDate = createdDate;
                }

                if (SelectedTransaction != null)
                {
                    // The transaction type's code is read as the numeric earning type; a code that
                    // is not a number throws and ends in the catch below.
                    earningPointSearch.earningType = int.Parse(SelectedTransaction.code);
                    earningPointSearch.earningTypeSpecified = true;
                }

                if (!string.IsNullOrEmpty(SelectedInventory))
                {
                    // The joined selection becomes an "in" list, e.g. "S01;S02" gives the two
                    // store codes S01 and S02.
                    earningPointSearch.storeCode = new searchTextVO { @in = SelectedInventory.Split(';') };
                }

                if (!string.IsNullOrEmpty(SelectedAssociation))
                {
                    earningPointSearch.associationCode = new searchTextVO { @in = SelectedAssociation.Split(';') };
                }

                // Search is called only once the criteria are complete, because the load reads
                // earningPointSearch as it stands.
                Search(true);
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when search earning point history, exception{0}", ex.ToString()), "General", 1);
                // The "UI Policy" exception policy decides whether the exception is rethrown after
                // logging.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Resets the filter inputs only; the criteria change at the next search.
        /// </summary>
        public void Clear()
        {
            SelectedFromDate = null;
            SelectedToDate = null;
            SelectedTransaction = null;
            SelectedInventory = null;
            SelectedAssociation = null;
        }

        protected override void OnSearchFinished()
        {
            // Zero rows on the loaded page shows the no-data message.
            if (Result.Count == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);
            }
        }

        private static earningPointHistorySCO NewCriteria(string customerCode)
        {
            earningPointHistorySCO criteria = new earningPointHistorySCO();
            criteria.customerCode = customerCode;
            criteria.currentPage = 1;
            criteria.maxResult = Constants.MAX_RECORD;
            // The false value is sent only because its Specified flag is set; without that flag
            // the serializer leaves deleteFlag out of the request.
            criteria.deleteFlag = false;
            criteria.deleteFlagSpecified = true;
            return criteria;
        }
    }
}
