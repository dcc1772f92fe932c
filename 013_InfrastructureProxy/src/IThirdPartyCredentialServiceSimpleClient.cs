/*
 * Declares one synchronous operation that resets a third-party credential password from a tenant
 * configuration and returns a configuration response.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem;

namespace Infrastructure.Proxy
{
    public interface IThirdPartyCredentialServiceSimpleClient
    {
        TenantThirdPartyConfigurationResponseDataContract ResetPasswordThirdPartyCredential(TenantThirdPartyConfigurationDataContract request);
    }
}
