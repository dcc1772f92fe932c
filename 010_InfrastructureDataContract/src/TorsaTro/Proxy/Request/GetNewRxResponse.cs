namespace Infrastructure.DataContract.TorsaTro.Proxy.Request {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNewRxResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long[] Requests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long[] UnsubscribeRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long[] RenewalAuthorizationRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long[] PaymentRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long[] IvrRequests;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public long[] PublicRequests;
        
        public GetNewRxResponse() {
        }
        
        public GetNewRxResponse(UserToken UserToken, long[] Requests, long[] UnsubscribeRequests, long[] RenewalAuthorizationRequests, long[] PaymentRequests, long[] IvrRequests, long[] PublicRequests) {
            this.UserToken = UserToken;
            this.Requests = Requests;
            this.UnsubscribeRequests = UnsubscribeRequests;
            this.RenewalAuthorizationRequests = RenewalAuthorizationRequests;
            this.PaymentRequests = PaymentRequests;
            this.IvrRequests = IvrRequests;
            this.PublicRequests = PublicRequests;
        }
    }
}
