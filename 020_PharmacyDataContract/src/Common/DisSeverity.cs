/*
 * Outcome levels for DIS exchanges, numbered 0 to 10. Accepted is the default, so an unset value
 * reads as accepted.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum DisSeverity
    {
        Accepted = 0,
        Refused = 1,
        CommunicationError = 2,
        ProcessingError = 3,
        Queued = 4,
        AcceptedWithIssues = 5,
        ManagedByQueue = 6,
        ProfileOutDated = 7,
        EliotError = 8,
        DisEvaluationNotCompleted = 9,
        Informative = 10
    }
}
