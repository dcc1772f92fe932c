/*
 * Says whether a lock was started by the user or by sleep, and carries the logout and lock
 * inactivity delays.
 */
namespace Infrastructure.Client.Security
{
    public class LockContext
    {
        public bool UserInitiated { get; set; }
        
        public bool SleepInitiated { get; set; }

        public int LogoutInactivityDelay { get; set; }

        public int LockInactivityDelay { get; set; }
    }
}
