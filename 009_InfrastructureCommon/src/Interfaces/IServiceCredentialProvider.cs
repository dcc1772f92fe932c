/*
 * Contract that supplies a credential token and a compressed token string, and renews the token
 * with extra WS-Trust context items.
 */
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.ServiceModel.Description;

namespace Infrastructure.Common.Interfaces
{
    public interface IServiceCredentialProvider
    {
        CredentialToken GetCredentialToken();
        string GetCompressedToken();
        void Renew(IEnumerable<ContextItem> additionnalContextItems);
    }
}
