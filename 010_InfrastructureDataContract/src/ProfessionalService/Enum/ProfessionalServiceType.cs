/*
 * Lists the professional service types with explicit integers from 0 to 45, each one above the
 * last with no gap, so the next member added at the end would take 46. The EnumResource attribute
 * links the enum to the ProfessionalServiceType resource class.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.ProfessionalService.Enum {
    [EnumResource(typeof(Resources.ProfessionalService.ProfessionalServiceType))]
    public enum ProfessionalServiceType {
        /// <summary>
        /// Undefined = 0 is what default(ProfessionalServiceType) yields, so an unset value reads
        /// as Undefined rather than as a real service type.
        /// </summary>
        Undefined = 0,
        EmergencyOralContraception = 1,
        Refusal = 2,
        Opinion = 3,
        MedsCheck = 4,
        PharmacistPrescriber = 5,
        /// <summary>
        /// RenewPrescription is 6 here, while ProfessionalServiceSubtype has its own
        /// RenewPrescription at 1625. The two enums share names but not values, so casting between
        /// them by integer does not keep the name.
        /// </summary>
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
        ClinicalIntervention = 20,
        Intervention = 21,
        InterventionCessation = 22,
        AntiInfectiveStewardshipTool = 23,
        HealthPromAndEducation = 24,
        MaintenanceMedicationReview = 25,
        ExtendedMedicationReview = 26,
        FlexCare = 27,
        AdjustRenewPrescribeClinicalService = 28,
        ChangeMedicationPrescriptionClinicalService = 29,
        DispenseOnlyClinicalService = 30,
        PrescribeOnlyClinicalService = 31,
        DrugUtilizationReview = 32,
        DrugUtilizationReviewRefused = 33,
        SubsequentDrugUtilizationReview = 34,
        SubsequentDrugUtilizationReviewByPhone = 35,
        FirstAdministrationOfInjection = 36,
        GenericProductSelection = 37,
        ModificationOfDrugTherapy = 38,
        ModificationOfDrugTherapyAttestation = 39,
        RxPrescribeAndRx = 40,
        SmokingCessation = 41,
        OtherProfessionalServiceType = 42,
        Antibiotherapie = 43,
        PreventMedicationPostOpe = 44,
        Vigilance = 45
    }
}
