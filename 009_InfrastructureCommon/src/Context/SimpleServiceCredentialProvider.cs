/*
 * Supplies credential data from an injected user context: GetCredentialToken wraps the context's
 * token in a new CredentialToken, and GetCompressedToken passes the compressed token through. Both
 * return null when no context was given.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Context
{
    public class SimpleServiceCredentialProvider : IServiceCredentialProvider
    {
        public SimpleServiceCredentialProvider(IUserContext userContext)
        {
            UserContext = userContext;
        }

        private IUserContext UserContext { get; set; }

        public CredentialToken GetCredentialToken()
        {
            // The result is null when either the context or its token is missing, so callers must
            // handle a null result.
            if (UserContext != null &&  UserContext.Token != null)
                return new CredentialToken() { Token = UserContext.Token };          

            return null;
        }

        public string GetCompressedToken()
        {
            if (UserContext != null)
                return UserContext.CompressedToken;

            return null;
        }

        public void Renew(IEnumerable<ContextItem> additionnalContextItems)
        {
            throw new NotImplementedException();
        }
    }
}
