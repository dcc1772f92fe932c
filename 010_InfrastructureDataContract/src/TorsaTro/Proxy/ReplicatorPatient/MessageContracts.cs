namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddPatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public Patient Patient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=2)]
        public User User;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=3)]
        public int EnrollmentType;
        
        public AddPatientRequest() {
        }
        
        public AddPatientRequest(UserToken UserToken, Patient Patient, User User, int EnrollmentType) {
            this.UserToken = UserToken;
            this.Patient = Patient;
            this.User = User;
            this.EnrollmentType = EnrollmentType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddPatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public AddPatientResponse() {
        }
        
        public AddPatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AuthorizePatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=2)]
        public string Password;
        
        public AuthorizePatientRequest() {
        }
        
        public AuthorizePatientRequest(UserToken UserToken, string PatientOID, string Password) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.Password = Password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AuthorizePatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public AuthorizePatientResponse() {
        }
        
        public AuthorizePatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=2)]
        public eUnsubscribeReason Reason;
        
        public DeletePatientRequest() {
        }
        
        public DeletePatientRequest(UserToken UserToken, string PatientOID, eUnsubscribeReason Reason) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.Reason = Reason;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeletePatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public DeletePatientResponse() {
        }
        
        public DeletePatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevokePatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        public RevokePatientRequest() {
        }
        
        public RevokePatientRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RevokePatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public RevokePatientResponse() {
        }
        
        public RevokePatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public Patient Patient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=2)]
        public string Password;
        
        public UpdatePatientRequest() {
        }
        
        public UpdatePatientRequest(UserToken UserToken, Patient Patient, string Password) {
            this.UserToken = UserToken;
            this.Patient = Patient;
            this.Password = Password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public UserToken UserToken;
        
        public UpdatePatientResponse() {
        }
        
        public UpdatePatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
}
