using Infrastructure.Server.Enums;
using Infrastructure.Server.Interface;
using System;
using System.Collections.Generic;

namespace Infrastructure.Server.Cache
{
    /// <summary>
    /// Node council kept in the memory of this process, for servers that run without the
    /// distributed cache: every instance of the process shares the same leader per community,
    /// with the same expiration as the cache council.
    /// </summary>
    public class NodeCouncilMemory : INodeCouncil
    {
        private static readonly object LockLeaders = new object();
        private static readonly Dictionary<CouncilCommunity, Leadership> Leaders = new Dictionary<CouncilCommunity, Leadership>();

        public CouncilCommunity Community { get; set; }

        public event LeaderChangedEventHandler LeaderChangedHandler;

        protected virtual TimeSpan GetDefaultTimeout()
        {
            return TimeSpan.FromMinutes(5);
        }

        protected virtual string GetMachineName()
        {
            return Environment.MachineName;
        }

        public string WhoIsTheLeader()
        {
            lock (LockLeaders)
            {
                return GetCurrentLeadership()?.Leader;
            }
        }

        public bool RequestLeadership(out TimeSpan? expiration)
        {
            var machineName = GetMachineName();
            string newLeader = null;
            bool isLeader;

            lock (LockLeaders)
            {
                var leadership = GetCurrentLeadership();
                if (leadership == null)
                {
                    leadership = SetLeader(machineName);
                    newLeader = machineName;
                }
                else if (leadership.Leader == machineName)
                {
                    leadership.Expiration = DateTime.UtcNow + GetDefaultTimeout();
                }

                isLeader = leadership.Leader == machineName;
                expiration = leadership.Expiration - DateTime.UtcNow;
            }

            if (newLeader != null)
            {
                LeaderChangedHandler?.Invoke(this, new LeaderChangedEventArgs { Community = Community, Leader = newLeader });
            }

            return isLeader;
        }

        public bool KeepAlive()
        {
            var machineName = GetMachineName();
            lock (LockLeaders)
            {
                var leadership = GetCurrentLeadership();
                if (leadership != null && leadership.Leader == machineName)
                {
                    leadership.Expiration = DateTime.UtcNow + GetDefaultTimeout();
                    return true;
                }
            }

            return false;
        }

        public void ForceChangeLeadership(string leader)
        {
            lock (LockLeaders)
            {
                var leadership = GetCurrentLeadership();
                if (leadership != null && leadership.Leader == leader)
                {
                    return;
                }

                SetLeader(leader);
            }

            LeaderChangedHandler?.Invoke(this, new LeaderChangedEventArgs { Community = Community, Leader = leader });
        }

        /// <summary>
        /// The leadership of the community, or null when there is none or it has expired. Call
        /// under the lock.
        /// </summary>
        private Leadership GetCurrentLeadership()
        {
            Leadership leadership;
            if (Leaders.TryGetValue(Community, out leadership) && leadership.Expiration > DateTime.UtcNow)
            {
                return leadership;
            }

            Leaders.Remove(Community);
            return null;
        }

        private Leadership SetLeader(string leader)
        {
            var leadership = new Leadership { Leader = leader, Expiration = DateTime.UtcNow + GetDefaultTimeout() };
            Leaders[Community] = leadership;
            return leadership;
        }

        private class Leadership
        {
            public string Leader { get; set; }
            public DateTime Expiration { get; set; }
        }
    }
}
