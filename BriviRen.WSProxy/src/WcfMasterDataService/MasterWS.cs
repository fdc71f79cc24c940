#pragma warning disable 1591

namespace BriviRen.WSProxy.WcfMasterDataService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", ConfigurationName="WcfMasterDataService.MasterWS")]
    public interface MasterWS {
        
        // CODEGEN: Generating message contract since the wrapper name (searchCardType) of message searchCardTypeRequest does not match the default value (searchCardType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        searchCardTypeResponse searchCardType(searchCardType request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteProvince) of message deleteProvinceRequest does not match the default value (deleteProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteProvinceResponse deleteProvince(deleteProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCustomerGroup) of message updateCustomerGroupRequest does not match the default value (updateCustomerGroup)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCustomerGroupResponse updateCustomerGroup(updateCustomerGroup request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteStreet) of message deleteStreetRequest does not match the default value (deleteStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteStreetResponse deleteStreet(deleteStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (getTypeByClass) of message getTypeByClassRequest does not match the default value (getTypeByClass)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTypeByClassResponse getTypeByClass(getTypeByClass request);
        
        // CODEGEN: Generating message contract since the wrapper name (importPOItemMapping) of message importPOItemMappingRequest does not match the default value (importPOItemMapping)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        importPOItemMappingResponse importPOItemMapping(importPOItemMapping request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCardType) of message updateCardTypeRequest does not match the default value (updateCardType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCardTypeResponse updateCardType(updateCardType request);
        
        // CODEGEN: Generating message contract since the wrapper name (getTerminalsOfDB) of message getTerminalsOfDBRequest does not match the default value (getTerminalsOfDB)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTerminalsOfDBResponse getTerminalsOfDB(getTerminalsOfDB request);
        
        // CODEGEN: Generating message contract since the wrapper name (addWard) of message addWardRequest does not match the default value (addWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addWardResponse addWard(addWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (getType) of message getTypeRequest does not match the default value (getType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTypeResponse getType(getType request);
        
        // CODEGEN: Generating message contract since the wrapper name (validateDatabase) of message validateDatabaseRequest does not match the default value (validateDatabase)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        validateDatabaseResponse validateDatabase(validateDatabase request);
        
        // CODEGEN: Generating message contract since the wrapper name (getProductHierarchyByClass) of message getProductHierarchyByClassRequest does not match the default value (getProductHierarchyByClass)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getProductHierarchyByClassResponse getProductHierarchyByClass(getProductHierarchyByClass request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateMembershipLevel) of message updateMembershipLevelRequest does not match the default value (updateMembershipLevel)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateMembershipLevelResponse updateMembershipLevel(updateMembershipLevel request);
        
        // CODEGEN: Generating message contract since the wrapper name (getTypeByClassAndCode) of message getTypeByClassAndCodeRequest does not match the default value (getTypeByClassAndCode)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTypeByClassAndCodeResponse getTypeByClassAndCode(getTypeByClassAndCode request);
        
        // CODEGEN: Generating message contract since the wrapper name (importCounterBrand) of message importCounterBrandRequest does not match the default value (importCounterBrand)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        importCounterBrandResponse importCounterBrand(importCounterBrand request);
        
        // CODEGEN: Generating message contract since the wrapper name (countStreet) of message countStreetRequest does not match the default value (countStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countStreetResponse countStreet(countStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (deactiveDevice) of message deactiveDeviceRequest does not match the default value (deactiveDevice)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deactiveDeviceResponse deactiveDevice(deactiveDevice request);
        
        // CODEGEN: Generating message contract since the wrapper name (addMembership) of message addMembershipRequest does not match the default value (addMembership)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addMembershipResponse addMembership(addMembership request);
        
        // CODEGEN: Generating message contract since the wrapper name (getProductHierachyByBrand) of message getProductHierachyByBrandRequest does not match the default value (getProductHierachyByBrand)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getProductHierachyByBrandResponse getProductHierachyByBrand(getProductHierachyByBrand request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateProvince) of message updateProvinceRequest does not match the default value (updateProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateProvinceResponse updateProvince(updateProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteCardType) of message deleteCardTypeRequest does not match the default value (deleteCardType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteCardTypeResponse deleteCardType(deleteCardType request);
        
        // CODEGEN: Generating message contract since the wrapper name (exportBoostDataNoParam) of message exportBoostDataNoParamRequest does not match the default value (exportBoostDataNoParam)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        void exportBoostDataNoParam();
        
        // CODEGEN: Generating message contract since the wrapper name (getDistrict) of message getDistrictRequest does not match the default value (getDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getDistrictResponse getDistrict(getDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (getStreet) of message getStreetRequest does not match the default value (getStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getStreetResponse getStreet(getStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (resetInstallPassword) of message resetInstallPasswordRequest does not match the default value (resetInstallPassword)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        resetInstallPasswordResponse resetInstallPassword(resetInstallPassword request);
        
        // CODEGEN: Generating message contract since the wrapper name (addStreet) of message addStreetRequest does not match the default value (addStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addStreetResponse addStreet(addStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (getJob) of message getJobRequest does not match the default value (getJob)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getJobResponse getJob(getJob request);
        
        // CODEGEN: Generating message contract since the wrapper name (importProducHierarchy) of message importProducHierarchyRequest does not match the default value (importProducHierarchy)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        importProducHierarchyResponse importProducHierarchy(importProducHierarchy request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCategory) of message updateCategoryRequest does not match the default value (updateCategory)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCategoryResponse updateCategory(updateCategory request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCategories) of message updateCategoriesRequest does not match the default value (updateCategories)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCategoriesResponse updateCategories(updateCategories request);
        
        // CODEGEN: Generating message contract since the wrapper name (addCustomerGroup) of message addCustomerGroupRequest does not match the default value (addCustomerGroup)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addCustomerGroupResponse addCustomerGroup(addCustomerGroup request);
        
        // CODEGEN: Generating message contract since the wrapper name (getCategoryByClass) of message getCategoryByClassRequest does not match the default value (getCategoryByClass)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCategoryByClassResponse getCategoryByClass(getCategoryByClass request);
        
        // CODEGEN: Generating message contract since the wrapper name (getConfigByKey) of message getConfigByKeyRequest does not match the default value (getConfigByKey)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getConfigByKeyResponse getConfigByKey(getConfigByKey request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateTerminalNote) of message updateTerminalNoteRequest does not match the default value (updateTerminalNote)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateTerminalNoteResponse updateTerminalNote(updateTerminalNote request);
        
        // CODEGEN: Generating message contract since the wrapper name (uploadPosData) of message uploadPosDataRequest does not match the default value (uploadPosData)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        uploadPosDataResponse uploadPosData(uploadPosData request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteTerminal) of message deleteTerminalRequest does not match the default value (deleteTerminal)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteTerminalResponse deleteTerminal(deleteTerminal request);
        
        // CODEGEN: Generating message contract since the wrapper name (getStreetByWard) of message getStreetByWardRequest does not match the default value (getStreetByWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getStreetByWardResponse getStreetByWard(getStreetByWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateBoostConfig) of message updateBoostConfigRequest does not match the default value (updateBoostConfig)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateBoostConfigResponse updateBoostConfig(updateBoostConfig request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchMobileDevices) of message searchMobileDevicesRequest does not match the default value (searchMobileDevices)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchMobileDevicesResponse searchMobileDevices(searchMobileDevices request);
        
        // CODEGEN: Generating message contract since the wrapper name (uploadPoItemMappingFile) of message uploadPoItemMappingFileRequest does not match the default value (uploadPoItemMappingFile)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        uploadPoItemMappingFileResponse uploadPoItemMappingFile(uploadPoItemMappingFile request);
        
        // CODEGEN: Generating message contract since the wrapper name (getWard) of message getWardRequest does not match the default value (getWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getWardResponse getWard(getWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (getMaxSequenceOfDB) of message getMaxSequenceOfDBRequest does not match the default value (getMaxSequenceOfDB)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getMaxSequenceOfDBResponse getMaxSequenceOfDB(getMaxSequenceOfDB request);
        
        // CODEGEN: Generating message contract since the wrapper name (addJob) of message addJobRequest does not match the default value (addJob)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addJobResponse addJob(addJob request);
        
        // CODEGEN: Generating message contract since the wrapper name (addDistrict) of message addDistrictRequest does not match the default value (addDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addDistrictResponse addDistrict(addDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (getSchedulerConfig) of message getSchedulerConfigRequest does not match the default value (getSchedulerConfig)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getSchedulerConfigResponse getSchedulerConfig(getSchedulerConfig request);
        
        // CODEGEN: Generating message contract since the wrapper name (getAllAssocition) of message getAllAssocitionRequest does not match the default value (getAllAssocition)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getAllAssocitionResponse getAllAssocition(getAllAssocition request);
        
        // CODEGEN: Generating message contract since the wrapper name (addCountry) of message addCountryRequest does not match the default value (addCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addCountryResponse addCountry(addCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (countDistrict) of message countDistrictRequest does not match the default value (countDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countDistrictResponse countDistrict(countDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (getBoostConfigs) of message getBoostConfigsRequest does not match the default value (getBoostConfigs)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getBoostConfigsResponse getBoostConfigs(getBoostConfigs request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCountry) of message updateCountryRequest does not match the default value (updateCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCountryResponse updateCountry(updateCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateDistrict) of message updateDistrictRequest does not match the default value (updateDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateDistrictResponse updateDistrict(updateDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchTerminal) of message searchTerminalRequest does not match the default value (searchTerminal)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchTerminalResponse searchTerminal(searchTerminal request);
        
        // CODEGEN: Generating message contract since the wrapper name (addCardType) of message addCardTypeRequest does not match the default value (addCardType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addCardTypeResponse addCardType(addCardType request);
        
        // CODEGEN: Generating message contract since the wrapper name (getProvince) of message getProvinceRequest does not match the default value (getProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getProvinceResponse getProvince(getProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (activateDevice) of message activateDeviceRequest does not match the default value (activateDevice)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        activateDeviceResponse activateDevice(activateDevice request);
        
        // CODEGEN: Generating message contract since the wrapper name (getAllCustomerGroup) of message getAllCustomerGroupRequest does not match the default value (getAllCustomerGroup)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getAllCustomerGroupResponse getAllCustomerGroup(getAllCustomerGroup request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchProvince) of message searchProvinceRequest does not match the default value (searchProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchProvinceResponse searchProvince(searchProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (addCategory) of message addCategoryRequest does not match the default value (addCategory)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addCategoryResponse addCategory(addCategory request);
        
        // CODEGEN: Generating message contract since the wrapper name (upgradePOS) of message upgradePOSRequest does not match the default value (upgradePOS)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        upgradePOSResponse upgradePOS(upgradePOS request);
        
        // CODEGEN: Generating message contract since the wrapper name (getPromotionCategory) of message getPromotionCategoryRequest does not match the default value (getPromotionCategory)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getPromotionCategoryResponse getPromotionCategory(getPromotionCategory request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchCategory) of message searchCategoryRequest does not match the default value (searchCategory)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchCategoryResponse searchCategory(searchCategory request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchCountry) of message searchCountryRequest does not match the default value (searchCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchCountryResponse searchCountry(searchCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateProvinces) of message updateProvincesRequest does not match the default value (updateProvinces)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateProvincesResponse updateProvinces(updateProvinces request);
        
        // CODEGEN: Generating message contract since the wrapper name (getConfigs) of message getConfigsRequest does not match the default value (getConfigs)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getConfigsResponse getConfigs(getConfigs request);
        
        // CODEGEN: Generating message contract since the wrapper name (countWard) of message countWardRequest does not match the default value (countWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countWardResponse countWard(countWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateWard) of message updateWardRequest does not match the default value (updateWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateWardResponse updateWard(updateWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (countCardType) of message countCardTypeRequest does not match the default value (countCardType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countCardTypeResponse countCardType(countCardType request);
        
        // CODEGEN: Generating message contract since the wrapper name (deletePaymentType) of message deletePaymentTypeRequest does not match the default value (deletePaymentType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deletePaymentTypeResponse deletePaymentType(deletePaymentType request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateTerminalVersion) of message updateTerminalVersionRequest does not match the default value (updateTerminalVersion)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateTerminalVersionResponse updateTerminalVersion(updateTerminalVersion request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateMobileDevice) of message updateMobileDeviceRequest does not match the default value (updateMobileDevice)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateMobileDeviceResponse updateMobileDevice(updateMobileDevice request);
        
        // CODEGEN: Generating message contract since the wrapper name (getWardByDistrict) of message getWardByDistrictRequest does not match the default value (getWardByDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getWardByDistrictResponse getWardByDistrict(getWardByDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (getCounterBrands) of message getCounterBrandsRequest does not match the default value (getCounterBrands)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCounterBrandsResponse getCounterBrands(getCounterBrands request);
        
        // CODEGEN: Generating message contract since the wrapper name (countCountry) of message countCountryRequest does not match the default value (countCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countCountryResponse countCountry(countCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (countMembershipLevel) of message countMembershipLevelRequest does not match the default value (countMembershipLevel)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countMembershipLevelResponse countMembershipLevel(countMembershipLevel request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchPaymentType) of message searchPaymentTypeRequest does not match the default value (searchPaymentType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchPaymentTypeResponse searchPaymentType(searchPaymentType request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteType) of message deleteTypeRequest does not match the default value (deleteType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteTypeResponse deleteType(deleteType request);
        
        // CODEGEN: Generating message contract since the wrapper name (exportBoostDataWithFromDate) of message exportBoostDataWithFromDateRequest does not match the default value (exportBoostDataWithFromDate)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        exportBoostDataWithFromDateResponse exportBoostDataWithFromDate(exportBoostDataWithFromDate request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchMembership) of message searchMembershipRequest does not match the default value (searchMembership)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchMembershipResponse searchMembership(searchMembership request);
        
        // CODEGEN: Generating message contract since the wrapper name (countProvince) of message countProvinceRequest does not match the default value (countProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countProvinceResponse countProvince(countProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (countPaymentType) of message countPaymentTypeRequest does not match the default value (countPaymentType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countPaymentTypeResponse countPaymentType(countPaymentType request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchCustomerGroup) of message searchCustomerGroupRequest does not match the default value (searchCustomerGroup)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchCustomerGroupResponse searchCustomerGroup(searchCustomerGroup request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateStreetList) of message updateStreetListRequest does not match the default value (updateStreetList)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateStreetListResponse updateStreetList(updateStreetList request);
        
        // CODEGEN: Generating message contract since the wrapper name (countTerminal) of message countTerminalRequest does not match the default value (countTerminal)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countTerminalResponse countTerminal(countTerminal request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCountries) of message updateCountriesRequest does not match the default value (updateCountries)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCountriesResponse updateCountries(updateCountries request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchDistrict) of message searchDistrictRequest does not match the default value (searchDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchDistrictResponse searchDistrict(searchDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteMembership) of message deleteMembershipRequest does not match the default value (deleteMembership)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteMembershipResponse deleteMembership(deleteMembership request);
        
        // CODEGEN: Generating message contract since the wrapper name (updatePaymentType) of message updatePaymentTypeRequest does not match the default value (updatePaymentType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updatePaymentTypeResponse updatePaymentType(updatePaymentType request);
        
        // CODEGEN: Generating message contract since the wrapper name (validateInstallation) of message validateInstallationRequest does not match the default value (validateInstallation)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        validateInstallationResponse validateInstallation(validateInstallation request);
        
        // CODEGEN: Generating message contract since the wrapper name (addMembershipLevel) of message addMembershipLevelRequest does not match the default value (addMembershipLevel)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addMembershipLevelResponse addMembershipLevel(addMembershipLevel request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteCountry) of message deleteCountryRequest does not match the default value (deleteCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteCountryResponse deleteCountry(deleteCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (countCategory) of message countCategoryRequest does not match the default value (countCategory)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countCategoryResponse countCategory(countCategory request);
        
        // CODEGEN: Generating message contract since the wrapper name (countMembership) of message countMembershipRequest does not match the default value (countMembership)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        countMembershipResponse countMembership(countMembership request);
        
        // CODEGEN: Generating message contract since the wrapper name (getPoItemMappingFile) of message getPoItemMappingFileRequest does not match the default value (getPoItemMappingFile)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getPoItemMappingFileResponse getPoItemMappingFile(getPoItemMappingFile request);
        
        // CODEGEN: Generating message contract since the wrapper name (getMasterData) of message getMasterDataRequest does not match the default value (getMasterData)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getMasterDataResponse getMasterData(getMasterData request);
        
        // CODEGEN: Generating message contract since the wrapper name (getTerminal) of message getTerminalRequest does not match the default value (getTerminal)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTerminalResponse getTerminal(getTerminal request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteDistrict) of message deleteDistrictRequest does not match the default value (deleteDistrict)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteDistrictResponse deleteDistrict(deleteDistrict request);
        
        // CODEGEN: Generating message contract since the wrapper name (getMobileDevicePassword) of message getMobileDevicePasswordRequest does not match the default value (getMobileDevicePassword)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getMobileDevicePasswordResponse getMobileDevicePassword(getMobileDevicePassword request);
        
        // CODEGEN: Generating message contract since the wrapper name (getProvinceByCountry) of message getProvinceByCountryRequest does not match the default value (getProvinceByCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getProvinceByCountryResponse getProvinceByCountry(getProvinceByCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (getTerminalById) of message getTerminalByIdRequest does not match the default value (getTerminalById)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getTerminalByIdResponse getTerminalById(getTerminalById request);
        
        // CODEGEN: Generating message contract since the wrapper name (addMobileDevice) of message addMobileDeviceRequest does not match the default value (addMobileDevice)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addMobileDeviceResponse addMobileDevice(addMobileDevice request);
        
        // CODEGEN: Generating message contract since the wrapper name (getCountry) of message getCountryRequest does not match the default value (getCountry)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCountryResponse getCountry(getCountry request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateType) of message updateTypeRequest does not match the default value (updateType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateTypeResponse updateType(updateType request);
        
        // CODEGEN: Generating message contract since the wrapper name (addType) of message addTypeRequest does not match the default value (addType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addTypeResponse addType(addType request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteWard) of message deleteWardRequest does not match the default value (deleteWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteWardResponse deleteWard(deleteWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (changePassword) of message changePasswordRequest does not match the default value (changePassword)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        changePasswordResponse changePassword(changePassword request);
        
        // CODEGEN: Generating message contract since the wrapper name (saveConfigs) of message saveConfigsRequest does not match the default value (saveConfigs)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        saveConfigsResponse saveConfigs(saveConfigs request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchWard) of message searchWardRequest does not match the default value (searchWard)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchWardResponse searchWard(searchWard request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchMembershipLevel) of message searchMembershipLevelRequest does not match the default value (searchMembershipLevel)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchMembershipLevelResponse searchMembershipLevel(searchMembershipLevel request);
        
        // CODEGEN: Generating message contract since the wrapper name (addProvince) of message addProvinceRequest does not match the default value (addProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addProvinceResponse addProvince(addProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchStreet) of message searchStreetRequest does not match the default value (searchStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchStreetResponse searchStreet(searchStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateMembership) of message updateMembershipRequest does not match the default value (updateMembership)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateMembershipResponse updateMembership(updateMembership request);
        
        // CODEGEN: Generating message contract since the wrapper name (getJobDataFile) of message getJobDataFileRequest does not match the default value (getJobDataFile)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getJobDataFileResponse getJobDataFile(getJobDataFile request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteProvinces) of message deleteProvincesRequest does not match the default value (deleteProvinces)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteProvincesResponse deleteProvinces(deleteProvinces request);
        
        // CODEGEN: Generating message contract since the wrapper name (repairDatabase) of message repairDatabaseRequest does not match the default value (repairDatabase)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        repairDatabaseResponse repairDatabase(repairDatabase request);
        
        // CODEGEN: Generating message contract since the wrapper name (saveTerminal) of message saveTerminalRequest does not match the default value (saveTerminal)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        saveTerminalResponse saveTerminal(saveTerminal request);
        
        // CODEGEN: Generating message contract since the wrapper name (getDistrictByProvince) of message getDistrictByProvinceRequest does not match the default value (getDistrictByProvince)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getDistrictByProvinceResponse getDistrictByProvince(getDistrictByProvince request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateStreet) of message updateStreetRequest does not match the default value (updateStreet)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateStreetResponse updateStreet(updateStreet request);
        
        // CODEGEN: Generating message contract since the wrapper name (getJobErrorData) of message getJobErrorDataRequest does not match the default value (getJobErrorData)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getJobErrorDataResponse getJobErrorData(getJobErrorData request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateWardList) of message updateWardListRequest does not match the default value (updateWardList)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateWardListResponse updateWardList(updateWardList request);
        
        // CODEGEN: Generating message contract since the wrapper name (exportBoostDataWithParam) of message exportBoostDataWithParamRequest does not match the default value (exportBoostDataWithParam)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        exportBoostDataWithParamResponse exportBoostDataWithParam(exportBoostDataWithParam request);
        
        // CODEGEN: Generating message contract since the wrapper name (searchProductHierarchy) of message searchProductHierarchyRequest does not match the default value (searchProductHierarchy)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        searchProductHierarchyResponse searchProductHierarchy(searchProductHierarchy request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCategoryStatus) of message updateCategoryStatusRequest does not match the default value (updateCategoryStatus)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateCategoryStatusResponse updateCategoryStatus(updateCategoryStatus request);
        
        // CODEGEN: Generating message contract since the wrapper name (addPaymentType) of message addPaymentTypeRequest does not match the default value (addPaymentType)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        addPaymentTypeResponse addPaymentType(addPaymentType request);
        
        // CODEGEN: Generating message contract since the wrapper name (deleteMembershipLevel) of message deleteMembershipLevelRequest does not match the default value (deleteMembershipLevel)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        deleteMembershipLevelResponse deleteMembershipLevel(deleteMembershipLevel request);
        
        // CODEGEN: Generating message contract since the wrapper name (getCountryByCode) of message getCountryByCodeRequest does not match the default value (getCountryByCode)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getCountryByCodeResponse getCountryByCode(getCountryByCode request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateDistrictList) of message updateDistrictListRequest does not match the default value (updateDistrictList)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateDistrictListResponse updateDistrictList(updateDistrictList request);
        
        // CODEGEN: Generating message contract since the wrapper name (getPromotionBonus) of message getPromotionBonusRequest does not match the default value (getPromotionBonus)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        [return: System.ServiceModel.MessageParameter(Name="return")]
        getPromotionBonusResponse getPromotionBonus(getPromotionBonus request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateSchedulerConfig) of message updateSchedulerConfigRequest does not match the default value (updateSchedulerConfig)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(BusinessException), Action="", Name="BusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseVO))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseSCO))]
        updateSchedulerConfigResponse updateSchedulerConfig(updateSchedulerConfig request);
    }
}

#pragma warning restore 1591
