namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports {
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:hl7-org:v3", ConfigurationName="QueryLaboratoryTestReports_I")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface QueryLaboratoryTestReports_I {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestReports", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        QueryLaboratoryTestReportsResponse QueryLaboratoryTestReports(QueryLaboratoryTestReportsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestReports", ReplyAction="*")]
        System.Threading.Tasks.Task<QueryLaboratoryTestReportsResponse> QueryLaboratoryTestReportsAsync(QueryLaboratoryTestReportsRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestReportsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POCD_IN354001QC POCD_IN354001QC;
        
        public QueryLaboratoryTestReportsRequest() {
        }
        
        public QueryLaboratoryTestReportsRequest(POCD_IN354001QC POCD_IN354001QC) {
            this.POCD_IN354001QC = POCD_IN354001QC;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class QueryLaboratoryTestReportsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:hl7-org:v3", Order=0)]
        public POCD_IN354001QCResponse POCD_IN354001QCResponse;
        
        public QueryLaboratoryTestReportsResponse() {
        }
        
        public QueryLaboratoryTestReportsResponse(POCD_IN354001QCResponse POCD_IN354001QCResponse) {
            this.POCD_IN354001QCResponse = POCD_IN354001QCResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryLaboratoryTestReports_IClient : System.ServiceModel.ClientBase<QueryLaboratoryTestReports_I>, QueryLaboratoryTestReports_I {
        
        public QueryLaboratoryTestReports_IClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QueryLaboratoryTestReportsResponse QueryLaboratoryTestReports_I.QueryLaboratoryTestReports(QueryLaboratoryTestReportsRequest request) {
            return base.Channel.QueryLaboratoryTestReports(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QueryLaboratoryTestReportsResponse> QueryLaboratoryTestReports_I.QueryLaboratoryTestReportsAsync(QueryLaboratoryTestReportsRequest request) {
            return base.Channel.QueryLaboratoryTestReportsAsync(request);
        }
        
        public System.Threading.Tasks.Task<QueryLaboratoryTestReportsResponse> QueryLaboratoryTestReportsAsync(POCD_IN354001QC POCD_IN354001QC) {
            QueryLaboratoryTestReportsRequest inValue = new QueryLaboratoryTestReportsRequest();
            inValue.POCD_IN354001QC = POCD_IN354001QC;
            return ((QueryLaboratoryTestReports_I)(this)).QueryLaboratoryTestReportsAsync(inValue);
        }
    }
}
