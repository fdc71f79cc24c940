using System;
using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Interface ICustomerLocalService
    /// </summary>
    public interface ICustomerLocalService
    {
        /// <summary>
        /// Search customer
        /// </summary>
        List<customer_tbl> SearchCustomer(string customerCode, string customerTel, string customerName);

        /// <summary>
        /// Search customer
        /// </summary>
        List<customerVO> SearchCustomer(customerSCO codition);

        /// <summary>
        /// Search staff
        /// </summary>
        staff_tbl SearchStaff(string staffCode);

        /// <summary>
        /// Get address
        /// </summary>
        string GetAddress(customer_tbl customerTbl);

        /// <summary>
        /// Returns the date as a string; the format is set by the implementation.
        /// </summary>
        string GetDate(DateTime date);


        /// <summary>
        /// Convert customer_tbl to customerVO
        /// </summary>
        customerVO convertToCustomerVO(customer_tbl customerTbl);

        /// <summary>
        /// Count customer's referral
        /// </summary>
        int CountReferral(string customerCode);

        /// <summary>
        /// Search customer feed back.
        /// </summary>
        /// <param name="customerCode">Customer code.</param>
        /// <returns>Customer feedback list.</returns>
        List<feedback_tbl> SearchCustomerFeedback(string customerCode);

        /// <summary>
        /// Returns the existing customers that the given record is considered a duplicate of; an
        /// empty list means no duplicates.
        /// </summary>
        List<customer_tbl> CheckDuplicate(customer_tbl customerTbl);

        #region Function get CustomerInformaction for "electronicFundTransfer" PaymentMenthod

        /// <summary>
        /// Counts the customers matching the criteria, for paging alongside SearchCustomer.
        /// </summary>
        long CountCustomer(customerSCO searchCustomer);

        List<eWalletItemVO> SearchService(eWalletSCO sco);

        #endregion

        /// <summary>
        /// Add default one time customer
        /// </summary>
        /// <param name="customerCode"></param>
        void AddOneTimeCustomerDefault(string customerCode);

        /// <summary>
        /// Add customer feed back.
        /// </summary>
        /// <param name="pFeedback">Add feed back.</param>
        void AddCustomerFeedBack(feedbackVO pFeedback);

        void UpdateCustomerFeedback(feedbackVO pFeedback);

        long CountCustomerFeedbacks(feedbackSCO sco);

        List<feedbackVOView> SearchCustomerFeedBack(feedbackSCO feedbackSCO);

        void AddEarningPoint(earningPointHistoryVO earningPoint);

        /// <summary>
        /// Get earning point information.
        /// </summary>
        EarningPointVO GetEarningPoint(string customerCode, DateTime date);

        /// <summary>
        /// Retruns accumulation point for customer.
        /// </summary>
        decimal GetAccumulationPoint(string customerCode);

        List<itemVO> LoadListService();

        decimal GetTotalAvailbleMoney(string customerCode);

        long CoutService(string customerCode, string serSku);

        /// <summary>
        /// currentPage selects one page of results, and CoutService gives the total count for the
        /// same customer and service.
        /// </summary>
        List<eWalletItemVO> SearchService(string customerCode, string serSku, int currentPage);

        /// <summary>
        /// Nullable, so implementations can return null as well as a quantity.
        /// </summary>
        int? CalculateTotalAvaiQty(string customerCode, string serSku);

        /// <summary>
        /// Null when the implementation finds no valid-to date for the customer.
        /// </summary>
        DateTime? GetServiceMaxValidTo(string customerCode);

        #region V113

        /// <summary>
        /// Change customer channel
        /// </summary>
        void ChangeCustomerChannel(string customerCode, bool pushServer = false);

        /// <summary>
        /// isEdit picks between updating an existing customer and inserting a new one; the bool
        /// reports the outcome.
        /// </summary>
        bool AddCustomer(customerVO customerVO, bool isEdit);

        void AddRewardHistory(reward_history_tbl rhTbl);

        customerVO GetCustomerByCode(string customerCode);

        rewardHistoryVO ConvertToRewardHistoyVO(reward_history_tbl rhTbl);

        rewardHistoryVO GetRewardHistory(string rewardNumber);

        /// <summary>
        /// Get eran point history. Both paramters can be null.
        /// </summary>
        List<earningPointHistoryVO> GetEarningPointHistory(string receiptNumber, sbyte? earningType);

        #endregion
    }
}
