using System.Security.Claims;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Context
{
    /// <summary>
    /// Gives the tenant of the current caller, read from the claims of its identity.
    /// </summary>
    public class TenantProvider : ITenantProvider
    {
        private readonly IUserContextProvider _userContextProvider;

        public TenantProvider(IUserContextProvider userContextProvider)
        {
            _userContextProvider = userContextProvider;
        }

        public Tenant Tenant
        {
            get { return new Tenant(_userContextProvider.Identity as ClaimsIdentity); }
        }
    }
}
