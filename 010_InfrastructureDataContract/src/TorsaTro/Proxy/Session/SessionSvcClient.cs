/*
 * Exposes the session service's operations over a WCF channel that ClientBase owns and builds from
 * the endpoint given to the constructor. Each public method copies its arguments into a new
 * request object. It then casts this to ISessionSvc so the call reaches the explicit member, which
 * passes the request to base.Channel. The method then copies response fields into its return value
 * and any ref or out arguments. Most operations take a UserToken by ref and overwrite it with the
 * response's token. A caller that keeps one token variable therefore carries the latest token into
 * the next call.
 */
namespace Infrastructure.DataContract.TorsaTro.Proxy.Session {
    
    
    /// <summary>
    /// Client for the session service. Every operation appears twice. One copy is an explicit
    /// ISessionSvc member that takes and returns the message wrapper. The other is a public method
    /// that builds the wrapper from plain parameters and unpacks the response. DebuggerStepThrough
    /// makes the debugger step over these bodies instead of into them. Besides the ISessionSvc
    /// operations, the only member declared here is Module, for ITorsaTroSessionChannel and
    /// ITorsaTroChannel.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SessionSvcClient : global::System.ServiceModel.ClientBase<global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc>, global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc, ITorsaTroSessionChannel, ITorsaTroChannel {
        
        /// <summary>
        /// Reads the endpoint from application configuration without naming it, so ClientBase looks
        /// for the endpoint declared for the ISessionSvc contract. This works only when the
        /// configuration lets it pick that endpoint without ambiguity.
        /// </summary>
        public SessionSvcClient() {
        }
        
