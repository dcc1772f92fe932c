/*
 * Builds a security context instance from a user context, pairing it with a Tenant created from
 * that same context.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Context
{
    public static class UserContextExtensions
    {
        public static ISecurityContextInstance CreateSecurityContextInstance(this IUserContext userContext)
        {
            return new SecurityContextInstance(new Tenant(userContext), userContext);
        }
    }
}
