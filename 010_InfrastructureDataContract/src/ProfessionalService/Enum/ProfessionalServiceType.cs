using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.ProfessionalService.Enum {
    /// <summary>
    /// Values are explicit, running from 0 to 19 with no gaps. Undefined (0) is the default. Add
    /// new types as 20 and up and never renumber existing ones.
    /// </summary>
    [EnumResource(typeof(Resources.ProfessionalService.ProfessionalServiceType))]
    public enum ProfessionalServiceType {
        Undefined = 0,
        EmergencyOralContraception = 1,
        Refusal = 2,
        Opinion = 3,
        MedsCheck = 4,
        PharmacistPrescriber = 5,
        RenewPrescription = 6,
        AdjustPrescription = 7,
        Substitution = 8,
        LaboratoryAnalysis = 9,
        PrescribeMinorAilment = 10,
        PrescribeWithoutDiagnosis = 11,
        AnnualCarePlan = 12,
        Other = 13,
        RefusalToFill = 14,
        MedicationAdheranceProgram = 15,
        MedicationManagement = 16,
        MedicationReview = 17,
        PatientRecordAnalysis = 18,
        Deprescribing = 19,
    }
}
