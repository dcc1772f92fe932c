/*
 * Two parallel enums describe what can be linked to a prescription service. EnumLinkType numbers
 * each kind from 0 to 10. EnumPrescriptionEntityLink gives each kind the bit 1 shifted left by
 * that number, so several kinds fit in one short. A new kind must be added to both enums, with
 * matching names and numbers.
 */
using System;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Defines type of entity that can be linked to a prescription service.
    /// </summary>
    [Flags]
    public enum EnumPrescriptionEntityLink : short
    {
        /// <summary>
        /// None, value 0, means no link; members combine with | and are tested with &amp; or
        /// HasFlag. For example, CarePlanNote (6) gives 64, and Transfer | CarePlanNote gives 65.
        /// Only shifts from 0 to 14 stay positive within a short, so the scheme can hold at most
        /// fifteen kinds.
        /// </summary>
        None                                            = 0,
        Transfer                                        = 1, //  (1 << EnumLinkType.Transfer)
        ClinicalService                                 = 2, //  (1 << EnumLinkType.ClinicalService)
        AdministrativeServiceEmergencyTransport         = 4, //  (1 << EnumLinkType.AdministrativeServiceEmergencyTransport)
        AdministrativeServicePackagingFee               = 8, //  (1 << EnumLinkType.AdministrativeServicePackagingFee)
        UssProviderService                              = 16, //  (1 << EnumLinkType.UssProviderService)
        AdministrativeServiceDrugTeaching               = 32, //  (1 << EnumLinkType.AdministrativeServiceDrugTeaching)
        CarePlanNote                                    = 64, //  (1 << EnumLinkType.CarePlanNote)
        AdministrativeServiceEmergencyDrugAdministration= 128, //  (1 << EnumLinkType.AdministrativeServiceEmergencyDrugAdministration)
        AdministrativeServicePharmaceuticalAssessmentOTC = 256, // (1 << EnumLinkType.AdministrativeServicePharmaceuticalAssessmentOTC)
        AdministrativeServiceWaiverFeeForLateRegistration = 512, // (1 << EnumLinkType.AdministrativeServiceWaiverFeeForLateRegistration)
        AdministrativeServicePatientSupportProgram = 1024, // (1 << EnumLinkType.AdministrativeServicePatientSupportProgram)
    }

    /// <summary>
    /// Defines type of entity that can be linked to a prescription service.
    /// </summary>
    public enum EnumLinkType : short
    {
        Transfer                                                        = 0, // Element linked to prescription
        ClinicalService                                                 = 1,
        /// <summary>
        /// This attribute is on seven members, every AdministrativeService kind. Transfer,
        /// ClinicalService, UssProviderService and CarePlanNote do not carry it.
        /// </summary>
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServiceEmergencyTransport                         = 2, // Element linked to Administrative service
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServicePackagingFee                               = 3,
        UssProviderService                                              = 4,
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServiceDrugTeaching                               = 5,
        CarePlanNote                                                    = 6,
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServiceEmergencyDrugAdministration                = 7,
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServicePharmaceuticalAssessmentOTC                = 8,
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServiceWaiverFeeForLateRegistration               = 9,
        [EnumLinkTypeIsAdministrativeService]
        AdministrativeServicePatientSupportProgram                      = 10,
    }
}
