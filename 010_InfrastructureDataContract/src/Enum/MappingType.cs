using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MappingType))]
    public enum MappingType
    {
        // Basic data.
        /// <summary>
        /// Liste des intervenants censé n'être enregistré que dans les tables de l'intermédiaire,
        /// dans une volonté de remplacer cette donnée de référence par la liste des intervenants CPS provenant de l'annuaire.
        /// </summary>
        HealthProfessional = 0,

        /// <summary>
        /// Pour le moment, ce mapping concerne uniquement le mapping des cips depuis la source "Intermédiaire" vers l'Assyst.
        /// </summary>
        ProductPack = 1,

        /// <summary>
        /// Table d'index des plans d'assurance.
        /// </summary>
        InsuranceCard = 2,

        /// <summary>
        /// Table de type d'unités. Mapping source vs code Assyst.
        /// </summary>
        Cou = 4,

        /// <summary>
        /// Table de type d'actions lors d'une ordonnance en traitement. Mapping source vs code Simplicity.
        /// </summary>
        DispensingOption = 5,

        /// <summary>
        /// Description des actions lors d'une ordonnance en traitement. Mapping Source Vs Code Simplicity.
        /// </summary>
        DispensingOptionDescription = 6,

        /// <summary>
        /// Table de type de formes commercial. Mapping source vs code Assyst.
        /// </summary>
        Form = 7,

        /// <summary>
        /// Table de type d'intervenants professionnels. Mapping source vs code Simplicity
        /// </summary>
        HealthProfessionalType = 8,

        /// <summary>
        /// Table de type de bénéfiaires. Mapping source vs code Assyst.
        /// </summary>
        Beneficiary = 9,

        // PharmaClik
        PillboxDecision = 10,
        /// <summary>
        /// From this point the values run in sequence.
        /// </summary>
        PillboxJustification = 11,
        PrescriptionAttribute = 12,
        HoaCalendarType = 13,
        PricingPolicy = 14,
        Province = 15,
        PhnProvince = 16,
        RefusalReason = 17,
        FeeTableGroup = 18,
        StopMedicationReason = 19,
        Supplier = 20,
        ServiceCode = 21,
        PatientCode = 22,
        SpecialConsideration = 23,
        Din = 24,
        DinRedirect = 25,
        AllergyPathology = 26,
        MedicalCondition = 27,
        Gender = 28,
        InsuranceStatus = 29,
        Country = 30,
        Language = 31,
        ProductSelection = 32,
        PrescriptionRxStatus = 33,
        CompoundType = 34,
        CompoundDetail = 35,
        /// <summary>
        /// The value 36 is not used in this block.
        /// </summary>
        SpecialDin = 37,
        ProfessionalService = 38,
        ProductSubstitution = 39,
        LicenseType = 40,
        ReleaseStatus = 41,
        PhoneType = 42,
        Sig = 43,
        DosageForm = 44,
        UndoDisEventType = 45,
        GroupType = 46,
        DayOfWeek = 47,
        PatientSortOrder = 48,
        PrescriptionSource = 49,
        HealthProfessionalRestriction = 50,
        ThirdParty = 51,
        ProfessionalServiceSubType = 52,
        AuthorizationType = 53,
        BatchManagement = 54,
        TaxableAttribute = 55,
        RxLegalStatus = 56,
        ClinicalProblemType = 57,
        HealthProfessionalSpeciality = 58,
        StakeholderType = 59,
        FeeCode = 60,
        ProductLegalStatus = 61,
        LabTest = 62,
        LabTestMeasurementUnit = 63,
        PillboxJustificationConditionService = 64,
        CompoundCategory = 65,
        AnimalType = 66,
        InsurancePlanType = 67
    }
}
