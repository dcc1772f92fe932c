/*
 * Request contract naming a patient, a source note and a destination note. The patient is sent
 * only as a bare base identity contract, while both notes travel as full note contracts.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Message.Note
{
    [DataContract]
    public class MoveNoteDetailRequest
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        /// <summary>
        /// Note of origin
        /// </summary>
        [DataMember]
        public NoteDataContract Source { get; set; }

        /// <summary>
        /// Note of destination
        /// </summary>
        [DataMember]
        public NoteDataContract Destination { get; set; }
    }
}
