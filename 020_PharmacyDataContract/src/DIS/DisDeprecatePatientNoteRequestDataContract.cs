/*
 * Serializable request that names the patient and the note detail for a note deprecation, on top
 * of what DisRequestDataContract carries.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisDeprecatePatientNoteRequestDataContract: DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient{ get; set; }

        [DataMember]
        public NoteDetailDataContract NoteDetail { get; set; }
    }
}
