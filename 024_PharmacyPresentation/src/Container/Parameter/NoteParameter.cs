/*
 * Lists note-related parameter keys as const strings. The values are bare words without a class or
 * "Parameter" prefix. A key such as "Module" or "SourceId" is therefore told apart only by its
 * text.
 */
namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Use this class if parameters are have to shared between modules.
    /// </summary>
    public static class NoteParameter
    {
        public const string ParameterSubject = "Subject";
        public const string ParameterNoteDetail = "NoteDetail";
        public const string ParameterEhrAlreadyExistInContext = "EhrAlreadyExistInContext";
        public const string ParameterEditNewNote = "EditNewNote";
        public const string ParameterEditBatchNote = "EditBatchNote";
        public const string ParameterEditExistingNote = "EditExistingNote";
        /// <summary>
        /// Generic values like "Module" and "SourceId" carry no note-specific marker. Reusing the
        /// same text for another meaning would collide wherever both are read.
        /// </summary>
        public const string ParameterModule = "Module";
        public const string ParameterSourceId = "SourceId";
        public const string ParameterIsOnlyPrivate = "IsOnlyPrivate";
        public const string ParameterModuleSpecificType = "ModuleSpecificType";
        public const string ParameterDisNumber = "DisNumber";
        public const string ParameterTxDisNumber = "TxDisNumber";
        public const string ParameterIsEhrPrescription = "IsEhrPrescription";
        public const string ParameterIsNoteDraft = "IsNoteDraft";
    }
}
