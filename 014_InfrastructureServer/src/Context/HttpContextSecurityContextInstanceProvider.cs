/*
 * Stores and reads the security context instance in the item bag of the current ASP.NET request,
 * keyed by the simple name of the SecurityContextInstance type, so it lives only as long as that
 * request.
 */
using System.Web;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.Context
{
    /// <summary>
    /// Provide security context instance based on http context
    /// </summary>
    public class HttpContextSecurityContextInstanceProvider : SecurityContextInstanceProvider
    {
        /// <copydoc cref="SecurityContextInstanceProvider.GetSecurityContextItem"/>
        public override ISecurityContextInstance GetSecurityContextItem()
        {
            // Outside a request HttpContext.Current is null, so null goes to the overload, which
            // then returns null.
            return GetSecurityContextItem(
                HttpContext.Current != null ? new HttpContextWrapper(HttpContext.Current) : null);
        }

        /// <summary>
        /// Return security instance from <paramref name="currentContext"/>
        /// </summary>
        public ISecurityContextInstance GetSecurityContextItem(HttpContextWrapper currentContext)
        {
            // The "as" cast gives null when no item is stored or it has another type.
            return currentContext != null
                ? currentContext.Items[typeof(SecurityContextInstance).Name] as SecurityContextInstance
                : null;
        }

        /// <copydoc cref="SecurityContextInstanceProvider.SetSecurityContextItem"/>
        public override void SetSecurityContextItem(ISecurityContextInstance securityContextInstance)
        {
            // Must run inside a request: HttpContext.Current is used here with no null check.
            HttpContext.Current.Items[typeof(SecurityContextInstance).Name] = securityContextInstance;
        }
    }
}
