using System;
using System.Net;
using Infrastructure.Common.Context;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Hubs;
using System.Net.Http.Headers;
using System.Linq;
using System.Security.Claims;

namespace Infrastructure.Server.SignalR
{
    /// <summary>
    ///     Flags a hub class as requiring authorization in order to be accessed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class AuthorizeSignalRAttribute : AuthorizeAttribute
    {
        /// <summary>
        ///     Returns true if the request is authorized to connect to the associated hub and false if ot.
        /// </summary>
        /// <param name="hubDescriptor">A descriptor for the hub to be authorized.</param>
        /// <param name="request">A request for determining authorization.</param>
        /// <returns>True if the request is authorized, false otherwise.</returns>
        public override bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request)
        {
            // Any exception in here denies the connection instead of letting it escape the hub
            // pipeline.
            try
            {
                // A user already signed in by the host is allowed in without any header check.
                if (request.User != null && request.User.Identity != null && request.User.Identity.IsAuthenticated)
                    return true;

                var authorizationHeader = GetAuthorizationHeader(request.Headers);

                if (string.IsNullOrEmpty(authorizationHeader))
                {
                    return false;
                }

                AuthenticationHeaderValue parsedAuthHeaders;
                if (!AuthenticationHeaderValue.TryParse(authorizationHeader, out parsedAuthHeaders))
                {
                    return false;
                }

                // A scheme with no credential part after it, such as "Bearer" on its own, is
                // denied.
                if (parsedAuthHeaders.Parameter == null)
                {                    
                    return false;
                }

                string jwtFromAuthHeader;
                System.IdentityModel.Tokens.SecurityToken token;

                var claims = SecurityTokenReader.GetClaimsIdentityFromAuthHeader(parsedAuthHeaders,
                                                                      out token,
                                                                      out jwtFromAuthHeader);
                // A header that yields no identities is denied.
                if (claims == null || claims.Any() == false)
                {
                    return false;
                }
                var principal = new ClaimsPrincipal(claims);

                // Access is granted only when the first identity in the principal is
                // authenticated.
                if (principal!=null && principal.Identity.IsAuthenticated)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This  method to get the authorization header from request
        /// </summary>
        /// <param name="requestHeaders"></param>
        /// <returns></returns>
        private static string GetAuthorizationHeader(INameValueCollection requestHeaders)
        {
            if (requestHeaders == null)
            {
                return null;
            }

            // The header is looked up under the enum name "Authorization".
            string authorizationHeader = requestHeaders[HttpRequestHeader.Authorization.ToString()];

            if (authorizationHeader == null)
            {
                return null;
            }

            // A blank or whitespace-only header is treated the same as a missing one.
            if (string.IsNullOrWhiteSpace(authorizationHeader))
            {
                return null;
            }

            return authorizationHeader;
        }
    }

    /// <summary>
    ///     Flags a method as requiring authorization in order to be invoked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public class AuthorizeSignalRMethodAttribute : AuthorizeAttribute
    {
        /// <summary>
        ///     Returns true if the request is authorized to invoke the given hub method and false if not.
        /// </summary>
        /// <param name="hubIncomingInvokerContext">A context for the Hub-method invocation to be authorized.</param>
        /// <param name="appliesToMethod">True if this instance is attributing the containing Hub class level, false otherwise.</param>
        /// <returns>True if the request is authorized, false otherwise.</returns>
        public override bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext
                                                              hubIncomingInvokerContext, bool appliesToMethod)
        {
            // This adds no rule of its own; the base attribute's checks decide the result.
            return base.AuthorizeHubMethodInvocation(hubIncomingInvokerContext, appliesToMethod);
        }
    }
}
