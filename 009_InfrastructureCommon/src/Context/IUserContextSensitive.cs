using Infrastructure.Common.Event;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Context
{
    /// <summary>
    /// Contract for a component that follows a user session. It exposes events for session changes
    /// and user-context assignment, state flags and a SessionState, plus methods that lock,
    /// activate, log out and signal assignment.
    /// </summary>
    public interface IUserContextSensitive
    {
        IMultiThreadEvent<SessionEventArgs> OnSessionEvent { get; }
        IMultiThreadEvent<SessionEventArgs> OnUserContextAssignedEvent { get; }
        bool IsLocking { get; set; }
        bool IsLocked { get; }
        bool IsActive { get; }
        bool IsLogout { get; }
        bool IsSleep { get; set; }

        SessionState State { get; }

        void Lock();

        void Active();

        void Logout();

        void UserContextAssigned();
    }
}
