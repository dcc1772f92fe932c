namespace Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckUsernameAvailabilityRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public string UserName;
        
        public CheckUsernameAvailabilityRequest() {
        }
        
        public CheckUsernameAvailabilityRequest(string UserName) {
            this.UserName = UserName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckUsernameAvailabilityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public bool IsAvailable;
        
        public CheckUsernameAvailabilityResponse() {
        }
        
        public CheckUsernameAvailabilityResponse(bool IsAvailable) {
            this.IsAvailable = IsAvailable;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEnrollmentPharmacyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public string PharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentPatient Patient;
        
        public ConfirmEnrollmentPharmacyRequest() {
        }
        
        public ConfirmEnrollmentPharmacyRequest(string PharmacyContractNumber, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentPatient Patient) {
            this.PharmacyContractNumber = PharmacyContractNumber;
            this.Patient = Patient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEnrollmentPharmacyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public string PatientOID;
        
        public ConfirmEnrollmentPharmacyResponse() {
        }
        
        public ConfirmEnrollmentPharmacyResponse(string PatientOID) {
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateEnrollmentUserAccountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public string PharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentAccount Account;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentChallenge Challenge;
        
        public CreateEnrollmentUserAccountRequest() {
        }
        
        public CreateEnrollmentUserAccountRequest(string PharmacyContractNumber, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentAccount Account, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentChallenge Challenge) {
            this.PharmacyContractNumber = PharmacyContractNumber;
            this.Account = Account;
            this.Challenge = Challenge;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateEnrollmentUserAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.UserToken UserToken;
        
        public CreateEnrollmentUserAccountResponse() {
        }
        
        public CreateEnrollmentUserAccountResponse(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
}
