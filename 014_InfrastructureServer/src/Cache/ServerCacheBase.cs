using System;
using System.Collections.Generic;
using System.Configuration;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using System.Linq;
using Infrastructure.Cache;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Environment;
using Infrastructure.Server.Configuration;
using Infrastructure.Server.Resources;
using System.Net;

namespace Infrastructure.Server.Cache
{
    public abstract class ServerCacheBase
    {
        private readonly ICache _cache;
        protected abstract string ServerRecord { get; }
        protected abstract string ServerHostList { get; }
        protected abstract string ServerActiveHostList { get; }
        public abstract string ServerEndpoint { get; }

        public ServerCacheBase(ICache cache)
        {
            _cache = cache;
        }

        public ServerNodeInformation RegisterServer()
        {
            var key = GetKey(ServerEndpoint);
            AddOrUpdateItemToList(ServerHostList, key);
            AddOrUpdateItemToList(ServerActiveHostList, key);

            var server = GetLocalServer();

            if (ConfigurationHelper.GetConfiguration<bool>(ConfigurationProperty.AutomaticWorkflowCleanupActivation))
            {
                _cache.AddKeyValue(key, server, TimeSpan.FromMinutes(1));
            } else
            {
                _cache.AddKeyValue(key, server);
            }

            return server;
        }

        public ServerNodeInformation GetLocalServer()
        {
            return new ServerNodeInformation()
            {
                ServerName = Dns.GetHostName(),
                ServerEndpoint = ServerEndpoint,
                ServerStatus = ServerStatus.Active
            };
        }

        public void UnRegisterServer()
        {
            InternalRemoveWorkflowServer(ServerEndpoint);
        }

        public void RetireServerNode(string endpoint)
        {
            InternalRemoveWorkflowServer(endpoint);
        }

        public void PingServer()
        {
            var key = GetKey(ServerEndpoint);
            var server = _cache.GetKeyValue<ServerNodeInformation>(key);
            if (server != null)
            {
                _cache.SetExpiration(key, TimeSpan.FromMinutes(1));

            } else
            {
                RegisterServer();
            }
        }

        private void InternalRemoveWorkflowServer(string workflowServerEndpoint)
        {
            var key = GetKey(workflowServerEndpoint);
            _cache.RemoveKeyListValues(ServerActiveHostList, new[] { key });
            _cache.RemoveKeyListValues(ServerHostList, new[] { key });
            _cache.DeleteKeyValue(key);
        }

        public void UpdateServerStatus(ServerNodeInformation serverNodeInformation)
        {
            if (serverNodeInformation == null || serverNodeInformation.ServerEndpoint == null)
            {
                return;
            }

            var key = GetKey(serverNodeInformation.ServerEndpoint);
            var server = _cache.GetKeyValue<ServerNodeInformation>(key);
            server.ServerStatus = serverNodeInformation.ServerStatus;
            _cache.UpdateKeyValue(key, server);

            switch (serverNodeInformation.ServerStatus)
            {
                case ServerStatus.Active:
                    AddOrUpdateItemToList(ServerActiveHostList, key);
                    break;

                case ServerStatus.Suspended:
                    _cache.RemoveKeyListValues(ServerActiveHostList, new[] { key });
                    break;
            }
        }

        public IEnumerable<ServerNodeInformation> GetListOfServers(bool includeInactive)
        {
            var result = new List<ServerNodeInformation>();
            foreach (var serverNode in includeInactive ? _cache.GetKeyListValues(ServerHostList).ToList() : _cache.GetKeyListValues(ServerActiveHostList).ToList())
            {
                var serverInformation = _cache.GetKeyValue<ServerNodeInformation>(serverNode);
                if (serverInformation != null)
                {
                    result.Add(serverInformation);
                }
                else
                {
                    // cleanup old server node registery
                    RetireServerNode(serverNode);
                }
            }

            return result;
        }

        public static string GetLocalIpAddress()
        {
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["HostAddress"]))
            {
                return ConfigurationManager.AppSettings["HostAddress"];
            }

            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            return "127.0.0.1";
        }

        private string GetKey(string host)
        {
            return string.Format(ServerRecord, "Host", host);
        }

        private void AddOrUpdateItemToList(string listName, string itemValue)
        {
            var list = _cache.GetKeyListValues(listName);
            if (list == null || list.ToList().IndexOf(itemValue) < 0)
            {
                _cache.AddKeyListValues(listName, new string[] { itemValue }, null);
            }
        }
    }
}
