/*
 * Numbers administrative service kinds without gaps from Undefined (0) to Service (19). Members
 * 1–4 and 5–15 follow the same order as the ProfessionalServices buttons in ButtonCommandEnum at
 * 119–122 and 134–144. For example, PackagingFee 4 matches button 122.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AdministrativeServiceType : int
    {
        Undefined = 0,
        PharmacologicalProfileTransmission = 1,
        VaccineAdministration = 2,
        EmergencyTransport = 3,
        PackagingFee = 4,
        AdministrationTraining = 5,
        DrugTeaching = 6,
        Deprescribing = 7,
        PalliativeCareClientSupport = 8,
        ClientSupportAfterHospitalization = 9,
        EmergencyDrugAdministration = 10,
        PharmaceuticalAssessmentOTC = 11,
        OnCallService = 12,
        ClinicalServiceClaimOnly = 13,
        WaiverFeeForLateRegistration = 14,
        PatientSupportProgram = 15,

        /// <summary>
        /// Emergency service
        /// </summary>
        EmergencyService = 16,

        /// <summary>
        /// Drug to administer
        /// </summary>
        DrugToAdminister = 17,

        /// <summary>
        /// Patient referral
        /// </summary>
        PatientReferral = 18,
        /// <summary>
        /// Service (19) is the last value, so the next free value is 20.
        /// </summary>
        Service = 19
    }
}
