using Pharmacy.DataContract.Note;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Data Contract to ask to the user to copy notes from previous version
    /// </summary>
    [DataContract]
    public class AskToCopyNotesRequestDataContract
    {
        /// <summary>
        /// Values of Notes
        /// </summary>
        [DataMember]
        public NoteDataContract[] Notes { get; set; }

        /// <summary>
        /// Rx number
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }
    }
}
