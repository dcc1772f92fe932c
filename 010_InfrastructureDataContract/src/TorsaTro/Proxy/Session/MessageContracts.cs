namespace Infrastructure.DataContract.TorsaTro.Proxy.Session {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddAccountAliasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public AddAccountAliasResponse() {
        }
        
        public AddAccountAliasResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangePasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string NewPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string OldPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool SendNotification;
        
        public ChangePasswordRequest() {
        }
        
        public ChangePasswordRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string NewPassword, string OldPassword, bool SendNotification) {
            this.UserToken = UserToken;
            this.NewPassword = NewPassword;
            this.OldPassword = OldPassword;
            this.SendNotification = SendNotification;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangePasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public ChangePasswordResponse() {
        }
        
        public ChangePasswordResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UniqueIdentifier;
        
        public ConfirmEmailRequest() {
        }
        
        public ConfirmEmailRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UniqueIdentifier) {
            this.UserToken = UserToken;
            this.UniqueIdentifier = UniqueIdentifier;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEmailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eConfirmEmailReturnCode ConfirmEmailCode;
        
        public ConfirmEmailResponse() {
        }
        
        public ConfirmEmailResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.eConfirmEmailReturnCode ConfirmEmailCode) {
            this.UserToken = UserToken;
            this.ConfirmEmailCode = ConfirmEmailCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmEnrollmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public ConfirmEnrollmentResponse() {
        }
        
        public ConfirmEnrollmentResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteAccountAliasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public DeleteAccountAliasResponse() {
        }
        
        public DeleteAccountAliasResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EmailValidRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Username;
        
        public EmailValidRequest() {
        }
        
        public EmailValidRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Username) {
            this.UserToken = UserToken;
            this.Username = Username;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EmailValidResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode Status;
        
        public EmailValidResponse() {
        }
        
        public EmailValidResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode Status) {
            this.UserToken = UserToken;
            this.Status = Status;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAccountAliasesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserName;
        
        public GetAccountAliasesRequest() {
        }
        
        public GetAccountAliasesRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName) {
            this.UserToken = UserToken;
            this.UserName = UserName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAccountAliasesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountAliases Aliases;
        
        public GetAccountAliasesResponse() {
        }
        
        public GetAccountAliasesResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountAliases Aliases) {
            this.UserToken = UserToken;
            this.Aliases = Aliases;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConfirmEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UniqueIdentifier;
        
        public GetConfirmEmailRequest() {
        }
        
        public GetConfirmEmailRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UniqueIdentifier) {
            this.UserToken = UserToken;
            this.UniqueIdentifier = UniqueIdentifier;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConfirmEmailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode Status;
        
        public GetConfirmEmailResponse() {
        }
        
        public GetConfirmEmailResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Email, Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode Status) {
            this.UserToken = UserToken;
            this.Email = Email;
            this.Status = Status;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConfirmMobilePhoneNumberRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserName;
        
        public GetConfirmMobilePhoneNumberRequest() {
        }
        
        public GetConfirmMobilePhoneNumberRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName) {
            this.UserToken = UserToken;
            this.UserName = UserName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCurrentAccountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public GetCurrentAccountRequest() {
        }
        
        public GetCurrentAccountRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCurrentAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.Account Account;
        
        public GetCurrentAccountResponse() {
        }
        
        public GetCurrentAccountResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.Account Account) {
            this.UserToken = UserToken;
            this.Account = Account;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPasswordReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.User User;
        
        public GetPasswordReminderRequest() {
        }
        
        public GetPasswordReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User) {
            this.User = User;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPasswordReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder PasswordReminder;
        
        public GetPasswordReminderResponse() {
        }
        
        public GetPasswordReminderResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder PasswordReminder) {
            this.PasswordReminder = PasswordReminder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPharmaciesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserName;
        
        public GetPharmaciesRequest() {
        }
        
        public GetPharmaciesRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName) {
            this.UserToken = UserToken;
            this.UserName = UserName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPharmaciesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.Pharmacies Pharmacies;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Default;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Main;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string LastService;
        
        public GetPharmaciesResponse() {
        }
        
        public GetPharmaciesResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.Pharmacies Pharmacies, string Default, string Main, string LastService) {
            this.UserToken = UserToken;
            this.Pharmacies = Pharmacies;
            this.Default = Default;
            this.Main = Main;
            this.LastService = LastService;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public GetUserRoleRequest() {
        }
        
        public GetUserRoleRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserRoleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eGroup GroupId;
        
        public GetUserRoleResponse() {
        }
        
        public GetUserRoleResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.eGroup GroupId) {
            this.UserToken = UserToken;
            this.GroupId = GroupId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IdentifyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Identity;
        
        public IdentifyResponse() {
        }
        
        public IdentifyResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Identity) {
            this.UserToken = UserToken;
            this.Identity = Identity;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListPreferencesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public ListPreferencesRequest() {
        }
        
        public ListPreferencesRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ListPreferencesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] AccountPreferences;
        
        public ListPreferencesResponse() {
        }
        
        public ListPreferencesResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] AccountPreferences) {
            this.UserToken = UserToken;
            this.AccountPreferences = AccountPreferences;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogOffRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public LogOffRequest() {
        }
        
        public LogOffRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogOffResponse {
        
        public LogOffResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.User User;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserInfo UserInfo;
        
        public LogOnRequest() {
        }
        
        public LogOnRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User, Infrastructure.DataContract.TorsaTro.Proxy.Session.UserInfo UserInfo) {
            this.User = User;
            this.UserInfo = UserInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogOnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public LogOnResponse() {
        }
        
        public LogOnResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogOnUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnDetail Detail;
        
        public LogOnUserResponse() {
        }
        
        public LogOnUserResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnDetail Detail) {
            this.UserToken = UserToken;
            this.Detail = Detail;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendAliasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Nullable<System.DateTime> BirthDate;
        
        public SendAliasRequest() {
        }
        
        public SendAliasRequest(string Email, System.Nullable<System.DateTime> BirthDate) {
            this.Email = Email;
            this.BirthDate = BirthDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendAliasResponse {
        
        public SendAliasResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendConfirmCommunicationMethodRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int CommunicationMethod;
        
        public SendConfirmCommunicationMethodRequest() {
        }
        
        public SendConfirmCommunicationMethodRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, int CommunicationMethod) {
            this.UserToken = UserToken;
            this.CommunicationMethod = CommunicationMethod;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendConfirmCommunicationMethodResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public SendConfirmCommunicationMethodResponse() {
        }
        
        public SendConfirmCommunicationMethodResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordRecovery Reminder;
        
        public SendPasswordRequest() {
        }
        
        public SendPasswordRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordRecovery Reminder) {
            this.Reminder = Reminder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendPasswordResponse {
        
        public SendPasswordResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetDefaultPharmacyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string PharmacyContractNumber;
        
        public SetDefaultPharmacyRequest() {
        }
        
        public SetDefaultPharmacyRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string PharmacyContractNumber) {
            this.UserToken = UserToken;
            this.PharmacyContractNumber = PharmacyContractNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetDefaultPharmacyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public SetDefaultPharmacyResponse() {
        }
        
        public SetDefaultPharmacyResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetLogonSourceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string SourceName;
        
        public SetLogonSourceRequest() {
        }
        
        public SetLogonSourceRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string SourceName) {
            this.UserToken = UserToken;
            this.SourceName = SourceName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetLogonSourceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public SetLogonSourceResponse() {
        }
        
        public SetLogonSourceResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UnsubscribeCommunicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public UnsubscribeCommunicationResponse() {
        }
        
        public UnsubscribeCommunicationResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UnsubscribeEmailCommunicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UnsubscribeKey;
        
        public UnsubscribeEmailCommunicationRequest() {
        }
        
        public UnsubscribeEmailCommunicationRequest(string UnsubscribeKey) {
            this.UnsubscribeKey = UnsubscribeKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UnsubscribeEmailCommunicationResponse {
        
        public UnsubscribeEmailCommunicationResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateAccountAliasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public UpdateAccountAliasResponse() {
        }
        
        public UpdateAccountAliasResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePasswordReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder PasswordReminder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference.eLanguagesSupported> Language;
        
        public UpdatePasswordReminderRequest() {
        }
        
        public UpdatePasswordReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder PasswordReminder, string Email, System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference.eLanguagesSupported> Language) {
            this.UserToken = UserToken;
            this.PasswordReminder = PasswordReminder;
            this.Email = Email;
            this.Language = Language;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePasswordReminderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public UpdatePasswordReminderResponse() {
        }
        
        public UpdatePasswordReminderResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePreferencesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] AccountPreferences;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool SendNotification;
        
        public UpdatePreferencesRequest() {
        }
        
        public UpdatePreferencesRequest(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] AccountPreferences, bool SendNotification) {
            this.UserToken = UserToken;
            this.AccountPreferences = AccountPreferences;
            this.SendNotification = SendNotification;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdatePreferencesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken;
        
        public UpdatePreferencesResponse() {
        }
        
        public UpdatePreferencesResponse(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            this.UserToken = UserToken;
        }
    }
}
