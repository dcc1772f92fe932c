namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddEmarPatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public EmarPatient Patient;
        
        public AddEmarPatientRequest() {
        }
        
        public AddEmarPatientRequest(UserToken UserToken, EmarPatient Patient) {
            this.UserToken = UserToken;
            this.Patient = Patient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddEmarPatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        public AddEmarPatientResponse() {
        }
        
        public AddEmarPatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddEmarPrescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=2)]
        public EmarPrescriptions Prescriptions;
        
        public AddEmarPrescriptionRequest() {
        }
        
        public AddEmarPrescriptionRequest(UserToken UserToken, string PatientOID, EmarPrescriptions Prescriptions) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.Prescriptions = Prescriptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddEmarPrescriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        public AddEmarPrescriptionResponse() {
        }
        
        public AddEmarPrescriptionResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmarPatientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public string PatientOID;
        
        public DeleteEmarPatientRequest() {
        }
        
        public DeleteEmarPatientRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmarPatientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        public DeleteEmarPatientResponse() {
        }
        
        public DeleteEmarPatientResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmarPrescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public string[] OIDs;
        
        public DeleteEmarPrescriptionRequest() {
        }
        
        public DeleteEmarPrescriptionRequest(UserToken UserToken, string[] OIDs) {
            this.UserToken = UserToken;
            this.OIDs = OIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteEmarPrescriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        public DeleteEmarPrescriptionResponse() {
        }
        
        public DeleteEmarPrescriptionResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEmarProfileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=2)]
        public System.DateTime RxDateFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=3)]
        public int ExtendedInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=4)]
        public Paging Paging;
        
        public GetEmarProfileRequest() {
        }
        
        public GetEmarProfileRequest(UserToken UserToken, string PatientOID, System.DateTime RxDateFilter, int ExtendedInfo, Paging Paging) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.RxDateFilter = RxDateFilter;
            this.ExtendedInfo = ExtendedInfo;
            this.Paging = Paging;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEmarProfileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=1)]
        public EmarPatient Patient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", Order=2)]
        public EmarPrescriptions Prescriptions;
        
        public GetEmarProfileResponse() {
        }
        
        public GetEmarProfileResponse(UserToken UserToken, EmarPatient Patient, EmarPrescriptions Prescriptions) {
            this.UserToken = UserToken;
            this.Patient = Patient;
            this.Prescriptions = Prescriptions;
        }
    }
}
