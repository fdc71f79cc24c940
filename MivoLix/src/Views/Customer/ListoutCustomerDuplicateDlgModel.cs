/*
 * Shows a caller-supplied list of customers in a paged dialog, sorting by customer code and
 * slicing pages in memory instead of querying again. The constructor reads a configuration value
 * that decides whether Save is offered, then computes the page count and loads the first page.
 * Paging has to run before loading because the slice is taken from CurrentPage. Each navigation
 * method moves CurrentPage and reloads the slice, and the CurrentPage setter refreshes every
 * navigation guard. Save only sets the parent's CanSaveDuplicate flag and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using BriviRen.UserCtrls;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfUserService;
using NPOI.SS.UserModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Customer;
using Caliburn.Micro;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.LocalService;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    public class ListoutCustomerDuplicateDlgModel : MDITabViewBase<ISSMCustomerService>
    {
        #region properties
        /// <summary>
        /// Page size used both for the page count and for the Skip/Take slice.
        /// </summary>
        protected static int MAX_RECORD = BriviRen.Framework.Constants.MAX_RECORD;
        private int _currentPage;
        private int _totalPage;
        /// <summary>
        /// The full, unpaged list kept for the dialog's lifetime; every page reload slices this
        /// same list.
        /// </summary>
        private List<customerVO> listCustomer;
        MivoLix.Views.Customer.ICustomerViewModel parent;
        /// <summary>
        /// Set once in GetConfig and read through CanSave; nothing else changes it.
        /// </summary>
        private bool _canForceSave = false;
        public BindableCollection<int> PageNumbersList { get; protected set; }
        public bool HasData { get; set; }
        #endregion

        private BindableCollection<customerVO> result;

        public BindableCollection<customerVO> Result
        {
            get { return result; }
            set
            {
                result = value;
                NotifyOfPropertyChange(() => Result);
            }
        }

        public ListoutCustomerDuplicateDlgModel(ICustomerViewModel parent, List<customerVO> customers)
        {
            this.parent = parent;
            this.listCustomer = customers;
            this.Result = new BindableCollection<customerVO>();
            PageNumbersList = new BindableCollection<int>();
            HasData = true;
            // Order matters: CalculateNumOfPage sets CurrentPage to 1 when there is data, and
            // LoadingData then uses that page number to pick its slice.
            GetConfig();
            CalculateNumOfPage(listCustomer);
            LoadingData(customers);
        }

        /// <summary>
        /// Counter terminals read the force-save setting from the local service; other clients
        /// fetch all configurations from the master data service and take the value of the first
        /// entry with the matching key. Force save is enabled only when the value equals
        /// CUSTOMER_FORCE_SAVE_KEY_1; a missing key leaves the empty string and the flag false.
        /// </summary>
        private void GetConfig()
        {
            string savePermisionStr = "";

            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
            {
                savePermisionStr = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey(BriviRen.Framework.Constants.CUSTOMER_FORCE_SAVE_KEY);
            }
            else
            {
                var listConfig = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigs();

                // A null configuration array is treated as empty, so the loop is skipped.
                int listConfigLength = listConfig == null ? 0 : listConfig.Length;
                for (int i = 0; i < listConfigLength; i++)
                {
                    if (listConfig[i].configKey == BriviRen.Framework.Constants.CUSTOMER_FORCE_SAVE_KEY)
                    {
                        savePermisionStr = listConfig[i].configValue;
                        break;
                    }
                }
            }

            if (BriviRen.Framework.Constants.CUSTOMER_FORCE_SAVE_KEY_1.Equals(savePermisionStr))
            {
                _canForceSave = true;
            }
        }

        /// <summary>
        /// Rounds up: with a page size of 20, 45 customers give 45 / 20 = 2 plus 1 for the
        /// remainder, so 3 pages and PageNumbersList 1, 2, 3. An empty list gives 0 pages and
        /// leaves CurrentPage unchanged.
        /// </summary>
        private void CalculateNumOfPage(List<customerVO> listCustomer)
        {
            int numOfData = listCustomer.Count;

            _totalPage = numOfData / MAX_RECORD;
            if (numOfData % MAX_RECORD != 0)
            {
                _totalPage++;
            }

            PageNumbersList.Clear();
            for (int i = 0; i < _totalPage; i++)
            {
                PageNumbersList.Add(i + 1);
            }

            if (_totalPage > 0)
            {
                this.CurrentPage = 1;
            }

        }
        /// <summary>
        /// loading data
        /// </summary>
        /// <param name="customers"></param>
        private void LoadingData(List<customerVO> customers)
        {
            Result.Clear();
            // Sorting before paging keeps page contents stable between reloads; with a page size
            // of 20, page 3 skips 40 and takes the next 20.
            IEnumerable<customerVO> tmp = customers.OrderBy(p => p.customerCode)
                .Skip((CurrentPage - 1) * MAX_RECORD)
                .Take(MAX_RECORD)
                .DefaultIfEmpty();
            if (tmp != null)
            {
                HasData = true;
                Result.AddRange(tmp);
            }
            else
            {
                HasData = true;
                this.CurrentPage = 0;
            }
        }
        /// <summary>
        /// load current page
        /// </summary>
        public void OpenCurrentPage()
        {
            LoadingData(listCustomer);
        }

        /// <summary>
        /// Caliburn.Micro guard for Save, so the Save action is enabled only when force save is
        /// configured.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return _canForceSave;
            }
        }

        public void Save()
        {
            parent.CanSaveDuplicate = true;
            this.TryClose();
        }

        #region page's action
        public void GoFirstPage()
        {
            this.CurrentPage = 1;
            OpenCurrentPage();
        }
        public Boolean CanGoFirstPage
        {
            get
            {
                return CurrentPage > 1;
            }
        }
        /// <summary>
        /// No bounds check here; the CanGoNextPage guard keeps the action disabled on the last
        /// page.
        /// </summary>
        public void GoNextPage()
        {
            this.CurrentPage++;
            OpenCurrentPage();
        }
        public Boolean CanGoNextPage
        {
            get
            {
                // With 3 pages, page 2 allows moving on and page 3 does not.
                return (CurrentPage + 1 <= _totalPage);
            }
        }
        public void GoLastPage()
        {
            this.CurrentPage = _totalPage;
            OpenCurrentPage();
        }
        public Boolean CanGoLastPage
        {
            get
            {
                return (CurrentPage < _totalPage);
            }
        }
        public void GoPreviousPage()
        {
            this.CurrentPage--;
            OpenCurrentPage();
        }
        public Boolean CanGoPreviousPage
        {
            get
            {
                return (CurrentPage - 1 > 0);
            }
        }

        /// <summary>
        /// Raising all four guard notifications on every change is what enables and disables the
        /// navigation actions after a page move.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                _currentPage = value;
                NotifyOfPropertyChange(() => CurrentPage);
                NotifyOfPropertyChange(() => CanGoFirstPage);
                NotifyOfPropertyChange(() => CanGoPreviousPage);
                NotifyOfPropertyChange(() => CanGoNextPage);
                NotifyOfPropertyChange(() => CanGoLastPage);
            }
        }
        #endregion

    }
}
