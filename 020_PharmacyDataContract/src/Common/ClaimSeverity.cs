/*
 * Claim outcomes and notification levels share one enum, numbered 0 to 12. Accepted, value 0, is
 * the default, so an unset severity reads as accepted.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum ClaimSeverity
    {
        Accepted = 0,
        AcceptedWithPriceAdjustment = 1,
        Refused = 2,
        CommunicationError = 3,
        IsAccumulateClaimsNotification = 4,
        /// <summary>
        /// Severity levels of a claim notification.
        /// </summary>
        Blocking = 5,
        Overridable = 6,
        RejectByCnam = 7,
        Warning = 8,
        CalculatedResponse = 9,
        Error = 10,
        Information = 11,
        Clear = 12
    }
}
