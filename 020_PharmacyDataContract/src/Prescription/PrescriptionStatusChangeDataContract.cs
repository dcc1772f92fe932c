using Pharmacy.DataContract.Note;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Prescription status change data contract
    /// </summary>
    [DataContract]
    public class PrescriptionStatusChangeDataContract
    {
        /// <summary>
        /// Status of the rx
        /// </summary>
        [DataMember]
        public RxStatus RxStatus { get; set; }

        /// <summary>
        /// The rx status detail
        /// </summary>
        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        /// <summary>
        /// Date of the status changement
        /// </summary>

        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }


        /// <summary>
        /// RxStatusReleaseDateTime
        /// </summary>

        [DataMember]
        public DateTime? RxStatusReleaseDateTime { get; set; }

        /// <summary>
        /// Prescriber of the status changement
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract RxStatusPrescriber { get; set; }

        /// <summary>
        /// Associate note of the status changement
        /// </summary>
        [DataMember]
        public NoteDataContract RxStatusNote { get; set; }
    }
}
