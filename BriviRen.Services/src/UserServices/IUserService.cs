/*
 * Declares the operations the services layer expects from the remote user service, as an abstract
 * class extending ISSMBussinessService. The operations are typed with the WcfUserService proxy's
 * value and search-criteria objects. They cover staff, roles, user profile, imports, sales targets
 * and approvals, and CALDAVIOUserInfoProvider relies only on login and getStaff(string). Because
 * every member is abstract, how each call behaves, including on null or empty input, rests with
 * the concrete subclass.
 */
using System.Collections.Generic;
using BFUserService = BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfUserService;

namespace BriviRen.Services.UserServices
{
    public abstract class IUserService : ISSMBussinessService
    {
        #region Staff
        public abstract BFUserService.staffVO addStaff(BFUserService.staffVO staff);
        public abstract long countStaff(BFUserService.staffSCO searchCriteria);
        /// <summary>
        /// Takes an array of ids, so one call can delete several staff; restoreStaffs takes the
        /// same shape to undo it.
        /// </summary>
        public abstract void deleteStaffs(long[] ids);
        public abstract void restoreStaffs(long[] ids);
        public abstract BFUserService.staffVO[] searchStaff(BFUserService.staffSCO searchCriteria);
        public abstract BFUserService.staffVO[] searchStaffBaseInfo(BFUserService.staffSCO searchCriteria);
        public abstract BFUserService.staffVO updateStaff(BFUserService.staffVO staff);
        public abstract BFUserService.roleVO getRole(int id);
        /// <summary>
        /// Takes a channel code only; CALDAVIOUserInfoProvider reads retailAuthorities from the
        /// result for channel "R" and pharmacyAuthorities for any other.
        /// </summary>
        public abstract BFUserService.userLoginVO login(string channel);
        public abstract BFUserService.staffVO getStaffByCode(string code);
        /// <summary>
        /// getStaff is overloaded by key type, a long id here and a user name below; a string
        /// argument, as in GetUser, binds to the user-name overload.
        /// </summary>
        public abstract BFUserService.staffVO getStaff(long id);
        public abstract BFUserService.staffVO getStaff(string userName);
        #endregion

        #region Role
        public abstract BFUserService.roleVO[] searchRole(BFUserService.roleSCO searchCriteria);

        public abstract int addRole(BFUserService.roleVO role);

        public abstract void updateRole(BFUserService.roleVO role);

        public abstract void deleteRole(int roleId);

        public abstract BFUserService.operationVO[] GetAllOperations(string channel);

        #endregion

        #region User Profile

        /// <summary>
        /// Arguments are ordered new password, old password, user name, and since all three are
        /// strings the compiler cannot catch a swapped pair.
        /// </summary>
        public abstract void updatePassword(string newPass, string oldPass, string username);
        #endregion

        #region Import Manager
        public abstract BFUserService.errorImportVO[] importSaleTarget(BFUserService.importSaleTarget isTarget);

        public abstract BFUserService.errorImportVO[] importPharmacySaleTarget(object[] importObject);

        public abstract BFUserService.errorImportVO[] importStaff(importStaff iStaff);
        #endregion

        #region Sales Target
        public abstract saleTargetVO[] searchSalesTarget(saleTargetSCO sco);
        public abstract byte[] getSalesTargetExcelFile(long id);
        public abstract void deleteSalesTarget(long id);
        public abstract long countSalesTarget(saleTargetSCO sco);
        #endregion

        #region Approval

        public abstract approvalVO[] searchPendingTask(approvalSCO pendingTaskSearch);
        public abstract long countPendingTasks(approvalSCO searchCriteria);
        public abstract void submitApproval(List<approvalVO> approvalVOs);
        public abstract void approveDocument(approvalVO approvalVO);

        public abstract void rejectDocument(approvalVO approvalVO);
        #endregion
    }
}
