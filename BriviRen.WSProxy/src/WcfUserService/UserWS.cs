namespace BriviRen.WSProxy.WcfUserService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.example/", ConfigurationName="WcfUserService.UserWS")]
    public interface UserWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.addStaffResponse addStaff(BriviRen.WSProxy.WcfUserService.addStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.countStaffResponse countStaff(BriviRen.WSProxy.WcfUserService.countStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.searchStaffResponse searchStaff(BriviRen.WSProxy.WcfUserService.searchStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.searchStaffBaseInfoResponse searchStaffBaseInfo(BriviRen.WSProxy.WcfUserService.searchStaffBaseInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.deleteStaffsResponse deleteStaffs(BriviRen.WSProxy.WcfUserService.deleteStaffs request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.restoreStaffsResponse restoreStaffs(BriviRen.WSProxy.WcfUserService.restoreStaffs request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.updateStaffResponse updateStaff(BriviRen.WSProxy.WcfUserService.updateStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.getStaffResponse getStaff(BriviRen.WSProxy.WcfUserService.getStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.getStaffByCodeResponse getStaffByCode(BriviRen.WSProxy.WcfUserService.getStaffByCode request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.loginResponse login(BriviRen.WSProxy.WcfUserService.login request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.getRoleResponse getRole(BriviRen.WSProxy.WcfUserService.getRole request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.searchRoleResponse searchRole(BriviRen.WSProxy.WcfUserService.searchRole request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.addRoleResponse addRole(BriviRen.WSProxy.WcfUserService.addRole request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.updateRoleResponse updateRole(BriviRen.WSProxy.WcfUserService.updateRole request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.deleteRoleResponse deleteRole(BriviRen.WSProxy.WcfUserService.deleteRole request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.getAllOperationResponse getAllOperation(BriviRen.WSProxy.WcfUserService.getAllOperation request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.updatePasswordResponse updatePassword(BriviRen.WSProxy.WcfUserService.updatePassword request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.importSaleTargetResponse importSaleTarget(BriviRen.WSProxy.WcfUserService.importSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.importMSaleTargetResponse importMSaleTarget(BriviRen.WSProxy.WcfUserService.importMSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.importStaffResponse importStaff(BriviRen.WSProxy.WcfUserService.importStaff request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.searchSaleTargetResponse searchSaleTarget(BriviRen.WSProxy.WcfUserService.searchSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.countSaleTargetResponse countSaleTarget(BriviRen.WSProxy.WcfUserService.countSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.getSaleTargetFileResponse getSaleTargetFile(BriviRen.WSProxy.WcfUserService.getSaleTargetFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.deleteSaleTargetResponse deleteSaleTarget(BriviRen.WSProxy.WcfUserService.deleteSaleTarget request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.searchApprovalPendingTaskResponse searchApprovalPendingTask(BriviRen.WSProxy.WcfUserService.searchApprovalPendingTask request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        BriviRen.WSProxy.WcfUserService.countApprovalResponse countApproval(BriviRen.WSProxy.WcfUserService.countApproval request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.submitApprovalResponse submitApproval(BriviRen.WSProxy.WcfUserService.submitApproval request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.approveDocumentResponse approveDocument(BriviRen.WSProxy.WcfUserService.approveDocument request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BriviRen.WSProxy.WcfUserService.BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        BriviRen.WSProxy.WcfUserService.rejectDocumentResponse rejectDocument(BriviRen.WSProxy.WcfUserService.rejectDocument request);
    }
}
