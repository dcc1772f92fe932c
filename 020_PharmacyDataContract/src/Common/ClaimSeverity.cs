using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Outcome of a claim; only Accepted is zero and the default.
    /// </summary>
    public enum ClaimSeverity
    {
        Accepted = 0,
        AcceptedWithPriceAdjustment = 1,
        Refused = 2,
        CommunicationError = 3,
        IsAccumulateClaimsNotification = 4
    }
}
