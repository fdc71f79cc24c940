/*
 * Declares the calls that upload local changes to the server: customers, feedback, reminders and
 * payments, reward and point history, membership and loyalty changes, terminal version, configs,
 * gift certificates, sales receipts and survey results. Every method returns void, so nothing
 * comes back through a return value. Arguments are WCF proxy value objects, and the customer,
 * reward history and earning point types are aliased to the customer service proxy versions.
 */
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfSurveyService;
using rewardHistoryVO = BriviRen.WSProxy.WcfCustomerService.rewardHistoryVO;
using earningPointHistoryVO = BriviRen.WSProxy.WcfCustomerService.earningPointHistoryVO;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;
namespace BriviRen.Services.SyncUploadServices
{
    /// <summary>
    /// Uploads the local changes to the server.
    /// </summary>
    public interface ISyncUploadServices
    {
        void AddCustomer(customerVO customerVO);

        void UpdateCustomer(customerVO customerVO);

        /// <summary>
        /// Takes onetimeCustomerVO from an imported namespace, while AddCustomer takes the aliased
        /// customerVO.
        /// </summary>
        void AddOnetimeCustomer(onetimeCustomerVO customerVO);

        void AddRewardHistory(rewardHistoryVO rhWSVO);

        void AddFeedback(feedbackVO feedback);

        void UpdateFeedback(feedbackVO feedback);

        void AdjustEarningPoint(earningPointHistoryVO earningPointVO);

        void UpdateCustomerMembershipLevel(string customerCode, string levelCode);

        void UpdateCustomerLoyaltyFlag(string customerCode, bool loyaltyFlag);

        void DeleteMembershipHistory(string customerCode);

        void UpdateTerminalVersion(string version, string terminal, string dbVersion);

        void SaveConfigs(configVO[] configs);

        #region Reminder

        void AddNewReminder(reminderVO reminder);

        /// <summary>
        /// Sends only a new status, keyed by reminder number, group and group value, whereas
        /// UpdateReminder sends the whole reminderVO.
        /// </summary>
        void UpdateReminderStatus(string reminderNumber, string reminderGroup, string reminderGroupValue, int status);

        void UpdateReminder(reminderVO reminder);

        void DeleteReminder(string reminderNumber);

        #endregion
        void AddGiftCertificate(giftCertificateVO giftCertificate);

        void AddSalesReceipt(saleReceiptVO salesReceipt);

        void AddPayment(paymentVO payment);

        void UpdatePayment(paymentVO payment);

        #region Survey

        void AddSurveyResult(surveyResultVO surveyResultVO);

        #endregion
    }
}
