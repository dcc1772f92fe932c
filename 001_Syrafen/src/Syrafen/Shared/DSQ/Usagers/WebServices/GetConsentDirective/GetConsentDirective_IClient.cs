namespace Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective {
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:hl7-org:v3", ConfigurationName="GetConsentDirective_I")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface GetConsentDirective_I {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:GetConsentDirective", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetConsentDirectiveResponse GetConsentDirective(GetConsentDirectiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:GetConsentDirective", ReplyAction="*")]
        System.Threading.Tasks.Task<GetConsentDirectiveResponse> GetConsentDirectiveAsync(GetConsentDirectiveRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConsentDirectiveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public RCMR_IN010996CAQC_V01 RCMR_IN010996CAQC_V01;
        
        public GetConsentDirectiveRequest() {
        }
        
        public GetConsentDirectiveRequest(RCMR_IN010996CAQC_V01 RCMR_IN010996CAQC_V01) {
            this.RCMR_IN010996CAQC_V01 = RCMR_IN010996CAQC_V01;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConsentDirectiveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public RCMR_IN010997CAQC_V01 RCMR_IN010997CAQC_V01;
        
        public GetConsentDirectiveResponse() {
        }
        
        public GetConsentDirectiveResponse(RCMR_IN010997CAQC_V01 RCMR_IN010997CAQC_V01) {
            this.RCMR_IN010997CAQC_V01 = RCMR_IN010997CAQC_V01;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetConsentDirective_IClient : System.ServiceModel.ClientBase<GetConsentDirective_I>, GetConsentDirective_I {
        
        public GetConsentDirective_IClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConsentDirectiveResponse GetConsentDirective_I.GetConsentDirective(GetConsentDirectiveRequest request) {
            return base.Channel.GetConsentDirective(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetConsentDirectiveResponse> GetConsentDirective_I.GetConsentDirectiveAsync(GetConsentDirectiveRequest request) {
            return base.Channel.GetConsentDirectiveAsync(request);
        }
        
        public RCMR_IN010997CAQC_V01 GetConsentDirective(RCMR_IN010996CAQC_V01 RCMR_IN010996CAQC_V01) {
            GetConsentDirectiveRequest inValue = new GetConsentDirectiveRequest();
            inValue.RCMR_IN010996CAQC_V01 = RCMR_IN010996CAQC_V01;
            GetConsentDirectiveResponse retVal = ((GetConsentDirective_I)(this)).GetConsentDirective(inValue);
            return retVal.RCMR_IN010997CAQC_V01;
        }
    }
}
