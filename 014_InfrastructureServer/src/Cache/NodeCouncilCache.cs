using Infrastructure.Cache;
using Infrastructure.Cache.Redis;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Interface;
using System;
using System.Linq;

namespace Infrastructure.Server.Cache
{
    public class NodeCouncilCache : INodeCouncil
    {
        private readonly ICache _cache;
        public CouncilCommunity Community { get; set; }

        private static string NodeCouncilKeyName => "CYVIVEX:NodeCouncil:{0}";

        public NodeCouncilCache(ICache cache)
        {
            _cache = cache;
        }

        public event LeaderChangedEventHandler LeaderChangedHandler;

        protected virtual TimeSpan GetDefaultTimeout()
        {
            return TimeSpan.FromMinutes(5);
        }

        protected virtual int GetDefaultKeepAliveSecond()
        {
            return 60;
        }

        private string GetKey()
        {
            return GetKey(Community);
        }

        public static string GetKey(CouncilCommunity community)
        {
            return string.Format(NodeCouncilKeyName, community);
        }

        public string WhoIsTheLeader()
        {
            return _cache.GetKeyValue<string>(GetKey());
        }

        public bool RequestLeadership(out TimeSpan? expiration)
        {
            var key = GetKey();
            var machineName = GetMachineName();
            var leader = _cache.GetKeyValue<string>(key, out expiration);

            if (leader == null)
            {
                using (new CacheLock(_cache, key, 1000))
                {
                    leader = _cache.GetKeyValue<string>(key, out expiration);
                    if (leader == null)
                    {
                        expiration = GetDefaultTimeout();
                        _cache.AddKeyValue(key, machineName, expiration);
                        LeaderChangedHandler?.Invoke(this, new LeaderChangedEventArgs { Community = Community, Leader = machineName });

                        return true;
                    }
                }
            }
            else if (leader == machineName)
            {
                KeepAlive();
            }

            return leader == machineName;
        }

        public void ForceChangeLeadership(string leader)
        {
            var key = GetKey();

            var currentLeader = _cache.GetKeyValue<string>(key);
            if (currentLeader == null)
            {
                using (new CacheLock(_cache, key, 1000))
                {
                    currentLeader = _cache.GetKeyValue<string>(key);
                    if (currentLeader == null)
                    {
                        _cache.AddKeyValue(key, leader, GetDefaultTimeout());
                        LeaderChangedHandler?.Invoke(this, new LeaderChangedEventArgs { Community = Community, Leader = leader });

                        return;
                    }
                }
            }

            currentLeader = _cache.GetKeyValue<string>(key);
            if (currentLeader != null && currentLeader != leader)
            {
                using (new CacheLock(_cache, key, 1000))
                {
                    _cache.UpdateKeyValue(key, leader, GetDefaultTimeout());
                    LeaderChangedHandler?.Invoke(this, new LeaderChangedEventArgs { Community = Community, Leader = leader });
                }
            }
        }

        private bool IsLeader()
        {
            var key = GetKey();
            var machineName = GetMachineName();
            var leader = _cache.GetKeyValue<string>(key);

            return leader == machineName;
        }

        public bool KeepAlive()
        {
            if (IsLeader())
            {
                _cache.SetExpiration(GetKey(), GetDefaultTimeout());

                return true;
            }

            return false;
        }

        protected virtual string GetMachineName()
        {
            return $"{Environment.MachineName}-{GetLocalIpAddress()}";
        }

        public string GetLocalIpAddress()
        {
            var host = System.Net.Dns.GetHostAddresses(string.Empty).FirstOrDefault(c => c.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            if (host != null)
            {
                return host.ToString();
            }

            return "127.0.0.1";
        }
    }
}
