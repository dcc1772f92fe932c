namespace Syrafen.Shared.DSQ.Usagers.WebServices.FindCandidates {
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:hl7-org:v3", ConfigurationName="FindCandidates_I")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface FindCandidates_I {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:FindCandidates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindCandidatesResponse FindCandidates(FindCandidatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:FindCandidates", ReplyAction="*")]
        System.Threading.Tasks.Task<FindCandidatesResponse> FindCandidatesAsync(FindCandidatesRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindCandidatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public PRPA_IN101103CA PRPA_IN101103CA;
        
        public FindCandidatesRequest() {
        }
        
        public FindCandidatesRequest(PRPA_IN101103CA PRPA_IN101103CA) {
            this.PRPA_IN101103CA = PRPA_IN101103CA;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindCandidatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public PRPA_IN101104CA PRPA_IN101104CA;
        
        public FindCandidatesResponse() {
        }
        
        public FindCandidatesResponse(PRPA_IN101104CA PRPA_IN101104CA) {
            this.PRPA_IN101104CA = PRPA_IN101104CA;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FindCandidates_IClient : System.ServiceModel.ClientBase<FindCandidates_I>, FindCandidates_I {
        
        public FindCandidates_IClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindCandidatesResponse FindCandidates_I.FindCandidates(FindCandidatesRequest request) {
            return base.Channel.FindCandidates(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindCandidatesResponse> FindCandidates_I.FindCandidatesAsync(FindCandidatesRequest request) {
            return base.Channel.FindCandidatesAsync(request);
        }
        
        public PRPA_IN101104CA FindCandidates(PRPA_IN101103CA PRPA_IN101103CA) {
            FindCandidatesRequest inValue = new FindCandidatesRequest();
            inValue.PRPA_IN101103CA = PRPA_IN101103CA;
            FindCandidatesResponse retVal = ((FindCandidates_I)(this)).FindCandidates(inValue);
            return retVal.PRPA_IN101104CA;
        }
    }
}
