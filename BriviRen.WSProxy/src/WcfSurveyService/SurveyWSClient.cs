namespace BriviRen.WSProxy.WcfSurveyService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SurveyWSClient : System.ServiceModel.ClientBase<SurveyWS>, SurveyWS {
        
        public SurveyWSClient() {
        }

        public SurveyWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public SurveyWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public SurveyWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public SurveyWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getExportSurveyResultResponse SurveyWS.getExportSurveyResult(getExportSurveyResult request) {
            return base.Channel.getExportSurveyResult(request);
        }
        
        public customerCallingExportSheetVO[] getExportSurveyResult(surveySCO surveySco) {
            getExportSurveyResult inValue = new getExportSurveyResult();
            inValue.surveySco = surveySco;
            getExportSurveyResultResponse retVal = ((SurveyWS)(this)).getExportSurveyResult(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSurveyResultDetailListResponse SurveyWS.getSurveyResultDetailList(getSurveyResultDetailList request) {
            return base.Channel.getSurveyResultDetailList(request);
        }
        
        public surveyResultDetailVO[] getSurveyResultDetailList(string arg0, string arg1) {
            getSurveyResultDetailList inValue = new getSurveyResultDetailList();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            getSurveyResultDetailListResponse retVal = ((SurveyWS)(this)).getSurveyResultDetailList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchSurveyResponse SurveyWS.searchSurvey(searchSurvey request) {
            return base.Channel.searchSurvey(request);
        }
        
        public surveyVO[] searchSurvey(surveySCO surveySco) {
            searchSurvey inValue = new searchSurvey();
            inValue.surveySco = surveySco;
            searchSurveyResponse retVal = ((SurveyWS)(this)).searchSurvey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getExportCustomerCallingResponse SurveyWS.getExportCustomerCalling(getExportCustomerCalling request) {
            return base.Channel.getExportCustomerCalling(request);
        }
        
        public customerCallingExportSheetVO[] getExportCustomerCalling(customerCallingSCO arg0) {
            getExportCustomerCalling inValue = new getExportCustomerCalling();
            inValue.arg0 = arg0;
            getExportCustomerCallingResponse retVal = ((SurveyWS)(this)).getExportCustomerCalling(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countQuestionResponse SurveyWS.countQuestion(countQuestion request) {
            return base.Channel.countQuestion(request);
        }
        
        public long countQuestion(questionSCO arg0) {
            countQuestion inValue = new countQuestion();
            inValue.arg0 = arg0;
            countQuestionResponse retVal = ((SurveyWS)(this)).countQuestion(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchCustomerCallingResponse SurveyWS.searchCustomerCalling(searchCustomerCalling request) {
            return base.Channel.searchCustomerCalling(request);
        }
        
        public customerCallingVO[] searchCustomerCalling(customerCallingSCO customerCallingSCO) {
            searchCustomerCalling inValue = new searchCustomerCalling();
            inValue.customerCallingSCO = customerCallingSCO;
            searchCustomerCallingResponse retVal = ((SurveyWS)(this)).searchCustomerCalling(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateQuestionResponse SurveyWS.updateQuestion(updateQuestion request) {
            return base.Channel.updateQuestion(request);
        }
        
        public void updateQuestion(questionVO arg0) {
            updateQuestion inValue = new updateQuestion();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).updateQuestion(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteQuestionResponse SurveyWS.deleteQuestion(deleteQuestion request) {
            return base.Channel.deleteQuestion(request);
        }
        
        public void deleteQuestion(long arg0) {
            deleteQuestion inValue = new deleteQuestion();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).deleteQuestion(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addSurveyResultResponse SurveyWS.addSurveyResult(addSurveyResult request) {
            return base.Channel.addSurveyResult(request);
        }
        
        public long addSurveyResult(surveyResultVO surveyResultVO) {
            addSurveyResult inValue = new addSurveyResult();
            inValue.surveyResultVO = surveyResultVO;
            addSurveyResultResponse retVal = ((SurveyWS)(this)).addSurveyResult(inValue);
            return retVal.@return;
        }
        
        public void generateCustomerCalling() {
            base.Channel.generateCustomerCalling();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSurveyResponse SurveyWS.getSurvey(getSurvey request) {
            return base.Channel.getSurvey(request);
        }
        
        public surveyVO getSurvey(long surveyId) {
            getSurvey inValue = new getSurvey();
            inValue.surveyId = surveyId;
            getSurveyResponse retVal = ((SurveyWS)(this)).getSurvey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countCustomerCallingResponse SurveyWS.countCustomerCalling(countCustomerCalling request) {
            return base.Channel.countCustomerCalling(request);
        }
        
        public long countCustomerCalling(customerCallingSCO customerCallingSCO) {
            countCustomerCalling inValue = new countCustomerCalling();
            inValue.customerCallingSCO = customerCallingSCO;
            countCustomerCallingResponse retVal = ((SurveyWS)(this)).countCustomerCalling(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addQuestionResponse SurveyWS.addQuestion(addQuestion request) {
            return base.Channel.addQuestion(request);
        }
        
        public void addQuestion(questionVO arg0) {
            addQuestion inValue = new addQuestion();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).addQuestion(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCustomerCallingResponse SurveyWS.deleteCustomerCalling(deleteCustomerCalling request) {
            return base.Channel.deleteCustomerCalling(request);
        }
        
        public void deleteCustomerCalling(string customerCode, string surveyNumber, int processType) {
            deleteCustomerCalling inValue = new deleteCustomerCalling();
            inValue.customerCode = customerCode;
            inValue.surveyNumber = surveyNumber;
            inValue.processType = processType;
            ((SurveyWS)(this)).deleteCustomerCalling(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addSurveyResponse SurveyWS.addSurvey(addSurvey request) {
            return base.Channel.addSurvey(request);
        }
        
        public void addSurvey(surveyVO arg0) {
            addSurvey inValue = new addSurvey();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).addSurvey(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateSurveyResponse SurveyWS.updateSurvey(updateSurvey request) {
            return base.Channel.updateSurvey(request);
        }
        
        public void updateSurvey(surveyVO arg0) {
            updateSurvey inValue = new updateSurvey();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).updateSurvey(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCallingSurveyResponse SurveyWS.getCallingSurvey(getCallingSurvey request) {
            return base.Channel.getCallingSurvey(request);
        }

        public surveyVO getCallingSurvey(string surveyNumber, string customerCode) {
            getCallingSurvey inValue = new getCallingSurvey();
            inValue.surveyNumber = surveyNumber;
            inValue.customerCode = customerCode;
            getCallingSurveyResponse retVal = ((SurveyWS)(this)).getCallingSurvey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countSurveyResponse SurveyWS.countSurvey(countSurvey request) {
            return base.Channel.countSurvey(request);
        }
        
        public long countSurvey(surveySCO arg0) {
            countSurvey inValue = new countSurvey();
            inValue.arg0 = arg0;
            countSurveyResponse retVal = ((SurveyWS)(this)).countSurvey(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteSurveyResponse SurveyWS.deleteSurvey(deleteSurvey request) {
            return base.Channel.deleteSurvey(request);
        }
        
        public void deleteSurvey(long arg0) {
            deleteSurvey inValue = new deleteSurvey();
            inValue.arg0 = arg0;
            ((SurveyWS)(this)).deleteSurvey(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchQuestionResponse SurveyWS.searchQuestion(searchQuestion request) {
            return base.Channel.searchQuestion(request);
        }
        
        public questionVO[] searchQuestion(questionSCO arg0) {
            searchQuestion inValue = new searchQuestion();
            inValue.arg0 = arg0;
            searchQuestionResponse retVal = ((SurveyWS)(this)).searchQuestion(inValue);
            return retVal.@return;
        }
    }
}
