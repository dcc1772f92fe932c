/*
 * Coordinates leadership within a council community. Callers can query, request or force the
 * leader and keep leadership alive, and they receive leader-change events; a leadership request
 * may return a nullable expiration.
 */
using Infrastructure.Server.Enums;
using System;

namespace Infrastructure.Server.Interface
{
    public interface INodeCouncil
    {
        CouncilCommunity Community { get; set; }

        string WhoIsTheLeader();

        bool RequestLeadership(out TimeSpan? expiration);

        bool KeepAlive();

        void ForceChangeLeadership(string leader);

        event LeaderChangedEventHandler LeaderChangedHandler;
    }

    public delegate void LeaderChangedEventHandler(object sender, LeaderChangedEventArgs e);
}
