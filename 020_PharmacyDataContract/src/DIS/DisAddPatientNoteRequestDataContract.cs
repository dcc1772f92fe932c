/*
 * Request payload for adding a patient note: the base request fields plus the patient and the note
 * details.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddPatientNoteRequestDataContract : DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public NoteDetailDataContract NoteDetail { get; set; }
    }
}
