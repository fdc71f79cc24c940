/*
 * Lists a customer's feedback records a page at a time through a local customer service. The
 * constructor builds the criteria for the customer code, puts -1 in type, category, priority and
 * status, excludes deleted rows and arms a one-time count. On the first LoadingData call the
 * matching records are counted to set the page count. Each call then fetches the page given by
 * CurrentPage.
 */
using System;
using System.Windows;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Services.CustomerServices;
using System.Collections.Generic;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Services.LocalService.Impl;

namespace MivoLix.Views.Customer.Model
{
    public class CustomerFeedbackModel : BaseListModel<feedbackVOView>
    {
        private feedbackSCO feedbackSearch;
        private ICustomerLocalService customerService;
        public CustomerFeedbackModel(bool flag, string code)
            : base(flag)
        {
            feedbackSearch = new feedbackSCO();
            feedbackSearch.customerCode = code;
            feedbackSearch.currentPage = 1;
            // -1 is placed in these four numeric criteria instead of a concrete code.
            feedbackSearch.feedbackType = -1;
            feedbackSearch.feedbackCategory = -1;
            feedbackSearch.priority = -1;
            feedbackSearch.status = -1;
            feedbackSearch.deleteFlag = false;
            feedbackSearch.deleteFlagSpecified = true;
            feedbackSearch.maxResult = Constants.MAX_RECORD;
            customerService = new CustomerLocalService();
            _isCountPage = true;
        }
        private bool _isCountPage;
        protected override void LoadingData()
        {
            IsBusy = System.Windows.Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);
            try
            {
                Result.Clear();
                // The count runs only while _isCountPage is set; it is cleared afterwards, so
                // later page loads reuse the page count computed the first time.
                if (_isCountPage)
                {
                    long countResult = customerService.CountCustomerFeedbacks(feedbackSearch);
                    CalculateNumOfPage(countResult);
                    _isCountPage = false;
                }
                // CurrentPage is read after CalculateNumOfPage, so the first load uses whatever
                // page that calculation leaves.
                feedbackSearch.currentPage = CurrentPage;
                List<feedbackVOView> feedbacks = customerService.SearchCustomerFeedBack(feedbackSearch);
                if (feedbacks != null)
                {
                    Result.AddRange(feedbacks);
                }
                IsBusy = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerFeedbackModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = System.Windows.Visibility.Hidden;
                NotifyOfPropertyChange(() => IsBusy);
                // On failure the error text is also shown to the user, not only logged.
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
        }
    }
}
