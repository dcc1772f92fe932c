using Infrastructure.DataContract.Attributes;
using ClinicalProblemsTypeRes = Infrastructure.DataContract.Resources.Enum.ClinicalProblemsType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Type of past clincial problems for Pharmacien
    /// </summary>
    [EnumResource(typeof(ClinicalProblemsTypeRes))]
    public enum ClinicalProblemsType
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Allergy
        /// </summary>
        Allergy = 1,

        /// <summary>
        /// Intolerance Product
        /// </summary>
        IntoleranceToProduct = 2,

        /// <summary>
        /// Ineffective Drug
        /// </summary>
        IneffectiveDrug = 3,

        /// <summary>
        /// Product avoided
        /// </summary>
        ProductToAvoid = 4,

        /// <summary>
        /// Product class avoided
        /// </summary>
        ProductClassToAvoid = 5,

        /// <summary>
        /// No known Alergies
        /// </summary>
        NoKnownAllergies = 6,

        /// <summary>
        /// Adverse Reaction
        /// </summary>
        AdverseReaction = 7,

        Diagnosis = 8,

        Habit = 9,

        Hypersensitivity = 10,

        Intolerance = 11,

        LabTest = 12,

        NoKnownProblems = 13,

        Pregnancy = 14,

        Product = 15,

        Class = 16,

        Reaction = 17,

        RefutedNoKnown = 18,

        ToxicReaction = 19,
        Other = 20,
        Condition = 21,
        /// <summary>
        /// A generic clinical note.
        /// </summary>
        GenericNote = 22,
        Immunization = 23,
        VitalSign = 24,
        RiskAssessment = 25,
        HazardAlert = 26,
        ClinicalManagementAssessment = 27,

        /// <summary>
        /// A medical device.
        /// </summary>
        MedDevice = 28,

        /// <summary>
        /// An observation out of its normal range.
        /// </summary>
        ObservationOutOfRange = 29
    }
}
