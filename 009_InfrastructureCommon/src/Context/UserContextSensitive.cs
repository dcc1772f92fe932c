/*
 * Tracks a session's state (active, locked or logged out) and notifies subscribers through
 * multi-thread events. State changes go through a lock that can be shared with other objects. Each
 * change raises the session event before the locked flag is refreshed. A separate event announces
 * that a user context was assigned.
 */
#region

using Infrastructure.Common.Event;
using Infrastructure.DataContract.Enum;

#endregion

namespace Infrastructure.Common.Context
{
    public class UserContextSensitive : IUserContextSensitive
    {
        private readonly MultiThreadEvent<SessionEventArgs> _onSessionEvent;
        private readonly MultiThreadEvent<SessionEventArgs> _onUserContextAssignedEvent;

        private readonly object _syncLock;
        private SessionState _sessionState;
        private bool _isLocked;

        public UserContextSensitive() : this(new object())
        {
        }

        /// <summary>
        /// Passing the same lock object to several instances serializes their state changes on it.
        /// </summary>
        public UserContextSensitive(object syncLock)
        {
            _syncLock = syncLock;
            _onSessionEvent = new MultiThreadEvent<SessionEventArgs>();
            _onUserContextAssignedEvent = new MultiThreadEvent<SessionEventArgs>();
        }

        public IMultiThreadEvent<SessionEventArgs> OnSessionEvent
        {
            get
            {
                return _onSessionEvent;
            }
        }

        public IMultiThreadEvent<SessionEventArgs> OnUserContextAssignedEvent
        {
            get
            {
                return _onUserContextAssignedEvent;
            }
        }

        public SessionState State
        {
            // Read without the lock, unlike IsLocking and IsLocked.
            get { return _sessionState; }
        }

        public bool IsActive
        {
            get { return State == SessionState.Active; }
        }

        public bool IsLocking
        {
            get
            {
                lock (_syncLock)
                {
                    return _sessionState == SessionState.Lock;
                }
            }
            // Changes the state directly, raising no event and leaving IsLocked unchanged until
            // the next state change.
            set
            {
                lock (_syncLock)
                {
                    _sessionState = value ? SessionState.Lock: SessionState.Active;
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                lock (_syncLock)
                {
                    return _isLocked;
                }
            }
        }

        public bool IsLogout
        {
            get { return State == SessionState.Logout; }
        }

        public bool IsSleep { get; set; }

        public void Lock()
        {
            ProcessState(SessionState.Lock);
        }

        public void Active()
        {
            ProcessState(SessionState.Active);
        }

        public void UserContextAssigned()
        {
            // Raised with the current state, without taking the lock.
            _onUserContextAssignedEvent.RaiseEvent(this, new SessionEventArgs(_sessionState));
        }

        public void Logout()
        {
            ProcessState(SessionState.Logout);
        }

        private void ProcessState(SessionState sessionState)
        {
            lock (_syncLock)
            {
                _sessionState = sessionState;
                // Handlers run while the lock is held, and IsLocked still reports the previous
                // state while they run; it is updated only afterwards, the nested lock in
                // IsLocking being re-entrant.
                _onSessionEvent.RaiseEvent(this, new SessionEventArgs(sessionState));
                _isLocked = IsLocking;
            }
        }
    }
}
