/*
 * Medical specialties with resource text, each set to an explicit number from 1 to 93, with gaps
 * left where numbers are unused.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.Specialty))]
    public enum Specialty
    {
        /// <summary>
        /// No member is 0, so an unset Specialty holds an unnamed value and Enum.IsDefined returns
        /// false for it. Leading zeros such as 01 are plain decimal literals in C#, so 01 equals 1
        /// and 08 and 09 are legal.
        /// </summary>
        ClinicalImmunologyAndAllergy = 01,
        AnatomicalPathology = 02,
        Anesthesiology = 03,
        MedicalMicrobiologyAndInfectiousDisease = 04,
        MedicalBiochemistry = 05,
        Cardiology = 06,
        GeneralSurgery = 07,
        OrthopedicSurgery = 08,
        PlasticSurgery = 09,
        ThoracicSurgery = 10,
        Dermatology = 11,
        Gastroenterology = 12,
        Gynecology = 13,
        ObstetricsAndGynecology = 14,
        Hematology = 15,
        PublicHealthAndHygiene = 16,
        Respirology = 17, // (Pneumology)
        InternalMedicine = 18,
        PhysicalMedicineAndRehabilitation = 19,
        Neurosurgery = 20,
        /// <summary>
        /// Skipped numbers are 21, 26, 40 to 44, 47, 51, 60 to 69, 76 and 80 to 83. Casting any of
        /// them to Specialty gives a value with no named member.
        /// </summary>
        Neurology = 22,
        Obstetrics = 23,
        Ophthalmology = 24,
        OtolaryngologyHeadAndNeckSurgery = 25,
        Pediatrics = 27,
        Psychiatry = 28,
        DiagnosticRadiology = 29,
        RadiationOncology = 30,
        Urology = 31,
        CardiovascularAndThoracicSurgery = 32,
        NuclearMedicine = 33,
        Nephrology = 34,
        EndocrinologyAndMetabolism = 35,
        Rheumatology = 36,
        Electroencephalography = 37,
        PublicHealthAndPreventativeMedicine = 38,
        FamilyMedicine = 39,
        Geriatrics = 45,
        MedicalOncology = 46,
        MedicalGenetics = 48,
        EmergencyMedicine = 49,
        CardiacSurgery = 50,
        ColorectalSurgery = 52,
        GeneralSurgeryOncology = 53,
        PediatricSurgery = 54,
        VascularSurgery = 55,
        PediatricHematologyAndOncology = 56,
        InfectiousDiseases = 57,
        AdolescentMedicine = 58,
        CriticalCareMedicine = 59,
        /// <summary>
        /// The jump from CriticalCareMedicine = 59 to 70 is the widest gap in the list.
        /// </summary>
        OccupationalMedicine = 70,
        PediatricEmergencyMedicine = 71,
        MaternalFetalMedicine = 72,
        NeonatalPerinatalMedicine = 73,
        Neuropathology = 74,
        GynecologicOncology = 75,
        HematologicalPathology = 77,
        ForensicPathology = 78,
        GynecologicReproEndoInfertility = 79,
        DevelopmentalPediatrics = 84,
        GeriatricPsychiatry = 85,
        ChildAndAdolescentPsychiatry = 86,
        ForensicPsychiatry = 87,
        GeneralInternalMedicine = 88,
        NursePractitioner = 89,
        WoundCare = 90,

        // Injury Prevention
        CurrentHealthProblems = 91,
        /// <summary>
        /// The numbering ends at 93, so the next free value is 94.
        /// </summary>
        BirthControlSTBBI = 92,
        SmokingLiceVitaminSuppl = 93
    }
}
