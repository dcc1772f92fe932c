#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment {
    
    
    /// <summary>
    /// Represents the client proxy for the IOnlineEnrollmentSvc service contract, hiding the implementation of service-oriented (Web Service) details.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OnlineEnrollmentSvcClient : System.ServiceModel.ClientBase<IOnlineEnrollmentSvc>, IOnlineEnrollmentSvc {
        
        /// <summary>
        /// Creates a new OnlineEnrollmentSvc proxy client using the endpoint from the System.ServiceModel.ClientBase`1 as the endpoint to invoke.
        /// </summary>
        public OnlineEnrollmentSvcClient() {
        }

        /// <summary>
        /// Creates a new OnlineEnrollmentSvc proxy client based on a specified endpoint configuration.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the client configuration to use.
        /// </param>
        public OnlineEnrollmentSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Creates a new OnlineEnrollmentSvc proxy client based on a specified remote endpoint address and a specified endpoint configuration.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the client configuration to use.
        /// </param>
        /// <param name="remoteAddress">
        /// The address of the service to invoke.
        /// </param>
        public OnlineEnrollmentSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Creates a new OnlineEnrollmentSvc proxy client using a specified endpoint configuration and a specified remote address to invoke.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the client configuration to use.
        /// </param>
        /// <param name="remoteAddress">
        /// The address of the service to invoke.
        /// </param>
        public OnlineEnrollmentSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Creates a new OnlineEnrollmentSvc proxy client using a specified address and binding to invoke.
        /// </summary>
        /// <param name="binding">
        /// The binding to use to invoke the service.
        /// </param>
        /// <param name="remoteAddress">
        /// The address of the service to invoke.
        /// </param>
        public OnlineEnrollmentSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CheckUsernameAvailabilityResponse Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc.CheckUsernameAvailability(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CheckUsernameAvailabilityRequest request) {
            return base.Channel.CheckUsernameAvailability(request);
        }
        
        public bool CheckUsernameAvailability(string UserName) {
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CheckUsernameAvailabilityRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CheckUsernameAvailabilityRequest();
            inValue.UserName = UserName;
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CheckUsernameAvailabilityResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc)(this)).CheckUsernameAvailability(inValue);
            return retVal.IsAvailable;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.ConfirmEnrollmentPharmacyResponse Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc.ConfirmEnrollmentPharmacy(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.ConfirmEnrollmentPharmacyRequest request) {
            return base.Channel.ConfirmEnrollmentPharmacy(request);
        }
        
        public string ConfirmEnrollmentPharmacy(string PharmacyContractNumber, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentPatient Patient) {
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.ConfirmEnrollmentPharmacyRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.ConfirmEnrollmentPharmacyRequest();
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.Patient = Patient;
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.ConfirmEnrollmentPharmacyResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc)(this)).ConfirmEnrollmentPharmacy(inValue);
            return retVal.PatientOID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CreateEnrollmentUserAccountResponse Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc.CreateUserAccount(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CreateEnrollmentUserAccountRequest request) {
            return base.Channel.CreateUserAccount(request);
        }
        
        public Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.UserToken CreateUserAccount(string PharmacyContractNumber, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentAccount Account, Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.EnrollmentChallenge Challenge) {
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CreateEnrollmentUserAccountRequest inValue = new Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CreateEnrollmentUserAccountRequest();
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.Account = Account;
            inValue.Challenge = Challenge;
            Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.CreateEnrollmentUserAccountResponse retVal = ((Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc)(this)).CreateUserAccount(inValue);
            return retVal.UserToken;
        }
    }
}
#pragma warning restore 1591
