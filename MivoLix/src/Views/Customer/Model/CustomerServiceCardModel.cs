/*
 * Supplies the services tab of a customer detail dialog. The constructor takes the customer code
 * from the parent dialog and resolves ICustomerLocalService from the container. It then loads the
 * latest expiry date, the total available money and the service list synchronously, and queues
 * LoadingData on m_Dispatcher. LoadingData fills Result with one page of wallet items for the
 * selected service sku, recounting pages and available quantity only while _isCalculatePage is
 * set. SearchService sets that flag and isShowMsg before calling Search(false), so
 * OnSearchFinished can report an empty result for a user-started search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Common;
namespace MivoLix.Views.Customer.Model
{
    /// <summary>
    /// Model quản lí data cho tab dịch vụ trong chi tiết khách hàng
    /// </summary>
    public class CustomerServiceCardModel : BaseListModel<eWalletItemVO>
    {
        #region private, protected, public, events declaration
        private ICustomerLocalService customerLocalService;

        private CustomerInfo_DlgModel _parent;
        public string ExpiredDate { get; set; }
        public decimal TotalAvailableMoney { get; set; }
        public int? TotalAvailableQty { get; set; }

        private string customerCode;
        public delegate void ServiceHandler(string serviceSku);
        public event ServiceHandler OnSelectedServiceEvent;

        private List<itemVO> _listService;

        private bool isShowMsg;

        public List<itemVO> ListService
        {
            get
            {
                return _listService;
            }

            set
            {
                _listService = value;
                NotifyOfPropertyChange(() => ListService);
            }
        }

        public itemVO SelectedService { get; set; }

        private bool _canView;

        public bool CanView
        {
            get { return _canView; }
            set { _canView = value; NotifyOfPropertyChange(() => CanView); }
        }

        #endregion private, protected, public, events declaration

        #region Override
        /// <summary>
        /// When true, the next LoadingData recounts rows, pages and TotalAvailableQty and then
        /// clears it, so page changes alone reuse the earlier count.
        /// </summary>
        private bool _isCalculatePage = true;
        public CustomerServiceCardModel(bool flag, CustomerInfo_DlgModel parent) : base(flag)
        {
            this._parent = parent;

            customerCode = parent.customerCode;

            customerLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();

            _isCalculatePage = true;

            // InitData runs on the calling thread, while the first page load is queued on the
            // dispatcher to run later.
            InitData();

            //Load search default
            m_Dispatcher.AddJob(new JobWithoutParam(LoadingData));
        }

        private void InitData()
        {
            DateTime? wut = customerLocalService.GetServiceMaxValidTo(customerCode);
            // ExpiredDate is left unset when the service returns no date; otherwise it is
            // formatted as two-digit day, two-digit month and four-digit year.
            if(wut != null)
            {
                ExpiredDate = wut.Value.ToString("dd/MM/yyyy");
            }

            // tổng số tiền của các thẻ
            TotalAvailableMoney = customerLocalService.GetTotalAvailbleMoney(customerCode);

            List<itemVO> temp = customerLocalService.LoadListService();

            // A new copy replaces ListService only when the service returns a list; on null the
            // previous value is kept.
            if (temp != null)
            {
                ListService = new List<itemVO>();
                ListService.AddRange(temp);
            }
        }

        /// <summary>
        /// load default data when open to first time
        /// </summary>
        protected override void LoadingData()
        {
            IsBusy = Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);

            string serviceCode = "";
            try
            {
                Result.Clear();

                // Cleared on every load and reassigned only in the recalculation branch, so a load
                // without recalculation notifies a null quantity.
                TotalAvailableQty = null;

                // With no selection, serviceCode stays the empty string and is passed unchanged to
                // the count and search calls.
                if(SelectedService != null)
                {
                    serviceCode = SelectedService.sku;
                }

                if (_isCalculatePage)
                {
                    long a = customerLocalService.CoutService(customerCode, serviceCode);
                    TotalAvailableQty = customerLocalService.CalculateTotalAvaiQty(customerCode, serviceCode);
                    // The page count is derived from the row total a by the base class.
                    CalculateNumOfPage(a);
                    _isCalculatePage = false;
                }

                // Only the rows for CurrentPage are fetched, using the same customer and service
                // filter as the count.
                List<eWalletItemVO> temp = customerLocalService.SearchService(customerCode, serviceCode, CurrentPage);

                if (temp != null)
                {
                    Result.AddRange(temp);
                }

                NotifyOfPropertyChange(() => Result);
                NotifyOfPropertyChange(() => TotalAvailableQty);
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);

                FinishingSearch();
                // Clearing the flag after FinishingSearch confines the no-data message to the
                // search that raised it.
                isShowMsg = false;
            }
            catch (Exception ex)
            {
                // On failure the busy flag is reset and notified, and isShowMsg is cleared.
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerServiceCardModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = Visibility.Collapsed;
                NotifyOfPropertyChange(() => IsBusy);
                isShowMsg = false;
            }
        }
        #endregion Override

        #region Methods
        public void SearchService()
        {
            isShowMsg = true;
            // Forces a fresh row count and quantity, because a new filter may change the number of
            // pages.
            _isCalculatePage = true;
            Search(false);
        }

        public void OnSelectedService()
        {
        }

        protected override void OnSearchFinished()
        {
            // Requires both a user-started search and an empty Result, so the initial load and
            // plain paging never show the message.
            if (isShowMsg && Result.Count() == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);//khong tim thay du lieu
            }
        }

        #endregion Methods
    }
}