        /// <summary>
        /// Selects a configured endpoint by its name, so the string must match the name of an
        /// endpoint entry in configuration. Binding, address and behaviors all come from that
        /// entry.
        /// </summary>
        public SessionSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Keeps the named endpoint's binding and behaviors from configuration but replaces its
        /// address with this URI string. This lets one configuration entry serve several servers.
        /// </summary>
        public SessionSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, except the address arrives as an EndpointAddress object.
        /// Such an object can carry identity and headers as well as the URI.
        /// </summary>
        public SessionSvcClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration entry: both the binding and the address are supplied by code, and
        /// the client uses exactly these two.
        /// </summary>
        public SessionSvcClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Explicit interface member, reachable only through an ISessionSvc reference.
        /// EditorBrowsable Advanced keeps it out of default IntelliSense lists. The public LogOn
        /// below reaches this member by casting this to ISessionSvc, and so does each other public
        /// wrapper with its own twin. These twins are the only place where a request leaves the
        /// client.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.LogOn(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnRequest request) {
            // base.Channel is the ISessionSvc proxy that ClientBase manages. The whole request
            // object goes out as the message, and the whole response object comes back unchanged.
            return base.Channel.LogOn(request);
        }
        
        /// <summary>
        /// Starts a session without needing an existing token. User and UserInfo are sent together,
        /// and the response's token is returned. The ref-token methods below take that returned
        /// token as their input.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken LogOn(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User, Infrastructure.DataContract.TorsaTro.Proxy.Session.UserInfo UserInfo) {
            // A new request object is built on every call, so no request instance is reused
            // between calls.
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnRequest();
            inValue.User = User;
            inValue.UserInfo = UserInfo;
            // The cast selects the explicit member above. Without it, LogOn(inValue) would only
            // see the public overloads, none of which takes a LogOnRequest, and the call would not
            // compile.
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).LogOn(inValue);
            // Only the UserToken field of the response is read and handed back.
            return retVal.UserToken;
        }
        
        /// <summary>
        /// Like every explicit member here, this one adds no checks of its own. A null or
        /// half-filled request goes to the channel exactly as built.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOffResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.LogOff(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOffRequest request) {
            return base.Channel.LogOff(request);
        }
        
        /// <summary>
        /// Ends the session for the given token. Unlike most operations here, the token is passed
        /// by value, so the caller's variable is never replaced and the method returns nothing.
        /// </summary>
        public void LogOff(Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOffRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOffRequest();
            inValue.UserToken = UserToken;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOffResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).LogOff(inValue);
        }
        
        /// <summary>
        /// Callers that hold the client as ISessionSvc come straight here and receive the full
        /// ChangePasswordResponse instead of the unpacked token.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ChangePasswordResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.ChangePassword(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ChangePasswordRequest request) {
            return base.Channel.ChangePassword(request);
        }
        
        /// <summary>
        /// The new password comes before the old one in the parameter list. Both are strings, so
        /// swapping them at a call site still compiles. SendNotification is copied into the request
        /// unchanged.
        /// </summary>
        public void ChangePassword(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string NewPassword, string OldPassword, bool SendNotification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ChangePasswordRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.ChangePasswordRequest();
            inValue.UserToken = UserToken;
            inValue.NewPassword = NewPassword;
            inValue.OldPassword = OldPassword;
            inValue.SendNotification = SendNotification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ChangePasswordResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).ChangePassword(inValue);
            // The caller's token is written only after the service call returns. If the call
            // throws, the caller's variable keeps its previous value. Example: the caller passes
            // T1 and the response carries T2, so the caller's variable holds T2 afterwards.
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ListPreferencesResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.ListPreferences(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ListPreferencesRequest request) {
            return base.Channel.ListPreferences(request);
        }
        
        /// <summary>
        /// Returns the AccountPreferences array exactly as the response holds it, with no copy
        /// made. If that field is null, the method returns null.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] ListPreferences(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ListPreferencesRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.ListPreferencesRequest();
            inValue.UserToken = UserToken;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ListPreferencesResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).ListPreferences(inValue);
            // The token is copied out before the array is returned, so the caller receives both
            // results from one response even though only the array is the return value.
            UserToken = retVal.UserToken;
            return retVal.AccountPreferences;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePreferencesResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.UpdatePreferences(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePreferencesRequest request) {
            return base.Channel.UpdatePreferences(request);
        }
        
        /// <summary>
        /// The caller's array reference is placed in the request as-is, so it is that array, and
        /// its current contents at call time, that gets serialized. Like the other ref-token
        /// methods, the token is replaced from the response.
        /// </summary>
        public void UpdatePreferences(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference[] AccountPreferences, bool SendNotification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePreferencesRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePreferencesRequest();
            inValue.UserToken = UserToken;
            inValue.AccountPreferences = AccountPreferences;
            inValue.SendNotification = SendNotification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePreferencesResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).UpdatePreferences(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEmailResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.ConfirmEmail(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEmailRequest request) {
            // Forwards the request untouched. UserToken and UniqueIdentifier are sent exactly as
            // the public ConfirmEmail below set them.
            return base.Channel.ConfirmEmail(request);
        }
        
        /// <summary>
        /// Sends the token and a UniqueIdentifier string. The method returns the response's
        /// ConfirmEmailCode as an eConfirmEmailReturnCode, after the caller's token has been
        /// replaced.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eConfirmEmailReturnCode ConfirmEmail(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UniqueIdentifier) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEmailRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEmailRequest();
            inValue.UserToken = UserToken;
            inValue.UniqueIdentifier = UniqueIdentifier;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEmailResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).ConfirmEmail(inValue);
            UserToken = retVal.UserToken;
            return retVal.ConfirmEmailCode;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmEmailResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetConfirmEmail(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmEmailRequest request) {
            return base.Channel.GetConfirmEmail(request);
        }
        
        /// <summary>
        /// Gives three results from one response: the email string as the return value, Status as
        /// an out value, and the refreshed token through the ref parameter.
        /// </summary>
        public string GetConfirmEmail(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UniqueIdentifier, out Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode Status) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmEmailRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmEmailRequest();
            inValue.UserToken = UserToken;
            inValue.UniqueIdentifier = UniqueIdentifier;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmEmailResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetConfirmEmail(inValue);
            UserToken = retVal.UserToken;
            // Status uses the same eEmailReturnCode type that EmailValid returns, so both methods'
            // codes can be compared with the same values.
            Status = retVal.Status;
            return retVal.Email;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.EmailValidResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.EmailValid(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.EmailValidRequest request) {
            return base.Channel.EmailValid(request);
        }
        
        /// <summary>
        /// Sends a Username alongside the token and returns the response's Status. The token is
        /// updated first, so it is already current when the status reaches the caller.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eEmailReturnCode EmailValid(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Username) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.EmailValidRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.EmailValidRequest();
            inValue.UserToken = UserToken;
            inValue.Username = Username;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.EmailValidResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).EmailValid(inValue);
            UserToken = retVal.UserToken;
            return retVal.Status;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendPasswordResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.SendPassword(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendPasswordRequest request) {
            // Reached only through the public SendPassword below, or directly by code that holds
            // an ISessionSvc reference.
            return base.Channel.SendPassword(request);
        }
        
        /// <summary>
        /// Needs no token: only the PasswordRecovery object is sent, and the method returns nothing
        /// to the caller.
        /// </summary>
        public void SendPassword(Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordRecovery Reminder) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendPasswordRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.SendPasswordRequest();
            inValue.Reminder = Reminder;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendPasswordResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).SendPassword(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPasswordReminderResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetPasswordReminder(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPasswordReminderRequest request) {
            return base.Channel.GetPasswordReminder(request);
        }
        
        /// <summary>
        /// Also works without a token: it sends a User and returns the response's PasswordReminder.
        /// That value has the type that UpdatePasswordReminder takes as its PasswordReminder
        /// argument.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder GetPasswordReminder(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPasswordReminderRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPasswordReminderRequest();
            inValue.User = User;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPasswordReminderResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetPasswordReminder(inValue);
            return retVal.PasswordReminder;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePasswordReminderResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.UpdatePasswordReminder(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePasswordReminderRequest request) {
            return base.Channel.UpdatePasswordReminder(request);
        }
        
        /// <summary>
        /// Language is a nullable AccountPreference.eLanguagesSupported. Null is copied into the
        /// request unchanged, just like a set value, so callers can leave the language unspecified.
        /// </summary>
        public void UpdatePasswordReminder(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.PasswordReminder PasswordReminder, string Email, System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountPreference.eLanguagesSupported> Language) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePasswordReminderRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePasswordReminderRequest();
            inValue.UserToken = UserToken;
            inValue.PasswordReminder = PasswordReminder;
            inValue.Email = Email;
            inValue.Language = Language;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdatePasswordReminderResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).UpdatePasswordReminder(inValue);
            // Only the token is taken from the response. The reminder, email and language that
            // were sent are not echoed back to the caller.
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetCurrentAccountResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetCurrentAccount(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetCurrentAccountRequest request) {
            return base.Channel.GetCurrentAccount(request);
        }
        
        /// <summary>
        /// Sends only the token and returns the response's Account. The caller's token is replaced
        /// from the same response before the account is returned.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.Account GetCurrentAccount(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetCurrentAccountRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetCurrentAccountRequest();
            inValue.UserToken = UserToken;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetCurrentAccountResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetCurrentAccount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Account;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPharmaciesResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetPharmacies(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPharmaciesRequest request) {
            // Returns the complete GetPharmaciesResponse. The public wrapper below unpacks it into
            // one return value and three out strings.
            return base.Channel.GetPharmacies(request);
        }
        
        /// <summary>
        /// Sends the token plus a UserName and gets five results from one response. The token comes
        /// back by ref, Default, Main and LastService come back as out strings, and Pharmacies is
        /// the return value.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.Pharmacies GetPharmacies(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName, out string Default, out string Main, out string LastService) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPharmaciesRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPharmaciesRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetPharmaciesResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetPharmacies(inValue);
            UserToken = retVal.UserToken;
            // C# requires every out parameter to be assigned before a normal return, so all three
            // are copied from the response here, even when their values are null.
            Default = retVal.Default;
            Main = retVal.Main;
            LastService = retVal.LastService;
            return retVal.Pharmacies;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetUserRoleResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetUserRole(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetUserRoleRequest request) {
            return base.Channel.GetUserRole(request);
        }
        
        /// <summary>
        /// Returns the response's GroupId as an eGroup, after the token has been refreshed through
        /// the ref parameter.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.eGroup GetUserRole(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetUserRoleRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetUserRoleRequest();
            inValue.UserToken = UserToken;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetUserRoleResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetUserRole(inValue);
            UserToken = retVal.UserToken;
            return retVal.GroupId;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetAccountAliasesResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetAccountAliases(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetAccountAliasesRequest request) {
            return base.Channel.GetAccountAliases(request);
        }
        
        /// <summary>
        /// Sends a UserName as well as the token, so the request names its user directly instead of
        /// relying only on the token. The method returns the response's Aliases.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.AccountAliases GetAccountAliases(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetAccountAliasesRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetAccountAliasesRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetAccountAliasesResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetAccountAliases(inValue);
            UserToken = retVal.UserToken;
            return retVal.Aliases;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.AddAccountAliasResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.AddAccountAlias(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.AddAccountAliasRequest request) {
            return base.Channel.AddAccountAlias(request);
        }
        
        /// <summary>
        /// The Alias comes first and the token second here, unlike most methods, where the token
        /// leads. Positional callers must follow this order.
        /// </summary>
        public void AddAccountAlias(string Alias, ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool SendNotification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.AddAccountAliasRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.AddAccountAliasRequest();
            inValue.Alias = Alias;
            inValue.UserToken = UserToken;
            inValue.SendNotification = SendNotification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.AddAccountAliasResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).AddAccountAlias(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.DeleteAccountAliasResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.DeleteAccountAlias(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.DeleteAccountAliasRequest request) {
            return base.Channel.DeleteAccountAlias(request);
        }
        
        /// <summary>
        /// Has the same three inputs and the same order as AddAccountAlias, and differs only in the
        /// request type it builds and the operation it reaches.
        /// </summary>
        public void DeleteAccountAlias(string Alias, ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool SendNotification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.DeleteAccountAliasRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.DeleteAccountAliasRequest();
            inValue.Alias = Alias;
            inValue.UserToken = UserToken;
            inValue.SendNotification = SendNotification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.DeleteAccountAliasResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).DeleteAccountAlias(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdateAccountAliasResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.UpdateAccountAlias(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdateAccountAliasRequest request) {
            return base.Channel.UpdateAccountAlias(request);
        }
        
        /// <summary>
        /// The token leads here, followed by the current Alias and its replacement NewAlias, both
        /// strings. Swapping the two aliases at a call site would still compile.
        /// </summary>
        public void UpdateAccountAlias(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string Alias, string NewAlias, bool SendNotification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdateAccountAliasRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdateAccountAliasRequest();
            inValue.UserToken = UserToken;
            inValue.Alias = Alias;
            inValue.NewAlias = NewAlias;
            inValue.SendNotification = SendNotification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UpdateAccountAliasResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).UpdateAccountAlias(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SetLogonSourceResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.SetLogonSource(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SetLogonSourceRequest request) {
            // Passes the request to the channel unchanged. The public SetLogonSource below is the
            // only caller in this class.
            return base.Channel.SetLogonSource(request);
        }
        
        /// <summary>
        /// Sends a SourceName string with the token. The only result is the replaced token.
        /// </summary>
        public void SetLogonSource(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string SourceName) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SetLogonSourceRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.SetLogonSourceRequest();
            inValue.UserToken = UserToken;
            inValue.SourceName = SourceName;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SetLogonSourceResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).SetLogonSource(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyIdentityResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.VerifyIdentity(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyIdentityRequest request) {
            // Code holding an ISessionSvc reference gets Valid, VerifyIdentityReason and UserToken
            // together in one response object here.
            return base.Channel.VerifyIdentity(request);
        }
        
        /// <summary>
        /// Returns the response's Valid flag, gives VerifyIdentityReason as an out value, and
        /// refreshes the token by ref. All three come from the same response.
        /// </summary>
        public bool VerifyIdentity(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName, Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyUserInputs Verifications, out Infrastructure.DataContract.TorsaTro.Proxy.Session.eVerifyIdentityReason VerifyIdentityReason) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyIdentityRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyIdentityRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            inValue.Verifications = Verifications;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.VerifyIdentityResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).VerifyIdentity(inValue);
            UserToken = retVal.UserToken;
            VerifyIdentityReason = retVal.VerifyIdentityReason;
            return retVal.Valid;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmMobilePhoneNumberResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.GetConfirmMobilePhoneNumber(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmMobilePhoneNumberRequest request) {
            return base.Channel.GetConfirmMobilePhoneNumber(request);
        }
        
        /// <summary>
        /// MobileConfirmationStatus comes back as a plain int, not an enum, so callers compare raw
        /// numbers. The phone number string is the return value.
        /// </summary>
        public string GetConfirmMobilePhoneNumber(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string UserName, out int MobileConfirmationStatus) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmMobilePhoneNumberRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmMobilePhoneNumberRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.GetConfirmMobilePhoneNumberResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).GetConfirmMobilePhoneNumber(inValue);
            UserToken = retVal.UserToken;
            MobileConfirmationStatus = retVal.MobileConfirmationStatus;
            return retVal.MobilePhoneNumber;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentifyResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.Identify(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentifyRequest request) {
            return base.Channel.Identify(request);
        }
        
        /// <summary>
        /// Sends an IdentificationType and an Identification object with the token, and returns the
        /// response's Identity string.
        /// </summary>
        public string Identify(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentificationType IdentificationType, Infrastructure.DataContract.TorsaTro.Proxy.Session.Identification Identification) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentifyRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentifyRequest();
            inValue.UserToken = UserToken;
            inValue.IdentificationType = IdentificationType;
            inValue.Identification = Identification;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.IdentifyResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).Identify(inValue);
            UserToken = retVal.UserToken;
            return retVal.Identity;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeCommunicationResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.UnsubscribeCommunication(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeCommunicationRequest request) {
            return base.Channel.UnsubscribeCommunication(request);
        }
        
        /// <summary>
        /// The email and mobile phone flags go into the request independently, so one, both or
        /// neither can be set in a single call.
        /// </summary>
        public void UnsubscribeCommunication(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, bool UnsubscribeEmailCommunication, bool UnsubscribeMobilePhoneCommunication) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeCommunicationRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeCommunicationRequest();
            inValue.UserToken = UserToken;
            inValue.UnsubscribeEmailCommunication = UnsubscribeEmailCommunication;
            inValue.UnsubscribeMobilePhoneCommunication = UnsubscribeMobilePhoneCommunication;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeCommunicationResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).UnsubscribeCommunication(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnUserResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.LogOnUser(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnUserRequest request) {
            // Forwards the LogOnUser request as-is. This operation and LogOn are the two here that
            // produce a token without taking one.
            return base.Channel.LogOnUser(request);
        }
        
        /// <summary>
        /// A second way to log on: it sends User, the int ExtendedInfo and the EncryptedKey string
        /// exactly as given. It returns the new token and gives a LogOnDetail as an out value.
        /// </summary>
        public Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken LogOnUser(Infrastructure.DataContract.TorsaTro.Proxy.Session.User User, int ExtendedInfo, string EncryptedKey, out Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnDetail Detail) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnUserRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnUserRequest();
            inValue.User = User;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.EncryptedKey = EncryptedKey;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.LogOnUserResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).LogOnUser(inValue);
            // Detail is assigned before the return, as out rules require. The token is only
            // returned, never written to a parameter.
            Detail = retVal.Detail;
            return retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEnrollmentResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.ConfirmEnrollment(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEnrollmentRequest request) {
            return base.Channel.ConfirmEnrollment(request);
        }
        
        /// <summary>
        /// Sends SecondFactor as a string and SecondFactorType as a raw int, plus an Alias, with
        /// the token. The only result is the replaced token.
        /// </summary>
        public void ConfirmEnrollment(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string SecondFactor, int SecondFactorType, string Alias) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEnrollmentRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEnrollmentRequest();
            inValue.UserToken = UserToken;
            inValue.SecondFactor = SecondFactor;
            inValue.SecondFactorType = SecondFactorType;
            inValue.Alias = Alias;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.ConfirmEnrollmentResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).ConfirmEnrollment(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeEmailCommunicationResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.UnsubscribeEmailCommunication(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeEmailCommunicationRequest request) {
            return base.Channel.UnsubscribeEmailCommunication(request);
        }
        
        /// <summary>
        /// Works without a token: only the UnsubscribeKey string is sent, and the method returns
        /// nothing.
        /// </summary>
        public void UnsubscribeEmailCommunication(string UnsubscribeKey) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeEmailCommunicationRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeEmailCommunicationRequest();
            inValue.UnsubscribeKey = UnsubscribeKey;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.UnsubscribeEmailCommunicationResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).UnsubscribeEmailCommunication(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SetDefaultPharmacyResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.SetDefaultPharmacy(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SetDefaultPharmacyRequest request) {
            return base.Channel.SetDefaultPharmacy(request);
        }
        
        /// <summary>
        /// Sends the pharmacy's contract number as a string with the token. Only the refreshed
        /// token comes back.
        /// </summary>
        public void SetDefaultPharmacy(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, string PharmacyContractNumber) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SetDefaultPharmacyRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.SetDefaultPharmacyRequest();
            inValue.UserToken = UserToken;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SetDefaultPharmacyResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).SetDefaultPharmacy(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendAliasResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.SendAlias(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendAliasRequest request) {
            return base.Channel.SendAlias(request);
        }
        
        /// <summary>
        /// Needs no token. BirthDate is a nullable DateTime, so null is a legal value, and it is
        /// copied into the request unchanged.
        /// </summary>
        public void SendAlias(string Email, System.Nullable<System.DateTime> BirthDate) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendAliasRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.SendAliasRequest();
            inValue.Email = Email;
            inValue.BirthDate = BirthDate;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendAliasResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).SendAlias(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendConfirmCommunicationMethodResponse global::Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc.SendConfirmCommunicationMethod(global::Infrastructure.DataContract.TorsaTro.Proxy.Session.SendConfirmCommunicationMethodRequest request) {
            // This is the last explicit member; like the others it simply hands the request to
            // base.Channel and returns the response it gets back.
            return base.Channel.SendConfirmCommunicationMethod(request);
        }
        
        /// <summary>
        /// CommunicationMethod is a plain int, not an enum. It is sent with the token, and only the
        /// refreshed token comes back.
        /// </summary>
        public void SendConfirmCommunicationMethod(ref Infrastructure.DataContract.TorsaTro.Proxy.Session.UserToken UserToken, int CommunicationMethod) {
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendConfirmCommunicationMethodRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.Session.SendConfirmCommunicationMethodRequest();
            inValue.UserToken = UserToken;
            inValue.CommunicationMethod = CommunicationMethod;
            Infrastructure.DataContract.TorsaTro.Proxy.Session.SendConfirmCommunicationMethodResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc)(this)).SendConfirmCommunicationMethod(inValue);
            UserToken = retVal.UserToken;
        }
        
        /// <summary>
        /// Constant for this client: always TorsaTroModule.Session, whatever endpoint it is
        /// connected to.
        /// </summary>
        public Infrastructure.DataContract.Enum.TorsaTroModule Module {
            // Returns a constant without touching base.Channel, so reading Module never opens the
            // channel and works whatever state the client is in.
            get {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Session;
            }
        }
    }
}
