using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents result of copying notes to Rx
    /// </summary>
    [DataContract]
    public class CopyingRxNotesResultDataContract
    {
        /// <summary>
        ///     PrescriptionUniqueId to which copied notes are added
        /// </summary>
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }
    }
}
