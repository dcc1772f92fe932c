using System;
using Infrastructure.Server.Cache;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Interface;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class NodeCouncilMemoryTests
    {
        /// <summary>A council member seen from the given node.</summary>
        private sealed class Node : NodeCouncilMemory
        {
            private readonly string _name;

            public Node(string name, CouncilCommunity community)
            {
                _name = name;
                Community = community;
            }

            protected override string GetMachineName()
            {
                return _name;
            }
        }

        [Fact]
        public void FirstNodeToAskIsElectedAndOthersAreRefused()
        {
            var first = new Node("node-a", CouncilCommunity.TorsaTroPooling);
            var second = new Node("node-b", CouncilCommunity.TorsaTroPooling);
            LeaderChangedEventArgs changed = null;
            first.LeaderChangedHandler += (s, e) => changed = e;

            TimeSpan? expiration;
            Assert.True(first.RequestLeadership(out expiration));
            Assert.True(expiration > TimeSpan.Zero);
            Assert.Equal("node-a", changed.Leader);
            Assert.Equal(CouncilCommunity.TorsaTroPooling, changed.Community);

            Assert.False(second.RequestLeadership(out expiration));
            Assert.False(second.KeepAlive());
            Assert.True(first.KeepAlive());
            Assert.Equal("node-a", second.WhoIsTheLeader());
        }

        [Fact]
        public void ForcedLeaderReplacesTheElectedOneInItsCommunityOnly()
        {
            var first = new Node("node-a", CouncilCommunity.TorsaTroWebSync);
            var other = new Node("node-a", CouncilCommunity.TorsaTroPatientSync);
            TimeSpan? expiration;
            first.RequestLeadership(out expiration);
            other.RequestLeadership(out expiration);

            first.ForceChangeLeadership("node-b");

            Assert.Equal("node-b", first.WhoIsTheLeader());
            Assert.False(first.RequestLeadership(out expiration));
            Assert.Equal("node-a", other.WhoIsTheLeader());
        }
    }
}
