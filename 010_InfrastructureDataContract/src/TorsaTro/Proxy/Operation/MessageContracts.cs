namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddAutomatedRefillRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public RxNewRequest RxNewRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public OperationalEvent OperationalEvent;
        
        public AddAutomatedRefillRequest() {
        }
        
        public AddAutomatedRefillRequest(UserToken UserToken, string PatientOID, RxNewRequest RxNewRequest, OperationalEvent OperationalEvent) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.RxNewRequest = RxNewRequest;
            this.OperationalEvent = OperationalEvent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddAutomatedRefillResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string RequestOid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public string OID;
        
        public AddAutomatedRefillResponse() {
        }
        
        public AddAutomatedRefillResponse(UserToken UserToken, string RequestOid, string OID) {
            this.UserToken = UserToken;
            this.RequestOid = RequestOid;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddPreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public AddPreAuthorizationResponse() {
        }
        
        public AddPreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OID;
        
        public AddRefillReminderResponse() {
        }
        
        public AddRefillReminderResponse(UserToken UserToken, string OID) {
            this.UserToken = UserToken;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeclinePreAuthorizationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationPatient PreAuthorizationPatient;
        
        public DeclinePreAuthorizationRequest() {
        }
        
        public DeclinePreAuthorizationRequest(UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient) {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeclinePreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public DeclinePreAuthorizationResponse() {
        }
        
        public DeclinePreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAutomatedRefillRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OID;
        
        public DeleteAutomatedRefillRequest() {
        }
        
        public DeleteAutomatedRefillRequest(UserToken UserToken, string OID) {
            this.UserToken = UserToken;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAutomatedRefillResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public DeleteAutomatedRefillResponse() {
        }
        
        public DeleteAutomatedRefillResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRefillReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OID;
        
        public DeleteRefillReminderRequest() {
        }
        
        public DeleteRefillReminderRequest(UserToken UserToken, string OID) {
            this.UserToken = UserToken;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public DeleteRefillReminderResponse() {
        }
        
        public DeleteRefillReminderResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAutomatedRefillByOIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OID;
        
        public GetAutomatedRefillByOIDRequest() {
        }
        
        public GetAutomatedRefillByOIDRequest(UserToken UserToken, string OID) {
            this.UserToken = UserToken;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAutomatedRefillByOIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public AutomatedRefill AutomatedRefill;
        
        public GetAutomatedRefillByOIDResponse() {
        }
        
        public GetAutomatedRefillByOIDResponse(UserToken UserToken, AutomatedRefill AutomatedRefill) {
            this.UserToken = UserToken;
            this.AutomatedRefill = AutomatedRefill;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAutomatedRefillsByPatientOIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public AutomatedRefills AutomatedRefills;
        
        public GetAutomatedRefillsByPatientOIDResponse() {
        }
        
        public GetAutomatedRefillsByPatientOIDResponse(UserToken UserToken, AutomatedRefills AutomatedRefills) {
            this.UserToken = UserToken;
            this.AutomatedRefills = AutomatedRefills;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAutomatedRefillsByPatientOidRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOid;
        
        public GetAutomatedRefillsByPatientOidRequest() {
        }
        
        public GetAutomatedRefillsByPatientOidRequest(UserToken UserToken, string PatientOid) {
            this.UserToken = UserToken;
            this.PatientOid = PatientOid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExpectedAutomatedRefillResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public AutomatedRefillCalendars AutomatedRefillCalendars;
        
        public GetExpectedAutomatedRefillResponse() {
        }
        
        public GetExpectedAutomatedRefillResponse(UserToken UserToken, AutomatedRefillCalendars AutomatedRefillCalendars) {
            this.UserToken = UserToken;
            this.AutomatedRefillCalendars = AutomatedRefillCalendars;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExpectedRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public RefillReminderCalendars RefillReminderCalendars;
        
        public GetExpectedRefillReminderResponse() {
        }
        
        public GetExpectedRefillReminderResponse(UserToken UserToken, RefillReminderCalendars RefillReminderCalendars) {
            this.UserToken = UserToken;
            this.RefillReminderCalendars = RefillReminderCalendars;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPatientRefillReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOID;
        
        public GetPatientRefillReminderRequest() {
        }
        
        public GetPatientRefillReminderRequest(UserToken UserToken, string PatientOID) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPatientRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PatientRefillReminder PatientRefillReminder;
        
        public GetPatientRefillReminderResponse() {
        }
        
        public GetPatientRefillReminderResponse(UserToken UserToken, PatientRefillReminder PatientRefillReminder) {
            this.UserToken = UserToken;
            this.PatientRefillReminder = PatientRefillReminder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRefillReminderByOIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OID;
        
        public GetRefillReminderByOIDRequest() {
        }
        
        public GetRefillReminderByOIDRequest(UserToken UserToken, string OID) {
            this.UserToken = UserToken;
            this.OID = OID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRefillReminderByOIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public RefillReminder RefillReminder;
        
        public GetRefillReminderByOIDResponse() {
        }
        
        public GetRefillReminderByOIDResponse(UserToken UserToken, RefillReminder RefillReminder) {
            this.UserToken = UserToken;
            this.RefillReminder = RefillReminder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRefillRemindersByPatientOIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOid;
        
        public GetRefillRemindersByPatientOIDRequest() {
        }
        
        public GetRefillRemindersByPatientOIDRequest(UserToken UserToken, string PatientOid) {
            this.UserToken = UserToken;
            this.PatientOid = PatientOid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetRefillRemindersByPatientOIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public RefillReminders RefillReminders;
        
        public GetRefillRemindersByPatientOIDResponse() {
        }
        
        public GetRefillRemindersByPatientOIDResponse(UserToken UserToken, RefillReminders RefillReminders) {
            this.UserToken = UserToken;
            this.RefillReminders = RefillReminders;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListPreAuthorizationRefillsCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public int Count;
        
        public ListPreAuthorizationRefillsCountResponse() {
        }
        
        public ListPreAuthorizationRefillsCountResponse(UserToken UserToken, int Count) {
            this.UserToken = UserToken;
            this.Count = Count;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListPreAuthorizationRefillsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationRefills PreAuthorizationRefills;
        
        public ListPreAuthorizationRefillsResponse() {
        }
        
        public ListPreAuthorizationRefillsResponse(UserToken UserToken, PreAuthorizationRefills PreAuthorizationRefills) {
            this.UserToken = UserToken;
            this.PreAuthorizationRefills = PreAuthorizationRefills;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PausePreAuthorizationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationPatient PreAuthorizationPatient;
        
        public PausePreAuthorizationRequest() {
        }
        
        public PausePreAuthorizationRequest(UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient) {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PausePreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public PausePreAuthorizationResponse() {
        }
        
        public PausePreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PostponePatientRefillReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public string PostponeKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public byte PostponeNbDays;
        
        public PostponePatientRefillReminderRequest() {
        }
        
        public PostponePatientRefillReminderRequest(string PostponeKey, byte PostponeNbDays) {
            this.PostponeKey = PostponeKey;
            this.PostponeNbDays = PostponeNbDays;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PostponePatientRefillReminderResponse {
        
        public PostponePatientRefillReminderResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResumePreAuthorizationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationPatient PreAuthorizationPatient;
        
        public ResumePreAuthorizationRequest() {
        }
        
        public ResumePreAuthorizationRequest(UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient) {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResumePreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public ResumePreAuthorizationResponse() {
        }
        
        public ResumePreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetPatientRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public SetPatientRefillReminderResponse() {
        }
        
        public SetPatientRefillReminderResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetPrescriptionRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public SetPrescriptionRefillReminderResponse() {
        }
        
        public SetPrescriptionRefillReminderResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StopPreAuthorizationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public PreAuthorizationPatient PreAuthorizationPatient;
        
        public StopPreAuthorizationRequest() {
        }
        
        public StopPreAuthorizationRequest(UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient) {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class StopPreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public StopPreAuthorizationResponse() {
        }
        
        public StopPreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateAutomatedRefillRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public RxNewRequest RxNewRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public OperationalEvent OperationalEvent;
        
        public UpdateAutomatedRefillRequest() {
        }
        
        public UpdateAutomatedRefillRequest(UserToken UserToken, string PatientOID, RxNewRequest RxNewRequest, OperationalEvent OperationalEvent) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.RxNewRequest = RxNewRequest;
            this.OperationalEvent = OperationalEvent;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateAutomatedRefillResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public UpdateAutomatedRefillResponse() {
        }
        
        public UpdateAutomatedRefillResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePreAuthorizationRefillsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public UpdatePreAuthorizationRefillsResponse() {
        }
        
        public UpdatePreAuthorizationRefillsResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePreAuthorizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public UpdatePreAuthorizationResponse() {
        }
        
        public UpdatePreAuthorizationResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateRefillReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public UserToken UserToken;
        
        public UpdateRefillReminderResponse() {
        }
        
        public UpdateRefillReminderResponse(UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
}
