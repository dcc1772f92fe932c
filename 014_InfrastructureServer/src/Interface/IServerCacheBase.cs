/*
 * Tracks server nodes. It registers, pings and unregisters the server, retires a node by its
 * endpoint, updates a node's status, and lists nodes with or without inactive ones.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Environment;
using Infrastructure.Server.Enums;

namespace Infrastructure.Server.Interface
{
    public interface IServerCacheBase
    {
        ServerNodeInformation RegisterServer();

        void UnRegisterServer();

        void PingServer();

        void RetireServerNode(string endpoint);

        void UpdateServerStatus(ServerNodeInformation serverNodeInformation);

        IEnumerable<ServerNodeInformation> GetListOfServers(bool includeInactive);

        string ServerEndpoint { get; }

        /// <summary>
        /// Return information for the current server.
        /// </summary>
        ServerNodeInformation GetLocalServer();
    }
}
