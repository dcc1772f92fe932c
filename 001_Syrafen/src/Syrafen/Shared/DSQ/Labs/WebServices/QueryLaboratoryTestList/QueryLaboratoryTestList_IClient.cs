namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POLB_IN354000QC POLB_IN354000QC;
        
        public QueryLaboratoryTestListRequest() {
        }
        
        public QueryLaboratoryTestListRequest(POLB_IN354000QC POLB_IN354000QC) {
            this.POLB_IN354000QC = POLB_IN354000QC;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POLB_IN354000QCResponse POLB_IN354000QCResponse;
        
        public QueryLaboratoryTestListResponse() {
        }
        
        public QueryLaboratoryTestListResponse(POLB_IN354000QCResponse POLB_IN354000QCResponse) {
            this.POLB_IN354000QCResponse = POLB_IN354000QCResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryLaboratoryTestList_IClient : System.ServiceModel.ClientBase<QueryLaboratoryTestList_I>, QueryLaboratoryTestList_I {
        
        public QueryLaboratoryTestList_IClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryLaboratoryTestListResponse QueryLaboratoryTestList_I.QueryLaboratoryTestList(QueryLaboratoryTestListRequest request) {
            return base.Channel.QueryLaboratoryTestList(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QueryLaboratoryTestListResponse> QueryLaboratoryTestList_I.QueryLaboratoryTestListAsync(QueryLaboratoryTestListRequest request) {
            return base.Channel.QueryLaboratoryTestListAsync(request);
        }
        
        public System.Threading.Tasks.Task<QueryLaboratoryTestListResponse> QueryLaboratoryTestListAsync(POLB_IN354000QC POLB_IN354000QC) {
            QueryLaboratoryTestListRequest inValue = new QueryLaboratoryTestListRequest();
            inValue.POLB_IN354000QC = POLB_IN354000QC;
            return ((QueryLaboratoryTestList_I)(this)).QueryLaboratoryTestListAsync(inValue);
        }
    }
}
