/*
 * Event data pairing a council community with a leader string.
 */
using System;
using Infrastructure.Server.Enums;

namespace Infrastructure.Server.Interface
{
    public class LeaderChangedEventArgs : EventArgs
    {
        public CouncilCommunity Community { get; set; }
        public string Leader { get; set; }
    }
}
