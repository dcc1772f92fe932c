/*
 * Event arguments that carry a SessionState; IsInactive is true for both the Inactive and Warning
 * states, so handlers need no separate check for Warning.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Event
{
    public class SessionEventArgs : EventArgs
    {
        private readonly SessionState _sessionState;
        public SessionState State => this._sessionState;
        public bool IsInactive => this._sessionState == SessionState.Inactive || this._sessionState == SessionState.Warning;

        public SessionEventArgs(SessionState sessionState)
        {
            this._sessionState = sessionState;
        }
    }
}
