/*
 * Result of a profile synchronization; ProfileNotSynchronized, value 0, is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum SyncSeverity
    {
        ProfileNotSynchronized = 0,
        ProfileSynchronized = 1
    }
}
