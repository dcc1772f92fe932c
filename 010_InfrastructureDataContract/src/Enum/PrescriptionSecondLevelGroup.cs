/*
 * Second-level prescription groups with fixed numbers 0 to 18; Deferred is 0, so a default reads
 * as Deferred, while None is 9.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionSecondLevelGroup))]
    public enum PrescriptionSecondLevelGroup
    {
        Deferred = 0,
        Reference = 1,
        Prescriptions = 2,
        OTC = 3,
        DIS = 4,
        All = 5,
        AdministrativeService = 6,
        MedicationDomain = 7,
        ElectronicRxDomain = 8,
        None = 9,
        PrescriptionServices = 10,
        Premix = 11,
        Restricted = 12,
        RestrainedDrug = 13,
        /// <summary>
        /// Letter prefixes such as T, A, X and G are part of these member names.
        /// </summary>
        TProfessionalServices = 14,
        Others = 15,
        ANonMedications = 16,
        XExpired = 17,
        GPrescriptionsTransferredFromAnotherSite = 18
    }
}
