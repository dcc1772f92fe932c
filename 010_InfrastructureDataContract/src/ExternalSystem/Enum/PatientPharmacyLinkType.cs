namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum PatientPharmacyLinkType
    {
        /// <summary>
        /// Unspecified is 0 and is the default for an unset link type.
        /// </summary>
        Unspecified = 0,
        MainAccount = 1,
        Dependent = 2,
        Caregiver = 3,
        SharedBy = 4,
        SharedTo = 5,
        DeferredPairingCode = 6,
        /// <summary>
        /// Direction of a link request between the pharmacy and a patient or caregiver.
        /// </summary>
        PharmacyToPatient = 7,
        PatientToPharmacy = 8,
        PharmacyToCaregiver = 9,
        CaregiverToPharmacy = 10
    }
}
