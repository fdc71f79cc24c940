namespace BriviRen.WSProxy.WcfReportService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReportWSClient : System.ServiceModel.ClientBase<ReportWS>, ReportWS {
        
        public ReportWSClient() {
        }
        
        public ReportWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        runDailyReportImmediatelyResponse ReportWS.runDailyReportImmediately(runDailyReportImmediately request) {
            return base.Channel.runDailyReportImmediately(request);
        }
        
        public void runDailyReportImmediately(string[] counters, string[] mailArr) {
            runDailyReportImmediately inValue = new runDailyReportImmediately();
            inValue.counters = counters;
            inValue.mailArr = mailArr;
            ((ReportWS)(this)).runDailyReportImmediately(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        requestDataResponse ReportWS.requestData(requestData request) {
            return base.Channel.requestData(request);
        }
        
        public string requestData(requestCommand command, string data) {
            requestData inValue = new requestData();
            inValue.command = command;
            inValue.data = data;
            requestDataResponse retVal = ((ReportWS)(this)).requestData(inValue);
            return retVal.@return;
        }
    }
}
