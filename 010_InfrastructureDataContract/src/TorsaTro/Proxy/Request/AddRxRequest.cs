namespace Infrastructure.DataContract.TorsaTro.Proxy.Request {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddRxRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public RxNewRequest RxNewRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int RequestType;
        
        public AddRxRequest() {
        }
        
        public AddRxRequest(UserToken UserToken, string PatientOID, RxNewRequest RxNewRequest, int RequestType) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.RxNewRequest = RxNewRequest;
            this.RequestType = RequestType;
        }
    }
}
