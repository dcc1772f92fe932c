/*
 * Gives callers a plain ResetPasswordThirdPartyCredential that takes and returns bare data
 * contracts. It wraps the request for, and unwraps the response of, an
 * IThirdPartyCredentialService resolved from a Unity container. The call runs only while the
 * shared user context is active. It goes through ServiceRepair.AutoRepair and then
 * ServiceRepair.Execute, with the client field passed by reference so either may replace it.
 * ResetUserContext closes an opened client and resolves another one for later calls.
 */
using System.ServiceModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public class ThirdPartyCredentialServiceSimpleClient : IThirdPartyCredentialServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        private IThirdPartyCredentialService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public ThirdPartyCredentialServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                InitializeClient();
            }
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IThirdPartyCredentialService>();
        }

        public EndpointAddress EndPointAddress { get { return ((IEndPointAddress)_client).EndPointAddress; } set { ((IEndPointAddress)_client).EndPointAddress = value; } }

        public TenantThirdPartyConfigurationResponseDataContract ResetPasswordThirdPartyCredential(TenantThirdPartyConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                // An inactive user context yields null without contacting the service, so callers
                // must handle a null result.
                return null;
            }

            ServiceRepair<IThirdPartyCredentialService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IThirdPartyCredentialService>.Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<TenantThirdPartyConfigurationResponseDataContract>>(
                ref _client, _container, _client.ResetPasswordThirdPartyCredential, new Request<TenantThirdPartyConfigurationDataContract> { DataContract = request }, true);

            // IsActive is checked again after the call: if the context became inactive meanwhile,
            // the received DataContract is dropped and null is returned.
            return !_userContextSensitive.IsActive ? null : response.DataContract;
        }

        public void ResetUserContext()
        {
            // A client that is not in the Opened state is left in place and is not resolved again.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
