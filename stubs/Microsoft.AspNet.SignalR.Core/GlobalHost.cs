// Stand-in for the ASP.NET SignalR server (assembly Microsoft.AspNet.SignalR.Core): the host's
// connection manager, as the server code uses it to send to the clients of a hub's group. The
// SignalR host (its transports and connections) does not run here: a hub context knows no
// connected client, so what is sent to a group reaches nobody.
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;

namespace Microsoft.AspNet.SignalR
{
    /// <summary>The host's shared objects.</summary>
    public static class GlobalHost
    {
        private static readonly IConnectionManager DefaultConnectionManager = new ConnectionManager();

        public static IConnectionManager ConnectionManager
        {
            get { return DefaultConnectionManager; }
        }
    }

    /// <summary>A hub, seen from outside a hub call: its clients and groups.</summary>
    public interface IHubContext
    {
        IHubConnectionContext<dynamic> Clients { get; }
    }

    /// <summary>Calls a client-side method on the connections it stands for.</summary>
    public interface IClientProxy
    {
        Task Invoke(string method, params object[] args);
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    /// <summary>The clients of a hub, by group.</summary>
    public interface IHubConnectionContext<T>
    {
        T Group(string groupName, params string[] excludeConnectionIds);
    }
}

namespace Microsoft.AspNet.SignalR.Infrastructure
{
    /// <summary>Gives the context of a hub by its name.</summary>
    public interface IConnectionManager
    {
        IHubContext GetHubContext(string hubName);
    }

    /// <summary>The connection manager of a host with no connections.</summary>
    internal sealed class ConnectionManager : IConnectionManager
    {
        public IHubContext GetHubContext(string hubName)
        {
            if (string.IsNullOrEmpty(hubName))
            {
                throw new ArgumentNullException("hubName");
            }

            return new HubContext();
        }

        private sealed class HubContext : IHubContext, IHubConnectionContext<object>
        {
            public IHubConnectionContext<dynamic> Clients
            {
                get { return this; }
            }

            public object Group(string groupName, params string[] excludeConnectionIds)
            {
                if (groupName == null)
                {
                    throw new ArgumentNullException("groupName");
                }

                return new GroupProxy();
            }
        }

        /// <summary>A group with no connected client: each call completes at once.</summary>
        private sealed class GroupProxy : IClientProxy
        {
            public Task Invoke(string method, params object[] args)
            {
                return Task.FromResult<object>(null);
            }
        }
    }
}
