namespace BriviRen.WSProxy.WcfPharmacyService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PharmacyWSClient : System.ServiceModel.ClientBase<PharmacyWS>, PharmacyWS {
        
        public PharmacyWSClient() {
        }
        
        public PharmacyWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PharmacyWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PharmacyWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PharmacyWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCompetitorResponse PharmacyWS.getCompetitor(getCompetitor request) {
            return base.Channel.getCompetitor(request);
        }
        
        public competitorVO getCompetitor(long id) {
            getCompetitor inValue = new getCompetitor();
            inValue.id = id;
            getCompetitorResponse retVal = ((PharmacyWS)(this)).getCompetitor(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMSaleTargetFileResponse PharmacyWS.getMSaleTargetFile(getMSaleTargetFile request) {
            return base.Channel.getMSaleTargetFile(request);
        }
        
        public dataFile getMSaleTargetFile(long saleTargetId) {
            getMSaleTargetFile inValue = new getMSaleTargetFile();
            inValue.saleTargetId = saleTargetId;
            getMSaleTargetFileResponse retVal = ((PharmacyWS)(this)).getMSaleTargetFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countCompetitorResponse PharmacyWS.countCompetitor(countCompetitor request) {
            return base.Channel.countCompetitor(request);
        }
        
        public long countCompetitor(competitorSCO searchCriteria) {
            countCompetitor inValue = new countCompetitor();
            inValue.searchCriteria = searchCriteria;
            countCompetitorResponse retVal = ((PharmacyWS)(this)).countCompetitor(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addPODResponse PharmacyWS.addPOD(addPOD request) {
            return base.Channel.addPOD(request);
        }
        
        public long addPOD(podVO podVO) {
            addPOD inValue = new addPOD();
            inValue.podVO = podVO;
            addPODResponse retVal = ((PharmacyWS)(this)).addPOD(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countSaleTargetResponse PharmacyWS.countSaleTarget(countSaleTarget request) {
            return base.Channel.countSaleTarget(request);
        }
        
        public long countSaleTarget(saleTargetSCO searchCriteria) {
            countSaleTarget inValue = new countSaleTarget();
            inValue.searchCriteria = searchCriteria;
            countSaleTargetResponse retVal = ((PharmacyWS)(this)).countSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteMSaleTargetResponse PharmacyWS.deleteMSaleTarget(deleteMSaleTarget request) {
            return base.Channel.deleteMSaleTarget(request);
        }
        
        public void deleteMSaleTarget(long arg0) {
            deleteMSaleTarget inValue = new deleteMSaleTarget();
            inValue.arg0 = arg0;
            ((PharmacyWS)(this)).deleteMSaleTarget(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCompetitorResponse PharmacyWS.searchCompetitor(searchCompetitor request) {
            return base.Channel.searchCompetitor(request);
        }
        
        public competitorVO[] searchCompetitor(competitorSCO searchCriteria) {
            searchCompetitor inValue = new searchCompetitor();
            inValue.searchCriteria = searchCriteria;
            searchCompetitorResponse retVal = ((PharmacyWS)(this)).searchCompetitor(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getInventoryLocationsResponse PharmacyWS.getInventoryLocations(getInventoryLocations request) {
            return base.Channel.getInventoryLocations(request);
        }
        
        public inventoryLocationVO[] getInventoryLocations() {
            getInventoryLocations inValue = new getInventoryLocations();
            getInventoryLocationsResponse retVal = ((PharmacyWS)(this)).getInventoryLocations(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importInventoryLocationResponse PharmacyWS.importInventoryLocation(importInventoryLocation request) {
            return base.Channel.importInventoryLocation(request);
        }
        
        public void importInventoryLocation(inventoryLocationVO[] arg0) {
            importInventoryLocation inValue = new importInventoryLocation();
            inValue.arg0 = arg0;
            ((PharmacyWS)(this)).importInventoryLocation(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSaleTargetResponse PharmacyWS.searchSaleTarget(searchSaleTarget request) {
            return base.Channel.searchSaleTarget(request);
        }
        
        public mSaleTargetVO[] searchSaleTarget(saleTargetSCO searchCriteria) {
            searchSaleTarget inValue = new searchSaleTarget();
            inValue.searchCriteria = searchCriteria;
            searchSaleTargetResponse retVal = ((PharmacyWS)(this)).searchSaleTarget(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePodPhotoResponse PharmacyWS.deletePodPhoto(deletePodPhoto request) {
            return base.Channel.deletePodPhoto(request);
        }
        
        public void deletePodPhoto(int arg0, string arg1) {
            deletePodPhoto inValue = new deletePodPhoto();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            ((PharmacyWS)(this)).deletePodPhoto(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCustomerResponse PharmacyWS.searchCustomer(searchCustomer request) {
            return base.Channel.searchCustomer(request);
        }
        
        public customerVO[] searchCustomer(customerSCO searchCriteria) {
            searchCustomer inValue = new searchCustomer();
            inValue.searchCriteria = searchCriteria;
            searchCustomerResponse retVal = ((PharmacyWS)(this)).searchCustomer(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCompetitorResponse PharmacyWS.deleteCompetitor(deleteCompetitor request) {
            return base.Channel.deleteCompetitor(request);
        }
        
        public void deleteCompetitor(long arg0) {
            deleteCompetitor inValue = new deleteCompetitor();
            inValue.arg0 = arg0;
            ((PharmacyWS)(this)).deleteCompetitor(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCompetitorResponse PharmacyWS.updateCompetitor(updateCompetitor request) {
            return base.Channel.updateCompetitor(request);
        }
        
        public void updateCompetitor(competitorVO competitorVO) {
            updateCompetitor inValue = new updateCompetitor();
            inValue.competitorVO = competitorVO;
            ((PharmacyWS)(this)).updateCompetitor(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMobileResourceResponse PharmacyWS.searchMobileResource(searchMobileResource request) {
            return base.Channel.searchMobileResource(request);
        }
        
        public mobileResourceVO[] searchMobileResource(mobileResourceSCO arg0) {
            searchMobileResource inValue = new searchMobileResource();
            inValue.arg0 = arg0;
            searchMobileResourceResponse retVal = ((PharmacyWS)(this)).searchMobileResource(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addSurveyResponse PharmacyWS.addSurvey(addSurvey request) {
            return base.Channel.addSurvey(request);
        }
        
        public long addSurvey(surveyVO surveyVO) {
            addSurvey inValue = new addSurvey();
            inValue.surveyVO = surveyVO;
            addSurveyResponse retVal = ((PharmacyWS)(this)).addSurvey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchPodResponse PharmacyWS.searchPod(searchPod request) {
            return base.Channel.searchPod(request);
        }
        
        public podVO[] searchPod(podSCO searchCriteria) {
            searchPod inValue = new searchPod();
            inValue.searchCriteria = searchCriteria;
            searchPodResponse retVal = ((PharmacyWS)(this)).searchPod(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateSurveyResponse PharmacyWS.updateSurvey(updateSurvey request) {
            return base.Channel.updateSurvey(request);
        }
        
        public void updateSurvey(surveyVO surveyVO) {
            updateSurvey inValue = new updateSurvey();
            inValue.surveyVO = surveyVO;
            ((PharmacyWS)(this)).updateSurvey(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countPODResponse PharmacyWS.countPOD(countPOD request) {
            return base.Channel.countPOD(request);
        }
        
        public long countPOD(podSCO searchCriteria) {
            countPOD inValue = new countPOD();
            inValue.searchCriteria = searchCriteria;
            countPODResponse retVal = ((PharmacyWS)(this)).countPOD(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deletePodResponse PharmacyWS.deletePod(deletePod request) {
            return base.Channel.deletePod(request);
        }
        
        public void deletePod(int arg0) {
            deletePod inValue = new deletePod();
            inValue.arg0 = arg0;
            ((PharmacyWS)(this)).deletePod(inValue);
        }
    }
}

namespace BriviRen.WSProxy.WcfMasterDataService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/")]
    public class counterBrandVO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string counterBrandCodeField;
        
        private string counterBrandNameField;
        
        private string prefixField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DisplayText {
            get {
                return counterBrandCode + " - " + counterBrandName;
            }
        }
        
        public override string ToString() {
            return counterBrandName;
        }
        
        public string Code
        {
            get
            {
                return counterBrandCode;
            }
        }
        public string Name
        {
            get
            {
                return counterBrandName;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string counterBrandCode {
            get {
                return this.counterBrandCodeField;
            }
            set {
                this.counterBrandCodeField = value;
                this.RaisePropertyChanged("counterBrandCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string counterBrandName {
            get {
                return this.counterBrandNameField;
            }
            set {
                this.counterBrandNameField = value;
                this.RaisePropertyChanged("counterBrandName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
                this.RaisePropertyChanged("prefix");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
