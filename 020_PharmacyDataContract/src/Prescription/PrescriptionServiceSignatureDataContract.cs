using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One stakeholder's signature on a prescription service: who signed (and under which
    /// supervisor), when, in which role, and for the patient the answer, advice and note.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceSignatureDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public StakeholderType Type { get; set; }

        [DataMember]
        public SignatureState State { get; set; }

        [DataMember]
        public Guid UserUniqueId { get; set; }

        [DataMember]
        public string UserFullName { get; set; }

        [DataMember]
        public Guid? SupervisorUniqueId { get; set; }

        [DataMember]
        public string SupervisorFullName { get; set; }

        /// <summary>
        /// UTC date of the signature; null while not signed.
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public PatientResponse? PatientResponse { get; set; }

        [DataMember]
        public PatientAdviceDataContract PatientAdvice { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Copies the values; the advice and the note are copied through their own Clone.
        /// </summary>
        public object Clone()
        {
            var clone = (PrescriptionServiceSignatureDataContract)MemberwiseClone();
            clone.PatientAdvice = PatientAdvice == null ? null : (PatientAdviceDataContract)PatientAdvice.Clone();
            clone.Note = Note == null ? null : (NoteDataContract)Note.Clone();
            return clone;
        }

        #endregion
    }
}
