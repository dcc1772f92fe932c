/*
 * Client proxy for a remote communication service contract, built on WCF's ClientBase. Each
 * operation comes in two layers. The explicit interface member forwards a request message object
 * to the underlying channel. The public wrapper copies its arguments into that request, calls the
 * interface member, and then copies the response fields back into the caller's ref and out
 * parameters. Every wrapper takes UserToken by ref and overwrites it with the token from the
 * response, so callers should pass the updated token into their next call. The Module property
 * tags this client as the Communication channel.
 */
namespace Infrastructure.DataContract.TorsaTro.Proxy.Communication {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin forwarding members instead of
    /// into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CommunicationSvcClient : System.ServiceModel.ClientBase<ICommunicationSvc>, ICommunicationSvc, ITorsaTroCommunicationChannel, ITorsaTroChannel {
        
        /// <summary>
        /// With no arguments, ClientBase looks in the application configuration for an endpoint for
        /// this contract; it throws if there is none or more than one.
        /// </summary>
        public CommunicationSvcClient() {
        }
        
        /// <summary>
        /// Selects a named endpoint element from configuration, using its binding and address as
        /// configured.
        /// </summary>
        public CommunicationSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the binding from the named configuration endpoint but replaces its address with the
        /// given URI string.
        /// </summary>
        public CommunicationSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommunicationSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely in code, so no configuration entry is needed.
        /// </summary>
        public CommunicationSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SendFaxResponse ICommunicationSvc.SendFax(SendFaxRequest request) {
            // base.Channel opens the channel on first use; communication errors and service faults
            // surface here as exceptions to the caller.
            return base.Channel.SendFax(request);
        }
        
