using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Message.Workflow
{
    /// <summary>
    /// Parameters for opening the note workflow: the existing note, or a draft when IsNoteDraft is
    /// set, along with patient and mode flags.
    /// </summary>
    [DataContract]
    public class WorkflowNoteCompositeParameter : DataContractBase
    {
        /// <summary>
        /// Takes precedence over NoteDraft when GetModuleType decides the module.
        /// </summary>
        [DataMember]
        public NoteDataContract DataContract { get; set; }

        /// <summary>
        /// Free-form string identifier, separate from the inherited identity.
        /// </summary>
        [DataMember]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets a value to display consultation subject. 
        /// Used in Care Provider Timeline where we need to display
        /// another subject than "Consultation"
        /// </summary>
        [DataMember]
        public ModuleSpecificType ModuleSpecificSourceType { get; set; }

        /// <summary>
        /// Patient the note belongs to.
        /// </summary>
        [DataMember]
        public DataContractBase PatientIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the context note dtc if a note need to be moved 
        /// in context note before go to Note workflow
        /// </summary>
        [DataMember]
        public NoteDataContract MoveToDestination { get; set; }

        /// <summary>
        /// Gets or sets a value to indicate the note workflow 
        /// opening purpose is note creation
        /// </summary>
        [DataMember]
        public bool IsNoteNew { get; set; }

        /// <summary>
        /// Gets or sets a value to indicate if the note module is opened in restore mode
        /// </summary>
        [DataMember]
        public bool RestoreMode { get; set; }

        /// <summary>
        /// Gets or sets a value to indicate if context note is supposed to be deleted 
        /// after move of one of ours details to context note.
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display Patient File after opening note
        /// </summary>
        [DataMember]
        public bool ShowPatientFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is a note draft scenario
        /// </summary>
        [DataMember]
        public bool IsNoteDraft { get; set; }

        /// <summary>
        /// Gets or sets the note draft.
        /// </summary>
        [DataMember]
        public AddNoteDataContract NoteDraft { get; set; }
    }
}
