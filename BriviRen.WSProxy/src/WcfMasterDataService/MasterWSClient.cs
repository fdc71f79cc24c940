namespace BriviRen.WSProxy.WcfMasterDataService {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MasterWSClient : System.ServiceModel.ClientBase<MasterWS>, MasterWS {
        public MasterWSClient() {
        }
        
        public MasterWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MasterWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MasterWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MasterWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCardTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchCardType(searchCardType request) {
            return base.Channel.searchCardType(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO[] searchCardType(BriviRen.WSProxy.WcfMasterDataService.creditCardTypeSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchCardType inValue = new BriviRen.WSProxy.WcfMasterDataService.searchCardType();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchCardTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchCardType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteProvince(deleteProvince request) {
            return base.Channel.deleteProvince(request);
        }
        
        public void deleteProvince(string id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteProvince();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteProvince(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCustomerGroupResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCustomerGroup(updateCustomerGroup request) {
            return base.Channel.updateCustomerGroup(request);
        }
        
        public void updateCustomerGroup(BriviRen.WSProxy.WcfMasterDataService.customerGroupVO customerGroup) {
            BriviRen.WSProxy.WcfMasterDataService.updateCustomerGroup inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCustomerGroup();
            inValue.customerGroup = customerGroup;
            BriviRen.WSProxy.WcfMasterDataService.updateCustomerGroupResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCustomerGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteStreet(deleteStreet request) {
            return base.Channel.deleteStreet(request);
        }
        
        public void deleteStreet(string id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteStreet();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteStreet(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTypeByClassResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getTypeByClass(getTypeByClass request) {
            return base.Channel.getTypeByClass(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.typeVO[] getTypeByClass(string typeClass) {
            BriviRen.WSProxy.WcfMasterDataService.getTypeByClass inValue = new BriviRen.WSProxy.WcfMasterDataService.getTypeByClass();
            inValue.typeClass = typeClass;
            BriviRen.WSProxy.WcfMasterDataService.getTypeByClassResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getTypeByClass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importPOItemMappingResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.importPOItemMapping(importPOItemMapping request) {
            return base.Channel.importPOItemMapping(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.errorImportVO[] importPOItemMapping(string[] arg0, BriviRen.WSProxy.WcfMasterDataService.poItemMappingVO arg1) {
            BriviRen.WSProxy.WcfMasterDataService.importPOItemMapping inValue = new BriviRen.WSProxy.WcfMasterDataService.importPOItemMapping();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfMasterDataService.importPOItemMappingResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).importPOItemMapping(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCardTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCardType(updateCardType request) {
            return base.Channel.updateCardType(request);
        }
        
        public void updateCardType(BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO[] creditCardTypes) {
            BriviRen.WSProxy.WcfMasterDataService.updateCardType inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCardType();
            inValue.creditCardTypes = creditCardTypes;
            BriviRen.WSProxy.WcfMasterDataService.updateCardTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCardType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTerminalsOfDBResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getTerminalsOfDB(getTerminalsOfDB request) {
            return base.Channel.getTerminalsOfDB(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.terminalVO[] getTerminalsOfDB(string dbCode) {
            BriviRen.WSProxy.WcfMasterDataService.getTerminalsOfDB inValue = new BriviRen.WSProxy.WcfMasterDataService.getTerminalsOfDB();
            inValue.dbCode = dbCode;
            BriviRen.WSProxy.WcfMasterDataService.getTerminalsOfDBResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getTerminalsOfDB(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addWard(addWard request) {
            return base.Channel.addWard(request);
        }
        
        public string addWard(BriviRen.WSProxy.WcfMasterDataService.wardVO ward) {
            BriviRen.WSProxy.WcfMasterDataService.addWard inValue = new BriviRen.WSProxy.WcfMasterDataService.addWard();
            inValue.ward = ward;
            BriviRen.WSProxy.WcfMasterDataService.addWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addWard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getType(getType request) {
            return base.Channel.getType(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.typeVO getType(int id) {
            BriviRen.WSProxy.WcfMasterDataService.getType inValue = new BriviRen.WSProxy.WcfMasterDataService.getType();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateDatabaseResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.validateDatabase(validateDatabase request) {
            return base.Channel.validateDatabase(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.validateDataResultVO[] validateDatabase() {
            BriviRen.WSProxy.WcfMasterDataService.validateDatabase inValue = new BriviRen.WSProxy.WcfMasterDataService.validateDatabase();
            BriviRen.WSProxy.WcfMasterDataService.validateDatabaseResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).validateDatabase(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProductHierarchyByClassResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getProductHierarchyByClass(getProductHierarchyByClass request) {
            return base.Channel.getProductHierarchyByClass(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] getProductHierarchyByClass(string classCode) {
            BriviRen.WSProxy.WcfMasterDataService.getProductHierarchyByClass inValue = new BriviRen.WSProxy.WcfMasterDataService.getProductHierarchyByClass();
            inValue.classCode = classCode;
            BriviRen.WSProxy.WcfMasterDataService.getProductHierarchyByClassResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getProductHierarchyByClass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateMembershipLevelResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateMembershipLevel(updateMembershipLevel request) {
            return base.Channel.updateMembershipLevel(request);
        }
        
        public void updateMembershipLevel(BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO membershipLevelVO) {
            BriviRen.WSProxy.WcfMasterDataService.updateMembershipLevel inValue = new BriviRen.WSProxy.WcfMasterDataService.updateMembershipLevel();
            inValue.membershipLevelVO = membershipLevelVO;
            BriviRen.WSProxy.WcfMasterDataService.updateMembershipLevelResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateMembershipLevel(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTypeByClassAndCodeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getTypeByClassAndCode(getTypeByClassAndCode request) {
            return base.Channel.getTypeByClassAndCode(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.typeVO getTypeByClassAndCode(string typeClass, string typeCode) {
            BriviRen.WSProxy.WcfMasterDataService.getTypeByClassAndCode inValue = new BriviRen.WSProxy.WcfMasterDataService.getTypeByClassAndCode();
            inValue.typeClass = typeClass;
            inValue.typeCode = typeCode;
            BriviRen.WSProxy.WcfMasterDataService.getTypeByClassAndCodeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getTypeByClassAndCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importCounterBrandResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.importCounterBrand(importCounterBrand request) {
            return base.Channel.importCounterBrand(request);
        }
        
        public void importCounterBrand(BriviRen.WSProxy.WcfMasterDataService.dataFile file, long jobId) {
            BriviRen.WSProxy.WcfMasterDataService.importCounterBrand inValue = new BriviRen.WSProxy.WcfMasterDataService.importCounterBrand();
            inValue.file = file;
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfMasterDataService.importCounterBrandResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).importCounterBrand(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countStreet(countStreet request) {
            return base.Channel.countStreet(request);
        }
        
        public long countStreet(BriviRen.WSProxy.WcfMasterDataService.streetSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.countStreet();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countStreet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deactiveDeviceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deactiveDevice(deactiveDevice request) {
            return base.Channel.deactiveDevice(request);
        }
        
        public void deactiveDevice(string arg0) {
            BriviRen.WSProxy.WcfMasterDataService.deactiveDevice inValue = new BriviRen.WSProxy.WcfMasterDataService.deactiveDevice();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.deactiveDeviceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deactiveDevice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addMembershipResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addMembership(addMembership request) {
            return base.Channel.addMembership(request);
        }
        
        public string addMembership(BriviRen.WSProxy.WcfMasterDataService.membershipVO membershipVO) {
            BriviRen.WSProxy.WcfMasterDataService.addMembership inValue = new BriviRen.WSProxy.WcfMasterDataService.addMembership();
            inValue.membershipVO = membershipVO;
            BriviRen.WSProxy.WcfMasterDataService.addMembershipResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addMembership(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProductHierachyByBrandResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getProductHierachyByBrand(getProductHierachyByBrand request) {
            return base.Channel.getProductHierachyByBrand(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] getProductHierachyByBrand(string arg0, string[] arg1) {
            BriviRen.WSProxy.WcfMasterDataService.getProductHierachyByBrand inValue = new BriviRen.WSProxy.WcfMasterDataService.getProductHierachyByBrand();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfMasterDataService.getProductHierachyByBrandResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getProductHierachyByBrand(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateProvince(updateProvince request) {
            return base.Channel.updateProvince(request);
        }
        
        public void updateProvince(BriviRen.WSProxy.WcfMasterDataService.provinceVO province) {
            BriviRen.WSProxy.WcfMasterDataService.updateProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.updateProvince();
            inValue.province = province;
            BriviRen.WSProxy.WcfMasterDataService.updateProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateProvince(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCardTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteCardType(deleteCardType request) {
            return base.Channel.deleteCardType(request);
        }
        
        public void deleteCardType(int[] ids) {
            BriviRen.WSProxy.WcfMasterDataService.deleteCardType inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteCardType();
            inValue.ids = ids;
            BriviRen.WSProxy.WcfMasterDataService.deleteCardTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteCardType(inValue);
        }
        
        public void exportBoostDataNoParam() {
            base.Channel.exportBoostDataNoParam();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getDistrict(getDistrict request) {
            return base.Channel.getDistrict(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.districtVO getDistrict(string id) {
            BriviRen.WSProxy.WcfMasterDataService.getDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.getDistrict();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getDistrict(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getStreet(getStreet request) {
            return base.Channel.getStreet(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.streetVO getStreet(string id) {
            BriviRen.WSProxy.WcfMasterDataService.getStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.getStreet();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getStreet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetInstallPasswordResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.resetInstallPassword(resetInstallPassword request) {
            return base.Channel.resetInstallPassword(request);
        }
        
        public string resetInstallPassword(string arg0) {
            BriviRen.WSProxy.WcfMasterDataService.resetInstallPassword inValue = new BriviRen.WSProxy.WcfMasterDataService.resetInstallPassword();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.resetInstallPasswordResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).resetInstallPassword(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addStreet(addStreet request) {
            return base.Channel.addStreet(request);
        }
        
        public string addStreet(BriviRen.WSProxy.WcfMasterDataService.streetVO street) {
            BriviRen.WSProxy.WcfMasterDataService.addStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.addStreet();
            inValue.street = street;
            BriviRen.WSProxy.WcfMasterDataService.addStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addStreet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getJob(getJob request) {
            return base.Channel.getJob(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.jobVO getJob(long id) {
            BriviRen.WSProxy.WcfMasterDataService.getJob inValue = new BriviRen.WSProxy.WcfMasterDataService.getJob();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getJobResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getJob(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importProducHierarchyResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.importProducHierarchy(importProducHierarchy request) {
            return base.Channel.importProducHierarchy(request);
        }
        
        public void importProducHierarchy(BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] arg0) {
            BriviRen.WSProxy.WcfMasterDataService.importProducHierarchy inValue = new BriviRen.WSProxy.WcfMasterDataService.importProducHierarchy();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.importProducHierarchyResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).importProducHierarchy(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCategoryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCategory(updateCategory request) {
            return base.Channel.updateCategory(request);
        }
        
        public void updateCategory(BriviRen.WSProxy.WcfMasterDataService.categoryVO category) {
            BriviRen.WSProxy.WcfMasterDataService.updateCategory inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCategory();
            inValue.category = category;
            BriviRen.WSProxy.WcfMasterDataService.updateCategoryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCategory(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCategoriesResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCategories(updateCategories request) {
            return base.Channel.updateCategories(request);
        }
        
        public void updateCategories(BriviRen.WSProxy.WcfMasterDataService.categoryVO[] categories) {
            BriviRen.WSProxy.WcfMasterDataService.updateCategories inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCategories();
            inValue.categories = categories;
            BriviRen.WSProxy.WcfMasterDataService.updateCategoriesResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCategories(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCustomerGroupResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addCustomerGroup(addCustomerGroup request) {
            return base.Channel.addCustomerGroup(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.customerGroupVO addCustomerGroup(BriviRen.WSProxy.WcfMasterDataService.customerGroupVO customerGroup) {
            BriviRen.WSProxy.WcfMasterDataService.addCustomerGroup inValue = new BriviRen.WSProxy.WcfMasterDataService.addCustomerGroup();
            inValue.customerGroup = customerGroup;
            BriviRen.WSProxy.WcfMasterDataService.addCustomerGroupResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addCustomerGroup(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCategoryByClassResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getCategoryByClass(getCategoryByClass request) {
            return base.Channel.getCategoryByClass(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.categoryVO[] getCategoryByClass(string categoryClass) {
            BriviRen.WSProxy.WcfMasterDataService.getCategoryByClass inValue = new BriviRen.WSProxy.WcfMasterDataService.getCategoryByClass();
            inValue.categoryClass = categoryClass;
            BriviRen.WSProxy.WcfMasterDataService.getCategoryByClassResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getCategoryByClass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getConfigByKeyResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getConfigByKey(getConfigByKey request) {
            return base.Channel.getConfigByKey(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.configVO getConfigByKey(string key) {
            BriviRen.WSProxy.WcfMasterDataService.getConfigByKey inValue = new BriviRen.WSProxy.WcfMasterDataService.getConfigByKey();
            inValue.key = key;
            BriviRen.WSProxy.WcfMasterDataService.getConfigByKeyResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getConfigByKey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTerminalNoteResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateTerminalNote(updateTerminalNote request) {
            return base.Channel.updateTerminalNote(request);
        }
        
        public void updateTerminalNote(string terminalCode, BriviRen.WSProxy.WcfMasterDataService.terminalNoteVO noteVO) {
            BriviRen.WSProxy.WcfMasterDataService.updateTerminalNote inValue = new BriviRen.WSProxy.WcfMasterDataService.updateTerminalNote();
            inValue.terminalCode = terminalCode;
            inValue.noteVO = noteVO;
            BriviRen.WSProxy.WcfMasterDataService.updateTerminalNoteResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateTerminalNote(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadPosDataResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.uploadPosData(uploadPosData request) {
            return base.Channel.uploadPosData(request);
        }
        
        public string uploadPosData(BriviRen.WSProxy.WcfMasterDataService.dataFile dataFile, string counterCode, string terminalCode) {
            BriviRen.WSProxy.WcfMasterDataService.uploadPosData inValue = new BriviRen.WSProxy.WcfMasterDataService.uploadPosData();
            inValue.dataFile = dataFile;
            inValue.counterCode = counterCode;
            inValue.terminalCode = terminalCode;
            BriviRen.WSProxy.WcfMasterDataService.uploadPosDataResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).uploadPosData(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteTerminalResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteTerminal(deleteTerminal request) {
            return base.Channel.deleteTerminal(request);
        }
        
        public void deleteTerminal(string terminalCode) {
            BriviRen.WSProxy.WcfMasterDataService.deleteTerminal inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteTerminal();
            inValue.terminalCode = terminalCode;
            BriviRen.WSProxy.WcfMasterDataService.deleteTerminalResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteTerminal(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStreetByWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getStreetByWard(getStreetByWard request) {
            return base.Channel.getStreetByWard(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.streetVO[] getStreetByWard(string wardId) {
            BriviRen.WSProxy.WcfMasterDataService.getStreetByWard inValue = new BriviRen.WSProxy.WcfMasterDataService.getStreetByWard();
            inValue.wardId = wardId;
            BriviRen.WSProxy.WcfMasterDataService.getStreetByWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getStreetByWard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateBoostConfigResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateBoostConfig(updateBoostConfig request) {
            return base.Channel.updateBoostConfig(request);
        }
        
        public void updateBoostConfig(BriviRen.WSProxy.WcfMasterDataService.boostConfigVO[] arg0) {
            BriviRen.WSProxy.WcfMasterDataService.updateBoostConfig inValue = new BriviRen.WSProxy.WcfMasterDataService.updateBoostConfig();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.updateBoostConfigResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateBoostConfig(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMobileDevicesResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchMobileDevices(searchMobileDevices request) {
            return base.Channel.searchMobileDevices(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.mobileVO[] searchMobileDevices(BriviRen.WSProxy.WcfMasterDataService.mobileSCO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.searchMobileDevices inValue = new BriviRen.WSProxy.WcfMasterDataService.searchMobileDevices();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.searchMobileDevicesResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchMobileDevices(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadPoItemMappingFileResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.uploadPoItemMappingFile(uploadPoItemMappingFile request) {
            return base.Channel.uploadPoItemMappingFile(request);
        }
        
        public bool uploadPoItemMappingFile(BriviRen.WSProxy.WcfMasterDataService.dataFile data) {
            BriviRen.WSProxy.WcfMasterDataService.uploadPoItemMappingFile inValue = new BriviRen.WSProxy.WcfMasterDataService.uploadPoItemMappingFile();
            inValue.data = data;
            BriviRen.WSProxy.WcfMasterDataService.uploadPoItemMappingFileResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).uploadPoItemMappingFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getWard(getWard request) {
            return base.Channel.getWard(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.wardVO getWard(string id) {
            BriviRen.WSProxy.WcfMasterDataService.getWard inValue = new BriviRen.WSProxy.WcfMasterDataService.getWard();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getWard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMaxSequenceOfDBResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getMaxSequenceOfDB(getMaxSequenceOfDB request) {
            return base.Channel.getMaxSequenceOfDB(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.sequenceVO[] getMaxSequenceOfDB(string dbCode, string counterCode) {
            BriviRen.WSProxy.WcfMasterDataService.getMaxSequenceOfDB inValue = new BriviRen.WSProxy.WcfMasterDataService.getMaxSequenceOfDB();
            inValue.dbCode = dbCode;
            inValue.counterCode = counterCode;
            BriviRen.WSProxy.WcfMasterDataService.getMaxSequenceOfDBResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getMaxSequenceOfDB(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addJobResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addJob(addJob request) {
            return base.Channel.addJob(request);
        }
        
        public long addJob() {
            BriviRen.WSProxy.WcfMasterDataService.addJob inValue = new BriviRen.WSProxy.WcfMasterDataService.addJob();
            BriviRen.WSProxy.WcfMasterDataService.addJobResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addJob(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addDistrict(addDistrict request) {
            return base.Channel.addDistrict(request);
        }
        
        public string addDistrict(BriviRen.WSProxy.WcfMasterDataService.districtVO district) {
            BriviRen.WSProxy.WcfMasterDataService.addDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.addDistrict();
            inValue.district = district;
            BriviRen.WSProxy.WcfMasterDataService.addDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addDistrict(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSchedulerConfigResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getSchedulerConfig(getSchedulerConfig request) {
            return base.Channel.getSchedulerConfig(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.schedulerVO getSchedulerConfig(string arg0) {
            BriviRen.WSProxy.WcfMasterDataService.getSchedulerConfig inValue = new BriviRen.WSProxy.WcfMasterDataService.getSchedulerConfig();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.getSchedulerConfigResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getSchedulerConfig(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllAssocitionResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getAllAssocition(getAllAssocition request) {
            return base.Channel.getAllAssocition(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.categoryVO[] getAllAssocition() {
            BriviRen.WSProxy.WcfMasterDataService.getAllAssocition inValue = new BriviRen.WSProxy.WcfMasterDataService.getAllAssocition();
            BriviRen.WSProxy.WcfMasterDataService.getAllAssocitionResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getAllAssocition(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addCountry(addCountry request) {
            return base.Channel.addCountry(request);
        }
        
        public string addCountry(BriviRen.WSProxy.WcfMasterDataService.countryVO country) {
            BriviRen.WSProxy.WcfMasterDataService.addCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.addCountry();
            inValue.country = country;
            BriviRen.WSProxy.WcfMasterDataService.addCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addCountry(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countDistrict(countDistrict request) {
            return base.Channel.countDistrict(request);
        }
        
        public long countDistrict(BriviRen.WSProxy.WcfMasterDataService.districtSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.countDistrict();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countDistrict(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBoostConfigsResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getBoostConfigs(getBoostConfigs request) {
            return base.Channel.getBoostConfigs(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.boostConfigVO[] getBoostConfigs() {
            BriviRen.WSProxy.WcfMasterDataService.getBoostConfigs inValue = new BriviRen.WSProxy.WcfMasterDataService.getBoostConfigs();
            BriviRen.WSProxy.WcfMasterDataService.getBoostConfigsResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getBoostConfigs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCountry(updateCountry request) {
            return base.Channel.updateCountry(request);
        }
        
        public void updateCountry(BriviRen.WSProxy.WcfMasterDataService.countryVO country) {
            BriviRen.WSProxy.WcfMasterDataService.updateCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCountry();
            inValue.country = country;
            BriviRen.WSProxy.WcfMasterDataService.updateCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCountry(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateDistrict(updateDistrict request) {
            return base.Channel.updateDistrict(request);
        }
        
        public void updateDistrict(BriviRen.WSProxy.WcfMasterDataService.districtVO district) {
            BriviRen.WSProxy.WcfMasterDataService.updateDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.updateDistrict();
            inValue.district = district;
            BriviRen.WSProxy.WcfMasterDataService.updateDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateDistrict(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchTerminalResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchTerminal(searchTerminal request) {
            return base.Channel.searchTerminal(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.terminalVO[] searchTerminal(BriviRen.WSProxy.WcfMasterDataService.terminalSCO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.searchTerminal inValue = new BriviRen.WSProxy.WcfMasterDataService.searchTerminal();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.searchTerminalResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchTerminal(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCardTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addCardType(addCardType request) {
            return base.Channel.addCardType(request);
        }
        
        public int addCardType(BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO cardTypeVO) {
            BriviRen.WSProxy.WcfMasterDataService.addCardType inValue = new BriviRen.WSProxy.WcfMasterDataService.addCardType();
            inValue.cardTypeVO = cardTypeVO;
            BriviRen.WSProxy.WcfMasterDataService.addCardTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addCardType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getProvince(getProvince request) {
            return base.Channel.getProvince(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.provinceVO getProvince(string id) {
            BriviRen.WSProxy.WcfMasterDataService.getProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.getProvince();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getProvince(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        activateDeviceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.activateDevice(activateDevice request) {
            return base.Channel.activateDevice(request);
        }
        
        public void activateDevice(string arg0) {
            BriviRen.WSProxy.WcfMasterDataService.activateDevice inValue = new BriviRen.WSProxy.WcfMasterDataService.activateDevice();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.activateDeviceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).activateDevice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllCustomerGroupResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getAllCustomerGroup(getAllCustomerGroup request) {
            return base.Channel.getAllCustomerGroup(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.categoryVO[] getAllCustomerGroup() {
            BriviRen.WSProxy.WcfMasterDataService.getAllCustomerGroup inValue = new BriviRen.WSProxy.WcfMasterDataService.getAllCustomerGroup();
            BriviRen.WSProxy.WcfMasterDataService.getAllCustomerGroupResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getAllCustomerGroup(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchProvince(searchProvince request) {
            return base.Channel.searchProvince(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.provinceVO[] searchProvince(BriviRen.WSProxy.WcfMasterDataService.provinceSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.searchProvince();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchProvince(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCategoryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addCategory(addCategory request) {
            return base.Channel.addCategory(request);
        }
        
        public int addCategory(BriviRen.WSProxy.WcfMasterDataService.categoryVO category) {
            BriviRen.WSProxy.WcfMasterDataService.addCategory inValue = new BriviRen.WSProxy.WcfMasterDataService.addCategory();
            inValue.category = category;
            BriviRen.WSProxy.WcfMasterDataService.addCategoryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addCategory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        upgradePOSResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.upgradePOS(upgradePOS request) {
            return base.Channel.upgradePOS(request);
        }
        
        public void upgradePOS(string[] arg0, string arg1, string arg2) {
            BriviRen.WSProxy.WcfMasterDataService.upgradePOS inValue = new BriviRen.WSProxy.WcfMasterDataService.upgradePOS();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfMasterDataService.upgradePOSResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).upgradePOS(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPromotionCategoryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getPromotionCategory(getPromotionCategory request) {
            return base.Channel.getPromotionCategory(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.typeVO[] getPromotionCategory(int promotionType) {
            BriviRen.WSProxy.WcfMasterDataService.getPromotionCategory inValue = new BriviRen.WSProxy.WcfMasterDataService.getPromotionCategory();
            inValue.promotionType = promotionType;
            BriviRen.WSProxy.WcfMasterDataService.getPromotionCategoryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getPromotionCategory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCategoryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchCategory(searchCategory request) {
            return base.Channel.searchCategory(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.categoryVO[] searchCategory(BriviRen.WSProxy.WcfMasterDataService.categorySCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchCategory inValue = new BriviRen.WSProxy.WcfMasterDataService.searchCategory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchCategoryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchCategory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchCountry(searchCountry request) {
            return base.Channel.searchCountry(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.countryVO[] searchCountry(BriviRen.WSProxy.WcfMasterDataService.countrySCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.searchCountry();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchCountry(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateProvincesResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateProvinces(updateProvinces request) {
            return base.Channel.updateProvinces(request);
        }
        
        public void updateProvinces(BriviRen.WSProxy.WcfMasterDataService.provinceVO[] provinces) {
            BriviRen.WSProxy.WcfMasterDataService.updateProvinces inValue = new BriviRen.WSProxy.WcfMasterDataService.updateProvinces();
            inValue.provinces = provinces;
            BriviRen.WSProxy.WcfMasterDataService.updateProvincesResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateProvinces(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getConfigsResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getConfigs(getConfigs request) {
            return base.Channel.getConfigs(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.configVO[] getConfigs() {
            BriviRen.WSProxy.WcfMasterDataService.getConfigs inValue = new BriviRen.WSProxy.WcfMasterDataService.getConfigs();
            BriviRen.WSProxy.WcfMasterDataService.getConfigsResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getConfigs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countWard(countWard request) {
            return base.Channel.countWard(request);
        }
        
        public long countWard(BriviRen.WSProxy.WcfMasterDataService.wardSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countWard inValue = new BriviRen.WSProxy.WcfMasterDataService.countWard();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countWard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateWard(updateWard request) {
            return base.Channel.updateWard(request);
        }
        
        public void updateWard(BriviRen.WSProxy.WcfMasterDataService.wardVO ward) {
            BriviRen.WSProxy.WcfMasterDataService.updateWard inValue = new BriviRen.WSProxy.WcfMasterDataService.updateWard();
            inValue.ward = ward;
            BriviRen.WSProxy.WcfMasterDataService.updateWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateWard(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countCardTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countCardType(countCardType request) {
            return base.Channel.countCardType(request);
        }
        
        public long countCardType(BriviRen.WSProxy.WcfMasterDataService.creditCardTypeSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countCardType inValue = new BriviRen.WSProxy.WcfMasterDataService.countCardType();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countCardTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countCardType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePaymentTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deletePaymentType(deletePaymentType request) {
            return base.Channel.deletePaymentType(request);
        }
        
        public void deletePaymentType(int[] ids) {
            BriviRen.WSProxy.WcfMasterDataService.deletePaymentType inValue = new BriviRen.WSProxy.WcfMasterDataService.deletePaymentType();
            inValue.ids = ids;
            BriviRen.WSProxy.WcfMasterDataService.deletePaymentTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deletePaymentType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTerminalVersionResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateTerminalVersion(updateTerminalVersion request) {
            return base.Channel.updateTerminalVersion(request);
        }
        
        public void updateTerminalVersion(string terminalCode, string clientVersion, string dbVersion) {
            BriviRen.WSProxy.WcfMasterDataService.updateTerminalVersion inValue = new BriviRen.WSProxy.WcfMasterDataService.updateTerminalVersion();
            inValue.terminalCode = terminalCode;
            inValue.clientVersion = clientVersion;
            inValue.dbVersion = dbVersion;
            BriviRen.WSProxy.WcfMasterDataService.updateTerminalVersionResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateTerminalVersion(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateMobileDeviceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateMobileDevice(updateMobileDevice request) {
            return base.Channel.updateMobileDevice(request);
        }
        
        public void updateMobileDevice(BriviRen.WSProxy.WcfMasterDataService.mobileVO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.updateMobileDevice inValue = new BriviRen.WSProxy.WcfMasterDataService.updateMobileDevice();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.updateMobileDeviceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateMobileDevice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getWardByDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getWardByDistrict(getWardByDistrict request) {
            return base.Channel.getWardByDistrict(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.wardVO[] getWardByDistrict(string districtId) {
            BriviRen.WSProxy.WcfMasterDataService.getWardByDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.getWardByDistrict();
            inValue.districtId = districtId;
            BriviRen.WSProxy.WcfMasterDataService.getWardByDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getWardByDistrict(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCounterBrandsResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getCounterBrands(getCounterBrands request) {
            return base.Channel.getCounterBrands(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[] getCounterBrands() {
            BriviRen.WSProxy.WcfMasterDataService.getCounterBrands inValue = new BriviRen.WSProxy.WcfMasterDataService.getCounterBrands();
            BriviRen.WSProxy.WcfMasterDataService.getCounterBrandsResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getCounterBrands(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countCountry(countCountry request) {
            return base.Channel.countCountry(request);
        }
        
        public long countCountry(BriviRen.WSProxy.WcfMasterDataService.countrySCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.countCountry();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countCountry(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countMembershipLevelResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countMembershipLevel(countMembershipLevel request) {
            return base.Channel.countMembershipLevel(request);
        }
        
        public long countMembershipLevel(BriviRen.WSProxy.WcfMasterDataService.membershipLevelSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countMembershipLevel inValue = new BriviRen.WSProxy.WcfMasterDataService.countMembershipLevel();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countMembershipLevelResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countMembershipLevel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchPaymentTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchPaymentType(searchPaymentType request) {
            return base.Channel.searchPaymentType(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] searchPaymentType(BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchPaymentType inValue = new BriviRen.WSProxy.WcfMasterDataService.searchPaymentType();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchPaymentTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchPaymentType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteType(deleteType request) {
            return base.Channel.deleteType(request);
        }
        
        public void deleteType(int id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteType inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteType();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportBoostDataWithFromDateResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.exportBoostDataWithFromDate(exportBoostDataWithFromDate request) {
            return base.Channel.exportBoostDataWithFromDate(request);
        }
        
        public void exportBoostDataWithFromDate(string arg0, System.DateTime arg1) {
            BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithFromDate inValue = new BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithFromDate();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithFromDateResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).exportBoostDataWithFromDate(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMembershipResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchMembership(searchMembership request) {
            return base.Channel.searchMembership(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.membershipVO[] searchMembership(BriviRen.WSProxy.WcfMasterDataService.membershipSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchMembership inValue = new BriviRen.WSProxy.WcfMasterDataService.searchMembership();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchMembershipResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchMembership(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countProvince(countProvince request) {
            return base.Channel.countProvince(request);
        }
        
        public long countProvince(BriviRen.WSProxy.WcfMasterDataService.provinceSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.countProvince();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countProvince(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countPaymentTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countPaymentType(countPaymentType request) {
            return base.Channel.countPaymentType(request);
        }
        
        public long countPaymentType(BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countPaymentType inValue = new BriviRen.WSProxy.WcfMasterDataService.countPaymentType();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countPaymentTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countPaymentType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCustomerGroupResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchCustomerGroup(searchCustomerGroup request) {
            return base.Channel.searchCustomerGroup(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.customerGroupVO[] searchCustomerGroup(string code) {
            BriviRen.WSProxy.WcfMasterDataService.searchCustomerGroup inValue = new BriviRen.WSProxy.WcfMasterDataService.searchCustomerGroup();
            inValue.code = code;
            BriviRen.WSProxy.WcfMasterDataService.searchCustomerGroupResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchCustomerGroup(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateStreetListResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateStreetList(updateStreetList request) {
            return base.Channel.updateStreetList(request);
        }
        
        public void updateStreetList(BriviRen.WSProxy.WcfMasterDataService.streetVO[] streetList) {
            BriviRen.WSProxy.WcfMasterDataService.updateStreetList inValue = new BriviRen.WSProxy.WcfMasterDataService.updateStreetList();
            inValue.streetList = streetList;
            BriviRen.WSProxy.WcfMasterDataService.updateStreetListResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateStreetList(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countTerminalResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countTerminal(countTerminal request) {
            return base.Channel.countTerminal(request);
        }
        
        public long countTerminal(BriviRen.WSProxy.WcfMasterDataService.terminalSCO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.countTerminal inValue = new BriviRen.WSProxy.WcfMasterDataService.countTerminal();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.countTerminalResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countTerminal(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCountriesResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCountries(updateCountries request) {
            return base.Channel.updateCountries(request);
        }
        
        public void updateCountries(BriviRen.WSProxy.WcfMasterDataService.countryVO[] countries) {
            BriviRen.WSProxy.WcfMasterDataService.updateCountries inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCountries();
            inValue.countries = countries;
            BriviRen.WSProxy.WcfMasterDataService.updateCountriesResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCountries(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchDistrict(searchDistrict request) {
            return base.Channel.searchDistrict(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.districtVO[] searchDistrict(BriviRen.WSProxy.WcfMasterDataService.districtSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.searchDistrict();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchDistrict(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteMembershipResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteMembership(deleteMembership request) {
            return base.Channel.deleteMembership(request);
        }
        
        public void deleteMembership(string[] codes) {
            BriviRen.WSProxy.WcfMasterDataService.deleteMembership inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteMembership();
            inValue.codes = codes;
            BriviRen.WSProxy.WcfMasterDataService.deleteMembershipResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteMembership(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updatePaymentTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updatePaymentType(updatePaymentType request) {
            return base.Channel.updatePaymentType(request);
        }
        
        public void updatePaymentType(BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] paymentTypes) {
            BriviRen.WSProxy.WcfMasterDataService.updatePaymentType inValue = new BriviRen.WSProxy.WcfMasterDataService.updatePaymentType();
            inValue.paymentTypes = paymentTypes;
            BriviRen.WSProxy.WcfMasterDataService.updatePaymentTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updatePaymentType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        validateInstallationResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.validateInstallation(validateInstallation request) {
            return base.Channel.validateInstallation(request);
        }
        
        public bool validateInstallation(string approvedCode) {
            BriviRen.WSProxy.WcfMasterDataService.validateInstallation inValue = new BriviRen.WSProxy.WcfMasterDataService.validateInstallation();
            inValue.approvedCode = approvedCode;
            BriviRen.WSProxy.WcfMasterDataService.validateInstallationResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).validateInstallation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addMembershipLevelResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addMembershipLevel(addMembershipLevel request) {
            return base.Channel.addMembershipLevel(request);
        }
        
        public int addMembershipLevel(BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO membershipLevelVO) {
            BriviRen.WSProxy.WcfMasterDataService.addMembershipLevel inValue = new BriviRen.WSProxy.WcfMasterDataService.addMembershipLevel();
            inValue.membershipLevelVO = membershipLevelVO;
            BriviRen.WSProxy.WcfMasterDataService.addMembershipLevelResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addMembershipLevel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteCountry(deleteCountry request) {
            return base.Channel.deleteCountry(request);
        }
        
        public void deleteCountry(string id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteCountry();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteCountry(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countCategoryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countCategory(countCategory request) {
            return base.Channel.countCategory(request);
        }
        
        public long countCategory(BriviRen.WSProxy.WcfMasterDataService.categorySCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countCategory inValue = new BriviRen.WSProxy.WcfMasterDataService.countCategory();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countCategoryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countCategory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countMembershipResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.countMembership(countMembership request) {
            return base.Channel.countMembership(request);
        }
        
        public long countMembership(BriviRen.WSProxy.WcfMasterDataService.membershipSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.countMembership inValue = new BriviRen.WSProxy.WcfMasterDataService.countMembership();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.countMembershipResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).countMembership(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPoItemMappingFileResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getPoItemMappingFile(getPoItemMappingFile request) {
            return base.Channel.getPoItemMappingFile(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.dataFile getPoItemMappingFile() {
            BriviRen.WSProxy.WcfMasterDataService.getPoItemMappingFile inValue = new BriviRen.WSProxy.WcfMasterDataService.getPoItemMappingFile();
            BriviRen.WSProxy.WcfMasterDataService.getPoItemMappingFileResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getPoItemMappingFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMasterDataResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getMasterData(getMasterData request) {
            return base.Channel.getMasterData(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.dataFile getMasterData(BriviRen.WSProxy.WcfMasterDataService.inventorySCO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.getMasterData inValue = new BriviRen.WSProxy.WcfMasterDataService.getMasterData();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.getMasterDataResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getMasterData(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTerminalResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getTerminal(getTerminal request) {
            return base.Channel.getTerminal(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.terminalVO getTerminal(string posID, string approvedCode) {
            BriviRen.WSProxy.WcfMasterDataService.getTerminal inValue = new BriviRen.WSProxy.WcfMasterDataService.getTerminal();
            inValue.posID = posID;
            inValue.approvedCode = approvedCode;
            BriviRen.WSProxy.WcfMasterDataService.getTerminalResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getTerminal(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteDistrictResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteDistrict(deleteDistrict request) {
            return base.Channel.deleteDistrict(request);
        }
        
        public void deleteDistrict(string id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteDistrict inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteDistrict();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteDistrictResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteDistrict(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMobileDevicePasswordResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getMobileDevicePassword(getMobileDevicePassword request) {
            return base.Channel.getMobileDevicePassword(request);
        }
        
        public string getMobileDevicePassword(string arg0) {
            BriviRen.WSProxy.WcfMasterDataService.getMobileDevicePassword inValue = new BriviRen.WSProxy.WcfMasterDataService.getMobileDevicePassword();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.getMobileDevicePasswordResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getMobileDevicePassword(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProvinceByCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getProvinceByCountry(getProvinceByCountry request) {
            return base.Channel.getProvinceByCountry(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.provinceVO[] getProvinceByCountry(string countryId) {
            BriviRen.WSProxy.WcfMasterDataService.getProvinceByCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.getProvinceByCountry();
            inValue.countryId = countryId;
            BriviRen.WSProxy.WcfMasterDataService.getProvinceByCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getProvinceByCountry(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTerminalByIdResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getTerminalById(getTerminalById request) {
            return base.Channel.getTerminalById(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.terminalVO getTerminalById(int id) {
            BriviRen.WSProxy.WcfMasterDataService.getTerminalById inValue = new BriviRen.WSProxy.WcfMasterDataService.getTerminalById();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getTerminalByIdResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getTerminalById(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addMobileDeviceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addMobileDevice(addMobileDevice request) {
            return base.Channel.addMobileDevice(request);
        }
        
        public string addMobileDevice(BriviRen.WSProxy.WcfMasterDataService.mobileVO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.addMobileDevice inValue = new BriviRen.WSProxy.WcfMasterDataService.addMobileDevice();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.addMobileDeviceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addMobileDevice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCountryResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getCountry(getCountry request) {
            return base.Channel.getCountry(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.countryVO getCountry(string id) {
            BriviRen.WSProxy.WcfMasterDataService.getCountry inValue = new BriviRen.WSProxy.WcfMasterDataService.getCountry();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getCountryResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getCountry(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateType(updateType request) {
            return base.Channel.updateType(request);
        }
        
        public void updateType(BriviRen.WSProxy.WcfMasterDataService.typeVO type) {
            BriviRen.WSProxy.WcfMasterDataService.updateType inValue = new BriviRen.WSProxy.WcfMasterDataService.updateType();
            inValue.type = type;
            BriviRen.WSProxy.WcfMasterDataService.updateTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addType(addType request) {
            return base.Channel.addType(request);
        }
        
        public int addType(BriviRen.WSProxy.WcfMasterDataService.typeVO type) {
            BriviRen.WSProxy.WcfMasterDataService.addType inValue = new BriviRen.WSProxy.WcfMasterDataService.addType();
            inValue.type = type;
            BriviRen.WSProxy.WcfMasterDataService.addTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteWard(deleteWard request) {
            return base.Channel.deleteWard(request);
        }
        
        public void deleteWard(string id) {
            BriviRen.WSProxy.WcfMasterDataService.deleteWard inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteWard();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.deleteWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteWard(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        changePasswordResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.changePassword(changePassword request) {
            return base.Channel.changePassword(request);
        }
        
        public void changePassword(string arg0, string arg1, string arg2) {
            BriviRen.WSProxy.WcfMasterDataService.changePassword inValue = new BriviRen.WSProxy.WcfMasterDataService.changePassword();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfMasterDataService.changePasswordResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).changePassword(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        saveConfigsResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.saveConfigs(saveConfigs request) {
            return base.Channel.saveConfigs(request);
        }
        
        public void saveConfigs(BriviRen.WSProxy.WcfMasterDataService.configVO[] configs) {
            BriviRen.WSProxy.WcfMasterDataService.saveConfigs inValue = new BriviRen.WSProxy.WcfMasterDataService.saveConfigs();
            inValue.configs = configs;
            BriviRen.WSProxy.WcfMasterDataService.saveConfigsResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).saveConfigs(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchWardResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchWard(searchWard request) {
            return base.Channel.searchWard(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.wardVO[] searchWard(BriviRen.WSProxy.WcfMasterDataService.wardSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchWard inValue = new BriviRen.WSProxy.WcfMasterDataService.searchWard();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchWardResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchWard(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMembershipLevelResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchMembershipLevel(searchMembershipLevel request) {
            return base.Channel.searchMembershipLevel(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO[] searchMembershipLevel(BriviRen.WSProxy.WcfMasterDataService.membershipLevelSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchMembershipLevel inValue = new BriviRen.WSProxy.WcfMasterDataService.searchMembershipLevel();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchMembershipLevelResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchMembershipLevel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addProvince(addProvince request) {
            return base.Channel.addProvince(request);
        }
        
        public string addProvince(BriviRen.WSProxy.WcfMasterDataService.provinceVO province) {
            BriviRen.WSProxy.WcfMasterDataService.addProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.addProvince();
            inValue.province = province;
            BriviRen.WSProxy.WcfMasterDataService.addProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addProvince(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchStreet(searchStreet request) {
            return base.Channel.searchStreet(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.streetVO[] searchStreet(BriviRen.WSProxy.WcfMasterDataService.streetSCO searchCriteria) {
            BriviRen.WSProxy.WcfMasterDataService.searchStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.searchStreet();
            inValue.searchCriteria = searchCriteria;
            BriviRen.WSProxy.WcfMasterDataService.searchStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchStreet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateMembershipResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateMembership(updateMembership request) {
            return base.Channel.updateMembership(request);
        }
        
        public void updateMembership(BriviRen.WSProxy.WcfMasterDataService.membershipVO membershipVO) {
            BriviRen.WSProxy.WcfMasterDataService.updateMembership inValue = new BriviRen.WSProxy.WcfMasterDataService.updateMembership();
            inValue.membershipVO = membershipVO;
            BriviRen.WSProxy.WcfMasterDataService.updateMembershipResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateMembership(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobDataFileResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getJobDataFile(getJobDataFile request) {
            return base.Channel.getJobDataFile(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.dataFile getJobDataFile(long id) {
            BriviRen.WSProxy.WcfMasterDataService.getJobDataFile inValue = new BriviRen.WSProxy.WcfMasterDataService.getJobDataFile();
            inValue.id = id;
            BriviRen.WSProxy.WcfMasterDataService.getJobDataFileResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getJobDataFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteProvincesResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteProvinces(deleteProvinces request) {
            return base.Channel.deleteProvinces(request);
        }
        
        public void deleteProvinces(string[] arg0) {
            BriviRen.WSProxy.WcfMasterDataService.deleteProvinces inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteProvinces();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.deleteProvincesResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteProvinces(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        repairDatabaseResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.repairDatabase(repairDatabase request) {
            return base.Channel.repairDatabase(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.validateDataResultVO[] repairDatabase() {
            BriviRen.WSProxy.WcfMasterDataService.repairDatabase inValue = new BriviRen.WSProxy.WcfMasterDataService.repairDatabase();
            BriviRen.WSProxy.WcfMasterDataService.repairDatabaseResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).repairDatabase(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        saveTerminalResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.saveTerminal(saveTerminal request) {
            return base.Channel.saveTerminal(request);
        }
        
        public void saveTerminal(BriviRen.WSProxy.WcfMasterDataService.terminalVO terminalVO) {
            BriviRen.WSProxy.WcfMasterDataService.saveTerminal inValue = new BriviRen.WSProxy.WcfMasterDataService.saveTerminal();
            inValue.terminalVO = terminalVO;
            BriviRen.WSProxy.WcfMasterDataService.saveTerminalResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).saveTerminal(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDistrictByProvinceResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getDistrictByProvince(getDistrictByProvince request) {
            return base.Channel.getDistrictByProvince(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.districtVO[] getDistrictByProvince(string provinceCode) {
            BriviRen.WSProxy.WcfMasterDataService.getDistrictByProvince inValue = new BriviRen.WSProxy.WcfMasterDataService.getDistrictByProvince();
            inValue.provinceCode = provinceCode;
            BriviRen.WSProxy.WcfMasterDataService.getDistrictByProvinceResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getDistrictByProvince(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateStreetResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateStreet(updateStreet request) {
            return base.Channel.updateStreet(request);
        }
        
        public void updateStreet(BriviRen.WSProxy.WcfMasterDataService.streetVO street) {
            BriviRen.WSProxy.WcfMasterDataService.updateStreet inValue = new BriviRen.WSProxy.WcfMasterDataService.updateStreet();
            inValue.street = street;
            BriviRen.WSProxy.WcfMasterDataService.updateStreetResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateStreet(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobErrorDataResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getJobErrorData(getJobErrorData request) {
            return base.Channel.getJobErrorData(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.dataFile getJobErrorData(long jobId) {
            BriviRen.WSProxy.WcfMasterDataService.getJobErrorData inValue = new BriviRen.WSProxy.WcfMasterDataService.getJobErrorData();
            inValue.jobId = jobId;
            BriviRen.WSProxy.WcfMasterDataService.getJobErrorDataResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getJobErrorData(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateWardListResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateWardList(updateWardList request) {
            return base.Channel.updateWardList(request);
        }
        
        public void updateWardList(BriviRen.WSProxy.WcfMasterDataService.wardVO[] wardList) {
            BriviRen.WSProxy.WcfMasterDataService.updateWardList inValue = new BriviRen.WSProxy.WcfMasterDataService.updateWardList();
            inValue.wardList = wardList;
            BriviRen.WSProxy.WcfMasterDataService.updateWardListResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateWardList(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportBoostDataWithParamResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.exportBoostDataWithParam(exportBoostDataWithParam request) {
            return base.Channel.exportBoostDataWithParam(request);
        }
        
        public void exportBoostDataWithParam(string arg0, System.DateTime arg1, System.DateTime arg2) {
            BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithParam inValue = new BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithParam();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            BriviRen.WSProxy.WcfMasterDataService.exportBoostDataWithParamResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).exportBoostDataWithParam(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchProductHierarchyResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.searchProductHierarchy(searchProductHierarchy request) {
            return base.Channel.searchProductHierarchy(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] searchProductHierarchy() {
            BriviRen.WSProxy.WcfMasterDataService.searchProductHierarchy inValue = new BriviRen.WSProxy.WcfMasterDataService.searchProductHierarchy();
            BriviRen.WSProxy.WcfMasterDataService.searchProductHierarchyResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).searchProductHierarchy(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCategoryStatusResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateCategoryStatus(updateCategoryStatus request) {
            return base.Channel.updateCategoryStatus(request);
        }
        
        public void updateCategoryStatus(int id, bool deletedFlag) {
            BriviRen.WSProxy.WcfMasterDataService.updateCategoryStatus inValue = new BriviRen.WSProxy.WcfMasterDataService.updateCategoryStatus();
            inValue.id = id;
            inValue.deletedFlag = deletedFlag;
            BriviRen.WSProxy.WcfMasterDataService.updateCategoryStatusResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateCategoryStatus(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addPaymentTypeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.addPaymentType(addPaymentType request) {
            return base.Channel.addPaymentType(request);
        }
        
        public int addPaymentType(BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO paymentTypeVO) {
            BriviRen.WSProxy.WcfMasterDataService.addPaymentType inValue = new BriviRen.WSProxy.WcfMasterDataService.addPaymentType();
            inValue.paymentTypeVO = paymentTypeVO;
            BriviRen.WSProxy.WcfMasterDataService.addPaymentTypeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).addPaymentType(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteMembershipLevelResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.deleteMembershipLevel(deleteMembershipLevel request) {
            return base.Channel.deleteMembershipLevel(request);
        }
        
        public void deleteMembershipLevel(int[] ids) {
            BriviRen.WSProxy.WcfMasterDataService.deleteMembershipLevel inValue = new BriviRen.WSProxy.WcfMasterDataService.deleteMembershipLevel();
            inValue.ids = ids;
            BriviRen.WSProxy.WcfMasterDataService.deleteMembershipLevelResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).deleteMembershipLevel(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCountryByCodeResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getCountryByCode(getCountryByCode request) {
            return base.Channel.getCountryByCode(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.countryVO getCountryByCode(string countryCode) {
            BriviRen.WSProxy.WcfMasterDataService.getCountryByCode inValue = new BriviRen.WSProxy.WcfMasterDataService.getCountryByCode();
            inValue.countryCode = countryCode;
            BriviRen.WSProxy.WcfMasterDataService.getCountryByCodeResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getCountryByCode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateDistrictListResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateDistrictList(updateDistrictList request) {
            return base.Channel.updateDistrictList(request);
        }
        
        public void updateDistrictList(BriviRen.WSProxy.WcfMasterDataService.districtVO[] districtList) {
            BriviRen.WSProxy.WcfMasterDataService.updateDistrictList inValue = new BriviRen.WSProxy.WcfMasterDataService.updateDistrictList();
            inValue.districtList = districtList;
            BriviRen.WSProxy.WcfMasterDataService.updateDistrictListResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateDistrictList(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPromotionBonusResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.getPromotionBonus(getPromotionBonus request) {
            return base.Channel.getPromotionBonus(request);
        }
        
        public BriviRen.WSProxy.WcfMasterDataService.typeVO[] getPromotionBonus(int promotionType) {
            BriviRen.WSProxy.WcfMasterDataService.getPromotionBonus inValue = new BriviRen.WSProxy.WcfMasterDataService.getPromotionBonus();
            inValue.promotionType = promotionType;
            BriviRen.WSProxy.WcfMasterDataService.getPromotionBonusResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).getPromotionBonus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateSchedulerConfigResponse BriviRen.WSProxy.WcfMasterDataService.MasterWS.updateSchedulerConfig(updateSchedulerConfig request) {
            return base.Channel.updateSchedulerConfig(request);
        }
        
        public void updateSchedulerConfig(BriviRen.WSProxy.WcfMasterDataService.schedulerVO arg0) {
            BriviRen.WSProxy.WcfMasterDataService.updateSchedulerConfig inValue = new BriviRen.WSProxy.WcfMasterDataService.updateSchedulerConfig();
            inValue.arg0 = arg0;
            BriviRen.WSProxy.WcfMasterDataService.updateSchedulerConfigResponse retVal = ((BriviRen.WSProxy.WcfMasterDataService.MasterWS)(this)).updateSchedulerConfig(inValue);
        }
    }
}
