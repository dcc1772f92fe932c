/*
 * Carries two arrays of notes, a source set and a destination set, for a merge of clinical notes;
 * the parameterless constructor leaves both null, and the other stores the given arrays by
 * reference without copying them.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ClinicalNotesPreMergeDataContract : DataContractBase
    {
        public ClinicalNotesPreMergeDataContract()
        {
        }

        public ClinicalNotesPreMergeDataContract(
            NoteDataContract[] sourceClinicalNotes,
            NoteDataContract[] destinationClinicalNotes)
        {
            this.SourceClinicalNotes = sourceClinicalNotes;
            this.DestinationClinicalNotes = destinationClinicalNotes;
        }

        [DataMember]
        public NoteDataContract[] SourceClinicalNotes { get; set; }

        [DataMember]
        public NoteDataContract[] DestinationClinicalNotes { get; set; }

    }
}
