namespace BriviRen.WSProxy.WcfCustomerService {
    public class CustomerUnconsentExportVO {
        
        public string customerCode;
        public string firstName;
        public string lastName;
        public string tel2;
        public string tel3;
        public string consentUrl;
        public string secretKey;
    }
}

namespace BriviRen.WSProxy.WcfCustomerService {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="exportCustomerUnconsent", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class exportCustomerUnconsent {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria;
        
        public exportCustomerUnconsent() {
        }
        
        public exportCustomerUnconsent(BriviRen.WSProxy.WcfCustomerService.customerSCO searchCriteria) {
            this.searchCriteria = searchCriteria;
        }
    }
}

namespace BriviRen.WSProxy.WcfCustomerService {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="exportCustomerUnconsentResponse", WrapperNamespace="http://webservices.rms.briviren.ralvoria.com/", IsWrapped=true)]
    public partial class exportCustomerUnconsentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.rms.briviren.ralvoria.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BriviRen.WSProxy.WcfCustomerService.dataFile @return;
        
        public exportCustomerUnconsentResponse() {
        }
        
        public exportCustomerUnconsentResponse(BriviRen.WSProxy.WcfCustomerService.dataFile @return) {
            this.@return = @return;
        }
    }
}
