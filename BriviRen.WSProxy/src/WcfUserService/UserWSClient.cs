namespace BriviRen.WSProxy.WcfUserService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserWSClient : System.ServiceModel.ClientBase<UserWS>, UserWS {
        
        public UserWSClient() {
        }
        
        public UserWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.addStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.addStaff(BriviRen.WSProxy.WcfUserService.addStaff request) {
            return base.Channel.addStaff(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO addStaff(BriviRen.WSProxy.WcfUserService.staffVO staff) {
            BriviRen.WSProxy.WcfUserService.addStaff inValue = new BriviRen.WSProxy.WcfUserService.addStaff();
            inValue.staff = staff;
            BriviRen.WSProxy.WcfUserService.addStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).addStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.countStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.countStaff(BriviRen.WSProxy.WcfUserService.countStaff request) {
            return base.Channel.countStaff(request);
        }
        
        public long countStaff(BriviRen.WSProxy.WcfUserService.staffSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.countStaff inValue = new BriviRen.WSProxy.WcfUserService.countStaff();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.countStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).countStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.searchStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.searchStaff(BriviRen.WSProxy.WcfUserService.searchStaff request) {
            return base.Channel.searchStaff(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO[] searchStaff(BriviRen.WSProxy.WcfUserService.staffSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.searchStaff inValue = new BriviRen.WSProxy.WcfUserService.searchStaff();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.searchStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).searchStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.searchStaffBaseInfoResponse BriviRen.WSProxy.WcfUserService.UserWS.searchStaffBaseInfo(BriviRen.WSProxy.WcfUserService.searchStaffBaseInfo request) {
            return base.Channel.searchStaffBaseInfo(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO[] searchStaffBaseInfo(BriviRen.WSProxy.WcfUserService.staffSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.searchStaffBaseInfo inValue = new BriviRen.WSProxy.WcfUserService.searchStaffBaseInfo();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.searchStaffBaseInfoResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).searchStaffBaseInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.deleteStaffsResponse BriviRen.WSProxy.WcfUserService.UserWS.deleteStaffs(BriviRen.WSProxy.WcfUserService.deleteStaffs request) {
            return base.Channel.deleteStaffs(request);
        }
        
        public void deleteStaffs(long[] ids) {
            BriviRen.WSProxy.WcfUserService.deleteStaffs inValue = new BriviRen.WSProxy.WcfUserService.deleteStaffs();
            inValue.ids = ids;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).deleteStaffs(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.restoreStaffsResponse BriviRen.WSProxy.WcfUserService.UserWS.restoreStaffs(BriviRen.WSProxy.WcfUserService.restoreStaffs request) {
            return base.Channel.restoreStaffs(request);
        }
        
        public void restoreStaffs(long[] ids) {
            BriviRen.WSProxy.WcfUserService.restoreStaffs inValue = new BriviRen.WSProxy.WcfUserService.restoreStaffs();
            inValue.ids = ids;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).restoreStaffs(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.updateStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.updateStaff(BriviRen.WSProxy.WcfUserService.updateStaff request) {
            return base.Channel.updateStaff(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO updateStaff(BriviRen.WSProxy.WcfUserService.staffVO staff) {
            BriviRen.WSProxy.WcfUserService.updateStaff inValue = new BriviRen.WSProxy.WcfUserService.updateStaff();
            inValue.staff = staff;
            BriviRen.WSProxy.WcfUserService.updateStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).updateStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.getStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.getStaff(BriviRen.WSProxy.WcfUserService.getStaff request) {
            return base.Channel.getStaff(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO getStaff(long id) {
            BriviRen.WSProxy.WcfUserService.getStaff inValue = new BriviRen.WSProxy.WcfUserService.getStaff();
            inValue.id = id;
            BriviRen.WSProxy.WcfUserService.getStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).getStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.getStaffByCodeResponse BriviRen.WSProxy.WcfUserService.UserWS.getStaffByCode(BriviRen.WSProxy.WcfUserService.getStaffByCode request) {
            return base.Channel.getStaffByCode(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.staffVO getStaffByCode(string code) {
            BriviRen.WSProxy.WcfUserService.getStaffByCode inValue = new BriviRen.WSProxy.WcfUserService.getStaffByCode();
            inValue.code = code;
            BriviRen.WSProxy.WcfUserService.getStaffByCodeResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).getStaffByCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.loginResponse BriviRen.WSProxy.WcfUserService.UserWS.login(BriviRen.WSProxy.WcfUserService.login request) {
            return base.Channel.login(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.userLoginVO login(string channel) {
            BriviRen.WSProxy.WcfUserService.login inValue = new BriviRen.WSProxy.WcfUserService.login();
            inValue.channel = channel;
            BriviRen.WSProxy.WcfUserService.loginResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).login(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.getRoleResponse BriviRen.WSProxy.WcfUserService.UserWS.getRole(BriviRen.WSProxy.WcfUserService.getRole request) {
            return base.Channel.getRole(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.roleVO getRole(int id) {
            BriviRen.WSProxy.WcfUserService.getRole inValue = new BriviRen.WSProxy.WcfUserService.getRole();
            inValue.id = id;
            BriviRen.WSProxy.WcfUserService.getRoleResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).getRole(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.searchRoleResponse BriviRen.WSProxy.WcfUserService.UserWS.searchRole(BriviRen.WSProxy.WcfUserService.searchRole request) {
            return base.Channel.searchRole(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.roleVO[] searchRole(BriviRen.WSProxy.WcfUserService.roleSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.searchRole inValue = new BriviRen.WSProxy.WcfUserService.searchRole();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.searchRoleResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).searchRole(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.addRoleResponse BriviRen.WSProxy.WcfUserService.UserWS.addRole(BriviRen.WSProxy.WcfUserService.addRole request) {
            return base.Channel.addRole(request);
        }
        
        public int addRole(BriviRen.WSProxy.WcfUserService.roleVO role) {
            BriviRen.WSProxy.WcfUserService.addRole inValue = new BriviRen.WSProxy.WcfUserService.addRole();
            inValue.role = role;
            BriviRen.WSProxy.WcfUserService.addRoleResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).addRole(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.updateRoleResponse BriviRen.WSProxy.WcfUserService.UserWS.updateRole(BriviRen.WSProxy.WcfUserService.updateRole request) {
            return base.Channel.updateRole(request);
        }
        
        public void updateRole(BriviRen.WSProxy.WcfUserService.roleVO role) {
            BriviRen.WSProxy.WcfUserService.updateRole inValue = new BriviRen.WSProxy.WcfUserService.updateRole();
            inValue.role = role;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).updateRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.deleteRoleResponse BriviRen.WSProxy.WcfUserService.UserWS.deleteRole(BriviRen.WSProxy.WcfUserService.deleteRole request) {
            return base.Channel.deleteRole(request);
        }
        
        public void deleteRole(int roleId) {
            BriviRen.WSProxy.WcfUserService.deleteRole inValue = new BriviRen.WSProxy.WcfUserService.deleteRole();
            inValue.roleId = roleId;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).deleteRole(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.getAllOperationResponse BriviRen.WSProxy.WcfUserService.UserWS.getAllOperation(BriviRen.WSProxy.WcfUserService.getAllOperation request) {
            return base.Channel.getAllOperation(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.operationVO[] getAllOperation(string channel) {
            BriviRen.WSProxy.WcfUserService.getAllOperation inValue = new BriviRen.WSProxy.WcfUserService.getAllOperation();
            inValue.channel = channel;
            BriviRen.WSProxy.WcfUserService.getAllOperationResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).getAllOperation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.updatePasswordResponse BriviRen.WSProxy.WcfUserService.UserWS.updatePassword(BriviRen.WSProxy.WcfUserService.updatePassword request) {
            return base.Channel.updatePassword(request);
        }
        
        public void updatePassword(string newPass, string oldPass, string username) {
            BriviRen.WSProxy.WcfUserService.updatePassword inValue = new BriviRen.WSProxy.WcfUserService.updatePassword();
            inValue.newPass = newPass;
            inValue.oldPass = oldPass;
            inValue.username = username;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).updatePassword(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.importSaleTargetResponse BriviRen.WSProxy.WcfUserService.UserWS.importSaleTarget(BriviRen.WSProxy.WcfUserService.importSaleTarget request) {
            return base.Channel.importSaleTarget(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.errorImportVO[] importSaleTarget(BriviRen.WSProxy.WcfUserService.dataFile arg0, BriviRen.WSProxy.WcfUserService.dataFile arg1, long arg2) {
            BriviRen.WSProxy.WcfUserService.importSaleTarget inValue = new BriviRen.WSProxy.WcfUserService.importSaleTarget();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfUserService.importSaleTargetResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).importSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.importMSaleTargetResponse BriviRen.WSProxy.WcfUserService.UserWS.importMSaleTarget(BriviRen.WSProxy.WcfUserService.importMSaleTarget request) {
            return base.Channel.importMSaleTarget(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.errorImportVO[] importMSaleTarget(BriviRen.WSProxy.WcfUserService.dataFile arg0, BriviRen.WSProxy.WcfUserService.dataFile arg1, long arg2) {
            BriviRen.WSProxy.WcfUserService.importMSaleTarget inValue = new BriviRen.WSProxy.WcfUserService.importMSaleTarget();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfUserService.importMSaleTargetResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).importMSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.importStaffResponse BriviRen.WSProxy.WcfUserService.UserWS.importStaff(BriviRen.WSProxy.WcfUserService.importStaff request) {
            return base.Channel.importStaff(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.errorImportVO[] importStaff(BriviRen.WSProxy.WcfUserService.dataFile arg0, long arg1) {
            BriviRen.WSProxy.WcfUserService.importStaff inValue = new BriviRen.WSProxy.WcfUserService.importStaff();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfUserService.importStaffResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).importStaff(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.searchSaleTargetResponse BriviRen.WSProxy.WcfUserService.UserWS.searchSaleTarget(BriviRen.WSProxy.WcfUserService.searchSaleTarget request) {
            return base.Channel.searchSaleTarget(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.saleTargetVO[] searchSaleTarget(BriviRen.WSProxy.WcfUserService.saleTargetSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.searchSaleTarget inValue = new BriviRen.WSProxy.WcfUserService.searchSaleTarget();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.searchSaleTargetResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).searchSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.countSaleTargetResponse BriviRen.WSProxy.WcfUserService.UserWS.countSaleTarget(BriviRen.WSProxy.WcfUserService.countSaleTarget request) {
            return base.Channel.countSaleTarget(request);
        }
        
        public long countSaleTarget(BriviRen.WSProxy.WcfUserService.saleTargetSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.countSaleTarget inValue = new BriviRen.WSProxy.WcfUserService.countSaleTarget();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.countSaleTargetResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).countSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.getSaleTargetFileResponse BriviRen.WSProxy.WcfUserService.UserWS.getSaleTargetFile(BriviRen.WSProxy.WcfUserService.getSaleTargetFile request) {
            return base.Channel.getSaleTargetFile(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.dataFile getSaleTargetFile(long id) {
            BriviRen.WSProxy.WcfUserService.getSaleTargetFile inValue = new BriviRen.WSProxy.WcfUserService.getSaleTargetFile();
            inValue.id = id;
            BriviRen.WSProxy.WcfUserService.getSaleTargetFileResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).getSaleTargetFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.deleteSaleTargetResponse BriviRen.WSProxy.WcfUserService.UserWS.deleteSaleTarget(BriviRen.WSProxy.WcfUserService.deleteSaleTarget request) {
            return base.Channel.deleteSaleTarget(request);
        }
        
        public void deleteSaleTarget(long id) {
            BriviRen.WSProxy.WcfUserService.deleteSaleTarget inValue = new BriviRen.WSProxy.WcfUserService.deleteSaleTarget();
            inValue.id = id;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).deleteSaleTarget(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.searchApprovalPendingTaskResponse BriviRen.WSProxy.WcfUserService.UserWS.searchApprovalPendingTask(BriviRen.WSProxy.WcfUserService.searchApprovalPendingTask request) {
            return base.Channel.searchApprovalPendingTask(request);
        }
        
        public BriviRen.WSProxy.WcfUserService.approvalVO[] searchApprovalPendingTask(BriviRen.WSProxy.WcfUserService.approvalSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.searchApprovalPendingTask inValue = new BriviRen.WSProxy.WcfUserService.searchApprovalPendingTask();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.searchApprovalPendingTaskResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).searchApprovalPendingTask(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.countApprovalResponse BriviRen.WSProxy.WcfUserService.UserWS.countApproval(BriviRen.WSProxy.WcfUserService.countApproval request) {
            return base.Channel.countApproval(request);
        }
        
        public long countApproval(BriviRen.WSProxy.WcfUserService.approvalSCO searchCriteria) {
            BriviRen.WSProxy.WcfUserService.countApproval inValue = new BriviRen.WSProxy.WcfUserService.countApproval();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfUserService.countApprovalResponse retVal = ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).countApproval(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.submitApprovalResponse BriviRen.WSProxy.WcfUserService.UserWS.submitApproval(BriviRen.WSProxy.WcfUserService.submitApproval request) {
            return base.Channel.submitApproval(request);
        }
        
        public void submitApproval(BriviRen.WSProxy.WcfUserService.approvalVO[] approvals) {
            BriviRen.WSProxy.WcfUserService.submitApproval inValue = new BriviRen.WSProxy.WcfUserService.submitApproval();
            inValue.approvals = approvals;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).submitApproval(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.approveDocumentResponse BriviRen.WSProxy.WcfUserService.UserWS.approveDocument(BriviRen.WSProxy.WcfUserService.approveDocument request) {
            return base.Channel.approveDocument(request);
        }
        
        public void approveDocument(BriviRen.WSProxy.WcfUserService.approvalVO approval) {
            BriviRen.WSProxy.WcfUserService.approveDocument inValue = new BriviRen.WSProxy.WcfUserService.approveDocument();
            inValue.approval = approval;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).approveDocument(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BriviRen.WSProxy.WcfUserService.rejectDocumentResponse BriviRen.WSProxy.WcfUserService.UserWS.rejectDocument(BriviRen.WSProxy.WcfUserService.rejectDocument request) {
            return base.Channel.rejectDocument(request);
        }
        
        public void rejectDocument(BriviRen.WSProxy.WcfUserService.approvalVO approval) {
            BriviRen.WSProxy.WcfUserService.rejectDocument inValue = new BriviRen.WSProxy.WcfUserService.rejectDocument();
            inValue.approval = approval;
            ((BriviRen.WSProxy.WcfUserService.UserWS)(this)).rejectDocument(inValue);
        }
    }
}
