using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Represents parameters need to copy notes to Rx
    /// </summary>
    [DataContract]
    public class CopyNoteDataContract
    {
        /// <summary>
        ///     Source number (Rx, professional service etc.)
        /// </summary>
        /// <remarks>
        ///     If destination type is ToRx, gets or sets the Rx number
        /// </remarks>
        [DataMember]
        public string SourceNumber { get; set; }
        /// <summary>
        /// List of notes to copy
        /// </summary>
        [DataMember]
        public NoteDataContract[] Notes { get; set; }
    }
}
