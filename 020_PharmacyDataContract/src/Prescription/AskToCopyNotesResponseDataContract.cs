using Pharmacy.DataContract.Note;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContract result after choice from end user asking copying previous notes
    /// </summary>
    [DataContract]
    public class AskToCopyNotesResponseDataContract
    {
        /// <summary>
        /// Value of Is cancel - mean of the user abort the prescription line creation
        /// </summary>
        [DataMember]
        public bool IsCancel { get; set; }

        /// <summary>
        /// Values of Notes
        /// </summary>
        [DataMember]
        public NoteDataContract[] Notes { get; set; }
    }
}
