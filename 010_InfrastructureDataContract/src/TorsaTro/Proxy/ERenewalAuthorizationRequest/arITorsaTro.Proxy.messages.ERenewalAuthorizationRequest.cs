namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AcceptConsentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10", Order=1)]
        public string ConsentOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10", Order=2)]
        public string RequestOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10", Order=3)]
        public string Comments;

        public AcceptConsentRequest() {
        }
        
        public AcceptConsentRequest(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.UserToken UserToken, string ConsentOID, string RequestOID, string Comments) {
            this.UserToken = UserToken;
            this.ConsentOID = ConsentOID;
            this.RequestOID = RequestOID;
            this.Comments = Comments;
        }
    }
}
