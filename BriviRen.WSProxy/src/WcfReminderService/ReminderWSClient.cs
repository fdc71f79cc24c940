namespace BriviRen.WSProxy.WcfReminderService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReminderWSClient : System.ServiceModel.ClientBase<ReminderWS>, ReminderWS {
        
        public ReminderWSClient() {
        }
        
        public ReminderWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReminderWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReminderWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReminderWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countReminderResponse ReminderWS.countReminder(countReminder request) {
            return base.Channel.countReminder(request);
        }

        public long countReminder(reminderSCO reminderSCO) {
            countReminder inValue = new countReminder();
            inValue.reminderSCO = reminderSCO;
            countReminderResponse retVal = ((ReminderWS)(this)).countReminder(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<countReminderResponse> ReminderWS.countReminderAsync(countReminder request) {
            return base.Channel.countReminderAsync(request);
        }

        public System.Threading.Tasks.Task<countReminderResponse> countReminderAsync(reminderSCO reminderSCO) {
            countReminder inValue = new countReminder();
            inValue.reminderSCO = reminderSCO;
            return ((ReminderWS)(this)).countReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchMReminderResponse ReminderWS.searchMReminder(searchMReminder request) {
            return base.Channel.searchMReminder(request);
        }

        public reminderVO[] searchMReminder(reminderSCO reminderSCO) {
            searchMReminder inValue = new searchMReminder();
            inValue.reminderSCO = reminderSCO;
            searchMReminderResponse retVal = ((ReminderWS)(this)).searchMReminder(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<searchMReminderResponse> ReminderWS.searchMReminderAsync(searchMReminder request) {
            return base.Channel.searchMReminderAsync(request);
        }

        public System.Threading.Tasks.Task<searchMReminderResponse> searchMReminderAsync(reminderSCO reminderSCO) {
            searchMReminder inValue = new searchMReminder();
            inValue.reminderSCO = reminderSCO;
            return ((ReminderWS)(this)).searchMReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateReminderResponse ReminderWS.updateReminder(updateReminder request) {
            return base.Channel.updateReminder(request);
        }

        public void updateReminder(reminderVO reminderVO) {
            updateReminder inValue = new updateReminder();
            inValue.reminderVO = reminderVO;
            ((ReminderWS)(this)).updateReminder(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateReminderResponse> ReminderWS.updateReminderAsync(updateReminder request) {
            return base.Channel.updateReminderAsync(request);
        }

        public System.Threading.Tasks.Task<updateReminderResponse> updateReminderAsync(reminderVO reminderVO) {
            updateReminder inValue = new updateReminder();
            inValue.reminderVO = reminderVO;
            return ((ReminderWS)(this)).updateReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        countMReminderResponse ReminderWS.countMReminder(countMReminder request) {
            return base.Channel.countMReminder(request);
        }

        public long countMReminder(reminderSCO reminderSCO) {
            countMReminder inValue = new countMReminder();
            inValue.reminderSCO = reminderSCO;
            countMReminderResponse retVal = ((ReminderWS)(this)).countMReminder(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<countMReminderResponse> ReminderWS.countMReminderAsync(countMReminder request) {
            return base.Channel.countMReminderAsync(request);
        }

        public System.Threading.Tasks.Task<countMReminderResponse> countMReminderAsync(reminderSCO reminderSCO) {
            countMReminder inValue = new countMReminder();
            inValue.reminderSCO = reminderSCO;
            return ((ReminderWS)(this)).countMReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateReminderStatusResponse ReminderWS.updateReminderStatus(updateReminderStatus request) {
            return base.Channel.updateReminderStatus(request);
        }

        public void updateReminderStatus(string reminderNumber, string reminderGroup, string reminderGroupValue, int status) {
            updateReminderStatus inValue = new updateReminderStatus();
            inValue.reminderNumber = reminderNumber;
            inValue.reminderGroup = reminderGroup;
            inValue.reminderGroupValue = reminderGroupValue;
            inValue.status = status;
            ((ReminderWS)(this)).updateReminderStatus(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateReminderStatusResponse> ReminderWS.updateReminderStatusAsync(updateReminderStatus request) {
            return base.Channel.updateReminderStatusAsync(request);
        }

        public System.Threading.Tasks.Task<updateReminderStatusResponse> updateReminderStatusAsync(string reminderNumber, string reminderGroup, string reminderGroupValue, int status) {
            updateReminderStatus inValue = new updateReminderStatus();
            inValue.reminderNumber = reminderNumber;
            inValue.reminderGroup = reminderGroup;
            inValue.reminderGroupValue = reminderGroupValue;
            inValue.status = status;
            return ((ReminderWS)(this)).updateReminderStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteReminderResponse ReminderWS.deleteReminder(deleteReminder request) {
            return base.Channel.deleteReminder(request);
        }

        public void deleteReminder(string reminderNumber) {
            deleteReminder inValue = new deleteReminder();
            inValue.reminderNumber = reminderNumber;
            ((ReminderWS)(this)).deleteReminder(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<deleteReminderResponse> ReminderWS.deleteReminderAsync(deleteReminder request) {
            return base.Channel.deleteReminderAsync(request);
        }

        public System.Threading.Tasks.Task<deleteReminderResponse> deleteReminderAsync(string reminderNumber) {
            deleteReminder inValue = new deleteReminder();
            inValue.reminderNumber = reminderNumber;
            return ((ReminderWS)(this)).deleteReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getReminderFileResponse ReminderWS.getReminderFile(getReminderFile request) {
            return base.Channel.getReminderFile(request);
        }

        public void getReminderFile(string fileName, ref dataFile arg1) {
            getReminderFile inValue = new getReminderFile();
            inValue.fileName = fileName;
            inValue.arg1 = arg1;
            getReminderFileResponse retVal = ((ReminderWS)(this)).getReminderFile(inValue);
            arg1 = retVal.arg1;
        }

        public System.Threading.Tasks.Task<getReminderFileResponse> getReminderFileAsync(getReminderFile request) {
            return base.Channel.getReminderFileAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchReminderResponse ReminderWS.searchReminder(searchReminder request) {
            return base.Channel.searchReminder(request);
        }

        public reminderVO[] searchReminder(reminderSCO reminderSCO) {
            searchReminder inValue = new searchReminder();
            inValue.reminderSCO = reminderSCO;
            searchReminderResponse retVal = ((ReminderWS)(this)).searchReminder(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<searchReminderResponse> ReminderWS.searchReminderAsync(searchReminder request) {
            return base.Channel.searchReminderAsync(request);
        }

        public System.Threading.Tasks.Task<searchReminderResponse> searchReminderAsync(reminderSCO reminderSCO) {
            searchReminder inValue = new searchReminder();
            inValue.reminderSCO = reminderSCO;
            return ((ReminderWS)(this)).searchReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addNewReminderResponse ReminderWS.addNewReminder(addNewReminder request) {
            return base.Channel.addNewReminder(request);
        }

        public string addNewReminder(reminderVO reminderVO) {
            addNewReminder inValue = new addNewReminder();
            inValue.reminderVO = reminderVO;
            addNewReminderResponse retVal = ((ReminderWS)(this)).addNewReminder(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<addNewReminderResponse> ReminderWS.addNewReminderAsync(addNewReminder request) {
            return base.Channel.addNewReminderAsync(request);
        }

        public System.Threading.Tasks.Task<addNewReminderResponse> addNewReminderAsync(reminderVO reminderVO) {
            addNewReminder inValue = new addNewReminder();
            inValue.reminderVO = reminderVO;
            return ((ReminderWS)(this)).addNewReminderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        searchReminderByUserResponse ReminderWS.searchReminderByUser(searchReminderByUser request) {
            return base.Channel.searchReminderByUser(request);
        }

        public reminderVO[] searchReminderByUser(reminderSCO reminder) {
            searchReminderByUser inValue = new searchReminderByUser();
            inValue.reminder = reminder;
            searchReminderByUserResponse retVal = ((ReminderWS)(this)).searchReminderByUser(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<searchReminderByUserResponse> ReminderWS.searchReminderByUserAsync(searchReminderByUser request) {
            return base.Channel.searchReminderByUserAsync(request);
        }

        public System.Threading.Tasks.Task<searchReminderByUserResponse> searchReminderByUserAsync(reminderSCO reminder) {
            searchReminderByUser inValue = new searchReminderByUser();
            inValue.reminder = reminder;
            return ((ReminderWS)(this)).searchReminderByUserAsync(inValue);
        }
    }
}
