using System;
using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfCustomerService;
namespace BriviRen.Services.LocalService {
    /// <summary>
    /// Membership Local Service Interface
    /// </summary>
    public interface IMembershipLocalService {
        /// <summary>
        /// Memberships that apply to one counter.
        /// </summary>
        MembershipVO[] GetMembershipByCounterCode(string counterCode);

        /// <summary>
        /// Latest membership history held for a customer.
        /// </summary>
        MembershipHistoryVO GetMembershipHistoryByCustomerCode(string customerCode);
        /// <summary>
        /// Finds the level within membership mCode that a point total falls into.
        /// </summary>
        MembershipLevelVO GetMembershipLevelByPoint(decimal point, string mCode);

        /// <summary>
        /// Looks up a level by its code within membership mCode. The same level code may occur
        /// under more than one membership, which is why mCode is also required.
        /// </summary>
        MembershipLevelVO GetMembershipLevelByLevelCode(string levelCode, string mCode);

        /// <summary>
        /// Gets the membership level for the occording point and store.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="counterCode">The counter code.</param>
        MembershipLevelVO GetMembershipLevelByPointAndStoreCode(decimal point, string counterCode);

        /// <summary>
        /// Gets the next membership level using the given point
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="counterCode">The counter code.</param>
        MembershipLevelVO GetNextMembershipLevelByPointAndStoreCode(decimal point, string counterCode);

        /// <summary>
        /// Store-scoped form of GetMembershipLevelByLevelCode: the membership is taken from the
        /// counter code rather than passed in.
        /// </summary>
        MembershipLevelVO GetMembershipLevelByLevelCodeAndStoreCode(string levelCode, string counterCode);


        /// <summary>
        /// Gets the membership levels of the membership.
        /// </summary>
        /// <param name="mCode">Membership code</param>
        MembershipLevelVO[] GetMembershipLevelByMemebershipCode(string mCode);

        /// <summary>
        /// Add new Membership History
        /// </summary>
        void AddOrUpdateMembershipHistory(earningPointHistoryVO vo);


        /// <summary>
        /// Get earning point history by receipt number
        /// </summary>
        EarningPointHistoryVO[] GetEarningPointHistoryByReceiptNumber(string receiptNumber, bool isReturn = false);

        /// <summary>
        /// Lowest level of a membership, which is the level a customer starts on before earning any
        /// points.
        /// </summary>
        MembershipLevelVO GetMinMembershipLevelByMembershipCode(string mCode);
        /// <summary>
        /// Same as GetMinMembershipLevelByMembershipCode, but the membership is resolved from the
        /// store code.
        /// </summary>
        MembershipLevelVO GetMinMembershipLevelByStoreCode(string storeCode);

        /// <summary>
        /// Writes the level locally only. The server copy is changed separately through
        /// ISyncUploadServices.UpdateCustomerMembershipLevel.
        /// </summary>
        void UpdateMembershipLevel(string customerCode, string levelCode);

        /// <summary>
        /// isReturn picks the reward records of the return receipt instead of those of the sale.
        /// </summary>
        List<RewardHistoryVO> GetRewardHistoryByReceiptNumber(string receiptNumber, bool isReturn = false);

        /// <summary>
        /// Returns whether any history was deleted. The matching server call is
        /// ISyncUploadServices.DeleteMembershipHistory.
        /// </summary>
        bool DeleteMembershipHistory(String customerCode);

    }
}
