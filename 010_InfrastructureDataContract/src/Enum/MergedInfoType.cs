namespace Infrastructure.DataContract.Enum
{
    //Does not contain all the merged info types. Here are those used in matching logic for now.
    public enum MergedInfoType
    {
        /// <summary>
        /// The values are implicit and follow declaration order.
        /// </summary>
        ProfessionalService,
        ClinicalNote,
        InsuranceCoverage,
        PatientCompliancePack,
        PatientCompliancePackNote,
        PharmacyCompliancePack,
        FollowUp,
        Vaccination,
        Appointment,
        AppointmentException,
        PatientIncident,
        LabResult,
        CarePlan,
        PatientDocument,
        ContactInfo,
        PatientPharmacyLinkMainAccount,
        PatientPharmacyLinkCaregiver,
    }
}
