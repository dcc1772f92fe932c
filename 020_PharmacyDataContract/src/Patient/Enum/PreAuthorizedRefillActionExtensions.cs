/*
 * Maps a refill action to the status it leads to: Create gives Enrolled, Decline gives Declined,
 * Pause gives Paused, Stop gives Stopped and Draft gives Draft. The result is nullable because
 * some actions have no mapping.
 */
namespace Pharmacy.DataContract.Patient.Enum
{
    public static class PreAuthorizedRefillActionExtensions
    {
        public static PreAuthorizedRefillStatus? ToPreAuthorizedRefillStatus(this PreAuthorizedRefillAction preAuthorizedRefillAction)
        {
            switch (preAuthorizedRefillAction)
            {
                case PreAuthorizedRefillAction.Create:
                    return PreAuthorizedRefillStatus.Enrolled;

                case PreAuthorizedRefillAction.Decline:
                    return PreAuthorizedRefillStatus.Declined;

                case PreAuthorizedRefillAction.Pause:
                    return PreAuthorizedRefillStatus.Paused;

                case PreAuthorizedRefillAction.Stop:
                    return PreAuthorizedRefillStatus.Stopped;

                case PreAuthorizedRefillAction.Draft:
                    return PreAuthorizedRefillStatus.Draft;

                // Every other action gives null, so callers must handle the case where no status
                // applies.
                default:
                    return null;
            }
        }
    }
}
