/*
 * Lists patient-related parameter keys as const strings. Their values are inlined into callers at
 * compile time. Most values drop the "Parameter" prefix found in the constant names, but two keep
 * it.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Use this class if parameters are have to shared between modules.
    /// </summary>
    public static class PatientParameter
    {
        /// <summary>
        /// Singular "MedicalCondition". GlobalParameter.ParameterMedicalConditions is the plural
        /// "MedicalConditions", a different key.
        /// </summary>
        public const string ParameterMedicalCondition = "MedicalCondition";
        public const string ParameterGroupPatientList = "GroupPatientList";
        public const string ParameterAddAllergy = "AddAllergy";
        public const string ParameterAddMedicalCondition = "AddMedicalCondition";
        public const string ParameterAddConsent = "AddConsent";
        public const string ParameterAddCustomizedOptions = "AddCustomizedOptions";
        public const string ParameterAddPillboxJustification = "AddPillboxJustification";
        public const string ParameterAddPatientGroup = "AddPatientGroup";
        public const string ParameterAddPatientPicture = "AddPatientPicture";
        public const string ParameterAddCoverage = "AddCoverage";
        /// <summary>
        /// The value keeps the "Parameter" prefix, like ParameterShowLabTestsManager below.
        /// </summary>
        public const string ParameterAddCareProvider = "ParameterAddCareProvider";
        /// <summary>
        /// These two constants lack the "Parameter" prefix in their names, and their values equal
        /// their names.
        /// </summary>
        public const string PrimaryPhysicianAlreadyExist = "PrimaryPhysicianAlreadyExist";
        public const string CurrentCareProviders = "CurrentCareProviders";
        public const string ParameterShowLabTestsManager = "ParameterShowLabTestsManager";
        public const string ParameterOnCloseAction = "OnCloseAction";
        public const string ParameterPatientTabIndex = "PatientTabIndex";
    }
}
