// Stand-in for the ASP.NET SignalR server (assembly Microsoft.AspNet.SignalR.Core), written from the
// callers in this project: the hub authorization attribute and the request types it is given. The
// SignalR host itself (the server's hub pipeline) is not part of this code and does not run here.
using System;
using System.Security.Principal;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    /// <summary>A request made to the SignalR host.</summary>
    public interface IRequest
    {
        /// <summary>The user the host signed in, if any.</summary>
        IPrincipal User { get; }

        INameValueCollection Headers { get; }
    }

    /// <summary>
    /// Lets only signed-in users connect to a hub and call its methods; subclasses put their own
    /// rules in place of these.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public class AuthorizeAttribute : Attribute
    {
        public virtual bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            return UserAuthorized(request.User);
        }

        public virtual bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod)
        {
            if (hubIncomingInvokerContext == null)
            {
                throw new ArgumentNullException("hubIncomingInvokerContext");
            }

            var request = hubIncomingInvokerContext.Hub != null && hubIncomingInvokerContext.Hub.Context != null
                ? hubIncomingInvokerContext.Hub.Context.Request
                : null;
            return request != null && UserAuthorized(request.User);
        }

        protected virtual bool UserAuthorized(IPrincipal user)
        {
            return user != null && user.Identity != null && user.Identity.IsAuthenticated;
        }
    }
}

namespace Microsoft.AspNet.SignalR.Hosting
{
    /// <summary>Request headers or query values, by name.</summary>
    public interface INameValueCollection
    {
        /// <summary>The value of <paramref name="key"/>, or null when absent.</summary>
        string this[string key] { get; }
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    /// <summary>Describes a hub.</summary>
    public class HubDescriptor
    {
    }

    /// <summary>The caller of a hub method and its request.</summary>
    public class HubCallerContext
    {
        public HubCallerContext(IRequest request)
        {
            Request = request;
        }

        public IRequest Request { get; private set; }
    }

    /// <summary>A hub, as its invokers see it.</summary>
    public interface IHub
    {
        HubCallerContext Context { get; set; }
    }

    /// <summary>A call of a hub method coming in.</summary>
    public interface IHubIncomingInvokerContext
    {
        IHub Hub { get; }
    }
}
