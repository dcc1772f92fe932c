/*
 * Opens a named system semaphore, or creates it with a full-control rule for the world SID when
 * none exists, then blocks until one slot is acquired before returning it. The static lock
 * serializes the open-or-create step among callers in this process.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace Infrastructure.Common.Helpers
{
    public static class SemaphoreHelper
    {
        static readonly object SemaphoreObject = new object();

        public static Semaphore CreateSemaphore(string semaphoreName, int numberOfConccurentAccess = 1)
        {
            // Names longer than 260 characters are rejected before any semaphore is opened.
            if (semaphoreName.Length > 260)
            {
                throw new ArgumentException("Semaphore name is too long then expected.");
            }

            Semaphore semaphore;
            // numberOfConccurentAccess takes effect only when the semaphore is created here; an
            // existing one keeps the limit it was created with.
            lock (SemaphoreObject)
            {
                // Check if semaphore exists
                if (!Semaphore.TryOpenExisting(semaphoreName, SemaphoreRights.FullControl, out semaphore))
                {
                    // Create new Semaphore
                    var securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    var securityResult = new SemaphoreSecurity();
                    securityResult.AddAccessRule(new SemaphoreAccessRule(securityIdentifier, SemaphoreRights.FullControl, AccessControlType.Allow));

                    // Starts with every slot free, up to the requested maximum.
                    semaphore = new Semaphore(numberOfConccurentAccess, numberOfConccurentAccess, semaphoreName, out bool createdNew, securityResult);
                }
            }

            // Waits in 500 ms rounds until a slot frees. The returned semaphore holds that slot
            // until the caller calls Release.
            while (!semaphore.WaitOne(500, false)) { }

            return semaphore;
        }
    }
}