        /// <summary>
        /// Sends a fax; the string result is the response's UpdateToken, while the created fax
        /// item's id comes back through FaxItemId.
        /// </summary>
        public string SendFax(ref UserToken UserToken, string FaxNumber, FileInfos FileInfos, string Subject, string Body, bool CustomFaxCoverPage, string PatientName, string PatientOID, string FromName, string ToName, out uint FaxItemId) {
            SendFaxRequest inValue = new SendFaxRequest();
            inValue.UserToken = UserToken;
            inValue.FaxNumber = FaxNumber;
            inValue.FileInfos = FileInfos;
            inValue.Subject = Subject;
            inValue.Body = Body;
            inValue.CustomFaxCoverPage = CustomFaxCoverPage;
            inValue.PatientName = PatientName;
            inValue.PatientOID = PatientOID;
            inValue.FromName = FromName;
            inValue.ToName = ToName;
            // The cast is required because the message-based SendFax is an explicit interface
            // implementation, which is only reachable through the interface type.
            SendFaxResponse retVal = ((ICommunicationSvc)(this)).SendFax(inValue);
            // The caller's token is replaced only after a successful call; if the call throws,
            // UserToken and FaxItemId are left unassigned from the response.
            UserToken = retVal.UserToken;
            FaxItemId = retVal.FaxItemId;
            return retVal.UpdateToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckDomainAvailabilityResponse ICommunicationSvc.CheckDomainAvailability(CheckDomainAvailabilityRequest request) {
            return base.Channel.CheckDomainAvailability(request);
        }
        
        /// <summary>
        /// Returns the response's IsAvailable flag and hands back the service's Suggestion string
        /// through the out parameter.
        /// </summary>
        public bool CheckDomainAvailability(ref UserToken UserToken, string Domain, out string Suggestion) {
            CheckDomainAvailabilityRequest inValue = new CheckDomainAvailabilityRequest();
            inValue.UserToken = UserToken;
            inValue.Domain = Domain;
            // Same pattern as SendFax: the call goes through the interface, and the token and out
            // values are then copied from the response.
            CheckDomainAvailabilityResponse retVal = ((ICommunicationSvc)(this)).CheckDomainAvailability(inValue);
            UserToken = retVal.UserToken;
            Suggestion = retVal.Suggestion;
            return retVal.IsAvailable;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SubscribeToMessagingResponse ICommunicationSvc.SubscribeToMessaging(SubscribeToMessagingRequest request) {
            return base.Channel.SubscribeToMessaging(request);
        }
        
        /// <summary>
        /// Returns the Mailbox from the response and passes its Certificate bytes out separately;
        /// Address and GABHealthProfesionnalOID go through as given.
        /// </summary>
        public Mailbox SubscribeToMessaging(ref UserToken UserToken, string Address, string GABHealthProfesionnalOID, out byte[] Certificate) {
            SubscribeToMessagingRequest inValue = new SubscribeToMessagingRequest();
            inValue.UserToken = UserToken;
            inValue.Address = Address;
            inValue.GABHealthProfesionnalOID = GABHealthProfesionnalOID;
            SubscribeToMessagingResponse retVal = ((ICommunicationSvc)(this)).SubscribeToMessaging(inValue);
            UserToken = retVal.UserToken;
            Certificate = retVal.Certificate;
            return retVal.Mailbox;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ModifyServiceSubscriptionResponse ICommunicationSvc.ModifyServiceSubscription(ModifyServiceSubscriptionRequest request) {
            return base.Channel.ModifyServiceSubscription(request);
        }
        
        /// <summary>
        /// No value is returned; apart from the exception path, the refreshed UserToken is the only
        /// result.
        /// </summary>
        public void ModifyServiceSubscription(ref UserToken UserToken, ServiceLicenses ListServiceLicenses) {
            ModifyServiceSubscriptionRequest inValue = new ModifyServiceSubscriptionRequest();
            inValue.UserToken = UserToken;
            inValue.ListServiceLicenses = ListServiceLicenses;
            ModifyServiceSubscriptionResponse retVal = ((ICommunicationSvc)(this)).ModifyServiceSubscription(inValue);
            UserToken = retVal.UserToken;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServiceSubscriptionResponse ICommunicationSvc.GetServiceSubscription(GetServiceSubscriptionRequest request) {
            return base.Channel.GetServiceSubscription(request);
        }
        
        /// <summary>
        /// Returns the license list from the response; it is the same ServiceLicenses type that
        /// ModifyServiceSubscription sends.
        /// </summary>
        public ServiceLicenses GetServiceSubscription(ref UserToken UserToken) {
            GetServiceSubscriptionRequest inValue = new GetServiceSubscriptionRequest();
            inValue.UserToken = UserToken;
            GetServiceSubscriptionResponse retVal = ((ICommunicationSvc)(this)).GetServiceSubscription(inValue);
            UserToken = retVal.UserToken;
            return retVal.ListServiceLicenses;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTrustAnchorResponse ICommunicationSvc.GetTrustAnchor(GetTrustAnchorRequest request) {
            return base.Channel.GetTrustAnchor(request);
        }
        
        /// <summary>
        /// Returns the TrustAnchor string held by the response to a GetTrustAnchor request.
        /// </summary>
        public string GetTrustAnchor(ref UserToken UserToken) {
            GetTrustAnchorRequest inValue = new GetTrustAnchorRequest();
            inValue.UserToken = UserToken;
            GetTrustAnchorResponse retVal = ((ICommunicationSvc)(this)).GetTrustAnchor(inValue);
            UserToken = retVal.UserToken;
            return retVal.TrustAnchor;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNextTrustAnchorResponse ICommunicationSvc.GetNextTrustAnchor(GetNextTrustAnchorRequest request) {
            return base.Channel.GetNextTrustAnchor(request);
        }
        
        /// <summary>
        /// Mirrors GetTrustAnchor but sends a GetNextTrustAnchor request; the result is read from
        /// the same-named TrustAnchor field.
        /// </summary>
        public string GetNextTrustAnchor(ref UserToken UserToken) {
            GetNextTrustAnchorRequest inValue = new GetNextTrustAnchorRequest();
            inValue.UserToken = UserToken;
            GetNextTrustAnchorResponse retVal = ((ICommunicationSvc)(this)).GetNextTrustAnchor(inValue);
            UserToken = retVal.UserToken;
            return retVal.TrustAnchor;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SignWithTrustAnchorResponse ICommunicationSvc.SignWithTrustAnchor(SignWithTrustAnchorRequest request) {
            return base.Channel.SignWithTrustAnchor(request);
        }
        
        /// <summary>
        /// TrustAnchor is both input and output: the value passed in is sent to the service, and
        /// the variable is then overwritten with the TrustAnchor from the response.
        /// </summary>
        public void SignWithTrustAnchor(ref UserToken UserToken, ref string TrustAnchor) {
            SignWithTrustAnchorRequest inValue = new SignWithTrustAnchorRequest();
            inValue.UserToken = UserToken;
            inValue.TrustAnchor = TrustAnchor;
            SignWithTrustAnchorResponse retVal = ((ICommunicationSvc)(this)).SignWithTrustAnchor(inValue);
            UserToken = retVal.UserToken;
            TrustAnchor = retVal.TrustAnchor;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateHealthProfessionalCertificateResponse ICommunicationSvc.CreateHealthProfessionalCertificate(CreateHealthProfessionalCertificateRequest request) {
            return base.Channel.CreateHealthProfessionalCertificate(request);
        }
        
        /// <summary>
        /// Sends the physician's name, license number, clinic OID and pass phrase, returns the
        /// Certificate bytes from the response, and reports their format through MimeType.
        /// </summary>
        public byte[] CreateHealthProfessionalCertificate(ref UserToken UserToken, string PhysicianFirstName, string PhysicianLastName, string PhysicianLicenseNumber, string ClinicOID, string PassPhrase, out string MimeType) {
            CreateHealthProfessionalCertificateRequest inValue = new CreateHealthProfessionalCertificateRequest();
            inValue.UserToken = UserToken;
            inValue.PhysicianFirstName = PhysicianFirstName;
            inValue.PhysicianLastName = PhysicianLastName;
            inValue.PhysicianLicenseNumber = PhysicianLicenseNumber;
            inValue.ClinicOID = ClinicOID;
            inValue.PassPhrase = PassPhrase;
            CreateHealthProfessionalCertificateResponse retVal = ((ICommunicationSvc)(this)).CreateHealthProfessionalCertificate(inValue);
            UserToken = retVal.UserToken;
            MimeType = retVal.MimeType;
            return retVal.Certificate;
        }
        
        /// <summary>
        /// Always reports TorsaTroModule.Communication, so code working through ITorsaTroChannel
        /// can tell which module this client serves.
        /// </summary>
        public Infrastructure.DataContract.Enum.TorsaTroModule Module {
            get {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Communication;
            }
        }
    }
}
