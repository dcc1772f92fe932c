namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul {
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:hl7-org:v3", ConfigurationName="QueryLaboratoryTestResultsCumul_I")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface QueryLaboratoryTestResultsCumul_I {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestResultsCumul", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        QueryLaboratoryTestResultsCumulResponse QueryLaboratoryTestResultsCumul(QueryLaboratoryTestResultsCumulRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestResultsCumul", ReplyAction="*")]
        System.Threading.Tasks.Task<QueryLaboratoryTestResultsCumulResponse> QueryLaboratoryTestResultsCumulAsync(QueryLaboratoryTestResultsCumulRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestResultsCumulRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POLB_IN354000QC POLB_IN354000QC;
        
        public QueryLaboratoryTestResultsCumulRequest() {
        }
        
        public QueryLaboratoryTestResultsCumulRequest(POLB_IN354000QC POLB_IN354000QC) {
            this.POLB_IN354000QC = POLB_IN354000QC;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestResultsCumulResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POLB_IN354000QCResponse POLB_IN354000QCResponse;
        
        public QueryLaboratoryTestResultsCumulResponse() {
        }
        
        public QueryLaboratoryTestResultsCumulResponse(POLB_IN354000QCResponse POLB_IN354000QCResponse) {
            this.POLB_IN354000QCResponse = POLB_IN354000QCResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryLaboratoryTestResultsCumul_IClient : System.ServiceModel.ClientBase<QueryLaboratoryTestResultsCumul_I>, QueryLaboratoryTestResultsCumul_I {
        
        public QueryLaboratoryTestResultsCumul_IClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryLaboratoryTestResultsCumulResponse QueryLaboratoryTestResultsCumul_I.QueryLaboratoryTestResultsCumul(QueryLaboratoryTestResultsCumulRequest request) {
            return base.Channel.QueryLaboratoryTestResultsCumul(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QueryLaboratoryTestResultsCumulResponse> QueryLaboratoryTestResultsCumul_I.QueryLaboratoryTestResultsCumulAsync(QueryLaboratoryTestResultsCumulRequest request) {
            return base.Channel.QueryLaboratoryTestResultsCumulAsync(request);
        }
        
        public System.Threading.Tasks.Task<QueryLaboratoryTestResultsCumulResponse> QueryLaboratoryTestResultsCumulAsync(POLB_IN354000QC POLB_IN354000QC) {
            QueryLaboratoryTestResultsCumulRequest inValue = new QueryLaboratoryTestResultsCumulRequest();
            inValue.POLB_IN354000QC = POLB_IN354000QC;
            return ((QueryLaboratoryTestResultsCumul_I)(this)).QueryLaboratoryTestResultsCumulAsync(inValue);
        }
    }
}
