using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    //Class to abstract all the different types of DIS Clinical Information Note requests

    [DataContract]
    public class DisNoteRequest : DisPatientRequestDataContract
    {
        /// <summary>
        /// Registry number of the note itself, which identifies an existing note in the registry.
        /// </summary>
        [DataMember]
        public string NoteDisNumber { get; set; }
        /// <summary>
        /// Medical condition for which the note is written. Optional value. ForP400/Dis18
        /// </summary>
        [DataMember]
        public string  ReferencedRecordDisNumber { get; set; }
        [DataMember]
        public string NoteLanguage { get; set; }
        /// <summary>
        /// Module and sub-module the note is attached to, sent together with the note detail.
        /// </summary>
        [DataMember]
        public ModuleType NoteAttachedModule { get; set; }
        [DataMember]
        public ModuleSpecificType NoteAttachedModuleSpecific { get; set; }
        [DataMember]
        public NoteDetailDataContract NoteDetail{ get; set; }
    }
}
