/*
 * Lists pre-authorized refill states as short values 0 to 8.
 */
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Ressource.Patient.Enum;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Qualified because the bare name would bind to this enum itself.
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PreAuthorizedRefillStatus))]
    public enum PreAuthorizedRefillStatus : short
    {
        Inactive,
        Enrolled,
        Declined,
        Paused,
        Stopped,
        PreQualified,
        Draft,
        EnrolledWithExpiredConsent,
        Synchronize
    }
}
