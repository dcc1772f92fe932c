namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ResetUserAccountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool SendPasswordByEmail;
        
        public ResetUserAccountRequest() {
        }
        
        public ResetUserAccountRequest(UserToken UserToken, string Username, bool SendPasswordByEmail) {
            this.UserToken = UserToken;
            this.Username = Username;
            this.SendPasswordByEmail = SendPasswordByEmail;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddPharmacyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Pharmacy Pharmacy;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string MainPharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public eTimeZone PharmacyTimeZone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public ePMS PharmacyPMS;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool DemoPharmacy;
        
        public AddPharmacyRequest() {
        }
        
        public AddPharmacyRequest(UserToken UserToken, Pharmacy Pharmacy, string MainPharmacyContractNumber, eTimeZone PharmacyTimeZone, ePMS PharmacyPMS, bool DemoPharmacy) {
            this.UserToken = UserToken;
            this.Pharmacy = Pharmacy;
            this.MainPharmacyContractNumber = MainPharmacyContractNumber;
            this.PharmacyTimeZone = PharmacyTimeZone;
            this.PharmacyPMS = PharmacyPMS;
            this.DemoPharmacy = DemoPharmacy;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdatePharmacyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Pharmacy Pharmacy;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string MainPharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public eTimeZone PharmacyTimeZone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public ePMS PharmacyPMS;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool DemoPharmacy;
        
        public UpdatePharmacyRequest() {
        }
        
        public UpdatePharmacyRequest(UserToken UserToken, Pharmacy Pharmacy, string MainPharmacyContractNumber, eTimeZone PharmacyTimeZone, ePMS PharmacyPMS, bool DemoPharmacy) {
            this.UserToken = UserToken;
            this.Pharmacy = Pharmacy;
            this.MainPharmacyContractNumber = MainPharmacyContractNumber;
            this.PharmacyTimeZone = PharmacyTimeZone;
            this.PharmacyPMS = PharmacyPMS;
            this.DemoPharmacy = DemoPharmacy;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ActivatePharmacyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string PharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string ActivationKey;
        
        public ActivatePharmacyRequest() {
        }
        
        public ActivatePharmacyRequest(UserToken UserToken, string PharmacyContractNumber, string ActivationKey) {
            this.UserToken = UserToken;
            this.PharmacyContractNumber = PharmacyContractNumber;
            this.ActivationKey = ActivationKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserAccountsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public UserAccountsAssignmentStatus AssignmentStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public eGroup[] GroupId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string ParentUserName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public SearchElement[] SearchCriteria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public Paging Paging;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public UserAccountExtendedInfoCode UserAccountExtendedInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public OrderValues OrderValues;
        
        public GetUserAccountsRequest() {
        }
        
        public GetUserAccountsRequest(UserToken UserToken, UserAccountsAssignmentStatus AssignmentStatus, eGroup[] GroupId, string ParentUserName, SearchElement[] SearchCriteria, Paging Paging, UserAccountExtendedInfoCode UserAccountExtendedInfo, OrderValues OrderValues) {
            this.UserToken = UserToken;
            this.AssignmentStatus = AssignmentStatus;
            this.GroupId = GroupId;
            this.ParentUserName = ParentUserName;
            this.SearchCriteria = SearchCriteria;
            this.Paging = Paging;
            this.UserAccountExtendedInfo = UserAccountExtendedInfo;
            this.OrderValues = OrderValues;
        }
    }
}
