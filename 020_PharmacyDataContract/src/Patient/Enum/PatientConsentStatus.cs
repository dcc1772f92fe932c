/*
 * Lists patient consent states as short values; Undefined, at 0, is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(PatientConsentStatusRes))]
    public enum PatientConsentStatus : short
    {
        Undefined,
        Active,
        Stop,
        ContCondNotChanged,
        ContCondChanged,
        Expired,
        Inactive,
        Revoke,
        InReevaluation,
        Refused,
        /// <summary>
        /// Refused is 9 implicitly, so Filled 10 and WithGuaranteesOfPayment 11 continue the run
        /// without a gap.
        /// </summary>
        Filled = 10,
        WithGuaranteesOfPayment = 11
    }
}
