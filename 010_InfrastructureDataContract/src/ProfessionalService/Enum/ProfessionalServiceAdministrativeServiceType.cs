/*
 * Administrative service kinds with explicit values: Unknown = 0 is the default, ClaimOnly = 1,
 * and the rest lie between 99910 and 99999.
 */
namespace Infrastructure.DataContract.ProfessionalService.Enum {
    public enum ProfessionalServiceAdministrativeServiceType {
        Unknown = 0,
        ClaimOnly = 1, // Claim only
        Vaccine = 99992,
        OnCallService = 99993, 
        EmergencyTransport = 99994, 
        DrugTeaching = 99995, 
        PharmacologicalProfileTransmission = 99996,
        PackagingFee = 99997, 
        AdministrationTraining = 99998, 
        Deprescribing = 99999, 
        /// <summary>
        /// Values jump back from 99999 to 99910 here, so declaration order does not follow numeric
        /// order in this enum.
        /// </summary>
        PalliativeCareClientSupport = 99910, 
        ClientSupportAfterHospitalization = 99911, 
        EmergencyDrugAdministration = 99912, 
        PharmaceuticalAssessmentOTC = 99913, 
        WaiverFeeForLateRegistration = 99914, 
        PatientSupportProgram = 99915,
        ReceiveClaimIdFromThirdParty = 99916
    }
}
