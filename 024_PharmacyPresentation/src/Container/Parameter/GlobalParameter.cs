/*
 * Collects string keys that modules share when passing parameters. These are const, so each
 * referencing assembly gets the value copied in at compile time. Changing a value therefore means
 * rebuilding every module that uses it.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Use this class if parameters are have to shared between modules.
    /// </summary>
    public static class GlobalParameter
    {
        public const string ParameterWorkflowNotification = "WorkflowNotification";
        public const string ParameterDirtyFlagCollection = "DirtyFlagCollection";
        public const string ParameterViewActivateEvent = "ViewActivateEvent";
        /// <summary>
        /// The two keys here are plural. PatientParameter.ParameterMedicalCondition is the singular
        /// "MedicalCondition", so it never matches ParameterMedicalConditions.
        /// </summary>
        public const string ParameterClinicalProblems = "ClinicalProblems";
        public const string ParameterMedicalConditions = "MedicalConditions";
        public const string ParameterGetIsDirty = "GetIsDirty";
        public const string ParameterSaveModifiedNote = "SaveModifiedNote";
        public const string ParameterDoSave = "DoSave";
        public const string ParameterDoAdd = "DoAdd";
        public const string ParameterDoCancel = "DoCancel";
        public const string ParameterListOfExcludedString = "ListOfExcludedString";
        public const string ParameterListOfInvalidString = "ListOfInvalidString";
        public const string ParameterIsNewOne = "IsNewOne";
        public const string ParameterIsBtnNoteVisible = "IsBtnNoteVisible";
        public const string ParameterCanModify = "CanModify";
        public const string ParameterGetCanSave = "GetCanSave";
        public const string ParameterSetType = "SetType";
        public const string ParameterSetFirstNoteInferred = "SetFirstNoteInferred";
        public const string ParameterSetDirtyRow = "SetDirtyRow";
        public const string ParameterRefreshDataModel = "RefreshDataModel";
        public const string ParameterClearDataModel = "ClearDataModel";
        public const string ParameterRefreshRequiredFields = "RefreshRequiredFields";
        /// <summary>
        /// These last three values keep the "Parameter" prefix, unlike the values above. Any key
        /// text written by hand must include that prefix.
        /// </summary>
        public const string ParameterButton = "ParameterButton";
        public const string ParameterErrorMessage = "ParameterErrorMessage";
        public const string ParameterErrorSeverity = "ParameterErrorSeverity";
    }
}
