namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRxReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public AddRxReplicationResponse() {
        }
        
        public AddRxReplicationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllRxReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        public DeleteAllRxReplicationRequest() {
        }
        
        public DeleteAllRxReplicationRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAllRxReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public DeleteAllRxReplicationResponse() {
        }
        
        public DeleteAllRxReplicationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRxReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string[] OIDs;
        
        public DeleteRxReplicationRequest() {
        }
        
        public DeleteRxReplicationRequest(UserToken UserToken, string[] OIDs) {
            this.UserToken = UserToken;
            this.OIDs = OIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRxReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public DeleteRxReplicationResponse() {
        }
        
        public DeleteRxReplicationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRxCountReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public GetRxCountReplicationRequest() {
        }
        
        public GetRxCountReplicationRequest(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRxCountReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public GetRxCountResults RxCountResults;
        
        public GetRxCountReplicationResponse() {
        }
        
        public GetRxCountReplicationResponse(UserToken UserToken, GetRxCountResults RxCountResults) {
            this.UserToken = UserToken;
            this.RxCountResults = RxCountResults;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRxListReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        public GetRxListReplicationRequest() {
        }
        
        public GetRxListReplicationRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRxListReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string[] OIDs;
        
        public GetRxListReplicationResponse() {
        }
        
        public GetRxListReplicationResponse(UserToken UserToken, string[] OIDs) {
            this.UserToken = UserToken;
            this.OIDs = OIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListRxReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        public ListRxReplicationRequest() {
        }
        
        public ListRxReplicationRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListRxReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public ListRxResults ListRxResults;
        
        public ListRxReplicationResponse() {
        }
        
        public ListRxReplicationResponse(UserToken UserToken, ListRxResults ListRxResults) {
            this.UserToken = UserToken;
            this.ListRxResults = ListRxResults;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRxReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public Prescriptions Prescriptions;
        
        public UpdateRxReplicationRequest() {
        }
        
        public UpdateRxReplicationRequest(UserToken UserToken, Prescriptions Prescriptions) {
            this.UserToken = UserToken;
            this.Prescriptions = Prescriptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRxReplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public UpdateRxReplicationResponse() {
        }
        
        public UpdateRxReplicationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
}
