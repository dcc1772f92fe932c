/*
 * Exposes the third-party credential password-reset operation over the channel inherited from
 * CredentialChannel. It passes the inherited Channel's matching method and the request to the
 * inherited Execute, and returns that response unchanged. The constructor only forwards the
 * call-manager factory and the credential provider to the base, and EndPointAddress reads or
 * writes the inherited Endpoint's address.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal class ThirdPartyCredentialServiceClient : CredentialChannel<IThirdPartyCredentialServiceClientChannel>, IEndPointAddress, IThirdPartyCredentialService, IRequestResponseService
    {
        public ThirdPartyCredentialServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        public EndpointAddress EndPointAddress { get { return Endpoint.Address; } set { Endpoint.Address = value; } }

        public Response<TenantThirdPartyConfigurationResponseDataContract> ResetPasswordThirdPartyCredential(
            Request<TenantThirdPartyConfigurationDataContract> request)
        {
            // The response carries a TenantThirdPartyConfigurationResponseDataContract, which
            // ThirdPartyCredentialServiceSimpleClient unwraps for its callers.
            return Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<TenantThirdPartyConfigurationResponseDataContract>>(
                Channel.ResetPasswordThirdPartyCredential, request);
        }
    }
}
