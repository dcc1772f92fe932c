namespace Infrastructure.DataContract.TorsaTro.Proxy.Request {
    using System.Runtime.Serialization;
    using System.ServiceModel;
        
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ListCountRxRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public RequestStateWrapper RequestStateWrapper;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime DateFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string PatientOID;
        
        public ListCountRxRequest() {
        }
        
        public ListCountRxRequest(UserToken UserToken, RequestStateWrapper RequestStateWrapper, System.DateTime DateFilter, string PatientOID) {
            this.UserToken = UserToken;
            this.RequestStateWrapper = RequestStateWrapper;
            this.DateFilter = DateFilter;
            this.PatientOID = PatientOID;
        }
    }
}
