/*
 * Declares, as an abstract base derived from ISSMBussinessService, the customer operations a
 * concrete service must supply: customer lookup and upkeep, member cards, feedback, purchase,
 * gift, point and membership histories, import, export and scheduling. No member has a body, so
 * every behaviour, including what happens on null or empty input, is set by the subclass. Most
 * search methods are paired with a count method that takes the same criteria type, so a caller can
 * get the number of matches apart from the matches themselves.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Security;


namespace BriviRen.Services.CustomerServices
{
    public abstract class ISSMCustomerService : ISSMBussinessService
    {
		/// <summary>
		/// This overload takes a field name and value as strings; the other searchCustomers takes a
		/// customerSCO, and the argument types decide which one is called.
		/// </summary>
		public abstract  customerVO[] searchCustomers(String p_fieldName, String p_value);
		/// <summary>
		/// getCustomer and saveCustomer use the fully qualified BriviRen.DBEntity.customer_tbl type
		/// rather than customerVO, so callers of these two must hold that entity type.
		/// </summary>
		public abstract BriviRen.DBEntity.customer_tbl getCustomer(Int64 id);
		/// <summary>
		/// Deleting one customer returns a bool, while deleteCustomers over an id array returns
		/// nothing.
		/// </summary>
		public abstract bool deleteCustomer(Int64 id);
		public abstract bool saveCustomer(BriviRen.DBEntity.customer_tbl p_customer);
		public abstract customerVO addCustomer(customerVO customer);
		public abstract void addOnetimeCustomer(onetimeCustomerVO oneTimeCustomer);
		public abstract void addOnetimeCustomerDefault(string customerCode);
		public abstract long countCustomers(customerSCO searchCriteria);
		public abstract void deleteCustomers(long[] ids);
		public abstract customerVO[] searchCustomers(customerSCO searchCriteria);
		public abstract void updateCustomer(customerVO customer);
		public abstract customerVO getCustomerByCode(string code);
		/// <summary>
		/// Returns a single purchasingHistoryVO rather than an array, unlike
		/// searchMembershipHistory; countPurchasingHistory takes the same saleReceiptSCO.
		/// </summary>
		public abstract purchasingHistoryVO searchPurchasingHistory(saleReceiptSCO searchCriteria);
		public abstract membershipHistoryVO[] searchMembershipHistory(membershipHistorySCO searchCriteria);
		public abstract long countPurchasingHistory(saleReceiptSCO searchCriteria);
		public abstract long countMembershipHistory(membershipHistorySCO searchCriteria);
		/// <summary>
		/// The meaning of task is fixed only by the implementing class; countMemberCard and
		/// SearchMemberCard take the same memberCardSCO.
		/// </summary>
		public abstract memberCardVO[] generateMemberCard(memberCardSCO searchCriteria, int task);
        public abstract customerVO[] GenerateMemberCardID(string[] codes);

        //import
        public abstract bool ImportCustomer(dataFile data, long jobId);
        public abstract long countMemberCard(memberCardSCO searchCriteria);

        public abstract purchasingHistoryVO searchPurchasingHistoryItem(saleReceiptSCO searchCriteria);

		public abstract long countPurchasingHistoryItem(saleReceiptSCO searchCriteria);

		public abstract customerVO[] searchCustomerForClosing(customerSCO searchCriteria);

		/// <summary>
		/// Both codes are plain strings, so passing desCustomerCode and srcCustomerCode in swapped
		/// order still compiles and reaches the implementation reversed.
		/// </summary>
		public abstract void mergeCustomer(string desCustomerCode, string srcCustomerCode);

		public abstract customerVO[] searchCustomersForAdding(customerSCO searchCriteria);

		public abstract long countCustomersForAdding(customerSCO searchCriteria);

	    public abstract long searchEarningPointsCount(earningPointHistorySCO customerSco);

	    public abstract earningPointHistoryVO[] searchEarningPoints(earningPointHistorySCO customerSco);

	    public abstract long searchCustomerPurchaseHistoryCount(customerSCO customerSco);

	    public abstract customerPurchaseHistoryVO[] searchCustomerPurchaseHistory(customerSCO customerSco);

        public abstract long searchCustomerGiftHistoryCount(giftHistorySCO customerSco);

	    public abstract customerPurchaseHistoryVO[] searchCustomerGiftHistory(giftHistorySCO customerSco);

	    public abstract feedbackVO addFeedback(feedbackVO feedbackVO);

	    public abstract long countFeedback(feedbackSCO searchCriteria);

        public abstract feedbackVOView[] searchFeedback(feedbackSCO feedbackSCO);

	    /// <summary>
	    /// The member is spelled updateFeeback, and callers and overrides must use that exact name.
	    /// </summary>
	    public abstract void updateFeeback(feedbackVO feedbackVO);

        public abstract void deleteFeedbacks(long[] ids);
        /// <summary>
        /// As with customers, the single delete returns a bool while deleteFeedbacks returns
        /// nothing.
        /// </summary>
        public abstract bool deleteFeedback(long id);

	    public abstract customerVO[] checkDuplicatedCustomer(string[] duplicateFields, customerVO checkedCustomer);

	    public abstract eWalletVO searchServiceCardHistory(eWalletSCO sco);

	    /// <summary>
	    /// A second pair over giftHistorySCO with the same return types as
	    /// searchCustomerGiftHistoryCount and searchCustomerGiftHistory.
	    /// </summary>
	    public abstract long countGiftHistory(giftHistorySCO giftSCO);
	    public abstract customerPurchaseHistoryVO[] searchGiftHistory(giftHistorySCO giftSCO);

	    public abstract string GetAddress(customerVO customer);

	    public abstract earningPointVO GetEarningPoint(string CustomerCode, DateTime date);

	    public abstract void SchedulerOldCustomer(schedulerVO schedulerObj, bool runImmediate);

        public abstract customerVO[] exportCustomers(customerSCO searchCriteria);
        /// <summary>
        /// Returns the attachment for attachmentId as a raw byte array.
        /// </summary>
        public abstract byte[] DownloadAttachment(long attachmentId);

        public abstract memberCardVO[] SearchMemberCard(memberCardSCO sco);
	    public abstract string GenerateConsentUrl(customerVO customerVO);
    }
}
